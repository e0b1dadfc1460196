/*
 * Lists employees who have an open time-punch entry and lets a user clock in or out in three ways:
 * by typing an ID and password on the on-screen keyboards, by clicking a grid row, or by card.
 * Every change to the typed text runs validateInput, which checks for a card-length entry, then
 * getUser, which matches the text against App.Users, then setClock, which labels the button from
 * the latest punch entry. LoginByCardNumber only stores a card number, and the 100 ms timer later
 * performs that check-in. The fields uid, pwd and loginUser carry the chosen user between the
 * grid, the typed input and the button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Data;
using BELVANIA.Business;
using BELVANIA.Forms.Controls;
using BridaVo;
using System.Drawing;
using System.IO;
using BELVANIA.CardReader;
using BELVANIA.Properties;

namespace BELVANIA.ValnoLor
{
    public partial class Servers : Form
    {
        /// <summary>
        /// Kept in the order b1 to b8, so index i-1 matches the label whose Tag is i and the image
        /// file i.jpg.
        /// </summary>
        private Label[] lbl;
        /// <summary>
        /// Filled from a clicked grid row; while uid is non-empty, getUser uses these instead of
        /// the text boxes. Each text change resets them.
        /// </summary>
        private string uid = string.Empty, pwd = string.Empty;
        CardReaderOPOS CardReader = new CardReaderOPOS();
        public User LoginUser;
        /// <summary>
        /// The user that the clock button and initImg act on; set from App.CurrentUser, a grid row,
        /// getUser or a card lookup.
        /// </summary>
        private User loginUser = null;
        Timer timer = new Timer();

        /// <summary>
        /// Five column headers; their order must match the row array that ShowData builds.
        /// </summary>
        string[] title = new string[] { Language.Get("EmployeeNumber", "Employee Number"),Language.Get("FirstName", "First Name"), Language.Get("LastName", "Last Name"), 
                                    Language.Get("Phone", "Phone"), Language.Get("ClockIn", "Clock in")};

        public Servers()
        {
            // lbl must exist before InitData, which indexes it.
            this.InitializeComponent();
            Language.Set(this);
            this.Resize += new EventHandler(Servers_Resize);
            tUserId.Enter += new EventHandler(tUserId_Enter);
            tPwd.Enter += new EventHandler(tPwd_Enter);
            lbl = new Label[] { b1, b2, b3, b4, b5, b6, b7, b8 };
            InitData();
            buttonLogin.Enabled = false;
        }

        /// <summary>
        /// Gives each column 19% of the grid width; for a grid 742 px wide that is 140 px each, 700
        /// px in all. Assumes InitData has already created title.Length columns.
        /// </summary>
        void Servers_Resize(object sender, EventArgs e)
        {
            int w = dataGridView_Data.Width;
            for (int i = 0; i < title.Length; i++)
            {
                dataGridView_Data.Columns[i].Width = w * 19 / 100;
            }
        }

        /// <summary>
        /// A non-empty value marks a card check-in that timer_Tick has not yet performed.
        /// </summary>
        string _CardNumber = string.Empty;
        string CardError = string.Empty;
         
        /// <summary>
        /// Runs every 100 ms on the UI thread. The number is cleared first, so one card yields one
        /// check-in; clearing the text boxes then raises their TextChanged handlers.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            if (_CardNumber.Length > 0)
            {
                _CardNumber = string.Empty;
                tPwd.Text = string.Empty;
                tUserId.Text = string.Empty;
                string clock = App.POS.EmployeeCheckIn(loginUser);
                lblMsg.Text = clock;
                ShowData();
            }
        }

        /// <summary>
        /// Accepted card-number lengths; typed text of one of these lengths is treated as a card.
        /// </summary>
        private List<int> CardNumberLength = new List<int>();

        private void Servers_Load(object sender, EventArgs e)
        {
            timer.Interval = 100;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Enabled = true;
            timer.Start();
            CardNumberLength = App.GetCardNumberLength();
            tPwd.Focus();
            ShowData();
            // The card handler is attached only when the reader opens; typed card numbers still
            // work through validateInput.
            if (CardReader.Open())
            {
                CardReader.SetCardReaderEvent += new CardReaderOPOS.CardReader(LoginByCardNumber);
            }
            // This last Focus call decides which box starts focused, and its Enter handler points
            // both keyboards at that box.
            tUserId.Focus();
        }

        /// <summary>
        /// An empty or unknown card sets CardError and leaves _CardNumber and loginUser as they
        /// were. A known card replaces loginUser, and timer_Tick then clocks that user in or out.
        /// </summary>
        void LoginByCardNumber(string CardNumber)
        {
            if (CardNumber == string.Empty)
            {
                CardError = Language.Get("TheCardIsEmpty", "The card is empty.");
                return;
            }
            loginUser = App.GetUserByCardNumber(CardNumber);
            if (loginUser == null)
            {
                CardError = Language.Get("TheCardIsIllegal", "The card is illegal.");
                return;
            }
            _CardNumber = CardNumber;
        }

        /// <summary>
        /// Checks in only when getUser resolves a user; lblMsg shows the string EmployeeCheckIn
        /// returns, and the grid is reloaded.
        /// </summary>
        void btnOk()
        {
            if (getUser())
            {
                string clock = App.POS.EmployeeCheckIn(loginUser);
                lblMsg.Text = clock;
                ShowData();
            }
        }

        void InitData()
        {
            dataGridView_Data.ColumnCount = title.Length;
            for (int i = 0; i < title.Length; i++)
            {
                dataGridView_Data.Columns[i].Name = title[i];
                // Uses the form width as it is now, e.g. 881 * 20 / 100 = 176; Servers_Resize
                // later recomputes the widths from the grid.
                dataGridView_Data.Columns[i].Width = this.Width * 20 / 100;
            }
            dataGridView_Data.BackgroundColor = Color.White;
            dataGridView_Data.CellClick += new DataGridViewCellEventHandler(dataGridView_Data_SelectionChanged);
            // Loads 1.jpg to 8.jpg into lbl[0] to lbl[7]; a missing file leaves that label without
            // an image.
            for (int i = 1; i < 9; i++)
            {
                string file = string.Format("{0}\\Image\\BackImage\\{1}.jpg", Application.StartupPath, i);
                if (File.Exists(file))
                {
                    lbl[i - 1].Image = Image.FromFile(file.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                }
            }
            loginUser = App.CurrentUser;
            // Requires App.CurrentUser to be set; its saved choice starts highlighted.
            initImg(loginUser.BackImage);
        }

        void ShowData()
        {
            // A user is listed while some punch entry of theirs has StartTime equal to EndTime.
            string where = "[UserID] in (select UserID from [dbo].[WorkerTimePunchEntry] where [StartTime]=[EndTime])";
            List<UserDAO> users = null;
            // Uses the console terminal when it is connectable and falls back to the local
            // terminal when that yields null.
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                users = UserDAO.GetUserDAOs(where, App.ConsoleTerminal.TerminalNumber);
            }
            if (users == null)
            {
                users = UserDAO.GetUserDAOs(where, App.LocalTerminal.TerminalNumber);
            }
            int i = 0;
            dataGridView_Data.Rows.Clear();
            if (users != null)
            {
                foreach (UserDAO u in users)
                {
                    WorkerTimePunchEntry w = null;
                    if (App.ConsoleTerminal != null)
                    {
                        w = WorkerTimePunchEntry.GetLastestWorkerTimePunchEntry(u.UserID, App.ConsoleTerminal.TerminalNumber);
                    }
                    string startTime = w != null ? w.StartTime.ToString() : string.Empty;
                    string[] row = new string[] { u.EmployeeNumber.ToString(), u.FirstName, u.LastName, u.CellarPhone, startTime };
                    dataGridView_Data.Rows.Add(row);
                    dataGridView_Data.Rows[i].Height = 50;
                    // The row Tag holds the UserDAO that the cell-click handler reads back.
                    dataGridView_Data.Rows[i++].Tag = u;
                }
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            CardReader.ClosingCardReader();
            // Setting DialogResult closes the form when it is shown as a dialog.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Attached to CellClick. Storing the row's credentials in uid and pwd makes getUser use
        /// them. Clocking any user other than App.CurrentUser needs the ManagerOverride permission;
        /// without it the button stays disabled and the image highlight does not move.
        /// </summary>
        private void dataGridView_Data_SelectionChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow dr = dataGridView_Data.CurrentRow;
            if (dr != null)
            {
                if (dr.Tag != null)
                {
                    UserDAO u = (UserDAO)dr.Tag;
                    loginUser = new User(u);
                    uid = u.EmployeeNumber;
                    pwd = u.UserPassword;
                    buttonLogin.Enabled = true;
                    buttonLogin.Text = Language.Get("ClockOut", "Clock Out.");
                    if (App.CurrentUser.EmployeeNumber != uid)
                    {
                        if (!App.HasPermission("Clock In/Out",PermissionType.ManagerOverride))
                        {
                            buttonLogin.Enabled = false;
                            return;
                        }
                    }
                    initImg(loginUser.BackImage);
                }
            }
        }
        
        private void buttonLogin_Click(object sender, EventArgs e)
        {
            // Clearing the boxes afterwards raises TextChanged, which resets uid and pwd and
            // disables the button again.
            btnOk();
            tUserId.Text = string.Empty;
            tPwd.Text = string.Empty;
        }

        private void setKeyboardFocus(TextBox txtbox)
        {
            loginScreenKeyboard1.TargetControl = txtbox;
            loginScreenNumKeyboard1.TargetControl = txtbox;
            // Removing the handler before adding it keeps exactly one subscription however often
            // focus enters a box.
            loginScreenNumKeyboard1.EnterKeyPressed -= new EventHandler(loginScreenNumKeyboard1_EnterKeyPressed);
            loginScreenNumKeyboard1.EnterKeyPressed += new EventHandler(loginScreenNumKeyboard1_EnterKeyPressed);
            txtbox.Focus();
        }

        private void tUserId_Enter(object sender, System.EventArgs e)
        {
            setKeyboardFocus(tUserId);
        }

        private void tPwd_Enter(object sender, System.EventArgs e)
        {
            setKeyboardFocus(tPwd);
        }

        /// <summary>
        /// Cases are: ID and password must both match; password alone takes the first user with
        /// that password; ID alone matches only a user whose password is empty; both empty returns
        /// false with no message. For example, ID "12" with an empty password matches user 12 only
        /// if that user has no password. Any exception shows the database message.
        /// </summary>
        private bool getUser()
        {
            lblMsg.Text = string.Empty;
            try
            {
                string eNumber = uid;
                string eword = pwd;
                if (uid.Length < 1)
                {
                    eNumber = tUserId.Text.Trim();
                    eword = tPwd.Text;
                }
                User u = null;
                if (eNumber.Length > 0 && eword.Length > 0)
                {
                    foreach (User us in App.Users.Values)
                    {
                        if (us.EmployeeNumber == eNumber && us.UserPassword == eword)
                        {
                            u = us;
                            break;
                        }
                    }
                }
                else if (eword.Length > 0)
                {
                    foreach (User us in App.Users.Values)
                    {
                        if (us.UserPassword == eword)
                        {
                            u = us;
                            break;
                        }
                    }
                }
                else if (eNumber.Length > 0 && eword.Length == 0)
                {
                    foreach (User us in App.Users.Values)
                    {
                        if (us.EmployeeNumber == eNumber && us.UserPassword.Length == 0)
                        {
                            u = us;
                            break;
                        }
                    }
                }
                else
                {
                    return false;
                }

                if (u != null)
                {
                    buttonLogin.Enabled = true;
                    loginUser = u;
                }
                else
                {
                    lblMsg.Text = Language.Get("UserIdOrPasswordIsIncorrect", Resources.UserIdOrPasswordIsIncorrect);
                    return false;
                }
                return true;
            }
            catch
            {
                lblMsg.Text = Language.Get("UnableToConnectToTheDatabaseServer", Resources.UnableToConnectToTheDatabaseServer);
                return false;
            }
        }

        private void loginScreenNumKeyboard1_EnterKeyPressed(object sender, EventArgs e)
        {
            // Enter on the numeric pad acts as the clock button only while that button is enabled.
            if (!buttonLogin.Enabled) return;
            buttonLogin_Click(sender, e);
        }
        void b_Click(object sender, EventArgs e)
        {
            // Tag holds "1" to "8"; clicking the selected image does nothing.
            int i = Convert.ToInt32((sender as Label).Tag);
            if (loginUser.BackImage == i) return;

            // initImg must run while BackImage still holds the old value, so it can shrink the old
            // label.
            initImg(i);
            loginUser.BackImage = i;
            loginUser.Update();
        }

        /// <summary>
        /// The selected label is drawn 10 px wider and taller than the others. Example: BackImage
        /// 3, Cur 5 shrinks lbl[2] from 64x41... to 54x41 in width and by 10 in height, stores 5,
        /// and grows lbl[4] from 54x41 to 64x51. A value of 0 maps to index 0, and the Width &lt;
        /// 55 check stops a label from growing twice.
        /// </summary>
        private void initImg(int Cur)
        {
            int s = 5;
            int d = s + s;
            int i = loginUser.BackImage - 1;
            if (i < 0)
                i = 0;
            if (Cur != loginUser.BackImage)
            {
                lbl[i].Size = new System.Drawing.Size(lbl[i].Width - d, lbl[i].Height - d);
                loginUser.BackImage = Cur;
                i = Cur - 1;
            }
            if (i < 0)
                i = 0;
            if (lbl[i].Width < 55)
                lbl[i].Size = new System.Drawing.Size(lbl[i].Width + d, lbl[i].Height + d);
        }

        private void tUserId_TextChanged(object sender, EventArgs e)
        {
            validateInput();
            // The button stays disabled unless the typed text resolves to a user; setClock then
            // sets its text.
            buttonLogin.Enabled = false;
            uid = string.Empty;
            pwd = string.Empty;
            if (getUser())
            {
                setClock(loginUser);
            }
        }

        private void tPwd_TextChanged(object sender, EventArgs e)
        {
            validateInput();
            // Same steps as tUserId_TextChanged, so either box re-evaluates both.
            buttonLogin.Enabled = false;
            uid = string.Empty;
            pwd = string.Empty;
            if (getUser())
            {
                setClock(loginUser);
            }
        }

        /// <summary>
        /// The ID box is checked first; the password box is checked only when the ID length is not
        /// a card length. With lengths {10}, typing 0123456789 into the ID box looks up that card.
        /// </summary>
        private bool validateInput()
        {
            lblMsg.Text = string.Empty;
            string eNumber = tUserId.Text.Trim();
            string eword = tPwd.Text.Trim();
            if (this.CardNumberLength.Contains(eNumber.Length))
            {
                this.LoginByCardNumber(eNumber);
            }
            else if (this.CardNumberLength.Contains(eword.Length))
            {
                this.LoginByCardNumber(eword);
            }
            return true;
        }

        private void setClock(User u)
        {
            // With no console terminal the button text is left unchanged.
            if (App.ConsoleTerminal == null) { return; }
            if (!App.ConsoleTerminal.Connectable)
            {
                if (!Terminal.IsConnect(App.ConsoleTerminal))
                {
                    lblMsg.Text = Language.Get("PleaseOpenTheICserverFirst", "Please open the IC server first !");
                    return;
                }
            }
            WorkerTimePunchEntry w = null;
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                w = WorkerTimePunchEntry.GetLastestWorkerTimePunchEntry(u.Id, App.ConsoleTerminal.TerminalNumber);
            }
            // No entry found, or a closed latest entry, means the next action is Clock In; an open
            // entry means Clock Out.
            if (w != null)
            {
                if (w.Closed)
                {
                    buttonLogin.Text = Language.Get("ClockIn", "Clock In");
                }
                else
                {
                    buttonLogin.Text = Language.Get("ClockOut", "Clock Out");
                }
            }
            else
            {
                buttonLogin.Text = Language.Get("ClockIn", "Clock In");
            }
        }
    }
}
