namespace BELVANIA.Forms.Controls
{
    /// <summary>
    /// The category grid of POSForm: CategoryPanel3 (paging, selected button and its blink colour) under the
    /// name POSForm uses.
    /// </summary>
    public class CategoryPanel : CategoryPanel3
    {
    }
}
