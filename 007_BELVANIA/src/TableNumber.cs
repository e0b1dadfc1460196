using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Forms.Controls;

namespace BELVANIA
{
    /// <summary>
    /// Asks for a table / ticket number on the number pad. It opens with App.CurrentTable.Id and, on OK,
    /// puts the number typed back into App.CurrentTable.Id; with no current table (none selected on the
    /// floor plan) the floor plan's table of that number becomes the current one, as a reservation is seated.
    /// </summary>
    public partial class TableNumber : Form
    {
        private NumberKeyPad numpad;

        public TableNumber()
        {
            InitializeComponent();
            lblTitle.Text = Language.Get("TableNumber", "Table Number");
            btnOK.Text = Language.Get("OK", "OK");
            btnCancel.Text = Language.Get("Cancel", "Cancel");
            numpad = new NumberKeyPad(new List<Control> { txtNumber });
            numpad.Dock = DockStyle.Fill;
            numpad.InputType = NumberKeyPad.InputValueType.Integer;
            numpad.InputLength = 9;
            numpad.IsNew = true;
            numpad.EnterKeyPressed += new EventHandler(btnOK_Click);
            pnlNumPad.Controls.Add(numpad);
            if (App.CurrentTable != null && App.CurrentTable.Id > 0) txtNumber.Text = App.CurrentTable.Id.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int number;
            if (!int.TryParse(txtNumber.Text.Trim(), out number) || number <= 0)
            {
                lblMsg.Text = Language.Get("PleaseInputTheTableNumber", "Please input the table number");
                return;
            }
            if (App.CurrentTable == null) App.CurrentTable = App.Tables.Find(t => t.Id == number) ?? new BELVANIA.Business.Table();
            App.CurrentTable.Id = number;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
