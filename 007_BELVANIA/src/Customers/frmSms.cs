/*
 * Sends one typed message to a set of mobile numbers through App.BridaVo.SendSms. _Mobiles holds
 * the receivers and is replaced whole each time the customer picker returns OK. ShowMobiles
 * redraws the receiver label. The template dialog is only opened and closed. Send checks its
 * inputs, sends to each number in turn, and reports sent and failed counts, listing each failure
 * with the service's answer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Forms.POS;

namespace BELVANIA.Customers
{
    /// <summary>
    /// SMS to customers (management panel "sms"): the receivers are picked with FrmSmsSelectCustomer,
    /// Templates opens FrmSmsTemplate (the store's SMS templates), and Send sends the message to each
    /// number through the cloud service (App.BridaVo.SendSms), listing what it answered.
    /// </summary>
    public class frmSms : Form
    {
        /// <summary>
        /// Starts empty, so the label reads "-" and Send refuses until customers are picked.
        /// </summary>
        private List<string> _Mobiles = new List<string>();
        private Label lblMobiles;
        private Button btnSelect;
        private Button btnTemplate;
        private TextBox tMessage;
        private Label lblMsg;
        private Button btnSend;
        private Button btnClose;

        public frmSms()
        {
            InitializeComponent();
            Language.Set(this);
            ShowMobiles();
        }

        private void ShowMobiles()
        {
            lblMobiles.Text = string.Format("{0}: {1}", Language.Get("Receiver", "Receiver"), _Mobiles.Count == 0 ? "-" : string.Join(",", _Mobiles.ToArray()));
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            FrmSmsSelectCustomer frm = new FrmSmsSelectCustomer();
            frm.init();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Replaces the earlier receivers rather than adding to them.
                _Mobiles = frm.GetMobiles();
                ShowMobiles();
            }
            frm.Dispose();
        }

        private void btnTemplate_Click(object sender, EventArgs e)
        {
            FrmSmsTemplate frm = new FrmSmsTemplate();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string message = tMessage.Text.Trim();
            if (_Mobiles.Count == 0 || message.Length == 0)
            {
                lblMsg.Text = Language.Get("PleaseSelectTheReceiverAndInputTheMessage", "Please select the receiver and input the message");
                return;
            }
            // With no cloud service object, Send returns silently and leaves the label unchanged.
            if (App.BridaVo == null) return;
            Cursor = Cursors.WaitCursor;
            int sent = 0;
            List<string> failed = new List<string>();
            foreach (string mobile in _Mobiles)
            {
                // Calls run one after another on the UI thread, hence the wait cursor around the
                // loop.
                string ret = App.BridaVo.SendSms(mobile, message);
                // An empty or null answer counts as sent, and any other text is kept as the
                // reason. For example, three numbers with one non-empty answer give "Sent: 2
                // Failed: 1".
                if (string.IsNullOrEmpty(ret)) sent++;
                else failed.Add(mobile + " " + ret);
            }
            Cursor = Cursors.Default;
            lblMsg.Text = string.Format("{0}: {1}  {2}: {3}", Language.Get("Sent", "Sent"), sent, Language.Get("Failed", "Failed"), failed.Count);
            if (failed.Count > 0) App.POSInfo(string.Join("\r\n", failed.ToArray()));
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Close returns OK whether or not anything was sent.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Controls are built in code, and the message box takes at most 300 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMobiles = new Label();
            this.btnSelect = new Button();
            this.btnTemplate = new Button();
            this.tMessage = new TextBox();
            this.lblMsg = new Label();
            this.btnSend = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.lblMobiles.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.lblMobiles.Location = new Point(12, 12);
            this.lblMobiles.Name = "lblMobiles";
            this.lblMobiles.Size = new Size(576, 48);
            this.btnSelect.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.btnSelect.Location = new Point(12, 66);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new Size(160, 44);
            this.btnSelect.Text = "Customers";
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            this.btnTemplate.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.btnTemplate.Location = new Point(184, 66);
            this.btnTemplate.Name = "btnTemplate";
            this.btnTemplate.Size = new Size(160, 44);
            this.btnTemplate.Text = "Templates";
            this.btnTemplate.Click += new EventHandler(this.btnTemplate_Click);
            this.tMessage.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.tMessage.Location = new Point(12, 120);
            this.tMessage.MaxLength = 300;
            this.tMessage.Multiline = true;
            this.tMessage.Name = "tMessage";
            this.tMessage.Size = new Size(576, 160);
            this.lblMsg.ForeColor = Color.Red;
            this.lblMsg.Location = new Point(12, 286);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new Size(576, 20);
            this.btnSend.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.btnSend.Location = new Point(12, 312);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(120, 44);
            this.btnSend.Text = "Send";
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.btnClose.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.btnClose.Location = new Point(468, 312);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(120, 44);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.ClientSize = new Size(600, 368);
            this.Controls.AddRange(new Control[] { this.lblMobiles, this.btnSelect, this.btnTemplate, this.tMessage, this.lblMsg, this.btnSend, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmSms";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SMS";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
