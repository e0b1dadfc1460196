namespace BELVANIA.QuickMeal
{
    /// <summary>
    /// Cache.MenuLanguageType values the quick-meal screen's language button switches between: 1 the first
    /// menu names, 2 the second (Name2), as GetProductName reads them.
    /// </summary>
    public enum MenuLanguage
    {
        English = 1,
        Others = 2
    }

    /// <summary>
    /// The deletion reason the quick-meal screen passes to App.POS.SalesOrderDelete: 2, "Cancel Order", as
    /// the other screens pass it.
    /// </summary>
    public enum RestoreLocation
    {
        Cancel = 2
    }
}
