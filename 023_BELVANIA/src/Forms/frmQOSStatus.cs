using System.Data;

namespace BELVANIA.Forms
{
    /// <summary>Adds or edits a quality-of-service status (name, colour, default flag).</summary>
    public class frmQOSStatus : RowDetailForm
    {
        public frmQOSStatus() : this(null) { }

        public frmQOSStatus(DataRow row)
            : base("QualityOfServiceStatus", "QualityOfServiceStatusID", row, false, new string[] { "QualityOfServiceStatusName", "Color", "FlagDefault" })
        {
        }
    }
}
