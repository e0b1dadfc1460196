/*
 * Edits the reservation system's current customer (names, phone, address, city, province and
 * notes) through an on-screen keyboard that types into whichever text box is highlighted. Load
 * copies Data.CurrentCustomer into the private fields and the boxes. OK, from either the button or
 * the keyboard's Enter key, runs SetValue, CheckValue and SaveCustomer in that order. The form
 * closes with OK only when the save succeeds. SaveCustomer may update the shared current customer,
 * replace it, or set it to null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Business.NetSale;
using BELVANIA.Reservation.Model;

namespace BELVANIA
{
    public partial class TakeOutUserAddr : Form
    {
        private string firstname = string.Empty;
        private string lastname = string.Empty;
        private string phone = string.Empty;
        /// <summary>
        /// No text box feeds this field, so it only carries the loaded customer's email, or an
        /// empty string, through to the save.
        /// </summary>
        private string email = string.Empty;
        private string address = string.Empty;
        private string notes = string.Empty;
        /// <summary>
        /// Starting province from the language table. It is replaced on load for an existing
        /// customer and by SetValue on OK.
        /// </summary>
        private string prov = Language.Get("Prov", "BC");
        private string city = string.Empty;

        /// <summary>
        /// Highlighted box, kept so the next TextBox_Enter can restore its colors. It is null until
        /// the first call.
        /// </summary>
        TextBox CurrentTextBox = null;
        public TakeOutUserAddr()
        {
            InitializeComponent();
            Language.Set(this);

            LblMsg.Text = string.Empty;
        }

        private void TakeOutUserAddr_Load(object sender, EventArgs e)
        {
            if (BELVANIA.Reservation.Data.CurrentCustomer != null)
            {
                BELVANIA.Reservation.Model.Res_Customer c = BELVANIA.Reservation.Data.CurrentCustomer;
                firstname = c.FirstName;
                lastname = c.LastName;
                phone = c.Phone;
                notes = c.Notes;
                email = c.Email;
                address = c.Address;
                city = c.CustomerAddress.City;
                prov = c.CustomerAddress.ProvinceState;

                textBox_AreaCode.Text = phone;
                textBox_FirstName.Text = firstname;
                textBox_LastName.Text = lastname;
                textBox_Note.Text = notes;
                textBox_Address.Text = address;
                tCity.Text = city;
                textBox_province.Text = prov;
            }
            // Keyboard Enter goes through the same handler as the OK button, so both take one
            // validate-and-save path.
            this.Keyboard.EnterKeyPressed += new EventHandler(btnOK_Click);
            // Preselects the address box so the keyboard has a target before any click. The event
            // args are passed only to fit the signature.
            TextBox_Enter(textBox_Address, e);
            // Centers the panel with integer division. For example, a form 1024 wide and a panel
            // 800 wide gives x = (1024 - 800) / 2 = 112.
            this.panel1.Location = new System.Drawing.Point((this.Width - panel1.Width) / 2, (this.Height - panel1.Height) / 2);
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it.
            DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
			// Must run first, because CheckValue and SaveCustomer read the fields, not the boxes.
			SetValue();
			if (CheckValue())
            {
                if (SaveCustomer())
                    DialogResult = DialogResult.OK;
            }
        }

        private void TextBox_Enter(object sender, EventArgs e)
        {
            if (CurrentTextBox != null)
            {
                CurrentTextBox.BackColor = Color.Empty;
                CurrentTextBox.ForeColor = Color.Black;
            }
            // The cast throws if sender is not a TextBox. Every wired caller passes one.
            TextBox T = (TextBox)sender;
            Keyboard.TargetControl = T;
            T.BackColor = Color.DarkBlue;
            T.ForeColor = Color.White;
            CurrentTextBox = T;
        }

        public void SetValue()
        {
            firstname = textBox_FirstName.Text.Trim();
            lastname = textBox_LastName.Text.Trim();
            // Trimmed, so surrounding spaces don't count toward the length check.
            phone = textBox_AreaCode.Text.Trim();
            address = textBox_Address.Text.Trim();
            notes = textBox_Note.Text.Trim();
            prov = textBox_province.Text.Trim();
            city = tCity.Text.Trim();
        }
        private bool CheckValue()
        {
            // An empty phone passes. Lengths 1 to 7 fail, so "5551234" (7) is rejected and
            // "55512345" (8) passes. Digits are not checked.
            if (phone.Length > 0 && phone.Length < 8)
            {
                textBox_AreaCode.Focus();
                LblMsg.Text = Language.Get("PhoneNumberIsIncorrect", "Phone number is incorrect!");
                return false;
            }
            return true;
        }

        private bool SaveCustomer()
        {
            // An existing customer is edited in place.
            if (BELVANIA.Reservation.Data.CurrentCustomer != null)
            {
                BELVANIA.Reservation.Data.CurrentCustomer.FirstName = firstname;
                BELVANIA.Reservation.Data.CurrentCustomer.LastName = lastname;
                BELVANIA.Reservation.Data.CurrentCustomer.Phone = phone;
                BELVANIA.Reservation.Data.CurrentCustomer.Email = email;
                BELVANIA.Reservation.Data.CurrentCustomer.Notes = notes;
                // A new address ID is generated only when none exists, and the customer's
                // AddressID is linked to it.
                if (BELVANIA.Reservation.Data.CurrentCustomer.CustomerAddress.ID == Guid.Empty)
                {
                    BELVANIA.Reservation.Data.CurrentCustomer.CustomerAddress.ID = Guid.NewGuid();
                    BELVANIA.Reservation.Data.CurrentCustomer.AddressID = BELVANIA.Reservation.Data.CurrentCustomer.CustomerAddress.ID;
                }
                BELVANIA.Reservation.Data.CurrentCustomer.CustomerAddress.ProvinceState = prov;
                BELVANIA.Reservation.Data.CurrentCustomer.CustomerAddress.City = city;
                BELVANIA.Reservation.Data.CurrentCustomer.CustomerAddress.Address1 = address;
                BELVANIA.Reservation.Data.CurrentCustomer.CustomerAddress.CreatedDatetime = DateTime.Now;
                BELVANIA.Reservation.Data.CurrentCustomer.CustomerAddress.UpdatedDatetime = DateTime.Now;
                BELVANIA.Reservation.Data.CurrentCustomer.CustomerAddress.Notes = notes;
                // On failure the in-memory customer keeps the edited values, and the form stays
                // open showing the message.
                if (!BELVANIA.Reservation.Business.Business.UpdateCustomer(App.POS.GetTerminalNumbers(6)))
                {
                    this.LblMsg.Text = Language.Get("UpdateInformationFail", "Update information fail !");
                    return false;
                }
            }
            else
            {
                // A new customer is created only if a name, the phone or the email is non-empty.
                // Address, city or notes alone are not enough, and the else branch leaves no
                // customer.
                if (firstname.Length > 0 || lastname.Length > 0 || phone.Length > 0 || email.Length>0)
                {

                    BELVANIA.Reservation.Data.CurrentCustomer = new Res_Customer();

                    BELVANIA.Reservation.Data.CurrentCustomer.FirstName = firstname;
                    BELVANIA.Reservation.Data.CurrentCustomer.LastName = lastname;
                    BELVANIA.Reservation.Data.CurrentCustomer.Phone = phone;
                    BELVANIA.Reservation.Data.CurrentCustomer.Email = email;
                    BELVANIA.Reservation.Data.CurrentCustomer.CustomerAddress.ProvinceState = prov;
                    BELVANIA.Reservation.Data.CurrentCustomer.CustomerAddress.City = city;
                    BELVANIA.Reservation.Data.CurrentCustomer.CustomerAddress.Address1 = address;
                    BELVANIA.Reservation.Data.CurrentCustomer.Notes = notes;
                    BELVANIA.Reservation.Data.CurrentCustomer.CreatedDatetime = DateTime.Now;
                    BELVANIA.Reservation.Data.CurrentCustomer.CustomerAddress.CreatedDatetime = DateTime.Now;
                    BELVANIA.Reservation.Data.CurrentCustomer.CustomerAddress.UpdatedDatetime = DateTime.Now;
                     if (!BELVANIA.Reservation.Business.Business.SaveCustomer(App.POS.GetTerminalNumbers(6)))
                    {
                        this.LblMsg.Text = Language.Get("SaveInformationFail", "Save information fail !");
                        // Clears the unsaved customer so a failed save doesn't leave it as
                        // current.
                        BELVANIA.Reservation.Data.CurrentCustomer = null;
                        return false;
                    }
                }
                else
                {
                    BELVANIA.Reservation.Data.CurrentCustomer = null;
                }
               
            }
            // Also reached when nothing was entered, so OK closes the form with CurrentCustomer
            // null.
            return true;
        }

    }
}
