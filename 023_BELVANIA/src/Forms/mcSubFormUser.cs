/*
 * Lists users and lets the current user create, edit and soft-delete users and reset a password,
 * with each step gated by "User" permissions. SelectedIndexChanged tracks the selection in
 * selectedUser, and setButtonStatus enables the buttons from that selection and the Execute and
 * Modify permissions. Create and edit both run frmUserDetail and check the returned user's
 * employee number against existing users. They then save the user and its pay info, refill the
 * list and call UserManagement.UserInfoUpdated. The password button and the list's context menu
 * share one handler, which adds checks based on whether a user holds a role with Id 1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BELVANIA.Business;

namespace BELVANIA.Forms
{
    public partial class mcSubFormUser : Form
    {
        public mcSubFormUser()
        {
            InitializeComponent();

            Language.Set(this);
        }
        /// <summary>
        /// Set only from the list selection; null when nothing is selected, which leaves the
        /// delete, edit and password buttons disabled.
        /// </summary>
        private User selectedUser = null;

        /// <summary>
        /// Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mcSubFormUser_Load(object sender, EventArgs e)
        {
            UserManagement.InitUserListView(lvwUser);
            UserManagement.FillUserListView(lvwUser);
            // Without Execute permission all three user buttons start disabled; otherwise delete
            // and edit still wait for a selection through setButtonStatus.
            if (!App.HasPermission("User", PermissionType.Execute))
            {
                btnDeleteUser.Enabled = false;
                btnNewUser.Enabled = false;
                btnEditUser.Enabled = false;
            }
            else
            {
                btnNewUser.Enabled = true;
                btnNewUser.Enabled = true;
            }
        }

        /// <summary>
        /// New User
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNewUser_Click(object sender, EventArgs e)
        {
            frmUserDetail frm = new frmUserDetail();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                User newUser = frm.NewUser;
                // A user with the same employee number blocks the insert entirely, so nothing is
                // saved, not even the pay info.
                User existUser = User.GetUserByEmployeeNumber(newUser.EmployeeNumber);
                if (existUser == null)
                {
                    newUser.Insert();
                    frm.SavePayInfo();
                    UserManagement.FillUserListView(lvwUser);
                    UserManagement.UserInfoUpdated();
                }
                else
                {
                    App.Info(Language.Get("CanTCreateNewUserBecauseTheEmployeeIdIsUsed", Properties.Resources.CanTCreateNewUserBecauseTheEmployeeIdIsUsed));
                }
            }
        }

        /// <summary>
        /// Delete User.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteUser_Click(object sender, EventArgs e)
        {
            if (selectedUser != null)
            {
                // A user can never delete the account they are logged in with, compared by Id.
                if (selectedUser.Id != App.CurrentUser.Id)
                {
                    if (App.Confirm(Language.Get("ConfirmDeletingTheUser", Properties.Resources.ConfirmDeletingTheUser) + selectedUser.LastName + "] ?"))
                    {
                        // Removing only the selected row keeps the list in step without reloading
                        // it.
                        selectedUser.SoftDelete();
                        lvwUser.SelectedItems[0].Remove();
                        UserManagement.UserInfoUpdated();

                    }
                }
                else
                {
                    App.Info(Language.Get("TheUserCanTDeleteHimself", Properties.Resources.TheUserCanTDeleteHimself));
                }
            }
        }

        /// <summary>
        /// Update User
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditUser_Click(object sender, EventArgs e)
        {
            // Refreshing the buttons first makes the double-click path follow the same rules as
            // the button: with no selection or without Modify permission the edit button is
            // disabled and no dialog opens.
            setButtonStatus();
            if (selectedUser != null && btnEditUser.Enabled)
            {
                frmUserDetail frm = new frmUserDetail(selectedUser);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    User newUser = frm.NewUser;
                    User existUser = User.GetUserByEmployeeNumber(newUser.EmployeeNumber);
                    // Matching its own record is allowed: editing user 5 while keeping employee
                    // number E1 finds user 5 again, so the update goes ahead.
                    if (existUser != null && existUser.Id != newUser.Id)
                    {
                        App.Info(Language.Get("CanTUpdateNewUserBecauseThereIsAUserWhichHasSameEmployeeId", Properties.Resources.CanTUpdateNewUserBecauseThereIsAUserWhichHasSameEmployeeId));
                    }
                    else
                    {
                        // An empty card number skips the card check. A card held by another user
                        // clears the card on the edited object, shows a message and returns before
                        // Update, so none of the dialog's changes are stored.
                        if (newUser.CardNumber.Length > 0)
                        {
                            existUser = User.GetUserByCardNumber(newUser.CardNumber);
                            if (existUser != null && existUser.Id != newUser.Id)
                            {
                                newUser.CardNumber = string.Empty;
                                App.Info(Language.Get("CanTUpdateNewUserBecauseThereIsAUserWhichHasSameCardNumber", "Cannot Update New User ,Because There Is A User Which Has Same CardNumber"));
                                return;
                            }
                        }
                        newUser.Update();
                        frm.SavePayInfo();
                        UserManagement.FillUserListView(lvwUser);
                        UserManagement.UserInfoUpdated();
                    }
                }
            }
        }

        private void lvwUser_DoubleClick(object sender, EventArgs e)
        {
            btnEditUser_Click(sender, e);
        }

        private void lvwUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one item is selected, and its Tag holds the User.
            if (lvwUser.SelectedItems.Count != 0)
                this.selectedUser = lvwUser.SelectedItems[0].Tag as User;
            else
                this.selectedUser = null;
            setButtonStatus();
        }

        private void setButtonStatus()
        {
            if (selectedUser == null)
            {
                btnDeleteUser.Enabled = false;
                btnEditUser.Enabled = false;
                btnPwd.Enabled = false;
            }
            else
            {
                // Delete and edit are enabled separately: Execute enables delete, while Modify
                // enables edit and the password button, and without Modify only edit is disabled.
                if (App.HasPermission("User", PermissionType.Execute))
                    btnDeleteUser.Enabled = true;
                if (App.HasPermission("User", PermissionType.Modify))
                {
                    btnPwd.Enabled = true;
                    btnEditUser.Enabled = true;
                }
                else
                    btnEditUser.Enabled = false;
            }
        }

        private void lvwUser_MouseDown(object sender, MouseEventArgs e)
        {
            // Only right clicks matter; the reset item is hidden when the click lands on empty
            // space, so the menu offers it only over a row.
            if (e.Button != MouseButtons.Right)
                return;
            ListViewItem item = lvwUser.GetItemAt(e.X, e.Y);
            if (item != null)
                menuResetPwd.Visible = true;
            else
                menuResetPwd.Visible = false;
        }

        private void menuResetPwd_Click(object sender, EventArgs e)
        {
            if (selectedUser == null)
            {
                App.Info(Language.Get("PleaseFirstSelectAUser", Properties.Resources.PleaseFirstSelectAUser));
                return;
            }
            // Users holding role Id 1 may reset anyone. Other users are refused when the target
            // holds that role, may always reset their own password (same employee number), and
            // need Modify permission for anyone else; for example, a user without Modify who tries
            // to reset another user's password is refused.
            if (!IsOwer(App.CurrentUser))
            {
                if (IsOwer(selectedUser))
                {
                    App.Info(Language.Get("TheUserHasNoPermission", "The user has no permission."));
                    return;
                }
                else if (selectedUser.EmployeeNumber != App.CurrentUser.EmployeeNumber)
                {

                    if (!App.HasPermission("User", PermissionType.Modify))
                    {
                        App.Info(Language.Get("TheUserHasNoPermission", "The user has no permission."));
                        return;
                    }

                }
            }
            frmPasswordReset frm = new frmPasswordReset(selectedUser, false);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                App.Info(
                    String.Format(Language.Get("TheUserPasswordHasBeenModifiedSuccessfully", Properties.Resources.TheUserPasswordHasBeenModifiedSuccessfully))
                    );
            }

        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnPwd_Click(object sender, EventArgs e)
        {
            // The handler ignores its arguments, so nulls are passed.
            menuResetPwd_Click(null, null);
        }
        private bool IsOwer(User u)
        {
            // Returns true as soon as any of the user's roles has Id 1; a user with no roles gives
            // false.
            for (int i = 0; i < u.Roles.Count; i++)
            {
                if (u.Roles[i].Id == 1)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
