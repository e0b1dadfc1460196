/*
 * Form for one row of table EarnCodeType, keyed by EarnCodeTypeID, showing EarnCodeTypeName and
 * Description through RowDetailForm; the parameterless constructor passes a null row.
 */
using System.Data;

namespace BELVANIA.Forms
{
    /// <summary>Adds or edits an earn-code type.</summary>
    public class frmEarnCodeType : RowDetailForm
    {
        public frmEarnCodeType() : this(null) { }

        public frmEarnCodeType(DataRow row)
            : base("EarnCodeType", "EarnCodeTypeID", row, false, new string[] { "EarnCodeTypeName", "Description" })
        {
        }
    }
}
