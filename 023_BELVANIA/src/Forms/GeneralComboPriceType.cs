namespace BELVANIA.Forms
{
    /// <summary>Product.ComboPriceType, the index of the combo price kind chosen in frmProductDetail (cmbComboPriceType).</summary>
    public static class GeneralComboPriceType
    {
        /// <summary>The second kind: the combo costs the price of its dearest selection when that is higher.</summary>
        public const int MostExpensiveGroup = 1;
    }
}
