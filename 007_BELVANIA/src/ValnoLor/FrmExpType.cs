/*
 * Dialog that collects a name and an income-or-expense kind for a new expense category; the caller
 * reads ExpTypeName and ExpType after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BELVANIA.ValnoLor
{
    /// <summary>
    /// A new expense category for FrmExpenses: its name (ExpTypeName) and whether it is income
    /// (ExpType 1) or an expense (ExpType 2).
    /// </summary>
    public class FrmExpType : Form
    {
        private Label lblName;
        private TextBox tName;
        private RadioButton rbIncome;
        private RadioButton rbExpense;
        private Button btnOK;
        private Button btnCancel;
        private Label lblMsg;

        public FrmExpType()
        {
            InitializeComponent();
            Language.Set(this);
        }

        public string ExpTypeName
        {
            get { return tName.Text.Trim(); }
        }

        public int ExpType
        {
            // rbExpense starts checked, so ExpType is 2 unless the user picks rbIncome.
            get { return rbIncome.Checked ? 1 : 2; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the name is validated; the kind always has a value from the radio pair.
            if (ExpTypeName.Length == 0)
            {
                lblMsg.Text = Language.Get("PleaseInputTheName", "Please input the name");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.tName = new TextBox();
            this.rbIncome = new RadioButton();
            this.rbExpense = new RadioButton();
            this.lblMsg = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.lblName.Location = new Point(12, 18);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(80, 24);
            this.lblName.Text = "Name";
            this.tName.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            this.tName.Location = new Point(96, 15);
            this.tName.MaxLength = 30;
            this.tName.Name = "tName";
            this.tName.Size = new Size(260, 29);
            this.rbIncome.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.rbIncome.Location = new Point(96, 56);
            this.rbIncome.Name = "rbIncome";
            this.rbIncome.Size = new Size(120, 28);
            this.rbIncome.Text = "收入";
            this.rbExpense.Checked = true;
            this.rbExpense.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.rbExpense.Location = new Point(230, 56);
            this.rbExpense.Name = "rbExpense";
            this.rbExpense.Size = new Size(120, 28);
            this.rbExpense.Text = "支出";
            this.lblMsg.ForeColor = Color.Red;
            this.lblMsg.Location = new Point(12, 92);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new Size(344, 20);
            this.btnOK.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.btnOK.Location = new Point(96, 118);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(120, 44);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.btnCancel.Location = new Point(236, 118);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(120, 44);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(372, 176);
            this.Controls.AddRange(new Control[] { this.lblName, this.tName, this.rbIncome, this.rbExpense, this.lblMsg, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExpType";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Expense Type";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
