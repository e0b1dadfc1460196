/*
 * Form for one row of table RelatedProductGroup, keyed by RelatedProductGroupID, showing
 * RelatedGroupName and FlagBeDeleted through RowDetailForm; the parameterless constructor passes a
 * null row.
 */
using System.Data;

namespace BELVANIA.Forms
{
    /// <summary>Adds or edits a related-product group.</summary>
    public class frmRelationProductGroup : RowDetailForm
    {
        public frmRelationProductGroup() : this(null) { }

        public frmRelationProductGroup(DataRow row)
            : base("RelatedProductGroup", "RelatedProductGroupID", row, false, new string[] { "RelatedGroupName", "FlagBeDeleted" })
        {
        }
    }
}
