/*
 * Shows one customer and one of their reservations, and lets the user edit the reservation,
 * confirm it or mark it validated. The constructor stores a table of reservation rows. On load,
 * the ReservationID combo box is bound to that table, and each change of its text calls
 * showReservation, which copies the matching row into the shared Data.CurrentReservation and fills
 * the reservation fields. The three action buttons read the fields back into Data.CurrentCustomer
 * and Data.CurrentReservation, check them, and persist them through Business.Business. Focus
 * handlers point the on-screen Keyboard at whichever edited control was entered last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
 
using System.Text.RegularExpressions;
using BELVANIA.Data;
using BELVANIA.Business;

namespace BELVANIA.Reservation
{
  public partial class ReservationView : Form
    {
        /// <summary>
        /// Rows that feed the ReservationID combo box; showReservation tolerates null here and then
        /// shows nothing.
        /// </summary>
        private DataTable DtReservation;
        /// <summary>
        /// Language.Set runs after InitializeComponent so that the controls it translates already
        /// exist; LblMsg is then cleared so the designer's placeholder text is not shown.
        /// </summary>
        public ReservationView(DataTable Dt)
        {
            this.InitializeComponent();
            BELVANIA.Language.Set(this);
            this.DtReservation = Dt;
            this.LblMsg.Text = string.Empty;
        }

        #region  Event

        private void ReservationView_Load(object sender, EventArgs e)
        {
            // The status items must be added before showReservation runs, because it sets
            // Status.SelectedIndex from the row's status value, which has to fall within these
            // items.
            this.Status.Items.AddRange(Data.CurrentReservation.GetStatus());
            this.Status.DropDownStyle = ComboBoxStyle.DropDownList;

            ReservationID.ValueMember = "ReservationID";
            ReservationID.DisplayMember = "ReservationID";
            ReservationID.DataSource = DtReservation;
            ReservationID.DropDownStyle = ComboBoxStyle.DropDownList;
            // The handler is attached only after DataSource is set, so binding the table does not
            // call showReservation by itself; the explicit call below loads the first row.
            ReservationID.TextChanged += new EventHandler(ReservationID_TextChanged);
            // The customer's own reservation is preselected only when Data.Reservations holds it;
            // setting Text fires ReservationID_TextChanged, so showReservation can run twice on
            // load.
            if (Data.Reservations.ContainsKey(Data.CurrentCustomer.ReservationID))
            {
                ReservationID.Text = Data.CurrentCustomer.ReservationID.ToString();
            }
            this.showCustomer();
            this.showReservation();

            // Every child of both group boxes is hooked, including labels and read-only boxes, so
            // any of them can become the keyboard's target.
            foreach (Control ctrl in groupBox1.Controls)
            {
                ctrl.GotFocus += new EventHandler(Ctrl_GotFocus);
            }
            foreach (Control ctrl in groupBox2.Controls)
            {
                ctrl.GotFocus += new EventHandler(Ctrl_GotFocus);
            }
        }

        private void Ctrl_GotFocus(object sender, EventArgs e)
        {         
            // Keys from the on-screen keyboard go to the control that most recently received
            // focus.
            this.Keyboard.TargetControl = (Control)sender;
        }

        /// <summary>
        /// Marks the current reservation as validated once its table IDs are checked. Validation
        /// and ValidationTime are set in memory before the update call, so they keep those values
        /// even when the update returns false.
        /// </summary>
        private void Validation_Click(object sender, EventArgs e)
        {
            // The table list is re-read from the Table box, so an edit made there takes effect
            // even without Update.
            Data.CurrentReservation.TableID =  Data.StringToTableId (this.Table.Text);
            if (Data.CurrentReservation.TableID.Count == 0)
            {
                this.Table.Focus();
                this.LblMsg.Text = BELVANIA.Language.Get("PleaseinputtheTableID", "Please input the Table ID !");
                return;
            }
            foreach (int tableId in Data.CurrentReservation.TableID)
            {
                if (!Data.Tables.ContainsKey(tableId))
                {
                    this.Table.Focus();
                    this.LblMsg.Text = String.Format(BELVANIA.Language.Get("theTableIDisnotcorrect", "the Table ID={0}  is not correct!"), tableId);
                    return;
                }
            }

            Data.CurrentReservation.Validation = 1;
            Data.CurrentReservation.ValidationTime = DateTime.Now;

            // A true result shows the success message, reopens the reservation screen and sets
            // DialogResult, which closes the form when it is shown modally.
            bool isOk = Business.Business.UpdateReservation(App.POS.GetTerminalNumbers(6));
            if (isOk)
            {
                App.POSInfo(BELVANIA.Language.Get("IdentityValidationSuccessfully", "Identity validation successfully !"));
                App.Reserve.Open();
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                this.LblMsg.Text = BELVANIA.Language.Get("IdentityValidationFail", "Identity validation fail !");
            }
        }

        /// <summary>
        /// Sets the confirmation flag and persists it; on success the form closes with
        /// DialogResult.OK.
        /// </summary>
        private void Confirm_Click(object sender, EventArgs e)
        {
            if (Data.CurrentReservation == null)
            {
                return;
            }
            Data.CurrentReservation.IsConfirmation = true;
            bool isOk = Business.Business.UpdateReservation(App.POS.GetTerminalNumbers(6));
            if (isOk)
            {
                this.LblMsg.Text = BELVANIA.Language.Get("InformationConfirmSuccess", "Information confirm success !");
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.LblMsg.Text = BELVANIA.Language.Get("InformationConfirmFail", "Information confirm fail !");
            }
        }

        /// <summary>
        /// Checks run in field order: phone, email, people, dining time, table. Each value is
        /// stored into the shared objects before it is checked, so after a failed check the earlier
        /// values are already changed in memory.
        /// </summary>
        private void Update_Click(object sender, EventArgs e)
        {
            Data.CurrentCustomer.Phone = this.Phone.Text;
            Data.CurrentCustomer.Email = this.Email.Text;
            // The phone needs at least 8 characters, each passing Char.IsNumber.
            if (Data.CurrentCustomer.Phone.Length < 8)
            {
                this.Phone.Focus();
                this.LblMsg.Text = BELVANIA.Language.Get("PleaseInputThePhoneNumber", "Please input the Phone Number!");
                return;
            }
            for (int i = 0; i < Data.CurrentCustomer.Phone.Length; i++)
            {
                if (!Char.IsNumber(Data.CurrentCustomer.Phone[i]))
                {
                    this.Phone.Focus();
                    this.LblMsg.Text = BELVANIA.Language.Get("PhoneNumberIsNotCorrect", "Phone Number  is not correct!");
                    return;
                }
            }
            if (Data.CurrentCustomer.Email.Length > 0 && !Regex.IsMatch(Data.CurrentCustomer.Email, @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$"))
            {
                this.Email.Focus();
                this.LblMsg.Text = BELVANIA.Language.Get("EmailAddressIsNotCorrect", "Email address is not correct!");
                return;
            }
            // The people count must come out at 1 or more after conversion.
            Data.CurrentReservation.NumberOfPeople = Convert.ToInt32(Data.StringToNumber(this.People.Text));
            if (Data.CurrentReservation.NumberOfPeople < 1)
            {
                this.People.Focus();
                this.LblMsg.Text = BELVANIA.Language.Get("PleaseInputNumberOfPeople", "Please input  number of people !");
                return;
            }
            try
            {
                // A text Convert.ToDateTime cannot parse lands in the catch block; a time that
                // parses but lies before now is rejected inside the try.
                Data.CurrentReservation.ReservationTime = Convert.ToDateTime(this.DiningTime.Text);
                if (Data.CurrentReservation.ReservationTime < DateTime.Now)
                {
                    this.DiningTime.Focus();
                    this.LblMsg.Text = BELVANIA.Language.Get("YouEnterTheTimeLessThanTheTimeNow", "You enter the time less than the time now!");
                    return;
                }
            }
            catch 
            {
                this.DiningTime.Focus();
                this.LblMsg.Text = BELVANIA.Language.Get("PleaseInputTheReservationTime", "Please input the Reservation Time!");
                return;
            } 
            Data.CurrentReservation.TableID = Data.StringToTableId(this.Table.Text);
            if (Data.CurrentReservation.TableID.Count == 0)
            {
                this.Table.Focus();
                this.LblMsg.Text = BELVANIA.Language.Get("PleaseInputTheTableID", "Please input the Table ID !");
                return;
            }
            foreach (int tableId in Data.CurrentReservation.TableID)
            {
                if (!Data.Tables.ContainsKey(tableId))
                {
                    this.Table.Focus();
                    this.LblMsg.Text = BELVANIA.Language.Get("TheTableIDIsIncorrect", "The Table is incorrect!");
                    return;
                }
            }
            // SelectedIndex is -1 when no status is selected.
            Data.CurrentReservation.Status = this.Status.SelectedIndex;

           

            bool isOk = Business.Business.UpdateCustomer(App.POS.GetTerminalNumbers(6));
            // The && short-circuits, so the reservation is written only when the customer update
            // returned true.
            isOk = isOk && Business.Business.UpdateReservation(App.POS.GetTerminalNumbers(6));
            if (isOk)
            {
                this.LblMsg.Text = BELVANIA.Language.Get("ReservationUpdateIsSuccessful", "Reservation update is successful !");
            }
            else
            {
                this.LblMsg.Text = BELVANIA.Language.Get("ReservatinUpdateFail", "Reservatin Update  fail !");
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Fires whenever the selected ID's text changes, whether chosen by the user or set in
        /// code.
        /// </summary>
        private void ReservationID_TextChanged(object sender, EventArgs e)
        {
            this.showReservation();
        }
        #endregion

        #region  Method

        private void showReservation()
        {
            // An empty ID is never looked up, so the fields and buttons stay as they
            // were. The text is placed straight into the Select filter, and the DropDownList
            // style limits it to values from DtReservation.
            if (DtReservation != null && ReservationID.Text.Length > 0)
            {
                DataRow[] Rows = DtReservation.Select("ReservationID=" + ReservationID.Text);
                if (Rows.Length > 0)
                {
                    // The buttons are first enabled, then narrowed below: Confirm is turned off
                    // once the reservation is confirmed, all three are turned off for status 3 or
                    // 4, and Validation is turned off once Validation equals 1.
                    this.btnUpdate.Enabled = true;
                    this.Validation.Enabled = true;
                    this.Confirm.Enabled = true;
                    DataRow row = Rows[0];
                    // Every column is copied into the shared Data.CurrentReservation, so the
                    // button handlers later act on this row.
                    Data.CurrentReservation.ReservationID = Convert.ToInt64(row["ReservationID"]);
                    Data.CurrentReservation.ServerId = Convert.ToInt32(row["ServerID"]);                    
                    Data.CurrentReservation.NumberOfPeople = Convert.ToInt32(row["NumberOfPeople"]);
                    Data.CurrentReservation.ByWindow = Convert.ToBoolean(row["ByWindow"]);
                    Data.CurrentReservation.Section = Data.StringToList(Convert.ToString(row["Section"]));
                    Data.CurrentReservation.IsConfirmation = Convert.ToBoolean(row["IsConfirmation"]);
                    Data.CurrentReservation.Confirmation = Data.StringToList(Convert.ToString(row["Confirmation"]));
                    Data.CurrentReservation.ReservationTime = Convert.ToDateTime(row["ReservationTime"]);
                    Data.CurrentReservation.Validation = Convert.ToInt32(row["Validation"]);
                    Data.CurrentReservation.ValidationTime = Convert.ToDateTime(row["ValidationTime"]);
                    Data.CurrentReservation.Status = Convert.ToInt32(row["Status"]);
                    Data.CurrentReservation.Way = Convert.ToInt32(row["Way"]);
                    Data.CurrentReservation.TableID = Data.StringToTableId(Convert.ToString(row["TableID"]));

                    // A false value is displayed as "Indifferent"; the same word is also passed as
                    // the language key.
                    string byWindow = Data.CurrentReservation.ByWindow ? "Yes" : "Indifferent";

                    this.People.Text = Data.CurrentReservation.NumberOfPeople.ToString();
                    this.Table.Text = Data.ListToString(Data.CurrentReservation.TableID);
                    this.Way.Text = Data.CurrentReservation.GetWay();
                    this.ByWindow.Text = BELVANIA.Language.Get(byWindow,byWindow);
                    this.Section.Text = Data.ListToString(Data.CurrentReservation.Section);
                    this.Confirmation.Text = Data.ListToString(Data.CurrentReservation.Confirmation);
                    this.DiningTime.Text = Data.DateTimeToString(Data.CurrentReservation.ReservationTime);
                    // Assumes the stored status value is a valid index into Status.Items.
                    this.Status.SelectedIndex = Data.CurrentReservation.Status;
                    this.Confirm.Enabled = !Data.CurrentReservation.IsConfirmation;
                    switch (Data.CurrentReservation.Status)
                    {
                        case 3:
                        case 4:
                            this.btnUpdate.Enabled = false;
                            this.Validation.Enabled = false;
                            this.Confirm.Enabled = false;
                            break;
                    }
                    if (Data.CurrentReservation.Validation == 1)
                    {
                        this.Validation.Enabled = false;
                    }
                }
            }
        }
      
        /// <summary>
        /// Only Phone and Email are editable here; Update_Click reads those two back, while the
        /// other fields are display-only.
        /// </summary>
        private void showCustomer()
        {
            this.FirstName.Text = Data.CurrentCustomer.FirstName;
            this.LastName.Text = Data.CurrentCustomer.LastName;
            this.Phone.Text = Data.CurrentCustomer.Phone;
            this.Email.Text = Data.CurrentCustomer.Email;
            this.OrderTime.Text = Data.DateTimeToString(Data.CurrentCustomer.LastTime);
        }
        #endregion

        private void Phone_TextChanged(object sender, EventArgs e)
        {

        }

        private void Status_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

       
    }
}
