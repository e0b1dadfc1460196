using System;
using System.Windows.Forms;

namespace BELVANIA.QuickMeal
{
    /// <summary>
    /// The function menu of the quick-service screens (btnFunc): the touched function's name is Action
    /// ("MoveTable", "MergeTable", "SplitBill", "MoveItem", "Language") and the dialog closes with OK.
    /// </summary>
    public partial class Function : Form
    {
        public Function()
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            foreach (Control c in Controls)
            {
                if (c is Namtuk.MyCommandButtonNET) App.SetButtonStyle((Namtuk.MyCommandButtonNET)c);
            }
            Action = string.Empty;
        }

        public string Action { get; private set; }

        private void btnAction_Click(object sender, EventArgs e)
        {
            Action = (string)((Control)sender).Tag;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
