using System.Windows.Forms;

namespace BELVANIA
{
    /// <summary>
    /// The floor-plan designer's drawing surface: frmFloorPlan drops and arranges the IntelliButton objects
    /// on it over the chosen background image, double-buffered so moving objects does not flicker.
    /// </summary>
    public class IntelliFloorPlanPanel : Panel
    {
        public IntelliFloorPlanPanel()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            this.BackgroundImageLayout = ImageLayout.Stretch;
        }
    }
}
