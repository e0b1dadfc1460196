/*
 * Edits the car list of one Customer in memory, so the caller sees every change through the same
 * object. On load, the brand and relation combos are filled from the console database, the grid is
 * drawn from _Customer.Cars, and the on-screen keyboard is hooked to the five input fields.
 * Clicking a row copies that car into the inputs. Add updates the car with the same number or
 * appends a new one, then redraws the grid. Delete removes the car from the list and the grid, and
 * Close always returns OK.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;

namespace BELVANIA.Customers
{
    /// <summary>
    /// The customer's cars, edited like the preferences: added cars go into Customer.Cars and are
    /// written by the customer's save (spAddCustomerCar); a removed car that has an ID is deleted
    /// from the local and the console database at once.
    /// </summary>
    public partial class FrmCustomerCar : Form
    {
        private User _ManageUser = null;
        /// <summary>
        /// The caller's object. Cars is changed in place, never copied.
        /// </summary>
        private Customer _Customer = null;
        /// <summary>
        /// The order of this array is the Enter-key chain: brand, number, color, relation, note. It
        /// is built in Load, so it is null until then.
        /// </summary>
        private Control[] textboxs;

        public FrmCustomerCar(User ManageUser, Customer CurCustomer)
        {
            _ManageUser = ManageUser;
            _Customer = CurCustomer;
            InitializeComponent();
            Language.Set(this);
        }

        private void FrmCustomerCar_Load(object sender, EventArgs e)
        {
            lblErrMsg.Text = string.Empty;
            // If the console terminal is missing or not connectable, the combos stay empty, but a
            // name can still be typed.
            InitList(cmbBrand, "select [Brand] from [dbo].[Cars] where isnull([FlagBeDeleted],0)=0 order by [Brand]");
            InitList(cmbRelation, "select [Relation] from [dbo].[CustomerCarRelation] where isnull([FlagBeDeleted],0)=0 order by [Relation]");
            ShowCars();
            screenKeyboard1.EnterKeyPressed += new EventHandler(Keyboard_EnterKeyPressed);
            // The keyboard handler reads this array, so the array must be set before the user can
            // focus a field.
            textboxs = new Control[] { cmbBrand, tCarNumber, tColor, cmbRelation, tNote };
            foreach (var tb in textboxs)
            {
                tb.Enter += new EventHandler(textbox_Enter);
            }
        }

        /// <summary>The names already in use are offered in the combo; a new name can be typed.</summary>
        private void InitList(ComboBox cmb, string sql)
        {
            Terminal _Terminal = App.ConsoleTerminal;
            if (_Terminal != null && _Terminal.Connectable)
            {
                // The connection comes from the pool keyed by the console terminal number. Only
                // the first column of each row is used.
                DataSet ds = SqlHelper.ExecuteDataset(ConnectionPool.ConnectionPool.Get(_Terminal.TerminalNumber, "FrmCustomerCar"), CommandType.Text, sql);
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow r in ds.Tables[0].Rows)
                        cmb.Items.Add(r[0].ToString());
                }
            }
        }

        private void Keyboard_EnterKeyPressed(object sender, EventArgs e)
        {
            if (screenKeyboard1.TargetControl == null) return;
            // The loop stops one short of the end, so Enter on the last field (tNote) moves
            // nowhere. For example, a target of tCarNumber (index 1) moves to tColor (index 2).
            for (int i = 0; i < textboxs.Length - 1; i++)
            {
                if (textboxs[i].Name.Equals(screenKeyboard1.TargetControl.Name))
                {
                    // Calling the Enter handler directly moves both the keyboard target and the
                    // focus.
                    textbox_Enter(textboxs[i + 1], e);
                    break;
                }
            }
        }

        private void textbox_Enter(object sender, EventArgs e)
        {
            Control tb = (Control)sender;
            screenKeyboard1.TargetControl = tb;
            tb.Focus();
        }

        private void ShowCars()
        {
            // The grid is rebuilt from scratch. Each row's Tag holds the Car reference, so the
            // click and delete handlers reach the same object that is in the list.
            dgv_car.Rows.Clear();
            for (int i = 0; i < _Customer.Cars.Count; i++)
            {
                Car car = _Customer.Cars[i];
                int r = dgv_car.Rows.Add(new object[] { car.Brand, car.CarNumber, car.CarColor, car.Relation, car.Note });
                dgv_car.Rows[r].Tag = car;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A car needs its number; the same number again replaces the listed car, as the save
            // updates the customer's car with that number.
            string number = tCarNumber.Text.Trim();
            if (number.Length == 0)
            {
                lblErrMsg.Text = Language.Get("PleaseInputCarNumber", "Please input the car number!");
                return;
            }
            lblErrMsg.Text = string.Empty;
            // The match is exact and case-sensitive, so "ab12" and "AB12" are kept as two cars.
            Car item = _Customer.Cars.Find(c => c.CarNumber == number);
            if (item == null)
            {
                item = new Car();
                item.CarNumber = number;
                _Customer.Cars.Add(item);
            }
            // These fields are overwritten even for an existing car, so a blank input clears the
            // stored value.
            item.Brand = cmbBrand.Text.Trim();
            item.CarColor = tColor.Text.Trim();
            item.Relation = cmbRelation.Text.Trim();
            item.Note = tNote.Text.Trim();
            ShowCars();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (dgv_car.CurrentRow == null || dgv_car.CurrentRow.Tag == null) return;
            Car item = (Car)dgv_car.CurrentRow.Tag;
            // The car is removed by reference, the same object the row's Tag holds.
            _Customer.Cars.Remove(item);
            // A car that was added here and not yet saved has an ID of 0, so it only leaves the
            // list.
            if (item.CustomerCarID > 0)
            {
                item.Delete(ConnectionPool.ConnectionPool.LocalTerminalNumber);
                item.Delete(ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
            }
            // Only this row is removed from the grid; the other rows keep their Tags, so no redraw
            // is needed.
            dgv_car.Rows.Remove(dgv_car.CurrentRow);
        }

        private void dgv_car_Click(object sender, EventArgs e)
        {
            // Filling the inputs lets Add with an unchanged number edit this same car.
            if (dgv_car.CurrentRow == null || dgv_car.CurrentRow.Tag == null) return;
            Car item = (Car)dgv_car.CurrentRow.Tag;
            cmbBrand.Text = item.Brand;
            tCarNumber.Text = item.CarNumber;
            tColor.Text = item.CarColor;
            cmbRelation.Text = item.Relation;
            tNote.Text = item.Note;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
    }
}
