/*
 * Shows the product name read-only and a quantity from 1 to 9999. On OK it inserts one
 * ProductShortcut row linking productId to associatedProductId, with the deletion and sync flags
 * both 0. Accept reports failure when the connection cannot be opened or no row is written.
 */
using System.Windows.Forms;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    /// <summary>Adds a shortcut of a product: the associated product and how many of it (table ProductShortcut).</summary>
    public class frmShortcutDetail : DetailDialog
    {
        /// <summary>
        /// Both ids come from the caller and are written unchanged; the dialog does not look them
        /// up.
        /// </summary>
        private readonly int productId;
        private readonly int associatedProductId;
        private readonly TextBox txtProduct = new TextBox();
        private readonly NumericUpDown numQuantity = new NumericUpDown();

        public frmShortcutDetail(int productId, int associatedProductId, string productName)
        {
            this.Name = "frmShortcutDetail";
            this.Text = Language.Get("ProductShortcut", "Product Shortcut");
            this.productId = productId;
            this.associatedProductId = associatedProductId;
            txtProduct.Text = productName;
            txtProduct.ReadOnly = true;
            // With no decimal places set, the control holds whole numbers only, so the int cast in
            // Accept loses nothing.
            numQuantity.Minimum = 1;
            numQuantity.Maximum = 9999;
            AddField("txtProduct", Language.Get("Product", "Product"), txtProduct);
            AddField("numQuantity", Language.Get("Quantity", "Quantity"), numQuantity);
        }

        protected override bool Accept()
        {
            SqlServer sql = new SqlServer();
            // No connection means no insert and a false result.
            if (!sql.IsConn(DatabaseHelper.GetDatabaseConnectionString())) return false;
            // FlagSyncToServer 0 marks the new row as not yet sent to the server.
            sql.CmdText = "Insert Into [ProductShortcut]([ProductID],[AssociatedProductID],[Quantity],[FlagBeDeleted],[FlagSyncToServer]) Values (@ProductID,@AssociatedProductID,@Quantity,0,0)";
            sql.Param("@ProductID", productId);
            sql.Param("@AssociatedProductID", associatedProductId);
            sql.Param("@Quantity", (int)numQuantity.Value);
            // True only when the insert affected at least one row.
            return sql.Execute() > 0;
        }
    }
}
