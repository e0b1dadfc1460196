/*
 * Form that adds a row to table ProductPriceTypes, keyed by ProductPriceTypeID, through
 * RowDetailForm. It always passes a null row, and holds the name, print name and description.
 */
using System.Data;

namespace BELVANIA.Forms
{
    /// <summary>Adds a product price type.</summary>
    public class frmPriceType : RowDetailForm
    {
        public frmPriceType()
            : base("ProductPriceTypes", "ProductPriceTypeID", null, true, new string[] { "ProductPriceTypeName", "ProductPriceTypePrintName", "Description" })
        {
        }
    }
}
