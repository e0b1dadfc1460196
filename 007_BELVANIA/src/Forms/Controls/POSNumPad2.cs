/*
 * A narrow on-screen keypad for the point-of-sale screens that builds a value in a read-only text
 * box and acts on it in one of two modes. In Order mode each digit keeps App.POS.QuantityDefault
 * in step with the text, and Enter looks up a product by the typed code and adds it to the current
 * sales order. In Seat mode digits set App.POS.CurrentSeatNumber, and Enter assigns that seat to
 * the order item selected in App.POS. After Enter, the order is redrawn by the SalesOrderContainer
 * of whichever known POS form hosts the keypad.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Forms.POS;

namespace BELVANIA.Forms.Controls
{
    public class POSNumPad2 : UserControl
    {
        private Button btn1;
        private Button btn7;
        private Button btn3;
        private Button btn9;
        private Button btn2;
        private Button btn8;
        private Button btn4;
        private Button btn6;
        private Button btn5;
        private Button btnMode;
        private Button btn0;
        private Button btnEnter;
        private Button btnClear;
        public TextBox txtValue;
        private Button btnDot;
        private IContainer components = null;

        /// <summary>
        /// The order set by SetSalesOrder; it is passed by ref to OrderProduct and
        /// SetOrderItemSeatNumber, so those calls can replace the reference held here.
        /// </summary>
        private SalesOrder _CurrentSalesOrder = null;
        /// <summary>
        /// Starts in Order; only btnMode_Click switches it.
        /// </summary>
        POSKeyPadMode mode = POSKeyPadMode.Order;
        /// <summary>
        /// Set while an Order-mode Enter is handled, including while the open-item dialog is shown,
        /// so a second Enter returns at once; each return in that branch clears it again.
        /// </summary>
        bool isordering = false;
        public POSNumPad2()
        {
            InitializeComponent();
        }

        public void SetSalesOrder(SalesOrder CurrentSalesOrder)
        {
            _CurrentSalesOrder = CurrentSalesOrder;
        }

        private void POSNumPad_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// "-" acts as the clear key; any other text is appended with the caret moved to the end,
        /// without updating the quantity or seat number as numButton_Click does.
        /// </summary>
        public void SetValue(string Value)
        {
            if (Value == "-")
            {
                btnClear_Click(null, null);
                return;
            }
            txtValue.Text += Value;
            txtValue.SelectionStart = txtValue.Text.Length;
        }

        /// <summary>
        /// Drops the last character, e.g. "12" becomes "1" and "1" becomes empty.
        /// </summary>
        public void DelValue()
        {
            string cacheValue = txtValue.Text;
            if (cacheValue.Length > 1)
            {
                txtValue.Text = cacheValue.Substring(0, cacheValue.Length - 1);
            }
            else
            {
                txtValue.Text = string.Empty;
            }
            txtValue.SelectionStart = txtValue.Text.Length;
        }

        /// <summary>
        /// Appends the pressed button's caption and then mirrors the whole text into the shared
        /// quantity or seat number, depending on the mode.
        /// </summary>
        private void numButton_Click(object sender, EventArgs e)
        {
            string str = ((Button)sender).Text;
            if (mode == POSKeyPadMode.Seat)
            {
                // IsOrdered is raised by btnMode_Click after it prefills the current seat, so the
                // first digit replaces that seat instead of extending it: "3" then 5 gives "5",
                // not "35".
                if (App.POS.IsOrdered)
                {
                    txtValue.Text = string.Empty;
                    App.POS.IsOrdered = false;
                }
            }
            txtValue.Text += str;

            // Text that does not convert, such as a lone ".", throws, and the empty catch leaves
            // the previous quantity in place.
            try
            {
                if (mode == POSKeyPadMode.Order)
                {
                    App.POS.QuantityDefault = Convert.ToDecimal(txtValue.Text);
                    // A quantity over 100 is reset to 0 while the text stays, e.g. "150" leaves
                    // QuantityDefault at 0.
                    if (App.POS.QuantityDefault > 100) App.POS.QuantityDefault = 0;
                }
            }
            catch
            { }
            if (mode == POSKeyPadMode.Seat)
            {
                if (txtValue.Text.Length > 0)
                {
                    App.POS.CurrentSeatNumber = Convert.ToInt32(txtValue.Text);
                }
            }

            txtValue.Focus();
        }

        /// <summary>
        /// The text is only cleared in Order mode, but the shared quantity is reset in both modes.
        /// </summary>
        public void ClearQuantity()
        {
            if (mode == POSKeyPadMode.Order)
                txtValue.Text = string.Empty;
            App.POS.QuantityDefault = 0;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            txtValue.Text = string.Empty;
            ClearQuantity();
            txtValue.Focus();
        }

        public void btnEnter_Click(object sender, EventArgs e)
        {            
            string sValue = txtValue.Text.Trim();
            if (sValue.Length < 1)
            {
                return;
            }
            // The box is emptied before the lookup, so a failed code also leaves it blank.
            txtValue.Text = string.Empty;            
            int serving = 1;
            if (mode == POSKeyPadMode.Order)
            {
                if (isordering == true) return;
                isordering = true;

                // "3+1001" yields three servings of code "1001"; only exactly one '+' splits, so
                // "1+2+3" is looked up whole.
                string[] servingarray = sValue.Split(new char[] { '+' });               
                if (servingarray.Length == 2)
                {
                    try
                    {
                      // The "0" prefix makes an empty left side such as "+1001" parse as 0, which
                      // then becomes 1; a non-numeric prefix throws and serving stays 1.
                      serving =  System.Convert.ToInt32("0"+servingarray[0]);  
                    }
                    catch
                    {}
                    if (serving == 0)
                        serving = 1;
                    sValue = servingarray[1];
                }
                //按数量销售
                Product NewProduct = new Product().GetActiveProductByNumber(sValue);                
                if (NewProduct == null)
                {
                    string message = string.Format("{0} [{1}]",
                        Language.Get("DonTFindTheProductWhichTheCodeIs", BELVANIA.Properties.Resources.DonTFindTheProductWhichTheCodeIs), sValue);
                    App.POSInfo(message);
                    isordering = false;
                    return;
                }
                // Open items skip the sold-out check and go through FrmOpenProduct, and are
                // ordered with quantity 1 whatever serving was typed; a cancelled dialog adds
                // nothing.
                if (NewProduct.FlagOpenItem == false)
                {
                    // A null sold-out list means no product is refused.
                    List<int> slodout = new Product().GetSlodOut();
                    if (slodout != null)
                    {
                        if (slodout.Contains(NewProduct.Id) == true)
                        {
                            App.POSInfo(NewProduct.Name + " 已沽清了！");
                            isordering = false;
                            return;
                        }
                    }
                    App.AppPos.OrderProduct(ref _CurrentSalesOrder, NewProduct, serving);
                }
                else
                {
                    FrmOpenProduct frm = new FrmOpenProduct(NewProduct);

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        Product product = frm.NewProduct;
                        App.AppPos.OrderProduct(ref _CurrentSalesOrder, product, 1);
                    }
                    frm.Dispose();
                }

                // The default quantity is reset after each product so it applies to one line only.
                App.POS.QuantityDefault = 0;
                isordering = false;
            }

            if (mode == POSKeyPadMode.Seat)
            {
                if (App.POS.CurrentSelectedOrderDetailItem == null)
                {
                    App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", BELVANIA.Properties.Resources.PleaseFirstSelectAnOrderItem));
                    return;
                }
                if (sValue == "")
                {
                    App.POSInfo(Language.Get("PleaseInputASeatNumber", BELVANIA.Properties.Resources.PleaseInputASeatNumber));
                    return;
                }
                // Seat numbers are parsed as whole integers and limited to 100.
                int sNumber = int.Parse(sValue);
                if (sNumber > 100)
                {
                    App.POSInfo(Language.Get("SeatNumberMoreThan100", "Seat Number more than 100 !"));
                    return;
                }
                // Refuses a seat number that any checked-out item already uses.
                foreach (SalesOrderItem item in _CurrentSalesOrder.Items)
                {
                    if (item.IsCheckOut() && item.SeatNumber == sNumber)
                    {
                        App.POSInfo(Language.Get("TheBillWasCheckedout", "The bill was checked out!"));
                        return;
                    }
                }
                // An item already at seat 100 or above cannot be reassigned.
                if (App.POS.CurrentSelectedOrderDetailItem.SeatNumber >= 100)
                {
                    App.POSInfo(Language.Get("CannotSeatNumberForTheItem", "Cannot seat number for the item !"));
                    return;
                }
                App.POS.SetOrderItemSeatNumber(ref _CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem, sNumber);
            }
            // Only these four form types get their order display refreshed; under any other host
            // the display is left as it was.
            if (TopLevelControl is POSForm2)
            {
                ((POSForm2)TopLevelControl).SalesOrderContainer.Display(_CurrentSalesOrder);
            }
            else if (TopLevelControl is POSForm3)
            {
                ((POSForm3)TopLevelControl).SalesOrderContainer.Display(_CurrentSalesOrder);
            }
            else if (TopLevelControl is POSForm5)
            {
                ((POSForm5)TopLevelControl).SalesOrderContainer.Display(_CurrentSalesOrder);
            }
            else if (TopLevelControl is POSFormBar)
            {
                ((POSFormBar)TopLevelControl).SalesOrderContainer.Display(_CurrentSalesOrder);
            }
            txtValue.Focus();
        }        

        /// <summary>
        /// Switching to Seat prefills the current seat and raises IsOrdered so the next digit
        /// overwrites it; switching back clears the text. btnMode is created hidden.
        /// </summary>
        private void btnMode_Click(object sender, EventArgs e)
        {
            if (mode == POSKeyPadMode.Order)
            {
                mode = POSKeyPadMode.Seat;
                btnMode.Text = "Seat";
                txtValue.Text = App.POS.CurrentSeatNumber.ToString();
                App.POS.IsOrdered = true;
            }
            else if (mode == POSKeyPadMode.Seat)
            {
                mode = POSKeyPadMode.Order;
                btnMode.Text = "Order";
                txtValue.Text = string.Empty;
            }
        }

        /// <summary>
        /// The dot goes through numButton_Click, so "." is appended and the quantity is recomputed
        /// like any digit.
        /// </summary>
        private void btnDot_Click(object sender, EventArgs e)
        {
            numButton_Click(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the shared key colours and font and sets position, size, name, caption and tab
        /// index for one button.
        /// </summary>
        private void StyleKey(Button button, string name, string text, int x, int y, int width, int height, int tabIndex)
        {
            button.BackColor = Color.FromArgb(209, 224, 182);
            button.FlatStyle = FlatStyle.Flat;
            button.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            button.ForeColor = Color.FromArgb(28, 113, 0);
            button.Location = new Point(x, y);
            button.Name = name;
            button.Size = new Size(width, height);
            button.TabIndex = tabIndex;
            button.Text = text;
            button.UseVisualStyleBackColor = false;
        }

        /// <summary>
        /// Stacks the digit keys in a single 70-pixel column from 1 at the top to 0 at the bottom,
        /// 51 pixels apart, with the dot and clear keys side by side below them and Enter last.
        /// txtValue is read-only, so only key presses and the public methods change its text.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn1 = new Button();
            this.btn7 = new Button();
            this.btn3 = new Button();
            this.btn9 = new Button();
            this.btn2 = new Button();
            this.btn8 = new Button();
            this.btn4 = new Button();
            this.btn6 = new Button();
            this.btn5 = new Button();
            this.btnMode = new Button();
            this.btn0 = new Button();
            this.btnEnter = new Button();
            this.btnClear = new Button();
            this.txtValue = new TextBox();
            this.btnDot = new Button();
            this.SuspendLayout();
            // 
            // number keys
            // 
            StyleKey(this.btn1, "btn1", "1", 0, 38, 70, 50, 0);
            this.btn1.Click += new EventHandler(this.numButton_Click);
            StyleKey(this.btn7, "btn7", "7", 0, 344, 70, 50, 0);
            this.btn7.Click += new EventHandler(this.numButton_Click);
            StyleKey(this.btn3, "btn3", "3", 0, 140, 70, 50, 0);
            this.btn3.Click += new EventHandler(this.numButton_Click);
            StyleKey(this.btn9, "btn9", "9", 0, 446, 70, 50, 0);
            this.btn9.Click += new EventHandler(this.numButton_Click);
            StyleKey(this.btn2, "btn2", "2", 0, 89, 70, 50, 0);
            this.btn2.Click += new EventHandler(this.numButton_Click);
            StyleKey(this.btn8, "btn8", "8", 0, 395, 70, 50, 0);
            this.btn8.Click += new EventHandler(this.numButton_Click);
            StyleKey(this.btn4, "btn4", "4", 0, 191, 70, 50, 0);
            this.btn4.Click += new EventHandler(this.numButton_Click);
            StyleKey(this.btn6, "btn6", "6", 0, 293, 70, 50, 0);
            this.btn6.Click += new EventHandler(this.numButton_Click);
            StyleKey(this.btn5, "btn5", "5", 0, 242, 70, 50, 0);
            this.btn5.Click += new EventHandler(this.numButton_Click);
            StyleKey(this.btn0, "btn0", "0", 0, 497, 70, 50, 0);
            this.btn0.Click += new EventHandler(this.numButton_Click);
            // 
            // btnMode
            // 
            StyleKey(this.btnMode, "btnMode", "Order", 68, 562, 65, 50, 0);
            this.btnMode.Visible = false;
            this.btnMode.Click += new EventHandler(this.btnMode_Click);
            // 
            // btnEnter
            // 
            StyleKey(this.btnEnter, "btnEnter", "Enter", 0, 581, 70, 50, 0);
            this.btnEnter.Click += new EventHandler(this.btnEnter_Click);
            // 
            // btnClear
            // 
            StyleKey(this.btnClear, "btnClear", "C", 34, 548, 36, 32, 0);
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // txtValue
            // 
            this.txtValue.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtValue.BackColor = SystemColors.Window;
            this.txtValue.BorderStyle = BorderStyle.FixedSingle;
            this.txtValue.Font = new Font("宋体", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtValue.ForeColor = Color.FromArgb(28, 113, 0);
            this.txtValue.Location = new Point(0, 2);
            this.txtValue.Name = "txtValue";
            this.txtValue.ReadOnly = true;
            this.txtValue.Size = new Size(70, 31);
            this.txtValue.TabIndex = 1;
            this.txtValue.TextAlign = HorizontalAlignment.Right;
            // 
            // btnDot
            // 
            StyleKey(this.btnDot, "btnDot", ".", 0, 548, 35, 32, 2);
            this.btnDot.Click += new EventHandler(this.btnDot_Click);
            // 
            // POSNumPad2
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.btnDot);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.btn8);
            this.Controls.Add(this.btn9);
            this.Controls.Add(this.btn5);
            this.Controls.Add(this.btn2);
            this.Controls.Add(this.btn6);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.btn3);
            this.Controls.Add(this.btn4);
            this.Controls.Add(this.btn7);
            this.Controls.Add(this.btn0);
            this.Controls.Add(this.btnMode);
            this.Controls.Add(this.btn1);
            this.Name = "POSNumPad2";
            this.Size = new Size(70, 632);
            this.Load += new EventHandler(this.POSNumPad_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
