/*
 * A modal dialog for changing one sales-order line's quantity and unit price, fed by an on-screen
 * number pad, price-type buttons, split buttons that divide the current price by 2 to 5, and
 * readings from a serial-port scale. Load fills the boxes from the order item and chooses which
 * box is editable from the product type, its list price and whether the line was sent to the
 * kitchen. btnOK_Click runs validateInput, which parses both boxes into newQuantity and newPrice,
 * decides whether anything changed, and may ask for an audit-log confirmation of a price change
 * before returning OK. Scale data arrives on the serial-port thread, is handed to a short-lived
 * background thread, and reaches txtNewQuantity through Invoke on the UI thread. The caller reads
 * DataChanged, NewQuantity and NewPrice after the dialog returns.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using BELVANIA.Business;
using BELVANIA.Forms.Controls;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    /// <summary>
    ///  修改数量的窗口.
    ///  
    /// </summary>
    public class frmItemQty : System.Windows.Forms.Form
    {
        /// <summary>
        /// When true, the quick mode in txtNewQuantity_TextChanged never confirms the dialog on its
        /// own.
        /// </summary>
        private bool _IsModify = false;
        /// <summary>
        /// The line being edited; besides being read, the code writes WeightRecognitionCount in
        /// Load and PriceTypeID from the price-type buttons straight into it, so those writes stand
        /// even if the dialog is cancelled.
        /// </summary>
        private SalesOrderItem currentOrderItem = null;
        /// <summary>
        /// Both values are filled by validateInput when OK runs; newPrice is also set early by
        /// SetQty and btn_Click, but validateInput overwrites it from the price box.
        /// </summary>
        private decimal newQuantity;
        private decimal newPrice;
        /// <summary>
        /// Set true in Load for weighed lines already sent to the kitchen, so OK reports a change
        /// even when the numbers are unchanged.
        /// </summary>
        private bool dataChanged = false;
        private NumberKeyPad numpad = null;
        /// <summary>
        /// The price-type button currently shown in OrangeRed, or null when none matches the line's
        /// price type.
        /// </summary>
        private Button CurrentPriceButton = null;
        private System.IO.Ports.SerialPort serialPort;
        private UpdateTextEventHandler updateText;

        /// <summary>
        /// 修改价格密码权限用户
        /// </summary>
        private User EditPriceUser = App.CurrentUser;
        /// <summary>
        /// Cleared when the original unit price is 0 or a price-type button is used; while false,
        /// btnOK_Click skips the audit-log dialog.
        /// </summary>
        private bool NeedPass = true;
        /// <summary>
        /// 1 means no split is active; 2 to 5 records which split button is selected, and any value
        /// above 1 makes OK count as a change.
        /// </summary>
        public int NewName = 1;
        /// <summary>
        /// Last reversed scale string passed on, so repeated identical readings do not rewrite the
        /// quantity box.
        /// </summary>
        private String laststring = String.Empty;
        private TextBox txtNewPrice;
        private Label label3;
        private Label label5;
        private Button btnCancel;
        private Panel pnlComboSelectionItems;
        private Label lblErrMsg;
        private Label lblItemName;
        private Panel pnlNumPad;
        private Label label2;
        private Label label1;
        private TextBox txtNewQuantity;
        private Label lblQuantityValue;
        private Button btnOK;
        private Panel pnlQty;
        private Button btn2;
        private Button btn5;
        private Button btn4;
        private Button btn3;
        private Label lblPriceValue;
        private GroupBox gbPrice;
        private Button btnAutoOK;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Signature of UpdateTextBox, used so the background thread can marshal a scale reading
        /// onto the UI thread with Invoke.
        /// </summary>
        public delegate void UpdateTextEventHandler(string text);


        /// <summary>
        /// The scale port is opened here, before the public constructor body assigns
        /// currentOrderItem, so an early reading meets a null item, which UpdateTextBox checks for.
        /// </summary>
        private frmItemQty()
        {
            InitializeComponent();
            Language.Set(this);
            // Any failure inside initWeight is swallowed, so the dialog still opens without a
            // scale.
            initWeight();
        }

        /// <summary>
        /// item must not be null: Load and most handlers dereference it without a check.
        /// </summary>
        public frmItemQty(BELVANIA.Business.SalesOrderItem item, bool IsModify):this()
        {
           
            currentOrderItem = item;
            _IsModify = IsModify;
        }

        public bool DataChanged
        {
            get { return dataChanged; }
        }
        
        private void frmItemQty_Load(object sender, EventArgs e)
        {
            loadNumPad();

            lblErrMsg.Text = String.Empty;

            // Both boxes start with the current values, so an untouched OK finds no change.
            lblItemName.Text = currentOrderItem.ProductName;

            btnAutoOK.Text = App.EnterQuantityAndExitEnabled ? "快捷模式" : "正常模式";

            // Quantity's Enter handler is wired here, while the price box's is wired in
            // InitializeComponent.
            txtNewQuantity.Enter += new EventHandler(txtNewQuantity_Enter);

            lblQuantityValue.Text = currentOrderItem.Quantity.ToString();
            txtNewQuantity.Text = currentOrderItem.Quantity.ToString();

            lblPriceValue.Text = currentOrderItem.UnitPrice.ToString("0.00");
            txtNewPrice.Text = currentOrderItem.UnitPrice.ToString("0.00");

            // Product type code 5 is the weighed-goods case named in the code's own comment; the
            // quantity box stays enabled and selected for typing or scale input.
            if (currentOrderItem.RelatedProduct.ProductTypeCodeID == 5) //如果是称重商品
            {
                txtNewQuantity.SelectAll();
                if (currentOrderItem.FlagSentToKitchen)
                {
                    // Each reopen of a weighed line that was sent to the kitchen bumps the counter
                    // and forces DataChanged to true.
                    currentOrderItem.WeightRecognitionCount++;
                    dataChanged = true;
                }
            }
            else
            {
                // A product with list price 0, or a line already sent to the kitchen, puts the
                // price box first in tab order; a line sent to the kitchen also has its quantity
                // box disabled, leaving only the price editable.
                if (currentOrderItem.RelatedProduct.Price == 0 || currentOrderItem.FlagSentToKitchen)
                {
                    txtNewPrice.TabIndex = 0;
                    txtNewPrice.SelectAll();
                    txtNewPrice.Enabled = true;
                    if (currentOrderItem.FlagSentToKitchen)
                    {
                        txtNewQuantity.Enabled=false;
                    }
                }
                else
                {
                    if (currentOrderItem.FlagSentToKitchen)
                    {
                        txtNewQuantity.Enabled = false;
                        txtNewPrice.SelectAll();
                    }
                    else
                    {
                        // Priced product not yet sent: quantity is selected so the first key press
                        // replaces it.
                        txtNewQuantity.SelectAll();
                    }
                }
            }
            // Both run after the boxes are filled; InitPriceBtn may overwrite txtNewPrice with the
            // matching price type's price.
            InitQtyBtn();
            InitPriceBtn();

            lblPriceValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// The pad is given both boxes and later aimed at one through TargetControl in each box's
        /// Enter handler; its Enter key goes through btnOK_Click, so it passes the same validation
        /// as the OK button.
        /// </summary>
        private void loadNumPad()
        {
            List<Control> tboxes = new List<Control>();
            tboxes.Add(txtNewQuantity);
            tboxes.Add(txtNewPrice);

            numpad = new NumberKeyPad(tboxes);
            this.pnlNumPad.Controls.Add(numpad);

            numpad.EnterKeyPressed += new EventHandler(btnOK_Click);
        }

        private void txtNewQuantity_Enter(object sender, EventArgs e)
        {

            //如果数量被全部选中时，最快的输入方法就是直接通过数字键盘直接输入。

            numpad.TargetControl = (Control)sender;
            // Quantity accepts decimals, up to 8 characters, so weights such as 1.25 can be typed.
            numpad.InputType = NumberKeyPad.InputValueType.Decimal;
            numpad.InputLength = 8;
        }

        private void txtNewPrice_Enter(object sender, EventArgs e)
        {

            // With a unit price above 0, a user without the "Edit Price" advanced permission is
            // asked for one through FrmOperationAuth.GetUser, and that user is kept in
            // EditPriceUser for the audit log.
            if (currentOrderItem.UnitPrice > 0)
            {
                // 则判断是否有修改权限
                if (!App.HasPermission("Edit Price", PermissionType.AdvancedFunction))
                {
                    // 没有权限则弹出修改密码框
                    EditPriceUser = FrmOperationAuth.GetUser("Edit Price");
                }

                // A null user means no authorisation: a priced non-weighed line already sent to
                // the kitchen closes the dialog as Cancel, any other line sends focus back to the
                // quantity box.
                if (EditPriceUser == null)
                {
                    // 强制不能修改,直接关掉
                    if (currentOrderItem.FlagSentToKitchen && currentOrderItem.RelatedProduct.ProductTypeCodeID != 5 && currentOrderItem.RelatedProduct.Price > 0)  //如果已送厨打印而且商品不是称重商品
                    {
                        DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        this.Dispose();
                        return;
                    }
                    // 跳转到数量输入
                    txtNewQuantity.Focus();
                    txtNewQuantity.SelectAll();
                    return;
                }
            }
            else
            {
                // A zero price is free to set, so the audit log is skipped on OK.
                NeedPass = false;
            }
            numpad.TargetControl = (Control)sender;
            numpad.InputType = NumberKeyPad.InputValueType.Decimal;
            numpad.InputLength = 8;

            // An emptied quantity box is refilled through double so trailing zeros drop, e.g. 2.00
            // becomes "2".
            if (txtNewQuantity.Text.Length < 1)
            {
                txtNewQuantity.Text = Convert.ToDouble(currentOrderItem.Quantity).ToString();
            }
            // Once the price box is entered with permission, the split buttons are disabled, so a
            // typed price and a split cannot be mixed.
            SetBtn(false);
        }

        /// <summary>
        /// Also reached from the number pad's Enter key and from quick-mode quantity typing;
        /// invalid input leaves the dialog open with lblErrMsg set.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (validateInput())
            {
                // No change means: not forced by Load, same quantity, same price, and no split
                // selected.
                if (!dataChanged && newQuantity == currentOrderItem.Quantity && NewPrice == currentOrderItem.UnitPrice && NewName <= 1)  //如果数量没有更改
                {
                    dataChanged = false;
                }
                else
                {
                    dataChanged = true;
                    //修改价格是否要访问权限控制
                    if (NeedPass)
                    {
                        // The audit dialog appears only when logging is enabled, the price really
                        // differs and the original price was above 0; the user is the authorised
                        // editor if one was obtained, otherwise the current user.
                        if (App.AuditlogEnabled && NewPrice != currentOrderItem.UnitPrice && currentOrderItem.UnitPrice > 0)
                        {
                            BELVANIA.AuditLog.AuditLog auditLog = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.ChangeItemPrice,
                                                                                    (EditPriceUser ?? App.CurrentUser).Id,
                                                                                    currentOrderItem.ProductName,
                                                                                    currentOrderItem.SalesOrderID,
                                                                                    currentOrderItem.GUID,
                                                                                    NewPrice);
                            // Cancelling the audit dialog cancels the whole edit, even though
                            // dataChanged was already set to true.
                            if (auditLog.ShowDialog() != DialogResult.OK)
                            {
                                auditLog.Dispose();
                                this.DialogResult = DialogResult.Cancel;
                                return;
                            }
                            else
                            {
                                auditLog.Dispose();
                            }
                        }
                    }
                }
                // Setting DialogResult on a modal form ends its ShowDialog call.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Dispose runs after DialogResult is set, which also closes the scale port through the
        /// Dispose override.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Dispose();
        }


        /// <summary>
        /// Both properties are only meaningful after OK, since validateInput fills them.
        /// </summary>
        public decimal NewQuantity
        {
            get { return newQuantity; }
        }

        public decimal NewPrice
        {
            get { return newPrice; }
        }

        /// <summary>
        /// Quantity must parse and be at least 0.01, so "0", "0.005" and empty text all fail; price
        /// must parse and be zero or more. The first failure sets the error label, focuses the
        /// offending box and returns false, leaving later fields unparsed.
        /// </summary>
        private bool validateInput()
        {
            lblErrMsg.Text = String.Empty;

            if (Decimal.TryParse(txtNewQuantity.Text.Trim(), out newQuantity))
            {
                if (newQuantity < 0.01M)
                {
                    lblErrMsg.Text = Language.Get("PleaseInputAValidQuantityValue", BELVANIA.Properties.Resources.PleaseInputAValidQuantityValue);
                    txtNewQuantity.Focus();

                    return false;
                }
            }
            else
            {
                lblErrMsg.Text = Language.Get("PleaseInputAValidQuantityValue", BELVANIA.Properties.Resources.PleaseInputAValidQuantityValue);
                txtNewQuantity.Focus();

                return false;
            }
            
            if (Decimal.TryParse(txtNewPrice.Text.Trim(), out newPrice))
            {
                if (newPrice < 0M)
                {
                    // Price errors reuse the quantity message key.
                    lblErrMsg.Text = Language.Get("PleaseInputAValidQuantityValue", BELVANIA.Properties.Resources.PleaseInputAValidQuantityValue);
                    txtNewPrice.Focus();

                    return false;
                }
            }
            else
            {
                lblErrMsg.Text = Language.Get("PleaseInputAValidQuantityValue", BELVANIA.Properties.Resources.PleaseInputAValidQuantityValue);
                txtNewPrice.Focus();

                return false;
            }

            return true;
        }

        /// <summary>
        /// Split buttons 2 to 5 share one pattern: clear all highlights, then either select this
        /// divisor or, when it is already selected, go back to the full price.
        /// </summary>
        private void btn2_Click(object sender, EventArgs e)
        {
            btn2.BackColor = System.Drawing.Color.Empty;
            btn3.BackColor = System.Drawing.Color.Empty;
            btn4.BackColor = System.Drawing.Color.Empty;
            btn5.BackColor = System.Drawing.Color.Empty;
            if (NewName != 2)
            {
                // SetQty changes the price text, which fires txtNewPrice_TextChanged and resets
                // highlights and NewName to 1; the yellow highlight and NewName are therefore set
                // only after that call, or they would be wiped.
                this.SetQty(2);
                btn2.BackColor = Color.Yellow;
                System.Windows.Forms.Application.DoEvents();
                this.NewName = 2;
            }
            else
            {
                // Deselecting restores UnitPrice / 1, i.e. the original price.
                this.NewName = 1;
                this.SetQty(1);
            }
            
        }

        private void btn3_Click(object sender, EventArgs e)
        {
            btn2.BackColor = System.Drawing.Color.Empty;
            btn3.BackColor = System.Drawing.Color.Empty;
            btn4.BackColor = System.Drawing.Color.Empty;
            btn5.BackColor = System.Drawing.Color.Empty;
            if (NewName != 3)
            {
                this.SetQty(3);
                btn3.BackColor = Color.Yellow;
                System.Windows.Forms.Application.DoEvents();
                this.NewName = 3;
            }
            else
            {
                this.NewName = 1;
                this.SetQty(1);
            }
        }
        private void btn4_Click(object sender, EventArgs e)
        {
            btn2.BackColor = System.Drawing.Color.Empty;
            btn3.BackColor = System.Drawing.Color.Empty;
            btn4.BackColor = System.Drawing.Color.Empty;
            btn5.BackColor = System.Drawing.Color.Empty;
            if (NewName != 4)
            {
                this.SetQty(4);
                btn4.BackColor = Color.Yellow;
                System.Windows.Forms.Application.DoEvents();
                this.NewName = 4;
            }
            else
            {
                this.NewName = 1;
                this.SetQty(1);
            }
        }

        private void btn5_Click(object sender, EventArgs e)
        {
            btn2.BackColor = System.Drawing.Color.Empty;
            btn3.BackColor = System.Drawing.Color.Empty;
            btn4.BackColor = System.Drawing.Color.Empty;
            btn5.BackColor = System.Drawing.Color.Empty;
            if (NewName != 5)
            {
                this.SetQty(5);
                btn5.BackColor = Color.Yellow;
                System.Windows.Forms.Application.DoEvents();
                this.NewName = 5;
            }
            else
            {
                this.NewName = 1;
                this.SetQty(1);
            }
        }
        
        /// <summary>
        /// Divides the original unit price, not the current box value, so repeated splits don't
        /// compound: a price of 10.00 with divisor 3 gives 3.33. With a unit price of 0 the box
        /// stays as it is.
        /// </summary>
        private void SetQty(decimal qty)
        {
            if (currentOrderItem.UnitPrice > 0)
            {
                this.newPrice = Convert.ToDecimal(Math.Round(currentOrderItem.UnitPrice / qty, 2));
                txtNewPrice.Text = this.newPrice.ToString("0.00");
            }
            
        }

        /// <summary>
        /// Called with false only, from txtNewPrice_Enter.
        /// </summary>
        private void SetBtn(Boolean value)
        {
            btn2.Enabled = value;
            btn3.Enabled = value;
            btn4.Enabled = value;
            btn5.Enabled = value;
        }

        /// <summary>
        /// With PercentQuantityEnabled off, the split panel is hidden and the number pad, OK button
        /// and form width all shrink by half the panel width, e.g. a 200-pixel panel moves them 100
        /// pixels left.
        /// </summary>
        private void InitQtyBtn()
        {
            if (!AppConfiguration.GetValue("PercentQuantityEnabled", true))
            {
                int cutLength = this.pnlQty.Width / 2;
                this.pnlQty.Visible = false;
                this.pnlNumPad.Left -= cutLength;
                this.btnOK.Left -= cutLength;
                this.Width -= cutLength;
            }
        }
        /// <summary>
        /// Adds one button per current price item, in a row at x = 5, 135, 265 and so on, each 117
        /// by 55. Any exception leaves the group box as far as it got, with no error shown.
        /// </summary>
        private void InitPriceBtn()
        {
            try
            {
                ProductPrice productPriceSelected = new ProductPrice(currentOrderItem.RelatedProduct);
                int count = productPriceSelected.PriceTypeCount;
                int i = 5;
                // A line without a price type takes the one GetProductPriceItem returns, but only
                // when the product has more than one price type; failures there are ignored.
                if (currentOrderItem.PriceTypeID == 0)
                {
                    try
                    {
                        if ((productPriceSelected != null) && (count > 1))
                        {
                            ProductPriceItem ppit = productPriceSelected.GetProductPriceItem(currentOrderItem.RelatedProduct);
                            if (ppit != null)
                            {
                                currentOrderItem.PriceTypeID = ppit.ProductPriceTypeID;
                            }
                        }
                    }
                    catch
                    {
                    }
                }


                foreach (ProductPriceItem item in productPriceSelected.ItemsNow)
                {
                    Button btn = new Button();
                    btn.Location = new System.Drawing.Point(i, 20);
                    btn.Size = new System.Drawing.Size(117, 55);
                    btn.Text = string.Format("{0}[{1}]", item.ProductPriceTypeName, item.Price.ToString("C2"));
                    btn.Tag = item;
                    btn.Click += new EventHandler(btn_Click);
                    this.gbPrice.Controls.Add(btn);

                    i += 130;

                    // The matching button is highlighted and remembered, and its price replaces
                    // the price box text, which resets any split selection through TextChanged.
                    if (currentOrderItem.PriceTypeID == item.ProductPriceTypeID)
                    {
                        btn.BackColor = Color.OrangeRed;
                        btn.ForeColor = Color.White;
                        this.CurrentPriceButton = btn;
                        txtNewPrice.Text = Convert.ToDouble(item.Price).ToString();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Quick mode: when enabled and not in modify mode, any quantity that parses to a value
        /// different from the current one, typed or from the scale, confirms at once. Load sets the
        /// current quantity, so it never triggers on opening.
        /// </summary>
        private void txtNewQuantity_TextChanged(object sender, EventArgs e)
        {
            if (txtNewQuantity.Text.Length > 0)
            {
                decimal typedQuantity;
                if (App.EnterQuantityAndExitEnabled && !this._IsModify && Decimal.TryParse(txtNewQuantity.Text, out typedQuantity) && typedQuantity != this.currentOrderItem.Quantity)
                {
                    this.btnOK_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Any price text change, including those from SetQty, InitPriceBtn and btn_Click, clears
        /// the split selection.
        /// </summary>
        private void txtNewPrice_TextChanged(object sender, EventArgs e)
        {
            btn2.BackColor = System.Drawing.Color.Empty;
            btn3.BackColor = System.Drawing.Color.Empty;
            btn4.BackColor = System.Drawing.Color.Empty;
            btn5.BackColor = System.Drawing.Color.Empty;
            NewName = 1;
        }

        /// <summary>
        /// The previously selected button takes btn2's current colours before this one turns
        /// OrangeRed.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            if (this.CurrentPriceButton != null)
            {
                this.CurrentPriceButton.BackColor = this.btn2.BackColor;
                this.CurrentPriceButton.ForeColor = this.btn2.ForeColor;
            }
            this.CurrentPriceButton = (Button)sender;
            ProductPriceItem price = (ProductPriceItem)this.CurrentPriceButton.Tag;
            this.newPrice = price.Price;
            this.txtNewPrice.Text = Convert.ToDouble(this.newPrice).ToString();
            // Choosing a listed price counts as authorised, so no audit dialog follows; the price
            // type is written to the order item at once, not on OK.
            this.NeedPass = false;
            this.currentOrderItem.PriceTypeID = price.ProductPriceTypeID;
            this.CurrentPriceButton.BackColor = Color.OrangeRed;
            this.CurrentPriceButton.ForeColor = Color.White;
        }

        #region InitWeight
        /// <summary>
        /// The port name is used only if it starts with "COM", otherwise the SerialPort default
        /// stays; the baud rate comes from ScaleBaudRate, default 9600. If opening throws, the
        /// FormClosing handler is never attached and Dispose alone closes the port.
        /// </summary>
        private void initWeight()
        {
            try
            {
                serialPort = new System.IO.Ports.SerialPort();

                string portname = AppConfiguration.GetValue("ScalePortName", "COM4");   // 获取COM口名称
                if (portname.ToUpper().StartsWith("COM", StringComparison.CurrentCultureIgnoreCase))
                {
                    serialPort.PortName = portname.ToUpper();
                }
                int baudrate = AppConfiguration.GetValue("ScaleBaudRate", 9600);
                serialPort.BaudRate = baudrate;//设置波特率
                serialPort.DataReceived +=
                           new System.IO.Ports.SerialDataReceivedEventHandler(serialPort_DataReceived);

                updateText = new UpdateTextEventHandler(this.UpdateTextBox);              // 创建数据委托
                serialPort.Open();//打开端口，开始数据采集
                this.FormClosing+=
                           new System.Windows.Forms.FormClosingEventHandler(this.frmWeightItem_FormClosing);
            }
            catch { }
        }

        /// <summary>
        /// Runs on the serial port's own thread; it waits 50 ms before reading the buffer, so bytes
        /// arriving in that window are read together. The text between the first '=' and the next
        /// '=' (or the end) is trimmed and its characters reversed, e.g. "=01.5=" yields "5.10".
        /// </summary>
        private void serialPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            //数据接收事件，可以利用它来执行与从端口收到数据相关的操作，比如根据某些特定值来触发指定操作等 
            //利用serialPort.BytesToRead属性值可以判断收到的字节数，而利用serialPort.ReadByte()则是一个字节一个字节地读，
            //如果是遇见0xAA这种不可见字符，在串口调试精灵中不会看到，但是前面的0x和AA分别代码是数字0和十六进制数AA。
            System.Threading.Thread.Sleep(50);
            if (serialPort.IsOpen)
            {
                string recvedData = serialPort.ReadExisting();
                string rdData = string.Empty;
                int indexI = recvedData.IndexOf('=');
                if (indexI >= 0)
                {
                    string dataString;
                    int index = recvedData.IndexOf('=', indexI + 1);
                    if (index > indexI)
                    {
                        dataString = recvedData.Substring(indexI + 1, index - indexI - 1).Trim();
                    }
                    else
                    {
                        dataString = recvedData.Substring(indexI + 1).Trim();
                    }
                    if (dataString.Length > 0)
                    {
                        int chaoi = dataString.Length;
                        while (chaoi-- >0)
                        {
                            rdData += dataString.Substring(chaoi, 1);
                        }
                        // Only a reading that differs from the last one is forwarded, on a new
                        // background thread that won't keep the process alive.
                        if (laststring != rdData)
                        {
                            laststring = rdData;
                            System.Threading.Thread update = new
    System.Threading.Thread(new System.Threading.ParameterizedThreadStart(UpdateProc));
                            update.Name = DateTime.Now.Ticks.ToString() + new Random().Next(1000).ToString();
                            update.IsBackground = true;
                            update.Start(rdData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Invoke blocks this thread until UpdateTextBox has run on the UI thread; failures, such
        /// as a form already disposed, are logged.
        /// </summary>
        private void UpdateProc(object s)
        {
            try
            {
                string d = s as string;
                this.Invoke(updateText, new object[] { d });     // 通过代理调用刷新方法
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "frmItemQty.UpdateProc.Invoke");
            }
        }

        /// <summary>
        /// Converts by the item's unit name before writing: 1.5 becomes 3 for 斤 or 市斤, 30 for 两,
        /// 1500 for 克 or g; other units pass through unchanged. Writing the box can trigger the
        /// quick-mode confirm.
        /// </summary>
        private void UpdateTextBox(string weight)
        {              //刷新方法,这就是数据做处理的地方
            if (currentOrderItem != null)
            {
                if (currentOrderItem.ProductUnit.Trim() == "斤" || currentOrderItem.ProductUnit.Trim() == "市斤")
                {
                    weight = (Convert.ToDouble(weight) * 2.0d).ToString();
                }
                else if (currentOrderItem.ProductUnit.Trim() == "两")
                {
                    weight = (Convert.ToDouble(weight) * 20.0d).ToString();
                }
                else if (currentOrderItem.ProductUnit.Trim() == "克" || currentOrderItem.ProductUnit.Trim().ToLower() == "g")
                {
                    weight = (Convert.ToDouble(weight) * 1000.0d).ToString();
                }
            }
            this.txtNewQuantity.Text = weight;
        }

        /// <summary>
        /// Flips quick mode and saves the flag for both the local and the console terminal numbers,
        /// then updates the button caption.
        /// </summary>
        private void btnAutoOK_Click(object sender, EventArgs e)
        {
            App.EnterQuantityAndExitEnabled = !App.EnterQuantityAndExitEnabled;
            new Configuration().SaveConfig("EnterQuantityAndExitEnabled", App.EnterQuantityAndExitEnabled.ToString(), ConfigValueType.YesOrNo, App.LocalTerminal.TerminalNumber, 0);
            new Configuration().SaveConfig("EnterQuantityAndExitEnabled", App.EnterQuantityAndExitEnabled.ToString(), ConfigValueType.YesOrNo, App.ConsoleTerminal.TerminalNumber, 0);
            btnAutoOK.Text = App.EnterQuantityAndExitEnabled ? "快捷模式" : "正常模式";
        }

        /// <summary>
        /// Close and Dispose errors are ignored; Dispose repeats the same release.
        /// </summary>
        private void frmWeightItem_FormClosing(object sender, FormClosingEventArgs e)
        {         //当关闭窗口时判断串口是否为打开，并进行释放
            try
            {
                serialPort.Close();
                serialPort.Dispose();
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Releases designer components and, when disposing, the scale port, ignoring any error
        /// while closing it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && serialPort != null)
            {
                try
                {
                    serialPort.Close();
                    serialPort.Dispose();
                }
                catch
                {
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: sizes and texts come from the form's resources; the price box's Enter
        /// and TextChanged, the quantity box's TextChanged, and the button Click handlers are wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmItemQty));
            this.pnlComboSelectionItems = new System.Windows.Forms.Panel();
            this.lblPriceValue = new System.Windows.Forms.Label();
            this.txtNewPrice = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtNewQuantity = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblQuantityValue = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.lblItemName = new System.Windows.Forms.Label();
            this.pnlNumPad = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlQty = new System.Windows.Forms.Panel();
            this.btn5 = new System.Windows.Forms.Button();
            this.btn4 = new System.Windows.Forms.Button();
            this.btn3 = new System.Windows.Forms.Button();
            this.btn2 = new System.Windows.Forms.Button();
            this.gbPrice = new System.Windows.Forms.GroupBox();
            this.btnAutoOK = new System.Windows.Forms.Button();
            this.pnlComboSelectionItems.SuspendLayout();
            this.pnlQty.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlComboSelectionItems
            // 
            this.pnlComboSelectionItems.BackColor = System.Drawing.Color.FromArgb(247, 255, 255);
            this.pnlComboSelectionItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlComboSelectionItems.Controls.Add(this.lblPriceValue);
            this.pnlComboSelectionItems.Controls.Add(this.txtNewPrice);
            this.pnlComboSelectionItems.Controls.Add(this.label3);
            this.pnlComboSelectionItems.Controls.Add(this.label5);
            this.pnlComboSelectionItems.Controls.Add(this.txtNewQuantity);
            this.pnlComboSelectionItems.Controls.Add(this.label2);
            this.pnlComboSelectionItems.Controls.Add(this.lblQuantityValue);
            this.pnlComboSelectionItems.Controls.Add(this.label1);
            resources.ApplyResources(this.pnlComboSelectionItems, "pnlComboSelectionItems");
            this.pnlComboSelectionItems.Name = "pnlComboSelectionItems";
            // 
            // lblPriceValue
            // 
            resources.ApplyResources(this.lblPriceValue, "lblPriceValue");
            this.lblPriceValue.Name = "lblPriceValue";
            // 
            // txtNewPrice
            // 
            resources.ApplyResources(this.txtNewPrice, "txtNewPrice");
            this.txtNewPrice.Name = "txtNewPrice";
            this.txtNewPrice.TextChanged += new System.EventHandler(this.txtNewPrice_TextChanged);
            this.txtNewPrice.Enter += new System.EventHandler(this.txtNewPrice_Enter);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtNewQuantity
            // 
            resources.ApplyResources(this.txtNewQuantity, "txtNewQuantity");
            this.txtNewQuantity.Name = "txtNewQuantity";
            this.txtNewQuantity.TextChanged += new System.EventHandler(this.txtNewQuantity_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblQuantityValue
            // 
            resources.ApplyResources(this.lblQuantityValue, "lblQuantityValue");
            this.lblQuantityValue.Name = "lblQuantityValue";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblErrMsg
            // 
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // lblItemName
            // 
            resources.ApplyResources(this.lblItemName, "lblItemName");
            this.lblItemName.Name = "lblItemName";
            // 
            // pnlNumPad
            // 
            resources.ApplyResources(this.pnlNumPad, "pnlNumPad");
            this.pnlNumPad.Name = "pnlNumPad";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlQty
            // 
            resources.ApplyResources(this.pnlQty, "pnlQty");
            this.pnlQty.Controls.Add(this.btn5);
            this.pnlQty.Controls.Add(this.btn4);
            this.pnlQty.Controls.Add(this.btn3);
            this.pnlQty.Controls.Add(this.btn2);
            this.pnlQty.Name = "pnlQty";
            // 
            // btn5
            // 
            resources.ApplyResources(this.btn5, "btn5");
            this.btn5.Name = "btn5";
            this.btn5.UseVisualStyleBackColor = true;
            this.btn5.Click += new System.EventHandler(this.btn5_Click);
            // 
            // btn4
            // 
            resources.ApplyResources(this.btn4, "btn4");
            this.btn4.Name = "btn4";
            this.btn4.UseVisualStyleBackColor = true;
            this.btn4.Click += new System.EventHandler(this.btn4_Click);
            // 
            // btn3
            // 
            resources.ApplyResources(this.btn3, "btn3");
            this.btn3.Name = "btn3";
            this.btn3.UseVisualStyleBackColor = true;
            this.btn3.Click += new System.EventHandler(this.btn3_Click);
            // 
            // btn2
            // 
            resources.ApplyResources(this.btn2, "btn2");
            this.btn2.Name = "btn2";
            this.btn2.UseVisualStyleBackColor = true;
            this.btn2.Click += new System.EventHandler(this.btn2_Click);
            // 
            // gbPrice
            // 
            resources.ApplyResources(this.gbPrice, "gbPrice");
            this.gbPrice.Name = "gbPrice";
            this.gbPrice.TabStop = false;
            // 
            // btnAutoOK
            // 
            resources.ApplyResources(this.btnAutoOK, "btnAutoOK");
            this.btnAutoOK.Name = "btnAutoOK";
            this.btnAutoOK.UseVisualStyleBackColor = true;
            this.btnAutoOK.Click += new System.EventHandler(this.btnAutoOK_Click);
            // 
            // frmItemQty
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.btnAutoOK);
            this.Controls.Add(this.gbPrice);
            this.Controls.Add(this.pnlQty);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlNumPad);
            this.Controls.Add(this.lblItemName);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.pnlComboSelectionItems);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmItemQty";
            this.Load += new System.EventHandler(this.frmItemQty_Load);
            this.pnlComboSelectionItems.ResumeLayout(false);
            this.pnlComboSelectionItems.PerformLayout();
            this.pnlQty.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
