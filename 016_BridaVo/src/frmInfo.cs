/*
 * Builds its labels and OK button in code in the constructor; SetText fills the labels and the
 * caller shows the form. The form stays above other windows, off the taskbar and fixed in size.
 * Both OK and the title-bar close only hide it, so the same window is reused for the next message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BridaVo
{
    // The pop-up that Print shows over the desktop: a call-waiter message (table, time, request) or a printer error
    // (time, message). One instance is kept and shown again, so closing it only hides it.
    public class frmInfo : Form
    {
        private Label lblTable;
        private Label lblTime;
        private Label lblInfo;
        private Button btnOK;

        public frmInfo()
        {
            this.lblTable = new Label();
            this.lblTime = new Label();
            this.lblInfo = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            this.lblTable.Font = new Font("SimSun", 18F, FontStyle.Bold);
            this.lblTable.Location = new Point(12, 12);
            this.lblTable.Size = new Size(376, 34);
            this.lblTime.Location = new Point(12, 50);
            this.lblTime.Size = new Size(376, 22);
            this.lblInfo.Font = new Font("SimSun", 14F);
            this.lblInfo.Location = new Point(12, 76);
            this.lblInfo.Size = new Size(376, 84);
            this.btnOK.Text = "OK";
            this.btnOK.Location = new Point(156, 168);
            this.btnOK.Size = new Size(88, 32);
            // Hides instead of closing, so the instance is not disposed and can be shown again.
            this.btnOK.Click += (s, e) => this.Hide();
            this.ClientSize = new Size(400, 212);
            this.Controls.AddRange(new Control[] { this.lblTable, this.lblTime, this.lblInfo, this.btnOK });
            this.Text = "BridaVo";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ShowInTaskbar = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // Only user closes are turned into hides; closes for shutdown or Application.Exit go
            // on, so the program can still end.
            this.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; this.Hide(); } };
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only sets the text; the form's visibility is unchanged.
        /// </summary>
        public void SetText(string Table, string Time, string Info)
        {
            this.lblTable.Text = Table;
            this.lblTime.Text = Time;
            this.lblInfo.Text = Info;
        }

        public void SetText(string Time, string Info)
        {
            // The table label is blanked; e.g. SetText("12:30", "Out of paper") shows only the
            // time and the message.
            this.SetText(string.Empty, Time, Info);
        }
    }
}
