using System.Windows.Forms;

namespace ImsFpDesigner
{
    /// <summary>
    /// The floor plan's drawing surface: the panel frmValnoLor fills with the saved layout's IntelliObject
    /// tables and draws its background image on, double-buffered so the periodic status refresh does not
    /// flicker.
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
