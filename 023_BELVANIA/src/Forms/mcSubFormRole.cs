/*
 * Runs the role and user administration window. Choosing a role in lvwRoles fills dgv with that
 * role's permission groups, POS groups first and then MC groups. It also fills clbRoleMembership
 * with every user and ticks the ones who are members of the role. Ticking a grid cell saves that
 * group's Executable flag at once, and double-clicking a user adds or removes that user from the
 * role at once. The fields selectedRole, selectedRoleListItem, selectedUser and isclick carry
 * state between the handlers; write access to "Role" and "User" decides which buttons work, and
 * users with employee number "888" or "999" can't be edited, deleted or given a new password.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    public partial class mcSubFormRole : Form
    {
        /// <summary>
        /// The role shown in the grid and member list, or null when nothing is selected in
        /// lvwRoles; every role action returns early on null.
        /// </summary>
        Role selectedRole = null;
        /// <summary>
        /// Kept so its blue highlight can be set back to ControlText when another item is chosen.
        /// </summary>
        ListViewItem selectedRoleListItem = null;
        /// <summary>
        /// Stays false while ShowRoleMembership rebuilds the checked list and becomes true once it
        /// is done; clbRoleMembership_DoubleClick acts only while it is true.
        /// </summary>
        bool isclick = false;
        public mcSubFormRole()
        {
            InitializeComponent();
            // Every click in the member list goes through RoleMembership_Click, which sets
            // selectedUser and the three user buttons.
            clbRoleMembership.Click += new EventHandler(RoleMembership_Click);
            
            // Column 0 holds the checkboxes, and a change there is written straight to the row's
            // RolePermissionGroup, so permissions need no separate save step.
            dgv.CellValueChanged += delegate(object sender, DataGridViewCellEventArgs e) 
            {
                // A header cell has RowIndex -1 and the name column is read-only, so only checkbox
                // cells get past this test.
                if (e.ColumnIndex == 0 && e.RowIndex >= 0)
                {
                    object obj = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    RolePermissionGroup rpg = dgv.Rows[e.RowIndex].Tag as RolePermissionGroup;
                    // Mono raises this while Rows.Add fills a new row, before ShowRoleList gives it its group
                    if (rpg != null && (bool)obj != rpg.Executable)
                    {
                        // The group is made editable before Executable is set and saved. The
                        // comparison above skips the save when the cell already holds the stored
                        // value.
                        rpg.MakeEditable(true);
                        rpg.Executable = (bool)obj;
                        rpg.Save();
                    }
                }
            };
        }
        private void mcSubFormRole_Load(object sender, EventArgs e)
        {
            // Reset here so the member list ignores double-clicks until a role has been shown.
            isclick = false;
            loadRoleList();
            // Without write access to "Role", New and Edit role start disabled; setButtonStatus
            // applies the same rule again on each selection.
            if (
                !App.HasPermission("Role", PermissionType.WRITE))
            {
                this.btnNewRole.Enabled = false;
                this.btnEditRole.Enabled = false;
            }
        }
        /// <summary>
        /// Rebuilds lvwRoles from scratch and disables the user buttons; it runs on load and after
        /// each role dialog closes.
        /// </summary>
        void loadRoleList()
        {
            btnEditUser.Enabled = false;
            btnDeleteUser.Enabled = false;
            btnPwd.Enabled = false;
            UserManagement.InitRoleListView(lvwRoles);
            UserManagement.FillRoleListView(lvwRoles);
        }
        /// <summary>
        /// Handles every change in the role list, including the case where nothing is left
        /// selected. The previous item goes back to normal text colour and the new one turns blue.
        /// The buttons, grid and member list are then refreshed for the new role, or the grid is
        /// cleared when no role is selected.
        /// </summary>
        private void lvwRoles_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (selectedRoleListItem != null)
                selectedRoleListItem.ForeColor =
                    Color.FromName("ControlText");

            // MultiSelect is off on lvwRoles, so SelectedItems holds at most one item.
            if (lvwRoles.SelectedItems.Count != 0)
            {
                selectedRoleListItem = lvwRoles.SelectedItems[0];
                // If the item's Tag is not a Role, selectedRole becomes null and the grid is left
                // empty.
                selectedRole = selectedRoleListItem.Tag as Role;
                selectedRoleListItem.ForeColor = Color.Blue;
            }
            else
            {
                selectedRole = null;
                selectedRoleListItem = null;
            }
            setButtonStatus(selectedRole);
            ShowRoleList(selectedRole);
            ShowRoleMembership(selectedRole);
            // A new role selection turns the user buttons off; they come back on when a user entry
            // is clicked.
            btnEditUser.Enabled = false;
            btnDeleteUser.Enabled = false;
            btnPwd.Enabled = false;
        }
        /// <summary>
        /// Sets both role buttons from the "Role" write permission alone; the role argument is not
        /// read.
        /// </summary>
        void setButtonStatus(Role role)
        {
            if (!App.HasPermission("Role",
                PermissionType.WRITE))
            {
                this.btnNewRole.Enabled = false;
                this.btnEditRole.Enabled = false;
            }
            else
            {
                this.btnNewRole.Enabled = true;
                this.btnEditRole.Enabled = true;
            }
            }



        /// <summary>
        /// Opens the permission detail dialog for the selected role; without write access to "Role"
        /// it shows a message and stops.
        /// </summary>
        private void lvwRoles_DoubleClick(object sender, System.EventArgs e)
        {
            if (selectedRole == null)
                return;

            if (
                !App.HasPermission("Role",
                PermissionType.WRITE))
            {
                App.Info(Language.Get("TheUserHasNoPermission", "The user has no permission."));
                return;
            }

            frmRolePermissionDetail form = new frmRolePermissionDetail(selectedRole);
            form.ShowDialog();
        }

        /// <summary>
        /// Adds one row per permission group, all "POS" groups first and then all "MC" groups. The
        /// counter i is the index of the row just added, so that row's Tag can be set. It goes up
        /// only when the add succeeds: a group whose name is null throws before Rows.Add, is
        /// skipped, and the next group still gets the right index.
        /// </summary>
        void ShowRoleList(Role role)
        {
            // Clearing first means a null role leaves the grid empty.
            dgv.Rows.Clear();
            if (role == null)
                return;
            RolePermissionGroups mc = new RolePermissionGroups(role, "MC");
            RolePermissionGroups pos = new RolePermissionGroups(role, "POS");
            int i = 0;
            foreach (RolePermissionGroup rpg in pos.Groups)
            {
                try
                {
                    // A group whose Executable is unset (null) is shown unchecked.
                    bool executable = false;
                    if (rpg.Executable.HasValue)
                    {
                        executable = rpg.Executable.Value;
                    }
                    // Spaces are removed from the group name to build the translation key, and the
                    // raw name is passed as the second argument. For example, group "Daily Report"
                    // gives the key "PermissionGroupName.DailyReport".
                    string key = "PermissionGroupName." + System.Text.RegularExpressions.Regex.Replace(rpg.GroupName, " ", "");
                    string pn = Language.Get(key, rpg.GroupName);
                    dgv.Rows.Add(executable, pn);
                    // The Tag ties the row to its group, so the CellValueChanged handler knows
                    // which group to save.
                    dgv.Rows[i].Tag = rpg;
                    i++;
                }
                catch
                { }
            }
            // Does the same steps as the POS loop; the MC rows carry on with the same row index.
            foreach (RolePermissionGroup rpg in mc.Groups)
            {
                try
                {
                    bool executable = false;
                    if (rpg.Executable.HasValue)
                    {
                        executable = rpg.Executable.Value;
                    }
                    string key = "PermissionGroupName." + System.Text.RegularExpressions.Regex.Replace(rpg.GroupName, " ", "");
                    string pn = Language.Get(key, rpg.GroupName);
                    dgv.Rows.Add(executable, pn);
                    dgv.Rows[i].Tag = rpg;
                    i++;
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Makes the clicked entry selectedUser. The edit, delete and password buttons are enabled
        /// only for an actual User whose employee number is neither "888" nor "999".
        /// </summary>
        void RoleMembership_Click(object sender, EventArgs e)
        {
            object obj = this.clbRoleMembership.SelectedItem;
            // If no entry is selected, or the entry is not a User, this gives null and the buttons
            // are disabled.
            selectedUser = obj as User;
            if (selectedUser != null && selectedUser.EmployeeNumber != "888" && selectedUser.EmployeeNumber != "999")
            {
                btnEditUser.Enabled = true;
                btnDeleteUser.Enabled = true;
                btnPwd.Enabled = true;
            }
            else 
            {
                btnEditUser.Enabled = false;
                btnDeleteUser.Enabled = false;
                btnPwd.Enabled = false;
            }
        }
        /// <summary>
        /// Binds the full list from User.GetAll to clbRoleMembership and ticks the role's members,
        /// matching them by Id. With a null role the list is left as it was. isclick is false
        /// during the rebuild and is set back to true at the end.
        /// </summary>
        public void ShowRoleMembership(Role role)
        {
            isclick = false;
            // This only ever enables the list; without write access the list keeps whatever state
            // it already had.
            if (App.HasPermission("Role", PermissionType.WRITE))
            {
                this.clbRoleMembership.Enabled = true;
            }
            if (role != null)
            {
                // Rebinding replaces the entries. SelectedIndex -1 then clears the selection, and
                // every box is unticked before the members are ticked again.
                this.clbRoleMembership.DataSource = User.GetAll();
                this.clbRoleMembership.ValueMember = "Id";
                this.clbRoleMembership.DisplayMember = "NameAndID";
                this.clbRoleMembership.SelectedIndex = -1;
                for (int i = 0; i < this.clbRoleMembership.Items.Count; i++)
                {
                    this.clbRoleMembership.SetItemChecked(i, false);
                }
                // For each member, the loop scans the entries until it finds the matching Id, so
                // the work grows as members × users. A member who is not in User.GetAll is simply
                // not ticked.
                List<User> list = role.Members;
                foreach (User u in list)
                {
                    for (int i = 0; i < this.clbRoleMembership.Items.Count; i++)
                    {
                        User user = this.clbRoleMembership.Items[i] as User;
                        if (user != null && user.Id == u.Id)
                        {
                            this.clbRoleMembership.SetItemChecked(i, true);
                            break;
                        }
                    }
                }
            }
            isclick = true;
        }
        /// <summary>
        /// Brings the role's membership in line with the checkboxes: every ticked user is added and
        /// every unticked user is removed, working from the last entry down.
        /// </summary>
        private void btnSaveRoleMember_Click(object sender, EventArgs e)
        {
            if (selectedRole == null)
                return;
            User user = null;
            for (int i = this.clbRoleMembership.Items.Count - 1; i >= 0; i--)
            {
                user = this.clbRoleMembership.Items[i] as User;
                if (this.clbRoleMembership.CheckedIndices.IndexOf(i) != -1)
                    selectedRole.AddMember(user);
                else
                    selectedRole.RemoveMember(user);
            }
        }
        /// <summary>
        /// Double-clicking a user changes that user's membership in the selected role at once: a
        /// user already in the role (matched by Id) is removed, any other user is added. This needs
        /// isclick, a selected role and "Role" write access, and users "888" and "999" can't be
        /// changed.
        /// </summary>
        private void clbRoleMembership_DoubleClick(object sender, EventArgs e)
        {
            if (isclick && selectedRole != null && App.HasPermission("Role", PermissionType.WRITE))
            {
                User user;
                object obj =
                    this.clbRoleMembership.SelectedItem;
                user = obj as User;
                if (user != null&&user.EmployeeNumber!="888" && user.EmployeeNumber != "999")
                {
                    if (selectedRole.Members.Exists(d => d.Id == user.Id))
                        selectedRole.RemoveMember(user);
                    else
                        selectedRole.AddMember(user);
                    // Rebuilding reads role.Members again, so the ticks match the role after the
                    // change.
                    ShowRoleMembership(selectedRole);
                }
            }
        }

        private void clbRoleMembership_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the role dialog for a new role, then reloads the list whatever the dialog returns.
        /// </summary>
        private void btnNewRole_Click(object sender, EventArgs e)
        {
             frmRoleDetail form = new frmRoleDetail();
             form.ShowDialog();
             loadRoleList();

        }

        /// <summary>
        /// Opens the role dialog for the selected role, then reloads the list whatever the dialog
        /// returns.
        /// </summary>
        private void btnEditRole_Click(object sender, EventArgs e)
        {
            if (selectedRole == null)
                return;

            frmRoleDetail form = new frmRoleDetail(selectedRole);
            form.ShowDialog();
            loadRoleList();

        }

        /// <summary>
        /// Deletes the selected role without asking for confirmation, then reloads the list.
        /// </summary>
        private void btnDeleteRole_Click(object sender, EventArgs e)
        {
            if (selectedRole == null)
                return;

            selectedRole.Delete();
            loadRoleList();
        }

        /// <summary>
        /// Runs the same checks and opens the same dialog as lvwRoles_DoubleClick.
        /// </summary>
        private void btnPower_Click(object sender, EventArgs e)
        {
            #region New
            if (selectedRole == null)
                return;

            if (
                !App.HasPermission("Role",
                PermissionType.WRITE))
            {
                App.Info(Language.Get("TheUserHasNoPermission", "The user has no permission."));
                return;
            }

            frmRolePermissionDetail form = new frmRolePermissionDetail(selectedRole);
            form.ShowDialog();
            #endregion
        }

        /// <summary>
        /// Saves the new user only if no existing user has the same employee number. The user is
        /// inserted first, then the pay info is saved, and then the member list is reloaded for the
        /// selected role.
        /// </summary>
        private void btnNewUser_Click(object sender, EventArgs e)
        {
            frmUserDetail form = new frmUserDetail();
            if (form.ShowDialog() == DialogResult.OK)
            {
                User u = form.NewUser;
               
                
                if (User.GetUserByEmployeeNumber(u.EmployeeNumber) == null)
                {
                    u.Insert();
                    form.SavePayInfo();
                    ShowRoleMembership(selectedRole);
                }
                else
                {
                    App.Info(Language.Get("CanTCreateNewUserBecauseTheEmployeeIdIsUsed", Properties.Resources.CanTCreateNewUserBecauseTheEmployeeIdIsUsed)); 
                }
            }
        }

        /// <summary>
        /// After checking "User" write access, the edited user is rejected when another user
        /// already has the same employee number. When a card number is set, it is also rejected if
        /// another user has that card number. Only if both checks pass are the user and pay info
        /// saved and the list reloaded.
        /// </summary>
        private void btnEditUser_Click(object sender, EventArgs e)
        {
            if (selectedUser != null && btnEditUser.Enabled&&selectedUser.EmployeeNumber!="888" && selectedUser.EmployeeNumber != "999")
            {
                if (!App.HasPermission("User", PermissionType.WRITE))
                {
                    App.Info(Language.Get("TheUserHasNoPermission", "The user has no permission."));
                    return;
                }
                frmUserDetail form = new frmUserDetail(selectedUser);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    User u = form.NewUser;
                    User user = User.GetUserByEmployeeNumber(u.EmployeeNumber);
                    // A match with the same Id is the user being edited, so keeping one's own
                    // number passes. For example, editing user 5 with employee number "120" finds
                    // user 5 and goes on; finding user 7 stops the save.
                    if (user != null && user.Id != u.Id)
                    {
                        App.Info(Language.Get("CanTUpdateNewUserBecauseThereIsAUserWhichHasSameEmployeeId", Properties.Resources.CanTUpdateNewUserBecauseThereIsAUserWhichHasSameEmployeeId)); 
                        return;
                    }
                    // An empty card number skips the card check.
                    if (u.CardNumber.Length > 0)
                    {
                        user = User.GetUserByCardNumber(u.CardNumber);
                        if (user != null && user.Id != u.Id)
                        {
                            // Clearing the card number changes only the object in memory; the
                            // return that follows means nothing is saved.
                            u.CardNumber = string.Empty;
                            App.Info(Language.Get("CanTUpdateNewUserBecauseThereIsAUserWhichHasSameCardNumber", "Cannot Update New User ,Because There Is A User Which Has Same CardNumber"));
                            return;
                        }
                    }
                    u.Update();
                    form.SavePayInfo();
                    ShowRoleMembership(selectedRole);

                }
            }
        }

        /// <summary>
        /// Opens the password reset dialog for selectedUser. If the current user fails IsOwer, they
        /// can't reset a user who passes it, and they need "User" write access to reset anyone but
        /// themselves. A current user who passes IsOwer skips both checks.
        /// </summary>
        private void btnPwd_Click(object sender, EventArgs e)
        {
            if (selectedUser == null || selectedUser.EmployeeNumber == "888" || selectedUser.EmployeeNumber == "999")
            {
                App.Info(Language.Get("PleaseFirstSelectAUser", Properties.Resources.PleaseFirstSelectAUser));
            }
            else
            {
                if (!IsOwer(App.CurrentUser))
                {
                    if (IsOwer(selectedUser))
                    {
                        App.Info(Language.Get("TheUserHasNoPermission", "The user has no permission."));
                        return;
                    }
                    // Users are compared by employee number, so a user resetting their own
                    // password needs no "User" permission.
                    if (selectedUser.EmployeeNumber != App.CurrentUser.EmployeeNumber)
                    {
                        if (!App.HasPermission("User", PermissionType.WRITE))
                        {
                            App.Info(Language.Get("TheUserHasNoPermission", "The user has no permission."));
                            return;
                        }
                    }
                }
                frmPasswordReset form = new frmPasswordReset(selectedUser, false);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    App.Info(string.Format(Language.Get("TheUserPasswordHasBeenModifiedSuccessfully", Properties.Resources.TheUserPasswordHasBeenModifiedSuccessfully)));
                }
            }
        }

        /// <summary>
        /// Returns true when any of the user's roles has Id 1; an empty role list gives false.
        /// </summary>
        bool IsOwer(User u) 
        {
            for(int i=0;i<u.Roles.Count;i++)
            {
                if (u.Roles[i].Id == 1)
                { return true; }
            }
            return false ;  
        }

        /// <summary>
        /// Soft-deletes selectedUser after a "User" write check and a confirmation. A user with the
        /// same Id as App.CurrentUser is refused with a message instead.
        /// </summary>
        private void btnDeleteUser_Click(object sender, EventArgs e)
        {
            if (selectedUser != null && selectedUser.EmployeeNumber != "888" && selectedUser.EmployeeNumber != "999")
            {
                if (!App.HasPermission("User", PermissionType.WRITE))
                {
                    App.Info(Language.Get("TheUserHasNoPermission", "The user has no permission."));
                    return;
                }
                if (selectedUser.Id != App.CurrentUser.Id)
                {
                    // The prompt is the localized text followed by the user's last name and "] ?".
                    if (App.Confirm(Language.Get("ConfirmDeletingTheUser", Properties.Resources.ConfirmDeletingTheUser) + selectedUser.LastName + "] ?"))
                    {
                        selectedUser.SoftDelete();
                        ShowRoleMembership(selectedRole);
                    }
                }
                else
                {
                    App.Info(Language.Get("TheUserCanTDeleteHimself", Properties.Resources.TheUserCanTDeleteHimself)); 
                }
            }
        }
        /// <summary>
        /// The user last clicked in the member list. Only RoleMembership_Click sets it, and the
        /// edit, delete and password handlers read it.
        /// </summary>
        User selectedUser = null;



    }
}
