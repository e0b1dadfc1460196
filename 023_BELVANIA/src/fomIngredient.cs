/*
 * Edits one recipe line in the Receipt table. The constructor loads all materials into a drop-down
 * list. When editing, it selects the row's material on Load and fills in the quantity. Accept
 * checks the entries, then either inserts a line for the row's ProductID or updates the line with
 * the row's ReceiptID. The MaterialID and Quantity parameters are added after that branch because
 * both statements use them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Data;
using BELVANIA.Forms;

namespace BELVANIA
{
    /// <summary>
    /// One line of a product's recipe (table Receipt): the material and its quantity. isNew adds a line to the
    /// product of the given row; otherwise the row is the recipe line edited.
    /// </summary>
    public class fomIngredient : DetailDialog
    {
        private readonly DataRow row;
        private readonly bool isNew;
        private readonly ComboBox cbMaterial = new ComboBox();
        private readonly TextBox txtQuantity = new TextBox();

        public fomIngredient(DataTable products, DataRow row, bool isNew)
        {
            this.Name = "fomIngredient";
            // The title carries the row's ProductName only when a row is given.
            this.Text = Language.Get("Ingredient", "Ingredient") + (row == null ? string.Empty : " - " + row["ProductName"]);
            this.row = row;
            this.isNew = isNew;
            SqlServer sql = new SqlServer();
            sql.IsConn(DatabaseHelper.GetDatabaseConnectionString());
            cbMaterial.DropDownStyle = ComboBoxStyle.DropDownList;
            cbMaterial.DisplayMember = "MaterialName";
            cbMaterial.ValueMember = "MaterialID";
            cbMaterial.DataSource = sql.GetTable("Select [MaterialID],[MaterialName] From [Material] Order By [MaterialName]");
            AddField("cbMaterial", Language.Get("Material", "Material"), cbMaterial);
            AddField("txtQuantity", Language.Get("Quantity", "Quantity"), txtQuantity);
            if (!isNew && row != null)
            {
                // The material is selected in Load, once the bound list holds its items, so the
                // selection takes effect.
                this.Load += delegate { cbMaterial.SelectedValue = row["MaterialID"]; };
                txtQuantity.Text = Convert.ToString(row["Quantity"]);
            }
        }

        protected override bool Accept()
        {
            double quantity;
            // A null row, no material or a quantity that is not a number all get the same message.
            // The quantity is parsed as a double in the current culture.
            if (row == null || cbMaterial.SelectedValue == null || !double.TryParse(txtQuantity.Text.Trim(), out quantity))
            {
                App.Info(Language.Get("InvalidValue", "Invalid value."));
                return false;
            }
            SqlServer sql = new SqlServer();
            if (!sql.IsConn(DatabaseHelper.GetDatabaseConnectionString())) return false;
            // For a new line the row only supplies ProductID; for an edit it must carry ReceiptID.
            if (isNew)
            {
                sql.CmdText = "Insert Into [Receipt]([MaterialID],[ProductID],[Quantity]) Values (@MaterialID,@ProductID,@Quantity)";
                sql.Param("@ProductID", Convert.ToInt32(row["ProductID"]));
            }
            else
            {
                sql.CmdText = "Update [Receipt] Set [MaterialID]=@MaterialID,[Quantity]=@Quantity Where [ReceiptID]=@ReceiptID";
                sql.Param("@ReceiptID", Convert.ToInt32(row["ReceiptID"]));
            }
            sql.Param("@MaterialID", Convert.ToInt32(cbMaterial.SelectedValue));
            sql.Param("@Quantity", quantity);
            // False when no line was inserted or no row has that ReceiptID.
            return sql.Execute() > 0;
        }
    }
}
