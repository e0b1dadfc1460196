/*
 * Takes one or more payments toward a fixed sales amount for a card, using values that callers
 * push in through write-only properties before the form is shown. On load it adds a card display,
 * a number keypad bound to the paid amount box, and one button for each enabled settlement type,
 * and every such button runs btnSettlement_Click. Each accepted press records a GiftCardSettlement
 * for the smaller of the typed amount and the remaining balance, redraws the grid and lowers
 * balanceDue. The gift card type first goes through a card dialog that adds an entry to
 * allSettlements. Once balanceDue reaches zero or below and any change is confirmed, the recorded
 * settlements are saved, gift card transactions are posted and the form closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Business;
using System.Text.RegularExpressions;
using BELVANIA.Business.GiftCard;
using BELVANIA.ValnoLor.Control_Button;
using BELVANIA.PrintEnginee;
using BELVANIA.Properties;

namespace BELVANIA.ValnoLor
{
    public partial class frmPayment : Form
    {
        /// <summary>
        /// Manager user passed to the constructor; its Id is written as UserID on every recorded
        /// settlement.
        /// </summary>
        User _user = null;
        /// <summary>
        /// Customer id, set only through CustomerID and passed to AddTransaction when gift card
        /// settlements are posted; it stays Guid.Empty if no caller sets it.
        /// </summary>
        Guid CID = Guid.Empty;
        public frmPayment(User ManagerUser)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so every control already exists when the form is
            // passed in.
            BELVANIA.Language.Set(this);
            _user = ManagerUser;
        }

        /// <summary>
        /// These properties only have setters, so they must be set before the form loads, because
        /// FrmPayment_Load and displayCardInfo read the backing fields.
        /// </summary>
        public Guid CustomerID
        {
            set { CID = value; }
        }

        /// <summary>
        /// Shown in lblCardNumber and copied into each settlement and each posted transaction.
        /// </summary>
        public String _CardNumber = string.Empty;
        private Decimal _CardValue = decimal.Zero;
        private Decimal _SalesAmount = decimal.Zero;
        private DateTime _ExpiryDate = DateTime.Now;
        /// <summary>
        /// Passed to UserControl_Card as the text shown on the card display.
        /// </summary>
        private String _ExpiryDateName = string.Empty;

        public Decimal CardValue
        {
            set { _CardValue = value; }
        }

        public Decimal SalesAmount
        {
            set { _SalesAmount = value; }
        }

        public DateTime ExpiryDate
        {
            set { _ExpiryDate = value; }
        }

        public string ExpiryDateName
        {
            set { _ExpiryDateName = value; }
        }

        public String CardNumber
        {
            set { _CardNumber = value; }
        }

        /// <summary>
        /// Created in loadNumPad. Its IsNew flag is shared with btnExact_Click and addDollar: while
        /// it is true, the next dollar button replaces the amount instead of adding to it.
        /// </summary>
        private BELVANIA.Forms.Controls.NumberKeyPad numpad;
        /// <summary>
        /// Written both by the TryParse in validatePaidAmountInput and by btnSettlement_Click.
        /// </summary>
        private decimal paidAmount;
        /// <summary>
        /// Starts at _SalesAmount in displayCardInfo and falls with each settlement. A negative
        /// value means change is owed.
        /// </summary>
        private decimal balanceDue;

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal form. Nothing has been saved before the balance
            // is cleared, so cancelling discards the listed settlements.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void FrmPayment_Load(object sender, EventArgs e)
        {
            // The fourth argument is passed as 0. The control is placed at a fixed spot inside
            // panel1.
            Control_Button.UserControl_Card NewCard = new UserControl_Card(_CardValue, _SalesAmount, _ExpiryDateName, 0);
            NewCard.Size = new System.Drawing.Size(150, 130);
            NewCard.Location = new Point(60, 30);

            panel1.Controls.Add(NewCard);
            
            // displayCardInfo must run before any settlement button can be pressed, because it
            // sets balanceDue to the full amount.
            loadNumPad();
            displayCardInfo();
            dataGridViewSettlement.Click+=new EventHandler(dataGridViewSettlement_Click);
            ShowPaymentType();
        }

        void displayCardInfo()
        {
            balanceDue = _SalesAmount;
            lblCardNumber.Text = _CardNumber;
            // lblTotal keeps the sales amount as text, and txtPaidAmount_TextChanged and
            // validatePaidAmountInput parse it back.
            lblTotal.Text = _SalesAmount.ToString();
            lblChangeDue.Text = "0";
        }

        /// <summary>
        /// Caches each type name under "SettlementTypeID.&lt;id&gt;", so ID 3 uses the key
        /// "SettlementTypeID.3". Only the first lookup calls SettlementType.Get.
        /// </summary>
        private string GetTypeName(int ID)
        {
            string key = "SettlementTypeID." + ID.ToString();
            if (Cache.ContainsKey(key))
            {//第二次
                return (string)Cache.Get(key);
            }
            else
            {//第一次
                string TypeName = BELVANIA.Business.SettlementType.Get(ID).Name;
                Cache.Set(key, TypeName);
                return TypeName;
            }
        }

        /// <summary>
        /// Rebuilds the grid from settlements. Rowcount matches i because the rows are cleared
        /// first, and each row's Tag holds its GiftCardSettlement.
        /// </summary>
        private void ShowSettle()
        {
            dataGridViewSettlement.Rows.Clear();
            int Rowcount = 0;
            for (int i = 0; i < settlements.Count; i++)
            {
                //名称,"实收"
                dataGridViewSettlement.Rows.Add(settlements[i].TypeName, settlements[i].Amount.ToString("c2"));
                dataGridViewSettlement.Rows[Rowcount].Tag = settlements[i];
                dataGridViewSettlement.Rows[Rowcount].Cells[0].Selected = false;
                Rowcount++;
            }
            // Selects the newest row and stores its index in CurrentIndex. When the list is empty,
            // CurrentIndex keeps its old value.
            if (Rowcount > 0)
            {
                this.CurrentIndex = Rowcount - 1;
                dataGridViewSettlement.Rows[this.CurrentIndex].Cells[0].Selected = true;
            }
        }

        private void loadNumPad()
        {
            List<Control> controls = new List<Control>();
            // The keypad is given only the paid amount box.
            controls.Add(txtPaidAmount);

            numpad = new BELVANIA.Forms.Controls.NumberKeyPad(controls);
            
            pnlNumPad.Controls.Add(numpad);
            // Set to true so the first dollar button press starts from zero.
            numpad.IsNew = true;
        }

        private void txtPaidAmount_Enter(object sender, EventArgs e)
        {
            // Each time the box gains focus, the keypad is pointed back at it for decimal input of
            // up to 9 characters.
            numpad.TargetControl = (Control)sender;
            numpad.InputType = BELVANIA.Forms.Controls.NumberKeyPad.InputValueType.Decimal;
            numpad.InputLength = 9;
        }

        private void txtTips_Enter(object sender, EventArgs e)
        {
            // Same keypad settings as txtPaidAmount_Enter, applied to the control that raised the
            // event.
            numpad.TargetControl = (Control)sender;
            numpad.InputType = BELVANIA.Forms.Controls.NumberKeyPad.InputValueType.Decimal;
            numpad.InputLength = 9;
        }

        private void btnExact_Click(object sender, EventArgs e)
        {
            numpad.IsNew = true;
            // Remaining amount is the sales amount minus every recorded settlement, so 50.00 with
            // one 20.00 settlement gives "30.00".
            decimal _balanceDue = _SalesAmount;
            foreach (GiftCardSettlement gs in settlements)
            {
                _balanceDue = _balanceDue - gs.Amount;
            }
            this.txtPaidAmount.Text = _balanceDue.ToString("0.00");
        }

        private void addDollar(int Dollar)
        {
            // The "0" prefix makes an empty box parse as 0.
            string num = "0" + txtPaidAmount.Text;
            // The first press after load or after Exact starts from 0 and clears the flag, so
            // later presses add up. For example, "30" with IsNew false plus 20 gives "50".
            if (numpad.IsNew)
            {
                num = "0";
                numpad.IsNew = false;
            }
            txtPaidAmount.Text = Convert.ToString(Convert.ToDecimal(num) + Dollar);
        }

        private void btnDollar100_Click(object sender, EventArgs e)
        {
            addDollar(100);
        }
        private void btnDollar50_Click(object sender, EventArgs e)
        {
            addDollar(50);
        }
        private void btnDollar20_Click(object sender, EventArgs e)
        {
            addDollar(20);
        }
        private void btnDollar10_Click(object sender, EventArgs e)
        {
            addDollar(10);
        }
        List<GiftCardSettlement> settlements = new List<GiftCardSettlement>();
        List<Settlement> allSettlements = new List<Settlement>();
        Dictionary<int, DataRow> _GiftCards = new Dictionary<int, DataRow>();

        private List<SettlementType> ts = null;
        /// <summary>
        /// 处理结帐
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSettlement_Click(object sender, EventArgs e)
        {
            // Both the Button and the Label that GetBtn places inside it use this handler, so
            // sender is cast to Control. Its Tag holds the settlement type Id.
            Control btn = sender as Control;
            SettlementTypeEnum tp = (SettlementTypeEnum)btn.Tag;
            decimal Amount = Convert.ToDecimal("0" + txtPaidAmount.Text.Trim());
            // For a non-cash type with an empty or zero amount, the box is filled with the
            // remaining balance. Cash keeps zero, and validatePaidAmountInput then rejects it
            // unless the total is zero.
            if (tp != SettlementTypeEnum.Cash && Amount == decimal.Zero)
            {
                btnExact_Click(sender, e);
            }
            if (tp == SettlementTypeEnum.GiftCard)
            {
                // A gift card payment is recorded only if GiftCard() finds a card whose balance
                // covers the whole amount.
                if (!GiftCard())
                    return;
            }

            if (validatePaidAmountInput())
            {
                paidAmount = Convert.ToDecimal("0" + txtPaidAmount.Text.Trim());
                //计算支付金额
                decimal GetPayment;
                // Only the part of the amount that covers the balance is recorded. With a balance
                // of 30 and 50 paid, GetPayment is 30.
                if (balanceDue > paidAmount)
                    GetPayment = paidAmount;
                else
                    GetPayment = balanceDue;
                String PayID = "";
                String PayBarCode = "";
                // When the "QucikPay.Wx" setting is on (it defaults to true), a QR payment dialog
                // runs against a throwaway SalesOrder whose Id is a timestamp. Cancelling returns
                // before anything is recorded, and the amount box is left as typed.
                if (tp == SettlementTypeEnum.WeChat && BELVANIA.Business.AppConfiguration.GetValue("QucikPay.Wx", true))
                {
                    SalesOrder o = new SalesOrder();
                    o.Id = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    o.TotalReceivedAmount = GetPayment;
                    BELVANIA.Forms.POS.FrmWxPay qr = new BELVANIA.Forms.POS.FrmWxPay(GetPayment, o, o.Settlements, decimal.Zero, "");
                    if (qr.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;//Cancel
                    }
                    PayID = qr.PayID;
                    PayBarCode = qr.PayBarCode;
                }

                // The full paidAmount is subtracted, so overpayment goes negative. In the example
                // above the balance becomes -20 and the change label shows 20.00.
                balanceDue = balanceDue - paidAmount;
                lblChangeDue.Text = ((decimal)-1 * balanceDue).ToString("0.00");
                GiftCardSettlement gs = new GiftCardSettlement();
                gs.Amount = GetPayment;
                gs.CreatedTime = DateTime.Now;
                gs.GiftCardNumber = _CardNumber;
                gs.SettlementTypeID = (int)tp;
                gs.TerminalNumber = App.LocalTerminal.TerminalNumber;
                gs.UserID = _user.Id;
                gs.TypeName = tp.ToString();
                gs.PayID = PayID;
                gs.PayBarCode = PayBarCode;
                settlements.Add(gs);

                ShowSettle();

                // When no checkout printer is found, this returns before saving anything. The
                // settlements stay listed and the balance stays at or below zero.
                if (balanceDue <= decimal.Zero)
                {
                    PrinterMapping p = App.GetCheckOutPrinter();
                    if (p == null)
                        return;
                    lblErrMsg.Text = Language.Get("ThePaymentWasProcessedSuccessfully", Properties.Resources.ThePaymentWasProcessedSuccessfully);// "付款成功";
                    // Change is read back from the label. A positive amount must be confirmed
                    // through frmPayConfirm, and zero confirms at once.
                    decimal change = Convert.ToDecimal(this.lblChangeDue.Text);
                    bool flag = false;
                    if (change > decimal.Zero)
                    {
                        frmPayConfirm qr = new frmPayConfirm(change);
                        flag = qr.ShowDialog() == System.Windows.Forms.DialogResult.OK;
                        qr.Dispose();
                    }
                    else
                    {
                        flag = true;
                    }
                    if (flag)
                    {
                        // Every recorded settlement is saved first. Then each gift card or
                        // MenuPrice entry that has a card id posts a transaction of minus received
                        // plus change, so 30 received with 0 change posts -30.
                        foreach (GiftCardSettlement g in settlements)
                        {
                            BELVANIA.Business.GiftCard.Function.AddGiftCardSettlement(g);
                        }

                        if (allSettlements.Count > 0)
                        {
                            foreach (Settlement os in allSettlements)
                            {
                                if ((os.SettlementTypeID == (int)SettlementTypeEnum.GiftCard || os.SettlementTypeID == (int)SettlementTypeEnum.MenuPrice) && os.GiftCardID > 0)
                                {
                                    decimal OvarAmount = os.ReceivedAmount + os.ChangeAmount;
                                    BELVANIA.Business.GiftCard.Function.AddTransaction(os.GiftCardID, App.CurrentUser.Id, CID, 1, -OvarAmount, _CardNumber);
                                }
                            }
                        }
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                    else
                    {
                        lblErrMsg.Text = Language.Get("ThePaymentWasCancelled", Properties.Resources.ThePaymentWasCancelled);// "取消付款";
                        // The listed settlements, the gift card settlements, the grid and the
                        // balance are reset here, and the return skips the clear of the amount box at the end.
                        this.settlements.Clear();
                        this.allSettlements.Clear();
                        balanceDue = _SalesAmount;
                        this.dataGridViewSettlement.Rows.Clear();
                        this.txtPaidAmount.Text = string.Empty;
                        return;
                    }
                }
            }
            // Clears the box after an entry is accepted or rejected, so the next payment starts
            // empty.
            txtPaidAmount.Text = string.Empty;
        }

        /// <summary>
        /// Parses the box into the paidAmount field and puts any problem in lblErrMsg. Amounts
        /// above 99999999.99 fail, negatives fail, and zero fails unless the sales total is zero.
        /// Text that cannot be parsed, including an empty box, fails and clears the box.
        /// </summary>
        private bool validatePaidAmountInput()
        {
            lblErrMsg.Text = string.Empty;
            try
            {
                if (decimal.TryParse(txtPaidAmount.Text.Trim(), out paidAmount))
                {
                    if (paidAmount > 99999999.99m)
                    {
                        lblErrMsg.Text = Language.Get("TheInputValueMustBeLessThan100000000", Properties.Resources.TheInputValueMustBeLessThan100000000);// "输入值必须小于 100000000";
                        txtPaidAmount.Focus();
                        return false;
                    }
                    if (paidAmount < 0)
                    {
                        lblErrMsg.Text = Language.Get("TheInputValueMustBeLargerThanZero", Properties.Resources.TheInputValueMustBeLargerThanZero);//"输入值必须大于零";
                        txtPaidAmount.Focus();
                        return false;
                    }
                    // lblTotal holds _SalesAmount as text, so this compares against the sales
                    // total.
                    if (paidAmount == 0 && Convert.ToDecimal(lblTotal.Text) != 0)
                    {
                        lblErrMsg.Text = Language.Get("TheInputValueMustBeLargerThanZero", Properties.Resources.TheInputValueMustBeLargerThanZero);
                        txtPaidAmount.Focus();
                        return false;
                    }
                    return true;
                }
                else
                {
                    lblErrMsg.Text = Language.Get("PleaseInputVaildDecimalValue", Properties.Resources.PleaseInputVaildDecimalValue);//"请输入有效的十进制数值";
                    this.txtPaidAmount.Text = string.Empty;
                    return false;
                }
            }
            catch
            {
                lblErrMsg.Text = Language.Get("PleaseInputVaildDecimalValue", Properties.Resources.PleaseInputVaildDecimalValue);//"请输入有效的十进制数值";
                this.txtPaidAmount.Text = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// Keeps the box numeric and updates the change figure on every edit.
        /// </summary>
        private void txtPaidAmount_TextChanged(object sender, EventArgs e)
        {
            try
            {
                string v = this.txtPaidAmount.Text.Trim();
                string vv = StringToNumber(v);
                // When characters were stripped, setting Text raises this event again with the
                // cleaned value, and that second pass does the rest. For example, "12a" becomes
                // "12".
                if (v.Length != vv.Length)
                {
                    this.txtPaidAmount.Text = vv;
                    return;
                }

                // Removes any text in parentheses from the total label before parsing it.
                string Amout = System.Text.RegularExpressions.Regex.Replace(lblTotal.Text, @"\(.*?\)", "");

                // Shows minus the total as an interim value, which the last step replaces.
                this.lblChangeDue.Text = (Convert.ToString(-Convert.ToDecimal(Amout)));

                // Validation is skipped for an empty box, so clearing it shows no error.
                if (v != string.Empty)
                {
                    validatePaidAmountInput();
                }

                // Change is the typed amount minus what is still owed. With a total of 50, a
                // recorded 20 and 40 typed, it shows "10.00".
                decimal curTotal = Convert.ToDecimal(Amout);
                foreach (GiftCardSettlement gc in settlements)
                {
                    curTotal = curTotal - gc.Amount;
                }
                decimal dd = (Convert.ToDecimal("0" + v) - curTotal);
                this.lblChangeDue.Text = dd.ToString("0.00");
            }
            catch
            {
                lblErrMsg.Text = Language.Get("PleaseInputVaildDecimalValue", Properties.Resources.PleaseInputVaildDecimalValue);//"请输入有效的十进制数值";
                this.txtPaidAmount.Text = string.Empty;
            }
        }

        /// <summary>
        /// Keeps only characters for which Char.IsNumber is true, plus dots, so "1,234.5" becomes
        /// "1234.5". Every dot is kept.
        /// </summary>
        protected string StringToNumber(string value)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                if (Char.IsNumber(value[i]) || value[i] == '.')
                {
                    sb.Append(value[i]);
                }
            }
            return sb.ToString();
        }

        private void OpenCashdrawer(PrinterMapping printer, BELVANIA.Business.SalesOrder Order)
        {
            // Passes the order and the printer to App.PrintEnginee.OpenCashdrawer, with the
            // arguments in the opposite order.
            App.PrintEnginee.OpenCashdrawer(Order, printer);
        }

        /// <summary>
        /// Index of the selected grid row. It is -1 when the grid has no current row, and
        /// ShowSettle sets it to the last row.
        /// </summary>
        int CurrentIndex = 0;
        private void dataGridViewSettlement_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewSettlement.CurrentRow != null)
            {
                this.CurrentIndex = this.dataGridViewSettlement.CurrentRow.Index;
            }
            else
            {
                this.CurrentIndex = -1;
            }
        }

        /// <summary>
        /// Returns false for an amount that cannot be parsed or is zero, a cancelled dialog, a card
        /// id below 1, or a balance short of the whole amount. On success it adds one gift card
        /// Settlement to allSettlements.
        /// </summary>
        private bool GiftCard( )
        {
            decimal Accounts = default(decimal);//应收金额
            try
            {
                Accounts = Convert.ToDecimal("0" + txtPaidAmount.Text.Trim());
            }
            catch
            {
                return false;
            }
            if (Accounts == decimal.Zero)
            {
                return false;
            }
            // Passed to FormGiftCard empty.
            Dictionary<int, decimal> IDs = new Dictionary<int, decimal>();

            {
                BELVANIA.Business.SalesOrder o = new BELVANIA.Business.SalesOrder(DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                BELVANIA.Forms.POS.FormGiftCard nGiftCard = new BELVANIA.Forms.POS.FormGiftCard(o, IDs);
                nGiftCard.Payment = Accounts;
                nGiftCard.Order = o;
                if (nGiftCard.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                {
                    nGiftCard.Dispose();
                    return false;
                }
                int Id = nGiftCard.GiftCardID;
                if (Id < 1) return false;
                // Only the first data row seen for a card id is kept.
                if (!_GiftCards.ContainsKey(Id))
                {
                    _GiftCards.Add(Id, nGiftCard.GetDatas);
                }
                decimal Balance = default(decimal);//卡余额
                decimal Sendamount = default(decimal);//支付卡金额
                Balance = nGiftCard.GiftCardBalance;
                nGiftCard.Dispose();
                // A card must cover the whole typed amount; partial use of a card is refused with
                // a message about insufficient balance.
                if (Balance < Accounts)
                {
                    App.POSInfo("此卡余额不足以支付本次交易!");
                    return false;
                }
                // Because Balance is at least Accounts here, this always equals Accounts. With a
                // balance of 80 and 30 typed, it is 30.
                Sendamount = Math.Min(Balance, Accounts);
                // The same amount is passed for both amount arguments.
                Settlement s = App.AppPos.MakeSettlement((int)SettlementTypeEnum.GiftCard, o, Sendamount, Sendamount);
                s.GiftCardID = Id;
                allSettlements.Add(s);
                return true;
            }
        }
        /// <summary>
        /// Lays out the enabled types that are not in the excluded id list, with a layout chosen by
        /// count. Fewer than 4 get 160x130 buttons in one row, and exactly 4 get 128x130 buttons.
        /// Zero types add no buttons.
        /// </summary>
        private void ShowPaymentType()
        {
            int i = 5;
            int Top = 15;
            int StartLeft = 80;
            int Height = 65;
            int left = StartLeft + 3;
            ts = SettlementType.GetAll(" SettlementTypeID not in(5,6,7,10,11,12,13,14) ").FindAll(d => d.Enabled);
            if (ts.Count < 4)
            {
                foreach (SettlementType t in ts)
                {
                    Button btn = GetBtn(t);
                    btn.Size = new Size(StartLeft * 2, Height * 2);
                    btn.Location = new Point(i, Top);
                    gbPayType.Controls.Add(btn);
                    i = i + StartLeft * 2 + 15;
                }
            }
            else if (ts.Count == 4)
            {
                StartLeft = 64;
                foreach (SettlementType t in ts)
                {
                    Button btn = GetBtn(t);
                    btn.Size = new Size(StartLeft * 2, Height * 2);
                    btn.Location = new Point(i, Top);
                    gbPayType.Controls.Add(btn);
                    i = i + StartLeft * 2 + 3;
                }
            }
            else if (ts.Count < 8)
            {
                StartLeft = 64;
                SettlementType t = ts[0];
                Button btn = GetBtn(t);
                btn.Size = new Size(StartLeft * 2, Height * 2);
                btn.Location = new Point(i, Top);
                gbPayType.Controls.Add(btn);
                i = i + StartLeft * 2 + 15;
                left = i;
                StartLeft = 105;
                for (int k = 1; k < ts.Count; k++)
                {
                    t = ts[k];
                    btn = GetBtn(t);
                    btn.Size = new Size(StartLeft, Height);
                    btn.Location = new Point(i, Top);
                    gbPayType.Controls.Add(btn);
                    if (k == 3)
                    {
                        i = left;
                        Top += 70;
                    }
                    else
                    {
                        i = i + StartLeft + 15;
                    }
                }
            }
            else
            {
                // With 8 or more types there are two rows of ceil(n/2) columns sharing the group
                // box width. For example, 9 types give 5 columns, and a width of 520 gives buttons
                // 100 wide.
                int avgColumn = (int)(Math.Ceiling((double)ts.Count / 2));
                StartLeft = (gbPayType.Width - 20) / avgColumn;
                for (int k = 0; k < ts.Count; k++)
                {
                    SettlementType t = ts[k];
                    Button btn = GetBtn(t);
                    btn.Size = new Size(StartLeft, Height);
                    btn.Location = new Point(i, Top);
                    gbPayType.Controls.Add(btn);
                    if (k == avgColumn - 1)
                    {
                        i = 5;
                        Top += 70;
                    }
                    else
                    {
                        i = i + StartLeft + 3;
                    }
                }
            }
        }

        /// <summary>
        /// Tags the button with the type Id and wires it to btnSettlement_Click. With an image, the
        /// name moves to a transparent label inside the button that shares the Tag and the handler,
        /// so clicking the text also starts a settlement.
        /// </summary>
        Button GetBtn(SettlementType t)
        {
            Button btn = new Button();
            btn.Click += new EventHandler(btnSettlement_Click);
            btn.Tag = t.Id;
            if (t.Image != null)
            {
                btn.BackgroundImage = t.Image;
                btn.BackgroundImageLayout = ImageLayout.Stretch;
                btn.Text = string.Empty;
                Label lb = new Label();
                lb.Tag = btn.Tag;
                lb.Click += new EventHandler(btnSettlement_Click);
                lb.Font = new Font(this.Font.FontFamily, 10f, FontStyle.Bold);
                lb.Text = t.Name;
                lb.BackColor = Color.Transparent;
                lb.ForeColor = Color.White;
                lb.AutoSize = true;
                lb.Location = new Point(8, 8);
                btn.Controls.Add(lb);
            }
            else
            {
                btn.Text = t.Name;
            }
            return btn;
        }
    }
}
