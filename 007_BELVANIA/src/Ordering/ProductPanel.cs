using BELVANIA.Business;

namespace BELVANIA.Forms.Controls
{
    /// <summary>
    /// The product grid of POSForm: ProductPanel3's grid, paging and ordering under the name POSForm uses.
    /// </summary>
    public class ProductPanel : ProductPanel3
    {
        public ProductPanel(ref SalesOrder _CurrentSalesOrder)
            : base(ref _CurrentSalesOrder)
        {
        }
    }
}
