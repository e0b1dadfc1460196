/*
 * Shows one customer's preferences in a grid and lets the user add or delete them. The grid and
 * the customer's Preferences list are kept in step: each row's Tag holds the Preference object it
 * shows, so a row can be matched back to its item when it is deleted. Preference types for the
 * combo box are read from the console terminal's database when the form loads. Added items change
 * only the in-memory list. Deleted items that carry an ID are also deleted from the local and
 * console terminal databases.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.Forms.Controls;

namespace BELVANIA.Customers
{
    public partial class FrmCustomerPreference : Form
    {
        private User _ManageUser = null;
        private Customer _Customer = null;
        private DataTable _Preferences = new DataTable();
        /// <summary>
        /// Sets the order in which the screen keyboard's Enter key moves focus; with only one
        /// entry, Keyboard_EnterKeyPressed never finds a next box.
        /// </summary>
        private Control[] textboxs;
        private Control tb = null;

        public FrmCustomerPreference(User ManageUser, Customer CurCustomer)
        {
            _ManageUser = ManageUser;
            _Customer = CurCustomer;
            // Language.Set runs after InitializeComponent, so the form it is given already has its
            // controls.
            InitializeComponent();
            Language.Set(this);
        }

        private void FrmCustomerList_Load(object sender, EventArgs e)
        {
            lblErrMsg.Text = string.Empty;

            // Types and rows are filled before any handler is attached, so no click or keyboard
            // event can act on a half-filled form.
            InitPreferenceTypes();
            ShowPreferences();

            screenKeyboard1.EnterKeyPressed += new EventHandler(Keyboard_EnterKeyPressed);
            textboxs = new Control[] {tPreferrnce  };

            dgv_preference.Click += new EventHandler(dgv_preference_Click);
            foreach (var tb in textboxs)
            {
                tb.Enter += new EventHandler(textbox_Enter);
            }
        }

        /// <summary>
        /// If the console terminal is missing or not connectable, the combo box stays empty; btnAdd
        /// then gets a null SelectedValue, and Convert.ToInt32 turns it into type ID 0.
        /// </summary>
        private void InitPreferenceTypes()
        {
            Terminal _Terminal = App.ConsoleTerminal;
            if (_Terminal != null && _Terminal.Connectable)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.AppendLine("select  * from dbo.CustomerPreferenceType ");

                DataSet ds = SqlHelper.ExecuteDataset(ConnectionPool.ConnectionPool.Get(_Terminal.TerminalNumber, "GetPreference"), CommandType.Text, strSql.ToString());
                if (ds != null && ds.Tables.Count > 0)
                {
                    cmbType.DataSource = ds.Tables[0];
                    cmbType.DisplayMember = "PreferenceType";
                    cmbType.ValueMember = "CustomerPreferenceTypeID";
                }
            }
        }

        /// <summary>
        /// Boxes are matched by Name; if the target is at index i, focus moves to index i + 1. The
        /// bound Length - 1 keeps the last box from looking for a successor.
        /// </summary>
        private void Keyboard_EnterKeyPressed(object sender, EventArgs e)
        {

            if (screenKeyboard1.TargetControl == null) return;

            for (int i = 0; i <textboxs.Length - 1; i++)
            {
                
                if (textboxs[i].Name.Equals(screenKeyboard1.TargetControl.Name))
                {
                    textbox_Enter(textboxs[i + 1], e);
                    break;
                }
            }
        }


        /// <summary>
        /// Both keyboards type into the same box. The cast puts the caret after the existing text,
        /// and it fails silently for controls that are not TextBoxes.
        /// </summary>
        private void textbox_Enter(object sender, EventArgs e)
        {
            Control tb = (Control)sender;
            screenKeyboard1.TargetControl = tb;
            numberKeyboard1.TargetControl = tb;
            tb.Focus();
            try
            {
                ((TextBox)tb).SelectionStart = tb.Text.Length;
            }
            catch
            {
            }
        }

        bool isclick = false;
        private void dgv_preference_Click(object sender, EventArgs e)
        {
            if (dgv_preference.CurrentRow != null)
            {
                isclick = true;
            }
        }


        /// <summary>
        /// The grid is cleared first, so row i always lines up with Preferences[i] when its Tag is
        /// set.
        /// </summary>
        private void ShowPreferences()
        {
            dgv_preference.Rows.Clear();
            if (_Customer.Preferences.Count > 0)
            {
                for (int i = 0; i < _Customer.Preferences.Count; i++)
                {
                    dgv_preference.Rows.Add(new object[] { _Customer.Preferences[i].PreferenceType, _Customer.Preferences[i].PreferenceText });
                    dgv_preference.Rows[i].Tag = _Customer.Preferences[i];
                }
            }
        }

        /// <summary>
        /// Blank or whitespace-only text adds nothing. The row count is read before Rows.Add, and
        /// because AllowUserToAddRows is false there is no placeholder row, so that count is the
        /// new row's index. For example, with 2 rows the new row is Rows[2].
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (tPreferrnce.Text.Trim().Length > 0)
            {
                Preference item = new Preference();
                item.PreferenceTypeID = Convert.ToInt32(cmbType.SelectedValue);
                item.PreferenceType = cmbType.Text;
                item.PreferenceText = tPreferrnce.Text.Trim();
                int count = dgv_preference.Rows.Count;
                dgv_preference.Rows.Add(new object[] { item.PreferenceType, item.PreferenceText });
                dgv_preference.Rows[count].Tag = item;
                _Customer.Preferences.Add(item);
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            // A row whose Tag item is no longer in the customer's list is still removed from the
            // grid. Any exception leaves the row in place and shows its message in lblErrMsg.
            if (dgv_preference.CurrentRow != null)
            {
                if (dgv_preference.CurrentRow.Tag != null)
                {
                    try
                    {
                        Preference item = (Preference)dgv_preference.CurrentRow.Tag;
                        if (_Customer.Preferences.Contains(item))
                        {
                            // The item leaves the customer's list only after both Deletes succeed. If a
                            // Delete throws, the item and the grid row both stay.
                            // Only items with a positive PreferenceID are deleted from a database,
                            // first on the local terminal and then on the central one. Items made
                            // by btnAdd get no ID here, so they are only dropped from the list.
                            if (item.PreferenceID > 0)
                            {
                                item.Delete(ConnectionPool.ConnectionPool.LocalTerminalNumber);
                                item.Delete(ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
                            }
                            _Customer.Preferences.Remove(item);
                        }

                        dgv_preference.Rows.Remove(dgv_preference.CurrentRow);
                        dgv_preference.Refresh();
                    }
                    catch (Exception ex)
                    { lblErrMsg.Text = ex.Message; }
                }
            }

        }

        /// <summary>
        /// Every add and delete has already been applied to _Customer.Preferences, so the form
        /// closes with OK whichever changes were made.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
    }
}
