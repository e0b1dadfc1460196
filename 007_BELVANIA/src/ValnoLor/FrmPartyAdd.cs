/*
 * Edits a party or banquet reservation and saves it through the Reserve_SetOrder stored procedure
 * on the console terminal's database. The form starts empty for a new order, or is filled from a
 * passed order row and its item table. Control values live partly in Text and partly in Tag:
 * tCustomerName.Tag holds the customer key, tTables.Tag a comma-separated ID list,
 * tDinningTime.Tag the chosen DateTime and tSalesUser.Tag the sales user's ID, and btnOK_Click
 * sends those Tags alongside the text. An on-screen number pad (gbNum) types into whichever box
 * last set CurrentTextBox, and most other field and button handlers hide it. A dining time must be
 * set before tables can be picked, and pre-ordered products chosen in a sub-dialog are held in
 * ProductIDs and saved only after the order gets its ID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using BELVANIA.Business;
using System.Data;
using System.Drawing;
using BELVANIA.Forms.POS;
using BELVANIA.Data;
using BELVANIA.Phone;
using BELVANIA.Customers;
using System.IO;

namespace BELVANIA.ValnoLor
{
    public partial class FrmPartyAdd : Form
    {
        /// <summary>
        /// Order row being edited; null means the form adds a new order, which Load, btnOK_Click
        /// and btnProduct_Click all test.
        /// </summary>
        System.Data.DataRow _Row = null;
        /// <summary>
        /// Item rows across orders, filtered by CustomerOrderID wherever they are read; may be null
        /// or empty.
        /// </summary>
        System.Data.DataTable _di = null;
        /// <summary>
        /// Target of the number pad; only tPhone_Click and tPeople_Click set it, and it keeps
        /// pointing at its last box after the pad is hidden.
        /// </summary>
        TextBox CurrentTextBox = null;
        /// <summary>
        /// Product IDs from the product sub-dialog; it starts empty, so an edited order saves no
        /// new items unless the user changes the product list.
        /// </summary>
        int[] ProductIDs = new int[0];
        public FrmPartyAdd()
        {
            InitializeComponent();
            
        }
        /// <summary>
        /// Edit constructor: CurRow supplies the order's columns and di its item rows; both are
        /// only stored here and read later in Load.
        /// </summary>
        public FrmPartyAdd(System.Data.DataRow CurRow, System.Data.DataTable di)
        {
            InitializeComponent();
            this._Row = CurRow;
            this._di = di;
        }
        /// <summary>
        /// Fills fields only in edit mode; each column goes through string.Format so DBNull shows
        /// as an empty string, except OrderDateTime, which is cast straight to DateTime for the
        /// Tag. The sales user's name is shown only when SalesUserID parses to a positive ID that
        /// User.Get resolves; tSalesUser.Tag is left unset, so saving keeps the row's own sales
        /// user unless a new one is picked.
        /// </summary>
        private void FrmPartyAdd_Load(object sender, EventArgs e)
        {
            if (this._Row != null)
            {
                this.tCustomerName.Tag = string.Format("{0}", _Row["CustomerID"]);
                this.tPartyName.Text = string.Format("{0}", _Row["OrderName"]);
                this.tCustomerName.Text = string.Format("{0}", _Row["CustomerName"]);
                this.tPhone.Text = string.Format("{0}", _Row["CustomerPhone"]);
                this.tTables.Text = string.Format("{0}", _Row["TableNames"]);
                this.tTables.Tag = string.Format("{0}", _Row["TableIDs"]);
                this.tDinningTime.Text = string.Format("{0}", _Row["OrderDateTime"]);
                this.tDinningTime.Tag = (DateTime)_Row["OrderDateTime"];
                this.tPeople.Text = string.Format("{0}", _Row["People"]);
                this.tNotes.Text = string.Format("{0}", _Row["Note"]);
                string str = string.Format("{0}", _Row["SalesUserID"]);
                int SalesUserID = 0;
                if (int.TryParse(str, out SalesUserID) && SalesUserID > 0)
                {
                    var ua = User.Get(SalesUserID);
                    if (ua != null)
                    {
                        this.tSalesUser.Text = ua.FullName;
                    }
                }
                //CustomerOrderID
                if (this._di != null && this._di.Rows.Count > 0)
                {
                    // Matches item rows by this order's ID and lists each as quantity, unit and
                    // name on its own line; for example Qty 2 with unit "kg" gives "2kg Name".
                    // Rows whose product lookup returns null are skipped.
                    DataRow[] rows = this._di.Select(string.Format("CustomerOrderID='{0}'", _Row["CustomerOrderID"]));
                    if (rows != null && rows.Length > 0)
                    {
                        System.Text.StringBuilder strsb = new System.Text.StringBuilder();
                        foreach (DataRow row in rows)
                        {
                            var p = new BELVANIA.Business.Product().Get(System.Convert.ToInt32(row["ProductID"]));
                            if (p != null)
                            {
                                strsb.AppendLine(string.Format("{0}{1} {2}", Convert.ToDouble(row["Qty"]), p.UnitName, p.Name));
                            }
                        }
                        this.tProduct.Text = strsb.ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Closing reports Cancel to the caller and nothing is saved.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Saves the global delivery customer and restores it after the dialog, so choosing here
        /// fills only this form's name, phone and customer Tag and leaves
        /// App.CurrentDeliveryCustomer as it was, whether the dialog returned OK or not.
        /// </summary>
        private void btnSelectCustomer_Click(object sender, EventArgs e)
        {
            Customer cur_Customer = App.CurrentDeliveryCustomer;
            HiddenNumKeyBoard();
            BELVANIA.Customers.FrmGetCustomer frmGetCustomer = new FrmGetCustomer();
            if (frmGetCustomer.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                App.CurrentDeliveryCustomer = frmGetCustomer.SelectCustomer;
                this.tCustomerName.Tag = App.CurrentDeliveryCustomer.ID;
                this.tCustomerName.Text = App.CurrentDeliveryCustomer.FullName;
                this.tPhone.Text = App.CurrentDeliveryCustomer.Mobile;
            }
            App.CurrentDeliveryCustomer = cur_Customer;
        }
        /// <summary>
        /// Appends a key's text to the pad's target box; with no target set the key press is
        /// ignored.
        /// </summary>
        private void SetTextBoxValue(string v)
        {
            if (CurrentTextBox != null)
            {
                CurrentTextBox.Text = CurrentTextBox.Text + v;
            }
        }
        /// <summary>
        /// Backspace: drops the last character, and a box holding one character or none is simply
        /// cleared, so Substring is never asked for a negative length.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            if (CurrentTextBox != null)
            {
                if (CurrentTextBox.Text.Length > 1)
                {
                    CurrentTextBox.Text = CurrentTextBox.Text.Substring(0, CurrentTextBox.Text.Length - 1);
                }
                else
                {
                    CurrentTextBox.Text = string.Empty;
                }
            }
        }
        /// <summary>
        /// Clears the target box completely.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            if (CurrentTextBox != null)
            {
                CurrentTextBox.Text = string.Empty;
            }
        }
        /// <summary>
        /// Every digit-key handler appends the clicked button's own Text, so which handler a key is
        /// wired to does not change what is typed.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            SetTextBoxValue(((System.Windows.Forms.Control)sender).Text);
        }
        private void button1_Click(object sender, EventArgs e)
        {
            SetTextBoxValue(((System.Windows.Forms.Control)sender).Text);
        }
        private void button2_Click(object sender, EventArgs e)
        {
            SetTextBoxValue(((System.Windows.Forms.Control)sender).Text);
        }
        private void button3_Click(object sender, EventArgs e)
        {
            SetTextBoxValue(((System.Windows.Forms.Control)sender).Text);
        }
        private void button6_Click(object sender, EventArgs e)
        {
            SetTextBoxValue(((System.Windows.Forms.Control)sender).Text);
        }
        private void button5_Click(object sender, EventArgs e)
        {
            SetTextBoxValue(((System.Windows.Forms.Control)sender).Text);
        }
        private void button4_Click(object sender, EventArgs e)
        {
            SetTextBoxValue(((System.Windows.Forms.Control)sender).Text);
        }
        private void button9_Click(object sender, EventArgs e)
        {
            SetTextBoxValue(((System.Windows.Forms.Control)sender).Text);
        }
        private void button8_Click(object sender, EventArgs e)
        {
            SetTextBoxValue(((System.Windows.Forms.Control)sender).Text);
        }
        private void button7_Click(object sender, EventArgs e)
        {
            SetTextBoxValue(((System.Windows.Forms.Control)sender).Text);
        }
        /// <summary>
        /// Starts the handwriting input program from the handinput subfolder of the application
        /// folder if it exists, then focuses tNotes so its input lands there; a missing program is
        /// skipped without a message.
        /// </summary>
        private void btnNoteHand_Click(object sender, EventArgs e)
        {
            HiddenNumKeyBoard();
            string txt = AppDomain.CurrentDomain.BaseDirectory + "\\handinput\\handinput.exe";
            if (File.Exists(txt))
            {
                System.Diagnostics.Process.Start(txt);
            }
            this.tNotes.Focus();
        }
        /// <summary>
        /// Same as btnNoteHand_Click but focuses the party name box.
        /// </summary>
        private void btnPartyHand_Click(object sender, EventArgs e)
        {
            HiddenNumKeyBoard();
            string txt = AppDomain.CurrentDomain.BaseDirectory + "\\handinput\\handinput.exe";
            if (File.Exists(txt))
            {
                System.Diagnostics.Process.Start(txt);
            }
            this.tPartyName.Focus();
        }
        /// <summary>
        /// Same handwriting launch, focusing the customer name box.
        /// </summary>
        private void btnCustomerHand_Click(object sender, EventArgs e)
        {
            HiddenNumKeyBoard();
            string txt = AppDomain.CurrentDomain.BaseDirectory + "\\handinput\\handinput.exe";
            if (File.Exists(txt))
            {
                System.Diagnostics.Process.Start(txt);
            }
            this.tCustomerName.Focus();
        }
        /// <summary>
        /// The pad is moved to a fixed position inside gbNumber each time it is shown.
        /// </summary>
        private void ShowNumKeyBoard()
        {
            this.gbNum.Location = new System.Drawing.Point(575, 63);
            this.gbNum.Visible = true;
        }
        private void HiddenNumKeyBoard()
        {
            this.gbNum.Visible = false;
        }
        /// <summary>
        /// Phone and people count are the only fields typed with the number pad.
        /// </summary>
        private void tPhone_Click(object sender, EventArgs e)
        {
            this.CurrentTextBox = this.tPhone;
            ShowNumKeyBoard();
            this.CurrentTextBox = this.tPhone;
        }
        /// <summary>
        /// A picked time less than 10 minutes ahead of now is refused and the field keeps its
        /// previous value; at 12:00 a choice of 12:05 gives 5 minutes and is rejected, while 12:15
        /// is accepted. Text and Tag are set together because the save step casts the Tag back to
        /// DateTime.
        /// </summary>
        private void tDinningTime_Click(object sender, EventArgs e)
        {
            HiddenNumKeyBoard();
            frmPhoneReservationDateTime dt = new frmPhoneReservationDateTime();
            dt.ReSize();
            dt.ShowDialog();
            TimeSpan ts = dt.OrderTime - DateTime.Now;
            if (ts.TotalMinutes < 10)
            {
                App.POSInfo("预定时间必须是10分钟之后!");
                return;
            }
            this.tDinningTime.Text = dt.OrderTime.ToString();
            this.tDinningTime.Tag = dt.OrderTime;
        }
        private void tPeople_Click(object sender, EventArgs e)
        {
            this.CurrentTextBox = this.tPeople;
            ShowNumKeyBoard();
            this.CurrentTextBox = this.tPeople;
        }
        /// <summary>
        /// Blocked until a dining time exists, since the table picker is given that time as
        /// OrderTime.
        /// </summary>
        private void tTables_Click(object sender, EventArgs e)
        {
            HiddenNumKeyBoard();
            if (this.tDinningTime.Tag == null)
            {
                App.POSInfo("请先选择预定时间!");
                return;
            }
            List<Table> defaultTables = new System.Collections.Generic.List<BELVANIA.Business.Table>();
            // Rebuilds the current selection from the stored ID list, e.g. Tag "3,7," splits to 3
            // and 7 because empty entries are dropped; each ID is looked up in
            // frmValnoLor.FloorplanUsedTable and IDs not found there are left out of the
            // preselection.
            if (this.tTables.Tag != null)
            {
                List<Table> tabAll = frmValnoLor.FloorplanUsedTable;
                string[] ids = this.tTables.Tag.ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string sd in ids)
                {
                    int ix = System.Convert.ToInt32(sd);
                    for (int index = 0; index < tabAll.Count; index++)
                    {
                        if (tabAll[index].Id == ix)
                        {
                            BELVANIA.Business.Table ta = tabAll[index];
                            defaultTables.Add(ta);
                            break;
                        }
                    }
                }
            }
            FrmSelectTables frmSelectTables = new BELVANIA.FrmSelectTables(defaultTables);
            frmSelectTables.IsSelectMore = true;
            frmSelectTables.OrderTime = System.Convert.ToDateTime(tDinningTime.Tag);
            
            // On OK the selection is stored as names each followed by a space and IDs each
            // followed by a comma, the format parsed above; cancelling keeps the previous tables.
            if (frmSelectTables.ShowDialog() == DialogResult.OK)
            {
                string tbNames = string.Empty;
                string tbIDs = string.Empty;
                for (int i = 0; i < frmSelectTables.SelectTables.Count; i++)
                {
                    tbNames = tbNames + frmSelectTables.SelectTables[i].Name + " ";
                    tbIDs = tbIDs + frmSelectTables.SelectTables[i].Id.ToString() + ",";
                }
                this.tTables.Text = tbNames;
                this.tTables.Tag = tbIDs;
            }
        }
        private void tNotes_Click(object sender, EventArgs e)
        {
            HiddenNumKeyBoard();
        }

        private void tCustomerName_Click(object sender, EventArgs e)
        {
            HiddenNumKeyBoard();
        }

        private void tPartyName_Click(object sender, EventArgs e)
        {
            HiddenNumKeyBoard();
        }

        /// <summary>
        /// Saves the order: name and dining time are required, and nothing happens unless the
        /// console terminal exists, is connectable and accepts a connection.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.tPartyName.Text.Length < 1)
            {
                System.Windows.Forms.MessageBox.Show("必需输入聚会或宴会名称");
                return;
            }
            if (this.tDinningTime.Text.Length < 1)
            {
                System.Windows.Forms.MessageBox.Show("必需选择聚会或宴会的就餐时间");
                return;
            }
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
                if (sql.IsConn())
                {
                    int customerid = 0;
                    int userid = App.CurrentUser.Id;
                    int customerOrderID = 0;
                    Guid customerGUID = Guid.Empty;
                    string txt = "添加";
                    // In edit mode the order ID, creating user and the row's sales user are kept;
                    // prefixing "0" makes an empty SalesUserID read as 0, e.g. "" gives "0" and
                    // "12" gives "012", which converts to 12.
                    if (this._Row != null)
                    {
                        customerid = System.Convert.ToInt32(string.Format("0{0}", _Row["SalesUserID"]));
                        userid = System.Convert.ToInt32(_Row["CreatedUserID"]);
                        customerOrderID = System.Convert.ToInt32(_Row["CustomerOrderID"]);
                        txt = "更新";
                    }
                    // Only a Tag longer than 10 characters is parsed as a Guid; otherwise, or if
                    // parsing fails, the customer ID stays Guid.Empty.
                    if (this.tCustomerName.Tag != null && this.tCustomerName.Tag.ToString().Length > 10)
                    {
                        Guid.TryParse(this.tCustomerName.Tag.ToString(), out customerGUID);
                    }
                    // A sales user picked in this session overrides the one taken from the edited
                    // row.
                    if (this.tSalesUser.Tag != null && this.tSalesUser.Tag.ToString().Length > 0)
                    {
                        int.TryParse(this.tSalesUser.Tag.ToString(), out customerid);
                    }
                    sql.CmdText = @"[dbo].[Reserve_SetOrder]";
                    // CustomerOrderID 0 is sent for a new order; the value the procedure returns
                    // is read as the order's ID.
                    sql.Param("@CustomerOrderID", customerOrderID);//0
                    sql.Param("@OrderName", this.tPartyName.Text.Trim(), 50);//1
                    sql.Param("@OrderDateTime", (DateTime)this.tDinningTime.Tag);//2
                    sql.Param("@CustomerID", customerGUID);//3
                    sql.Param("@CustomerName", this.tCustomerName.Text.Trim(), 50);//4
                    sql.Param("@CustomerPhone", this.tPhone.Text.Trim(), 50);//5
                    sql.Param("@CustomerOrderType", 1);//6
                    sql.Param("@FormType", 0);//7
                    sql.Param("@FlagSyncToServer", false);//8
                    sql.Param("@People", this.tPeople.Text.Trim(), 50);//9
                    sql.Param("@TableNames", string.Format("{0}", this.tTables.Text), 50);//10
                    sql.Param("@TableIDs", string.Format("{0}", this.tTables.Tag), 50);//11
                    sql.Param("@Note", this.tNotes.Text.Trim(), 512);//12
                    sql.Param("@CreatedUserID", userid);//13
                    sql.Param("@UpdateUserID", App.CurrentUser.Id);//14
                    sql.Param("@SalesUserID", customerid);//15
                    string videoIndex = sql.GetValue();
                    sql.Dispose();
                    // An empty result counts as failure; otherwise the returned ID is used to
                    // attach each positive product ID with quantity 1 before the form closes with
                    // OK.
                    if (videoIndex.Length > 0)
                    {
                        customerOrderID = System.Convert.ToInt32(videoIndex);
                        {
                            if (this.ProductIDs != null && this.ProductIDs.Length > 0)
                            {
                                PhoneOrder po = new PhoneOrder();
                                foreach (int pid in this.ProductIDs)
                                {
                                    if (pid > 0)
                                    {
                                        po.SaveOrderItem(pid, 1m, customerOrderID);
                                    }
                                }
                            }
                        }
                        System.Windows.Forms.MessageBox.Show(txt + "成功!");
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(txt + "失败了!" + sql.Error);
                    }
                }
                sql.Dispose();
            }

        }

        /// <summary>
        /// Opens the pre-order item dialog with this order's ID, customer, time and title; in add
        /// mode the ID is 0, so the existing items passed are the rows with CustomerOrderID 0. An
        /// invalid time Tag is ignored and the dialog still opens.
        /// </summary>
        private void btnProduct_Click(object sender, EventArgs e)
        {
            int customerOrderID = 0;
            Guid customerGUID = Guid.Empty;
            if (this._Row != null)
            {
                customerOrderID = System.Convert.ToInt32(_Row["CustomerOrderID"]);
            }
            if (this.tCustomerName.Tag != null && this.tCustomerName.Tag.ToString().Length > 10)
            {
                Guid.TryParse(this.tCustomerName.Tag.ToString(), out customerGUID);
            }
            frmPhoneReservationItem frmPhoneReservationItem = new BELVANIA.frmPhoneReservationItem();
            frmPhoneReservationItem.CustomerID = customerGUID;
            if (this.tDinningTime.Tag != null)
            {
                try
                {
                    frmPhoneReservationItem.OrderTime = System.Convert.ToDateTime((DateTime)this.tDinningTime.Tag);
                }
                catch
                {

                }
            }
            frmPhoneReservationItem.CustomerOrderID = customerOrderID;
            frmPhoneReservationItem.TitleText = this.tPartyName.Text;
            frmPhoneReservationItem.ListText = "预点产品";
            if (this._di != null && this._di.Rows.Count > 0)
            {
                frmPhoneReservationItem.DataItems = this._di.Select(string.Format("CustomerOrderID='{0}'", customerOrderID));
            }
            frmPhoneReservationItem.ShowDialog();
            // Only a changed list replaces the shown products and ProductIDs, so closing the
            // dialog without changes keeps the earlier pick.
            if (frmPhoneReservationItem.IsChange)
            {
                this.tProduct.Text = frmPhoneReservationItem.DataItemDisplay;
                this.ProductIDs = frmPhoneReservationItem.DataItemIDs;
            }

        }

        /// <summary>
        /// The chosen user's ID goes into the Tag, which btnOK_Click sends as SalesUserID; the
        /// dialog is disposed whether or not a user was chosen.
        /// </summary>
        private void tSalesUser_Click(object sender, EventArgs e)
        {
            FrmSalesUser frm = new FrmSalesUser("设置或修改销售员", 0);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.tSalesUser.Text = frm.SelectedUser.FullName;
                this.tSalesUser.Tag = frm.SelectedUser.Id;
            }
            frm.Dispose();
        }
    }
}
