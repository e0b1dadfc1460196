/*
 * Dialog that edits one unit-conversion record for a material: a case unit with its quantity in
 * inventory units, an inventory unit with its quantity in recipe units, a UPC code and a yield
 * percentage. The caller passes a DataRow and a flag saying whether the record is new. On Load,
 * init loads the material's existing conversions and binds three unit lists, and for an existing
 * record it fills the fields from the row. Picking an inventory unit looks for a matching
 * inventory-to-recipe conversion among those loaded. OK checks the input, Save sends an ADD or
 * EDIT through the business layer and writes the saved values back into the caller's row, and the
 * dialog closes with OK only when Save succeeds.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using BELVANIA;

namespace IMS.InventoryWin.Material
{
    public partial class FrmUnitConversion : Form
    {
        /// <summary>
        /// Caller's row: read by init and the inventory-unit handler, and overwritten by Save, so
        /// the caller sees the saved values in it.
        /// </summary>
        private DataRow _DataRow = null;
        private Utility.Entity.TableSystemConstants _systemConstants = Utility.Entity.TableSystemConstants._InitializeTableSystemConstants();
        /// <summary>
        /// Controls the prefill in init, the duplicate-case check, the locking of recipe fields and
        /// the ADD/EDIT choice in Save.
        /// </summary>
        private bool _IsNew = false;
        /// <summary>
        /// Existing conversions for this material. It starts as an empty table with no columns, so
        /// if the retrieval in init throws, the later Select calls throw too and their catch blocks
        /// take over.
        /// </summary>
        private DataTable _DTUnitConversion = new DataTable();

        /// <summary>
        /// Replaces the field's default constants with the caller's and sets their _ClassName
        /// before any business call uses them.
        /// </summary>
        public FrmUnitConversion(Utility.Entity.TableSystemConstants _systemConstants,DataRow Row,bool IsNew)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            this._systemConstants = _systemConstants;
            this._systemConstants._ClassName = "EntryMaterialData";
            _DataRow = Row;
            _IsNew = IsNew;
        }

        private void FrmUnitConversion_Load(object sender, EventArgs e)
        {
            init();
        }

        private void init()
        {
           // This conversion sits outside the try, so a missing or non-numeric MaterialDataID
           // stops init here.
           int  MaterialID=Convert.ToInt32(_DataRow["MaterialDataID"]);
            try
            {
                _DTUnitConversion = InventoryBusiness.EntryMaterialData._RetrieveAllMaterialByMaterialID(MaterialID, _systemConstants);
            }
            catch
            {
            }
            // Each list holds only the units of one type, shown by englishName with
            // codeMaterialUnitID as the value that Save reads.
            cmbCaseUnit.DataSource = InventoryBusiness.EntryMaterialData._RetrieveAllMaterialUnit(this._systemConstants, (int)InventoryWin.Material.MaterialUnit.CaseUnitType);
            cmbCaseUnit.DisplayMember = "englishName";
            cmbCaseUnit.ValueMember = "codeMaterialUnitID";
            cmbInventoryUint.DataSource = InventoryBusiness.EntryMaterialData._RetrieveAllMaterialUnit(this._systemConstants, (int)InventoryWin.Material.MaterialUnit.InventoryUnitType);
            cmbInventoryUint.DisplayMember = "englishName";
            cmbInventoryUint.ValueMember = "codeMaterialUnitID";
            cmbRecipeUnit.DataSource = InventoryBusiness.EntryMaterialData._RetrieveAllMaterialUnit(this._systemConstants, (int)InventoryWin.Material.MaterialUnit.RecipeUnitType);
            cmbRecipeUnit.DisplayMember = "englishName";
            cmbRecipeUnit.ValueMember = "codeMaterialUnitID";
            lblMaterialName.Text = Convert.ToString(_DataRow["materialName"]);
            if (!_IsNew)
            {
                tUPCCode.Text = Convert.ToString(_DataRow["UPCCode"]);
                tQtyCaseToInventory.Text = Convert.ToString(_DataRow["QtyCaseToInventory"]);
                tQtyInventoryToRecipe.Text = Convert.ToString(_DataRow["QtyInventoryToRecipe"]);
                tYield.Text = Convert.ToString(_DataRow["Yield"]);
                // Adding "" turns a DBNull column into an empty string, so the Length tests below
                // treat a missing name as no selection.
                String CountingUnit = Convert.ToString(_DataRow["CaseName"] + "");
                String InventoryUnitName = Convert.ToString(_DataRow["InventoryUnitName"] + "");
                String RecipeUnitName = Convert.ToString(_DataRow["RecipeUnitName"] + "");

                if (CountingUnit.Length > 0)
                {
                    // On a DropDownList combo, setting Text selects the item whose displayed
                    // englishName matches.
                    cmbCaseUnit.Text = CountingUnit;
                }
                else
                {
                    cmbCaseUnit.Text = "";
                }
                if (InventoryUnitName.Length > 0)
                {
                    cmbInventoryUint.Text = InventoryUnitName;
                }
                else
                {
                    cmbInventoryUint.Text = "";
                }
                if (RecipeUnitName.Length > 0)
                {
                    cmbRecipeUnit.Text = RecipeUnitName;
                }
                else
                {
                    cmbRecipeUnit.Text = "";
                }
            }
        }


        private void btnok_Click(object sender, EventArgs e)
        {
          
            String UPCCode = tUPCCode.Text.Trim();
            // A null SelectedValue means a list has no selection, for example after init cleared
            // it for a row with no unit name.
            if (cmbCaseUnit.SelectedValue == null || cmbInventoryUint.SelectedValue == null || cmbRecipeUnit.SelectedValue == null)
            {
                MessageBox.Show(Language.Get("PleaseSelectAUnit", "Please select a unit."));
                return;
            }
            String CaseUnitID=cmbCaseUnit.SelectedValue.ToString();
            String QtyCaseToInventory = tQtyCaseToInventory.Text.Trim();
            String QtyInventoryToRecipe = tQtyInventoryToRecipe.Text.Trim();
            String InventoryUnitID = cmbInventoryUint.SelectedValue.ToString();
            String RecipeUnitID = cmbRecipeUnit.SelectedValue.ToString();
            String InventoryUnitName = cmbInventoryUint.Text.ToString();
            String RecipeUnitName = cmbRecipeUnit.Text.ToString();
            String Yield = tYield.Text.Trim();
            // These two checks return without any message, which leaves the dialog open with no
            // feedback.
            if (QtyCaseToInventory.Length > 0)
            {
                if (InventoryUnitID.Length == 0)
                    return;
            }
            if (QtyInventoryToRecipe.Length == 0)
            {
                if (RecipeUnitID.Length == 0)
                    return;
            }

            // A new entry may not reuse the case unit the caller's row already holds; the match
            // ignores case.
            if (_IsNew && CaseUnitID.Equals(Convert.ToString(_DataRow["CaseUnitID"]), StringComparison.CurrentCultureIgnoreCase))
            {
                MessageBox.Show(Language.Get("TheCaseUnitEXISTS","The Case Unit is exists."));
                return;
            }
            if (!Save())
            {
                return;
            }     
            // Setting DialogResult closes a form shown with ShowDialog; a failed Save leaves it
            // open.
            this.DialogResult = DialogResult.OK;
           
        }

        /// <summary>
        /// Builds the entity from the controls, saves it, then mirrors the values into _DataRow;
        /// returns false only on a validation or save error.
        /// </summary>
        private bool Save()
        {
            IMS.InventoryEntity.InventoryUnitConversion _InventoryUnitConversion = new IMS.InventoryEntity.InventoryUnitConversion();
            if (_IsNew)
            {
                _InventoryUnitConversion.InventoryUnitConversionID = 0;
            }
            else
            {
                // Prefixing "0" turns an empty or DBNull value into 0 and leaves digits intact: ""
                // gives "0" and 0, "15" gives "015" and 15.
                _InventoryUnitConversion.InventoryUnitConversionID = Convert.ToInt32("0" + _DataRow["InventoryUnitConversionID"]);
            }
            String UPCCode = tUPCCode.Text.Trim();
            String CaseUnitID = cmbCaseUnit.SelectedValue.ToString();
            String QtyCaseToInventory = tQtyCaseToInventory.Text.Trim();
            String QtyInventoryToRecipe = tQtyInventoryToRecipe.Text.Trim();
            String InventoryUnitID = cmbInventoryUint.SelectedValue.ToString();
            String RecipeUnitID = cmbRecipeUnit.SelectedValue.ToString();
            String InventoryUnitName = cmbInventoryUint.Text.ToString();
            String RecipeUnitName = cmbRecipeUnit.Text.ToString();
            String Yield = tYield.Text.Trim();
            
            _InventoryUnitConversion.InventoryUnitID = Convert.ToInt32("0" + InventoryUnitID);
            _InventoryUnitConversion.RecipeUnitID = Convert.ToInt32("0" + RecipeUnitID);
            
            // The same prefix works for decimals: ".5" becomes "0.5", "2.5" becomes "02.5" and
            // 2.5.
            _InventoryUnitConversion.QtyCaseToInventory = Convert.ToDouble("0" + QtyCaseToInventory);
            _InventoryUnitConversion.QtyInventoryToRecipe = Convert.ToDouble("0" + QtyInventoryToRecipe);
            _InventoryUnitConversion.Yield = Convert.ToDouble("0" + Yield);
            _InventoryUnitConversion.MaterialDataID = Convert.ToInt32("0" + _DataRow["MaterialDataID"]);
            _InventoryUnitConversion.UPCCode = Convert.ToString(UPCCode);
            // Unlike the other IDs this one has no "0" prefix; btnok_Click has already made sure
            // the selection is not null.
            _InventoryUnitConversion.CaseUnitID = Convert.ToInt32(CaseUnitID);
            
            String Errors = String.Empty;

    
            // An ID of 0 means ADD, whether it came from _IsNew or from an empty stored ID.
            if (_InventoryUnitConversion.InventoryUnitConversionID > 0)
            {
                Errors = InventoryBusiness.EntryMaterialData._SaveToInventoryUnitConversion(_systemConstants,Utility.Entity.ProgressModes.Modes.EDIT,_InventoryUnitConversion);
            }
            else
            {
                try
                {
                    // Blocks the add if a loaded conversion already has a unit of type 3 with an
                    // ID above zero, and names that unit. A Select error, such as a table without
                    // these columns, is swallowed and the add goes ahead.
                    DataRow[] _DataRows = this._DTUnitConversion.Select("UnitID>0 And UnitType='3'");
                    if (_DataRows.Length > 0)
                    {
                        MessageBox.Show(Language.Get("TheReceptunitmuchbe", "The Recept unit much be : " + _DataRows[0]["UnitName"].ToString()));
                        return false;
                    }
                }
                catch { }

                Errors = InventoryBusiness.EntryMaterialData._SaveToInventoryUnitConversion(_systemConstants,Utility.Entity.ProgressModes.Modes.ADD, _InventoryUnitConversion);
                // Copies the entity's ID after the add into the row; if it is nonzero, a later
                // Save on this row with IsNew false takes the EDIT branch.
                _DataRow["InventoryUnitConversionID"] = _InventoryUnitConversion.InventoryUnitConversionID;
            }
            if (Errors != null && Errors.Length > 0)
            {
                MessageBox.Show(Language.Get("SaveFail","Save Fail! Error:") + Errors);
                return false;
            }
            // The database save has already succeeded here, so a failure while writing the row is
            // only shown and Save still returns true.
            try
            {
                _DataRow["CaseName"] = cmbCaseUnit.Text;
                _DataRow["UPCCode"] = UPCCode;
                _DataRow["CaseUnitID"] = Convert.ToInt32("0" + CaseUnitID);
                _DataRow["QtyCaseToInventory"] = Convert.ToDouble("0" + QtyCaseToInventory);
                _DataRow["QtyInventoryToRecipe"] = Convert.ToDouble("0" + QtyInventoryToRecipe);
                _DataRow["InventoryUnitID"] = Convert.ToInt32("0" + InventoryUnitID);
                _DataRow["RecipeUnitID"] = Convert.ToInt32("0" + RecipeUnitID);
                _DataRow["InventoryUnitName"] = InventoryUnitName;
                _DataRow["RecipeUnitName"] = RecipeUnitName;
                _DataRow["Yield"] = Convert.ToDouble("0" + Yield);
            }
            catch (Exception Exp)
            {
                MessageBox.Show(Exp.Message);
            }
            return true;
        }

        /// <summary>
        /// Looks up a stored conversion for the selected inventory unit paired with the recipe unit
        /// ID in the caller's row, not the one in the recipe combo. For example, inventory 4 and
        /// row recipe 7 give the filter "InventoryUnitID='4' and RecipeUnitID='7'".
        /// </summary>
        private void cmbInventoryUint_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                String _SelectValue=cmbInventoryUint.SelectedValue.ToString();
                int _InventoryUnitID = 0;
                try
                {
                    // A non-numeric selection returns here and leaves the lock state as it was.
                    _InventoryUnitID = Convert.ToInt32(_SelectValue);
                }
                catch
                {
                    return;
                }

               String _RecipeUnitID = _DataRow["RecipeUnitID"].ToString();
                int IntRecipeUnitID=0;
                try
                {
                    IntRecipeUnitID = Convert.ToInt32(_RecipeUnitID);
                }
                catch
                {
                    return;
                }

                DataRow[] _DataRows = _DTUnitConversion.Select(string.Format("InventoryUnitID='{0}' and RecipeUnitID='{1}'",_InventoryUnitID,IntRecipeUnitID));
                if (_DataRows.Length > 0)
                {
                    // A match fills the recipe quantity, yield and recipe unit from the stored
                    // conversion.
                    tQtyInventoryToRecipe.Text = Convert.ToString(_DataRows[0]["QtyInventoryToRecipe"]);
                    tYield.Text = Convert.ToString(_DataRows[0]["Yield"]);
                    cmbRecipeUnit.Text = Convert.ToString(_DataRows[0]["RecipeUnitName"]);
                    
                    // For a new entry these fields are then locked to the stored values; for an
                    // existing one they stay editable.
                    tQtyInventoryToRecipe.ReadOnly = _IsNew;
                    tYield.ReadOnly = _IsNew;
                    cmbRecipeUnit.Enabled = !_IsNew;
                }
                else
                {
                    tQtyInventoryToRecipe.ReadOnly = false;
                    tYield.ReadOnly = false;
                    cmbRecipeUnit.Enabled = true;
                }

            }
            catch 
            {
                // Any error, including a Select on a table without these columns, unlocks the
                // recipe fields so they can be entered by hand.
                tQtyInventoryToRecipe.ReadOnly = false;
                tYield.ReadOnly = false;
                cmbRecipeUnit.Enabled = true;
            }
        }

        private void cmbRecipeUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
       
    }
}
