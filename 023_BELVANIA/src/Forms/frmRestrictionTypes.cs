/*
 * Hands RowDetailForm the RestrictionTypes table, its key column RestrictionTypesID and the two
 * editable columns; the parameterless constructor passes a null row.
 */
using System.Data;

namespace BELVANIA.Forms
{
    /// <summary>Adds or edits a product restriction type.</summary>
    public class frmRestrictionTypes : RowDetailForm
    {
        public frmRestrictionTypes() : this(null) { }

        public frmRestrictionTypes(DataRow row)
            : base("RestrictionTypes", "RestrictionTypesID", row, false, new string[] { "RestrictionTypeName", "FlagBeDeleted" })
        {
        }
    }
}
