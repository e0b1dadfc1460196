/*
 * Sets a User's password through User.ResetPassword. When askOldPassword is false, the
 * old-password box is never added to the form, so its text stays empty and only the two new
 * entries are checked before the reset.
 */
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    /// <summary>
    /// Sets a user's password: the new one twice, and the current one first when askOldPassword is true.
    /// </summary>
    public class frmPasswordReset : DetailDialog
    {
        private readonly User user;
        private readonly bool askOldPassword;
        private readonly TextBox txtOldPassword = new TextBox();
        private readonly TextBox txtNewPassword = new TextBox();
        private readonly TextBox txtConfirmPassword = new TextBox();

        public frmPasswordReset(User user, bool askOldPassword)
        {
            this.Name = "frmPasswordReset";
            this.Text = Language.Get("ResetPassword", "Reset Password") + " - " + user.EmployeeNumber;
            this.user = user;
            this.askOldPassword = askOldPassword;
            // All three boxes mask their text with the system password character.
            txtOldPassword.UseSystemPasswordChar = txtNewPassword.UseSystemPasswordChar = txtConfirmPassword.UseSystemPasswordChar = true;
            if (askOldPassword) AddField("txtOldPassword", Language.Get("OldPassword", "Old Password"), txtOldPassword);
            AddField("txtNewPassword", Language.Get("NewPassword", "New Password"), txtNewPassword);
            AddField("txtConfirmPassword", Language.Get("ConfirmPassword", "Confirm Password"), txtConfirmPassword);
        }

        protected override bool Accept()
        {
            // The old entry is compared exactly with the user's UserPassword, case and spaces
            // included.
            if (askOldPassword && txtOldPassword.Text != user.UserPassword)
            {
                App.Info(Language.Get("TheOldPasswordIsIncorrect", "The old password is incorrect."));
                return false;
            }
            // An empty new password is refused with the same message as a mismatch.
            if (txtNewPassword.Text.Length == 0 || txtNewPassword.Text != txtConfirmPassword.Text)
            {
                App.Info(Language.Get("ThePasswordsDoNotMatch", "The passwords do not match."));
                return false;
            }
            // Passes the old text as typed, which is the empty string when that box was not shown.
            user.ResetPassword(txtOldPassword.Text, txtNewPassword.Text, DatabaseHelper.GetDatabaseConnectionString());
            return true;
        }
    }
}
