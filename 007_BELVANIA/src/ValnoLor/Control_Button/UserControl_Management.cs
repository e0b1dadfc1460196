/*
 * Shows one button that backs out of whichever table mode is active on the owning form's shared
 * intelliObject. Init sets the caption and the click handler clears the mode. Both check move,
 * then merge, then search, so when several flags are set only the first is named and cleared.
 * Clearing any mode also sets CurrentSelectTable to null. The caption changes only when Init runs,
 * so Init has to be called again after the mode changes.
 */
using System;
using System.Windows.Forms;

namespace BELVANIA.ValnoLor.Control_Button
{
    public partial class UserControl_Management : UserControl
    {
        public UserControl_Management(frmValnoLor fi)
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            Obj = fi;
        }
        private frmValnoLor Obj;
        private void UserControl_Management_Load(object sender, EventArgs e)
        {
            Language.Set(this);
        }

        public void Init()
        {
            // If none of the three flags is set, the button keeps whatever text it had before.
            if (Obj.intelliObject.IsMoveTable)
            {
                btnMoveTable.Text = Language.Get("CancelMoveTable", "Cancel   Move Table");
            }
            else if (Obj.intelliObject.IsMergeTable)
            {
                btnMoveTable.Text = Language.Get("CancelMergeTable", "Cancel   Merge Table");
            }
            else if (Obj.intelliObject.IsSearch)
            {
                btnMoveTable.Text = Language.Get("CancelSearch", "Cancel Search");
            }
        }
        private void btnMoveTable_Click(object sender, EventArgs e)
        {
            if (Obj.intelliObject.IsMoveTable)
            {
                Obj.intelliObject.CurrentSelectTable = null;
                Obj.intelliObject.IsMoveTable = false;
            }
            else if (Obj.intelliObject.IsMergeTable)
            {
                Obj.intelliObject.CurrentSelectTable = null;
                Obj.intelliObject.IsMergeTable = false;
            }
            else if (Obj.intelliObject.IsSearch)
            {
                Obj.intelliObject.CurrentSelectTable = null;
                Obj.intelliObject.IsSearch = false;
            }
        }
    }
}
