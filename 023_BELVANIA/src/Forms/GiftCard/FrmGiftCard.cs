/*
 * Shows gift cards from the spGet_AllGiftCard procedure in a grid and filters them in memory by
 * type, card value, status and part of the card number. On load the type list is bound from the
 * GiftCardType table, then all cards are cached in Datas and the value and status lists are
 * filled, with isinit stopping ShowData from running while those lists raise change events. Each
 * filter control calls ShowData, which rebuilds the grid from Datas and puts the source DataRow in
 * each grid row's Tag. The toggle-active, transfer and add actions open a dialog, then reload
 * Datas from the procedure and redraw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BELVANIA.Business.GiftCard;
using BELVANIA.Data;


namespace BELVANIA.Forms.GiftCard
{
    public partial class FrmGiftCard : Form
    {
        public FrmGiftCard()
        {
            InitializeComponent();

            Language.Set(this);
        }

        /// <summary>
        /// Cached result of spGet_AllGiftCard; every filter works on this table, so it is reloaded
        /// after each action that changes cards.
        /// </summary>
        private DataTable Datas = new DataTable();
        /// <summary>
        /// While true, ShowData returns at once; it starts true because binding cmbType in initType
        /// already raises SelectedIndexChanged.
        /// </summary>
        private bool isinit = true;

        private void FrmGiftCard_Load(object sender, EventArgs e)
        {
            // Stays disabled until a card row is clicked, because it acts on the current grid row.
            btnSetActiveOrInactive.Enabled = false;

            // initType runs first so cmbType.SelectedValue holds a type ID before ShowData builds
            // its filter; the combo events raised during both calls are ignored while isinit is
            // true.
            isinit = true;
            initType();
            initData();
            isinit = false;

            // First real draw, after every filter list has its default selection.
            ShowData();

            dgv.CellContentClick += new DataGridViewCellEventHandler(dgv_CellContentClick);
            dgv.Click += new EventHandler(dgv_Click);

        }

        /// <summary>
        /// Labels the button with the opposite of the clicked row's state; only rows built by
        /// ShowData carry a DataRow in Tag.
        /// </summary>
        private void dgv_Click(object sender, EventArgs e)
        {
            if (dgv.CurrentRow != null)
            {
                if (dgv.CurrentRow.Tag != null)
                {
                    // Cell 3 is the Active checkbox column, which ShowData fills with a bool, so
                    // an active card gives the text "Set Inactive".
                    bool FlagActive = Convert.ToBoolean(dgv.CurrentRow.Cells[3].Value);
                    btnSetActiveOrInactive.Text = FlagActive ? Language.Get("SetInactive", "Set Inactive") : Language.Get("Set Active", "Set Active");
                    btnSetActiveOrInactive.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Clicking the Active checkbox does not just change the cell: it starts SetActive with the
        /// flag read from the cell, and the grid is then redrawn from Datas.
        /// </summary>
        private void dgv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && dgv.Rows[e.RowIndex].Tag != null)
            {
                bool FlagActive = Convert.ToBoolean(dgv.Rows[e.RowIndex].Cells[3].Value);
                btnSetActiveOrInactive.Text = FlagActive ? Language.Get("SetInactive", "Set Inactive") : Language.Get("Set Active", "Set Active");
                btnSetActiveOrInactive.Enabled = true;

                if (e.ColumnIndex == 3)
                {
                    DataRow dr = (DataRow)dgv.Rows[e.RowIndex].Tag;
                    SetActive(FlagActive, dr);
                }
            }
            
        }

        /// <summary>
        /// Same toggle as clicking the checkbox, applied to the current row.
        /// </summary>
        private void btnSetActiveOrInactive_Click(object sender, EventArgs e)
        {
            if (dgv.CurrentRow != null)
            {
                if (dgv.CurrentRow.Tag != null)
                {
                    bool FlagActive = Convert.ToBoolean(dgv.CurrentRow.Cells[3].Value);
                    DataRow dr = (DataRow)dgv.CurrentRow.Tag;
                    SetActive(FlagActive, dr);
                }
            }

            
        }

        /// <summary>
        /// FlagActive is the card's current state, so the description records the opposite action.
        /// For an active card with input "lost", desc becomes "lost", five spaces, a newline, then
        /// "Set to Inactive", and is sent with the GiftCardID and the current user's Id.
        /// </summary>
        private void SetActive(bool FlagActive, DataRow dr)
        {
            // Disabled because ShowData clears the grid; the user must click a row again to
            // re-enable it.
            btnSetActiveOrInactive.Enabled = false;

            FrmInputBox fmIB = new FrmInputBox(dr["CardNumber"].ToString(), Language.Get("SetGiftCardActiveDescription", "Description"));
            if (fmIB.ShowDialog() == DialogResult.OK)
            {
                string desc = fmIB.Value + string.Format("     {0}", Environment.NewLine);
                desc += FlagActive ? Language.Get("SetToInactive", "Set to Inactive") : Language.Get("SetToActive", "Set to Active");
                string msg = null;
                Function.SetActive(Convert.ToInt32(dr["GiftCardID"]), App.CurrentUser.Id, desc, out msg);

                SqlServer sql = new SqlServer();
                if (!sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                { 
                    return;
                }
                else
                {
                    sql.CmdText = "spGet_AllGiftCard";
                    Datas = sql.GetTable();
                }
            }

            // Runs after OK and after cancel, unless the connection check returned first.
            ShowData();
        }

        /// <summary>
        /// The transfer dialog receives the whole cached table; only on OK is the table reloaded
        /// and the grid redrawn.
        /// </summary>
        private void btnTransfer_Click(object sender, EventArgs e)
        {
            FrmTransfer frmTransfer = new FrmTransfer(Datas);
            if (frmTransfer.ShowDialog() == DialogResult.OK)
            {
                SqlServer sql = new SqlServer();
                if (!sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                {
                    
                }
                else
                {
                    sql.CmdText = "spGet_AllGiftCard";
                    Datas = sql.GetTable();

                    ShowData();
                }
                
            }
        }

        /// <summary>
        /// Loads Datas and fills cmbCardValue with "All" followed by the distinct CardValue numbers
        /// in ascending order; values 50, 20, 50, 100 give All, 20, 50, 100.
        /// </summary>
        private void initData()
        {
            SqlServer sqlServer = new SqlServer();
            if (!sqlServer.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                return;

            sqlServer.CmdText = "spGet_AllGiftCard";
            Datas = sqlServer.GetTable();
            // Kept true because clearing the lists and setting SelectedIndex below raise
            // SelectedIndexChanged.
            isinit = true;

            // 现金价值
            List<double> valuelist = new List<double>();
            // Select with no expression returns every row.
            foreach (DataRow dr in Datas.Select())
            {
                double value = Convert.ToDouble(dr["CardValue"]);
                if (!valuelist.Contains(value))
                    valuelist.Add(value);
            }

            cmbCardValue.Items.Clear();
            cmbStatus.Items.Clear();

            cmbCardValue.Items.Add(Language.Get("All","All"));
            valuelist.Sort();
            foreach (double item in valuelist)
            {
                double value = item;
                cmbCardValue.Items.Add(value);
            }
            cmbCardValue.SelectedIndex = 0;

            // ShowData depends on these positions: 0 means no status filter, 1 means FlagActive=1
            // and 2 means FlagActive=0.
            cmbStatus.Items.Add(Language.Get("All","All"));
            cmbStatus.Items.Add(Language.Get("Active","Active"));
            cmbStatus.Items.Add(Language.Get("Inactive","Inactive"));

            cmbStatus.SelectedIndex = 0;
            
            isinit = false;


        }

        /// <summary>
        /// Binds cmbType to the GiftCardType rows, so SelectedValue is a GiftCardTypeID and Text is
        /// its name.
        /// </summary>
        private void initType()
        {
            SqlServer sqlServer = new SqlServer();
            if (!sqlServer.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                return;
            }
            sqlServer.CmdText = "Select GiftCardTypeID,GiftCardTypeName from Dbo.GiftCardType";
            DataTable card = sqlServer.GetTable();

            cmbType.DataSource = card;
            cmbType.DisplayMember = "GiftCardTypeName";
            cmbType.ValueMember = "GiftCardTypeID";
        }

        private void cmbCardValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowData();
        }

        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowData();
        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
                ShowData();

                // The check uses the position in the list (0, 1 or 3), while btnNewCard_Click
                // switches on the GiftCardTypeID value.
                if (cmbType.SelectedIndex < 2 || cmbType.SelectedIndex == 3)
                {
                    btnNewCard.Text = Language.Get("Add", "Add ") + cmbType.Text;
                    btnNewCard.Enabled = true;
                }
                else
                {
                    btnNewCard.Enabled = false;
                }
        }

        private void tCardNumber_TextChanged(object sender, EventArgs e)
        {
            ShowData();
        }

        /// <summary>
        /// Builds a DataTable.Select expression; type ID 2, value 50 and status Active give "
        /// GiftCardTypeID='2'  And CardValue='50'  And FlagActive=1 ". The type filter is always
        /// applied; the value and status filters only when their list is past "All".
        /// </summary>
        private void ShowData()
        {
            if (isinit)
                return;
            
            string Expression = string.Empty;

            string CardNumber = tCardNumber.Text;
            Expression += string.Format(" GiftCardTypeID='{0}' ",cmbType.SelectedValue);
            
            if (cmbCardValue.SelectedIndex > 0)
            {
                Expression += string.Format(" And CardValue='{0}' ", cmbCardValue.Text);
            }
            if (cmbStatus.SelectedIndex > 0)
            {
                Expression += string.Format(" And FlagActive={0} ", cmbStatus.SelectedIndex == 1 ? 1 : 0);
            }

            DataRow[] drs = Datas.Select(Expression);

            dgv.Rows.Clear();

            // With no card number text every selected row is shown, so grid row i matches drs[i]
            // because the grid was just cleared.
            if (CardNumber.Length < 1)
            {
                for (int i = 0; i < drs.Length; i++)
                {
                    string ExpiryDate = "N/A";
                    DateTime e1 = Convert.ToDateTime(drs[i]["InDate"]);
                    // A card whose InDate is exactly midnight on 1 January 2055 shows "N/A"; any
                    // other date is shown in long date format.
                    DateTime e2 = new DateTime(2055, 1, 1);
                    if (e1 != e2)
                    {
                        ExpiryDate = e1.ToLongDateString();
                    }
                    // Eight values fill the first eight columns in order; the Description column
                    // is left empty.
                    dgv.Rows.Add(
                        drs[i]["CardNumber"],
                        drs[i]["CardValue"],
                        drs[i]["GiftCardBalance"],
                        Convert.ToBoolean(drs[i]["FlagActive"]),
                        ExpiryDate,
                        drs[i]["GiftCardTypeName"],
                        drs[i]["UserName"],
                        drs[i]["CreatedDate"]
                        );
                    dgv.Rows[i].Tag = drs[i];
                }
            }
            else
            {
                // j counts added grid rows separately from i, because rows whose number does not
                // contain the text are skipped.
                int j = 0;
                for (int i = 0; i < drs.Length; i++)
                {
                    // Keeps rows whose card number contains the typed text anywhere, with a
                    // case-sensitive match.
                    if (drs[i]["CardNumber"].ToString().IndexOf(CardNumber) >= 0)
                    {
                        string ExpiryDate = "N/A";
                        DateTime e1 = Convert.ToDateTime(drs[i]["InDate"]);
                        DateTime e2 = new DateTime(2055, 1, 1);
                        if (e1 != e2)
                        {
                            ExpiryDate = e1.ToLongDateString();
                        }
                        dgv.Rows.Add(
                            drs[i]["CardNumber"],
                            drs[i]["CardValue"],
                            drs[i]["GiftCardBalance"],
                            Convert.ToBoolean(drs[i]["FlagActive"]),
                            ExpiryDate,
                            drs[i]["GiftCardTypeName"],
                            drs[i]["UserName"],
                            drs[i]["CreatedDate"]
                            );
                        dgv.Rows[j++].Tag = drs[i];
                    }
                }
            }
           

        }


        //Add Gift Card or discount coupon 

        private void btnNewCard_Click(object sender, EventArgs e)
        {
            // Type IDs 1, 2 and 4 open their dialog; any other ID opens nothing but still reloads
            // below.
            switch (Convert.ToInt32(cmbType.SelectedValue.ToString()))
            {
                case 1: FrmDiscountCoupon frm = new FrmDiscountCoupon();
                    frm.ShowDialog();
                    break;
                case 2: FrmCashCoupon frm1 = new FrmCashCoupon();
                    frm1.ShowDialog();
                    break;
                case 4: FrmDiscount frm2 = new FrmDiscount();
                    frm2.ShowDialog();
                    break;
                default:
                    break;
            }

            // The data is reloaded whatever the dialog returned, so that new cards show up in the
            // grid.
            SqlServer sqlServer = new SqlServer();
            if (!sqlServer.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
            }
            else
            {
                sqlServer.CmdText = "spGet_AllGiftCard";
                Datas = sqlServer.GetTable();

                ShowData();
            }
            
        }
       



    }
}
