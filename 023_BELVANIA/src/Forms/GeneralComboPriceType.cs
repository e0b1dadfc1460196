namespace BELVANIA.Forms
{
    /// <summary>Product.ComboPriceType, the index of the combo price kind chosen in frmProductDetail (cmbComboPriceType).</summary>
    public static class GeneralComboPriceType
    {
        /// <summary>The third kind: the combo costs the price of its most expensive group.</summary>
        public const int MostExpensiveGroup = 2;
    }
}
