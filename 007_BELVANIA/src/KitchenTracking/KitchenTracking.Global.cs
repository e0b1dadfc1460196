namespace BELVANIA.KitchenTracking
{
    /// <summary>
    /// Same name as the ValnoLor delegate; a separate type here.
    /// </summary>
    public delegate void CheckTableStatus();
}
