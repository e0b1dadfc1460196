/*
 * A one-field dialog on DetailDialog that asks for a floor plan name. The caller may preset
 * FloorPlanName before showing it, and Accept lets the dialog close only when the trimmed name is
 * not empty; otherwise it shows a prompt and stays open.
 */
using System.Windows.Forms;
using BELVANIA.Forms;

namespace BELVANIA.FloorPlan
{
    /// <summary>Asks the name a floor plan is saved under (FloorPlanName, at most 32 characters).</summary>
    public class frmPloorPlanName : DetailDialog
    {
        private readonly TextBox txtName = new TextBox();

        public frmPloorPlanName()
        {
            this.Name = "frmPloorPlanName";
            this.Text = Language.Get("FloorPlanName", "Floor Plan Name");
            txtName.MaxLength = 32;
            AddField("txtName", Language.Get("Name", "Name"), txtName);
        }

        public string FloorPlanName
        {
            // The name is trimmed on read, so a name made only of spaces counts as empty in Accept
            // and is returned without its edge spaces.
            get { return txtName.Text.Trim(); }
            set { txtName.Text = value; }
        }

        protected override bool Accept()
        {
            if (FloorPlanName.Length > 0) return true;
            App.Info(Language.Get("PleaseInputTheName", "Please input the name."));
            return false;
        }
    }
}
