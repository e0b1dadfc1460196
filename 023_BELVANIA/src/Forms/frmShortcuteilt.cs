/*
 * Changes one ProductShortcut's quantity. The constructor shows the product name read-only and the
 * current quantity parsed from text. Accept updates that row by its id and sets FlagSyncToServer
 * back to 0, so the change counts as not yet synced.
 */
using System;
using System.Windows.Forms;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    /// <summary>Changes the quantity of a product shortcut (table ProductShortcut).</summary>
    public class frmShortcuteilt : DetailDialog
    {
        private readonly int productShortcutId;
        private readonly TextBox txtProduct = new TextBox();
        private readonly NumericUpDown numQuantity = new NumericUpDown();

        public frmShortcuteilt(int productShortcutId, string productName, string quantity)
        {
            this.Name = "frmShortcuteilt";
            this.Text = Language.Get("ProductShortcut", "Product Shortcut");
            this.productShortcutId = productShortcutId;
            txtProduct.Text = productName;
            txtProduct.ReadOnly = true;
            numQuantity.Minimum = 1;
            numQuantity.Maximum = 9999;
            decimal q;
            // Text that does not parse, or lies outside 1 to 9999, leaves the control at its
            // minimum of 1. For example, "0" shows 1. The range check keeps the Value setter from
            // throwing.
            if (decimal.TryParse(quantity, out q) && q >= 1 && q <= 9999) numQuantity.Value = q;
            AddField("txtProduct", Language.Get("Product", "Product"), txtProduct);
            AddField("numQuantity", Language.Get("Quantity", "Quantity"), numQuantity);
        }

        protected override bool Accept()
        {
            SqlServer sql = new SqlServer();
            // Without a connection nothing is updated and Accept returns false.
            if (!sql.IsConn(DatabaseHelper.GetDatabaseConnectionString())) return false;
            sql.CmdText = "Update [ProductShortcut] Set [Quantity]=@Quantity, [FlagSyncToServer]=0 Where [ProductShortcutID]=@ProductShortcutID";
            sql.Param("@Quantity", (int)numQuantity.Value);
            sql.Param("@ProductShortcutID", productShortcutId);
            // False also when no row has that ProductShortcutID.
            return sql.Execute() > 0;
        }
    }
}
