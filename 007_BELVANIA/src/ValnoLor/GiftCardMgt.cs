/*
 * Lists the gift cards held on the console terminal's database and launches the dialogs that
 * create, inspect, transfer, pay out and delete them. On load, initData first fills the customer
 * and product lookup tables, then loads all cards into Datas. ShowData then filters those cards by
 * the text in the card reader box and renders each match through ShowDataDgv. Every action that
 * changes cards reloads through initData. The _IsShowing flag is shared state: it stops a reader
 * value change that the form itself causes from rebuilding the grid again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.Business.GiftCard;
using BELVANIA.Data;
using BELVANIA.Forms;
using BELVANIA.Forms.POS;
using BELVANIA.PrintEnginee;

namespace BELVANIA.ValnoLor
{
    public partial class GiftCardMgt : System.Windows.Forms.Form
    {
        User _CashUser = null;

        public GiftCardMgt(User CashUser)
        {
            // The user is stored before the dialogs are built because they pass it on to each gift
            // card dialog they open.
            _CashUser = CashUser;
            InitializeComponent();
            BELVANIA.Language.Set(this);
            // Entering the reader box points the on-screen keyboard at it.
            this.CardNumberReader.Enter += new EventHandler(tBox_Enter);
            this.CardNumberReader.Value_Changed += new BELVANIA.CardReader.TextBox_CardReader.CardReader_Changed(CardNumberReader_CardReader_Changed);
            dgv.Click += new EventHandler(dgv_Click);
            butDetail.Enabled = false;
            btnPayOut.Enabled = false;
            btnPayOut.Visible = false;
        }

        /// <summary>
        /// Selecting a row copies its card number into the reader and enables Detail. _IsShowing is
        /// raised around that copy so the resulting Value_Changed does not refilter and clear the
        /// grid being clicked.
        /// </summary>
        void dgv_Click(object sender, EventArgs e)
        {
            if ((dgv.CurrentRow != null) && (dgv.CurrentRow.Tag != null))
            {
                _IsShowing = true;
                DataRow r = (DataRow)dgv.CurrentRow.Tag;
                // Cell 7 is the Type column, which holds the label ShowDataDgv chose. Rows
                // labelled "计次卡" keep Pay out disabled and do not fill the reader.
                string stype = string.Format("{0}", dgv.CurrentRow.Cells[7].Value);
                if(stype == "计次卡")
                    btnPayOut.Enabled = false;
                else
                {
                    CardNumberReader.Value = r["CardNumber"].ToString();
                    btnPayOut.Enabled = true;
                }
                butDetail.Enabled = true;
                _IsShowing = false;
            }
            else
            {
                butDetail.Enabled = false;
                btnPayOut.Enabled = false;
            }
        }

        private void tBox_Enter(object sender, EventArgs e)
        {
            keyboardCashinOut1.TargetControl = (Control)sender;
        }

        /// <summary>
        /// Any change of the reader's value refilters the grid.
        /// </summary>
        void CardNumberReader_CardReader_Changed(string CardNumber)
        {
            ShowData();
        }

        private void GiftCardMgt_Load(object sender, EventArgs e)
        {
            // Without a reachable console terminal, setting DialogResult ends the modal form
            // before any data is loaded.
            if ((App.ConsoleTerminal == null) || (!App.ConsoleTerminal.Connectable))
            {
                App.POSInfo(Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                keyboardCashinOut1.TargetControl = CardNumberReader;
                InitData();
                CardNumberReader.Focus();
                this.initData();
            }
        }

        private void InitData()
        {
            dgv.BackgroundColor = Color.White;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// InitCoumters must run first, because ShowDataDgv looks up dtCusts and dtItems for every
        /// row. If the connection fails, Datas and the grid are left as they were.
        /// </summary>
        private void initData()
        {
            InitCoumters();
            SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
            if (!sql.IsConn())
            {
                sql.Dispose();
            }
            else
            {
                sql.CmdText = "spGet_AllGiftCard";
                Datas = sql.GetTable();
                sql.Dispose();
                ShowData();
            }
        }

        /// <summary>
        /// Rebuilds the grid from Datas, newest CreatedDate first. An empty reader text shows every
        /// card; otherwise it shows only cards whose number contains the text anywhere, so "123"
        /// matches "0012345".
        /// </summary>
        private void ShowData()
        {
            if (_IsShowing)
                return;
            _IsShowing = true;
            // An exception while rendering is swallowed. It ends the loop and leaves the rows
            // added so far.
            try
            {
                string KeyWord = CardNumberReader.Text;
                DataRow[] Rows = Datas.Select("", "CreatedDate DESC");
                dgv.Rows.Clear();
                if (KeyWord.Length < 1)
                {
                    for (int i = 0; i < Rows.Length; i++)
                    {                    
                        ShowDataDgv(Rows, i, i);
                    }
                }
                else
                {
                    // j counts the shown rows separately from i, so the number column and the row
                    // that gets the Tag stay in step after rows are skipped.
                    int j = 0;
                    for (int i = 0; i < Rows.Length; i++)
                    {
                        if (Rows[i]["CardNumber"].ToString().IndexOf(KeyWord) < 0)
                        {
                            continue;
                        }

                        ShowDataDgv(Rows, i, j);
                        j++;
                    }
                }

                // When exactly one card matches, it is selected.
                if (dgv.Rows.Count == 1)
                {
                    dgv.Rows[0].Selected = true;
                }

            }
            catch (Exception ex)
            { }
            _IsShowing = false;

        }

        /// <summary>
        /// Builds one grid row from Rows[i] at grid position j. j must equal the current row count,
        /// since the added row is then addressed as dgv.Rows[j].
        /// </summary>
        private void ShowDataDgv(DataRow[] Rows, int i, int j)
        {
            string stype = string.Format("{0}", Rows[i]["GiftCardTypeName"]);
            bool flag = Convert.ToBoolean(Rows[i]["FlagActive"]) ;
            string desc = Rows[i]["Description"].ToString();
            // The leading "0" turns a null or empty DiscountID into 0, while 12 becomes "012" and
            // parses as 12.
            int discountID = Convert.ToInt32(string.Format("0{0}", Rows[i]["DiscountID"]));
            string expDate = "N/A";

            string sotherDisName = "";
            DateTime dt = Convert.ToDateTime(Rows[i]["InDate"]);
            // An InDate equal to 1 January 2500 leaves the expiry column as "N/A".
            DateTime dt2 = new DateTime(2500, 1, 1);
            if (dt != dt2)
            {
                expDate = dt.ToLongDateString();
            }

            // The type label is decided by later checks overriding earlier ones. A discount ID
            // sets "折扣卡", GiftCardTypeID 1 or 3 then sets "储值卡", and any product entries finally
            // set "计次卡".
            if (discountID > 0)
            {
                Business.Discount d = new Business.Discount().Get(discountID);
                if (null == d)
                {
                    sotherDisName = "读取折扣错误:" + discountID.ToString();
                }
                else
                {
                    sotherDisName = d.Name;
                }
                stype = "折扣卡";
            }

            int giftType = Convert.ToInt32(string.Format("{0}", Rows[i]["GiftCardTypeID"]));
            if (giftType == 1 || giftType == 3)
            {
                stype = "储值卡";
            }

            string custID = string.Format("{0}", Rows[i]["CustomerID"]);
            string custName = string.Empty;
            // Only IDs longer than 10 characters that are not the empty GUID are looked up. A
            // found name and a space are put before the description.
            if (custID.Length > 10 && custID != Guid.Empty.ToString())
            {
                DataRow[] custs = dtCusts.Select(string.Format("ID='{0}'", custID));
                if (custs != null && custs.Length > 0)
                {
                    custName = custs[0]["FullName"].ToString() + " ";
                }
            }

            // Parsing through double and back drops trailing zeros, so a stored "50.0000" shows as
            // "50".
            string saleAmt = Convert.ToDouble(string.Format("{0}", Rows[i]["SalesAmount"])).ToString();
            string cardVal = Convert.ToDouble(string.Format("{0}", Rows[i]["CardValue"])).ToString();
            string cardBal = Convert.ToDouble(string.Format("{0}", Rows[i]["GiftCardBalance"])).ToString();
            // For cards with product entries, the totals and remaining counts are summed over all
            // entries, and the unit comes from the first entry only. For example, totals 10 and 5
            // with 4 and 5 remaining turn a value of 100 into "100 (15unit)" and the balance into
            // "... (9unit)".
            DataRow[] items = dtItems.Select(string.Format("CardNumber='{0}'", Rows[i]["CardNumber"]));
            if (items != null && items.Length > 0)
            {
                stype = "计次卡";
                string items2 = string.Format("{0}{1}{2}", items[0]["TimesRemain"], items[0]["UnitName"], items[0]["ProductName"]);
                int totalCount = 0;
                int remainCount = 0;
                totalCount += Convert.ToInt32(string.Format("{0}", items[0]["TimesTotal"]));
                remainCount += Convert.ToInt32(string.Format("{0}", items[0]["TimesRemain"]));
                for (int m = 1; m < items.Length; m++)
                {
                    // Each further entry is appended after the text so far, so entries A then B
                    // read "A B".
                    items2 = string.Format("{3} {0}{1}{2}", items[m]["TimesRemain"], items[m]["UnitName"], items[m]["ProductName"], items2);
                    totalCount += Convert.ToInt32(string.Format("{0}", items[m]["TimesTotal"]));
                    remainCount += Convert.ToInt32(string.Format("{0}", items[m]["TimesRemain"]));
                }
                desc = items2 + "  " + desc;
                cardVal = string.Format("{0} ({1}{2})", cardVal, totalCount, items[0]["UnitName"]);
                cardBal = string.Format("{0} ({1}{2})", cardBal, remainCount, items[0]["UnitName"]);
            }

            // The thirteen values follow the column order set in the designer. The source DataRow
            // goes in the Tag for the click and button handlers.
            dgv.Rows.Add(new object[] { j + 1, Rows[i]["Store"], Rows[i]["CardNumber"], cardVal,
                saleAmt, cardBal, sotherDisName , stype, flag, expDate,
                Rows[i]["UserName"], Rows[i]["CreatedDate"], custName + desc});
            dgv.Rows[j].Tag = Rows[i];
            dgv.Rows[j].Height = 40;
        }

        private void btnAddNew_Click(object sender, EventArgs e)
        {
            // New cards may only be sold while both the cash drawer flag and the opening flag are
            // set.
            if(!(App.LocalTerminal.FlagCashDrawer && App.LocalTerminal.FlagOpening))
            {
                App.POSError(Language.Get("PleaseOpenTheCashDrawerFirst","Please open the cash drawer first!"));
                return;
            }
            // The chosen card template's value, price, expiry and discount are handed to the
            // NewGiftCard dialog. After a successful sale, the data is reloaded and the new card
            // number is put in the reader.
            GiftCardList Frm = new GiftCardList(false);
            if (Frm.ShowDialog() == DialogResult.OK)
            {
                NewGiftCard f = new NewGiftCard(_CashUser);
                f.CardValue = Frm.CardValue;
                f.SalesAmount = Frm.SalesAmount;
                f.ExpiryDateName = Frm.ExpiryDateName;
                f.ExpiryDate = Frm.ExpiryDate;
                f.DiscountValue = Frm.DiscountValue;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    initData();
                    CardNumberReader.Text = f.CardNumber;
                }
                f.Dispose();
            }
            Frm.Dispose();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The card reader is stopped and disposed before the form is dismissed.
            CardNumberReader.Stop();
            CardNumberReader.Dispose();
            this.DialogResult = DialogResult.Cancel;
        }

        private void butDetail_Click(object sender, EventArgs e)
        {
            if ((dgv.CurrentRow == null) || (dgv.CurrentRow.Tag == null)) return;
            FrmGiftCardDetail f = new FrmGiftCardDetail(_CashUser,((DataRow)dgv.CurrentRow.Tag)["CardNumber"].ToString());
            f.ShowDialog();
            // Whatever the detail dialog did, the filter is cleared and the cards are reloaded.
            CardNumberReader.Text = string.Empty;
            initData();
            f.Dispose();
        }

        private void btnTransfer_Click(object sender, EventArgs e)
        {
            // The transfer dialog receives the whole loaded card table, not just the selected row.
            FrmTransferConfirm f = new FrmTransferConfirm(_CashUser, Datas);
            if (f.ShowDialog() == DialogResult.OK)
            {
                initData();
            }
            f.Dispose();
        }

        /// <summary>
        /// Pays out part of a card balance in cash. A cancelled card dialog or a missing checkout
        /// printer ends it early. Otherwise the receipt is printed first, and then the payout is
        /// recorded as a negative transaction linked to the new sales order and as a negative cash
        /// settlement.
        /// </summary>
        private void btnPayOut_Click(object sender, EventArgs e)
        {
            FormGiftCard f = new FormGiftCard(null, ((DataRow)dgv.CurrentRow.Tag)["CardNumber"].ToString());
            f.Payment = 0.0M;
            if (f.ShowDialog() == DialogResult.Cancel)
            {
                f.Dispose();
                return;
            }
            PrinterMapping m = App.GetCheckOutPrinter();
            if (m == null)
                return;
            SalesOrder order = new SalesOrder().NewSalesOrder(BELVANIA.Business.GiftCard.Function.Format(f.GetDatas["CardNumber"].ToString()));
            order.ActionUserID = App.CurrentUser.Id;
            decimal balance = f.GiftCardBalance;
            decimal BalancePayOut = Convert.ToDecimal(f.GetDatas["BalancePayOut"]);
            List<string> msg = new List<string>();
            msg.Add(BELVANIA.Business.AppConfiguration.GetValue("GiftCardReceiptHeaderName", "Gift Card Receipt"));
            msg.Add(string.Format("{0}: {1}", Language.Get("PaymentType", "Payment Type"), Language.Get("GiftCard", "Gift Card")));
            // The owner line is printed only for GiftCardTypeID 3 or higher.
            if (Convert.ToInt32(f.GetDatas["GiftCardTypeID"]) >= 3)
            {
                msg.Add(string.Format("{0}: {1}{2}", Language.Get("Owner", "Owner"), f.GetDatas["FirstName"], f.GetDatas["LastName"]));
            }
            msg.Add(string.Format("{0}: {1}", Language.Get("CardNumber", "Card Number"), BELVANIA.Business.GiftCard.Function.Format(f.GetDatas["CardNumber"].ToString())));
            msg.Add(string.Format("{0}: {1:c2}", Language.Get("BeginingBalance", "Begining Balance"), balance));
            msg.Add(string.Format("{0}: {1:c2}", Language.Get("PayoutAmount", "Payout Amount"), BalancePayOut));
            // The ending balance is the start balance minus the payout, for example 80 - 30
            // printing 50.
            msg.Add(string.Format("{0}: {1:c2}", Language.Get("EndingBalance", "Ending Balance"), balance-BalancePayOut));
            msg.Add("");
            msg.Add(string.Format("{0}: {1}", Language.Get("Customer", "Customer"), "____________________"));
            msg.Add(string.Format("{0}: {1}", Language.Get("User", "User"), App.CurrentUser.FullName));
            msg.Add(string.Format("{0}: {1}", Language.Get("PrintedOn", "Printed On"), DateTime.Now));
            App.PrintEnginee.PrintByDataList(msg, m, order);
            // The payout is stored with a negated amount, so 30 paid out is recorded as -30.
            BELVANIA.Business.GiftCard.Function.AddTransaction(Convert.ToInt32(f.GetDatas["GiftCardID"]), App.CurrentUser.Id
                , (Guid)Convert.ChangeType(f.GetDatas["CustomerID"], typeof(Guid)), 5, -1 * BalancePayOut, order.Id);
            GiftCardSettlement card = new GiftCardSettlement();
            card.Amount = -1 * BalancePayOut;
            card.CreatedTime = DateTime.Now;
            card.GiftCardNumber = BELVANIA.Business.GiftCard.Function.Format(f.GetDatas["CardNumber"].ToString());
            card.SettlementTypeID = 1;
            card.TerminalNumber = App.LocalTerminal.TerminalNumber;
            card.UserID = App.CurrentUser.Id;
            card.TypeName = SettlementTypeEnum.Cash.ToString();
            BELVANIA.Business.GiftCard.Function.AddGiftCardSettlement(card);

            CardNumberReader.Text = string.Empty;
            initData();
            f.Dispose();
            
        }

        /// <summary>
        /// Deleting needs a selected row, permission and a confirmation. The filter text is cleared
        /// whether the delete succeeds or fails, and the data is reloaded only on success.
        /// </summary>
        private void btndel_Click(object sender, EventArgs e)
        {
            if ((dgv.CurrentRow == null) || (dgv.CurrentRow.Tag == null)) return;
            if (this.CheckPermission("DeleteGiftCard") == true)
            {
                if (App.POSConfirm(Language.Get("AreYouSureDeleteGiftCard", "确定要删除此优惠卡吗？")) == false) return;
                DataRow r = dgv.CurrentRow.Tag as DataRow;
                if (BELVANIA.Business.GiftCard.Function.Delete(r["CardNumber"].ToString()))
                {
                    initData();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("删除失败了!");
                }
                CardNumberReader.Text = string.Empty;
            }
        }

        /// <summary>
        /// Loads two lookup tables in one batch: customer full names for cards that have a
        /// customer, and each card's product entries with remaining counts. The tables are replaced
        /// only when exactly two come back; otherwise the previous ones are kept, and they are null
        /// before the first success.
        /// </summary>
        private void InitCoumters()
        {
            if (App.ConsoleTerminal == null
                || App.ConsoleTerminal.Connectable == false)
                return;
            SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
            if (sql.IsConn() == true)
            {
                StringBuilder buf = new StringBuilder();
                buf.AppendLine("Select ID, FirstName+LastName FullName from dbo.Customer ");
                buf.AppendLine("where ID in (Select CustomerID from dbo.GiftCard where  CustomerID<>'00000000-0000-0000-0000-000000000000'); ");
                buf.AppendLine("select CardNumber, p.ProductName, u.MeasureUnitName UnitName, TimesTotal, TimesUsed, TimesRemain from dbo.GiftCardProducts gp ");
                buf.AppendLine("inner join Product p on gp.ProductID = p.ProductID ");
                buf.AppendLine("inner join dbo.MeasureUnit u on p.ProductUnitID = u.MeasureUnitID ");
                sql.CmdText = buf.ToString();
                DataSet set = sql.GetDataSet();
                if (set != null)
                {
                    if (set.Tables != null && set.Tables.Count == 2)
                    {
                        dtCusts = set.Tables[0];
                        dtItems = set.Tables[1];
                    }
                }
            }
            sql.Dispose();
        }

        /// <summary>
        /// Returns true when a user is available. If the current user holds the permission, that is
        /// the main form's ManageUser, which must be non-null. If not, it is whoever authorises in
        /// FrmOperationAuth.
        /// </summary>
        private bool CheckPermission(string PermissionName)
        {
            User u = Program.FrmMain.ManageUser;
            if (App.HasPermission(PermissionName, PermissionType.CustomPermissionB) == false)//该用户没有该权限
            {
                u = FrmOperationAuth.GetUser(PermissionName);//是否输入一个有权限的用户
            }
            if (u == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts empty so ShowData has a table to select from even before any load succeeds.
        /// </summary>
        DataTable Datas = new DataTable();
        /// <summary>
        /// Set while the grid is being rebuilt or a click is copying a card number, so that
        /// reentrant ShowData calls return at once.
        /// </summary>
        bool _IsShowing = false;
        DataTable dtCusts = null;
        DataTable dtItems = null;
    }
}
