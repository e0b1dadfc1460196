/*
 * Builds an in-memory DataTable with one decimal column per price type, fills it from a join of
 * products with their every-day prices, and binds it to a grid for editing. priceTypes maps each
 * column name back to its ProductPriceTypeID: the load fills cells through it, and Accept uses it
 * to turn changed cells back into ProductPrice rows. Calling AcceptChanges after loading is what
 * lets Accept find the edited rows by their Modified state and compare each cell with its original
 * value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    /// <summary>
    /// The prices of every price type for the products of a category (all products without a category), one
    /// row a product and one column a price type; OK writes the changed prices (every day, DayID 0) to
    /// ProductPrice, updating the product's price of that type or adding it.
    /// </summary>
    public class frmMorePrice : DetailDialog
    {
        private readonly DataGridView dgvPrices = new DataGridView();
        /// <summary>
        /// Columns are ProductID, ProductName, then one nullable decimal column per price type,
        /// named after the type.
        /// </summary>
        private readonly DataTable prices = new DataTable();
        /// <summary>
        /// Maps a price type's name to its ID; the keys are the same strings as the price column
        /// names.
        /// </summary>
        private readonly Dictionary<string, int> priceTypes = new Dictionary<string, int>();

        public frmMorePrice(ProductCategory category)
        {
            this.Name = "frmMorePrice";
            this.Text = Language.Get("MorePrice", "More Prices");
            SqlServer sql = new SqlServer();
            sql.IsConn(DatabaseHelper.GetDatabaseConnectionString());
            prices.Columns.Add("ProductID", typeof(int));
            prices.Columns.Add("ProductName", typeof(string));
            foreach (DataRow t in sql.GetTable("Select [ProductPriceTypeID],[ProductPriceTypeName] From [ProductPriceTypes] Order By [ProductPriceTypeID]").Rows)
            {
                string name = Convert.ToString(t["ProductPriceTypeName"]);
                // Skips a type whose name is already a column, so of two types sharing a name only
                // the lower ID gets a column. A type named ProductID or ProductName is skipped the
                // same way.
                if (prices.Columns.Contains(name)) continue;
                priceTypes[name] = Convert.ToInt32(t["ProductPriceTypeID"]);
                prices.Columns.Add(name, typeof(decimal));
            }
            // The left join keeps products that have no price yet and returns one row per price,
            // so a product with three prices comes back three times. The DayID and deletion
            // filters on prices sit in the On clause, so they do not drop the product itself.
            sql.CmdText = "Select p.[ProductID],p.[ProductName],pp.[ProductPriceTypeID],pp.[Price] From [Product] p Left Join [ProductPrice] pp On pp.[ProductID]=p.[ProductID] And ISNULL(pp.[FlagBeDeleted],0)=0 And ISNULL(pp.[DayID],0)=0"
                + " Where ISNULL(p.[FlagBeDeleted],0)=0" + (category == null ? string.Empty : " And p.[ProductCategoryID]=@ProductCategoryID") + " Order By p.[ProductNumber]";
            if (category != null) sql.Param("@ProductCategoryID", category.Id);
            // Merges those repeated rows: a product's first row creates its table row, and later
            // ones only fill more price cells.
            Dictionary<int, DataRow> byProduct = new Dictionary<int, DataRow>();
            foreach (DataRow r in sql.GetTable().Rows)
            {
                int id = Convert.ToInt32(r["ProductID"]);
                DataRow row;
                if (!byProduct.TryGetValue(id, out row))
                {
                    row = prices.NewRow();
                    row["ProductID"] = id;
                    row["ProductName"] = r["ProductName"];
                    prices.Rows.Add(row);
                    byProduct[id] = row;
                }
                // A product with no price has a null type ID and gets no cell filled; a price
                // whose type has no column finds no match and is dropped.
                foreach (KeyValuePair<string, int> t in priceTypes)
                    if (r["ProductPriceTypeID"] != DBNull.Value && Convert.ToInt32(r["ProductPriceTypeID"]) == t.Value)
                        row[t.Key] = r["Price"];
            }
            // Marks every loaded row Unchanged, so only the rows edited in the grid become
            // Modified.
            prices.AcceptChanges();
            dgvPrices.AllowUserToAddRows = dgvPrices.AllowUserToDeleteRows = false;
            dgvPrices.DataSource = prices;
            AddField("dgvPrices", Language.Get("Price", "Price"), dgvPrices);
            dgvPrices.Width = 600;
            this.Width = 780;
            // Hiding the ID column and locking the name column run when binding completes, after
            // the grid has built its columns.
            dgvPrices.DataBindingComplete += delegate
            {
                dgvPrices.Columns["ProductID"].Visible = false;
                dgvPrices.Columns["ProductName"].ReadOnly = true;
            };
        }

        protected override bool Accept()
        {
            // Commits the cell still being edited, so its value reaches the table before the row
            // states are read.
            dgvPrices.EndEdit();
            SqlServer sql = new SqlServer();
            if (!sql.IsConn(DatabaseHelper.GetDatabaseConnectionString())) return false;
            foreach (DataRow row in prices.Rows)
            {
                // Rows that were never edited are left alone.
                if (row.RowState != DataRowState.Modified) continue;
                foreach (KeyValuePair<string, int> t in priceTypes)
                {
                    // A cleared cell is skipped rather than deleting the stored price, and a cell
                    // equal to its loaded value is not written. For example, 3.50 changed to 3.75
                    // and back again is skipped even though its row is Modified.
                    if (row[t.Key] == DBNull.Value || row[t.Key].Equals(row[t.Key, DataRowVersion.Original])) continue;
                    // FlagSyncToServer is reset to 0 on every write here, by the update and the
                    // insert alike.
                    sql.CmdText = "Update [ProductPrice] Set [Price]=@Price, [FlagSyncToServer]=0 Where [ProductID]=@ProductID And [ProductPriceTypeID]=@ProductPriceTypeID And ISNULL([FlagBeDeleted],0)=0 And ISNULL([DayID],0)=0";
                    sql.Param("@Price", (decimal)row[t.Key]);
                    sql.Param("@ProductID", (int)row["ProductID"]);
                    sql.Param("@ProductPriceTypeID", t.Value);
                    // If the update changed a row, the price already existed and the insert is
                    // skipped. Zero rows means the product had no every-day price of that type, so
                    // one is added with DayID 0.
                    if (sql.Execute() > 0) continue;
                    sql.CmdText = "Insert Into [ProductPrice]([ProductID],[DayID],[Price],[ProductPriceTypeID],[FlagBeDeleted],[FlagSyncToServer]) Values (@ProductID,0,@Price,@ProductPriceTypeID,0,0)";
                    sql.Param("@Price", (decimal)row[t.Key]);
                    sql.Param("@ProductID", (int)row["ProductID"]);
                    sql.Param("@ProductPriceTypeID", t.Value);
                    sql.Execute();
                }
            }
            return true;
        }
    }
}
