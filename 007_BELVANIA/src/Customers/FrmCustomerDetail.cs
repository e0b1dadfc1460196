/*
 * Edits or creates a customer in a full-screen touch form. The Load handler fills the fields
 * either from the Customer passed in or, for a new one, from defaults read from the database. Save
 * copies the fields back onto that same Customer object, and save() then writes it once per
 * terminal and stores its points. An on-screen keyboard types into whichever box last raised
 * Enter, tracked in TextBox_Cur or CardReader_Cur, and its OK key steps through the textboxs
 * array. A timer polls a wxid.txt file while the customer has no WxID, and CheckPermission gates
 * the on-account limit and, when editing, level changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Forms;

using BELVANIA.Business;
using System.IO;
using System.Data.SqlClient;

using BELVANIA.Data;
using BridaVo;

namespace BELVANIA.Customers
{
    /// <summary>
    /// 会员信息设置
    /// </summary>
    public partial class FrmCustomerDetail : System.Windows.Forms.Form
    {
        /// <summary>
        /// default constructor
        /// </summary>

        public FrmCustomerDetail()
        {
            // Runs after InitializeComponent because the calls that follow work on controls it
            // creates; LblMsg starts blank and the WxID icon stays hidden until a WxID is known.
            InitializeComponent();
            LblMsg.Text = "";
            Language.Set(this);
            picWx.Visible = false;


            // Starts the WxID polling timer for every instance, including those built through the
            // Customer overload below.
            inittmer();

        }

        /// <summary>
        /// Constructor that accepts an instance of <see cref="Customer"/>
        /// </summary>
        /// <param name="Customer">Instance of <see cref="Customer"/>, which will contains details</param>


        bool IsEdit = false;
        /// <summary>
        /// Edit mode: chains to the default constructor, then sets IsEdit and replaces the blank
        /// customer with the caller's instance, so the form edits that object in place. A WxID
        /// longer than five characters shows the linked icon at once.
        /// </summary>
        public FrmCustomerDetail(Customer Customer)
            : this()
        {
            if (Customer.WxID.Length > 5)
            {
                picWx.Visible = true;
            }

            IsEdit = true;
            customer = Customer;
            inittmer();
        }

        /// <summary>
        /// Returns the same Customer instance that Save filled, so after DialogResult.OK the caller
        /// sees the new or edited values.
        /// </summary>
        public Customer GetCustomer()
        {
            return customer;
        }


        /// <summary>
        /// Blank for a new customer until the Load handler assigns its IDs; replaced by the
        /// caller's object in edit mode.
        /// </summary>
        Customer customer = new Customer();

        System.Windows.Forms.Timer timergetwxid = new System.Windows.Forms.Timer();

        /// <summary>
        /// Makes timergetwxid_Tick fire every 800 ms.
        /// </summary>
        private void inittmer()
        {
            timergetwxid.Enabled = true;
            timergetwxid.Interval = 800;
            timergetwxid.Tick += new EventHandler(timergetwxid_Tick);
            timergetwxid.Start();
        }
        /// <summary>
        /// starttime paces the file check (more than 3 s apart) and starttime2 paces the blinking
        /// of picWxGetting (more than 1 s apart). Both start at construction, so with 800 ms ticks
        /// the first file check happens on the tick at about 3.2 s.
        /// </summary>
        DateTime starttime = DateTime.Now;
        DateTime starttime2 = DateTime.Now;
        private void timergetwxid_Tick(object sender, EventArgs e)
        {
            // Does nothing once the customer has a WxID; clearing it with a double-click on picWx
            // resumes polling.
            if (customer.WxID.Length < 1)
            {

                if ((DateTime.Now - starttime2).TotalSeconds > 1)
                {
                    // Toggling visibility makes the pending indicator blink while no WxID is set.
                    picWxGetting.Visible = !picWxGetting.Visible;
                    starttime2 = DateTime.Now;
                    System.Windows.Forms.Application.DoEvents();
                }

                if ((DateTime.Now - starttime).TotalSeconds > 3)
                {

                    string wxidfile = BELVANIA.Cache.GetDataDir("wxid.txt");

                    if (File.Exists(wxidfile))
                    {
                        FileInfo info = new FileInfo(wxidfile);
                        // Only a file written in the last 60 seconds is read, and its text must be
                        // longer than three characters to be adopted; a file written 90 s ago, for
                        // example, is ignored.
                        if ((DateTime.Now - info.LastWriteTime).TotalSeconds < 60)
                        {
                            string wxid = File.ReadAllText(wxidfile);
                            if (wxid.Length > 3)
                            {
                                customer.WxID = wxid;
                                picWx.Visible = true;
                                picWxGetting.Visible = false;
                            }
                        }
                        // The file is deleted whether or not it was used, so a stale or short
                        // value is never read again.
                        File.Delete(wxidfile);
                    }
                    // Restarts the 3-second window after each check, whether or not a file was
                    // found.
                    starttime = DateTime.Now;
                }

                System.Windows.Forms.Application.DoEvents();


            }
        }

        /// <summary>
        /// set form's phone number textbox text
        /// </summary>
        /// <param name="PhoneNumber">Phone number value that you want to set</param>
        public void SetPhoneNumber(string PhoneNumber)
        {
            // Lets a caller pre-fill the phone. Assigning Text raises
            // textBox_AreaCode_TextChanged, which applies the 15-digit rule to the value.
            tPhone.Text = PhoneNumber;
        }

        /// <summary>
        /// handles Form_Load event
        /// </summary>
        /// <param name="sender">Object which rise event</param>
        /// <param name="e">Parameters for this event</param>
        private void FrmCustomer_Load(object sender, EventArgs e)
        {
            // The keyboard events are wired here rather than in the designer; the keyboard's close
            // key acts like Cancel.
            fromKeyBoard1.CloseClick += new System.EventHandler(this.Cancel_Click);
            fromKeyBoard1.OKClick += new EventHandler(fromKeyBoard1_OKClick);
            fromKeyBoard1.TextChanged += new EventHandler(fromKeyBoard1_TextChanged);

            // Fills cmbLevel first so that SetLevel below can select a level by its name.
            InitLevel();

            if (IsEdit)
            {
                // Sex 1 checks Sex_Men and Sex 2 checks Sex_Women; any other value leaves both
                // buttons as designed.
                if (customer.Sex == 1)
                {
                    Sex_Men.Checked = true;
                }

                if (customer.Sex == 2)
                {
                    Sex_Women.Checked = true;
                }
                tPhone.Text = customer.Mobile.ToString();
                tFirstName.Text = customer.FullName;
                tIDCard.Text = customer.IDCard;
                chkFlagCalcBackDiscount.Checked = customer.FlagCalcBackDiscount; 
                // Dates on or before 1 Jan 1900 count as unset and leave the picker at its default
                // value.
                if (customer.DateOfBirth > new DateTime(1900, 1, 1))
                {
                    dateBirthday.Value = customer.DateOfBirth;
                }


                // _CustomerLevel keeps the loaded level so Save can tell whether it changed. A
                // level of 0 or less leaves it at 0, and no item is selected by name.
                if (customer.MembershipLevel > 0)
                {
                    try
                    { 
                    int level = Convert.ToInt32(customer.MembershipLevel);
                    _CustomerLevel = level;
                    SetLevel(level);
                    }
                    catch { }
                }

                try
                {
                    // Points come from App.GetCustomerPointByID. A positive total disables
                    // tPoints, so save() updates points only for customers with 0. Any failure
                    // here is ignored and the box stays empty.
                    DataRow drPointsResult = new App().GetCustomerPointByID(customer.ID);
                    if (drPointsResult != null)
                    {
                        _CurrentPoints = Convert.ToInt32(drPointsResult["TotalPoints"]);

                        tPoints.Text = _CurrentPoints.ToString();
                        if (_CurrentPoints > 0)
                        {
                            tPoints.Enabled = false;
                        }

                    }

                }
                catch { }
                tEmail.Text = customer.Email;
                tNote.Text = customer.Notes;
                CardReaderNumber.Text = customer.CardNumber;
                // Repeats the sex choice: for any positive Sex, Women is checked only when Sex is
                // 2.
                if (customer.Sex > 0)
                {
                    Sex_Women.Checked = (customer.Sex == 2);
                }
                // Round-trips the limit through double, so a stored 100.00 shows as 100.
                tLimit.Text = Convert.ToDouble(customer.OnAccountLimit.ToString()).ToString();


                // A customer without an address object gets a new one with a fresh ID, linked
                // through AddressID, so Save can always write Address1, City and ProvinceState.
                if (customer.CustomerAddress != null)
                {
                    tCity.Text = customer.CustomerAddress.City;
                    tProv.Text = customer.CustomerAddress.ProvinceState;
                    tAddr.Text = customer.CustomerAddress.Address1;
                }
                else
                {
                    customer.CustomerAddress = new CustomerAddress();
                    customer.CustomerAddress.ID = Guid.NewGuid();
                    customer.AddressID = customer.CustomerAddress.ID;

                    customer.CustomerAddress.UpdatedDatetime = DateTime.Now;
                    customer.CustomerAddress.CreatedDatetime = DateTime.Now;
                }
                // A non-empty customer.Address overrides Address1 in the address box.
                if (customer.Address.Length > 0)
                {
                    tAddr.Text = customer.Address;
                }

            }
            else
            {
                // New 
                customer.ID = Guid.NewGuid();
                // Uses the same address linkage as edit mode. The customer ID is generated before
                // any save so that save() can insert the points row under it.
                customer.CustomerAddress = new CustomerAddress();
                customer.CustomerAddress.ID = Guid.NewGuid();
                customer.AddressID = customer.CustomerAddress.ID;
                // 设置时间，用于根据时间获取激活的活动。
                customer.CreatedDatetime = DateTime.Now;

                // The anniversary date defaults to the moment of creation.
                customer.DateAnniversay = DateTime.Now;
                // SET CUSTOMER ADDRESS MODIFY DAY, ID
                customer.CustomerAddress.UpdatedDatetime = DateTime.Now;

                // New customers default to Sex_Women, which Save turns into Sex 2.
                Sex_Women.Checked = true;

                {
                    // Reads the province and city of the newest CustomerAddress row and the
                    // largest CardNumber. The query returns them as one string joined with '~':
                    // province~city~card.
                    SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
                    if (sql.IsConn())
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine("declare @v nvarchar(1024); select top 1 @v=ProvinceState+N'~'+City from dbo.CustomerAddress order by CreatedDate desc;select @v=@v+N'~'+Max(CardNumber) from dbo.Customer;select @v;");
                        sql.CmdText = sb.ToString();
                        string strV = sql.GetValue();
                        string[] list = strV.Split('~');

                        // Fewer than two parts means no usable address row came back, and nothing
                        // is prefilled.
                        if (list.Length > 1)
                        {
                            tProv.Text = list[0];
                            tCity.Text = list[1];

                            // With FlagAutoCustomerCardNumber on (its default is false), this
                            // proposes the next card number: the non-digit prefix of the largest
                            // number, followed by its trailing digits plus 1.
                            if (AppConfiguration.GetValue("FlagAutoCustomerCardNumber",false))
                            {
                                if (list.Length > 2)
                                {
                                    string newCardNumber = string.Empty;
                                    string strCardNumber = string.Empty;
                                    // Scans from the end, collecting digits. At the first
                                    // non-digit, iIndex is moved back up so it equals the prefix
                                    // length. VIP0099 gives digits 0099 and iIndex 3, so the
                                    // prefix is VIP and the result is VIP100, losing the leading
                                    // zeros. For 123 the loop runs out with iIndex -1, so there is
                                    // no prefix and the result is 124. For AB there are no digits
                                    // and the result stays AB.
                                    int iIndex = list[2].Length;
                                    while ((iIndex--) > 0)
                                    {
                                        if (Char.IsDigit(list[2], iIndex))
                                        {
                                            strCardNumber = list[2][iIndex] + strCardNumber;
                                        }
                                        else
                                        {
                                            iIndex++;
                                            break;
                                        }
                                    }

                                    if (iIndex > 0)
                                    {
                                        newCardNumber = list[2].Substring(0, iIndex);
                                    }

                                    if (strCardNumber.Length > 0)
                                    {
                                        newCardNumber += (Convert.ToInt64(strCardNumber) + 1).ToString();
                                    }
                                    CardReaderNumber.Text = newCardNumber;
                                }
                            }
                        }

                    }
                    // Disposed whether or not the connection opened.
                    sql.Dispose();
                }
             
            }

            // Focuses the first-name box and binds the keyboard to it. Init runs afterwards, so
            // the Enter handlers are not attached yet at this point.
            textbox_Enter(tFirstName, null);

            // Records the index selected after loading, the baseline that
            // cmbLevel_SelectedIndexChanged compares against.
            if (cmbLevel.Items.Count > 0)
            {
                _CustomerLevelIndex = cmbLevel.SelectedIndex;
            }
            Init();

            // The level and limit handlers are attached only in edit mode and only after the
            // values are loaded, so filling the form never triggers the permission prompt or the
            // limit filter.
            if (IsEdit)
            {
                cmbLevel.SelectedIndexChanged += new EventHandler(cmbLevel_SelectedIndexChanged);
                tLimit.TextChanged += new EventHandler(tLimit_TextChanged);
            }

        }

        /// <summary>
        /// <para>目的：初始化文本框集合，并绑定获得焦点事件</para>
        /// </summary>
        void Init()
        {
            // Order matters: Keyboard_EnterKeyPressed moves to the next element, so this array is
            // the keyboard's tab order, ending at tNote.
            TextBox[] _t = new TextBox[] {
                tFirstName
                ,tPhone 
                ,tIDCard
                ,tEmail
                ,tAddr
                ,tCity
                ,tProv
                ,tLimit
                ,tNote
            };
            textboxs = _t;
            for (int i = 0; i < textboxs.Length; i++)
            {
                textboxs[i].Enter += new EventHandler(textbox_Enter);
            }
            // The card number box has its own handler because it is not a TextBox.
            CardReaderNumber.Enter += new EventHandler(CardReader_Enter);
        }
        /// <summary>
        /// textbox 的集合
        /// </summary>
        private TextBox[] textboxs;

        /// <summary>
        /// At most one of these two is set at a time, because each Enter handler clears both first.
        /// fromKeyBoard1_TextChanged writes keyboard text into whichever one is set.
        /// </summary>
        TextBox TextBox_Cur = null;
        CardReader.TextBox_CardReader CardReader_Cur = null;

        /// <summary>
        /// The user granted by the last CheckPermission call. It is null before any check or after
        /// a refused one, and it is passed to the car and preference dialogs.
        /// </summary>
        User mu = null;

        /// <summary>
        /// 方法名 textbox_Enter
        /// 参数：TextBox 其中的TextBox参数为需要输入的文本框对象
        /// <para>目的：textBox获得焦点时调用。需要处理的事情：</para>
        /// <para>1：验证用户权限</para>
        /// <para>2：软键盘的输入对象是当前控件</para>
        /// <para>3：让textbox获得小闪烁的焦点</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textbox_Enter(object sender, EventArgs e)
        {
            TextBox t = (TextBox)sender;
            // Editing the limit needs the "OnAccount Limit" permission. Without it, focus moves to
            // tNote. Only an earlier "OnAccount Limit" grant skips the check.
            if (t.Name.Equals(tLimit.Name))
            {
                if (!_LimitGranted)
                {
                    if (!CheckPermission("OnAccount Limit"))
                    {
                        tNote.Focus();
                        return;
                    }
                    _LimitGranted = true;
                }
            }
            t.Focus();

            // Puts the caret at the end so that keyboard input appends.
            t.SelectionStart = t.Text.Length;


            TextBox_Cur = null;
            CardReader_Cur = null;
            fromKeyBoard1.KeySource = "text"; //让当前的textBox获得小闪烁的焦点
            // Loads the box's current text into the keyboard so its edits continue from that text.
            fromKeyBoard1.KeyValue = t.Text;

            TextBox_Cur = t;
        }
        private void CardReader_Enter(object sender, EventArgs e)
        {
            TextBox_Cur = null;
            CardReader_Cur = null;
            // sender is the card reader control; the keyboard is loaded from
            // CardReaderNumber.Text.
            Control t = (Control)sender;
            t.Focus();



            fromKeyBoard1.KeySource = "text"; //让当前的textBox获得小闪烁的焦点
            fromKeyBoard1.KeyValue = CardReaderNumber.Text;

            CardReader_Cur = CardReaderNumber;
        }

        /// <summary>
        /// <para>目的：回车事件。</para>
        /// <para>说明：让当前文本框失去焦点，让下一个文本框获得焦点</para>
        /// </summary>
        private void Keyboard_EnterKeyPressed(object sender, EventArgs e)
        {
            // There is nothing to advance from before Init runs or while the card reader box is
            // the target.
            if (textboxs == null || TextBox_Cur == null)
            {
                return;
            }
            // Stops one short of the end, so the last box, tNote, has no successor and the key
            // does nothing there; boxes are matched by Name.
            int len = textboxs.Length - 1;
            for (int i = 0; i < len; i++)
            {
                if (textboxs[i].Name.Equals(TextBox_Cur.Name))
                {
                    textbox_Enter(textboxs[i + 1], e);
                    break;
                }
            }

        }

        /// <summary>
        /// <para>目的：限制文本框中的输入范围在min和max之间</para>
        /// </summary>
        private void number_TextChanged(TextBox t, int min, int max)
        {
            // Empty text is left alone. Text that App.CheckNumber rejects is replaced with the
            // value it leaves in its ref argument. A number below min clears the box, and one
            // above max is cut to max: with min 1 and max 12, 0 becomes empty and 13 becomes 12.
            string value = t.Text.Trim();
            if (value.Length < 1) return;
            if (!App.CheckNumber(ref value))
            {
                t.Text = value;
            }
            else
            {
                int i = Convert.ToInt32(value);
                if (i < min)
                {
                    t.Text = string.Empty;
                }
                else if (i > max)
                {
                    t.Text = max.ToString();
                }
            }
        }

        /// <summary>
        /// <para>目的：限制文本框中只能输入数字，长度不超过len</para>
        /// </summary>
        private int number_TextChanged(TextBox t, int len)
        {
            // Returns the resulting text length, which callers compare with len to detect a full
            // entry. Setting t.Text raises TextChanged again, re-entering the check with the
            // shorter value. With len 4, for example, 20245 becomes 2024 and 4 is returned.
            string value = t.Text.Trim();
            if (value.Length < 1) return 0;
            if (!App.CheckNumber(ref value))
            {
                t.Text = value;
            }
            else
            {
                if (value.Length > len)
                {
                    t.Text = value.Substring(0, len);
                }
            }
            return t.Text.Length;
        }
        /// <summary>
        /// 手机号等于15位数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_AreaCode_TextChanged(object sender, EventArgs e)
        {
            TextBox t = (TextBox)sender;
            // Fifteen digits in the phone box move the keyboard on to the next box, tIDCard.
            if (number_TextChanged(t, 15) == 15)
            {
                Keyboard_EnterKeyPressed(sender, e);
            }
        }

        private void tMob1_TextChanged(object sender, EventArgs e)
        {
            TextBox t = (TextBox)sender;
            // Applies the same 15-digit rule and advance as the phone box to whichever box is the
            // sender.
            if (number_TextChanged(t, 15) == 15)
            {
                Keyboard_EnterKeyPressed(sender, e);
            }
        }

        /// <summary>
        /// 年份限制为4位数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tYear_TextChanged(object sender, EventArgs e)
        {
            TextBox t = (TextBox)sender;
            number_TextChanged(t, 4);

        }
        /// <summary>
        /// 月份限制为1-12
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tMonth_TextChanged(object sender, EventArgs e)
        {
            TextBox t = (TextBox)sender;
            // Keeps the sender between 1 and 12 using the range overload.
            number_TextChanged(t, 1, 12);
        }
        /// <summary>
        /// 日期限制为1-31
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void tDay_TextChanged(object sender, EventArgs e)
        {
            TextBox t = (TextBox)sender;
            number_TextChanged(t, 1, 31);
        }

        /// <summary>
        /// 挂账额度只能输入数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tLimit_TextChanged(object sender, EventArgs e)
        {
            TextBox t = (TextBox)sender;
            string value = t.Text.Trim();
            try
            {
                // Wrapping the text in zeros lets partial entries parse: empty becomes 00, 12.
                // becomes 012.0 and .5 becomes 0.50. Anything else fails, such as 12a or -5
                // (0-50), and the last character is removed. Setting Text re-raises this handler
                // until the text parses or is empty.
                decimal d = Convert.ToDecimal("0" + value + "0");

            }
            catch
            {
                if (value.Length > 1)
                {
                    t.Text = value.Substring(0, value.Length - 1);
                }
                else
                {
                    t.Text = string.Empty;
                }

            }
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, EventArgs e)
        {
            // Stops the timer and card reader before closing so neither keeps running for the
            // closed form. This handler is also reached from the keyboard's close key.
            timergetwxid.Stop();
            timergetwxid.Dispose();

            CardReaderNumber.Stop();
            CardReaderNumber.Dispose();

            DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A failed Save leaves the form open with everything running, so the user can correct
            // the input.
            if (Save())
            {
                timergetwxid.Stop();
                timergetwxid.Dispose();

                CardReaderNumber.Stop();
                CardReaderNumber.Dispose();

                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// <para>目的：用于保存数据。把界面的数据保存到实体类中。</para>
        /// </summary>
        /// <returns></returns>
        private bool Save()
        {
            try
            {
                string tFirstNamev = tFirstName.Text;
                string tIDCardv = tIDCard.Text;
                string tPhonev = tPhone.Text.Trim();
                string tEmailv = tEmail.Text;
                string tAddrv = tAddr.Text;
                string tCityv = tCity.Text;
                string tProvv = tProv.Text;
                string cardnumber = CardReaderNumber.Text;

                // Name and phone are required; if either is missing, focus moves to the phone box
                // and Save fails without a message.
                if (tFirstNamev.Length < 1 ||  tPhonev.Length < 1 )
                {
                    tPhone.Focus();
                    return false;
                }

                // The leading 0 turns an empty limit into 0; a non-numeric limit throws and is
                // reported by the catch below.
                decimal d = Convert.ToDecimal("0" + tLimit.Text);
                string notev = tNote.Text;

               


                // With neither radio button checked, Sex keeps its previous value.
                if (Sex_Men.Checked)
                {
                    customer.Sex = 1;
                }
                else if (Sex_Women.Checked)
                {
                    customer.Sex = 2;
                }



                customer.DateOfBirth = dateBirthday.Value;
                customer.FirstName = tFirstNamev;
                // The whole name is kept in FirstName, with LastName set to a single space; PinYin
                // is derived from FullName after both are set.
                customer.LastName =" " ;
                customer.IDCard = tIDCardv;
                customer.PinYin = Language.ToPinYing(customer.FullName);
                customer.Mobile = tPhonev;
                customer.FlagCalcBackDiscount = chkFlagCalcBackDiscount.Checked;
                customer.Email = tEmailv;
                customer.OnAccountLimit = d;
                customer.Notes = notev;
                customer.CardNumber = cardnumber;
                // Convert.ToInt32 turns a null SelectedValue, as when InitLevel could not load
                // levels, into 0.
                customer.MembershipLevel = Convert.ToInt32(cmbLevel.SelectedValue);
                customer.CustomerAddress.Address1 = tAddrv.Trim();
                customer.CustomerAddress.City = tCityv;
                customer.CustomerAddress.ProvinceState = tProvv;
                // StoreCode is filled only when empty, so an edited customer keeps its original
                // store.
                if (customer.StoreCode.Length < 1 && App.CurrentStore != null)
                {
                    customer.StoreCode = App.CurrentStore.StoreCode;
                }
                // In edit mode, a level that differs from the loaded _CustomerLevel must be
                // recorded through the AuditLog dialog, which receives the user, the old level and
                // the new level.
                if (IsEdit && _CustomerLevel != customer.MembershipLevel)
                {
                    AuditLog.AuditLog log = new AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.ChangeCustomerLevel, App.CurrentUser.Id, Language.Get("ChangeCustomerLevel", "Change Customer Level"), _CustomerLevel.ToString(), Guid.Empty, customer.MembershipLevel);
                    // Cancelling the audit dialog returns before anything is saved.
                    if (log.ShowDialog() == DialogResult.OK)
                    {
                        log.Dispose();
                    }
                    else
                    {
                        log.Dispose();
                        return false;
                    }
                }
                // Any exception that escapes save()'s own handlers also lands in the catch below
                // and shows the input error.
                save();

            }
            catch
            {
                LblMsg.Text = Language.Get("InputStringError", "Input string error.");
                return false;
            }

            return true;
        }
        /// <summary>
        /// <para>目的：把数据真实保存到数据库中。</para>
        /// </summary>
        private void save()
        {
            // Saves the same customer once for each terminal number that
            // App.POS.GetTerminalNumbers(6) returns; an empty list writes nothing.
            List<string> address = App.POS.GetTerminalNumbers(6);
            foreach (string ad in address)
            {
                customer.Save(ad);
            }
            if (IsEdit)
            {
                try
                {
                    // Points are written in edit mode only when the loaded total was 0, the only
                    // case in which tPoints stayed editable. The update clears FlagSyncToServer,
                    // and the insert runs only when no row was updated, so a customer without a
                    // points row gets one.
                    if (_CurrentPoints == 0 && tPoints.Text.Length > 0)
                    {
                        // Non-numeric points text throws here and is only logged; by then the
                        // customer itself has already been saved.
                        int myPoints = Convert.ToInt32(tPoints.Text);
                        SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
                        if (sql.IsConn())
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.AppendLine("Update dbo.CustomerPoints set  [FlagSyncToServer]=0 ,TotalPoints=@TotalPoints,CurrentPointsBalance=@CurrentPointsBalance,AvailablePoints=@AvailablePoints where CustomerID=@CustomerID ");
                            sb.AppendLine("if @@ROWCOUNT=0 ");
                            sb.AppendLine("Insert into dbo.CustomerPoints ([CustomerID],TotalPoints,CurrentPointsBalance,AvailablePoints,UsedPoints) values(@CustomerID,@TotalPoints,@CurrentPointsBalance,@AvailablePoints,@UsedPoints ) ");
                            sql.CmdText = sb.ToString();
                            sql.Param("@CustomerID", customer.ID);
                            sql.Param("@TotalPoints", myPoints);
                            sql.Param("@CurrentPointsBalance", myPoints);
                            sql.Param("@AvailablePoints", myPoints);
                            sql.Param("@UsedPoints", 0);
                            sql.Execute();

                        }
                        sql.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(ex.Message, "App.UpdateCustomerPoints");
                }

            }
            else
            {
                try
                {
                    // A new customer gets a points row whose total, balance and available points
                    // all equal the entered value, with nothing used.
                    if (customer.ID != Guid.Empty && tPoints.Text.Length > 0)
                    {
                        int myPoints = Convert.ToInt32(tPoints.Text);
                        SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
                        if (sql.IsConn())
                        {
                            sql.CmdText = "Insert into dbo.CustomerPoints ([CustomerID],TotalPoints,CurrentPointsBalance,AvailablePoints,UsedPoints) values(@CustomerID,@TotalPoints,@CurrentPointsBalance,@AvailablePoints,@UsedPoints)";
                            sql.Param("@CustomerID", customer.ID);
                            sql.Param("@TotalPoints", myPoints);
                            sql.Param("@CurrentPointsBalance", myPoints);
                            sql.Param("@AvailablePoints", myPoints);
                            sql.Param("@UsedPoints", 0);
                            sql.Execute();

                        }
                        sql.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(ex.Message, "App.AddNewCustomerPoints");
                }

                try
                {
                    // When SMS is enabled, a Customer.Join message goes to the customer's mobile,
                    // carrying the name and, if non-blank, the card number; any failure is
                    // ignored.
                    if (App.WebService_Register.FlagSms)
                    {
                        string phoneNumber = customer.GetMobile();
                        if (phoneNumber.Length > 0)
                        {
                            Dictionary<string, string> dictionary = new Dictionary<string, string>();
                            dictionary.Add("顾客", customer.FullName);
                            if (customer.CardNumber.Trim().Length > 0)
                            {
                                dictionary.Add("卡号", customer.CardNumber);
                            }
                            App.BridaVo.SendSms(phoneNumber, "Customer.Join", dictionary);

                        }

                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// _CustomerLevel is the loaded level that Save compares against, and _CustomerLevelIndex
        /// is the combo index restored after a refused change. _CurrentPoints is the loaded total
        /// that decides whether points may be set, and the two flags remember a granted permission
        /// for the life of the form.
        /// </summary>
        private int _CustomerLevel=0;
        private int _CustomerLevelIndex = 0;
        private int _CurrentPoints = 0;
        private bool _LevelGranted = false;
        private bool _LimitGranted = false;
        /// <summary>
        /// 检查用户权限的方法
        /// </summary>
        /// <param name="PermissionName"></param>
        /// <returns></returns>
        private bool CheckPermission(string PermissionName)
        {


            //首先查看权限
            if (!App.HasPermission(PermissionName, PermissionType.InputNumber))
            {
                //如果没有权限，就需要弹出密码验证框
                mu = FrmOperationAuth.GetUser(PermissionName);
                //mu为null就表示权限不够
                if (mu == null)
                {
                    return false;
                }
            }
            else
            {
                // A current user who already has the permission becomes mu directly, without a
                // prompt.
                mu = App.CurrentUser;
            }
            return true;
        }

        private void btnCard_Click(object sender, EventArgs e)
        {
            // Passes mu, which stays null unless a permission check has run, and the customer
            // object being edited.
            using (FrmCustomerCar frmCar = new FrmCustomerCar(mu, customer))
            {
                frmCar.ShowDialog();
                
            }
        }

        private void btnPreference_Click(object sender, EventArgs e)
        {
            using (FrmCustomerPreference frmCar = new FrmCustomerPreference(mu, customer))
            {
                frmCar.ShowDialog();

            }
        }

        /// <summary>
        /// <para>方法：初始化会员等级</para>
        /// </summary>
        private void InitLevel()
        {
            // Levels are loaded only when the console terminal is reachable; otherwise the combo
            // stays empty and SelectedValue is null in Save.
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.AppendLine("select MembershipLevel,MembershipLevelName from dbo.MembershipLevel order by MembershipLevel ");

                DataSet ds = SqlHelper.ExecuteDataset(ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber,"InitLevel"), CommandType.Text, strSql.ToString());
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Shows level names and uses level numbers as values, ordered by level.
                    cmbLevel.DataSource = ds.Tables[0];
                    cmbLevel.DisplayMember = "MembershipLevelName";
                    cmbLevel.ValueMember = "MembershipLevel";
                }
            }
        }

        private void SetLevel(int LevelID)
        {
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.AppendFormat("select [MembershipLevelName] from  dbo.MembershipLevel  where MembershipLevel='{0}'", LevelID);

                DataSet ds = SqlHelper.ExecuteDataset(ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber,"SetLevel"), CommandType.Text, strSql.ToString());
                if (ds != null && ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Selects the level by its display name; an unknown level leaves the combo
                        // unchanged.
                        cmbLevel.Text = ds.Tables[0].Rows[0][0].ToString();
                    }
                }
            }

        }


        private void cmbLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = cmbLevel.SelectedIndex;
            // Only a change away from the loaded index needs permission. A refusal restores that
            // index, which raises this handler again with the baseline index, so it stops there.
            if (index != _CustomerLevelIndex)
            {
                // Only an earlier "CustomerLevel" grant skips this check.
                if (!_LevelGranted)
                {
                    if (!CheckPermission("CustomerLevel"))
                    {
                        cmbLevel.SelectedIndex = _CustomerLevelIndex;
                    }
                    else
                    {
                        _LevelGranted = true;
                    }
                }
            }
        }




        private void Sex_Men_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the two sex buttons mutually exclusive.
            if (Sex_Men.Checked)
            {
                Sex_Women.Checked = false;
            }
        }

        private void Sex_Women_CheckedChanged(object sender, EventArgs e)
        {
            if (Sex_Women.Checked)
            {
                Sex_Men.Checked = false;
            }
        }

        private void fromKeyBoard1_TextChanged(object sender, EventArgs e)
        {
            // sender.ToString() supplies the keyboard's text, which replaces the whole content of
            // the current box.
            if (TextBox_Cur != null)
            {
                TextBox_Cur.Text = sender.ToString();
            }
            else if (CardReader_Cur != null)
            {
                CardReader_Cur.Text = sender.ToString();
            }
        }

        private void fromKeyBoard1_OKClick(object sender, EventArgs e)
        {
            // The keyboard's OK key acts as Enter and moves to the next box.
            Keyboard_EnterKeyPressed(sender, e);
        }

        private void picWx_DoubleClick(object sender, EventArgs e)
        {
            // Clearing WxID hides the icon and lets the timer resume polling for a new one.
            if (customer != null)
            {
                customer.WxID = "";
                picWx.Visible = false;
            }
        }

    }
}
