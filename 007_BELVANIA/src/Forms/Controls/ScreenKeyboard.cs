using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BELVANIA.Forms.Controls
{
    /// <summary>
    /// An on-screen keyboard that types into its TargetControl: key rows laid out to fill the control,
    /// Back deletes before the caret, Clear empties the target, Enter raises EnterKeyPressed.
    /// The screens' keyboards and keypads are this with their own key rows.
    /// </summary>
    public class ScreenKeyboard : UserControl
    {
        public const string KeyBack = "←", KeyClear = "C", KeyEnter = "Enter", KeySpace = "Space", KeyShift = "Shift";

        private readonly List<List<Button>> _rows = new List<List<Button>>();
        private Control _targetControl;
        private bool _shift;

        public event EventHandler EnterKeyPressed;

        public ScreenKeyboard()
            : this(new string[] {
                "1 2 3 4 5 6 7 8 9 0 " + KeyBack,
                "Q W E R T Y U I O P " + KeyClear,
                "A S D F G H J K L " + KeyEnter,
                KeyShift + " Z X C V B N M , . @",
                KeySpace })
        {
        }

        protected ScreenKeyboard(string[] rows)
        {
            this.BackColor = Color.Black;
            this.Size = new Size(560, 220);
            foreach (string row in rows)
            {
                List<Button> keys = new List<Button>();
                foreach (string key in row.Split(' '))
                {
                    Button b = new Button();
                    b.Text = key;
                    b.Tag = key;
                    b.TabStop = false;
                    b.BackColor = Color.WhiteSmoke;
                    b.ForeColor = Color.Black;   // not the parent's (a keyboard on a dark panel is given white)
                    b.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
                    b.Click += new EventHandler(key_Click);
                    keys.Add(b);
                    this.Controls.Add(b);
                }
                _rows.Add(keys);
            }
            LayoutKeys();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control TargetControl
        {
            get { return _targetControl; }
            set { _targetControl = value; }
        }

        /// <summary>Ends the current entry: the text stays in the target, Shift is released and the
        /// keyboard lets go of the target, so no later key types into a closed form.</summary>
        public void SaveData()
        {
            _shift = false;
            _targetControl = null;
        }

        // Laid out on every layout of the keyboard, not only on its resize: a form that scales itself (AutoScaleMode
        // Font) scales the keyboard and then its keys again, which would leave them past its size.
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutKeys();
        }

        // Each row fills the width to its last pixel; a key with a long label (Enter, Shift) takes
        // room for it, one unit for every three letters.
        private void LayoutKeys()
        {
            if (_rows.Count == 0) return;
            Size size = this.ClientSize;
            for (int r = 0; r < _rows.Count; r++)
            {
                float units = 0, x = 0;
                foreach (Button b in _rows[r]) units += Weight(b);
                int top = r * size.Height / _rows.Count, bottom = (r + 1) * size.Height / _rows.Count;
                foreach (Button b in _rows[r])
                {
                    int left = (int)(x * size.Width / units);
                    x += Weight(b);
                    int right = (int)(x * size.Width / units);
                    b.SetBounds(left + 1, top + 1, right - left - 2, bottom - top - 2);
                }
            }
        }

        private static float Weight(Button key)
        {
            return Math.Max(1f, ((string)key.Tag).Length / 3f);
        }

        private void key_Click(object sender, EventArgs e)
        {
            string key = (string)((Button)sender).Tag;
            if (key == KeyEnter)
            {
                OnEnterKeyPressed();
                return;
            }
            if (key == KeyShift)
            {
                _shift = !_shift;
                return;
            }
            if (_targetControl == null || !_targetControl.Enabled) return;    // a locked box (a sent line's quantity) takes no key
            if (key == KeyBack) Backspace();
            else if (key == KeyClear) _targetControl.Text = string.Empty;
            else if (key == KeySpace) Type(" ");
            else Type(_shift || key.Length > 1 ? key : key.ToLowerInvariant());
            if (_targetControl.CanFocus) _targetControl.Focus();
        }

        protected virtual void OnEnterKeyPressed()
        {
            if (EnterKeyPressed != null) EnterKeyPressed(this, EventArgs.Empty);
        }

        /// <summary>Inserts the text at the target's caret (over its selection).</summary>
        protected virtual void Type(string text)
        {
            TextBoxBase box = _targetControl as TextBoxBase;
            if (box == null)
            {
                _targetControl.Text += text;
                return;
            }
            if (box.MaxLength > 0 && box.TextLength - box.SelectionLength + text.Length > box.MaxLength) return;
            int start = box.SelectionStart;
            box.Text = box.Text.Remove(start, box.SelectionLength).Insert(start, text);
            box.SelectionStart = start + text.Length;
        }

        protected virtual void Backspace()
        {
            TextBoxBase box = _targetControl as TextBoxBase;
            if (box == null)
            {
                string s = _targetControl.Text;
                if (s.Length > 0) _targetControl.Text = s.Substring(0, s.Length - 1);
                return;
            }
            int start = box.SelectionStart;
            if (box.SelectionLength > 0)
                box.Text = box.Text.Remove(start, box.SelectionLength);
            else if (start > 0)
            {
                box.Text = box.Text.Remove(start - 1, 1);
                start--;
            }
            box.SelectionStart = start;
        }
    }

    /// <summary>The number keys of the screens' forms.</summary>
    public class ScreenNumKeyboard : ScreenKeyboard
    {
        public ScreenNumKeyboard()
            : base(new string[] { "7 8 9", "4 5 6", "1 2 3", "0 . " + KeyBack, KeyClear + " " + KeyEnter })
        {
            this.Size = new Size(184, 230);
        }
    }

    /// <summary>The letter keys under the login-style screens (servers, clock in).</summary>
    public class LoginScreenKeyboard : ScreenKeyboard
    {
        public LoginScreenKeyboard()
            : base(new string[] { "Q W E R T Y U I O P", "A S D F G H J K L " + KeyBack, KeyShift + " Z X C V B N M " + KeyClear })
        {
            this.Size = new Size(564, 178);
        }
    }

    /// <summary>The number keys beside LoginScreenKeyboard.</summary>
    public class LoginScreenNumKeyboard : ScreenKeyboard
    {
        public LoginScreenNumKeyboard()
            : base(new string[] { "7 8 9", "4 5 6", "1 2 3", "0 " + KeyBack + " " + KeyEnter })
        {
            this.Size = new Size(184, 230);
        }
    }

    /// <summary>
    /// The number pad of the amount/quantity dialogs. InputType Decimal allows one decimal point,
    /// InputLength caps the digits, and while IsNew is set the next key replaces the target's text.
    /// </summary>
    public class NumberKeyPad : ScreenKeyboard
    {
        public enum InputValueType
        {
            Integer,
            Decimal
        }

        private readonly List<Control> _controls;
        private InputValueType _inputType = InputValueType.Integer;
        private int _inputLength = 0;
        private bool _isNew = false;

        public NumberKeyPad()
            : this(new List<Control>())
        {
        }

        public NumberKeyPad(List<Control> controls)
            : base(new string[] { "7 8 9", "4 5 6", "1 2 3", "0 . " + KeyBack, KeyClear + " " + KeyEnter })
        {
            _controls = controls;
            this.Size = new Size(240, 280);
            if (controls != null && controls.Count > 0) this.TargetControl = controls[0];
        }

        public InputValueType InputType
        {
            get { return _inputType; }
            set { _inputType = value; }
        }

        public int InputLength
        {
            get { return _inputLength; }
            set { _inputLength = value; }
        }

        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        protected override void Type(string text)
        {
            if (_isNew)
            {
                TargetControl.Text = string.Empty;
                _isNew = false;
            }
            string current = TargetControl.Text;
            if (text == ".")
            {
                if (_inputType != InputValueType.Decimal || current.Contains(".")) return;
                if (current.Length == 0) text = "0.";
            }
            if (_inputLength > 0 && current.Length + text.Length > _inputLength) return;
            base.Type(text);
        }
    }
}
