/*
 * Shows a role's permissions on two tabs, with one bar control per permission group for the "MC"
 * and "POS" sets in their panels. Load fills both panels, then locks editing when the current user
 * lacks Role Modify permission or the role is the built-in "Owner". OK saves every group of both
 * sets and closes with DialogResult.OK. Adding a power rebuilds both sets so the new entry
 * appears.
 */
using System;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    public partial class frmRolePermissionDetail : Form
    {
        private Role role = null;
        private RolePermissionGroups mcPermissionGroups;
        private RolePermissionGroups posPermissionGroups;

        private frmRolePermissionDetail()
        {
            InitializeComponent();
            Language.Set(this);
        }

        /// <summary>
        /// The only public way to create the form; the role must be non-null because Load reads its
        /// name and flags.
        /// </summary>
        public frmRolePermissionDetail(Role role)
            : this()
        {
            this.role = role;
        }

        private void frmRolePermissionDetail_Load(object sender, EventArgs e)
        {
            lblTitle.Text = String.Format("{0}{1}", Language.Get("Role", Properties.Resources.Role), role.RoleName);

            // Must run before the Owner check below, because building the tables calls
            // MakeEditable(true) on every group and would undo the read-only setting.
            loadPermissionTable();
            if (!App.HasPermission("Role", PermissionType.Modify))
            {
                btnOK.Enabled = false;
                btnAddPower.Visible = false;
            }

            if (role.FlagBuildIn && role.RoleName == "Owner")
            {
                lblMsg.Text = Language.Get("RoleOwnerIsReadonlyBuildInAdminRole", Properties.Resources.RoleOwnerIsReadonlyBuildInAdminRole);
                btnOK.Enabled = false;
                btnAddPower.Visible = false;
                foreach (RolePermissionGroup group in mcPermissionGroups.Groups)
                    group.MakeEditable(false);
                foreach (RolePermissionGroup group in posPermissionGroups.Groups)
                    group.MakeEditable(false);
            }
        }

        private void loadPermissionTable()
        {
            // Fresh group objects replace the previous ones, so the groups that OK saves always
            // match the bars on screen.
            mcPermissionGroups = new RolePermissionGroups(role, "MC");
            posPermissionGroups = new RolePermissionGroups(role, "POS");

            loadPermissionTable(mcPermissionPanel, mcPermissionGroups);
            loadPermissionTable(posPermissionPanel, posPermissionGroups);
        }

        private void loadPermissionTable(Panel targetPanel, RolePermissionGroups permGroups)
        {

            PermissionGroupBar bar = null;
            int leftPos = 10;
            // Clearing first keeps a reload from adding a second copy of the bars.
            targetPanel.Controls.Clear();
            for (int i = 0; i < permGroups.Groups.Count; i++)
            {
                permGroups.Groups[i].MakeEditable(true);
                bar = new PermissionGroupBar(permGroups.Groups[i]);
                bar.Left = leftPos;
                // Bars stack by index: with a bar height of 30, groups 0, 1 and 2 sit at Top 0, 30
                // and 60.
                bar.Top = bar.Height * i;
                targetPanel.Controls.Add(bar);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (RolePermissionGroup group in mcPermissionGroups.Groups)
            {
                group.Save();
                group.MakeEditable(false);
            }
            foreach (RolePermissionGroup group in posPermissionGroups.Groups)
            {
                group.Save();
                group.MakeEditable(false);
            }
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnAddPower_Click(object sender, EventArgs e)
        {
            frmPower frm = new frmPower();
            frm.ShowDialog();
            // Rebuilds both sets so the power added in the dialog shows, which also resets every
            // group to editable.
            loadPermissionTable();

        }
    }
}
