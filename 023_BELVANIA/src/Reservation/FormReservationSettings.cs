/*
 * Edits reservation settings and per-table seating data in a grid, then writes them back. On load,
 * InitData runs the Business loaders, and ShowData copies the settings into the text boxes. The
 * Bind methods then create hidden overlay editors, and BindTable builds the grid from Data.Tables
 * and Data.AssociationTables. When the current cell moves, the overlay for that column appears
 * over the cell, and its change handler writes the choice back into the cell. Save first copies
 * the grid into Data through setValue, then saves the two durations and calls SaveTableInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Reservation.Model;
using BELVANIA.Reservation.Business;

namespace BELVANIA.Reservation
{
    public partial class FormReservationSettings : Form
    {
        Db D = new Db();
        /// <summary>
        /// These overlay editors are created once and start hidden. The Bind methods add them to
        /// the grid's Controls, and dataGridView_Data_CurrentCellChanged moves one of them over the
        /// current cell.
        /// </summary>
        ComboBox cmb_ByWindow = new ComboBox();
        ComboBox cmb_Number = new ComboBox();
        ComboBox cmb_Section = new ComboBox();
        TextBox txt_Association = new TextBox();
        /// <summary>
        /// Grid columns are read by position: 0 row number, 1 TableID, 2 name, 3 MinSeat, 4
        /// MaxSeat, 5 ByWindow text, 6 Section, 7 association list. The cell handler and setValue
        /// both rely on these indexes.
        /// </summary>
        DataTable table_Data = new DataTable();
        public FormReservationSettings()
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
        }

        private void FormReservationSettings_Load(object sender, EventArgs e)
        {
            // InitData runs first, because ShowData and BindTable read Data afterwards. Any
            // exception during loading shows the localized error with the exception message and
            // closes the form.
            try
            {
                InitData();
                ShowData();
                BindByWindow();
                BindNumber();
                BindSection();
                BindAssociation();
                BindTable();
            }
            catch (Exception ex)
            {
                MessageBox.Show(BELVANIA.Language.Get("Readthedataerror", "Read the data error. error:") + ex.Message);
                Close();
            }
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void checkBox_open_CheckedChanged(object sender, EventArgs e)
        {
            // This also runs during load if ShowData changes Checked, so the Status setting may be
            // written at that point too.
            IsUse();
        }

        /// <summary>
        /// Saves Status as "1" when checked and "0" otherwise. Only when SaveReservationSetting
        /// returns a value above 0 are all controls in groupBox1 enabled or disabled to match.
        /// Otherwise they stay as they were.
        /// </summary>
        private void IsUse()
        {
            string key = "Status";
            string value = "0";
            if (this.checkBox_function.Checked)
            {
                value = "1";
            }
            if (D.SaveReservationSetting(key, value) > 0)
            {
                foreach (Control c in groupBox1.Controls)
                {
                    c.Enabled = this.checkBox_function.Checked;
                }
            }
        }

        private void Save()
        {
            // setValue must succeed before anything is saved. Even when it returns false partway,
            // it has already cleared Data.AssociationTables and updated the rows before the
            // failing one.
            if (setValue())
            {
                // The text box holds only digits because of CheckNumber, so a length above 5 means
                // a value above 99999. For example, "123456" stops here with a message and nothing
                // is written.
                if (textBox_DinningDuration.Text.Length > 5)
                {
                    MessageBox.Show(BELVANIA.Language.Get("DinningDurationNumberislarge", "DinningDuration Number is large"));
                    textBox_DinningDuration.Focus();
                    return;
                }
                D.SaveReservationSetting("DinningDuration", textBox_DinningDuration.Text);
                D.SaveReservationSetting("ReservationExpiration", textBox_ReservationExpiration.Text);
                // This runs only after setValue has copied the grid into Data.Tables and
                // Data.AssociationTables.
                D.SaveTableInfo();
                MessageBox.Show(BELVANIA.Language.Get("updatesuccessfully", "Update successfully!"));
            }
        }

        private void ShowData()
        {
            // DinningDuration is shown divided by 60, so a stored 5400 shows as 90.
            // ReservationExpiration is shown unchanged, and the checkbox is ticked only when
            // Satatus equals 1.
            textBox_DinningDuration.Text = (Data.ReservationSetting.DinningDuration / 60).ToString();
            textBox_ReservationExpiration.Text = Data.ReservationSetting.ReservationExpiration.ToString();
            this.checkBox_function.Checked = Data.ReservationSetting.Satatus == 1;
        }

        private void InitData()
        {
            // The three Business loaders receive a one-item list holding "C1".
            List<string> cs = new List<string>();
            cs.Add("C1");
            BELVANIA.Reservation.Business.Business.GetReservationSetting(cs);
            BELVANIA.Reservation.Business.Business.GetTables(cs);
            BELVANIA.Reservation.Business.Business.GetAssociationTables(cs);
        }

        /// <summary>
        /// Two-row source: true with the localized Yes, and false with the localized No. As a
        /// drop-down list, the combo allows only those two choices. This method also hooks the
        /// grid's Scroll event.
        /// </summary>
        private void BindByWindow()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Value");
            dt.Columns.Add("Name");
            DataRow dr = dt.NewRow();
            dr[0] = true;
            dr[1] = BELVANIA.Language.Get("Yes", "Yes");
            dt.Rows.Add(dr);
            dr = dt.NewRow();
            dr[0] = false;
            dr[1] = BELVANIA.Language.Get("No", "No");
            dt.Rows.Add(dr);

            cmb_ByWindow.ValueMember = "Value";
            cmb_ByWindow.DisplayMember = "Name";
            cmb_ByWindow.DataSource = dt;
            cmb_ByWindow.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb_ByWindow.Visible = false;
            cmb_ByWindow.SelectedIndexChanged += new System.EventHandler(this.cmb_ByWindow_SelectedIndexChanged);

            this.dataGridView_Data.Scroll += new ScrollEventHandler(dataGridView_Data_Scroll);
            this.dataGridView_Data.Controls.Add(cmb_ByWindow);
        }
        private void BindNumber()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Value");
            dt.Columns.Add("Name");

            DataRow dr;
            // Offers 1 through 29, since the loop stops before 30. This one combo serves both the
            // MinSeat and MaxSeat columns.
            for (int i = 1; i < 30; i++)
            {
                dr = dt.NewRow();
                dr[0] = i;
                dr[1] = i.ToString();
                dt.Rows.Add(dr);
            }
            cmb_Number.ValueMember = "Value";
            cmb_Number.DisplayMember = "Name";
            cmb_Number.DataSource = dt;
            cmb_Number.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb_Number.Visible = false;
            cmb_Number.SelectedIndexChanged += new System.EventHandler(this.cmb_Number_SelectedIndexChanged);

            this.dataGridView_Data.Controls.Add(cmb_Number);
        }
        private void BindSection()
        {
            // Options come from D.getCostCentre(), and its CostCentreName column is used for both
            // the value and the display text.
            cmb_Section.ValueMember = "CostCentreName";
            cmb_Section.DisplayMember = "CostCentreName";
            cmb_Section.DataSource = D.getCostCentre();
            cmb_Section.Visible = false;
            cmb_Section.SelectedIndexChanged += new System.EventHandler(this.cmb_Section_SelectedIndexChanged);

            this.dataGridView_Data.Controls.Add(cmb_Section);
        }
        private void BindAssociation()
        {
            // The association editor is a plain text box, so any text can be typed. setValue
            // parses and checks it on save.
            txt_Association.Visible = false;
            txt_Association.TextChanged += new System.EventHandler(this.txt_Association_TextChanged);

            this.dataGridView_Data.Controls.Add(txt_Association);
        }
        private void BindTable()
        {
            table_Data.Columns.Add(BELVANIA.Language.Get("ReservationSetting.Table.Id", "Id"));
            table_Data.Columns.Add(BELVANIA.Language.Get("ReservationSetting.Table.TableID", "TableID"));
            table_Data.Columns.Add(BELVANIA.Language.Get("ReservationSetting.Table.TableName", "TableName"));
            table_Data.Columns.Add(BELVANIA.Language.Get("ReservationSetting.Table.MinSeat", "MinSeat"));
            table_Data.Columns.Add(BELVANIA.Language.Get("ReservationSetting.Table.MaxSeat", "MaxSeat"));
            table_Data.Columns.Add(BELVANIA.Language.Get("ReservationSetting.Table.ByWindow", "ByWindow"));
            table_Data.Columns.Add(BELVANIA.Language.Get("ReservationSetting.Table.Section", "Section"));
            table_Data.Columns.Add(BELVANIA.Language.Get("ReservationSetting.Table.Association", "Association"));
            // Row numbers start at 1 in column 0, and rows follow the key order of Data.Tables.
            // ByWindow is stored as localized Yes/No text, which cmb_ByWindow_SelectedIndexChanged
            // and setValue compare against.
            int i = 1;
            foreach (int key in Data.Tables.Keys)
            {
                DataRow dr = table_Data.NewRow();
                dr[0] = i++;
                dr[1] = Data.Tables[key].TableID;
                dr[2] = Data.Tables[key].Name;
                dr[3] = Data.Tables[key].MinSeat;
                dr[4] = Data.Tables[key].MaxSeat;
                dr[5] = Data.Tables[key].ByWindow ? BELVANIA.Language.Get("Yes", "Yes") : BELVANIA.Language.Get("No", "No");
                dr[6] = Data.Tables[key].Section;
                dr[7] = getAssociation(Data.Tables[key].TableID);
                table_Data.Rows.Add(dr);
            }
            this.dataGridView_Data.BackgroundColor = Color.White;
            // CurrentCellChanged is attached before DataSource is set, so binding the data may
            // already raise it. The handler's empty catch absorbs a missing current cell.
            this.dataGridView_Data.CurrentCellChanged += new EventHandler(dataGridView_Data_CurrentCellChanged);
            this.dataGridView_Data.DataSource = table_Data;
        }

        /// <summary>
        /// Builds one string of every association ID for TableID, each followed by a space. For
        /// example, associations 4 and 7 give "4 7 ", and no match gives "". setValue trims the
        /// result before parsing.
        /// </summary>
        private string getAssociation(int TableID)
        {
            string temp = "";
            foreach (TableAssociation a in Data.AssociationTables)
            {
                if (a.TableID == TableID)
                {
                    temp += a.Association + " ";
                }
            }
            return temp;
        }

        private void dataGridView_Data_CurrentCellChanged(object sender, EventArgs e)
        {
            // All overlays are hidden first, so at most one is visible afterwards. Columns 0 to 2,
            // and any exception such as a null current cell, leave everything hidden.
            cmb_ByWindow.Visible = false;
            cmb_Number.Visible = false;
            cmb_Section.Visible = false;
            txt_Association.Visible = false;
            try
            {
                Rectangle r = dataGridView_Data.GetCellDisplayRectangle(dataGridView_Data.CurrentCell.ColumnIndex, dataGridView_Data.CurrentCell.RowIndex, false);
                switch (dataGridView_Data.CurrentCell.ColumnIndex)
                {
                    case 3:
                        // Setting Text on a drop-down list combo selects the matching item. That
                        // can raise SelectedIndexChanged, which writes the same value back into
                        // the cell.
                        cmb_Number.Text = Convert.ToString(dataGridView_Data.CurrentCell.Value);
                        cmb_Number.Left = r.Left;
                        cmb_Number.Top = r.Top;
                        cmb_Number.Width = r.Width;
                        cmb_Number.Height = r.Height;
                        cmb_Number.Visible = true;
                        break;
                    case 4:
                        cmb_Number.Text = Convert.ToString(dataGridView_Data.CurrentCell.Value);
                        cmb_Number.Left = r.Left;
                        cmb_Number.Top = r.Top;
                        cmb_Number.Width = r.Width;
                        cmb_Number.Height = r.Height;
                        cmb_Number.Visible = true;
                        break;
                    case 5:
                        cmb_ByWindow.Text = Convert.ToString(dataGridView_Data.CurrentCell.Value);
                        cmb_ByWindow.Left = r.Left;
                        cmb_ByWindow.Top = r.Top;
                        cmb_ByWindow.Width = r.Width;
                        cmb_ByWindow.Height = r.Height;
                        cmb_ByWindow.Visible = true;
                        break;
                    case 6:
                        cmb_Section.Text = Convert.ToString(dataGridView_Data.CurrentCell.Value);
                        cmb_Section.Left = r.Left;
                        cmb_Section.Top = r.Top;
                        cmb_Section.Width = r.Width;
                        cmb_Section.Height = r.Height;
                        cmb_Section.Visible = true;
                        break;
                    case 7:
                        txt_Association.Text = Convert.ToString(dataGridView_Data.CurrentCell.Value);
                        txt_Association.Left = r.Left;
                        txt_Association.Top = r.Top;
                        txt_Association.Width = r.Width;
                        txt_Association.Height = r.Height;
                        txt_Association.Visible = true;
                        // Only the association box takes focus; the combos are shown without
                        // focus.
                        txt_Association.Focus();
                        break;
                    default:
                        break;
                }
            }
            catch { }
        }

        private void dataGridView_Data_Scroll(object sender, ScrollEventArgs e)
        {
            // Only the text box is hidden on scroll. The combo overlays stay where they were
            // placed.
            txt_Association.Visible = false;
        }

        private void cmb_ByWindow_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The comparison uses the localized text, so Yes/No must come from the same language
            // setting as BindTable.
            // The overlay combos are also bound (and select) when the grid's data is bound, before any cell is current.
            if (dataGridView_Data.CurrentCell == null) return;
            if (((ComboBox)sender).Text == BELVANIA.Language.Get("Yes", "Yes"))
            {
                dataGridView_Data.CurrentCell.Value = BELVANIA.Language.Get("Yes", "Yes");
                dataGridView_Data.CurrentCell.Tag = true;
            }
            else
            {
                dataGridView_Data.CurrentCell.Value = BELVANIA.Language.Get("No", "No");
                dataGridView_Data.CurrentCell.Tag = false;
            }
        }

        private void cmb_Number_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dataGridView_Data.CurrentCell == null) return;
            // The chosen text goes into both the cell's Value and its Tag.
            dataGridView_Data.CurrentCell.Value = ((ComboBox)sender).Text;
            dataGridView_Data.CurrentCell.Tag = ((ComboBox)sender).Text;
        }

        private void cmb_Section_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dataGridView_Data.CurrentCell == null) return;
            dataGridView_Data.CurrentCell.Value = ((ComboBox)sender).Text;
            dataGridView_Data.CurrentCell.Tag = ((ComboBox)sender).Text;
        }

        private void txt_Association_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke copies the whole text into the current cell, so column 7 stays in
            // step with the box.
            dataGridView_Data.CurrentCell.Value = ((TextBox)sender).Text;
            dataGridView_Data.CurrentCell.Tag = ((TextBox)sender).Text;
        }

        /// <summary>
        /// Rebuilds Data from the grid. It clears AssociationTables, then, for each row, updates
        /// the Data.Tables entry keyed by column 1 and adds one TableAssociation per parsed ID. IDs
        /// are numbered from 100 upward across all rows. For example, rows with associations "2 3"
        /// and "5" get IDs 100, 101 and 102.
        /// </summary>
        private bool setValue()
        {
            Data.AssociationTables.Clear();
            int Id = 100;
            for (int i = 0; i < dataGridView_Data.Rows.Count; i++)
            {
                int TableID = Convert.ToInt32(dataGridView_Data.Rows[i].Cells[1].Value);
                int MinSeat = Convert.ToInt32(dataGridView_Data.Rows[i].Cells[3].Value);
                int MaxSeat = Convert.ToInt32(dataGridView_Data.Rows[i].Cells[4].Value);
                // ByWindow is true only when the cell text equals the localized Yes, so the
                // language must match the one used by BindTable.
                bool ByWindow = Convert.ToString(dataGridView_Data.Rows[i].Cells[5].Value) == BELVANIA.Language.Get("Yes", "Yes") ? true : false;
                string Section = Convert.ToString(dataGridView_Data.Rows[i].Cells[6].Value);
                List<int> l = Data.StringToTableId(Convert.ToString(dataGridView_Data.Rows[i].Cells[7].Value).Trim());

                Data.Tables[TableID].MinSeat = MinSeat;
                Data.Tables[TableID].MaxSeat = MaxSeat;
                Data.Tables[TableID].ByWindow = ByWindow;
                Data.Tables[TableID].Section = Section;

                TableAssociation t;
                foreach (int a in l)
                {
                    // An association to an ID that is not in Data.Tables shows a message and
                    // returns false at once.
                    if (Data.Tables.ContainsKey(a))
                    {
                        t = new TableAssociation();
                        t.TableAssoicationID = Id++;
                        t.TableID = TableID;
                        t.Association = a;
                        Data.AssociationTables.Add(t);
                    }
                    else
                    {
                        MessageBox.Show(String.Format("{0} {1} !", a, BELVANIA.Language.Get("isnotTableID", "is not TableID")));
                        return false;
                    }
                }
            }
            return true;
        }

        private void textBox_DinningDuration_TextChanged(object sender, EventArgs e)
        {
            // Non-digit characters are stripped as they are typed, so "12a3" becomes "123".
            // Reassigning Text raises TextChanged again, which then finds only digits and stops.
            // Because the text is trimmed before the check, " 12" passes and keeps its spaces.
            string s = textBox_DinningDuration.Text.Trim();
            if (!CheckNumber(ref s))
            {
                textBox_DinningDuration.Text = s;
            }
        }

        private void textBox_ReservationExpiration_TextChanged(object sender, EventArgs e)
        {
            // This follows the same digit filtering as the DinningDuration box.
            string s = textBox_ReservationExpiration.Text.Trim();
            if (!CheckNumber(ref s))
            {
                textBox_ReservationExpiration.Text = s;
            }
        }

        /// <summary>
        /// Keeps only the characters for which char.IsNumber is true, which includes non-ASCII
        /// numerals such as ½. It returns true when nothing was removed, including for an empty
        /// string. Otherwise it puts the filtered string in s and returns false.
        /// </summary>
        private bool CheckNumber(ref string s)
        {
            string temp = String.Empty;
            char[] cs = s.ToCharArray();
            for (int i = 0; i < cs.Length; i++)
            {
                if (char.IsNumber(cs[i]))
                {
                    temp += Convert.ToString(cs[i]);
                }
            }
            if (s.Length == temp.Length)
            {
                return true;
            }
            else
            {
                s = temp;
                return false;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Closes without calling Save, so grid and duration edits are not written. The Status
            // checkbox, however, is saved as soon as it changes.
            Close();
        }
    }
}
