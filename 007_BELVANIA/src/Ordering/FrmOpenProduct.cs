using System.Collections.Generic;
using BELVANIA.Business;

namespace BELVANIA.Forms.POS
{
    /// <summary>
    /// The open (price-on-the-fly) item dialog the product panels, pads and screens open: frmOpenItem (name,
    /// price, saved through Mobile_AddNewProduct; NewProduct after OK) under the name and namespace they use.
    /// Without a product it starts from the first active open item of the menu.
    /// </summary>
    public class FrmOpenProduct : BELVANIA.Forms.frmOpenItem
    {
        public FrmOpenProduct()
            : base(FirstOpenProduct())
        {
        }

        public FrmOpenProduct(Product product)
            : base(product)
        {
        }

        private static Product FirstOpenProduct()
        {
            List<Product> open = new Product().GetOpenProducts();
            return open != null && open.Count > 0 ? open[0] : new Product();
        }
    }
}
