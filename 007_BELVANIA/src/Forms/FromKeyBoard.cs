/*
 * Provides an on-screen keyboard control with its own entry line, plus the integer constants that
 * pick its key set. Both key panels type into the same TextBox, and their Enter key raises OKClick
 * just like the OK button. ShowKeys makes exactly one panel visible, chosen from _keyBoardType.
 * Text changes are passed on through the control's own TextChanged event, which hides the
 * inherited one and sends the entered string as sender instead of the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Forms.Controls;

namespace BELVANIA
{
    /// <summary>The key sets of FromKeyBoard.KeyBoardType.</summary>
    public static class KeyBoardType
    {
        /// <summary>
        /// Any value other than Digit shows the letter keys, since ShowKeys tests only for Digit.
        /// </summary>
        public const int Digit = 1;
        public const int ABC = 2;
    }
}

namespace BELVANIA.Forms
{
    /// <summary>
    /// The on-screen keyboard with its own entry line: KeyValue is what has been typed, TextChanged is raised
    /// with that text as sender on every key, OK raises OKClick and Close raises CloseClick. KeySource tells the
    /// owning form what the entry is for; KeyBoardType shows the letter (ABC) or number (Digit) keys.
    /// </summary>
    public class FromKeyBoard : UserControl
    {
        private readonly TextBox txtValue = new TextBox();
        private readonly ScreenKeyboard keysABC = new ScreenKeyboard();
        private readonly ScreenNumKeyboard keysDigit = new ScreenNumKeyboard();
        private readonly Panel pnlTop = new Panel();
        private readonly Button btnOK = new Button();
        private readonly Button btnClose = new Button();
        /// <summary>
        /// The control shows letters until KeyBoardType is set.
        /// </summary>
        private int _keyBoardType = BELVANIA.KeyBoardType.ABC;
        private string _keySource = string.Empty;

        public event EventHandler OKClick;
        public event EventHandler CloseClick;
        /// <summary>
        /// This hides UserControl.TextChanged. Subscribers reached through a Control reference get
        /// the base event, which typing in the entry line does not raise.
        /// </summary>
        public new event EventHandler TextChanged;

        public FromKeyBoard()
        {
            this.BackColor = Color.Black;
            this.Size = new Size(718, 318);
            txtValue.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Bold);
            txtValue.Dock = DockStyle.Fill;
            txtValue.TextChanged += new EventHandler(txtValue_TextChanged);
            btnOK.Text = Language.Get("OK", "OK");
            btnOK.Dock = DockStyle.Right;
            btnOK.Width = 90;
            btnOK.BackColor = Color.WhiteSmoke;
            btnOK.ForeColor = Color.Black;
            btnOK.Click += new EventHandler(btnOK_Click);
            btnClose.Text = Language.Get("Close", "Close");
            btnClose.Dock = DockStyle.Right;
            btnClose.Width = 90;
            btnClose.BackColor = Color.WhiteSmoke;
            btnClose.ForeColor = Color.Black;
            btnClose.Click += new EventHandler(btnClose_Click);
            // The buttons are added after the fill-docked TextBox, and later-added controls are
            // docked first. So Close sits at the far right, OK sits left of it, and the TextBox
            // takes the rest.
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Height = 40;
            pnlTop.Controls.Add(txtValue);
            pnlTop.Controls.Add(btnOK);
            pnlTop.Controls.Add(btnClose);
            keysABC.Dock = DockStyle.Fill;
            keysDigit.Dock = DockStyle.Fill;
            keysABC.TargetControl = txtValue;
            keysDigit.TargetControl = txtValue;
            // Enter on either key panel goes to the OK handler, so owners only need OKClick.
            keysABC.EnterKeyPressed += new EventHandler(btnOK_Click);
            keysDigit.EnterKeyPressed += new EventHandler(btnOK_Click);
            // pnlTop is added last, so it is docked first and takes the top 40 pixels. The single
            // visible key panel fills the space below it.
            this.Controls.Add(keysABC);
            this.Controls.Add(keysDigit);
            this.Controls.Add(pnlTop);
            ShowKeys();
        }

        [DefaultValue("")]
        public string KeyValue
        {
            get { return txtValue.Text; }
            set
            {
                // Null becomes empty, and the caret moves to the end so further keys append.
                txtValue.Text = value ?? string.Empty;
                txtValue.SelectionStart = txtValue.TextLength;
            }
        }

        [DefaultValue("")]
        public string KeySource
        {
            get { return _keySource; }
            // Null is stored as empty, so owners can compare KeySource without a null check.
            set { _keySource = value ?? string.Empty; }
        }

        public int KeyBoardType
        {
            get { return _keyBoardType; }
            set
            {
                _keyBoardType = value;
                // ShowKeys runs again here, so the switch takes effect at once.
                ShowKeys();
            }
        }

        private void ShowKeys()
        {
            keysDigit.Visible = _keyBoardType == BELVANIA.KeyBoardType.Digit;
            keysABC.Visible = !keysDigit.Visible;
        }

        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            // The sender is the text string, not this control, so handlers must cast sender to
            // string.
            if (TextChanged != null) TextChanged(txtValue.Text, e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Raised with this control as sender and no data. The owner reads KeyValue itself.
            if (OKClick != null) OKClick(this, EventArgs.Empty);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Like OK, this leaves hiding or removing the keyboard to the owner.
            if (CloseClick != null) CloseClick(this, EventArgs.Empty);
        }
    }
}
