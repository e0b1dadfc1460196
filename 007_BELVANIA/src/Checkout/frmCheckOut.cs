using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.PrintEnginee;

namespace BELVANIA.Forms
{
    /// <summary>
    /// <b>功能：</b>结账。Takes the tenders of one order (cash, cards, on account, walk away, gift card,
    /// points, WeChat/QR, ...) until the balance is covered, confirms change and tips with
    /// frmCheckConfirm, then checks the order out through App.AppPos.SalesOrderCheckOut, opens the
    /// drawer when a tender asks for it and prints the check.
    /// With FlagBeDeposit the tenders are stored as a deposit and the order stays open; with rePay the
    /// tenders replace the order's on-credit/walk-away settlements (ReCheckOutForOnAccount).
    /// </summary>
    public partial class frmCheckOut : Form
    {
        #region 变量定义
        private SalesOrder _order;
        private bool _rePay = false;
        private bool _toClearTable = false;
        /// <summary>Set by the network-sale list: the order has no table to clear.</summary>
        public bool isiSales = false;
        /// <summary>Set by the reservation list: the tenders are a deposit, the order is not checked out.</summary>
        public bool FlagBeDeposit = false;

        private BELVANIA.Forms.Controls.NumberKeyPad numpad;
        /// <summary>Settlements already on the order before this dialog (deposits).</summary>
        private List<Settlement> _previous = new List<Settlement>();
        /// <summary>The tenders taken in this dialog.</summary>
        private List<Settlement> settlements = new List<Settlement>();
        /// <summary>Amounts charged to each gift card in this dialog, keyed by GiftCardID (FormGiftCard's CurBalance).</summary>
        private Dictionary<int, decimal> _giftCards = new Dictionary<int, decimal>();
        private Dictionary<int, SettlementType> _types = new Dictionary<int, SettlementType>();
        private decimal _totalDue = 0;
        private decimal balanceDue = 0;
        #endregion

        #region 类构造函数
        public frmCheckOut(SalesOrder order)
            : this(order, false)
        {
        }

        /// <param name="rePay">true: pays what the order still owes on credit or walk away</param>
        public frmCheckOut(SalesOrder order, bool rePay)
        {
            _order = order;
            _rePay = rePay;
            InitializeComponent();
            Language.Set(this);
            lblErrMsg.Text = string.Empty;
        }
        #endregion

        /// <summary>
        /// True after a check-out when the table is to be cleared (setting FlagCheckOutAndClearTable).
        /// </summary>
        public bool ToClearTable
        {
            get { return _toClearTable; }
        }

        /// <summary>Hides the button that returns to the order.</summary>
        public void HiddenBackOrder()
        {
            btnBackOrder.Visible = false;
        }

        private void frmCheckOut_Load(object sender, EventArgs e)
        {
            if (_order.Settlements == null)
                _order.Settlements = new List<Settlement>();
            if (_rePay)
            {
                // What is still owed is the sum of the on-credit (6) and walk-away (7) settlements.
                foreach (Settlement s in _order.Settlements)
                {
                    if (s.SettlementTypeID == (int)SettlementTypeEnum.OnCredit || s.SettlementTypeID == (int)SettlementTypeEnum.WalkAway)
                        _totalDue += s.ReceivedAmount;
                }
            }
            else
            {
                // Settlements already on the order (a reservation deposit) count as paid.
                _previous.AddRange(_order.Settlements);
                _totalDue = _order.ShowTotalReceived;
            }

            lblCheckNo.Text = Language.Get("Check", "Check#") + _order.ShortID;
            loadNumPad();
            ShowPaymentType();
            ShowSettle();
        }

        private void loadNumPad()
        {
            List<Control> controls = new List<Control>();
            controls.Add(txtPaidAmount);
            numpad = new BELVANIA.Forms.Controls.NumberKeyPad(controls);
            numpad.InputType = BELVANIA.Forms.Controls.NumberKeyPad.InputValueType.Decimal;
            numpad.InputLength = 9;
            numpad.Dock = DockStyle.Fill;
            pnlNumPad.Controls.Add(numpad);
            numpad.IsNew = true;
        }

        /// <summary>
        /// One button per enabled settlement type. Round (14) is never a tender; a deposit takes money
        /// only, and a re-pay cannot go on credit again.
        /// </summary>
        private void ShowPaymentType()
        {
            string cond = " SettlementTypeID not in(14) ";
            if (FlagBeDeposit)
                cond = " SettlementTypeID not in(6,7,10,11,12,13,14) ";
            else if (_rePay)
                cond = " SettlementTypeID not in(6,7,14) ";
            List<SettlementType> ts = SettlementType.GetAll(cond).FindAll(d => d.Enabled);
            ts.Sort((a, b) => a.SortOrder.CompareTo(b.SortOrder));
            int columns = 4;
            int width = (gbPayType.Width - 10) / columns - 4;
            int height = 60;
            for (int k = 0; k < ts.Count; k++)
            {
                _types[ts[k].Id] = ts[k];
                Button btn = GetBtn(ts[k]);
                btn.Size = new Size(width, height);
                btn.Location = new Point(6 + (k % columns) * (width + 4), 20 + (k / columns) * (height + 4));
                gbPayType.Controls.Add(btn);
            }
        }

        private Button GetBtn(SettlementType t)
        {
            Button btn = new Button();
            btn.Click += new EventHandler(btnSettlement_Click);
            btn.Tag = t.Id;
            btn.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            Image img = t.Image;
            if (img != null)
            {
                btn.BackgroundImage = img;
                btn.BackgroundImageLayout = ImageLayout.Stretch;
                btn.ForeColor = Color.White;
            }
            btn.Text = t.Name;
            return btn;
        }

        /// <summary>Total of this dialog's tenders that count toward the order.</summary>
        private decimal Paid
        {
            get
            {
                decimal paid = 0;
                foreach (Settlement s in settlements) paid += s.ReceivedAmount;
                if (!_rePay)
                {
                    foreach (Settlement s in _previous) paid += s.ReceivedAmount;
                }
                return paid;
            }
        }

        private decimal Change
        {
            get
            {
                decimal change = 0;
                foreach (Settlement s in settlements) change += s.ChangeAmount;
                return change;
            }
        }

        private void ShowSettle()
        {
            dgvSettlements.Rows.Clear();
            foreach (Settlement s in _rePay ? new List<Settlement>() : _previous)
            {
                int i = dgvSettlements.Rows.Add(s.TypeName, s.ReceivedAmount.ToString("0.00"));
                dgvSettlements.Rows[i].DefaultCellStyle.ForeColor = Color.Gray;
            }
            foreach (Settlement s in settlements)
            {
                int i = dgvSettlements.Rows.Add(s.TypeName, (s.ReceivedAmount + s.ChangeAmount).ToString("0.00"));
                dgvSettlements.Rows[i].Tag = s;
            }
            balanceDue = _totalDue - Paid;
            lblTotal.Text = _totalDue.ToString("0.00");
            lblPaid.Text = Paid.ToString("0.00");
            lblBalance.Text = (balanceDue > 0 ? balanceDue : 0).ToString("0.00");
            lblChange.Text = Change.ToString("0.00");
            btnOK.Enabled = settlements.Count > 0 && (balanceDue <= 0 || FlagBeDeposit);
            numpad.IsNew = true;
        }

        #region 金额输入
        private void btnExact_Click(object sender, EventArgs e)
        {
            txtPaidAmount.Text = (balanceDue > 0 ? balanceDue : 0).ToString("0.00");
            numpad.IsNew = true;
        }

        /// <summary>The first press after a tender replaces the entry, later presses add to it.</summary>
        private void addDollar(int Dollar)
        {
            decimal num = 0;
            if (!numpad.IsNew)
                decimal.TryParse(txtPaidAmount.Text.Trim(), out num);
            numpad.IsNew = false;
            txtPaidAmount.Text = (num + Dollar).ToString();
        }

        private void btnDollar100_Click(object sender, EventArgs e) { addDollar(100); }
        private void btnDollar50_Click(object sender, EventArgs e) { addDollar(50); }
        private void btnDollar20_Click(object sender, EventArgs e) { addDollar(20); }
        private void btnDollar10_Click(object sender, EventArgs e) { addDollar(10); }

        private bool validatePaidAmountInput(out decimal amount)
        {
            lblErrMsg.Text = string.Empty;
            if (!decimal.TryParse("0" + txtPaidAmount.Text.Trim(), out amount))
            {
                lblErrMsg.Text = Language.Get("PleaseInputVaildDecimalValue", "Please input a valid decimal value");
                txtPaidAmount.Text = string.Empty;
                return false;
            }
            if (amount > 99999999.99m)
            {
                lblErrMsg.Text = Language.Get("TheInputValueMustBeLessThan100000000", "The input value must be less than 100000000");
                return false;
            }
            if (amount <= 0)
            {
                lblErrMsg.Text = Language.Get("TheInputValueMustBeLargerThanZero", "The input value must be larger than zero");
                return false;
            }
            return true;
        }
        #endregion

        #region 结算方式
        /// <summary>
        /// A tender of the clicked type. A non-cash type with no amount entered takes the exact
        /// balance. The part of the amount above the balance is the tender's change.
        /// </summary>
        private void btnSettlement_Click(object sender, EventArgs e)
        {
            int typeId = (int)((Control)sender).Tag;
            if (balanceDue <= 0 && !FlagBeDeposit)
            {
                lblErrMsg.Text = Language.Get("TheOrderIsPaid", "The order is paid.");
                return;
            }
            if (typeId != (int)SettlementTypeEnum.Cash && txtPaidAmount.Text.Trim().Length == 0)
            {
                btnExact_Click(sender, e);
            }
            decimal paidAmount;
            if (!validatePaidAmountInput(out paidAmount)) return;
            decimal amount = balanceDue > 0 && paidAmount > balanceDue ? balanceDue : paidAmount;

            Settlement s = null;
            switch ((SettlementTypeEnum)typeId)
            {
                case SettlementTypeEnum.Gift:
                    s = GiftCard(amount);
                    break;
                case SettlementTypeEnum.Point:
                    s = Points(amount);
                    break;
                case SettlementTypeEnum.OnCredit:
                    s = OnCredit(amount);
                    break;
                case SettlementTypeEnum.WeiXin:
                    s = App.AppPos.MakeSettlement(typeId, _order, amount, paidAmount);
                    if (AppConfiguration.GetValue("QucikPay.Wx", true))
                    {
                        BELVANIA.Forms.POS.FrmWxPay qr = new BELVANIA.Forms.POS.FrmWxPay(paidAmount, _order, settlements, decimal.Zero, "");
                        bool paid = qr.ShowDialog() == DialogResult.OK;
                        s.PayBarCode = qr.PayBarCode;
                        qr.Dispose();
                        if (!paid) return;
                    }
                    break;
                default:
                    s = App.AppPos.MakeSettlement(typeId, _order, amount, paidAmount);
                    if (typeId == (int)SettlementTypeEnum.Ent)
                        s.ENTUserID = App.CurrentUser.Id;
                    break;
            }
            if (s == null) return;

            // Cash change is rounded the way the order rounds (RoundAmountFigure) when the type says so.
            SettlementType st;
            if (s.ChangeAmount > 0 && _types.TryGetValue(typeId, out st) && st.FlagRoundChangAmount)
                s.ChangeAmount = _order.CalcRound(s.ChangeAmount);
            s.FlagBeDeposit = FlagBeDeposit;
            s.FlagBePartial = FlagBeDeposit;
            settlements.Add(s);
            txtPaidAmount.Text = string.Empty;
            ShowSettle();
            if (balanceDue <= 0 && !FlagBeDeposit)
            {
                Finish();
            }
        }

        /// <summary>Pays from a gift card read by FormGiftCard, up to the card's balance.</summary>
        private Settlement GiftCard(decimal amount)
        {
            BELVANIA.Forms.POS.FormGiftCard nGiftCard = new BELVANIA.Forms.POS.FormGiftCard(_order, _giftCards);
            nGiftCard.Payment = amount;
            nGiftCard.Order = _order;
            if (nGiftCard.ShowDialog() == DialogResult.Cancel)
            {
                nGiftCard.Dispose();
                return null;
            }
            int id = nGiftCard.GiftCardID;
            decimal balance = nGiftCard.GiftCardBalance;
            nGiftCard.Dispose();
            if (id < 1) return null;
            decimal pay = Math.Min(balance, amount);
            if (pay <= 0)
            {
                App.POSInfo(Language.Get("TheCardBalanceIsNotEnough", "The card balance is not enough."));
                return null;
            }
            Settlement s = App.AppPos.MakeSettlement((int)SettlementTypeEnum.Gift, _order, pay, pay);
            s.GiftCardID = id;
            s.CustomerId = _order.CustomerID;
            _giftCards[id] = (_giftCards.ContainsKey(id) ? _giftCards[id] : 0) + pay;
            return s;
        }

        /// <summary>Pays with the order customer's available points, one point per unit of money.</summary>
        private Settlement Points(decimal amount)
        {
            if (_order.CustomerID == Guid.Empty)
            {
                App.POSInfo(Language.Get("PleaseSelectACustomerFirst", "Please select a customer first."));
                return null;
            }
            int available = 0;
            DataRow dr = new App().GetCustomerPointByID(_order.CustomerID);
            if (dr != null && dr["AvailablePoints"] != DBNull.Value)
                available = Convert.ToInt32(dr["AvailablePoints"]);
            foreach (Settlement o in settlements)
                available -= o.Points;
            int points = (int)Math.Min(Math.Floor(amount), available);
            if (points <= 0)
            {
                App.POSInfo(Language.Get("NotEnoughPoints", "Not enough points."));
                return null;
            }
            Settlement s = App.AppPos.MakeSettlement((int)SettlementTypeEnum.Point, _order, points, points);
            s.Points = points;
            s.CustomerId = _order.CustomerID;
            return s;
        }

        /// <summary>Puts the amount on the order customer's account.</summary>
        private Settlement OnCredit(decimal amount)
        {
            BELVANIA.Business.Customer customer = _order.CustomerID == Guid.Empty ? null : _order.Customer;
            if (customer == null || customer.ID == Guid.Empty)
            {
                App.POSInfo(Language.Get("PleaseSelectACustomerFirst", "Please select a customer first."));
                return null;
            }
            Settlement s = App.AppPos.MakeSettlement((int)SettlementTypeEnum.OnCredit, _order, amount, amount);
            s.CustomerId = customer.ID;
            return s;
        }
        #endregion

        #region 完成结账
        private void btnOK_Click(object sender, EventArgs e)
        {
            Finish();
        }

        /// <summary>
        /// Confirms change and tips, books the card, points and account tenders, stores the payment,
        /// opens the drawer and prints. Any failure leaves the dialog open with its tenders.
        /// </summary>
        private void Finish()
        {
            if (settlements.Count == 0) return;
            decimal change = Change;
            decimal tips = 0;
            bool print = true;
            if (!FlagBeDeposit)
            {
                frmCheckConfirm confirm = new frmCheckConfirm(change, settlements);
                DialogResult r = confirm.ShowDialog();
                decimal.TryParse(confirm.Tips, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out tips);
                print = confirm.IsPrint;
                confirm.Dispose();
                if (r != DialogResult.OK) return;
                if (!confirm.IsTips || tips < 0) tips = 0;
                if (tips > change) tips = change;
            }

            if (!BookTenders()) return;

            PrinterMapping printer = App.GetCheckOutPrinter();
            bool saved;
            if (FlagBeDeposit)
            {
                saved = true;
                foreach (Settlement s in settlements)
                {
                    saved &= s.Save(App.ConsoleTerminal.TerminalNumber);
                    _order.Settlements.Add(s);
                }
            }
            else if (_rePay)
            {
                saved = _order.ReCheckOutForOnAccount(settlements);
            }
            else
            {
                List<Settlement> all = new List<Settlement>(_previous);
                all.AddRange(settlements);
                _order.TotalTips = tips;
                _order.TotalChangeAmount = change - tips;
                saved = App.AppPos.SalesOrderCheckOut(_order, all);
            }
            if (!saved)
            {
                App.POSError(Language.Get("SaveCheckOutDataFailed", "The payment could not be saved. Please try again."));
                return;
            }

            if (printer != null)
            {
                OpenCashdrawer(printer);
                if (print && !FlagBeDeposit)
                    App.PrintEnginee.PrintByCheckOut(_order, _order.Settlements, printer);
            }
            _toClearTable = !isiSales && !FlagBeDeposit && AppConfiguration.GetValue("FlagCheckOutAndClearTable", true);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Gift-card spends, points and account charges go to the console before the payment is
        /// stored. A card that refuses the spend stops the check-out, and the cards already charged
        /// are credited back.
        /// </summary>
        private bool BookTenders()
        {
            List<Settlement> charged = new List<Settlement>();
            foreach (Settlement s in settlements)
            {
                if (s.SettlementTypeID == (int)SettlementTypeEnum.Gift && s.GiftCardID > 0)
                {
                    // Transaction type 1: consume.
                    if (!BELVANIA.Business.GiftCard.Function.AddTransaction(s.GiftCardID, App.CurrentUser.Id, _order.CustomerID, 1, -s.ReceivedAmount, _order.Id))
                    {
                        foreach (Settlement c in charged)
                        {
                            // Transaction type 4: refunded to the card.
                            BELVANIA.Business.GiftCard.Function.AddTransaction(c.GiftCardID, App.CurrentUser.Id, _order.CustomerID, 4, c.ReceivedAmount, _order.Id);
                        }
                        App.POSError(Language.Get("TheCardBalanceIsNotEnough", "The card balance is not enough."));
                        return false;
                    }
                    charged.Add(s);
                }
            }
            foreach (Settlement s in settlements)
            {
                if (s.SettlementTypeID == (int)SettlementTypeEnum.Point && s.Points > 0)
                {
                    // Points transaction type 2: paid with points at checkout.
                    new App().CustomerPointsCheckout(s.CustomerId, _order.Id, 0, s.ReceivedAmount, s.Points, 2, App.CurrentUser.Id);
                }
                else if (s.SettlementTypeID == (int)SettlementTypeEnum.OnCredit)
                {
                    AddOnAccount(s);
                }
            }
            return true;
        }

        /// <summary>The charge on the customer's account (OnAccount transaction type 1; a refund books type 3).</summary>
        private void AddOnAccount(Settlement s)
        {
            SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
            if (sql.IsConn())
            {
                sql.CmdText = "Insert into [OnAccount] (UserID,SettlementTypeID,Amount,CustomerID,TransactionTypeID,TransactionDate,Comment,SalesOrderID,FlagBeDeleted) " +
                    "Values(@UserID,@SettlementTypeID,@Amount,@CustomerID,@TransactionTypeID,@TransactionDate,@Comment,@SalesOrderID,@FlagBeDeleted)";
                sql.Param("@UserID", s.UserID);
                sql.Param("@SettlementTypeID", s.SettlementTypeID);
                sql.Param("@Amount", s.ReceivedAmount);
                sql.Param("@CustomerID", s.CustomerId);
                sql.Param("@TransactionTypeID", 1);
                sql.Param("@TransactionDate", DateTime.Now);
                sql.Param("@Comment", string.Empty, 500);
                sql.Param("@SalesOrderID", _order.Id, 50);
                sql.Param("@FlagBeDeleted", false);
                sql.Execute();
            }
            sql.Dispose();
        }

        /// <summary>
        /// The drawer opens when a tender's type has FlagOpenCashDraw (cash).
        /// </summary>
        private void OpenCashdrawer(PrinterMapping printer)
        {
            foreach (Settlement s in settlements)
            {
                SettlementType st;
                if (_types.TryGetValue(s.SettlementTypeID, out st) && st.FlagOpenCashDraw)
                {
                    App.PrintEnginee.OpenCashdrawer(_order, printer);
                    return;
                }
            }
        }
        #endregion

        #region 删除、返回、取消
        /// <summary>Removes the selected tender of this dialog (one of the earlier deposits cannot be removed).</summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (dgvSettlements.CurrentRow == null) return;
            Settlement s = dgvSettlements.CurrentRow.Tag as Settlement;
            if (s == null) return;
            if (s.GiftCardID > 0 && _giftCards.ContainsKey(s.GiftCardID))
                _giftCards[s.GiftCardID] -= s.ReceivedAmount;
            settlements.Remove(s);
            ShowSettle();
        }

        /// <summary>Leaves the payment and goes back to the order, without paying.</summary>
        private void btnBackOrder_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Retry;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (settlements.Count > 0 && !App.POSConfirm(Language.Get("AreYouSureToCancelThePayment", "Are you sure to cancel the payment?")))
                return;
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
