using System.Data;

namespace BELVANIA.Forms
{
    /// <summary>Adds a commission, or edits the one given in Value (name, value, value type).</summary>
    public class FrmCommissionDetail : RowDetailForm
    {
        public FrmCommissionDetail()
            : base("Commission", "CommissionID", null, true, new string[] { "CommissionName", "CommissionValue", "ValueType" })
        {
        }

        public DataRow Value
        {
            get { return Row; }
            set { Row = value; }
        }
    }
}
