/*
 * Shows a paged, searchable customer list and opens the per-customer forms. Each call to
 * InitCustomer runs a stored procedure for one page, and ShowCustomers fills the grid from the
 * result. A 500 ms timer does two jobs: about every three seconds it polls for a WeChat ID and
 * puts the matching customer's phone number into the on-screen keyboard, and on every tick it
 * reloads page 1 whenever the keyboard text differs from the last search. Clicking a row loads
 * that customer into _selectCustomer and enables the action buttons. The action buttons open forms
 * for that customer and then reload the list.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using BELVANIA.Business;
using BELVANIA.Forms;
using BELVANIA.Data;
using static BELVANIA.Language;
using BELVANIA.ValnoLor;

namespace BELVANIA.Customers
{
    public partial class FrmCustomerList : Form
    {
        /// <summary>
        /// 读卡定时器
        /// </summary>
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Passed on to the gift card form; set only by the constructor.
        /// </summary>
        private BELVANIA.Business.User _ManageUser = null;
        //记录一次keyword
        string keywords = "init";
        //数据是否读完
        bool IsGetted = false;
        // 计时器处理间隔
        DateTime foretime = DateTime.Now;
        //记录上一个读取的微信卡号
        string lastwxid = string.Empty;
        Control tb = null;
        /// <summary>
        /// Set by a row click or a WeChat scan, and used by every per-customer button; it is not
        /// cleared when the list reloads.
        /// </summary>
        Business.Customer _selectCustomer = null;
        DataSet ds = new DataSet();
        /// <summary>
        /// Always holds the next page to fetch, because InitCustomer posts it and then increments
        /// it. "Down" just loads again, "Up" subtracts 2, and a refresh subtracts 1 to reload the
        /// page already shown.
        /// </summary>
        int CurPage = 1;
        public FrmCustomerList(BELVANIA.Business.User ManageUser)
        {
            _ManageUser = ManageUser;
            InitializeComponent();
            // Hooks the keyboard's close button and loads the first page straight away, before the
            // form is shown.
            Language.Set(this);
            fromKeyBoard1.CloseClick += new EventHandler(fromKeyBoard1_CloseClick);
            fromKeyBoard1.KeySource = "text";
            label1.Text = "正在读取数据....";
            InitCustomer();
        }
        private void FrmCustomerList_Load(object sender, EventArgs e)
        {
            dataGridViewGuest.Click += new EventHandler(dataGridViewGuest_Click);
            //启动定时器
            timer.Interval = 500;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Enabled = true;
            timer.Start();
        }
        /// <summary>
        /// Polling takes place only when more than 2.8 s have passed since the last poll, so most
        /// 500 ms ticks just check for a changed keyword and blink the running icon.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            bool isGotWeixinCard = false;

            double mTime = (DateTime.Now - foretime).TotalSeconds;
            //处理卡读卡通讯
            if (mTime > 2.8)
            {
                //如果大于指定值几秒
                picRuning.Visible = true;
                Application.DoEvents();
                //获取微信卡号并判断是否与上一次读的值相同
                string wxid = BELVANIA.Instruction.Order.GetWxID();
                // IDs of 3 characters or fewer are ignored, and so is the ID read last time, so
                // holding the same code in front of the reader searches only once.
                if (wxid.Length > 3 && lastwxid != wxid)
                {
                    lastwxid = wxid;

                    //执行查询
                    Business.Customer customer = new Business.Customer().GetByWxID(wxid, App.ConsoleTerminal.TerminalNumber);

                    if (customer != null)
                    {
                        lblWx.Text = "扫码成功!";
                        lblWx.ForeColor = Color.Green;
                        //手机号码非空
                        if (customer.Mobile.Length > 5)
                        {
                            _selectCustomer = customer;
                            fromKeyBoard1.KeyValue = customer.Mobile;
                            IsGetted = true;
                            isGotWeixinCard = true;
                        }
                        //电话非空
                        else if (customer.Phone.Length > 5)
                        {
                            isGotWeixinCard = true;
                            _selectCustomer = customer;
                            fromKeyBoard1.KeyValue = customer.Phone;
                            IsGetted = true;
                        }
                        else
                        {
                            lblWx.Text = "扫码成功，但没有此微信会员!";
                            lblWx.ForeColor = Color.Red;
                        }
                    }
                    else
                    {
                        lblWx.Text = "扫码成功，但没有此微信会员!";
                        lblWx.ForeColor = Color.Red;
                    }
                }
                //保存上够计时器时间
                foretime = DateTime.Now;
            }

            //如果IsGetted和textbox1值发生变化则初始化数据
            if (IsGetted)
            {
                string newKeyWord = fromKeyBoard1.KeyValue;
                if (keywords != newKeyWord)
                {
                    CurPage = 1;
                    keywords = newKeyWord;
                    InitCustomer();
                    // ShowCustomers has just disabled the buttons, so they are enabled again here
                    // for a scanned customer, who is already in _selectCustomer.
                    if (isGotWeixinCard)
                        SetButtonStatus(isGotWeixinCard);
                }
            }

            // Flipping visibility on every tick makes the icon blink while the timer runs.
            picRuning.Visible = !picRuning.Visible;
            Application.DoEvents();
        }

        void InitCustomer()//初始化顾客资料
        {
            // The keyword is whatever the on-screen keyboard holds now. Errors are only logged,
            // which leaves the grid and ds as they were.
            IsGetted = false;
            string search = fromKeyBoard1.KeyValue;
            try
            {
                SqlServer mydata = new SqlServer(App.ConsoleTerminal.ConnectionString);
                if (mydata.IsConn())
                {
                    mydata.CmdText = "[dbo].[GetCustomersBySearch]";
                    mydata.Param("@KeyWord", search, 30);
                    mydata.Param("@FlagGiftCard", false);
                    // Post-increment: page n is requested and CurPage becomes n+1.
                    mydata.Param("@CurPage", CurPage++);
                    ds = mydata.GetDataSet();
                    ShowCustomers();
                }
                mydata.Dispose();
            }
            catch (Exception ex)
            { Utility.WriteErrorLog(ex.Message, "App.GetCustomersBySearch"); }
            IsGetted = true;
        }

        private void SetButtonStatus(bool value)
        {
            btnCustExpense.Enabled = value;
            btnDetail.Enabled = value;
            btnPay.Enabled = value;
            btnGiftCard.Enabled = value;
            btnPoints.Enabled = value;
            btnDel.Enabled = value;
        }
        private void dataGridViewGuest_Click(object sender, EventArgs e)
        {
            
            if (dataGridViewGuest.CurrentRow != null)
            {
                // Fetches the full customer by ID; the buttons stay disabled if the terminal
                // cannot connect or no customer comes back.
                DataRow mydatarow = (DataRow)dataGridViewGuest.CurrentRow.Tag;
                Business.Customer customer = null;
                if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
                {
                    customer = new Business.Customer().Get((Guid)mydatarow["CustomerID"], App.ConsoleTerminal.TerminalNumber);
                }
                if (customer != null)
                {
                    _selectCustomer = customer;
                    SetButtonStatus(true);
                }
                else
                {
                    SetButtonStatus(false);
                }
            }
            else
            {
                SetButtonStatus(false);
            }
        }
        private void btnDetail_Click(object sender, EventArgs e)//修改
        {
            if (dataGridViewGuest.CurrentRow != null)
            {
                FrmCustomerDetail myform = new FrmCustomerDetail(_selectCustomer);
                myform.ShowDialog();
                // Moves CurPage back by one so that the reload shows the same page again, with the
                // edits.
                CurPage--;
                InitCustomer();
                myform.Dispose();
            }
        }
        private void ShowCustomers()
        {
            SetButtonStatus(false);
            // Table 1, row 0, column 0 is read as the total customer count; table 0 holds the rows
            // for the page.
            label1.Text = Language.Get("Customer.Count.Title", (new string[1] { "共有会员：" })[0]) + ds.Tables[1].Rows[0][0].ToString();
            dataGridViewGuest.Rows.Clear();
            int intIndex = 0;
            DataRow[] mydatarows = ds.Tables[0].Select();
            Business.Customer mycustomer = new Business.Customer();
            foreach (DataRow mydatarow in mydatarows)
            {
                string Sex = string.Empty;
                // The leading "0" turns an empty or DBNull value into 0 (no sex label), while "1"
                // becomes "01", which still parses as 1.
                switch (Convert.ToInt32("0" + mydatarow["Sex"]?.ToString()))
                {
                    case 1:
                        Sex = " 男";
                        break;
                    case 2:
                        Sex = " 女";
                        break;
                }
                string sWxID = string.Empty;
                if (string.Format("{0}", mydatarow["WxID"]).Length > 0)
                {
                    sWxID = "微信";
                }
                string birdDay = string.Format("{0}", mydatarow["BirthDay"]);
                // Values of 7 characters or fewer, and values that do not parse as dates, are
                // shown as they are; a full date is shortened to month-day.
                if (birdDay.Length > 7)
                {
                    DateTime bDay = DateTime.MinValue;
                    if (DateTime.TryParse(birdDay, out bDay))
                    {
                        birdDay = bDay.ToString("MM-dd");
                    }
                }
                // The name cell joins the user name, the WeChat marker and the sex label, for
                // example a name plus " 女" when Sex is 2.
                dataGridViewGuest.Rows.Add(new object[] { mydatarow["ID"], mydatarow["cardnumber"], string.Format("{0}{1}{2}", mydatarow["UserName"], sWxID, Sex), mydatarow["StoreName"], mydatarow["MembershipLevelName"], mydatarow["AvailablePoints"]
                    , mydatarow["Phone"], Convert.ToDouble(mydatarow["OnAccountLimit"]), Convert.ToDouble(mydatarow["OnAccountAmount"]), birdDay, Convert.ToDateTime(mydatarow["CreatedDate"]).ToString("yyyy-MM-dd") });
                // The source DataRow is kept in the row's Tag so that a row click can read
                // CustomerID.
                dataGridViewGuest.Rows[intIndex].Tag = mydatarow;
                dataGridViewGuest.Rows[intIndex++].Height = 45;
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            FrmCustomerDetail myform = new FrmCustomerDetail();
            myform.ShowDialog();
            // Goes back to page 1, since a new customer can appear on any page.
            CurPage = 1;
            InitCustomer();
            myform.Dispose();
        }

        private void btnPay_Click(object sender, EventArgs e)
        {
            FrmOnAccountPay OnAccountPay = new FrmOnAccountPay(App.CurrentUser, _selectCustomer);
            OnAccountPay.ShowDialog();
            CurPage--;
            InitCustomer();
            OnAccountPay.Dispose();
        }

        private void btnGiftCard_Click(object sender, EventArgs e)
        {
            if (dataGridViewGuest.CurrentRow != null)
            {
                GiftCardMgtForCustomer myform = new GiftCardMgtForCustomer(_ManageUser, _selectCustomer);
                myform.ShowDialog();
                myform.Dispose();
            }
        }

        private void btnExpense_Click(object sender, EventArgs e)
        {
            ValnoLor.FrmExpenses myform = new ValnoLor.FrmExpenses();
            myform.ShowDialog();
            myform.Dispose();
        }

        private void btnPoints_Click(object sender, EventArgs e)
        {
            
            if (_selectCustomer == null)
                return;
            FrmCustomerPointsTransaction myform = new FrmCustomerPointsTransaction(_selectCustomer);
            myform.ShowDialog();
            myform.Dispose();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (_selectCustomer == null)
                return;
            // The customer is deleted only after a permission check and a confirmation, and the
            // list then reloads the current page.
            if(!CheckPermission("Delete Customer"))
                return;
            if (App.POSConfirm(Language.Get("AreYouSureDeleteTheCustomer", "确定要删除此客户吗？")))
            {
                if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
                {
                    SqlServer mydata = new SqlServer(App.ConsoleTerminal.ConnectionString);
                    if (mydata.IsConn())
                    {
                        mydata.CmdText = "DelCustomer";
                        mydata.Param("@CustomerID", _selectCustomer.ID);
                        mydata.Execute();
                        CurPage--;
                        InitCustomer();
                    }
                    mydata.Dispose();
                }
            }
        }

        /// <summary>
        /// If the current user lacks the permission, an authorising user is asked for and stored as
        /// the main form's ManageUser. When none is given, ManageUser is reset to the current user
        /// and the check fails.
        /// </summary>
        private bool CheckPermission(string PermissionName)
        {
            if (!App.HasPermission(PermissionName, PermissionType.Enabled))
            {
                Program.FrmMain.ManageUser = FrmOperationAuth.GetUser(PermissionName);
            }
            if (Program.FrmMain.ManageUser == null)
            {
                Program.FrmMain.ManageUser = App.CurrentUser;
                return false;
            }
            return true;
        }
        private void fromKeyBoard1_CloseClick(object sender, EventArgs e)
        {
            timer.Stop();
            // Setting DialogResult closes the form when it is shown modally; the timer is stopped
            // first so that polling ends.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnCustExpense_Click(object sender, EventArgs e)
        {
            if (dataGridViewGuest.CurrentRow != null)
            {
                if (_selectCustomer != null && _selectCustomer.ID != System.Guid.Empty)
                {
                    FrmCustomerConsumptionList myform = new FrmCustomerConsumptionList(_selectCustomer);
                    myform.ShowDialog();
                    myform.Dispose();
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            timer.Stop();
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // Example: after page 3 is shown CurPage is 4, and 4-2 = 2 loads page 2. On page 1,
            // CurPage is 2, drops to 0, and is clamped to 1.
            CurPage-=2;
            if (CurPage < 1) CurPage = 1;
            InitCustomer();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            InitCustomer();
        }
    }
}
