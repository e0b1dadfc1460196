using System.Data;

namespace BELVANIA.Forms
{
    /// <summary>Adds (isNew: the row holds the chosen service type) or edits a quality-of-service option.</summary>
    public class frmService : RowDetailForm
    {
        public frmService(DataRow row, bool isNew)
            : base("QualityOfServiceOptional", "QualityOfServiceOptionalID", row, isNew, new string[] { "QualityOfServiceOptionalName" }, "QualityOfServiceTypeID")
        {
        }
    }
}
