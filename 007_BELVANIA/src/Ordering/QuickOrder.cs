namespace BELVANIA.Forms.Controls
{
    /// <summary>
    /// The quick-order pad of POSForm5, POSFormBar, POSFormBakery, POSFormBrinoVia, POSFormQuickMeal and
    /// POSFormCustomer: QuickOrder2 (Init, RefreshOrder, ProductClick, btnClear_Click) under the name they use.
    /// </summary>
    public class QuickOrder : QuickOrder2
    {
    }
}
