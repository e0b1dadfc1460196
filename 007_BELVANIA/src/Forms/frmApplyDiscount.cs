/*
 * Shows a modal discount picker for either a whole sales order or one order item, and checks the
 * chosen value against the current user's roles before closing with OK. On load, type buttons are
 * built from every DiscountType and twelve discount slots are laid out. Choosing a type refills
 * those slots, and choosing a slot fills the value box and decides whether the numeric keypad may
 * edit it. Either public constructor must be used, since each sets discountTarget and the one
 * order or item the rest of the code reads. The picked type and slot positions are saved to config
 * so the next opening reselects them.
 */
namespace BELVANIA.Forms
{
    using BELVANIA.Business;
    using BELVANIA.Forms.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class frmApplyDiscount : Form
    {
        /// <summary>
        /// Set by the constructor; decides which discounts are loaded, the header text, and whether
        /// the amount check uses the order total or the item amount.
        /// </summary>
        private DiscountTarget discountTarget;
        private Button btnOK;
        private Button btnCancel;
        private Label lblDiscountTarget;
        private Label label4;
        private Label lblErrMsg;
        private Panel pnlNumPad;
        private TextBox txtDiscountValue;
        private Label label1;
        private GroupBox gbType;
        private GroupBox gbDiscount;
        private CheckBox chkDiscontWholeOrder;
        /// <summary>
        /// Only one of currentOrder and currentOrderItem is set, matching discountTarget; the other
        /// stays null.
        /// </summary>
        private SalesOrder currentOrder = null;
        private SalesOrderItem currentOrderItem = null;
        private Discount selectedDiscount = null;
        private NumberKeyPad numpad = null;
        /// <summary>
        /// The highlighted type and discount buttons; their Tag holds the DiscountType or Discount
        /// they stand for, and null means nothing is highlighted.
        /// </summary>
        private Button SelectBtnType = null;
        private Button SelectBtnDiscount = null;
        /// <summary>
        /// Set while CheckedChanged reverts the box itself, so the nested event skips the
        /// permission prompt.
        /// </summary>
        private bool ischange = false;
        private IContainer components = null;
        /// <summary>
        /// Shared setup for both public constructors; the keypad is created here so
        /// btnDiscount_Click can later point it at the value box or away from it.
        /// </summary>
        private frmApplyDiscount()
        {
            this.InitializeComponent();
            Language.Set(this);

            this.loadNumPad();
        }

        public frmApplyDiscount(SalesOrder order) : this()
        {
            this.discountTarget = DiscountTarget.EntireOrder;
            this.currentOrder = order;
            this.chkDiscontWholeOrder.Checked = order.DiscountWithWholeOrder;
        }

        public frmApplyDiscount(SalesOrderItem orderItem) : this()
        {
            this.discountTarget = DiscountTarget.OrderItem;
            this.currentOrderItem = orderItem;
            // Hidden for a single item, which also tells btnOK_Click not to write to currentOrder,
            // which is null in this mode.
            this.chkDiscontWholeOrder.Visible = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        private void btnDiscount_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            // Buttons are compared by Text, so clicking the already highlighted button leaves its
            // colors as they are.
            if ((this.SelectBtnDiscount != null) && (this.SelectBtnDiscount.Text != button.Text))
            {
                this.SelectBtnDiscount.BackColor = System.Drawing.Color.Empty;
                this.SelectBtnDiscount.ForeColor = System.Drawing.Color.Black;
            }
            this.SelectBtnDiscount = button;
            this.SelectBtnDiscount.BackColor = System.Drawing.Color.OrangeRed;
            this.SelectBtnDiscount.ForeColor = System.Drawing.Color.White;
            Discount tag = (Discount)button.Tag;
            // Going through double drops decimal trailing zeros, so a stored 10.00 shows as 10.
            this.txtDiscountValue.Text = ((double)tag.DiscountValue).ToString();
            // A negative Id marks a discount whose value the user types in, so the box is unlocked
            // and keypad input goes to it; any other discount keeps its stored value and the
            // keypad is detached.
            if (tag.Id < 0)
            {
                this.txtDiscountValue.Enabled = true;
                this.numpad.TargetControl = this.txtDiscountValue;
            }
            else
            {
                this.txtDiscountValue.Enabled = false;
                this.numpad.TargetControl = null;
            }
            // Stores the slot position, not the discount, so the next load reselects whatever
            // discount then sits in that slot; the first button with the same text wins.
            for (int i = 0; i < this.gbDiscount.Controls.Count; i++)
            {
                if (this.gbDiscount.Controls[i].Text == button.Text)
                {
                    FloorPlan.Commom.Function.SaveValueToConfig("DiscountDefaultValue", i.ToString());
                    break;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no highlighted button, selectedDiscount keeps what an earlier OK click set, and
            // stays null on the first try.
            if (SelectBtnDiscount != null)
            {
                this.selectedDiscount = this.SelectBtnDiscount.Tag as Discount;
            }
            if (this.selectedDiscount == null)
            {
                this.lblErrMsg.Text = Language.Get("PleaseSelectADiscount", Properties.Resources.PleaseSelectADiscount);
            }
            else
            {
                // The typed text overwrites DiscountValue on the button's own Discount object; the
                // leading 0 turns an empty box into 0, and 12.5 into 012.5, which parses as 12.5.
                this.selectedDiscount.DiscountValue = Convert.ToDecimal("0" + this.txtDiscountValue.Text);
                if (this.chkDiscontWholeOrder.Visible)
                {
                    this.currentOrder.DiscountWithWholeOrder = this.chkDiscontWholeOrder.Checked;
                }
                // A percent discount passes when any one of the user's roles has a DiscountLimit
                // at least equal to it, e.g. 15 passes with roles limited to 10 and 20. On failure
                // a message is shown and the dialog stays open.
                if (this.selectedDiscount.DiscountValueType == DiscountValueType.Percent)
                {
                    bool flag = false;
                    foreach (Role role in App.CurrentUser.Roles)
                    {
                        if (role.DiscountLimit >= this.selectedDiscount.DiscountValue)
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        App.POSInfo(Language.Get("UserDiscountLimit", "打折权限不够"));
                        return;
                    }
                }
                else if (this.selectedDiscount.DiscountValueType == DiscountValueType.Amount)
                {
                    // The starting 100 is always overwritten by one of the two branches below,
                    // using the order's TotalReceivedAmount or, for an item, its SalesAmount.
                    decimal d = 100M;
                    if (this.currentOrder != null)
                    {
                        // An amount is turned into a percentage of the total, so 5 off 50 becomes
                        // 10. On a zero total any amount above zero counts as beyond every limit.
                        d = toPercent(this.selectedDiscount.DiscountValue, this.currentOrder.TotalReceivedAmount);
                    }
                    else
                    {
                        d = toPercent(this.selectedDiscount.DiscountValue, this.currentOrderItem.SalesAmount);
                    }
                    // Same any-role rule as for percent discounts, applied to the converted
                    // percentage.
                    bool flag2 = false;
                    foreach (Role role2 in App.CurrentUser.Roles)
                    {
                        if (role2.DiscountLimit >= d)
                        {
                            flag2 = true;
                            break;
                        }
                    }
                    if (!flag2)
                    {
                        App.POSInfo(Language.Get("UserDiscountLimit", "打折权限不够"));
                        return;
                    }
                }
                // Reached for either value type once its check passes, and for any other value
                // type with no limit check at all.
                base.DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// Returns value as a percentage of total. When total is 0, a zero value gives 0, which
        /// passes any role limit of 0 or more, and any other value gives decimal.MaxValue, which
        /// passes only a role whose limit is decimal.MaxValue.
        /// </summary>
        private static decimal toPercent(decimal value, decimal total)
        {
            if (total == 0M)
                return (value == 0M) ? 0M : decimal.MaxValue;
            return ((value * 100M) / total);
        }

        /// <summary>
        /// Each user change asks CheckPermission; if it fails the box is flipped back, and the
        /// ischange guard stops that flip from prompting again.
        /// </summary>
        private void chkDiscontWholeOrder_CheckedChanged(object sender, EventArgs e)
        {
            if (ischange)
                return;
            bool tmp = chkDiscontWholeOrder.Checked;
            if (!CheckPermission("DiscountWithWholeOrder"))
            {
                ischange = true;
                chkDiscontWholeOrder.Checked = !tmp;
                ischange = false;
            }
        }

        /// <summary>
        /// When the current user lacks the Cover permission, FrmOperationAuth.GetUser supplies
        /// another user into Program.FrmMain.ManageUser. A null ManageUser afterwards means
        /// refusal: it is reset to the current user and false is returned. When the permission is
        /// held, the result depends only on what ManageUser already holds.
        /// </summary>
        bool CheckPermission(string PermissionName)
        {
            if (!App.HasPermission(PermissionName, PermissionType.Cover))
            {                
                Program.FrmMain.ManageUser = FrmOperationAuth.GetUser(PermissionName);
            }
            if (Program.FrmMain.ManageUser == null)
            {
                Program.FrmMain.ManageUser = App.CurrentUser;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Order matters: the type buttons and slots must exist before the existing discount is
        /// shown, and the saved type and slot positions are applied last, so they replace the
        /// existing discount's highlight when they differ.
        /// </summary>
        private void DiscountForm_Load(object sender, EventArgs e)
        {
            if (this.discountTarget == DiscountTarget.EntireOrder)
            {
                this.lblDiscountTarget.Text = Language.Get("DiscountOnSalesOrder", Properties.Resources.DiscountOnSalesOrder) + "";
            }
            if (this.discountTarget == DiscountTarget.OrderItem)
            {
                this.lblDiscountTarget.Text = Language.Get("DiscountOnItem", Properties.Resources.DiscountOnItem) + this.currentOrderItem.ToString() + "]";
            }
            this.lblErrMsg.Text = string.Empty;
            this.fillDiscountTypeList();
            // Does nothing at this point, as no type button is highlighted yet.
            this.fillDiscountList();
            this.displayLastestDiscount();
            // label1 is placed 5 pixels right of the value box, so it follows the box wherever the
            // resources put it.
            this.label1.Location = new System.Drawing.Point(this.txtDiscountValue.Left + this.txtDiscountValue.Width + 5, this.txtDiscountValue.Top + 5);
            // Any exception here, such as a saved index beyond the buttons that exist, is
            // swallowed, leaving the selection made so far.
            try
            {
                int index = FloorPlan.Commom.Function.GetValue("DiscountTypeDefaultValue", 0);
                btnType_Click(this.gbType.Controls[index], null);
                index = FloorPlan.Commom.Function.GetValue("DiscountDefaultValue", 0);
                btnDiscount_Click(this.gbDiscount.Controls[index], null);
            }
            catch { }
        }

        /// <summary>
        /// Highlights the discount already on the order or item: its type button first, then the
        /// list is refilled for that type so findDiscountIndex can match by Id. Without an existing
        /// discount nothing changes.
        /// </summary>
        private void displayLastestDiscount()
        {
            Discount discount = null;
            if ((this.currentOrder != null) && (this.discountTarget == DiscountTarget.EntireOrder))
            {
                discount = this.currentOrder.OrderDiscount;
            }
            if ((this.currentOrderItem != null) && (this.discountTarget == DiscountTarget.OrderItem))
            {
                discount = this.currentOrderItem.RelatedDiscount;
            }
            if (discount != null)
            {
                DiscountType discountType = discount.RelatedDiscountType;
                this.findDiscountTypeIndex(discountType);
                this.fillDiscountList();
                this.findDiscountIndex(discount);
            }
        }

        /// <summary>
        /// Fills the twelve slots with the highlighted type's discounts for the current target,
        /// skipping gift-card ones. Slots past the list are blanked and disabled, discounts past
        /// the last slot are not shown, and every slot loses its highlight with SelectBtnDiscount
        /// reset to null.
        /// </summary>
        private void fillDiscountList()
        {
            if (this.SelectBtnType == null)
                return;
            List<Discount> list = new List<Discount>();
            List<Discount> list2 = new List<Discount>();
            if (this.discountTarget == DiscountTarget.EntireOrder)
                list2 = new Discount().GetDiscountsForOrderByType((DiscountType)this.SelectBtnType.Tag);
            else
                list2 = new Discount().GetDiscountsForOrderItemByType((DiscountType)this.SelectBtnType.Tag);
            foreach (var item in list2)
            {
                if (!item.FlagIsGiftCard)
                {
                    list.Add(item);
                }
            }
            this.SelectBtnDiscount = null;
            for (int i = 0; i < this.gbDiscount.Controls.Count; i++)
            {
                if (i < list.Count)
                {
                    this.gbDiscount.Controls[i].Text = list[i].Name;
                    this.gbDiscount.Controls[i].Tag = list[i];
                    this.gbDiscount.Controls[i].Enabled = true;
                }
                else
                {
                    this.gbDiscount.Controls[i].Text = string.Empty;
                    this.gbDiscount.Controls[i].Enabled = false;
                }
                this.gbDiscount.Controls[i].BackColor = System.Drawing.Color.Empty;
                this.gbDiscount.Controls[i].ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Builds one button per DiscountType in a single row, then twelve empty, disabled discount
        /// slots. With a 450-wide type box and 4 types, each button is (450 - 50) / 4 = 100 wide at
        /// x = 20, 130, 240, 350. With no types it returns before the slots are created, so the
        /// discount box stays empty.
        /// </summary>
        private void fillDiscountTypeList()
        {
            List<DiscountType> all = new DiscountType().GetAll();
            if (all.Count < 1)
                return;
            int width = (this.gbType.Width - 50) / all.Count;
            int height = this.gbType.Height - 30;
            int x = 20;
            int y = 20;
            for (int i = 0; i < all.Count; i++)
            {
                Button button = new Button();
                button.Text = all[i].Name;
                button.Tag = all[i];
                button.Size = new System.Drawing.Size(width, height);
                button.Location = new System.Drawing.Point(x, y);
                button.Click += new EventHandler(this.btnType_Click);
                this.gbType.Controls.Add(button);
                x += width + 10;
            }
            width = (this.gbDiscount.Width / 4) - 10;
            height = (this.gbDiscount.Height / 3) - 10;
            x = 10;
            y = 20;
            for (int j = 0; j < 12; j++)
            {
                Button button2 = new Button();
                button2.Text = string.Empty;
                button2.Size = new System.Drawing.Size(width, height);
                button2.Location = new System.Drawing.Point(x, y);
                button2.Click += new EventHandler(this.btnDiscount_Click);
                button2.Enabled = false;
                this.gbDiscount.Controls.Add(button2);
                // (j + 5) % 4 is 0 for j = 3, 7 and 11, so the slots wrap after every fourth
                // button into a 4 by 3 grid.
                if (((j + 5) % 4) == 0)
                {
                    x = 10;
                    y += height + 5;
                }
                else
                {
                    x += width + 5;
                }
            }
        }

        /// <summary>
        /// Highlights the first slot whose Discount has the same Id; slots holding no Discount are
        /// skipped.
        /// </summary>
        private void findDiscountIndex(Discount discount)
        {
            for (int i = 0; i < this.gbDiscount.Controls.Count; i++)
            {
                Discount tag = this.gbDiscount.Controls[i].Tag as Discount;
                if (tag != null && tag.Id == discount.Id)
                {
                    this.SelectBtnDiscount = (Button)this.gbDiscount.Controls[i];
                    this.SelectBtnDiscount.BackColor = System.Drawing.Color.OrangeRed;
                    this.SelectBtnDiscount.ForeColor = System.Drawing.Color.White;
                    break;
                }
            }
        }

        /// <summary>
        /// Same search over the type buttons by DiscountType Id; it only sets the highlight and
        /// does not refill the list.
        /// </summary>
        private void findDiscountTypeIndex(DiscountType discountType)
        {
            for (int i = 0; i < this.gbType.Controls.Count; i++)
            {
                DiscountType tag = this.gbType.Controls[i].Tag as DiscountType;
                if (tag.Id == discountType.Id)
                {
                    this.SelectBtnType = (Button)this.gbType.Controls[i];
                    this.SelectBtnType.BackColor = System.Drawing.Color.OrangeRed;
                    this.SelectBtnType.ForeColor = System.Drawing.Color.White;
                    break;
                }
            }
        }
        /// <summary>
        /// Switches the highlight and refills the slots only when another type is clicked or none
        /// is highlighted; clicking the current type keeps the discount list and its highlight. The
        /// clicked position is saved in every case for the next load.
        /// </summary>
        private void btnType_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            if ((this.SelectBtnType != null) && (this.SelectBtnType.Text != button.Text))
            {
                this.SelectBtnType.BackColor = System.Drawing.Color.Empty;
                this.SelectBtnType.ForeColor = System.Drawing.Color.Black;
                this.SelectBtnType = button;
                this.SelectBtnType.BackColor = System.Drawing.Color.OrangeRed;
                this.SelectBtnType.ForeColor = System.Drawing.Color.White;
                this.fillDiscountList();
            }
            else if (this.SelectBtnType == null)
            {
                this.SelectBtnType = button;
                this.SelectBtnType.BackColor = System.Drawing.Color.OrangeRed;
                this.SelectBtnType.ForeColor = System.Drawing.Color.White;
                this.fillDiscountList();
            }
            for (int i = 0; i < gbType.Controls.Count; i++)
            {
                if (gbType.Controls[i].Text == button.Text)
                {
                    FloorPlan.Commom.Function.SaveValueToConfig("DiscountTypeDefaultValue", i.ToString());
                    break;
                }
            }
        }

        /// <summary>
        /// Binds a NumberKeyPad to the value box inside pnlNumPad. Its Enter key runs btnOK_Click,
        /// so keypad Enter goes through the same limit checks as the OK button; input is decimal
        /// with an InputLength of 8.
        /// </summary>
        private void loadNumPad()
        {
            List<Control> controls = new List<Control>();

            controls.Add(this.txtDiscountValue);

            numpad = new NumberKeyPad(controls);

            pnlNumPad.Controls.Add(numpad);
            
            numpad.EnterKeyPressed += new EventHandler(btnOK_Click);

            numpad.InputType = NumberKeyPad.InputValueType.Decimal;

            numpad.InputLength = 8;
        }

        private void lblErrMsg_Click(object sender, EventArgs e)
        {

        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void txtDiscountValue_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Set at the start of btnOK_Click even when the limit check then fails, so read it only
        /// after DialogResult.OK.
        /// </summary>
        public Discount SelectedDiscount
        {
            get
            {
                return this.selectedDiscount;
            }
        }

        /// <summary>
        /// Reads the checkbox live; for a single item the box is hidden and the constructor does
        /// not set it.
        /// </summary>
        public bool FlagDiscountWithWholeOrder
        {
            get
            {
                return this.chkDiscontWholeOrder.Checked;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmApplyDiscount));
            this.lblDiscountTarget = new Label();
            this.label4 = new Label();
            this.lblErrMsg = new Label();
            this.label1 = new Label();
            this.txtDiscountValue = new TextBox();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.pnlNumPad = new Panel();
            this.gbType = new GroupBox();
            this.gbDiscount = new GroupBox();
            this.chkDiscontWholeOrder = new CheckBox();
            base.SuspendLayout();
            manager.ApplyResources(this.lblDiscountTarget, "lblDiscountTarget");
            this.lblDiscountTarget.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.lblDiscountTarget.Name = "lblDiscountTarget";
            this.label4.BackColor = System.Drawing.Color.Transparent;
            manager.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            manager.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            this.lblErrMsg.Click += new EventHandler(this.lblErrMsg_Click);
            this.label1.BackColor = System.Drawing.Color.Transparent;
            manager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            manager.ApplyResources(this.txtDiscountValue, "txtDiscountValue");
            this.txtDiscountValue.Name = "txtDiscountValue";
            this.txtDiscountValue.TextChanged += new EventHandler(this.txtDiscountValue_TextChanged);
            manager.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            manager.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            manager.ApplyResources(this.pnlNumPad, "pnlNumPad");
            this.pnlNumPad.Name = "pnlNumPad";
            manager.ApplyResources(this.gbType, "gbType");
            this.gbType.Name = "gbType";
            this.gbType.TabStop = false;
            this.gbDiscount.AccessibleRole = AccessibleRole.None;
            manager.ApplyResources(this.gbDiscount, "gbDiscount");
            this.gbDiscount.Name = "gbDiscount";
            this.gbDiscount.TabStop = false;
            manager.ApplyResources(this.chkDiscontWholeOrder, "chkDiscontWholeOrder");
            this.chkDiscontWholeOrder.Name = "chkDiscontWholeOrder";
            this.chkDiscontWholeOrder.UseVisualStyleBackColor = true;
            this.chkDiscontWholeOrder.CheckedChanged += new EventHandler(this.chkDiscontWholeOrder_CheckedChanged);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(0xe0, 0xe0, 0xe0);
            manager.ApplyResources(this, "$this");
            base.ControlBox = false;
            base.Controls.Add(this.chkDiscontWholeOrder);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.gbDiscount);
            base.Controls.Add(this.txtDiscountValue);
            base.Controls.Add(this.gbType);
            base.Controls.Add(this.pnlNumPad);
            base.Controls.Add(this.lblErrMsg);
            base.Controls.Add(this.lblDiscountTarget);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.btnOK);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Name = "frmApplyDiscount";
            base.Load += new EventHandler(this.DiscountForm_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
