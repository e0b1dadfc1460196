/*
 * Backs a borderless dialog that edits four option-button settings: font size, rows, columns and a
 * default instruction. The constructor fills the three text boxes and stores the category list.
 * Load then wires the number labels to write into whichever text box last got focus, and builds
 * one button per category. SetBackColor highlights in OrangeRed the control whose Text equals the
 * current value in both group boxes. OK checks the numbers, saves four configuration keys and
 * returns DialogResult.OK.
 */
using BELVANIA.Business;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BELVANIA.Forms.POS
{
    public partial class FrmItemOptionSetting : Form
    {
        /// <summary>
        /// "Empty" means no instruction is chosen; Instruction_Click sets it back to this when the
        /// highlighted button is clicked again.
        /// </summary>
        private string instructinDefaultValue = "Empty";
        List<OptionCategory> instructions = null;
        /// <summary>
        /// Set by the three Enter handlers and written by Number_Click; it stays null until Load
        /// calls txtRows_Enter.
        /// </summary>
        TextBox CurrentTextBox = null;
        public FrmItemOptionSetting(int Rows, int Cols, float FontSize, string InstructionDefaultValue, List<OptionCategory> Instructions)
        {
            InitializeComponent();
            Language.Set(this);
            // Assigning Text here fires the TextChanged handlers wired in InitializeComponent, so
            // the constructor's values pass through the same two-character filtering as typed
            // input.
            txtFontSize.Text = FontSize.ToString();
            txtRows.Text = Rows.ToString();
            txtColumns.Text = Cols.ToString();
            instructinDefaultValue = InstructionDefaultValue;
            instructions = Instructions;
        }

        private void FrmItemOptionSetting_Load(object sender, EventArgs e)
        {
            SetNumberEvent();
            InitInstruction();
        }

        #region Number
        /// <summary>
        /// 绑定 Number 点击事件
        /// </summary>
        private void SetNumberEvent()
        {
            txtFontSize.Enter += new EventHandler(txtFontSize_Enter);
            txtRows.Enter += new EventHandler(txtRows_Enter);
            txtColumns.Enter += new EventHandler(txtColumns_Enter);
            foreach (Control c in groupBoxNumber.Controls)
            {
                // The only controls in groupBoxNumber are the labels "2" to "15", so each one
                // becomes a number key.
                c.Click += new EventHandler(Number_Click);
            }
            // Preselects the rows box so that a number click before any focus change writes to
            // txtRows instead of a null CurrentTextBox.
            txtRows_Enter(null, null);
        }

        void txtFontSize_Enter(object sender, EventArgs e)
        {
            CurrentTextBox = txtFontSize;
            // Highlights the label whose text equals the box value; for example "12" lights label
            // 12, while a value outside 2 to 15 lights none.
            SetBackColor(groupBoxNumber, CurrentTextBox.Text);
        }

        void txtRows_Enter(object sender, EventArgs e)
        {
            CurrentTextBox = txtRows;
            SetBackColor(groupBoxNumber, CurrentTextBox.Text);
        }

        void txtColumns_Enter(object sender, EventArgs e)
        {
            CurrentTextBox = txtColumns;
            SetBackColor(groupBoxNumber, CurrentTextBox.Text);
        }

        /// <summary>
        /// Number 按钮点击事件
        /// </summary>
        private void Number_Click(object sender, EventArgs e)
        {
            CurrentTextBox.Text = ((Control)sender).Text;
            SetBackColor(groupBoxNumber, CurrentTextBox.Text);
        }
        #endregion

        #region Instruction
        private void InitInstruction()
        {
            if (instructions == null || instructions.Count == 0) { return; }
            int w = groupBoxInstruction.Width - 10;
            // Integer split of the box width with a 3px gap; for example, with width 681 and 3
            // categories, w = 671 and barw = 671 / 3 - 3 = 220, and barh = 160 - 20 = 140.
            int barw = w / instructions.Count - 3;
            int barh = groupBoxInstruction.Height - 20;
            int barleft = 5;
            int bartop = 15;
            for (int i = 0; i < instructions.Count; i++)
            {
                Button btn = new Button();
                btn.Size = new Size(barw, barh);
                btn.Location = new Point(barleft, bartop);
                btn.Text = instructions[i].OptionCategoryName;
                btn.Click += Instruction_Click;
                groupBoxInstruction.Controls.Add(btn);
                barleft += barw + 3;
            }
            // Matching is by button text, so the stored default must equal an OptionCategoryName
            // exactly to be highlighted.
            SetBackColor(groupBoxInstruction, instructinDefaultValue);
        }
        
        private void Instruction_Click(object sender,EventArgs e)
        {
            Control ctl = (Control)sender;
            // Orange-red marks the current choice, so clicking it again clears the choice and
            // clicking any other button selects that one.
            if (ctl.BackColor == Color.OrangeRed)
            {
                instructinDefaultValue = "Empty";
            }
            else
            {
                instructinDefaultValue = ctl.Text;
            }
            SetBackColor(groupBoxInstruction, instructinDefaultValue);
        }
        #endregion

        private void SetBackColor(GroupBox GB, string Default)
        {
            foreach (Control c in GB.Controls)
            {
                if (c.Text != Default)
                {
                    // Color.Empty makes the control use its parent's background again instead of a
                    // fixed colour.
                    c.BackColor = Color.Empty;
                    c.ForeColor = Color.Black;
                }
                else
                {
                    c.BackColor = Color.OrangeRed;
                    c.ForeColor = Color.White;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The leading "0" makes an empty box parse as 0 instead of an empty string; for
            // example "" becomes "0" and "7" becomes "07" = 7.
            int FS = Convert.ToInt32("0" + txtFontSize.Text.Trim());
            int Rows = Convert.ToInt32("0" + txtRows.Text.Trim());
            int Cols = Convert.ToInt32("0" + txtColumns.Text.Trim());

            // Requires rows and columns of at least 1 and a font size of at least 5, although the
            // message names only rows and columns.
            if ((!(Rows >= 1 && Cols >= 1)) || FS < 5)
            {
                MessageBox.Show(Language.Get("RowsAndColumnsCannotLess1", "Rows and Columns cannot less 1."));
                return;
            }

            // The font size is saved with ConfigValueType.Int, rows and columns with Text, and the
            // instruction with String.
            new Business.Configuration().SaveConfig("Option.Button.FontSize", FS.ToString(), ConfigValueType.Int);
            new Business.Configuration().SaveConfig("Option.Row.Count", Rows.ToString(), ConfigValueType.Text);
            new Business.Configuration().SaveConfig("Option.Column.Count", Cols.ToString(), ConfigValueType.Text);
            new Business.Configuration().SaveConfig("Option.Instruction.DefaultValue", instructinDefaultValue, ConfigValueType.String);

            // Setting DialogResult on a modal form closes it, so the caller can read the outcome.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void txtRows_TextChanged(object sender, EventArgs e)
        {
            string txt = txtRows.Text.Trim();
            // When App.CheckNumber returns false, the text it passes back through ref replaces the
            // box; otherwise the value is cut to two characters, for example "123" becomes "12",
            // and that assignment raises this handler once more.
            if (!App.CheckNumber(ref txt))
            {
                txtRows.Text = txt;
            }
            else if (txt.Length>2)
            {
                txtRows.Text = txt.Substring(0, 2);
            }
        }

        private void txtColumns_TextChanged(object sender, EventArgs e)
        {
            string txt = txtColumns.Text.Trim();
            if (!App.CheckNumber(ref txt))
            {
                txtColumns.Text = txt;
            }
            else if (txt.Length > 2)
            {
                txtColumns.Text = txt.Substring(0, 2);
            }
        }

        private void groupBoxInstruction_Enter(object sender, EventArgs e)
        {

        }

        private void txtFontSize_TextChanged(object sender, EventArgs e)
        {
            string txt = txtFontSize.Text.Trim();
            if (!App.CheckNumber(ref txt))
            {
                txtFontSize.Text = txt;
            }
            else if (txt.Length > 2)
            {
                txtFontSize.Text = txt.Substring(0, 2);
            }
        }
    }
}
