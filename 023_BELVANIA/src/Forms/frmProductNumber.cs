/*
 * Loads the ID, name and number of the category's products not flagged deleted into a grid, where
 * only the number can be edited. AcceptChanges after loading marks every row Unchanged, so Accept
 * can find the edited rows by their Modified state. For each edited row, Accept counts other
 * active products with that number and, if there are none, writes the number and clears
 * FlagSyncToServer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    /// <summary>
    /// Renumbers the active products of a category: their numbers are shown in a grid and OK writes the changed
    /// ones to Product.ProductNumber. A number another product already has is refused.
    /// </summary>
    public class frmProductNumber : DetailDialog
    {
        private readonly DataGridView dgvProducts = new DataGridView();
        private readonly DataTable products;

        public frmProductNumber(int categoryId)
        {
            this.Name = "frmProductNumber";
            this.Text = Language.Get("ProductNumber", "Product Number");
            SqlServer sql = new SqlServer();
            sql.IsConn(DatabaseHelper.GetDatabaseConnectionString());
            sql.CmdText = "Select [ProductID],[ProductName],[ProductNumber] From [Product] Where [ProductCategoryID]=@ProductCategoryID And ISNULL([FlagBeDeleted],0)=0 Order By [ProductNumber]";
            sql.Param("@ProductCategoryID", categoryId);
            products = sql.GetTable();
            products.AcceptChanges();
            dgvProducts.AllowUserToAddRows = dgvProducts.AllowUserToDeleteRows = false;
            dgvProducts.DataSource = products;
            AddField("dgvProducts", Language.Get("Product", "Product"), dgvProducts);
            dgvProducts.DataBindingComplete += delegate
            {
                dgvProducts.Columns["ProductID"].Visible = false;
                dgvProducts.Columns["ProductName"].ReadOnly = true;
            };
        }

        protected override bool Accept()
        {
            dgvProducts.EndEdit();
            SqlServer sql = new SqlServer();
            if (!sql.IsConn(DatabaseHelper.GetDatabaseConnectionString())) return false;
            foreach (DataRow row in products.Rows)
            {
                if (row.RowState != DataRowState.Modified) continue;
                // The number is trimmed before it is checked and stored, so " 12 " is saved as
                // "12"; a null cell becomes an empty string.
                string number = Convert.ToString(row["ProductNumber"]).Trim();
                // The check reads the database, not the other grid rows, and earlier rows of this
                // loop are already written. So swapping numbers 1 and 2 between two products is
                // refused, because the row moving to 2 still finds the other product holding 2.
                sql.CmdText = "Select Count(*) From [Product] Where [ProductNumber]=@ProductNumber And [ProductID]<>@ProductID And ISNULL([FlagBeDeleted],0)=0";
                sql.Param("@ProductNumber", number, 50);
                sql.Param("@ProductID", Convert.ToInt32(row["ProductID"]));
                // Prefixing "0" keeps the count text parsable: a count of 2 gives "02" and then 2,
                // and a null result gives "0".
                if (Convert.ToInt32("0" + sql.GetValue()) > 0)
                {
                    App.Info(Language.Get("TheProductNumberAlreadyExists", "The product number already exists.") + " " + number);
                    // Rows handled before this one have already been written when this returns
                    // false.
                    return false;
                }
                sql.CmdText = "Update [Product] Set [ProductNumber]=@ProductNumber, [FlagSyncToServer]=0 Where [ProductID]=@ProductID";
                sql.Param("@ProductNumber", number, 50);
                sql.Param("@ProductID", Convert.ToInt32(row["ProductID"]));
                sql.Execute();
            }
            return true;
        }
    }
}
