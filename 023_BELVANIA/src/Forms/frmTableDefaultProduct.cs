/*
 * Dialog that manages the default products of one Table. The grid lists the current defaults. The
 * user picks a category, then a product, then either a quantity or the location fee flag, and OK
 * adds or updates that pairing. Each save and each delete writes TableDefaultProduct directly,
 * then has the Table reload its DefaultProduct data and rebuilds the grid from it. The Cancel
 * button deletes the grid's current row and does not close the form. The category handler is
 * attached only after loading, so setup cannot trigger a product query.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using BELVANIA.Data;
using BELVANIA.Business;
namespace BELVANIA.Forms
{
    public partial class frmTableDefaultProduct : Form
    {
        /// <summary>
        /// Public flag set true after a save whose Execute did not throw; deletes leave it
        /// unchanged.
        /// </summary>
        public bool IsChange = false;

        /// <summary>
        /// Table being edited: every query uses its Id, and its DefaultProduct table feeds the
        /// grid.
        /// </summary>
        private Table selectTable = null;
        /// <summary>
        /// Private, so the form can only be built with a Table and selectTable is set before Load
        /// runs.
        /// </summary>
        private frmTableDefaultProduct()
        {
            InitializeComponent();
            Language.Set(this);
        }
        public frmTableDefaultProduct(Table table)
            :this()
        {
            selectTable = table;
            this.Text = table.Name;  
        } 

        private void frmTableDetail_Load(object sender, EventArgs e)
        {
            InitDefaultProduct();
            initCate();
            cmbCate.Text = "";
            // Hooked only now, so the filling and the Text reset above cannot call ShowProdtct;
            // from here on, each category change refills the product list.
            this.cmbCate.SelectedIndexChanged += new System.EventHandler(this.cmbCate_SelectedIndexChanged);         
        }
        private void cmbCate_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowProdtct();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SaveDefaultProduct();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // An empty grid means nothing to delete; DeleteDefaultProduct checks again together
            // with the row's Tag.
            if (dgv.CurrentRow != null)
            {
                DeleteDefaultProduct();
            }
        }

        #region load data
        private void initCate()
        {
            cmbCate.Items.Clear();

            // The combo holds ProductCategory objects, so ShowProdtct can cast SelectedItem back;
            // with no DisplayMember set, their ToString gives the shown text.
            List<ProductCategory> cates = ProductCategory.GetAll(string.Empty);
            foreach (ProductCategory cate in cates)
            {
                cmbCate.Items.Add(cate);
            }
        }

        private void ShowProdtct()
        {
            // With no category selected, the product list is left as it is.
            if (cmbCate.SelectedItem == null)
            {
                return;
            }

            // Cleared before the query, so a failed query, whose exception is swallowed below,
            // leaves the list empty.
            cmbProduct.Items.Clear();

            try
            {
                List<Product> products = new Product().GetActiveProductsByCategoryForIC(cmbCate.SelectedItem as ProductCategory);
                foreach (Product product in products)
                {
                    cmbProduct.Items.Add(product);
                }
            }
            catch { }
        }

        private void InitDefaultProduct()
        { 
            dgv.Rows.Clear();
            // The grid reads ProductName, Quantity and FlagBeLocationFee here;
            // DeleteDefaultProduct later reads TableDefaultProductID from the same rows.
            DataTable dtDefaultProduct = selectTable.DefaultProduct;
            DataRow[] dr = dtDefaultProduct.Select();
            for (int i = 0; i < dr.Length; i++)
            {
                // The fee column shows Language.Get for the key "Table.Product.Default." plus the
                // flag text. For example, flag text True gives key Table.Product.Default.True, and
                // the raw text is passed as the second argument.
                dgv.Rows.Add(dr[i]["ProductName"],dr[i]["Quantity"],Language.Get("Table.Product.Default."+dr[i]["FlagBeLocationFee"].ToString(),dr[i]["FlagBeLocationFee"].ToString()));
                // Keeps the source row on the grid row so a delete can read its key; index i
                // matches because the grid was cleared first.
                dgv.Rows[i].Tag = dr[i];                  
            }
        }
        #endregion

        #region save
        private void chkFee_CheckedChanged(object sender, EventArgs e)
        {
            // When the fee flag is checked, the quantity box is disabled and SaveDefaultProduct
            // stores 0.
            tQty.Enabled = !chkFee.Checked;
        }
                
        private void SaveDefaultProduct()
        {
            // With no product selected, OK does nothing.
            if (cmbProduct.SelectedItem != null)
            {
                int Qty = 0;
                if (!chkFee.Checked)
                {
                    // A non-integer quantity, such as "2.5" or an empty box, focuses the box and
                    // aborts without a message.
                    if (!int.TryParse(tQty.Text, out Qty))
                    {
                        tQty.Focus();
                        return;
                    }
                }

                try
                {
                    Product selectProdcut = cmbProduct.SelectedItem as Product;

                    SqlServer sqlS = new SqlServer();
                    if (!sqlS.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                    {
                        return;
                    }

                    StringBuilder sb = new StringBuilder();
                    // The batch updates when TableID and ProductID already exist and inserts
                    // otherwise, so choosing a product already in the grid overwrites its quantity
                    // and flag instead of adding a second row.
                    sb.AppendLine("if exists(select * from [dbo].[TableDefaultProduct] where TableID=@TableID and ProductID=@ProductID)");
                    sb.AppendLine("begin");
                    sb.AppendLine(" update [dbo].[TableDefaultProduct] set [Quantity]=@Quantity,FlagBeLocationFee=@FlagBeLocationFee where TableID=@TableID and ProductID=@ProductID");
                    sb.AppendLine("end");
                    sb.AppendLine("else");
                    sb.AppendLine("begin");
                    sb.AppendLine(" Insert into [dbo].[TableDefaultProduct] (TableID,ProductID,[Quantity],FlagBeLocationFee) Values(@TableID,@ProductID,@Quantity,@FlagBeLocationFee)");
                    sb.AppendLine("end");
                    sqlS.CmdText = sb.ToString();
                    sqlS.Param("@TableID", selectTable.Id);
                    sqlS.Param("@ProductID", selectProdcut.Id);
                    sqlS.Param("@Quantity", Qty);
                    sqlS.Param("@FlagBeLocationFee", chkFee.Checked);
                                        
                    // The return value is ignored; the reload below shows whatever the database
                    // now holds.
                    sqlS.Execute();
					// The Table's DefaultProduct must be refreshed before InitDefaultProduct reads
					// it, or the grid would show the old rows.
					selectTable.RefeeshDefaultProduct();
                    InitDefaultProduct();
                    IsChange = true;
                }
                catch  {}
            }
        }

        private void DeleteDefaultProduct()
        {
            try
            {
                SqlServer sqlS = new SqlServer();
                if (!sqlS.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                {
                    return;
                }
                // Every row built by InitDefaultProduct carries a Tag, so this only stops a delete
                // when the grid has no current row.
                if (dgv.CurrentRow == null || dgv.CurrentRow.Tag == null)
                {
                    return;
                }
                DataRow dr=(DataRow)dgv.CurrentRow.Tag;
                
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("delete from [dbo].[TableDefaultProduct] where TableDefaultProductID=@TableDefaultProductID");
                sqlS.CmdText = sb.ToString();
                // Deletes by the row's own key, so only that one default is removed.
                sqlS.Param("@TableDefaultProductID", Convert.ToInt32(dr["TableDefaultProductID"]));
                
                sqlS.Execute();
				// The same refresh order as in SaveDefaultProduct keeps the grid in step with the
				// database.
				selectTable.RefeeshDefaultProduct();
                InitDefaultProduct();
            }
            catch { }
        }
       
        #endregion
    }
}
