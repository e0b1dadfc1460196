/*
 * Lists all materials in a read-only grid and lets the user add new ones one after another. The
 * constructor fills the measure-unit list from MeasureUnit rows that are not deleted and loads the
 * materials. The OK button is relabelled Add and Cancel is relabelled Close. Accept checks the
 * entries, refuses a name Recipe already has, adds the material with Recipe.AddMaterial, clears
 * the name box and reloads the grid. It returns false on every path, so Close is how the dialog
 * ends.
 */
using System.Data;
using System.Windows.Forms;
using BELVANIA.Data;
using BELVANIA.Forms;

namespace BELVANIA
{
    /// <summary>
    /// The drink-recipe materials: the materials so far, and a new one added by name with its measure unit
    /// (Recipe.AddMaterial); a name already used is refused (Recipe.GetMaterialsByName).
    /// </summary>
    public class FrmDrinkRecipe : DetailDialog
    {
        private readonly DataGridView dgvMaterials = new DataGridView();
        private readonly TextBox txtMaterialName = new TextBox();
        private readonly ComboBox cmbMeasureUnit = new ComboBox();
        private readonly CheckBox chkToRecord = new CheckBox();

        public FrmDrinkRecipe()
        {
            this.Name = "FrmDrinkRecipe";
            this.Text = Language.Get("DrinkRecipe", "Drink Recipe");
            dgvMaterials.ReadOnly = true;
            dgvMaterials.AllowUserToAddRows = false;
            cmbMeasureUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbMeasureUnit.DisplayMember = "MeasureUnitName";
            // SelectedValue is therefore the unit id, which Accept converts to int for
            // AddMaterial.
            cmbMeasureUnit.ValueMember = "MeasureUnitID";
            AddField("dgvMaterials", Language.Get("Material", "Material"), dgvMaterials);
            AddField("txtMaterialName", Language.Get("MaterialName", "New Material"), txtMaterialName);
            AddField("cmbMeasureUnit", Language.Get("MeasureUnit", "Measure Unit"), cmbMeasureUnit);
            AddField("chkToRecord", Language.Get("ToRecord", "To Record"), chkToRecord);
            btnOK.Text = Language.Get("Add", "Add");
            btnCancel.Text = Language.Get("Close", "Close");
            SqlServer sql = new SqlServer();
            sql.IsConn(DatabaseHelper.GetDatabaseConnectionString());
            // ISNULL counts a missing deletion flag as not deleted.
            cmbMeasureUnit.DataSource = sql.GetTable("Select [MeasureUnitID],[MeasureUnitName] From [MeasureUnit] Where ISNULL([FlagBeDeleted],0)=0");
            LoadMaterials();
        }

        private void LoadMaterials()
        {
            SqlServer sql = new SqlServer();
            sql.IsConn(DatabaseHelper.GetDatabaseConnectionString());
            // Reloaded after each add so the new material shows, sorted by name.
            dgvMaterials.DataSource = sql.GetTable("Select [MaterialID],[MaterialName],[ToRecord] From [Material] Order By [MaterialName]");
        }

        /// <summary>Adds the material and stays open for the next one.</summary>
        protected override bool Accept()
        {
            string name = txtMaterialName.Text.Trim();
            // A missing measure unit gets the same name message as an empty name.
            if (name.Length == 0 || cmbMeasureUnit.SelectedValue == null)
            {
                App.Info(Language.Get("PleaseInputTheName", "Please input the name."));
                return false;
            }
            // The result's table "tb" is checked; any row means the name is taken.
            if (Recipe.GetMaterialsByName(name).Tables["tb"].Rows.Count > 0)
            {
                App.Info(Language.Get("TheNameAlreadyExists", "The name already exists."));
                return false;
            }
            // The ToRecord check box is passed as the text "1" or "0".
            Recipe.AddMaterial(System.Convert.ToInt32(cmbMeasureUnit.SelectedValue), name, chkToRecord.Checked ? "1" : "0", "0");
            // The name is cleared while the unit and ToRecord choices stay, ready for the next
            // material.
            txtMaterialName.Text = string.Empty;
            LoadMaterials();
            return false;
        }
    }
}
