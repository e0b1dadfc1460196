/*
 * Form for one row of table Material, keyed by MaterialID, through RowDetailForm, with columns
 * MaterialName, ToRecord, UsedForFishSummary and UsedForChipsSummary.
 */
using System.Data;

namespace BELVANIA
{
    /// <summary>Adds or edits a recipe material.</summary>
    public class frmMaterialDetail : BELVANIA.Forms.RowDetailForm
    {
        public frmMaterialDetail() : this(null) { }

        public frmMaterialDetail(DataRow row)
            : base("Material", "MaterialID", row, false, new string[] { "MaterialName", "ToRecord", "UsedForFishSummary", "UsedForChipsSummary" })
        {
        }
    }
}
