using System;
using System.Drawing;
using System.Windows.Forms;

namespace BELVANIA.Forms
{
    /// <summary>
    /// The plain layout of the console's small edit dialogs: labelled fields one under the other and
    /// OK/Cancel; OK closes with DialogResult.OK only when Accept (the form's own check and save) is true.
    /// </summary>
    public class DetailDialog : Form
    {
        private int top = 12;
        protected readonly Button btnOK = new Button();
        protected readonly Button btnCancel = new Button();

        public DetailDialog()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = this.MinimizeBox = false;
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.Click += delegate { if (Accept()) this.DialogResult = DialogResult.OK; };
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            Layout();
            this.Load += delegate { Language.Set(this); };
        }

        /// <summary>Adds a labelled field (the label is named "lbl" + the control's name).</summary>
        protected T AddField<T>(string name, string text, T control) where T : Control
        {
            Label lbl = new Label();
            lbl.Name = "lbl" + name;
            lbl.Text = text;
            lbl.SetBounds(12, top + 3, 140, 20);
            control.Name = name;
            control.SetBounds(156, top, 240, control is ListBox || control is DataGridView ? 160 : 22);
            Controls.Add(lbl);
            Controls.Add(control);
            top += control.Height + 8;
            Layout();
            return control;
        }

        private new void Layout()
        {
            btnOK.SetBounds(216, top + 8, 85, 28);
            btnCancel.SetBounds(311, top + 8, 85, 28);
            this.ClientSize = new Size(410, top + 50);
        }

        protected virtual bool Accept()
        {
            return true;
        }

        /// <summary>The decimal in a box, or null (after telling the user) when it is no number.</summary>
        protected static decimal? ReadDecimal(TextBox box)
        {
            decimal d;
            if (decimal.TryParse(box.Text.Trim(), out d)) return d;
            App.Info(Language.Get("InvalidValue", "Invalid value.") + " " + box.Text);
            box.Focus();
            return null;
        }
    }
}
