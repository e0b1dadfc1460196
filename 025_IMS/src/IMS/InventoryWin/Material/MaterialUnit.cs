namespace IMS.InventoryWin.Material
{
    /// <summary>
    /// The unit kinds of Inv.CountUnitType (CodeMaterialUnit.MaterialUnitType): a material is
    /// bought in case units, kept in inventory units and used in recipe units (FrmQuickInv posts
    /// recipe-unit quantities with CountUnitTypeID 3).
    /// </summary>
    public enum MaterialUnit
    {
        CaseUnitType = 1,
        InventoryUnitType = 2,
        RecipeUnitType = 3
    }
}
