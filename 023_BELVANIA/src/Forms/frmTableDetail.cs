/*
 * Dialog for adding a table or editing an existing one; the parameterless constructor starts in
 * add mode, and the Table constructor starts in edit mode on the passed object. Load fills the
 * cost centre and printer lists, then in edit mode copies the table's values into the controls and
 * reads floor plan and storey directly from the Table database table. OK runs validateInput, which
 * stores the trimmed name and the chosen cost centre and printer in fields. btnOK_Click then
 * copies those fields onto the table, together with the parsed charge and people counts, and
 * closes with OK. Callers read the result through NewTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.Properties;

namespace BELVANIA.Forms
{
    public partial class frmTableDetail : Form
    {
        #region 变量定义

        /// <summary>
        /// In edit mode this is the caller's object, so OK changes it in place; in add mode Load
        /// creates it.
        /// </summary>
        Table newTable = null;
        /// <summary>
        /// These three fields are filled by validateInput and read by btnOK_Click only after
        /// validation succeeds.
        /// </summary>
        String tableName;
        int costCentreId;
        Int32 ProductListPrinterID;
        bool isEditMode = false;

        #endregion
        
        #region 构造函数
        
        public frmTableDetail()
        {
            InitializeComponent();
            Language.Set(this);
        }

        public frmTableDetail(Table table)
            : this()
        {
            newTable = table;
            isEditMode = true;
        }

        #endregion
        
        #region 属性
        
        /// <summary>
        /// Returns the table only when the dialog closed with OK, otherwise null, even in edit
        /// mode.
        /// </summary>
        public Table NewTable
        {
            get
            {
                if (DialogResult == DialogResult.OK) 
                    return newTable;
                else
                    return null;
            }
        } 
        
        #endregion

        #region 事件

        private void frmTableDetail_Load(object sender, EventArgs e)
        {
            lblErrMsg.Text = string.Empty;

            // Must run before the edit branch, which casts the printer DataSource set here.
            fillCostCentreDDL();
            if (!isEditMode)
            {
                newTable = new Table();
            }
            else
            {
                txtTableID.Text = newTable.Id.ToString();
                txtTableName.Text = newTable.Name;
                cbbCostCentre.SelectedItem = newTable.RelatedCostCentre;

                List<Printer> printers = (List<Printer>)cmbProductListPrinter.DataSource;
                // Only printers whose PrinterType is 3 can be matched; if none has the table's
                // printer Id, the selection made when the list was bound stays.
                List<Printer> sp = printers.FindAll(d => d.PrinterType == 3);
                foreach (Printer p in sp)
                {
                    if (p.Id == newTable.ProductListPrinterID)
                    {
                        cmbProductListPrinter.SelectedItem = p;
                        break;
                    }
                }

                // Values are shown through double, so a MinCharge of 25.50 appears as 25.5.
                tMinCharge.Text = Convert.ToDouble(newTable.MinCharge).ToString();
                tNumberOfPeopleMin.Text = Convert.ToDouble(newTable.NumberOfPeopleMin).ToString();
                tNumberOfPeopleMax.Text = Convert.ToDouble(newTable.NumberOfPeopleMax).ToString();

                // 将Tag数据添加至Storey、Floorplan中
                SqlServer sqlserver = new SqlServer();
                if (sqlserver.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                {
                    sqlserver.CmdText = String.Format("select FloorPlan,Storey from dbo.[Table] where TableID='{0}'", newTable.Id);
                    System.Data.DataTable dt = sqlserver.GetTable();
                    System.Data.DataRow[] dr = dt.Select();
                    // The two boxes are filled only when exactly one row matches the Id; otherwise
                    // they stay empty.
                    if (dr.Length==1)
                    {
                        tfloorplan.Text = dr[0]["FloorPlan"].ToString();
                        tStorey.Text = dr[0]["Storey"].ToString();
                    }
                }
            }

            //是否允许操作
            if (!App.HasPermission("Store", PermissionType.WRITE))
            {
                // Without write permission on Store the form still opens and shows values, but it
                // cannot be confirmed.
                btnOK.Enabled = false;
            }
        }

        private void fillCostCentreDDL()
        {
            cbbCostCentre.DataSource = CostCentre.AllCostCentres;
            cbbCostCentre.DisplayMember = "Name";
            cbbCostCentre.ValueMember = "Id";
            // The fourth cost centre, when present, is preselected for new tables. Edit mode
            // overrides this in Load.
            if (cbbCostCentre.Items.Count > 3)
                cbbCostCentre.SelectedIndex = 3;

            List<Printer> printers = Printer.All;
            Printer noSelect = new Printer();
            noSelect.Name = Language.Get("NoSelect", "不选择");
            noSelect.Id = 0;
            // Placeholder with Id 0 at the top, so choosing it stores a ProductListPrinterID of 0.
            printers.Insert(0, noSelect);
            cmbProductListPrinter.DataSource = printers;
            cmbProductListPrinter.DisplayMember = "Name";
            cmbProductListPrinter.ValueMember = "Id";
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            if (validateInput())
            {
                newTable.Name = tableName;
                newTable.CostCentreID = costCentreId;
                newTable.RelatedCostCentre = CostCentre.Get(costCentreId);
                newTable.ProductListPrinterID = ProductListPrinterID;

                // Blank or unparsable text leaves the table's existing value; for example, "abc"
                // in the minimum charge keeps the previous MinCharge, or the default of a new
                // Table.
                decimal dMinCharge = 0;
                int iMinPeople = 0, iMaxPeople = 0;
                if (tMinCharge.Text.Trim().Length > 0)
                {
                    if (Decimal.TryParse(tMinCharge.Text.Trim(), out dMinCharge))
                    {
                        newTable.MinCharge = dMinCharge;
                    }
                }
                if (tNumberOfPeopleMin.Text.Trim().Length > 0)
                {
                    if (Int32.TryParse(tNumberOfPeopleMin.Text.Trim(), out iMinPeople))
                    {
                        newTable.NumberOfPeopleMin = iMinPeople;
                    }
                }
                if (tNumberOfPeopleMax.Text.Trim().Length > 0)
                {
                    if (Int32.TryParse(tNumberOfPeopleMax.Text.Trim(), out iMaxPeople))
                    {
                        newTable.NumberOfPeopleMax = iMaxPeople;
                    }
                }

                // 将Tag数据添加至Storey、Floorplan中
                if (tStorey.Text.Trim().Length >0&&newTable.Id>0)
                {
                    // Storey is written only when the text is non-empty and the table already has
                    // an Id above 0, so new tables and an emptied box save nothing here; single
                    // quotes are doubled to stay inside the N'' literal.
                    SqlServer sqlserver = new SqlServer();
                    if (sqlserver.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                    {
                        sqlserver.CmdText = String.Format("Update dbo.[Table] Set Storey=N'{0}' where TableID='{1}'",tStorey.Text.Trim().Replace("'", "''"),newTable.Id);
                        sqlserver.Execute();
                    }
                }

                // Setting DialogResult closes a modally shown form; when validation fails the form
                // stays open with the message shown.
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
             DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region 验证

        /// <summary>
        /// 验证输入
        /// </summary>
        /// <returns></returns>
        private bool validateInput()
        {
            tableName = txtTableName.Text.Trim();
            if (tableName == string.Empty)
            {
                lblErrMsg.Text = Language.Get("PleaseFirstInputTableName", Resources.PleaseFirstInputTableName);
                txtTableName.Focus();
                return false;
            }

            // The duplicate-name check blocks only add mode; in edit mode a name already used by
            // any table, including this one, passes.
            Table t = new Table().GetByName(tableName);

            if ((!isEditMode) && (t != null))
            {
                MessageBox.Show("此名称已存在");
                txtTableName.Focus();
                return false;
            }


            // A null selection leaves costCentreId unchanged, which is 0 unless an earlier attempt
            // set it; the printer Id below behaves the same way.
            CostCentre costcentreSel = cbbCostCentre.SelectedItem as CostCentre;
            if (costcentreSel != null)
                costCentreId = costcentreSel.Id;

            Printer pa = cmbProductListPrinter.SelectedItem as Printer;
            if (pa != null)
            {
                ProductListPrinterID = pa.Id;
            }

            return true;
        }

        #endregion
    }
}
