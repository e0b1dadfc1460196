/*
 * The constructor makes sure the caller's layout table has every layout column. It then fills a
 * five-column grid with one row per product, taken from the product's matching layout row or from
 * defaults. Find matches layout rows by category when categoryId is positive, and by combo
 * selection otherwise. The constructor and Accept both use Find, so grid row i always belongs to
 * products[i]. Accept commits the grid edit, creates any missing layout rows, and copies page, X,
 * Y and default quantity into them. It changes only the in-memory table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    /// <summary>
    /// Places the items of a combo selection (or of a category inside it) on the POS selection pad: page,
    /// column X, row Y and default quantity per product. The rows are written into the caller's layout table,
    /// which the product saves to ComboSelectionProductDetailLeyout.
    /// </summary>
    public class frmSetProductLayout : DetailDialog
    {
        /// <summary>
        /// Every column a layout row needs here. The constructor adds any of them the caller's
        /// table lacks.
        /// </summary>
        private static readonly string[] LayoutColumns = { "ComboSelectionProductDetailLeyoutID", "ComboSelectionID", "ComboSelectionProductDetailID", "ProductID", "CategoryID", "Page", "X", "Y", "Color", "FlagIsCategory", "DefaultQty" };
        private readonly List<Product> products;
        private readonly DataTable layout;
        private readonly int categoryId;
        private readonly ComboSelection selection;
        private readonly DataTable grid = new DataTable();
        private readonly DataGridView dgvLayout = new DataGridView();

        public frmSetProductLayout(List<Product> products, DataTable layout, int categoryId, ComboSelection selection, int page)
        {
            this.Name = "frmSetProductLayout";
            this.Text = Language.Get("ProductLayout", "Product Layout") + " - " + selection;
            this.products = products;
            this.layout = layout;
            this.categoryId = categoryId;
            this.selection = selection;
            foreach (string c in LayoutColumns)
                if (!layout.Columns.Contains(c)) layout.Columns.Add(c, c == "Color" ? typeof(string) : typeof(int));
            grid.Columns.Add("ProductName", typeof(string));
            grid.Columns.Add("Page", typeof(int));
            grid.Columns.Add("X", typeof(int));
            grid.Columns.Add("Y", typeof(int));
            grid.Columns.Add("DefaultQty", typeof(int));
            int i = 0;
            foreach (Product p in products)
            {
                DataRow row = Find(p);
                // A product without a saved row goes on the given page, filling five columns per
                // row, with quantity 1. For example, index 7 gets X 2, Y 1.
                grid.Rows.Add(p.Name, row == null ? page : ToInt(row["Page"]), row == null ? i % 5 : ToInt(row["X"]), row == null ? i / 5 : ToInt(row["Y"]), row == null ? 1 : ToInt(row["DefaultQty"]));
                i++;
            }
            // Users cannot add or delete rows, so grid rows stay aligned with the products list by
            // index.
            dgvLayout.AllowUserToAddRows = dgvLayout.AllowUserToDeleteRows = false;
            dgvLayout.DataSource = grid;
            // Grid columns are generated at binding time, so the name column is made read-only
            // only after binding completes.
            dgvLayout.DataBindingComplete += delegate { dgvLayout.Columns["ProductName"].ReadOnly = true; };
            AddField("dgvLayout", Language.Get("Product", "Product"), dgvLayout);
        }

        private DataRow Find(Product p)
        {
            // A positive categoryId matches by category and product; otherwise the rows are
            // matched by selection and product.
            string filter = categoryId > 0
                ? string.Format("CategoryID='{0}' and ProductID='{1}'", categoryId, p.Id)
                : string.Format("ComboSelectionID='{0}' and ProductID='{1}'", selection.Id, p.Id);
            DataRow[] rows = layout.Select(filter);
            // When several rows match, only the first is used; null means the product has no
            // placement yet.
            return rows.Length > 0 ? rows[0] : null;
        }

        private static int ToInt(object value)
        {
            // A DBNull cell reads as 0; for example, a saved row without DefaultQty shows quantity
            // 0.
            return value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        protected override bool Accept()
        {
            // EndEdit pushes a cell still being edited into the grid table before its values are
            // copied.
            dgvLayout.EndEdit();
            for (int i = 0; i < products.Count; i++)
            {
                DataRow row = Find(products[i]);
                if (row == null)
                {
                    row = layout.NewRow();
                    row["ComboSelectionID"] = selection.Id;
                    row["ProductID"] = products[i].Id;
                    row["CategoryID"] = categoryId;
                    // A new row gets FlagIsCategory 1 when placed inside a category, 0 for the
                    // selection itself, and an empty colour.
                    row["FlagIsCategory"] = categoryId > 0 ? 1 : 0;
                    row["Color"] = string.Empty;
                    layout.Rows.Add(row);
                }
                // Values are copied as they stand in the grid, so a cleared cell writes DBNull
                // into the layout row.
                row["Page"] = grid.Rows[i]["Page"];
                row["X"] = grid.Rows[i]["X"];
                row["Y"] = grid.Rows[i]["Y"];
                row["DefaultQty"] = grid.Rows[i]["DefaultQty"];
            }
            return true;
        }
    }
}
