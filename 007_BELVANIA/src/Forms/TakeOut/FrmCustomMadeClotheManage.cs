/*
 * Shows custom-made clothing measurement records with the customer's name and phone in a grid. The
 * pickup filter is applied in SQL, where cmbPickuped index 1 keeps records whose sales order is in
 * TakeOut with StatusType 4. The sex, body type, material and color filters are applied on the
 * client by hiding rows. init runs the query, fills the grid and grows the four filter lists, and
 * Showfielder then hides rows that fail any filter. Double-clicking a row, or clicking one and
 * pressing the edit button, opens FrmCustomMadeClothe for that record's ID and reloads on OK. The
 * order button builds a take-out sales order around the first open product, named and priced from
 * a new FrmCustomMadeClothe, then links the clothing record to the order item.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Data.SqlClient;
using BELVANIA;
using BELVANIA.Model;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.Forms.POS;


namespace BELVANIA.Forms.TakeOut
{
    public partial class FrmCustomMadeClotheManage : Form
    {
        /// <summary>
        /// The grid is never editable in place, and edit stays disabled until a row carrying a Tag
        /// is clicked.
        /// </summary>
        public FrmCustomMadeClotheManage()
        {
            InitializeComponent();
            Language.Set(this);
            dgv.ReadOnly = true;
            btnEdit.Enabled = false;
        }

        /// <summary>
        /// Reloads the grid from the database and extends the filter lists; it is called on load,
        /// on a pickup-filter change, and after a successful edit or order.
        /// </summary>
        public void init()
        {
            btnEdit.Enabled = false;
            // Rows are cleared first so that loop index i below equals each new row's index in
            // dgv.Rows; AllowUserToAddRows is off, so no extra row shifts that index.
            dgv.Rows.Clear();
            SqlServer ss = new SqlServer(App.ConsoleTerminal.ConnectionString);
            if (ss.IsConn())
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Select [CustomMadeClotheID],a.[Sex],[BodyType],[Material],[Color],[ClotheStyle],[ClotheLength],[ChestCircumference],[FrontCircumference],[BackCircumference],[Shoulder],[SleeveLength],[LowerHem],[PantsStyle],[OutsideLength],[WaistCircumference],[HipCircumference],[LegCircumference],[MidRange],[LegOpenging],[Price],[FinishTime],a.[PickupTime],a.[CreatedDate],b.FirstName+b.LastName FullName,b.Mobile+b.Phone Phone from (");
                sb.AppendLine("SELECT [CustomMadeClotheID],[Sex],[BodyType],[Material],[Color],[ClotheStyle],[ClotheLength],[ChestCircumference],[FrontCircumference],[BackCircumference],[Shoulder],[SleeveLength],[LowerHem],[PantsStyle],[OutsideLength],[WaistCircumference],[HipCircumference],[LegCircumference],[MidRange],[LegOpenging],[Price],[FinishTime],[PickupTime],[CreatedDate],CustomerID");
                sb.AppendLine(" FROM [IntelliConsole].[dbo].[CustomMadeClothes]");
                // Index 1 keeps records whose sales order appears in TakeOut with StatusType 4;
                // index 0, and -1 before any selection, keep all other records.
                if (cmbPickuped.SelectedIndex == 1)
                {
                    sb.AppendLine(" where [SalesorderID]  in (select [SalesorderID] from [ValnoLor].[dbo].TakeOut where StatusType=4)");
                }
                else
                {
                    sb.AppendLine(" where [SalesorderID] not in (select [SalesorderID] from [ValnoLor].[dbo].TakeOut where StatusType=4)");
                } 
                sb.AppendLine(") a ");
                sb.AppendLine("left join [IntelliConsole].[dbo].[Customer] b ");
                sb.AppendLine("on a.CustomerID=b.ID ");
                ss.CmdText = sb.ToString();
                DataTable dt = ss.GetTable();
                DataRow[] dr = dt.Select();
                // With no rows returned, the filter lists keep their current items and the grid
                // stays empty.
                if (dr.Length != 0)
                {
                    // The 所有 entry is added once, and these lists are never cleared, so values
                    // from earlier loads stay selectable after a reload.
                    if (!cmbSex.Items.Contains("所有"))
                        cmbSex.Items.Add("所有");
                    cmbSex.Text = "所有";
                    if (!cmbBodyType.Items.Contains("所有"))
                        cmbBodyType.Items.Add("所有");
                    cmbBodyType.Text = "所有";
                    if (!cmbMatril.Items.Contains("所有"))
                        cmbMatril.Items.Add("所有");
                    cmbMatril.Text = "所有";
                    if (!cmbColor.Items.Contains("所有"))
                        cmbColor.Items.Add("所有");
                    cmbColor.Text = "所有";

                    for (int i = 0; i < dr.Length; i++)
                    {
                        // The query's first column, CustomMadeClotheID, is not displayed, so vs
                        // holds the remaining 25 values in grid-column order; the ID is stored in
                        // the row Tag instead.
                        object[] vs = new object[dt.Columns.Count - 1];

                        for (int j = 1; j < dt.Columns.Count; j++)
                        {
                            // string.Format turns a DBNull into an empty string before Trim.
                            vs[j - 1] = string.Format("{0}", dr[i][j]).Trim();
                        }

                        // Counting from the end of the 25 values: Length-3 (index 22) is
                        // CreatedDate, -4 (21) is PickupTime, -5 (20) is FinishTime, and -6 (19)
                        // is Price, which is stored as a double; the last two are name and phone.
                        vs[vs.Length - 3] = Convert.ToDateTime(vs[vs.Length - 3]).ToString("yyyy-MM-dd HH:mm");
                        vs[vs.Length - 4] = Convert.ToDateTime(vs[vs.Length - 4]).ToString("yyyy-MM-dd HH:mm");
                        vs[vs.Length - 5] = Convert.ToDateTime(vs[vs.Length - 5]).ToString("yyyy-MM-dd HH:mm");
                        vs[vs.Length - 6] = Convert.ToDouble(vs[vs.Length - 6]);
     

                        dgv.Rows.Add(vs);
                        // The Tag holds the record ID that dgv_CellDoubleClick passes to the
                        // editor.
                        dgv.Rows[i].Tag = dr[i]["CustomMadeClotheID"];
                        dgv.Rows[i].Height = 40;

                        // vs[0] to vs[3] are sex, body type, material and color, the same grid
                        // cells 0 to 3 that Showfielder compares.
                        string str = string.Format("{0}",vs[0]);
                        if (!cmbSex.Items.Contains(str)) 
                        {
                            cmbSex.Items.Add(str);
                        }
                        str = string.Format("{0}", vs[1]);
                        if (!cmbBodyType.Items.Contains(str))
                        {
                            cmbBodyType.Items.Add(str);
                        }
                        str = string.Format("{0}", vs[2]);
                        if (!cmbMatril.Items.Contains(str))
                        {
                            cmbMatril.Items.Add(str);
                        }
                        str = string.Format("{0}", vs[3]);
                        if (!cmbColor.Items.Contains(str))
                        {
                            cmbColor.Items.Add(str);
                        }

                    }

                }
            }
            ss.Dispose();
        }

        private void FrmCustomMadeClotheManage_Load(object sender, EventArgs e)
        {
            init();
            // Changing SelectedIndex from -1 to 0 raises cmbPickuped_SelectedIndexChanged, so init
            // runs a second time, now with index 0 selected.
            cmbPickuped.SelectedIndex = 0;
        }

        /// <summary>
        /// Reads the current row instead of e, so it also works when btnEdit_Click passes null
        /// arguments.
        /// </summary>
        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgv.CurrentRow != null && dgv.CurrentRow.Tag != null)
            {
                FrmCustomMadeClothe fcmc = new FrmCustomMadeClothe(Convert.ToInt32(dgv.CurrentRow.Tag));
                if (fcmc.ShowDialog() == DialogResult.OK)
                {
                    init();
                }
            }
        }

        /// <summary>
        /// Each of the four filter lists re-applies all filters to the rows already loaded, without
        /// querying again.
        /// </summary>
        private void cmbSex_SelectedIndexChanged(object sender, EventArgs e)
        {
            Showfielder();
        }

        private void cmbBodyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Showfielder();
        }

        private void cmbMatril_SelectedIndexChanged(object sender, EventArgs e)
        {
            Showfielder();
        }

        private void cmbColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            Showfielder();
        }

        /// <summary>
        /// Every row starts hidden and is shown only if each filter reads 所有 or equals the row's
        /// cell text. For example, picking a material while the other three read 所有 leaves visible
        /// only rows whose third cell equals that material. Edit is disabled because the selected
        /// row may now be hidden.
        /// </summary>
        private void Showfielder()
        {
            btnEdit.Enabled = false;
            string strSex = cmbSex.Text;
            string strBodyType = cmbBodyType.Text;
            string strMatril = cmbMatril.Text;
            string strColor = cmbColor.Text;
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                dgv.Rows[i].Visible = false;
                if (strSex == "所有" || dgv.Rows[i].Cells[0].Value.ToString() == strSex)
                {
                    if (strBodyType == "所有" || dgv.Rows[i].Cells[1].Value.ToString() == strBodyType)
                    {
                        if (strMatril == "所有" || dgv.Rows[i].Cells[2].Value.ToString() == strMatril)
                        {
                            if (strColor == "所有" || dgv.Rows[i].Cells[3].Value.ToString() == strColor)
                            {
                                dgv.Rows[i].Visible = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Edit is enabled only when the clicked current row carries a record ID in its Tag.
        /// </summary>
        private void dgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgv.CurrentRow != null && dgv.CurrentRow.Tag != null)
            {
                btnEdit.Enabled = true;
            }
            else 
            {
                btnEdit.Enabled = false;
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            dgv_CellDoubleClick(null, null);
        }

        /// <summary>
        /// The pickup state is filtered in SQL, so changing it requires a full reload.
        /// </summary>
        private void cmbPickuped_SelectedIndexChanged(object sender, EventArgs e)
        {
            init();
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            Terminal terminal = App.MultipleEngine.GetTakeOutTerminal();
            // Without a take-out terminal, nothing is ordered and no message is shown.
            if (terminal == null) { return; }

            List<Product> products = new List<Product>();

            Product prod = new Product();
            products = prod.GetOpenProducts();

            // At least one open product must exist, because the first one carries the custom
            // garment on the order.
            if (products.Count > 0)
            {
                // Cleared so that only the optional TakeOutUser dialogs can set a customer; their
                // dialog results are ignored, and only App.CurrentDeliveryCustomer is checked
                // afterward.
                App.CurrentDeliveryCustomer = null;
                if (AppConfiguration.GetValue("TakeOutCustomerEnabled", false))
                {//客户管理选项
                    if (AppConfiguration.GetValue("SelectCustomerBeforeOrdering", false))
                    {//开单前选择客户 
                        TakeOutUser frm = new TakeOutUser(Program.FrmMain, false);
                        if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                        }
                        frm.Dispose();
                    }
                }
                
                FrmCustomMadeClothe frmDesignedClothe = new FrmCustomMadeClothe();

                DialogResult dr = frmDesignedClothe.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    // The after-ordering customer prompt is offered only if no customer was chosen
                    // before ordering.
                    if (App.CurrentDeliveryCustomer == null)
                    {
                        if (AppConfiguration.GetValue("TakeOutCustomerEnabled", false))
                        {//客户管理选项
                            if (AppConfiguration.GetValue("SelectCustomerAfterOrdering", false))
                            {//开单后选择客户 
                                TakeOutUser frm = new TakeOutUser(Program.FrmMain, false);
                                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                }
                                frm.Dispose();
                            }
                        }
                    }

                    if (App.CurrentDeliveryCustomer == null)
                    {
                        // Falls back to the non-delivery customer, so CustomerID is always set on
                        // the take-out below.
                        App.CurrentDeliveryCustomer = new BELVANIA.Business.Customer().NonDeliveryCustomer;
                    }

                    App.CurrentTable = new Business.Table();

                    App.POS pos = App.AppPos;
                    TakeOutBusiness multipleEngine = new TakeOutBusiness();
                    multipleEngine.ConnectString = terminal.TerminalNumber;
                    TakeOutModel takeout = multipleEngine.GetTicketNumber(1, 1);
                    takeout.TerminalNumber = terminal.TerminalNumber;
                    // The ticket number also serves as the table Id that SalesOrderCreate
                    // receives.
                    App.CurrentTable.Id = takeout.TicketNumber;
                    App.CurrentTakeOut = takeout;

                    SalesOrder salesorder = pos.SalesOrderCreate(App.CurrentTable);
                    takeout.SalesOrderID = salesorder.Id;

                    if (App.CurrentDeliveryCustomer != null)
                        takeout.CustomerID = App.CurrentDeliveryCustomer.ID;

                    // The first open product is reused: its ImageID, name and price are taken from
                    // the design form, and it is ordered at quantity one.
                    prod = products[0];
                    prod.ImageID = frmDesignedClothe.ID();
                    prod.Name = frmDesignedClothe.GetProductName();
                    prod.SetPrice(frmDesignedClothe.GetPrice());

                    pos.OrderProduct(ref salesorder, prod, decimal.One);
                    pos.SalesOrderSave(salesorder);
                    // The order is saved before the take-out update, so the take-out record stores
                    // the sales order ID and customer just assigned.
                    App.MultipleEngine.TakeOutUpdate(takeout);

                    //将CustomMadeClothes的外卖ID更新
                    if (salesorder != null && salesorder.Items.Count > 0)
                    {
                        // Only open-product items with a positive CustomMadeClotheID are linked.
                        // Each one opens its own connection and writes the order ID, item GUID and
                        // customer, and resets FlagSyncToServer to 0.
                        foreach (SalesOrderItem item in salesorder.Items)
                        {
                            if (item.RelatedProduct.FlagOpenItem && item.CustomMadeClotheID > 0)
                            {
                                BELVANIA.Data.SqlServer ss = new BELVANIA.Data.SqlServer(App.ConsoleTerminal.ConnectionString);
                                if (ss.IsConn())
                                {
                                    ss.CmdText = "Update dbo.[CustomMadeClothes] set  [FlagSyncToServer]=0 ,[SalesOrderID]=@SalesOrderID,[SalesOrderItemID]=@SalesOrderItemID,[CustomerID]=@CustomerID where CustomMadeClotheID=@CustomMadeClotheID";
                                    ss.Param("@SalesOrderID", salesorder.Id, SqlServer.DbType.Char, 30);
                                    ss.Param("@SalesOrderItemID", item.GUID);
                                    ss.Param("@CustomerID", salesorder.CustomerID);
                                    ss.Param("@CustomMadeClotheID", item.CustomMadeClotheID);
                                    ss.Execute();
                                }
                                ss.Dispose();
                            }
                        }
                    }


                    // Reloads so the grid reflects the new order under the current pickup filter.
                    init();//更新
                }
                // The design form is disposed whether it returned OK or not.
                frmDesignedClothe.Dispose();
            }
            else
            {
                // Shown when no open product exists to carry the custom garment.
                App.POSInfo("未创建有定做衣服的定做产品!");
            }
        }

    }
}
