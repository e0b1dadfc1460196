/*
 * Takes a scan-pay code for one sales order, charges the amount due through App.pay, and then
 * polls until the payment is confirmed or abandoned. A timer drives the whole flow. Each tick
 * either waits for a stable code in tBar and submits the charge (checkpay, checkout) or, once a
 * charge has been accepted, queries its status (checkresult, check). PayResult and CheckResult
 * choose the branch, while PayBarCode, PayID and st carry the code, order number and start time
 * between ticks. Success sets DialogResult to OK, and the cancel button sends a cancel for a
 * started, unconfirmed charge.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Business;
using System.Xml;

namespace BELVANIA.Forms.POS
{
    public partial class FrmWxPay : Form
    {
        private int PayResultRefreshTime = AppConfiguration.GetValue("PayResultRefreshTime", 1500);
        /// <summary>
        /// Tick interval in milliseconds while the form is open; it defaults to 800 when not
        /// configured.
        /// </summary>
        private int PayBarCodeCheckTime = AppConfiguration.GetValue("PayBarCodeCheckTime", 800);
        public string PayBarCode = "";
        public string PayType = "";
        public string PayID = "";
        private decimal _DUE = 0;
        private SalesOrder _CurOrder = null;
        private List<Settlement> _allSettlements = null;
        private decimal _PettyDiscount = 0;
        /// <summary>
        /// A Windows Forms timer, so its ticks run on the UI thread; the handler and interval are
        /// attached in FrmWxPay_Load.
        /// </summary>
        private Timer _timer = new Timer();
        /// <summary>
        /// Set when a charge is submitted; checkresult shows the seconds elapsed since then on
        /// btnOK.
        /// </summary>
        private DateTime st = DateTime.Now;

        //返回值：0__停止任何动作，1__二维码发起失败，2__条码发起失败，3__成功，-1__用户取消
        private int PayResult = 0;
        
        //返回检查支付状态用：0__未支付，1__支付成功，-1__支付失败，2__用户主动放弃
        private int CheckResult = 0;

        //暂停自动等待扫码槽
        private bool iswaiting = true;

        //操作调用后，微信返回的原因描述
        private string rs_msg = "";

        /// <summary>
        /// When BarCode is given, it is shown in tBar on load and already equals PayBarCode, so the
        /// first tick submits it without waiting for a second read.
        /// </summary>
        public FrmWxPay(decimal DUE, SalesOrder CurOrder, List<Settlement> allSettlements, decimal PettyDiscount = 0, string BarCode = "")
        {
            _DUE = DUE;
            _CurOrder = CurOrder;
            _allSettlements = allSettlements;
            _PettyDiscount = PettyDiscount;
            PayBarCode = BarCode;
            InitializeComponent();
        }

        /// <summary>
        /// Settlements stay null and PayBarCode stays empty here, so a status check from this
        /// instance takes the online lookup path in check.
        /// </summary>
        public FrmWxPay(decimal DUE, SalesOrder CurOrder, string PayID)
        {
            _DUE = DUE;
            _CurOrder = CurOrder;
            this.PayID = PayID;
            InitializeComponent();
        }

        //更新支付状态的计时器
        private void _timer_Tick(object sender, EventArgs e)
        {
            // Keeps the caret at the end of tBar so the next scanner burst is appended there.
            tBar.Focus();
            tBar.SelectionStart = tBar.Text.Length;
            // Stopped while this tick works, because the calls below pump messages through
            // Application.DoEvents and could otherwise let another tick run inside this one.
            _timer.Stop();
            try
            {
                // PayResult 3 means a charge was accepted, so its status is polled; any other
                // value means no charge is pending and the code field is examined instead.
                if (PayResult == 3)
                {
                    checkresult();
                    if (CheckResult == 3)//支付成功
                    {
                        // Returns without restarting the timer, since checkresult has already set
                        // DialogResult to OK.
                        return;
                    }
                    else if (CheckResult < 0)
                    {
                        // A negative check result drops the charge and clears the code, so later
                        // ticks wait for a fresh scan; result 2 leaves PayResult at 3 and polling
                        // continues.
                        PayResult = 0;
                        PayBarCode = "";
                        tBar.Text = "";
                        tBar.Focus();
                        lblmsg.Text = "支付失败！请重新扫码！";
                    }
                }
                else
                {
                    checkpay();
                }
            }
            catch
            {

            }
            // Exceptions from either branch are ignored; the timer restarts only while
            // DialogResult is still None, so it stays stopped once OK or Cancel is set.
            if (DialogResult == System.Windows.Forms.DialogResult.None) _timer.Start();
            else _timer.Stop();
            Application.DoEvents();
        }

        //启动付款流程
        private void checkpay()
        {
            string _BarCode = tBar.Text;
            if (_BarCode.Length>1)  //扫描到条码时
            {
                // Repeated scans can join several copies of the code, and only the tail is kept.
                // Example: an 18-character code read twice gives 36 characters and Substring(18)
                // keeps the second copy; read three times gives 54 and Substring(36) keeps the
                // last; 75 or more characters are discarded.
                if (_BarCode.Length > 30) //可能有网络问题，重复上报条码
                {
                    int len = _BarCode.Length;
                    if (len<50)
                    {
                        _BarCode = _BarCode.Substring(len/2);
                    }
                    else if(len<75)
                    {
                        _BarCode = _BarCode.Substring(len/3*2);
                    }
                    else
                    {
                        lblmsg.Text = "多次重复扫码_" + _BarCode;
                        tBar.Text = "";
                        _BarCode = "";
                    }
                    // Storing the trimmed code in PayBarCode makes the comparison below succeed at
                    // once.
                    PayBarCode = _BarCode;
                    tBar.Text = _BarCode;
                    tBar.Focus();
                    tBar.SelectionStart = tBar.Text.Length;
                }
                if (_BarCode == PayBarCode) //如果连续2次扫码一致，以确保同步结果为第一次，保证不丢单
                {
                    // The pay type fills order_type for the charge; a result starting with ERROR
                    // means the code was not recognised.
                    string _payType = App.pay.GetPayType(PayBarCode);
                    if (_payType.StartsWith("ERROR"))
                    {
                        App.POSConfirm("扫码失败！请重新扫码！");
                        lblmsg.Text = "扫码失败！请重新扫码！";
                        tBar.Text = "";
                        PayBarCode = "";
                        _timer.Start();
                    }
                    else    //以此单号开始付款流程
                    {
                        lblmsg.Text = "正在发起支付申请......";
                        Application.DoEvents();
                        //第一步，发起付款任务：付款成功或需要输入密码时返回3，付款码错误时返回-1
                        btnOK.Enabled = false;
                        // Both buttons stay disabled while the request runs, so they cannot be
                        // pressed during the DoEvents calls inside checkout.
                        btnClose.Enabled = false;
                        st = DateTime.Now;
                        // checkout returns 0, 1 or 2 when the request could not be made or
                        // answered; those values fall through to the retry below.
                        PayResult = checkout(_payType);
                        if (PayResult == 3)//付款成功
                        {
                            tBar.Text = "";
                            btnOK.Enabled = true;
                            btnClose.Enabled = true;
                            Application.DoEvents();
                            return;
                        }
                        else if (PayResult == -1)   //付款码有错误,提交信息后退出
                        {
                            App.POSConfirm("付款码读取失败！请重新扫码！");
                            lblmsg.Text = "付款码读取失败！原因:" + rs_msg;
                            tBar.Text = "";
                            PayBarCode = "";
                            _timer.Start();
                            btnOK.Enabled = true;
                            btnClose.Enabled = true;
                            Application.DoEvents();
                            return;
                        }

                        //第一次请求失败!有可能正在请求用户输入密码过程中(返回超时)或连接超时
                        //后继检查和处理
                        bool chk = App.pay.CheckPayUrl();
                        // The same charge is submitted once more; on 0, 1 or 2 the timer restarts
                        // with PayResult unchanged, so a later tick runs checkpay again.
                        if (chk) //可以找到支付URL
                        {
                            PayResult = checkout(_payType);
                            if (PayResult == 3)//付款成功
                            {
                                tBar.Text = "";
                                btnOK.Enabled = true;
                                btnClose.Enabled = true;
                                Application.DoEvents();
                                return;
                            }
                            else if (PayResult == -1)   //付款码有错误,提交信息后退出
                            {
                                App.POSConfirm("付款码读取失败！请重新扫码！");
                                lblmsg.Text = "付款码读取失败！原因:" + rs_msg;
                                tBar.Text = "";
                                PayBarCode = "";
                                btnOK.Enabled = true;
                                btnClose.Enabled = true;
                                Application.DoEvents();
                            }
                            _timer.Start();
                        }
                        else //不能找到
                        {
                            btnOK.Enabled = true;
                            btnClose.Enabled = true;
                            Application.DoEvents();
                            // The countdown shows 10 down to 0, one second each, about 11 seconds
                            // in all. Pressing either button clears iswaiting, which ends the loop
                            // early and leaves the timer stopped.
                            int second = 11;
                            while ((second = second - 1) >= 0 && iswaiting)
                            {
                                lblmsg.Text = string.Format("网络断开无法连接服务器....请检查网络或稍等 {0} 秒钟后重试....", second);
                                Application.DoEvents();
                                System.Threading.Thread.Sleep(1000);
                            }
                            if (iswaiting) _timer.Start();
                        }
                    }
                }
                else
                {
                    // A first read of a new code is only stored; a later tick that sees the same
                    // text starts the charge.
                    PayBarCode = _BarCode;
                }
            }
        }

        //发动直接付款数据
        private int checkout(string paytype)
        {
            // Submits one bar-code charge and returns its outcome: 0 for a missing or too-short
            // mchnt_cd, 1 when Run returns no document, 2 when the reply lacks result_code, 3 for
            // any listed code and -1 for every other code.
            Utility.WriteLog("开始发起支付：" + paytype, "frmWxPay.checkout");
            string action = "bar";
            Dictionary<string, string> _xprms = App.pay.getParams("extend", action);
            Dictionary<string, string> _prms = App.pay.getParams("sign", action);
            // A PayID is taken from the order id on every call, and check and cancel later send
            // whatever value this left.
            PayID = CommomClass.GetPayID(_CurOrder.Id);
            string goods_des = CommomClass.GetDesc(_CurOrder, _allSettlements, _PettyDiscount, _DUE);
            // The amount is sent in hundredths and truncated, so a due of 12.345 becomes 1234.
            _prms["order_amt"] = ((int)(_DUE * 100)).ToString();
            _prms["goods_des"] = goods_des;
            _prms["mchnt_order_no"] = PayID;
            _prms["order_type"] = paytype;
            _prms["auth_code"] = PayBarCode; //授权码
            _prms["sence"] = "1";//条码支付为1
            // goods_tag is overwritten only when the configured parameters already carry that key.
            if (_prms.ContainsKey("goods_tag"))
            {
                _prms["goods_tag"] = _CurOrder.Id;
            }
            string result_code;
            if (!_prms.ContainsKey("mchnt_cd"))
            {
                lblmsg.Text = "参数 {mchnt_cd} 不存在......";
                return 0;
            }
            else if (_prms["mchnt_cd"].Length < 3)
            {
                lblmsg.Text = "参数 mchnt_cd:" + _prms["mchnt_cd"] + " 错误......";
                return 0;
            }

            lblmsg.Text = "正在发起支付申请......";
            Application.DoEvents();
            //发起支付
            XmlDocument doc = App.pay.Run(action, _prms, _xprms);
            Application.DoEvents();
            if (doc == null)
            {
                lblmsg.Text = "付款失败，请检查网络后重新扫码..." + App.pay.errMsg;
                Utility.WriteLog("发起支付失败 1：" + App.pay.errMsg, "frmWxPay.checkout");
                PayBarCode = "";
                return 1;
            }
            XmlNode xn = doc.SelectSingleNode("/xml/result_code");
            if (xn == null)
            {
                lblmsg.Text = "付款失败，请重新扫码..." + App.pay.errMsg;
                Utility.WriteLog("发起支付失败 2：" + App.pay.errMsg, "frmWxPay.checkout");
                PayBarCode = "";
                return 2;
            }
            result_code = xn.InnerText;
            xn = doc.SelectSingleNode("/xml/result_msg");
            // rs_msg keeps the last reply message and is shown by checkpay when a code is
            // rejected; if result_msg is missing, an earlier message remains.
            if (xn != null) rs_msg = xn.InnerText;
            lblmsg.Text = "支付发起成功，等待客户确认......" + result_code + "   " + rs_msg;
            Utility.WriteLog(lblmsg.Text, "frmWxPay.checkout");
            Application.DoEvents();

            switch (result_code)
            {
                case "030010":
                case "000000":
                case "010002":
                case "010001":
                case "9999":
                case "2001":    //微信内要求填密码
                case "2002":
                    //错误和需要输入密码的统一处理，后继检查过程中一旦交易码发生变化，则作自动处理
                    return 3;
            }
            return -1;
        }

        private void checkresult()
        {
            // Example: 7 seconds after the charge started, the button reads 支付成功(7).
            btnOK.Text = String.Format("支付成功({0})", (int)(DateTime.Now - st).TotalSeconds);
            Application.DoEvents();
            CheckResult = check();
            Utility.WriteLog(String.Format("查询支付结果：{0}", CheckResult), "frmWxPay.checkresult");
            switch (CheckResult)
            {
                case 0: //需要继续检查
                case 1:
                        //提示语 
                    lblmsg.Text = "等待客人输入密码确认.... ";
                    break;
                case 2: //需要用户进一步确认后退出:网络错误、用户取消支付、系统错误、用户支付中、订单压力、渠道错误等
                    // Clearing PayBarCode here does not reset PayResult, so the timer keeps
                    // calling checkresult on later ticks.
                    PayBarCode = "";
                    lblmsg.Text = "支付失败，请重新扫码支付 " + App.pay.errMsg;
                    break;
                case 3://自动退出，并返回成功
                    // Setting DialogResult to OK ends the form, and _timer_Tick then returns
                    // without restarting the timer.
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    break;
                default:
                    PayBarCode = "";
                    lblmsg.Text = "支付失败，请重新扫码支付 " + App.pay.errMsg;
                    break;
            }
        }

        /// <summary>
        /// Returns 3 directly for an online SUCCESS reply and -1 when the pay type starts with
        /// ERROR; otherwise it returns what App.pay.Check() reports.
        /// </summary>
        private int check()
        {
            // Codes shorter than 5 characters, including the empty code, are looked up online by
            // store code and order id rather than by code.
            if (PayBarCode.Length < 5)
            {
                //线上扫码的，从线上查询
                string htmlCode = App.pay.get("https://wx.payhost.example/pay.aspx?req=qrpaycheck&StoreCode=" + Uri.EscapeDataString(App.CurrentStore.StoreCode) + "&OrderID=" + Uri.EscapeDataString(_CurOrder.Id.ToString()));
                if (htmlCode.Length > 0)
                {
                    PayType = htmlCode;
                    if (PayType.StartsWith("SUCCESS"))
                    {
                        // The text after the first colon becomes PayBarCode; with no colon,
                        // IndexOf gives -1 and the whole reply is kept.
                        PayBarCode = PayType.Substring(PayType.IndexOf(':') + 1);
                        return 3;
                    }
                }
                // When the reply is empty or not SUCCESS, the reply text itself is passed to
                // GetPayType.
                PayType = App.pay.GetPayType(PayType);//如果扫的线上纸条，已支付的返回3，如果返回的是错误，那就是错误返回-1
            }
            else
            {
                PayType = App.pay.GetPayType(PayBarCode);//如果上位扫的条码纸条，错误时返回-1，没匹配时，返回0
            }
            if (PayType.StartsWith("ERROR"))
            {
                lblmsg.Text = PayType;
                return -1;
            }
            //直接提交检查
            string action = "check";
            Dictionary<string, string> _prms = App.pay.getParams("sign", action);
            Dictionary<string, string> _xprms = App.pay.getParams("extend", action);
            _prms["mchnt_order_no"] = PayID;
            _prms["order_type"] = PayType;
            // The first call passes the request parameters, and only the return value of the
            // parameterless call becomes the result.
            App.pay.Check(action, _prms, _xprms);
            int hr = App.pay.Check(); //发起检查
            return hr;
        }

        private void cancel()
        {
            string action = "cancel";
            // This local PayType hides the field, so cancelling leaves the field unchanged.
            string PayType = App.pay.GetPayType(PayBarCode);
            if (PayType.StartsWith("ERROR"))
            {
                lblmsg.Text = PayType;
                return;
            }
            Dictionary<string, string> _prms = App.pay.getParams("sign", action);
            Dictionary<string, string> _xprms = App.pay.getParams("extend", action);
            _prms["mchnt_order_no"] = PayID;
            // The cancel refers to the PayID left by the last checkout and gets its own number by
            // prefixing cancel-, so PayID X becomes cancel-X.
            _prms["cancel_order_no"] = "cancel-" + PayID;
            _prms["order_type"] = PayType;
            App.pay.Run(action, _prms, _xprms);
        }

        private void FrmWxPay_Load(object sender, EventArgs e)
        {
            // With a short merchant number the form closes through btnClose_Click; PayResult is
            // still 0 there, so no cancel is sent.
            if (App.pay.Value.Data["mchnt_cd"].Length < 3)
            {
                App.POSConfirm("未配置扫码支付商号!");
                btnClose_Click(sender, e);
            }
            else
            {
                // Called once before the Tick handler and interval are attached; tBar is still
                // empty at that point, so no charge can start from this call.
                _timer_Tick(sender, e);
                int itemcnt;
                lblTitle.Text = string.Format("{0} 付款 ￥{1}", CommomClass.GetTableName(_CurOrder, out itemcnt), _DUE);
                tBar.Text = PayBarCode;
                tBar.Focus();
                Application.DoEvents();
                tBar.TextChanged += tBar_TextChanged;
                _timer.Tick += _timer_Tick;
                _timer.Interval = PayBarCodeCheckTime;
                _timer.Enabled = true;
                _timer.Start();
            }
        }

        private void tBar_TextChanged(object sender, EventArgs e)
        {    
        }

        //手动付款成功
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Cleared before the prompt, which ends any running countdown loop in checkpay.
            iswaiting = false;
            if (App.POSConfirm("确定收款成功了吗？"))
            {
                _timer.Stop();
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Cleared first so a countdown loop in checkpay stops, and the timer is disabled
            // before any cancel request is sent.
            iswaiting = false;
            _timer.Enabled = false;
            _timer.Stop();
            // The pending charge is cancelled only when a charge was started (PayResult 3) and the
            // last check has not reported success.
            if (PayResult == 3 && CheckResult != 3)
            {
                _timer.Stop();
                cancel();
            }
            // Cancel is set whether or not a cancel request was sent.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

    }
}
