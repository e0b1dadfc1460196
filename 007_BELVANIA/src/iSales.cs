/*
 * Lists newly received sales orders in a grid and lets staff find one by ticket-number prefix or
 * by customer phone, name or email typed through an on-screen keyboard, then act on the chosen
 * order. ShowNonCheckOut reloads customers and order headers into the iSalesOrder dictionary and
 * redraws the grid; typing only refilters that dictionary and does not reload it. Clicking a row
 * stores its NetSalesOrder header, and GetOrder loads the full SalesOrder and enables the buttons
 * for detail, kitchen send, print, checkout and split bill. Each action button calls GetOrder
 * again before it acts, then reports back through the header. Index tracks which of the nine TBox
 * text boxes has focus, and IsBusy keeps text changes made by code from being handled as typing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using System.Drawing.Printing;
using BELVANIA.PrintEnginee;
using BELVANIA.Business;
using BELVANIA.ValnoLor;
using BELVANIA.Forms;
using BELVANIA.Reservation;
using BELVANIA.Reservation.Business;

namespace BELVANIA 
{

	/// <summary>
	/// Borderless, maximized form (set in InitializeComponent) that needs the parent frmValnoLor
	/// for showing the POS, printing and checking out.
	/// </summary>
	public class iSales : System.Windows.Forms.Form
	{
        /// <summary>
        /// Text boxes in the order the Enter key moves through them. CheckNumber and SetFocus use
        /// Index into this array, and Ctrl_TextChanged refilters customers only while Index is
        /// below 6.
        /// </summary>
        private System.Windows.Forms.TextBox[] TBox;
        /// <summary>
        /// On-screen keyboard: Ctrl_GotFocus points its TargetControl at the focused box, and its
        /// Enter key calls SetFocus.
        /// </summary>
        private ReservationKeyboard Keyboard;

        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox_Code2;
        private System.Windows.Forms.TextBox textBox_Code1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_Email;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox_LastName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_FirstName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_AreaCode;
        private System.Windows.Forms.Label label_phone;
        /// <summary>
        /// Full order loaded by GetOrder for the selected row, or null when none is loaded;
        /// SetData, SetValue and ShowNonCheckOut reset it.
        /// </summary>
        private SalesOrder CurrentSalesOrder = null;
        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.Button btnGet;
        private System.Windows.Forms.DataGridView dataGridView_Data;
        private System.Windows.Forms.Button Print;
        private System.Windows.Forms.Label LblMsg;
        private System.Windows.Forms.TextBox textBox_Note;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBox_Address;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button buttonClear;
        /// <summary>
        /// Parent form given to the constructor; it shows the POS, prints and checks orders out.
        /// </summary>
        private frmValnoLor Obj = null;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tCity;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button Checkout;
        private System.Windows.Forms.Button SplitBill;
        private TextBox tTicketNumber;
        private GroupBox groupBoxPickupTime;
        private TextBox Minutes;
        private Label Minute60;
        private Label Minute50;
        private Label Minute40;
        private Label Minute30;
        private Label Minute20;
        private Label Minute15;
        private Label Minute10;
        private Label Minute35;
        private Label Minute25;
        private Button btnDetail;
        private Button btnSend;
        private Label lbliSales;

        /// <summary>
        /// Cached new-order headers keyed by SalesOrderID, refilled by GetiSales; the grid and both
        /// filters read only from here. Dictionary.Add throws if two headers share an ID.
        /// </summary>
        private Dictionary<string, NetSalesOrder> iSalesOrder = new Dictionary<string, NetSalesOrder>();

        /// <summary>
        /// Position in TBox of the marked box; SetFocusIndex recomputes it from the box that really
        /// has focus, and Clear sets it to -1 so the next SetFocus lands on 0.
        /// </summary>
        private int Index = 0;

        /// <summary>
        /// Header of the clicked row, taken from the row's Tag in SetData. GetOrder loads by its
        /// SalesOrderID, and the actions call SendToKitchen, Dispatch, Settle or Delete on it.
        /// </summary>
        private NetSalesOrder _netSalesOrder=null;

        private string CurrentSalesOrderID = string.Empty;
        /// <summary>
        /// Trimmed filter values copied from the boxes by SetValue; ShowUsers matches by prefix,
        /// and an empty value skips that test.
        /// </summary>
        private string firstname = string.Empty;
        private string lastname = string.Empty;
        private string phone = string.Empty;
        private string email = string.Empty;
        private string notes = string.Empty;
        /// <summary>
        /// Held while code changes text boxes or reloads data, so Ctrl_TextChanged,
        /// tTicketNumber_TextChanged and ShowNonCheckOut return early instead of reacting again.
        /// </summary>
        private bool IsBusy = false;

        /// <summary>
        /// Builds the controls, applies language texts and wires keyboard and text box events.
        /// Every order action starts disabled until a clicked row loads an order.
        /// </summary>
        public iSales(frmValnoLor obj)
		{
			InitializeComponent();
            Language.Set(this);
            Obj = obj;
            Keyboard.EnterKeyPressed += new EventHandler(Keyboard_EnterKeyPressed);
            // This order defines both the Enter-key sequence and the meaning of Index; the first
            // six entries are the three phone parts, the two names and email. TBox has to exist
            // before SetEvent runs.
            this.TBox = new System.Windows.Forms.TextBox[9] { this.textBox_AreaCode, this.textBox_Code1, this.textBox_Code2, this.textBox_FirstName, this.textBox_LastName,
                                                              this.textBox_Email,this.textBox_Note, this.tTicketNumber,  this.Minutes};
            SetEvent();

            LblMsg.Text = string.Empty;
			btnSend.Enabled=false;
			Print.Enabled=false;
			SplitBill.Enabled=false;
			Checkout.Enabled=false;
			btnDetail.Enabled=false;
        }

        #region Private methods
        /// <summary>
        /// Asks the reservation business layer for customers of every terminal number; ShowOrder
        /// later looks customers up in Reservation.Data.Customers.
        /// </summary>
        private void GetCustomers()
        {
            List<string> termNums = App.POS.GetTerminalNumbers((int)TerminalType.All);
            Reservation.Business.Business.GetCustomers(termNums);
        }

        /// <summary>
        /// Replaces the cached headers with the current list of new orders.
        /// </summary>
        private void GetiSales()
        {
            iSalesOrder.Clear();
            List<NetSalesOrder> sos = NetSalesOrder.GetNewOrderHeaders();
            foreach (NetSalesOrder so in sos)
            {
                iSalesOrder.Add(so.SalesOrderID, so);
            }
        }

        /// <summary>
        /// Hooks focus and text events on every TBox box, centers and empties each one, and makes
        /// the labels in the pickup group clickable. Minutes sits in that group but is a TextBox,
        /// so it is handled through TBox.
        /// </summary>
        private void SetEvent()
        {
            for (int i = 0; i < TBox.Length; i++)
            {
                TBox[i].GotFocus += new EventHandler(Ctrl_GotFocus);
                TBox[i].TextChanged += new EventHandler(Ctrl_TextChanged);
                TBox[i].TextAlign = HorizontalAlignment.Center;
                TBox[i].Text = string.Empty;
            }
            foreach (Control c in this.groupBoxPickupTime.Controls)
            {
                // Exact type test, so only plain Label controls get the click handler.
                if (c.GetType().Equals((new Label()).GetType()))
                {
                    c.Click += new EventHandler(PickupTime_Click);
                }
            }
        }

        #region Pickup Time
        /// <summary>
        /// Minutes chosen for pickup: set by a label click, by typing in Minutes, or on load from
        /// the cache or configuration.
        /// </summary>
        private int PickupTime = 10;
        private void PickupTime_Click(object sender, EventArgs e)
        { 
            // Minutes is cleared before the label's value is taken, with IsBusy set so the change
            // is not handled as typing and cannot overwrite the choice made below.
            IsBusy = true;
            this.Minutes.Text = string.Empty;
            IsBusy = false;
            // Resetting every control in the group also unmarks the Minutes box.
            foreach (Control c in this.groupBoxPickupTime.Controls)
            {
                    c.BackColor = Color.White;
                    c.ForeColor = Color.Black;
            }
            Label lbl = (Label)sender;
            lbl.BackColor = Color.OrangeRed;
            lbl.ForeColor = Color.White;
            // The label's shown text is the value, so it must be a whole number or Convert.ToInt32
            // throws.
            PickupTime = Convert.ToInt32(lbl.Text);
        }
        /// <summary>
        /// Takes the typed Minutes value. Text that is not an integer, including empty text, makes
        /// it return with PickupTime and the highlights unchanged; a valid value unmarks the labels
        /// and marks the box.
        /// </summary>
        private void SetPickupTime()
        {
            try
            {
                PickupTime = Convert.ToInt32(Minutes.Text); 
            }
            catch {
                return;
            }
            foreach (Control c in this.groupBoxPickupTime.Controls)
            {
                c.BackColor = Color.White;
                c.ForeColor = Color.Black;
            }
            Minutes.BackColor = Color.OrangeRed;
            Minutes.ForeColor = Color.White;
        }
        #endregion

        /// <summary>
        /// Unmarks the current box when Index is in range, steps to the next one and wraps after
        /// Minutes (8) back to the area code (0). From Index -1 the step gives 0. SetFocusIndex
        /// then takes Index from the box that actually took focus.
        /// </summary>
        private void SetFocus()
        {
            if (Index >= 0 && Index < this.TBox.Length)
            {
                TBox[Index].BackColor = Color.White;
                TBox[Index].ForeColor = Color.Black;
            }

            if (++Index >= TBox.Length)
            {
                Index = 0;
            }
            TBox[Index].Focus();
            SetFocusIndex();
        }

        /// <summary>
        /// Index may still name the box that lost focus, so that box is unmarked before
        /// SetFocusIndex finds and marks the new one.
        /// </summary>
        private void Ctrl_GotFocus(object sender, EventArgs e)
        {
            Keyboard.TargetControl = (TextBox)sender;

            TBox[Index].BackColor = Color.White;
            TBox[Index].ForeColor = Color.Black;
            SetFocusIndex();
        }
        /// <summary>
        /// Scans TBox for the focused box, colors it and selects its text so the next key press
        /// replaces it. If no box is focused, Index ends at TBox.Length, which is 9.
        /// </summary>
        private void SetFocusIndex()
        {
            Index = -1;
            for (; ++Index < TBox.Length; )
            {
                if (TBox[Index].Focused)
                {
                    TBox[Index].BackColor = Color.OrangeRed;
                    TBox[Index].ForeColor = Color.White;
                    TBox[Index].SelectAll();
                    break;
                }
            }
        }
        /// <summary>
        /// Builds seven grid columns sized as percentages of the form width less 150. For a
        /// 1174-pixel form, width is 1024, and each 14 percent column gets 14 * 1024 / 100 = 143
        /// pixels with integer division. The percents add up to 98.
        /// </summary>
        private void InitData()
        {
            int width = this.Width-150;
            string[] Titles = new string[] { Language.Get("Order","Order #"), Language.Get("Phone","Phone"), Language.Get("FirstName","First name"), Language.Get("LastName","Last name"), Language.Get("OrderTime","Order time"),Language.Get("PickupTime", "Pickup time"), Language.Get("Minutes", "Minutes") };
 
            int[] Percents = new int[] { 14, 14, 14, 14, 16, 16, 10 };
            this.dataGridView_Data.ColumnCount = Titles.Length;
            for (int i = 0; i < Titles.Length; i++)
            {
                this.dataGridView_Data.Columns[i].Name = Titles[i];
                this.dataGridView_Data.Columns[i].Width = Percents[i] * width / 100;
            }

            this.dataGridView_Data.BackgroundColor = Color.White;
            this.dataGridView_Data.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Bound to CellClick, so an order loads only when a cell is clicked, not when code
            // selects a row.
            this.dataGridView_Data.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridView_Data_SelectionChanged);
        }
        #endregion
        #region Form events
        /// <summary>
        /// Builds the grid, loads customers and orders, focuses the ticket box and sets the default
        /// pickup minutes.
        /// </summary>
        private void UserInfo_Load(object sender, EventArgs e)
        {
            InitData();
            ShowNonCheckOut();
            this.tTicketNumber.Text = string.Empty;
            this.tTicketNumber.Focus();
            this.PickupTime = 0;
            // The key has a fixed suffix of 0. A cached entry wins, and a cached null leaves
            // PickupTime at 0. Otherwise the configured value is read with 0 as fallback and then
            // cached, so later loads skip the configuration.
            string Key = String.Format("PickupTimeDefaultValue.{0}",0);
            object obj = Cache.Get(Key);
            if (Cache.ContainsKey(Key))
            {
                if (obj != null)
                {
                    this.PickupTime = Convert.ToInt32(obj);
                }
            }
            else
            {
                this.PickupTime = AppConfiguration.GetValue("PickupTimeDefaultValue", this.PickupTime);
                Cache.Set(Key, this.PickupTime);
            }
        }

        /// <summary>
        /// Closes the form with a Cancel result.
        /// </summary>
        private void cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void BtnGet_Click(object sender, EventArgs e)
        {
           
            try
            {
 

            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "iSales.Get");
                App.POSError(ex.Message);
            }
        }

        /// <summary>
        /// Opens the loaded order in the POS in detail mode. ShowPOS gets CurrentSalesOrder by ref:
        /// a null on return deletes the header. Otherwise, if the order came back flagged as sent
        /// to the kitchen, SendToKitchen is called on the header with the console terminal numbers,
        /// and any failure is only logged. The list is then reloaded.
        /// </summary>
        private void btnDetail_Click(object sender, EventArgs e)
        {
            this.GetOrder();
            if (this.CurrentSalesOrder == null) return;
           // btnGet and btnDetail stay disabled until ShowPOS returns.
           btnGet.Enabled=false;
			btnDetail.Enabled=false;
			App.OrderDispatchMode = DispatchMode.Detail;
			App.AppPos.ShowPOS(Obj, ref CurrentSalesOrder);
			if(CurrentSalesOrder==null)
			{
				_netSalesOrder.Delete(_netSalesOrder.SalesOrderID);
			}
			else
			{
                if (CurrentSalesOrder.FlagSentToKitchen)
                {
                    try
                    {
                        _netSalesOrder.SendToKitchen(App.POS.GetTerminalNumbers((int)TerminalType.ConsoleTerminal));
                    }
                    catch (Exception ex)
                    {
                        Utility.WriteErrorLog(ex.Message, "iSales.Detail.SendToKitchen");
                    }
                }
            }
			ShowNonCheckOut();

			btnGet.Enabled=true;
			btnDetail.Enabled=false;

			// If the POS session ended with an exit to login, the form disposes itself.
			if(App.IsExitToLogin)
			{
				Dispose();
			}

        }

        /// <summary>
        /// Ignores changes made while IsBusy. Each phone part is limited to digits and its length,
        /// and a full part moves focus on; for example, the third digit in the area code moves to
        /// Code1. The ticket and Minutes boxes have their own handling and return early. Every
        /// other box falls through to the customer refilter.
        /// </summary>
        private void Ctrl_TextChanged(object sender, EventArgs e)
        {
            if (IsBusy) return;
            switch (((TextBox)sender).Name)
            {
                case "textBox_AreaCode":
                    // CheckNumber works on TBox[Index], the focused box, not on the sender.
                    CheckNumber(3);
                    if (((TextBox)sender).Text.Length == 3)
                    {
                        SetFocus();
                    }
                    break;
                case "textBox_Code1":
                    CheckNumber(3);
                    if (((TextBox)sender).Text.Length == 3)
                    {
                        SetFocus();
                    }
                    break;
                case "textBox_Code2":
                    CheckNumber(4);
                    if (((TextBox)sender).Text.Length == 4)
                    {
                        SetFocus();
                    }
                    break;
                case "tTicketNumber":
                    CheckNumber(7);
                    tTicketNumber_TextChanged();
                    return;
                case "Minutes":
                    CheckNumber(3);
                    SetPickupTime();
                    return;
                default:
                    break;
            }
            // SetValue runs for the note box too, but only Index below 6 (phone parts, names,
            // email) refilters the grid, and IsBusy is held while it does.
            SetValue();
            if(this.Index<6)
            { 
                IsBusy = true;
                ShowUsers();
                IsBusy = false;
            }
            LblMsg.Text = string.Empty;
        }

        /// <summary>
        /// The keyboard's Enter moves to the next box in TBox.
        /// </summary>
        private void Keyboard_EnterKeyPressed(object sender, EventArgs e)
        {
            SetFocus();
        }

        /// <summary>
        /// A click disables every action first. SetData turns them back on through GetOrder only if
        /// the row's order loads.
        /// </summary>
        private void dataGridView_Data_SelectionChanged(object sender, EventArgs e)
        {
            btnDetail.Enabled = false;
            btnSend.Enabled = false;
            Print.Enabled = false;
            SplitBill.Enabled = false;
            Checkout.Enabled = false;
            SetData();
        }

        /// <summary>
        /// Copies the clicked row into the fields. ShowOrder stores the SalesOrderID in the row's
        /// ErrorText and the header in Tag. IsBusy keeps these text writes from refiltering the
        /// grid. Any exception is swallowed and leaves whatever was filled so far.
        /// </summary>
        private void SetData()
        {
            this._netSalesOrder = null;
            CurrentSalesOrder = null;
            Reservation.Data.CurrentCustomer = null;
            DataGridViewRow r = this.dataGridView_Data.CurrentRow;
            if (r == null) return;
            IsBusy = true;
            firstname = string.Empty;
            lastname = string.Empty;
            phone = string.Empty;
            email = string.Empty;
            notes = string.Empty;
            textBox_AreaCode.Text = string.Empty;
            textBox_Code1.Text = string.Empty;
            textBox_Code2.Text = string.Empty;
            try
            {
                Keyboard.TargetControl = null;

                string tmpid = r.ErrorText;
                // An ID longer than 7 characters counts as a real order; it is loaded with
                // GetOrder and its customer details are shown.
                if (tmpid.Length > 7)
                {
                    this._netSalesOrder = (NetSalesOrder)r.Tag;
                    GetOrder();
                    firstname = CurrentSalesOrder.Customer.FirstName;
                    lastname = CurrentSalesOrder.Customer.LastName;

                    phone = CurrentSalesOrder.Customer.Phone;
                    email = CurrentSalesOrder.Customer.Email;
                    notes = CurrentSalesOrder.Customer.Notes;
                    this.tTicketNumber.Text = this.CurrentSalesOrder.ShortID;
                }
                else
                {
                    this.tTicketNumber.Text = string.Empty;
                }
                textBox_FirstName.Text = firstname;
                textBox_LastName.Text = lastname;
                textBox_Email.Text = email;
                textBox_Note.Text = notes;

                // The phone is split 3-3-rest only when it has more than 8 characters; for example
                // 5551234567 gives 555, 123 and 4567. Shorter phones leave the three boxes empty.
                if (phone.Length > 8)
                {
                    textBox_AreaCode.Text = phone.Substring(0, 3);
                    textBox_Code1.Text = phone.Substring(3, 3);
                    textBox_Code2.Text = phone.Substring(6);
                }
            }
            catch
            {
            }
            IsBusy = false;
        }

        /// <summary>
        /// Rebuilds the filter values from the boxes, joining the three phone parts with no
        /// separator, and drops the loaded order.
        /// </summary>
        public void SetValue()
        {
            this.CurrentSalesOrder = null;
            firstname = textBox_FirstName.Text.Trim();
            lastname = textBox_LastName.Text.Trim();
            phone = textBox_AreaCode.Text.Trim() + textBox_Code1.Text.Trim() + textBox_Code2.Text.Trim();
            email = textBox_Email.Text.Trim();
            notes = textBox_Note.Text.Trim();
        }

        /// <summary>
        /// If App.CheckNumber returns false, the text it hands back by ref is written into the box.
        /// Otherwise text longer than len is cut; 12345 in a 3-digit box becomes 123. Writing Text
        /// raises TextChanged again, which then sees the shorter value.
        /// </summary>
        private void CheckNumber(int len)
        {
            try
            {
                string text = TBox[Index].Text;
                if (!App.CheckNumber(ref text))
                {
                    TBox[Index].Text = text;
                    return;
                }
                if (text.Length > len)
                {
                    TBox[Index].Text = text.Substring(0, len);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A non-empty phone needs at least 8 digits, and a non-empty email must match the pattern.
        /// On failure it focuses that box, shows a message and returns false; empty values pass.
        /// </summary>
        private bool CheckValue()
        {
            if (phone.Length > 0 && phone.Length < 8)
            {
                this.textBox_AreaCode.Focus();
                LblMsg.Text = Language.Get("PhoneNumberIsIncorrect", "Phone number is incorrect!");
                return false;
            }
            if (email.Length > 0 && !Regex.IsMatch(email, "^([a-zA-Z0-9_\\-\\.]+)@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([a-zA-Z0-9\\-]+\\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$"))
            {
                this.textBox_Email.Focus();
                LblMsg.Text = Language.Get("EmailIsIncorrect", "Email is incorrect!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Picks the first customer whose first name, last name and phone each match
        /// case-insensitively or are empty on either side, and makes it
        /// Reservation.Data.CurrentCustomer. With all three filters empty, the first customer in
        /// the dictionary matches.
        /// </summary>
        private bool CheckCustomer()
        {
            foreach (Guid id in Reservation.Data.Customers.Keys)
            {
                if (firstname.Length > 0 && (Reservation.Data.Customers[id]).FirstName.Length > 0 && !(Reservation.Data.Customers[id]).FirstName.Equals(firstname, StringComparison.CurrentCultureIgnoreCase))
                {
                    continue;
                }

                if (lastname.Length > 0 && (Reservation.Data.Customers[id]).LastName.Length > 0 && !(Reservation.Data.Customers[id]).LastName.Equals(lastname, StringComparison.CurrentCultureIgnoreCase))
                {
                    continue;
                }

                if (phone.Length > 0 && (Reservation.Data.Customers[id]).Phone.Length > 0 && !(Reservation.Data.Customers[id]).Phone.Equals(phone, StringComparison.CurrentCultureIgnoreCase))
                {
                    continue;
                }

                Reservation.Data.CurrentCustomer = (Reservation.Data.Customers[id]);
                return true;
            }
            return false;
        }
        #endregion

        #region Button Events
        /// <summary>
        /// Empties the form's boxes and reloads the list.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            this.Clear();
        }
        /// <summary>
        /// Only TextBoxes placed directly on the form are emptied, so Minutes inside the pickup
        /// group keeps its text. Index -1 makes SetFocus land on the area code. The list is
        /// reloaded, and then the ticket box is colored as marked.
        /// </summary>
        private void Clear()
        {
            foreach (Control c in this.Controls)
            {
                if (c.GetType() == (new TextBox()).GetType())
                {
                    c.Text = string.Empty;
                }
            }
            TBox[Index].BackColor = Color.White;
            TBox[Index].ForeColor = Color.Black;
            Index = -1;
            SetFocus();
            this.ShowNonCheckOut();
            this.tTicketNumber.BackColor = Color.OrangeRed;
            this.tTicketNumber.ForeColor =  Color.White;

        }
        #endregion
        /// <summary>
        /// Refills the grid with headers whose ShortID starts with the typed text, ignoring case;
        /// empty text shows them all. With exactly one match that row is selected, but no order
        /// loads until it is clicked.
        /// </summary>
        private void tTicketNumber_TextChanged()
        {
            if (IsBusy) return;
            string shortid = tTicketNumber.Text;
            try
            {
                dataGridView_Data.Rows.Clear();
                int index = 0;
                foreach (NetSalesOrder net in iSalesOrder.Values)
                {
                    if (!net.ShortID.StartsWith(shortid, StringComparison.CurrentCultureIgnoreCase)) continue;
                    ShowOrder(net, index++);
                }
                if (index > 0)
                {
                    if (index == 1)
                    {
                        this.dataGridView_Data.Rows[0].Selected = true;
                    }
                    else
                    {
                        this.dataGridView_Data.Rows[0].Selected = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "iSales:tTicketNumber_TextChanged");
            }

        }
        /// <summary>
        /// Reloads the order and prints its kitchen receipts. Only if printing succeeds are
        /// SendToKitchen and SalesOrderSave called; their failures are only logged. The grid is
        /// then redrawn from the cached headers.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            this.GetOrder();
            if (this.CurrentSalesOrder == null) return;
            if (!printKitchenReceipt(this.CurrentSalesOrder, ReceiptType.Kitchen)) return;
            try
            {
                _netSalesOrder.SendToKitchen(App.POS.GetTerminalNumbers((int)TerminalType.ConsoleTerminal));

                App.AppPos.SalesOrderSave(this.CurrentSalesOrder);
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "iSales.SendToKitchen");
            }
            this.ShowOrder();
        }

        /// <summary>
        /// Prints through the parent form, then calls Dispatch on the header; a dispatch failure is
        /// only logged before the grid is redrawn.
        /// </summary>
        private void Print_Click(object sender, EventArgs e)
        {
            GetOrder();
            if (this.CurrentSalesOrder == null) return;
            Obj.Print(this.CurrentSalesOrder,true);

            try
            {
                _netSalesOrder.Dispatch(App.POS.GetTerminalNumbers((int)TerminalType.ConsoleTerminal));
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "iSales.Print");
            }

            this.ShowOrder();
        }

        /// <summary>
        /// Asks for confirmation when the header is not flagged as sent to the kitchen; declining
        /// returns with DispatchMode already set to CheckOut. After the parent's CheckOrder, a
        /// settled order also settles the header and reloads the list.
        /// </summary>
        private void Checkout_Click(object sender, EventArgs e)
        {
            this.GetOrder();
            if (this.CurrentSalesOrder == null) return;

            App.OrderDispatchMode = DispatchMode.CheckOut;
             

            if (!_netSalesOrder.FlagSentToKitchen)
            {
                if (!App.POSConfirm(Language.Get("ThisOrderIsNotSentToTheKitchenDoYouStillWantToCheckOut", "This order is not sent to the kitchen. Do you still want to Check Out?")))
                {
                    return;
                }
            }
            Obj.CheckOrder(this.CurrentSalesOrder, false);
            if (this.CurrentSalesOrder.FlagOrderSettled)
            {
                try
                {
                    _netSalesOrder.Settle(App.POS.GetTerminalNumbers((int)TerminalType.ConsoleTerminal));
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(ex.Message, "iSales.Checkout");
                }
                ShowNonCheckOut();
            }
        }

        /// <summary>
        /// Opens the split dialog on the loaded order. If it returns OK and the order is closed,
        /// the header is settled and the form cleared. Checkout ends disabled in every case.
        /// </summary>
        private void SplitBill_Click(object sender, EventArgs e)
        {
            this.GetOrder();
            if (this.CurrentSalesOrder == null) return;

            App.OrderDispatchMode = DispatchMode.CheckOut;
             
            
            try
            {
                FrmSplitBills f = new FrmSplitBills(this.CurrentSalesOrder);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    if (this.CurrentSalesOrder != null)
                    {
                        if (this.CurrentSalesOrder.Status == SalesOrderStatus.Closed)
                        {
                            try
                            {
                                _netSalesOrder.Settle(App.POS.GetTerminalNumbers((int)TerminalType.ConsoleTerminal));
                            }
                            catch (Exception ex)
                            {
                                Utility.WriteErrorLog(ex.Message, "iSales.SplitBill.Settle");
                            }
                            this.Clear();
                        }
                    }
                }
                f.Dispose();

            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "iSales:SplitBill");
            }
            Checkout.Enabled = false;
        }

        #region Data event
        /// <summary>
        /// Drops the loaded order and filter values (notes are kept) and disables all actions.
        /// Then, unless IsBusy is already set, it reloads customers and headers and redraws the
        /// whole list; a call made during a reload stops after disabling.
        /// </summary>
        private void ShowNonCheckOut()
        {
            this.firstname = string.Empty;
            this.lastname = string.Empty;
            this.phone = string.Empty;
            this.email = string.Empty;
            this.CurrentSalesOrder = null;
            btnDetail.Enabled = false;
            btnSend.Enabled = false;
            Print.Enabled = false;
            SplitBill.Enabled = false;
            Checkout.Enabled = false;
            if (IsBusy) return;
            IsBusy = true;
            GetCustomers();
            GetiSales();
            this.ShowOrder();
            IsBusy = false;

        }

        /// <summary>
        /// Redraws the grid with headers whose NetCustomer phone, first name, last name and email
        /// each start with the matching filter value, ignoring case; an empty filter skips that
        /// test. Errors are logged and leave the grid partly filled.
        /// </summary>
        private void ShowUsers()
        {
            try
            {
                dataGridView_Data.Rows.Clear();
                int index = 0;
                foreach (NetSalesOrder net in iSalesOrder.Values)
                {
                    Customer cs = net.NetCustomer;
                    if (phone.Length > 0 && !cs.Phone.StartsWith(phone, StringComparison.CurrentCultureIgnoreCase)) continue;
                    if (firstname.Length > 0 && !cs.FirstName.StartsWith(firstname, StringComparison.CurrentCultureIgnoreCase)) continue;
                    if (lastname.Length > 0 && !cs.LastName.StartsWith(lastname, StringComparison.CurrentCultureIgnoreCase)) continue;
                    if (email.Length > 0 && !cs.Email.StartsWith(email, StringComparison.CurrentCultureIgnoreCase)) continue;
                    ShowOrder(net, index++);
                }
                if (index > 0)
                {
                    if (index == 1)
                    {
                        this.dataGridView_Data.Rows[0].Selected = true;
                    }
                    else
                    {
                        this.dataGridView_Data.Rows[0].Selected = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "iSales:ShowUsers");
            }
        }

        /// <summary>
        /// Redraws every cached header. If exactly one row results it is selected; otherwise the
        /// first row is left unselected.
        /// </summary>
        private void ShowOrder()
        {
            this.dataGridView_Data.Rows.Clear();
            Reservation.Data.CurrentCustomer = null;
            if (iSalesOrder.Count == 0) return;

            int index = 0;
            foreach (NetSalesOrder net in iSalesOrder.Values)
            {
                ShowOrder(net, index++);
            }
            if (index == 1)
            {
                this.dataGridView_Data.Rows[0].Selected = true;
            }
            else
            {
                this.dataGridView_Data.Rows[0].Selected = false;
            }
        }

        /// <summary>
        /// Adds one row at position i, so callers pass consecutive indexes from 0 after clearing
        /// the grid. Minutes is the age since commit rounded to whole minutes, so 12.6 minutes
        /// shows 13. Phone and names come from Reservation.Data.Customers and stay blank if the
        /// customer is not loaded there.
        /// </summary>
        private void ShowOrder(NetSalesOrder net, int i)
        {
            TimeSpan sort=DateTime.Now.Subtract(net.CommitDateTime);
            string so=net.ShortID;
            string date = net.CommitDateTime.ToString("yyyy-MM-dd h:mmtt");
            string mi=Convert.ToInt32(sort.TotalMinutes).ToString();

            string phone = string.Empty;
            string firstname = string.Empty;
            string lastname = string.Empty;

            string soid = net.SalesOrderID;
            string citype = net.PickUpType;
            string pickuptime = net.PickupDateTime.ToString("yyyy-MM-dd h:mmtt");

            Customer customer = null;
            if (Reservation.Data.Customers.ContainsKey(net.NetCustomerID))
            {
                customer = (Customer)Reservation.Data.Customers[net.NetCustomerID];
                phone = customer.Phone;
                firstname = customer.FirstName;
                lastname = customer.LastName;
            }
            this.dataGridView_Data.Rows.Add(new string[] { so, phone, firstname, lastname,date,pickuptime, mi});
            this.dataGridView_Data.Rows[i].Height = 40;
            this.dataGridView_Data.Rows[i].ErrorText =soid;
            this.dataGridView_Data.Rows[i].Tag =net;
            // Dispatching rows are yellow, and rows sent to the kitchen are dark green;
            // dispatching wins when both flags are set.
            if (net.FlagDispatching)
            {
                this.dataGridView_Data.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
            }
            else if (net.FlagSentToKitchen)
            {
                this.dataGridView_Data.Rows[i].DefaultCellStyle.BackColor =Color.DarkGreen;
            }
        }
        #endregion

        #region Public

        /// <summary>
        /// Without printer mappings it opens printer setup and returns, leaving CurrentSalesOrder
        /// as it was. Otherwise it loads the order with details from the local terminal and, if
        /// that fails, from the console terminal, logging each try. Success enables the actions,
        /// shows the short ID and sends the order to the second display when more than one screen
        /// exists; failure shows a not-found message. CurrentSalesOrder then holds the result, so
        /// callers test it for null.
        /// </summary>
        private void  GetOrder()
        {
            if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0)
            {
                App.PopPrinterConfigForm();
                return;
            }
             SalesOrder salesOrder = null;
            salesOrder = new SalesOrder().GetSalesOrderAndDetailsByID(App.LocalTerminal.TerminalNumber, _netSalesOrder.SalesOrderID);
            if (salesOrder == null)
            {
                Utility.WriteLog(" the order " + _netSalesOrder.SalesOrderID + " form " + App.LocalTerminal.TerminalNumber + " fail.", "iSales.get");
                Utility.WriteLog(" the order " + _netSalesOrder.SalesOrderID + " form IC.", "iSales.get");
                salesOrder = new SalesOrder().GetSalesOrderAndDetailsByID(App.ConsoleTerminal.TerminalNumber, _netSalesOrder.SalesOrderID);
                if (salesOrder == null)
                {
                    Utility.WriteLog(" the order " + _netSalesOrder.SalesOrderID + " form  IC fail.", "iSales.get");
                }
                else
                {
                    Utility.WriteLog(" the order " + _netSalesOrder.SalesOrderID + " form  IC success.", "iSales.get");
                }               
            }
            if (salesOrder != null)
            {
                // SplitBill is turned on only through showcheckout.
                btnDetail.Enabled = true;
                btnSend.Enabled = true;
                Print.Enabled = true;
                Checkout.Enabled = true;
                showcheckout(salesOrder);
                lbliSales.Text=Language.Get("iSales","iSales")+"#:"+ salesOrder.ShortID;
                if (Screen.AllScreens.Length > 1)
                {
                    Program.ADSDisplay.Display(salesOrder);
                }
            }
            else
            {
                App.POSInfo(Language.Get("NOTFOUNDTHEORDER", "NOT FOUND THE ORDER ") + _netSalesOrder.SalesOrderID);
            }
            this.CurrentSalesOrder = salesOrder;
        }


        /// <summary>
        /// Turns on send, print and split bill. Checkout is changed only when the terminal has a
        /// cash drawer and is open; it is then enabled only for orders that are not split.
        /// </summary>
        private void showcheckout(SalesOrder order)
        {
            btnSend.Enabled = true;
            Print.Enabled = true;
            SplitBill.Enabled = true;
            if (App.LocalTerminal.FlagCashDrawer && App.LocalTerminal.FlagOpening)
            {
                Checkout.Enabled = !order.FlagSalesOrderSplitted;
            }
        }

        /// <summary>
        /// Clears hold and sent status on every item, splits the order by printer under the current
        /// print mode and prints each non-empty part. It returns false for a null order, when there
        /// are no mappings (after opening setup), or when anything throws (after showing the
        /// error).
        /// </summary>
        private bool printKitchenReceipt(SalesOrder salesOrder, ReceiptType receiptType)
        {
            if (salesOrder == null) return false;
            if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0)
            {
                App.PopPrinterConfigForm();
                return false;
            }
            try
            {
                foreach (var i in salesOrder.Items)
                {
                    i.SetHoldStatus(false);
                    i.SetSentStatus(false);
                }
                List<SalesOrder> list = salesOrder.SplitByPrinter(App.PrintMode());
                int j = 1;
                foreach (SalesOrder so in list)
                {
                    if (so.Items.Count != 0)
                    {
                        int printId = so.PrinterId;
                        PrinterMapping printmap = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id == printId) ?? App.GetCheckOutPrinter();
                        // The page label counts every split order, including empty ones that are
                        // skipped. For example, three splits with one empty print as "1/3" and
                        // "2/3". Each page goes to its printer's mapping, or to the checkout
                        // printer when this terminal maps no such printer.
                        App.PrintEnginee.PrintToKitchen(so, printmap, string.Format("{0}/{1}", j, list.Count));
                        j++;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                App.POSError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the take-out terminal from the multiple engine, or null when none exists or it
        /// cannot be connected; the second case also shows an error naming its terminal number.
        /// </summary>
        private Terminal GetTerminal()
        {
            Terminal t = App.MultipleEngine.GetTakeOutTerminal();
            if (t == null)
            {
                return null;
            }
            if (!t.Connectable)
            {
                App.POSError(string.Format(Language.Get("IMfailedToCompleteThisTakeOutOrderTheConnectionToWasInterruptedPleaseExitThisOrderAndTryAgain", "IM failed to complete this TakeOut order. The connection to {0} was interrupted. Please exit this order and try again."), t.TerminalNumber));
                return null;
            }
            return t;
        }
        #endregion

        /// <summary>
        /// Disposes designer components, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: texts, positions and sizes come from the form's resources. The grid is
        /// read-only with no user-added or deleted rows, and the pickup group holds the Minutes box
        /// and nine preset labels.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(iSales));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_Code2 = new System.Windows.Forms.TextBox();
            this.textBox_Code1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_Email = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_LastName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_FirstName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_AreaCode = new System.Windows.Forms.TextBox();
            this.label_phone = new System.Windows.Forms.Label();
            this.BtnClose = new System.Windows.Forms.Button();
            this.btnGet = new System.Windows.Forms.Button();
            this.dataGridView_Data = new System.Windows.Forms.DataGridView();
            this.Print = new System.Windows.Forms.Button();
            this.LblMsg = new System.Windows.Forms.Label();
            this.textBox_Note = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox_Address = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonClear = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.tCity = new System.Windows.Forms.TextBox();
            this.Checkout = new System.Windows.Forms.Button();
            this.SplitBill = new System.Windows.Forms.Button();
            this.tTicketNumber = new System.Windows.Forms.TextBox();
            this.groupBoxPickupTime = new System.Windows.Forms.GroupBox();
            this.Minute35 = new System.Windows.Forms.Label();
            this.Minute25 = new System.Windows.Forms.Label();
            this.Minutes = new System.Windows.Forms.TextBox();
            this.Minute60 = new System.Windows.Forms.Label();
            this.Minute50 = new System.Windows.Forms.Label();
            this.Minute40 = new System.Windows.Forms.Label();
            this.Minute30 = new System.Windows.Forms.Label();
            this.Minute20 = new System.Windows.Forms.Label();
            this.Minute15 = new System.Windows.Forms.Label();
            this.Minute10 = new System.Windows.Forms.Label();
            this.btnDetail = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.lbliSales = new System.Windows.Forms.Label();
            this.Keyboard = new ReservationKeyboard();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Data)).BeginInit();
            this.groupBoxPickupTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // textBox_Code2
            // 
            resources.ApplyResources(this.textBox_Code2, "textBox_Code2");
            this.textBox_Code2.Name = "textBox_Code2";
            // 
            // textBox_Code1
            // 
            resources.ApplyResources(this.textBox_Code1, "textBox_Code1");
            this.textBox_Code1.Name = "textBox_Code1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBox_Email
            // 
            resources.ApplyResources(this.textBox_Email, "textBox_Email");
            this.textBox_Email.Name = "textBox_Email";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textBox_LastName
            // 
            this.textBox_LastName.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.textBox_LastName, "textBox_LastName");
            this.textBox_LastName.Name = "textBox_LastName";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBox_FirstName
            // 
            this.textBox_FirstName.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.textBox_FirstName, "textBox_FirstName");
            this.textBox_FirstName.Name = "textBox_FirstName";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBox_AreaCode
            // 
            resources.ApplyResources(this.textBox_AreaCode, "textBox_AreaCode");
            this.textBox_AreaCode.Name = "textBox_AreaCode";
            // 
            // label_phone
            // 
            resources.ApplyResources(this.label_phone, "label_phone");
            this.label_phone.Name = "label_phone";
            // 
            // BtnClose
            // 
            resources.ApplyResources(this.BtnClose, "BtnClose");
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.cancel_Click);
            // 
            // btnGet
            // 
            this.btnGet.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.btnGet, "btnGet");
            this.btnGet.Name = "btnGet";
            this.btnGet.UseVisualStyleBackColor = true;
            this.btnGet.Click += new System.EventHandler(this.BtnGet_Click);
            // 
            // dataGridView_Data
            // 
            this.dataGridView_Data.AllowUserToAddRows = false;
            this.dataGridView_Data.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dataGridView_Data, "dataGridView_Data");
            this.dataGridView_Data.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.OrangeRed;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_Data.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_Data.Name = "dataGridView_Data";
            this.dataGridView_Data.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.OrangeRed;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_Data.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_Data.RowTemplate.Height = 23;
            this.dataGridView_Data.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Data.TabStop = false;
            // 
            // Print
            // 
            this.Print.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.Print, "Print");
            this.Print.Name = "Print";
            this.Print.UseVisualStyleBackColor = true;
            this.Print.Click += new System.EventHandler(this.Print_Click);
            // 
            // LblMsg
            // 
            resources.ApplyResources(this.LblMsg, "LblMsg");
            this.LblMsg.Name = "LblMsg";
            // 
            // textBox_Note
            // 
            resources.ApplyResources(this.textBox_Note, "textBox_Note");
            this.textBox_Note.Name = "textBox_Note";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // textBox_Address
            // 
            resources.ApplyResources(this.textBox_Address, "textBox_Address");
            this.textBox_Address.Name = "textBox_Address";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // buttonClear
            // 
            resources.ApplyResources(this.buttonClear, "buttonClear");
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tCity
            // 
            resources.ApplyResources(this.tCity, "tCity");
            this.tCity.Name = "tCity";
            // 
            // Checkout
            // 
            this.Checkout.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.Checkout, "Checkout");
            this.Checkout.Name = "Checkout";
            this.Checkout.UseVisualStyleBackColor = true;
            this.Checkout.Click += new System.EventHandler(this.Checkout_Click);
            // 
            // SplitBill
            // 
            this.SplitBill.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.SplitBill, "SplitBill");
            this.SplitBill.Name = "SplitBill";
            this.SplitBill.UseVisualStyleBackColor = true;
            this.SplitBill.Click += new System.EventHandler(this.SplitBill_Click);
            // 
            // tTicketNumber
            // 
            resources.ApplyResources(this.tTicketNumber, "tTicketNumber");
            this.tTicketNumber.Name = "tTicketNumber";
            // 
            // groupBoxPickupTime
            // 
            resources.ApplyResources(this.groupBoxPickupTime, "groupBoxPickupTime");
            this.groupBoxPickupTime.Controls.Add(this.Minute35);
            this.groupBoxPickupTime.Controls.Add(this.Minute25);
            this.groupBoxPickupTime.Controls.Add(this.Minutes);
            this.groupBoxPickupTime.Controls.Add(this.Minute60);
            this.groupBoxPickupTime.Controls.Add(this.Minute50);
            this.groupBoxPickupTime.Controls.Add(this.Minute40);
            this.groupBoxPickupTime.Controls.Add(this.Minute30);
            this.groupBoxPickupTime.Controls.Add(this.Minute20);
            this.groupBoxPickupTime.Controls.Add(this.Minute15);
            this.groupBoxPickupTime.Controls.Add(this.Minute10);
            this.groupBoxPickupTime.Name = "groupBoxPickupTime";
            this.groupBoxPickupTime.TabStop = false;
            // 
            // Minute35
            // 
            resources.ApplyResources(this.Minute35, "Minute35");
            this.Minute35.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Minute35.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Minute35.Name = "Minute35";
            // 
            // Minute25
            // 
            resources.ApplyResources(this.Minute25, "Minute25");
            this.Minute25.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Minute25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Minute25.Name = "Minute25";
            // 
            // Minutes
            // 
            resources.ApplyResources(this.Minutes, "Minutes");
            this.Minutes.Name = "Minutes";
            // 
            // Minute60
            // 
            resources.ApplyResources(this.Minute60, "Minute60");
            this.Minute60.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Minute60.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Minute60.Name = "Minute60";
            // 
            // Minute50
            // 
            resources.ApplyResources(this.Minute50, "Minute50");
            this.Minute50.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Minute50.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Minute50.Name = "Minute50";
            // 
            // Minute40
            // 
            resources.ApplyResources(this.Minute40, "Minute40");
            this.Minute40.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Minute40.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Minute40.Name = "Minute40";
            // 
            // Minute30
            // 
            resources.ApplyResources(this.Minute30, "Minute30");
            this.Minute30.BackColor = System.Drawing.Color.White;
            this.Minute30.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Minute30.ForeColor = System.Drawing.Color.Black;
            this.Minute30.Name = "Minute30";
            // 
            // Minute20
            // 
            resources.ApplyResources(this.Minute20, "Minute20");
            this.Minute20.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Minute20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Minute20.Name = "Minute20";
            // 
            // Minute15
            // 
            resources.ApplyResources(this.Minute15, "Minute15");
            this.Minute15.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Minute15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Minute15.Name = "Minute15";
            // 
            // Minute10
            // 
            resources.ApplyResources(this.Minute10, "Minute10");
            this.Minute10.BackColor = System.Drawing.Color.White;
            this.Minute10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Minute10.ForeColor = System.Drawing.Color.Black;
            this.Minute10.Name = "Minute10";
            // 
            // btnDetail
            // 
            this.btnDetail.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.btnDetail, "btnDetail");
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.UseVisualStyleBackColor = true;
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // btnSend
            // 
            this.btnSend.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.btnSend, "btnSend");
            this.btnSend.Name = "btnSend";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // lbliSales
            // 
            resources.ApplyResources(this.lbliSales, "lbliSales");
            this.lbliSales.Name = "lbliSales";
            // 
            // Keyboard
            // 
            resources.ApplyResources(this.Keyboard, "Keyboard");
            this.Keyboard.Name = "Keyboard";
            this.Keyboard.TabStop = false;
            this.Keyboard.TargetControl = null;
            // 
            // iSales
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbliSales);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnDetail);
            this.Controls.Add(this.groupBoxPickupTime);
            this.Controls.Add(this.tTicketNumber);
            this.Controls.Add(this.SplitBill);
            this.Controls.Add(this.Checkout);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.tCity);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.textBox_Note);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.textBox_Address);
            this.Controls.Add(this.LblMsg);
            this.Controls.Add(this.Keyboard);
            this.Controls.Add(this.Print);
            this.Controls.Add(this.dataGridView_Data);
            this.Controls.Add(this.btnGet);
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBox_Code2);
            this.Controls.Add(this.textBox_Code1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_Email);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox_LastName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox_FirstName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox_AreaCode);
            this.Controls.Add(this.label_phone);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "iSales";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.UserInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Data)).EndInit();
            this.groupBoxPickupTime.ResumeLayout(false);
            this.groupBoxPickupTime.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
