/*
 * Windows form for recipe upkeep, with three areas: a tree of product categories and products, the
 * recipe lines (material and quantity) of the selected product in dgv, and the full material list
 * in dgv_material. Load fills the tree and the material grid. Selecting a product node loads its
 * Receipt rows, and clicking a recipe row enables edit and delete. Each product node and grid row
 * keeps its source DataRow in Tag, and tv.Tag holds the whole product table for the fomIngredient
 * dialog. After a dialog returns OK or a delete runs, the affected grid is reloaded, each query
 * through a new SqlServer instance checked first with IsConn.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Data;

namespace BELVANIA
{
    public partial class frmRecipecheck : System.Windows.Forms.Form
    {
        public frmRecipecheck()
        {
            InitializeComponent();
            Language.Set(this);
        }
        /// <summary>
        /// Edit and delete stay off until a recipe row is clicked; the tree and grid handlers are
        /// attached here, after both lists are filled.
        /// </summary>
        private void frmRecipecheck_Load(object sender, EventArgs e)
        {
            InitProduct();
            InitMaterial();
            buttonDel.Enabled = false;
            buttonEdit.Enabled = false;
            tv.AfterSelect += new TreeViewEventHandler(tv_AfterSelect);
            dgv.Click += new EventHandler(dgv_Click);
        }
        /// <summary>
        /// Builds the tree from one query of every product joined to its category, so the inner
        /// join leaves out categories with no products. _list holds category IDs already seen, so
        /// each category gets one top-level node, in order of first appearance, holding all its
        /// products. Example: rows (1, A), (2, B), (1, C) give node 1 with A and C, then node 2
        /// with B. Category nodes get no Tag, which tv_AfterSelect uses to tell them from product
        /// nodes.
        /// </summary>
        private void InitProduct()
        {
            SqlServer _sql = new SqlServer();
            if (_sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                StringBuilder _strSQL = new StringBuilder();
                _strSQL.AppendLine("select p.ProductCategoryID,c.ProductCategoryName, p.ProductID,p.ProductName ");
                _strSQL.AppendLine("from dbo.Product p ");
                _strSQL.AppendLine("inner join dbo.ProductCategory c on p.ProductCategoryID=c.ProductCategoryID ");

                _sql.CmdText = _strSQL.ToString();
                DataTable _dt = _sql.GetTable();
                tv.Nodes.Clear();
                DataRow[] _listRow = _dt.Select();
                // The whole product table rides on tv.Tag and is handed to fomIngredient by the
                // new and edit buttons.
                tv.Tag = _dt;

                List<int> _list = new List<int>();
                for (int i = 0; i < _listRow.Length; i++)
                {

                    int _ID = Convert.ToInt32(_listRow[i]["ProductCategoryID"]);
                    if (!_list.Contains(_ID))
                    {
                        _list.Add(_ID);
                        TreeNode tn = new TreeNode(_listRow[i]["ProductCategoryName"].ToString());
                        tv.Nodes.Add(tn);
                        CreateChildTree(tn, _dt.Select(string.Format("ProductCategoryID='{0}'", _ID)));
                    }
                }
            }
        }
        /// <summary>
        /// Reloads the material grid. Each flag column is shown through Language.Get with a key
        /// such as ToRecord.&lt;value&gt; or UsedForSummary.&lt;value&gt;, and the raw value is
        /// passed as the second argument. If the IsConn check fails the old rows stay, since
        /// Rows.Clear runs only inside the check.
        /// </summary>
        private void InitMaterial()
        {
            SqlServer _sql = new SqlServer();
            if (_sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                dgv_material.Rows.Clear();
                StringBuilder _strSQL = new StringBuilder();
                _strSQL.AppendLine("select MaterialID,MaterialName,ToRecord,UsedForFishSummary,UsedForChipsSummary from dbo.Material ");

                _sql.CmdText = _strSQL.ToString();
                DataTable _dt = _sql.GetTable();

                DataRow[] _listRow = _dt.Select();
                for (int i = 0; i < _listRow.Length; i++)
                {
                    dgv_material.Rows.Add(new object[] {  _listRow[i]["MaterialName"],Language.Get(string.Format("ToRecord.{0}",_listRow[i]["ToRecord"]),_listRow[i]["ToRecord"].ToString()),
                                                                         Language.Get(string.Format("UsedForSummary.{0}",_listRow[i]["UsedForFishSummary"]),_listRow[i]["UsedForFishSummary"].ToString()),
                                                                         Language.Get(string.Format("UsedForSummary.{0}",_listRow[i]["UsedForChipsSummary"]),_listRow[i]["UsedForChipsSummary"].ToString())});
                    // Rows[i] matches row i because the grid was just cleared and the designer
                    // turns off the user's new-row line; edit and delete read the material back
                    // from this Tag.
                    dgv_material.Rows[i].Tag = _listRow[i];
                }
            }
        }
        /// <summary>
        /// Loads one product's recipe lines into dgv and returns at once on null. Only
        /// Product["ProductID"] is read, so a product row from the tree and a recipe row from dgv
        /// both work as the argument. Edit and delete go off first because the selection is about
        /// to be replaced. The inner joins leave out lines whose product or material row is
        /// missing.
        /// </summary>
        private void ShowData(DataRow Product)
        {
            if (Product == null) return;

            buttonDel.Enabled = false;
            buttonEdit.Enabled = false;

            SqlServer _sql = new SqlServer();
            if (_sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                StringBuilder _strSQL = new StringBuilder();
                _strSQL.AppendLine("select r.ReceiptID, r.ProductID,r.MaterialID,p.ProductName,m.MaterialName,r.Quantity ");
                _strSQL.AppendLine("from dbo.Receipt r ");
                _strSQL.AppendLine("inner join dbo.Product p on p.ProductID=r.ProductID ");
                _strSQL.AppendLine("inner join dbo.Material m on m.MaterialID=r.MaterialID ");
                _strSQL.AppendLine("Where p.ProductID=@ProductID ");

                _sql.CmdText = _strSQL.ToString();
                _sql.Param("@ProductID", Convert.ToInt32(Product["ProductID"]));
                DataTable _dt = _sql.GetTable();
                dgv.Rows.Clear();
                DataRow[] _listRow = _dt.Select();
                for (int i = 0; i < _listRow.Length; i++)
                {
                    dgv.Rows.Add(new object[] {  _listRow[i]["ProductName"],_listRow[i]["MaterialName"],_listRow[i]["Quantity"]});
                    dgv.Rows[i].Tag = _listRow[i];
                }
            }
        }
        public void CreateChildTree(TreeNode parentNode, DataRow[] Rows)
        {
            for (int i = 0; i < Rows.Length; i++)
            {
                TreeNode subNode = new TreeNode(Rows[i]["ProductName"].ToString());
                subNode.Tag = Rows[i];
                parentNode.Nodes.Add(subNode);
            }
        }
        /// <summary>
        /// A product node carries its DataRow in Tag and loads its recipe; a category node has no
        /// Tag and turns all three recipe buttons off.
        /// </summary>
        public void tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag != null)
            {
                buttonnew.Enabled = true;
                ShowData((DataRow)e.Node.Tag);                
            }
            else
            {
                buttonnew.Enabled = false;
                buttonDel.Enabled = false;
                buttonEdit.Enabled = false;
            }
        }
        private void dgv_Click(object sender, EventArgs e)
        {
            if (dgv.CurrentRow != null && dgv.CurrentRow.Tag != null)
            {
                buttonEdit.Enabled = true;
                buttonDel.Enabled = true;
            }
            else
            {
                buttonDel.Enabled = false;
                buttonEdit.Enabled = false;
            }
        }
        /// <summary>
        /// With no node selected, SelectedNode is null and the cast throws, so the catch leaves
        /// _Product null, as a category node would. The dialog still opens, and ShowData(null)
        /// afterwards does nothing. The same dialog gets true here and false from buttonEdit_Click.
        /// </summary>
        private void buttonnew_Click(object sender, EventArgs e)
        {
            DataRow _Product = null;
            try
            {
                _Product = (DataRow)tv.SelectedNode.Tag;
            }
            catch { }
            fomIngredient frm = new fomIngredient((DataTable)tv.Tag,_Product, true);
            if(frm.ShowDialog () ==DialogResult .OK )
            {
                ShowData(_Product);
            }
        }
        #region EditData--edit
        /// <summary>
        /// Passes the recipe row from dgv rather than a product row; on OK its ProductID reloads
        /// the grid.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (dgv.CurrentRow != null && dgv.CurrentRow.Tag != null)
            {
                DataRow _Product = (DataRow)dgv.CurrentRow.Tag;
                fomIngredient frm = new fomIngredient((DataTable)tv.Tag, _Product,false);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    ShowData(_Product);
                }
            }
        }
        #endregion

        /// <summary>
        /// After the delete, CurrentRow.Tag still holds the removed row in memory, and its
        /// ProductID reloads that product's lines.
        /// </summary>
        private void buttonDel_Click(object sender, EventArgs e)
        {
            if (dgv.CurrentRow != null && dgv.CurrentRow.Tag != null)
            {
                if (Del())
                {
                    ShowData((DataRow)dgv.CurrentRow.Tag);
                }
            }
        }

        /// <summary>
        /// Deletes the selected recipe line by ReceiptID and returns true only when a row was
        /// removed; a failed connection check also gives false. Callers must make sure
        /// dgv.CurrentRow is set.
        /// </summary>
        private bool Del()
        {
            bool _isSuccess = false;

            SqlServer _sql = new SqlServer();
            if (_sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                DataRow _dr = (DataRow)dgv.CurrentRow.Tag;
                
                StringBuilder _strSQL = new StringBuilder();
                _strSQL.AppendLine("Delete From dbo.Receipt ");
                _strSQL.AppendLine("Where ReceiptID=@ReceiptID ");

                _sql.CmdText = _strSQL.ToString();
                _sql.Param("@ReceiptID", Convert.ToInt32(_dr["ReceiptID"]));
                _isSuccess = (_sql.Execute() > 0);
            }
            return _isSuccess;

        }

        private void BtnMaterial_New_Click(object sender, EventArgs e)
        {
            frmMaterialDetail frm = new frmMaterialDetail();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                InitMaterial();
            }
        }

        private void BtnMaterial_Edit_Click(object sender, EventArgs e)
        {
            if (dgv_material.CurrentRow != null && dgv_material.CurrentRow.Tag != null)
            {
                DataRow _Product = (DataRow)dgv_material.CurrentRow.Tag;
                frmMaterialDetail frm = new frmMaterialDetail(_Product);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    InitMaterial();
                }
            }
        }

        /// <summary>
        /// Deletes the selected material without a prompt. The result of Execute is not read and
        /// the material grid is reloaded either way, while the recipe grid is left as it was.
        /// </summary>
        private void BtnMaterial_Delete_Click(object sender, EventArgs e)
        {
            if (dgv_material.CurrentRow != null && dgv_material.CurrentRow.Tag != null)
            {
                SqlServer _sql = new SqlServer();
                if (_sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                {
                    DataRow _dr = (DataRow)dgv_material.CurrentRow.Tag;

                    StringBuilder _strSQL = new StringBuilder();
                    _strSQL.AppendLine("Delete From dbo.Material ");
                    _strSQL.AppendLine("Where MaterialID=@MaterialID ");

                    _sql.CmdText = _strSQL.ToString();
                    _sql.Param("@MaterialID", Convert.ToInt32(_dr["MaterialID"]));
                    _sql.Execute();
                    InitMaterial();
                }
            }
        }

    }
}
