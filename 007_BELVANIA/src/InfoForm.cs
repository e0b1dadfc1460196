/*
 * Builds a borderless, top-most message dialog whose title, title colour and visible buttons
 * depend on the InformationType passed in. The constructor sets the texts and hides buttons by
 * type, then calls LayoutButtons to centre the ones that remain. The Resize handler repeats that,
 * so the row stays centred when the size changes. The text properties let callers relabel buttons
 * after construction, and each button sets DialogResult and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BELVANIA
{
    /// <summary>
    /// The POS message box: a title, a message and the buttons its InformationType asks for.
    /// OK answers DialogResult.OK, the other button (Confirm2) DialogResult.Retry, Cancel DialogResult.Cancel.
    /// </summary>
    public partial class InfoForm : Form
    {
        private InformationType _type;

        public InfoForm(string message, InformationType type)
            : this(null, message, type)
        {
        }

        public InfoForm(string caption, string message, InformationType type)
        {
            InitializeComponent();
            _type = type;
            // A null caption falls back to the type's default title from TitleOf.
            lblTitle.Text = caption ?? TitleOf(type);
            lblMessage.Text = message;
            switch (type)
            {
                case InformationType.Information:
                case InformationType.Error:
                case InformationType.Warn:
                    btnCancel.Visible = false;
                    btnOther.Visible = false;
                    btnOK.Text = Language.Get("OK", "OK");
                    break;
                // Confirm2 only adds the third button; OK and Cancel keep their designer texts.
                // Confirm, WarnAndConfirm and any other type reach default, which shows OK and
                // Cancel only.
                case InformationType.Confirm2:
                    btnOther.Visible = true;
                    break;
                case InformationType.SaveAndExit:
                    btnOK.Text = Language.Get("Yes", "Yes");
                    btnCancel.Text = Language.Get("No", "No");
                    btnOther.Visible = false;
                    break;
                default:
                    btnOther.Visible = false;
                    break;
            }
            // Error gets a red title bar and the two warning types get an orange one; all other
            // types keep the designer's steel blue.
            if (type == InformationType.Error) lblTitle.BackColor = Color.Firebrick;
            else if (type == InformationType.Warn || type == InformationType.WarnAndConfirm) lblTitle.BackColor = Color.DarkOrange;
            LayoutButtons();
        }

        public string OKText
        {
            get { return btnOK.Text; }
            set { btnOK.Text = value; }
        }

        public string CancelText
        {
            get { return btnCancel.Text; }
            set { btnCancel.Text = value; }
        }

        public string OtherText
        {
            get { return btnOther.Text; }
            set { btnOther.Text = value; }
        }

        public int WindowHeight
        {
            get { return this.Height; }
            set { this.Height = value; }
        }

        private static string TitleOf(InformationType type)
        {
            switch (type)
            {
                case InformationType.Error: return Language.Get("Error", "Error");
                case InformationType.Warn:
                case InformationType.WarnAndConfirm: return Language.Get("Warn", "Warn");
                case InformationType.Confirm:
                case InformationType.Confirm2:
                case InformationType.SaveAndExit: return Language.Get("Confirm", "Confirm");
                default: return Language.Get("Information", "Information");
            }
        }

        private void LayoutButtons()
        {
            Button[] buttons = { btnOK, btnOther, btnCancel };
            int count = 0;
            foreach (Button b in buttons) if (b.Visible) count++;
            // The width assumes every visible button is as wide as btnOK, with 20 px gaps. For
            // example, three 120 px buttons in the 480 px panel give 3*120+2*20=400, so
            // left=(480-400)/2=40 and the buttons sit at 40, 180 and 320. A single button gives
            // left=180.
            int width = count * btnOK.Width + (count - 1) * 20;
            int left = (pnlButtons.Width - width) / 2;
            foreach (Button b in buttons)
            {
                if (!b.Visible) continue;
                b.Left = left;
                left += b.Width + 20;
            }
        }

        private void InfoForm_Resize(object sender, EventArgs e)
        {
            LayoutButtons();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Close also ends the form when it was shown with Show rather than ShowDialog, where
            // setting DialogResult alone does not close it.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnOther_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Retry;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
