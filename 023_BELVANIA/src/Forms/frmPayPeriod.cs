using System.Data;

namespace BELVANIA.Forms
{
    /// <summary>Adds (isNew) or edits a pay period.</summary>
    public class frmPayPeriod : RowDetailForm
    {
        public frmPayPeriod(DataRow row, bool isNew)
            : base("PayPeriod", "PayPeriodID", row, isNew, new string[] { "Year", "Batch", "Period", "StartDate", "EndDate", "Description" })
        {
        }
    }
}
