namespace BELVANIA.ValnoLor
{
    /// <summary>
    /// The function codes a floor-plan button carries in Table.CostCentreID instead of a cost centre
    /// (IntelliObject.EventClick). Like the codes -1 and -2 the floor plan already treats as special,
    /// they are negative, so no cost centre number is taken for a function.
    /// </summary>
    public enum TableSelectFunctionNO
    {
        NormalKitchenScreen = -3,
        ShowKDSScreen = -4,
        GotoStaffRoom = -5,
        WasteSwitch = -6,
        PageReturn = -7,
        FormBar = -8,
        Exit = -9,
        FastFoodOrder = -10
    }
}
