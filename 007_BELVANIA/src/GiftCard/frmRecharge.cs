/*
 * Recharges a gift card from a borderless dialog that the caller fills through write-only
 * properties before showing it. The constructor loads customer and per-card product tables from
 * the console terminal's database. Load closes the form with Cancel when that terminal is
 * unreachable; otherwise it shows the values the caller supplied. The Item button can replace the
 * card value and sales amount with a picked product list. The Recharge button takes payment and
 * then runs Save, which stores the item rows, records the recharge, prints a receipt and may send
 * an SMS.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BELVANIA.PrintEnginee;
using BELVANIA.Business;
using BELVANIA.ValnoLor;

#endregion

namespace BELVANIA.GiftCard
{
    public partial class FrmRecharge : Form
    {
        /// <summary>
        /// Cashier passed on to the payment form, the recharge record and the receipt's sales
        /// order.
        /// </summary>
        private User _CashUser = null;
        /// <summary>
        /// Supplied by the caller; Print selects the row whose CardNumber matches _CardNumber and
        /// reads its name, Mobile, Phone and Email columns.
        /// </summary>
        private DataTable _Datas = null;
        /// <summary>
        /// Only used by Load, to append the discount name to the card value label.
        /// </summary>
        private Discount _Discount = null;
        private Guid _CustomerID = Guid.Empty;
        private string _CardNumber = string.Empty;
        private int _GiftCardID = 0;
        private int _CardTypeID = 0;
        private int _DiscountID = 0;
        /// <summary>
        /// Set by the caller, but btnItem_Click overwrites it with the picker's value when items
        /// are chosen.
        /// </summary>
        private decimal _CardValue = 0;
        private decimal _SalesAmount = 0;
        /// <summary>
        /// Balance before this recharge; added to _CardValue for the SMS and for the money receipt.
        /// </summary>
        private decimal _Balance = 0;
        /// <summary>
        /// Load treats 2500-01-01 as "no expiry" and shows N/A for it.
        /// </summary>
        private DateTime _ExpiryDate = DateTime.Now;
        private string _ExpiryDateName = string.Empty;
        /// <summary>
        /// First table of the InitCoumters query (ID and FullName); stays null if the query did not
        /// run or did not return two tables.
        /// </summary>
        private DataTable dtCusts = null;
        /// <summary>
        /// Product rows per card (remaining times, unit, name) used by Print for the before and
        /// after balances; null under the same conditions as dtCusts.
        /// </summary>
        private DataTable dtItems = null;

        /// <summary>
        /// Controls must exist before lblError is cleared and before Language.Set translates them.
        /// InitCoumters runs here, before the caller's setters, so it cannot depend on the card
        /// number.
        /// </summary>
        public FrmRecharge(User CashUser)
        {
            _CashUser = CashUser;
            InitializeComponent();
            lblError.Text = string.Empty;
            Language.Set(this);
            InitCoumters();
        }

        /// <summary>
        /// Assigning DialogResult on a modal form closes it, so an unreachable console terminal
        /// ends the dialog at once. Labels are filled only once, here, so the properties must be
        /// set before ShowDialog.
        /// </summary>
        private void CashInCashOut_Load(object sender, EventArgs e)
        {
            if (App.ConsoleTerminal == null || !App.ConsoleTerminal.Connectable)
            {
                App.POSInfo(Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                DateTime MaxDate = new DateTime(2500, 1, 1);

                // C0 shows currency with no decimal places; btnItem_Click later redisplays the
                // values with two decimals.
                LblCardValue.Text = _Discount != null ? string.Format("{0}({1})", _CardValue.ToString("C0"), _Discount.Name) : _CardValue.ToString("C0");
                lblSalesAmount.Text = _SalesAmount.ToString("C0");
                lblExpiryDate.Text = (MaxDate != _ExpiryDate) ? _ExpiryDate.ToLongDateString() : "N/A";
                lblCardNum.Text = _CardNumber;
            }
        }

        /// <summary>
        /// Write-only inputs; nothing in the form validates them, so the caller is responsible for
        /// consistent values.
        /// </summary>
        public int GiftCardID { set { _GiftCardID = value; } }
        public int CardTypeID { set { _CardTypeID = value; } }
        public string CardNumber { set { _CardNumber = value; } }
        public decimal CardValue { set { _CardValue = value; } }
        public decimal SalesAmount { set { _SalesAmount = value; } }
        public decimal Balance { set { _Balance = value; } }
        public DateTime ExpiryDate { set { _ExpiryDate = value; } }
        public String ExpiryDateName { set { _ExpiryDateName = value; } }
        public int DiscountID { set { _DiscountID = value; } }
        public Discount DiscountValue { set { _Discount = value; } }
        public Guid CustomerID { set { _CustomerID = value; } }
        public DataTable Datas { set { _Datas = value; } }

        /// <summary>
        /// The payment dialog gets a copy of the current values, and Save runs only when it returns
        /// OK. Any exception from Save is shown in lblError and the form stays open, so the user
        /// can retry or close. The payment form is disposed on every path.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            frmPayment Finish = new frmPayment(_CashUser);
            Finish.CardValue = _CardValue;
            Finish.CardNumber = _CardNumber;
            Finish.SalesAmount = _SalesAmount;
            Finish.ExpiryDate = _ExpiryDate;
            Finish.ExpiryDateName = _ExpiryDateName;

            if (Finish.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Save();

                    this.DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    lblError.Text = ex.Message;
                }
            }
            Finish.Dispose();
        } 

        /// <summary>
        /// Steps run in a fixed order: item rows, then the recharge record, then the receipt, then
        /// the SMS. An item failure therefore stops everything before Recharge is called. An
        /// exception from Print also propagates to the caller, after Recharge has already run.
        /// </summary>
        private void Save()
        {
            string displayContent = string.Empty;
            if (dgvItems.Rows.Count > 0)
            {
                for (int i = 0; i < dgvItems.Rows.Count; i++)
                {
                    string strProductName = "";
                    string strUnitName = "";
                    try
                    {
                        // Only rows whose Tag holds exactly five fields are saved. Any exception
                        // for one row stops the save before the recharge is recorded.
                        if (dgvItems.Rows[i].Tag == null)
                            continue;
                        string[] DataItem = dgvItems.Rows[i].Tag as string[];
                        if (DataItem.Length != 5)
                            continue;
                        // Unparsable id, price or quantity text becomes 0 through TryParse. A
                        // quantity below 1 is raised to 1, so "0" or "abc" is saved as 1.
                        int intId = 0;
                        int.TryParse(DataItem[0], out intId);
                        strProductName = DataItem[1];
                        strUnitName = DataItem[4];
                        int intPrice = 0;
                        int.TryParse(DataItem[2], out intPrice);
                        int intQty = 0;
                        int.TryParse(DataItem[3], out intQty);
                        if (intQty < 1) intQty = 1;
                        // A return value below 1 counts as failure and aborts the whole save.
                        if (BELVANIA.Business.GiftCard.Function.SetGiftCardItems(_CardNumber, strProductName, strUnitName, intId, intPrice, intQty) < 1)
                            throw new Exception(Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                    }
                    catch
                    {
                        throw;
                    }
                    // Each name is put in front of the earlier ones, so items A then B give "B A
                    // ". Rows skipped by continue add nothing.
                    displayContent = string.Format("{0} {1}", strProductName, displayContent);
                }
                
            }

            // displayContent is the space-joined item names, or empty when no items were picked.
            BELVANIA.Business.GiftCard.Function.Recharge(_CardNumber, _CashUser.Id, _CardValue, _SalesAmount, _DiscountID, displayContent);

            Print(_CardValue, _SalesAmount, _DiscountID);

            // SMS goes only to cards whose type is not 2, and only when the service flag is on.
            // Errors in lookup or sending are swallowed, so the recharge still ends as OK.
            if (_CardTypeID != 2)
            {
                //发送短信给顾客
                if (App.WebService_Register.FlagSms)
                {
                    try
                    {
                        Customer cust = new Customer().Get(_CustomerID, App.ConsoleTerminal.TerminalNumber);
                        if (cust != null && cust.ID != Guid.Empty)
                        {
                            // No SMS is sent when the customer has no mobile number.
                            string CustomerPhoneNumber = cust.GetMobile();
                            if (CustomerPhoneNumber.Length > 0)
                            {
                                Dictionary<string, string> Paras = new Dictionary<string, string>();
                                Paras.Add("顾客", cust.FullName);
                                Paras.Add("卡号", _CardNumber);
                                Paras.Add("金额", Convert.ToDouble(_CardValue).ToString());
                                // The new balance is the old balance plus the recharge value, e.g.
                                // 50 + 100 sends "150".
                                Paras.Add("余额", Convert.ToDouble(_CardValue + _Balance).ToString());

                                App.BridaVo.SendSms(CustomerPhoneNumber, "Customer.GiftCard.Charge", Paras);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Builds the receipt as a list of text lines and hands them to the print engine along with
        /// a sales order. It returns silently when no checkout printer is mapped.
        /// </summary>
        private void Print(decimal CardValue, decimal SalesAmount, int DiscountID)
        {
            PrinterMapping pm = App.GetCheckOutPrinter();
            if (pm == null)
                return;

            List<string> content = new List<string>();

            SalesOrder So = new SalesOrder().NewSalesOrder(_CardNumber);
            So.StoreID = App.CurrentStore.Id;
            So.Cashier = _CashUser;
            So.TerminalNumber = App.LocalTerminal.TerminalNumber;
            // A receipt time older than one day is replaced with the current time.
            if (So.ReceiptDateTime < DateTime.Now.AddDays(-1))
            {
                So.ReceiptDateTime = DateTime.Now;
            }

            content.Add(BELVANIA.Business.AppConfiguration.GetValue("GiftCardReceiptHeaderName", "Gift Card Receipt"));
            content.Add(string.Format("{0}: {1}", Language.Get("CardNumber", "Card Number"), _CardNumber));
            Dictionary<int, int> ProdBalance = new Dictionary<int, int>();
            Dictionary<int, string> ProdName = new Dictionary<int, string>();
            // Single quotes are doubled for the DataTable.Select filter, e.g. O'1 becomes 'O''1'.
            // The next line reads drCust[0], so _Datas must contain a row for this card.
            DataRow[] drCust = _Datas.Select(string.Format("CardNumber='{0}'", (_CardNumber ?? string.Empty).Replace("'", "''")));
            DataRow[] drItem = dtItems.Select(string.Format("CardNumber='{0}'", Convert.ToString(drCust[0]["CardNumber"]).Replace("'", "''")));
            // Product cards print a beginning balance per product: the first line carries the
            // label and later lines are indented with full-width spaces. Dictionary.Add throws if
            // the same ProductID appears twice for the card.
            if (drItem != null && drItem.Length > 0)
            {
                ProdBalance.Add(Convert.ToInt32(drItem[0]["ProductID"]), Convert.ToInt32(drItem[0]["TimesRemain"]));
                ProdName.Add(Convert.ToInt32(drItem[0]["ProductID"]), Convert.ToString(drItem[0]["ProductName"]));
                string balanceSrt = string.Format("{0}{1}{2}", drItem[0]["TimesRemain"], drItem[0]["UnitName"], drItem[0]["ProductName"]);
                content.Add(string.Format("{0}: {1}", Language.Get("Recharge.Begining.Balance", "充前余量"), balanceSrt));
                for (int i = 1; i < drItem.Length; i++)
                {
                    ProdBalance.Add(Convert.ToInt32(drItem[i]["ProductID"]), Convert.ToInt32(drItem[i]["TimesRemain"]));
                    ProdName.Add(Convert.ToInt32(drItem[i]["ProductID"]), Convert.ToString(drItem[i]["ProductName"]));
                    balanceSrt = string.Format("{0}{1}{2}", drItem[i]["TimesRemain"], drItem[0]["UnitName"], drItem[i]["ProductName"]);
                    content.Add(string.Format("　　　　 {0}", balanceSrt));
                }
            }
            else
            {
                // With no product rows, the beginning balance is printed as money from _Balance.
                content.Add(string.Format("{0}: {1:c2}", Language.Get("Recharge.Begining.Balance", "充前余额"), _Balance));
            }

            List<string> Result = new List<string>();
            // With items picked, only the first row prints its price as the recharge value, and
            // later rows print just their names. The ending balance of a product already on the
            // card is its old remaining count plus the row's price, e.g. 3 + 10 gives 13; a new
            // product prints only its name.
            if (dgvItems.Rows.Count > 0)
            {
                string strProductName = "";
                string strUnitName = "";
                List<int> ItemList = new List<int>();
                // If the first row's Tag is null or does not have five fields, neither the
                // recharge value nor any ending balance is printed.
                if (dgvItems.Rows[0].Tag != null)
                {
                    string[] DataItem = dgvItems.Rows[0].Tag as string[];
                    if (DataItem.Length == 5)
                    {
                        int intId = 0;
                        int.TryParse(DataItem[0], out intId);
                        strProductName = DataItem[1];
                        strUnitName = DataItem[4];
                        int intPrice = 0;
                        int.TryParse(DataItem[2], out intPrice);
                        int intQty = 0;
                        int.TryParse(DataItem[3], out intQty);
                        if (intQty < 1) intQty = 1;
                        content.Add(string.Format("{0}: {1}{2}", Language.Get("Recharge.Value", "本次充值"), intPrice, strUnitName));
                        ItemList.Add(intId);
                        if (ProdBalance.ContainsKey(intId))
                        {
                            Result.Add(string.Format("{0}{1}{2}", ProdBalance[intId] + intPrice, strUnitName, ProdName[intId]));
                        }
                        else
                        {
                            Result.Add(strProductName);
                        }
                        for (int i = 1; i < dgvItems.Rows.Count; i++)
                        {
                            if (dgvItems.Rows[i].Tag != null)
                            {
                                DataItem = dgvItems.Rows[i].Tag as string[];
                                if (DataItem.Length == 5)
                                {
                                    int intId2 = 0;
                                    int.TryParse(DataItem[0], out intId2);
                                    strProductName = DataItem[1];
                                    strUnitName = DataItem[4];
                                    int intPrice2 = 0;
                                    int.TryParse(DataItem[2], out intPrice2);
                                    int intQty2 = 0;
                                    int.TryParse(DataItem[3], out intQty2);
                                    if (intQty2 < 1) intQty2 = 1;
                                    content.Add(String.Format("　　　　 {0}", strProductName));
                                    if (ProdBalance.ContainsKey(intId2))
                                    {
                                        Result.Add(string.Format("{0}{1}{2}", ProdBalance[intId2] + intPrice2, strUnitName, ProdName[intId2]));
                                    }
                                    else
                                    {
                                        Result.Add(strProductName);
                                    }
                                    ItemList.Add(intId2);
                                }
                            }
                        }

                        // Products already on the card but not picked keep their old remaining
                        // count, printed with the unit of the last parsed row.
                        foreach (int Key in ProdBalance.Keys)
                        {
                            if (!ItemList.Contains(Key))
                            {
                                Result.Add(string.Format("{0}{1}{2}", ProdBalance[Key], strUnitName, ProdName[Key]));
                            }
                        }

                        if (Result.Count > 0)
                        {
                            content.Add(string.Format("{0}: {1}", Language.Get("Recharge.Ending.Balance", "充后余次"), Result[0]));
                            for (int i = 1; i < Result.Count; i++)
                            {
                                content.Add(string.Format("　　　　 {0}", Result[i]));
                            }
                        }
                    }
                }
            }
            else
            {
                // Without items the receipt is in money, e.g. balance 50 and value 100 print an
                // ending balance of 150.
                content.Add(string.Format("{0}: {1:c2}", Language.Get("Recharge.Value", "本次充值"), CardValue));
                content.Add(string.Format("{0}: {1:c2}", Language.Get("Recharge.Ending.Balance", "充后余额"), _Balance + CardValue));
            }
            content.Add(string.Format("{0}: {1:c2}", Language.Get("Recharge.SalesAmount", "实收金额"), SalesAmount));

            // The discount line is printed only when the id is positive and the lookup finds a
            // discount.
            if (DiscountID > 0)
            {
                Discount d = new Discount().Get(DiscountID);
                if (d != null)
                    content.Add(string.Format("{0}: {1}", Language.Get("Discount", "折扣率"), d.Name));
            }

            // Phone is printed only when it is non-empty and differs from Mobile, to avoid a
            // duplicate line.
            if (drCust.Length > 0)
            {
                content.Add(string.Format("{0}: {1} {2}", Language.Get("Customer", "Customer"), drCust[0]["FirstName"], drCust[0]["LastName"]));
                if (drCust[0]["Mobile"].ToString().Length > 0)
                {
                    content.Add(string.Format("{0}: {1}", Language.Get("Mobile", "Mobile"), drCust[0]["Mobile"].ToString()));
                }
                if (drCust[0]["Phone"].ToString().Length > 0 && drCust[0]["Phone"].ToString() != drCust[0]["Mobile"].ToString())
                {
                    content.Add(string.Format("{0}: {1}", Language.Get("Phone", "Phone"), drCust[0]["Phone"].ToString()));
                }
                if (drCust[0]["Email"].ToString().Length > 0)
                {
                    content.Add(string.Format("{0}: {1}", Language.Get("Email", "Email"), drCust[0]["Email"].ToString()));
                }
            }
            //Signature span
            content.Add(string.Empty);
            // The empty line above and this underscored line leave space for a customer signature.
            content.Add(string.Format("{0}: {1}", Language.Get("Customer", "Customer"), "____________________"));

            App.PrintEnginee.PrintByDataList(content, pm, So);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The picker returns entries separated by '|', each with '~'-separated fields. Save and
        /// Print read these fields as id, name, price, quantity and unit; the grid shows fields 1,
        /// 2 and 4 joined. The whole array is kept in the row Tag, and an entry needs at least five
        /// fields to be displayed.
        /// </summary>
        private void btnItem_Click(object sender, EventArgs e)
        {
            frmGiftCardItem frmItem = new frmGiftCardItem();

            if (frmItem.ShowDialog() == DialogResult.OK)
            {
                dgvItems.Rows.Clear();
                // An empty result hides the grid and clears it, but keeps the previous card value
                // and sales amount.
                dgvItems.Visible = frmItem.DataItemDisplay.Length > 0;
                if (frmItem.DataItemDisplay.Length > 0)
                {
                    int rowIndex = 0;
                    string[] ValueStrList = frmItem.DataItemDisplay.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string ValueStr in ValueStrList)
                    {
                        string[] value = ValueStr.Split(new char[] { '~' });
                        dgvItems.Rows.Add(value[1] + value[2] + value[4]);
                        dgvItems.Rows[rowIndex].Tag = value;
                        rowIndex++;
                    }
                    // The picked totals replace the caller's values and are what btnAdd_Click
                    // sends to payment and Save records.
                    _CardValue = frmItem.CardValue;
                    _SalesAmount = frmItem.Price;
                    LblCardValue.Text = _CardValue.ToString("C2");
                    lblSalesAmount.Text = _SalesAmount.ToString("C2");
                }
            }
        }

        /// <summary>
        /// Runs two SELECT statements in one batch and keeps the tables only when exactly two come
        /// back. Both tables cover every card, not only the current one. The connection object is
        /// disposed whether or not IsConn succeeded.
        /// </summary>
        private void InitCoumters()
        {
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                Data.SqlServer s = new Data.SqlServer(App.ConsoleTerminal.ConnectionString);
                if (s.IsConn())
                {
                    //初始化客户列表
                    s.CmdText = @"Select ID, FirstName+LastName FullName from dbo.Customer where ID in (Select CustomerID from dbo.GiftCard where  CustomerID<>'00000000-0000-0000-0000-000000000000');select CardNumber,ProductID,ProductName,UnitName,TimesTotal,TimesUsed,TimesRemain from dbo.GiftCardProducts ";
                    DataSet ds = s.GetDataSet();
                    if (ds != null)
                    {
                        if (ds.Tables != null && ds.Tables.Count == 2)
                        {
                            dtCusts = ds.Tables[0];
                            dtItems = ds.Tables[1];
                        }
                    }
                }
                s.Dispose();
            }
        }
    }
}
