using System;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    /// <summary>
    /// One line of a role's permission table: the group's name and a box for each kind of permission (read,
    /// write, delete, execute). A kind the group does not have is shown disabled; ticking a box sets the
    /// group's permission, which frmRolePermissionDetail saves.
    /// </summary>
    public class PermissionGroupBar : UserControl
    {
        private readonly RolePermissionGroup group;

        public PermissionGroupBar(RolePermissionGroup group)
        {
            this.group = group;
            this.Name = "PermissionGroupBar";
            this.Size = new Size(520, 26);
            Label lblGroup = new Label();
            lblGroup.Name = "lblGroup";
            lblGroup.Text = Language.Get(group.GroupName.Replace(" ", ""), group.GroupName);
            lblGroup.SetBounds(0, 4, 200, 20);
            Controls.Add(lblGroup);
            AddBox("chkRead", Language.Get("Read", "Read"), 210, group.Readable, v => group.Readable = v);
            AddBox("chkWrite", Language.Get("Write", "Write"), 287, group.Writable, v => group.Writable = v);
            AddBox("chkDelete", Language.Get("Delete", "Delete"), 364, group.Deletable, v => group.Deletable = v);
            AddBox("chkExecute", Language.Get("Execute", "Execute"), 441, group.Executable, v => group.Executable = v);
        }

        private void AddBox(string name, string text, int left, bool? value, Action<bool> set)
        {
            CheckBox box = new CheckBox();
            box.Name = name;
            box.Text = text;
            box.SetBounds(left, 2, 75, 22);
            box.Enabled = value.HasValue;
            box.Checked = value ?? false;
            box.CheckedChanged += delegate { set(box.Checked); };
            Controls.Add(box);
        }
    }
}
