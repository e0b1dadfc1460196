/*
 * Builds a fixed-size dialog by hand with absolute bounds. On OK it calls User.Login with the
 * trimmed employee number and the password exactly as typed. A null result shows a message, clears
 * the password and leaves the dialog open for another try. A user is stored in LoginUser before
 * DialogResult is set to OK, which closes the modal dialog. Cancel or Escape closes it with Cancel
 * and leaves LoginUser null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA
{
    /// <summary>
    /// The console's login dialog: employee number and password, checked with User.Login. On success the
    /// dialog closes with OK and LoginUser holds the user; a wrong entry is told and may be retried.
    /// </summary>
    public class LoginForm : Form
    {
        private readonly Label lblEmployeeNumber = new Label();
        private readonly TextBox txtEmployeeNumber = new TextBox();
        private readonly Label lblPassword = new Label();
        private readonly TextBox txtPassword = new TextBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        /// <summary>
        /// Stays null until a login succeeds.
        /// </summary>
        public User LoginUser { get; private set; }

        public LoginForm()
        {
            this.Name = "LoginForm";
            this.Text = App.AppName + " - " + Language.Get("Login", "Login");
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ClientSize = new Size(330, 130);
            lblEmployeeNumber.Name = "lblEmployeeNumber";
            lblEmployeeNumber.Text = Language.Get("EmployeeNumber", "Employee Number");
            lblEmployeeNumber.SetBounds(12, 17, 120, 20);
            txtEmployeeNumber.Name = "txtEmployeeNumber";
            txtEmployeeNumber.SetBounds(136, 14, 180, 22);
            lblPassword.Name = "lblPassword";
            lblPassword.Text = Language.Get("Password", "Password");
            lblPassword.SetBounds(12, 49, 120, 20);
            txtPassword.Name = "txtPassword";
            // Typed characters are masked.
            txtPassword.UseSystemPasswordChar = true;
            txtPassword.SetBounds(136, 46, 180, 22);
            btnOK.Name = "btnOK";
            btnOK.Text = Language.Get("OK", "OK");
            btnOK.SetBounds(136, 88, 85, 28);
            // btnOK has no DialogResult of its own, so the dialog closes only when the click
            // handler sets one after a successful login.
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = Language.Get("Cancel", "Cancel");
            btnCancel.SetBounds(231, 88, 85, 28);
            // Cancel closes a modal dialog without running any check.
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { lblEmployeeNumber, txtEmployeeNumber, lblPassword, txtPassword, btnOK, btnCancel });
            // Enter clicks OK and Escape clicks Cancel.
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the employee number is trimmed; spaces in the password count as typed.
            User user = User.Login(txtEmployeeNumber.Text.Trim(), txtPassword.Text);
            if (user == null)
            {
                App.Info(Language.Get("TheEmployeeNumberOrPasswordIsIncorrect", "The employee number or password is incorrect."));
                // Only the password is cleared, so the employee number can be kept for the retry.
                txtPassword.Text = string.Empty;
                txtPassword.Focus();
                return;
            }
            // LoginUser is set first, so it is ready when ShowDialog returns OK to the caller.
            LoginUser = user;
            this.DialogResult = DialogResult.OK;
        }
    }
}
