/*
 * Starts the point-of-sale client and keeps it running until a login is cancelled. At startup it
 * shows a splash form, refuses to run beside another copy, checks the database connection, loads
 * terminals and enters the POS. It then loops between login and an order screen chosen by
 * App.OrderStyle. Meanwhile a separate foreground thread runs CheckStatus, a 500 ms polling loop
 * that keeps one BridaVo helper process alive, retries pay setup and queued refunds, prints in
 * batches, and polls phone and mobile orders. Both threads share the static flags; on exit Main
 * clears IsRunCheckStatus so the loop ends, and OnExit releases the single-instance mutex taken by
 * IsSingleton.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using System.IO;

using System.Reflection;


using BELVANIA.Data;

namespace BELVANIA
{
    static public class Program
    {
        /// <summary>
        /// Named mutex taken by IsFirstInstance and held for the life of the process. OnExit
        /// releases it from the main thread, which must be the thread that acquired it.
        /// </summary>
        private static Mutex m_Mutex;
        /// <summary>
        /// Loop condition of CheckStatus. Main sets it to false on shutdown, and the status thread
        /// keeps the process alive until it next tests this flag and returns.
        /// </summary>
        private static bool IsRunCheckStatus = true;

        public static bool IsCurrentBackgroupRunning = false;
        public static bool IsCurrentFloorplanRunning = false;
        /// <summary>
        /// True while a status tick is doing its work and false during its sleep.
        /// </summary>
        public static bool IsRun = false;
        /// <summary>
        /// Result of the UDP server check, refreshed only every 10th status tick, so it can be that
        /// many ticks old.
        /// </summary>
        public static bool IsUDPConntion = false;
        /// <summary>
        /// Set once CheckPayUrl succeeds; until then the status loop repeats the check every 60
        /// ticks.
        /// </summary>
        private static bool IsCheckPayUrl = false;
        
        /// <summary>
        /// Login forms are created on first use and kept, so each pass of the login loop reuses the
        /// same instance.
        /// </summary>
        static LoginScreen loginForm = null;
        static LoginScreenCustomer _loginFormCustomer = null;

        /// <summary>
        /// Created by CheckServer only when PhoneOrderEdabled is set; while it is null, CheckStatus
        /// skips all phone polling.
        /// </summary>
        public static BELVANIA.PHONEORDER.PhoneOrder PhoneOrder = null;
        /// <summary>
        /// Created on the first pass with an order style below 100 and reused by every later login.
        /// </summary>
        public static BELVANIA.ValnoLor.frmValnoLor FrmMain = null;
        /// <summary>
        /// Whether PhoneOrder.init succeeded; while false, InitPhoneOrder retries it on each status
        /// tick.
        /// </summary>
        private static bool IsInitSuccess = false;

        public static List<BELVANIA.Business.SalesOrder> QuickMealHold = new List<BELVANIA.Business.SalesOrder>();
        
        /// <summary>
        /// Second-screen form, created only when more than one screen is attached.
        /// </summary>
        public static AdsDisplay ADSDisplay = null;

        /// <summary>
        /// Latest result of the mobile kitchen query in PlaySound, replaced every 10th tick; set to
        /// null when the connection check fails.
        /// </summary>
        public static System.Data.DataTable CheckCustomerOrders = null;
        /// <summary>
        /// Set by CheckStatus from App.LocalTerminal. Until then it is false, which CheckBridaVo
        /// treats as a request to stop every BridaVo copy.
        /// </summary>
        public static bool IsLocalTerminalNumber = false;
        public static bool ExistsBridaVo = true;
        /// <summary>
        /// Guards GetPaySetting. It is true while a fetch runs and after one succeeds, and reset to
        /// false on any failure so the next 10th tick tries again.
        /// </summary>
        private static bool isPayGeted = false;

        [STAThread]
        static void Main(string[] args)
        {

            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(true);
                // The splash form is shown and pumped once so it paints before the slower checks;
                // every early return below closes and disposes it.
                StartFrm sf = new StartFrm();
                sf.ShowInTaskbar = false;
                sf.Show();
                Application.DoEvents();
                // The count includes this process, so true means another copy is already running;
                // this check comes before the mutex is taken.
                if (CheckProcessExistanceByName("ValnoLor"))
                {
                    sf.Close();
                    sf.Dispose();
                    return;
                }
                // Set database name, set to ValnoLor at initialization
                DatabaseHelper.DataBaseName = "ValnoLor";

                System.Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                String ver = String.Format("{0}.{1}.{2}", v.Major, v.Minor, v.Build);
                Business.Utility.ver = ver;


                //Load UI language from settings.
                if (!BELVANIA.Properties.Settings.Default.UILangAutoEnable)
                {
                    // An invalid culture name in settings makes CultureInfo throw; its message is
                    // shown and startup stops.
                    try
                    {
                        System.Globalization.CultureInfo vNewCulture = new System.Globalization.CultureInfo(BELVANIA.Properties.Settings.Default.UILangName);
                        System.Threading.Thread.CurrentThread.CurrentUICulture = vNewCulture;

                    }
                    catch (Exception e)
                    {
                        sf.Close();
                        sf.Dispose();

                        MessageBox.Show(e.Message);
                        return;
                    }
                }

                // check whether singleton
                if (!IsSingleton())
                {
                    sf.Close();
                    sf.Dispose();
                    MessageBox.Show(BELVANIA.Properties.Resources.CanNotSimultaneouslyRunMultipleInstancesOfTheApplication);
                    return;
                }

                //Get DatabaseConnection and Check Database
                String conn = DatabaseHelper.GetDatabaseConnectionString();
                // A failed connection opens the configuration dialog; OK lets startup continue,
                // and any other result ends the program.
                Boolean conflag = DatabaseHelper.IsConnect(new SqlConnection(conn));
                if (!conflag)
                {
                    App.Info("数据库连接不正确，或数据库服务未启动！");

                    DB.DBConfiguration frm = new DB.DBConfiguration();
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        conflag = true;
                    }
                    else
                    {
                        frm.Dispose();
                        sf.Close();
                        sf.Dispose();
                        return;
                    }
                }

                try
                {
                    // IsLocalTerminalNumber is still false here because only CheckStatus sets it.
                    // So this call stops any running BridaVo, and the background loop starts
                    // one again once the local terminal is confirmed.
                    CheckBridaVo();
                }
                catch { }

                // Terminals must be loaded before CheckServer, which rejects a machine with no
                // LocalTerminal.
                App.loadTerminals();
                if (!CheckServer())
                {
                    sf.Close();
                    sf.Dispose();
                    return;
                }

                sf.Close();
                sf.Dispose();

                // Only tables with FlagEnabled=1 are cached in App.Tables.
                App.Tables = new BELVANIA.Business.Table().GetAll("FlagEnabled=1");
                CreateShortcut();
                // The thread is created without IsBackground, so it is a foreground thread and the
                // process does not end until CheckStatus returns after IsRunCheckStatus is
                // cleared.
                Thread checkStatusThread = new Thread(new ThreadStart(CheckStatus));
                checkStatusThread.Start();
                // The UDP server starts after the status thread, which checks its connection every
                // 10th tick.
                App.MultipleEngine.StartUDPServer();


                showADS();
                // Login loop: each pass logs a user in and shows one order screen. It ends only
                // when the login dialog closes with something other than OK.
                while (true)
                {
                    if (!UserLogon(ver)) break;
                    // Style 89 skips the permission check and signs in as the user with employee
                    // number 999.
                    if (App.OrderStyle == 89)
                    {
                        App.CurrentUser = BELVANIA.Business.User.GetUserByEmployeeNumber("999");
                    }
                    else
                    {
                        // Any style above 1000 is folded to 2, which reaches the default branch
                        // below and shows the main form.
                        if (App.OrderStyle > 1000)
                        {
                            App.OrderStyle = 2;
                        }
                        if (!App.HasPermission("Login POS", Business.PermissionType.UsePermission))
                        {
                            // A user without the Login POS permission gets a message and goes back
                            // to the login dialog.
                            App.Info("没有权限！");
                            continue;
                        }
                        string LogMsg = "User(Employee Id: " + App.CurrentUser.EmployeeNumber + ") login.";
                        Business.Utility.WriteLog(LogMsg, "Login.POS");
                    }
                    
                    

                    #region Login POSFormLite
                    try
                    {
                        // Styles below 100 are order screens built on FrmMain, while 100 and 101
                        // open the report panel and kitchen tracking. Any other value of 100 or
                        // more shows nothing and returns to login.
                        if (App.OrderStyle < 100)
                        {
                            if (FrmMain == null)
                            {
                                Business.Utility.WriteLog("FrmMain.Create.Start", "frmValnoLor.Create");
                                FrmMain = new BELVANIA.ValnoLor.frmValnoLor(ver);
                                Business.Utility.WriteLog("FrmMain.Create.End", "frmValnoLor.Create");
                            }

                            switch (App.OrderStyle)
                            {
                                // Styles 4, 8 and 9 each build a new in-memory table with a fixed
                                // Id and CostCentreID, create a sales order on it and pass that
                                // order by ref to their form.
                                case 4:
                                    Business.Utility.WriteLog("OrderStyle=" + App.OrderStyle.ToString(), "frmValnoLor.IM.Lite");
                                    App.CurrentTable = new Business.Table();
                                    App.CurrentTable.Id = 1;
                                    App.CurrentTable.CostCentreID = 1;
                                    Business.SalesOrder so = App.AppPos.SalesOrderCreate(App.CurrentTable);
                                    POSFormLite frm = new POSFormLite(FrmMain, ref so);
                                    frm.ShowDialog();
                                    frm.Dispose();
                                    break;
                                case 8:
                                    Business.Utility.WriteLog("OrderStyle=" + App.OrderStyle.ToString(), "frmValnoLor.IM.QuickMeal");
                                    App.CurrentTable = new Business.Table();
                                    // Quick meal uses table Id 0, while Lite and Bakery use Id 1.
                                    App.CurrentTable.Id = 0;
                                    App.CurrentTable.CostCentreID = 3;
                                    so = App.AppPos.SalesOrderCreate(App.CurrentTable);
                                    BELVANIA.QuickMeal.POSFormQuickMeal frmPOSFormQuickMeal = new BELVANIA.QuickMeal.POSFormQuickMeal(FrmMain, ref so);
                                    frmPOSFormQuickMeal.ShowDialog();
                                    frmPOSFormQuickMeal.Dispose();
                                    break;
                                case 9:
                                    Business.Utility.WriteLog("OrderStyle=" + App.OrderStyle.ToString(), "frmValnoLor.IM.Bakery");
                                    App.CurrentTable = new Business.Table();
                                    App.CurrentTable.Id = 1;
                                    App.CurrentTable.CostCentreID = 3;
                                    so = App.AppPos.SalesOrderCreate(App.CurrentTable);
                                    BELVANIA.QuickMeal.POSFormBakery frmPOSFormBakery = new BELVANIA.QuickMeal.POSFormBakery(FrmMain, ref so);
                                    frmPOSFormBakery.ShowDialog();
                                    frmPOSFormBakery.Dispose();
                                    break;
                                // Styles 88 and 89 set up a table but create no sales order; their
                                // forms receive only FrmMain.
                                case 88:
                                    Business.Utility.WriteLog("OrderStyle=" + App.OrderStyle.ToString(), "frmValnoLor.IM.GomurmetPlace");
                                    App.CurrentTable = new Business.Table();
                                    App.CurrentTable.Id = 1;
                                    App.CurrentTable.CostCentreID = 3;
                                    BELVANIA.QuickMeal.POSFormBrinoVia frmPOSFormBrinoVia = new BELVANIA.QuickMeal.POSFormBrinoVia(FrmMain);
                                    frmPOSFormBrinoVia.ShowDialog();
                                    frmPOSFormBrinoVia.Dispose();
                                    break;
                                case 89:
                                    Business.Utility.WriteLog("OrderStyle=" + App.OrderStyle.ToString(), "frmValnoLor.IM.GomurmetPlace");
                                    App.CurrentTable = new Business.Table();
                                    App.CurrentTable.Id = 1;
                                    App.CurrentTable.CostCentreID = 3;
                                    BELVANIA.QuickMeal.POSFormCustomer posFormCustomer = new BELVANIA.QuickMeal.POSFormCustomer(FrmMain);
                                    posFormCustomer.ShowDialog();
                                    posFormCustomer.Dispose();
                                    break;
                                case 98:
                                    Business.Utility.WriteLog("OrderStyle=" + App.OrderStyle.ToString(), "frmValnoLor.IM.Lite");
                                    // Take-out uses no table, and the dispatch mode is set to
                                    // TakeOut before FrmWashing opens.
                                    App.CurrentTable = null;
                                    App.OrderDispatchMode = Business.DispatchMode.TakeOut;
                                    BELVANIA.TakeOut.FrmWashing frmFrmWashing = new BELVANIA.TakeOut.FrmWashing(FrmMain, 1);
                                    frmFrmWashing.ShowDialog();
                                    frmFrmWashing.Dispose();
                                    break;

                                default:
                                    // After the modal main form closes, the window is minimized,
                                    // messages are pumped, and after 500 ms it is maximized again,
                                    // ready for the next ShowDialog.
                                    Business.Utility.WriteLog("FrmMain.ShowDialog.Start", "frmValnoLor.ShowDialog");
                                    FrmMain.WindowState = FormWindowState.Maximized;
                                    FrmMain.Enabled = true;    // Mono leaves it disabled when the idle logout closed it under a dialog
                                    FrmMain.ShowDialog();
                                    Application.DoEvents();
                                    FrmMain.WindowState = FormWindowState.Minimized;
                                    Application.DoEvents();
                                    Thread.Sleep(500);
                                    FrmMain.WindowState = FormWindowState.Maximized;
                                    break;
                            }
                            try
                            {
                                // The second screen is re-initialised after each session, and
                                // failures here are ignored.
                                showADS();
                            }
                            catch
                            { }
                        }
                        else
                        {
                            if (App.OrderStyle == 100)
                            {
                                BELVANIA.Forms.ReportPanel frmReport = new BELVANIA.Forms.ReportPanel(App.CurrentUser.Id.ToString());
                                frmReport.ShowDialog();
                                frmReport.Dispose();
                            }
                            else if (App.OrderStyle == 101)
                            {
                                FrmKitchenTracking frmTracking = new FrmKitchenTracking();
                                frmTracking.ShowDialog();
                                frmTracking.Dispose();
                                frmTracking = null;
                                // The tracking form reference is dropped and a full garbage
                                // collection is forced right after the form closes.
                                System.GC.Collect();
                            }
                        }
                        Application.DoEvents();
                    }
                    catch (Exception e)
                    {
                        // Any exception from a session is logged, and the loop returns to the
                        // login dialog instead of ending the program.
                        string strError = "Application Error: " + e.Message;
                        BELVANIA.Business.Utility.WriteErrorLog(string.Format("Application Error:{0} {1}", e.Message, e.InnerException), "Login POS:");
                    }

                    #endregion
                }

                // Shutdown runs in this order: detach and dispose the phone component, close the
                // second screen, stop the status loop, stop printing and UDP, then release the
                // mutex in OnExit.
                if (PhoneOrder != null)
                {
                    PhoneOrder.PhoneEvent -= new EventHandler(PhoneOrder_PhoneEvent);
                    PhoneOrder.Dispose();
                    PhoneOrder = null;
                }

                if (ADSDisplay != null)
                {
                    ADSDisplay.BackgroundImage = null;
                    ADSDisplay.Close();
                    ADSDisplay.Dispose();
                    ADSDisplay = null;
                }




                IsRunCheckStatus = false;

                App.PrintEnginee.IsStop = true;
                App.PrintEnginee.ClearPrintingStatus();
                App.MultipleEngine.UDP.Stop();

                OnExit();
            }
            catch (Exception e)
            {
                // Errors that escape startup or the login loop end here with a message box.
                MessageBox.Show("Program.Main." + e.Message);
            }
        }

        public static bool GetRunning(int RunType)
        {
            return true;
        }
        /// <summary>
        /// Polling loop run on its own thread from Main. Each tick pumps messages and checks the
        /// network, and further work runs on multiples of the tick counter. With the 500 ms sleep,
        /// multiples of 10, 20, 50, 60 and 120 fire no more often than every 5, 10, 25, 30 and 60
        /// seconds. Work on multiples of 20, 50 and 120 runs only on a local terminal.
        /// </summary>
        private static void CheckStatus()
        {
            try
            {
                // A present LocalTerminal marks this machine as a local terminal and triggers the
                // first pay URL check; registration is attempted once here, before the loop.
                BELVANIA.Business.Terminal loca = App.LocalTerminal;
                if (loca != null)
                {
                    IsLocalTerminalNumber = true;

                    
                    IsCheckPayUrl = App.pay.CheckPayUrl();
                }
                else
                {
                    IsLocalTerminalNumber = false;
                }

                try
                {
                    if (IsLocalTerminalNumber)
                    {
                        App.BridaVo.CheckRegisterByNet(IsLocalTerminalNumber);
                    }
                }
                catch (Exception ex)
                {
                    Business.Utility.WriteErrorLog(string.Format("Application.WebService_Register.Error:{0} {1}", ex.Message, ex.InnerException), " App.WebService_Register:");
                }


                // Because count starts at 1, no periodic work fires on the first tick; for
                // example, the 10-tick work first runs when count reaches 10.
                long count = 1;
                while (IsRunCheckStatus)
                {
                    exec_sql();
                    IsRun = true;
                    try
                    {
                        // Network check failures are ignored so that one failed tick does not stop
                        // the loop.
                        App.BridaVo.CheckNet();
                    }
                    catch
                    { }
                    if (count % 10 == 0) IsUDPConntion = App.MultipleEngine.UDP.CheckConnToServer();
                    // Phone polling runs every tick: init is retried until it succeeds and
                    // incoming calls are checked, while missed calls are checked every 10th tick.
                    if (PhoneOrder != null)
                    {
                        InitPhoneOrder();
                        PhoneOrder.IncomingCallEvent();
                        if (count % 10 == 0) PhoneOrder.CheckMissingCall();
                    }
                    if (count%10==0)
                    {
                        try
                        {
                            GetPaySetting();
                            PlaySound();
                        }
                        catch
                        { }
                        // Refunds have their own try block, so a failure in the pay or sound step
                        // above does not skip them.
                        try
                        {
                            refund();
                        }
                        catch
                        { }
                    }
                    if (count%60==0)
                    {
                        try
                        {
                            // Registration is retried only while CheckNetStatus is not 1.
                            if (App.WebService_Register.CheckNetStatus != 1)
                            {
                                App.BridaVo.CheckRegisterByNet(IsLocalTerminalNumber);
                            }
                        }
                        catch
                        { }
                        try
                        {
                            if (!IsCheckPayUrl)
                            {
                                IsCheckPayUrl = App.pay.CheckPayUrl();
                            }
                        }
                        catch
                        { }
                    }
                    if (IsLocalTerminalNumber)
                    {
                        if (count % 20 == 0)
                        {
                            // The first call only builds the print engine, so batches start
                            // printing 20 ticks later.
                            do_print();
                        }
                        if (count % 50 == 0)
                        {
                            try
                            {
                                CheckBridaVo();
                            }
                            catch
                            { }
                        }
                        if (count % 120 == 0)
                        {
                            // The unused-table check is skipped for styles 8, 88 and 89.
                            if (App.OrderStyle != 8 && App.OrderStyle != 88 && App.OrderStyle != 89)
                            {
                                try
                                {
                                    App.CheckOrderNotInUsedTable();
                                }
                                catch
                                { }
                            }
                        }
                    }
                    // A full garbage collection is forced at the end of every tick.
                    System.GC.Collect();
                    IsRun = false;

                    if (Type.GetType("Mono.Runtime") == null) Application.DoEvents();    // Mono's X11 driver is not pumped from this thread (see Print.DoEvents)
                    Thread.Sleep(500);

                    count++;
                    // The counter wraps back to 1 so it never overflows.
                    if (count == long.MaxValue) count = 1;
                }
            }
            catch (Exception e)
            {
                // Any exception outside the inner try blocks ends the loop for good: it is logged
                // and the thread exits.
                Business.Utility.WriteErrorLog(string.Format("CheckStatus.Error:{0} {1}", e.Message, e.InnerException), " Program.CheckStatus:");
            }
        }
        /// <summary>
        /// Shows the login dialog for the current style and returns whether it closed with OK. On
        /// the normal path it also sets App.CurrentUser and App.ServerUser and may switch the UI
        /// language.
        /// </summary>
        private static bool UserLogon(String ver)
        {
            // Style 89 uses the customer login form, which sets no user here; Main then signs in
            // as employee 999.
            if (App.OrderStyle == 89)
            {
                if (_loginFormCustomer == null) _loginFormCustomer = new LoginScreenCustomer();

                // The window is minimized, messages are pumped, and it is set back to Normal
                // before each ShowDialog.
                _loginFormCustomer.WindowState = FormWindowState.Minimized;
                Application.DoEvents();

                _loginFormCustomer.WindowState = FormWindowState.Normal;
                if (_loginFormCustomer.ShowDialog() == DialogResult.OK)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (loginForm == null) loginForm = new LoginScreen(LoginScreenMode.Login, ver);

                loginForm.WindowState = FormWindowState.Minimized;
                Application.DoEvents();

                loginForm.WindowState = FormWindowState.Normal;
                DialogResult rdoRet= loginForm.ShowDialog();
                BELVANIA.Business.Utility.WriteLog("DialogResult :"+ rdoRet.ToString(), "UserLogon.LoginScreen.");
                if (DialogResult.OK == rdoRet)
                {
                    Business.Utility.WriteLog("Check user  Permission :" + loginForm.LoginUser.NameAndID,"UserLogon");
                    App.CurrentUser = loginForm.LoginUser;
                    App.ServerUser = App.CurrentUser;
                    Business.Utility.WriteLog("End check user  Permission :" + loginForm.LoginUser.NameAndID, "UserLogon");

                    //Load user language
                    Business.Utility.WriteLog("UserLanguage.Set.Start", "UserLanguage.Set");
                    // A language chosen on the login form is only logged here. Otherwise the
                    // user's saved language is applied when it is not empty and differs from the
                    // current one, ignoring case.
                    if (loginForm.SelectLanguage.Length > 0)
                    {
                        Business.Utility.WriteLog("UserLanguage.Set.Start.loginForm.SelectLanguage:" + loginForm.SelectLanguage, "UserLanguage.Set");
                    }
                    else if (App.CurrentUser.UserLanguage.Length > 0 && !App.CurrentUser.UserLanguage.Equals(Language.CurrentLanguage, StringComparison.CurrentCultureIgnoreCase))
                    {
                        Business.Utility.WriteLog("UserLanguage.Set.Start.UserLanguage:" + App.CurrentUser.UserLanguage, "UserLanguage.Set");
                        // Config entries have the form "label=LanguageKey,Column" and are
                        // separated by ';'. For "English=English,ProductName", splitting on '='
                        // and ',' gives ["English","English","ProductName"]: index 1 is compared
                        // with the user's language, and index 2 picks the menu column type.
                        string strLas = Business.AppConfiguration.GetValue("SelectLanguage", "繁体中文=TraditionalChinese,ProductName2;简体中文=SimplifiedChinese,ProductName2;English=English,ProductName");
                        string[] Lass = strLas.Split(';');
                        foreach (string _lan in Lass)
                        {
                            string[] Las = _lan.Split(new char[] { '=', ',' });
                            if (Las.Length > 2 && Las[1].Equals(App.CurrentUser.UserLanguage, StringComparison.CurrentCultureIgnoreCase))
                            {
                                // A column named ProductName gives type 1, and any other, such as
                                // ProductName2, gives 2. A language that matches no entry leaves
                                // MenuLanguageType unchanged.
                                if (Las[2].Equals("ProductName", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    Cache.MenuLanguageType = 1;
                                }
                                else
                                {
                                    Cache.MenuLanguageType = 2;
                                }
                                break;
                            }
                        }

                        Business.Utility.WriteLog("UserLanguage.Set.UserLanguage.End", "UserLanguage.Set");
                        Business.Utility.WriteLog("UserLanguage.Set.UserLanguage.Refresh.Start:" + App.CurrentUser.UserLanguage, "UserLanguage.Set");
                        Language.Refresh(App.CurrentUser.UserLanguage);
                        Business.Utility.WriteLog("UserLanguage.Set.UserLanguage.Refresh.End:" + App.CurrentUser.UserLanguage, "UserLanguage.Set");
                    }

                    return true;
                }
                else
                {
                    // A cancelled login clears the current user before Main leaves the loop.
                    App.CurrentUser = null;
                    return false;
                }
            }
        }
        static void PhoneOrder_PhoneEvent(object sender, EventArgs e)
        {
            // The sender's ToString is taken as the phone number.
            ShowWin(sender.ToString());
        }
        private static void ShowWin(string phone)
        {
            // An empty number is ignored. Style 99 opens the reservation form, and every other
            // style opens the customer phone form kept on top. Both are shown modeless and are not
            // disposed here.
            if (phone.Length > 0)
            {
                if (App.OrderStyle == 99)
                {
                    frmPhoneReservation frm = new frmPhoneReservation();
                    frm.PhoneNumber = phone;
                    frm.Show();
                    frm.Activate();
                }
                else
                {
                    frmCustomerPhone frm = new frmCustomerPhone(phone);
                    frm.TopMost = true;
                    frm.Show();
                    frm.Activate();
                }
            }
        }
        /// <summary>
        /// Retries init on each status tick until it succeeds, and only while PhoneOrderEdabled is
        /// true in the configuration.
        /// </summary>
        private static void InitPhoneOrder()
        {
            if (!IsInitSuccess && Business.AppConfiguration.GetValue("PhoneOrderEdabled", false))
            {
                IsInitSuccess = PhoneOrder.init();
            }
        }
        /// <summary>
        /// Creates the named mutex and tries to take it without waiting; true means no other
        /// process holds it.
        /// </summary>
        private static bool IsFirstInstance()
        {
            m_Mutex = new Mutex(false, "BELVANIA POS Mutext");
            bool b = false;
            b = m_Mutex.WaitOne(TimeSpan.Zero, false);
            return b;
        }
        /// <summary>
        /// Releases and closes the mutex. ReleaseMutex throws unless it runs on the thread that
        /// acquired the mutex, which here is the main thread in Main.
        /// </summary>
        static public void OnExit()
        {
            m_Mutex.ReleaseMutex();
            m_Mutex.Close();
        }
        public static bool IsSingleton()
        {
            if (IsFirstInstance())
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// True only when velrebex.dll exists in the data directory.
        /// </summary>
        private static bool checkConfigFile()
        {

            String file = Cache.GetDataDir("velrebex.dll");
            if (File.Exists(file))
                return true;
            else
            {
                Business.Utility.WriteLog(" File NOT FOUND " + file, "checkConfigFile ");
                return false;
            }
        }
        /// <summary>
        /// Reloads terminals. When a local terminal exists, it loads all configuration and copies
        /// the terminal lists and MonkeyUsedTable into MultipleEngine. Any exception is logged and
        /// reported as false.
        /// </summary>
        private static bool dbConnectionStringIsFine()
        {
            try
            {
                App.loadTerminals();
                if (App.LocalTerminal != null)
                {
                    Business.Configuration cf = new Business.Configuration();
                    cf.GetAllConfigs();

                    App.MultipleEngine.LocalTerminal = App.LocalTerminal;
                    App.MultipleEngine.ConsoleTerminal = App.ConsoleTerminal;
                    App.MultipleEngine.RemoteTerminals = App.RemoteTerminals;
                    App.MultipleEngine.MonkeyUsedTable = App.MonkeyUsedTable;
                    return true;
                }
                else return false;
            }
            catch
            {
                Business.Utility.WriteLog("The ConnectionString is not working.", "CheckConnectionString");
                return false;
            }
        }
        /// <summary>
        /// A missing local terminal stops startup with a message. Language is initialised from the
        /// local terminal's connection string. Only order styles below 100 enter the POS and may
        /// create the phone component, and EnterPOS returning false also stops startup.
        /// </summary>
        private static bool CheckServer()
        {
            if (App.LocalTerminal == null)
            {
                MessageBox.Show(BELVANIA.Properties.Resources.TheTerminalMustHaveATerminalNumberPleaseMakeSureToValidateTerminalConfigurationInIntelliConsole);
                return false;
            }
            Language.Program = "IM";
            Language.Init(App.LocalTerminal.ConnectionString);

            if (App.OrderStyle < 100)
            {
                App app = new App();
                if (!app.EnterPOS()) return false;

                if (Business.AppConfiguration.GetValue("PhoneOrderEdabled", false))
                {
                    PhoneOrder = new BELVANIA.PHONEORDER.PhoneOrder();
                    PhoneOrder.PhoneEvent += new EventHandler(PhoneOrder_PhoneEvent);
                    IsInitSuccess = PhoneOrder.init();
                }

            }
            return true;
        }



        /// <summary>
        /// Works only with two or more screens. The first call creates, shows and starts the
        /// display, and later calls re-initialise the existing one; errors are ignored.
        /// </summary>
        private static void showADS()
        {
            if (Screen.AllScreens.Length > 1)
            {
                try
                {
                    if (ADSDisplay == null)
                    {
                        ADSDisplay = new AdsDisplay();
                        ADSDisplay.Show();
                        ADSDisplay.Display();
                    }
                    else
                    {
                        ADSDisplay.InitDisplay();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// When MobileEnabled is set, queries Mobile_GetCustomerSendtoKitchen on the local database
        /// and stores the table in CheckCustomerOrders. If any rows come back and
        /// PrintKitchenReciptPlaySound is true (the default), it plays the exclamation sound. All
        /// errors are ignored.
        /// </summary>
        private static void PlaySound()
        {
            try
            {
                if (App.LocalTerminal != null && Business.AppConfiguration.GetValue("MobileEnabled", false))
                {
                    SqlServer sql = new SqlServer(App.LocalTerminal.ConnectionString);
                    if (sql.IsConn())
                    {
                        CheckCustomerOrders = sql.GetTable("Mobile_GetCustomerSendtoKitchen");
                        if (CheckCustomerOrders != null && CheckCustomerOrders.Rows.Count > 0)
                        {

                            if (Business.AppConfiguration.GetValue("PrintKitchenReciptPlaySound", true))
                            {
                                System.Media.SystemSounds.Exclamation.Play();
                            }
                        }
                    }
                    else
                    {
                        CheckCustomerOrders = null;
                    }

                    sql.Dispose();
                }

            }
            catch { }
        }
        /// <summary>
        /// Returns true when more than one process matches, because the running process is itself
        /// in the list. For example, one copy already open plus this one gives 2, so the result is
        /// true and Main exits. Lookup errors count as false, so startup continues.
        /// </summary>
        private static bool CheckProcessExistanceByName(string processName)
        {
            bool bolRet = false;
            try
            {
                Process[] ps = GetProcessesByExe(processName);
                if (ps.Length > 1)
                {
                    Business.Utility.WriteErrorLog("Found two ValnoLor.exe Runing and Kill them", "Program.POS");
                    MessageBox.Show("Fabrikam系统已在运行中....");

                    bolRet = true;
                }
            }
            catch
            {
                bolRet = false;
            }

            return bolRet;

        }
        /// <summary>
        /// Keeps exactly one BridaVo process on a local terminal. With none, one is started.
        /// With more than one, all are stopped and the next check 50 ticks later starts a single
        /// copy again.
        /// </summary>
        public static void CheckBridaVo()
        {
            if (IsLocalTerminalNumber)
            {
                // The count comes from GetBridaVoProcesses, so copies hosted by Mono count too. A
                // lookup error yields 0, which starts a new copy.
                Int32 count = GetBridaVoCount();

                if (count == 1)
                {
                    ExistsBridaVo = true;
                }
                else if (count < 1)
                {
                    // Starting a copy leaves ExistsBridaVo unchanged.
                    StartBridaVo();
                }
                else
                {
                    ExistsBridaVo = true;
                    StopBridaVo();
                }
            }
            else
            {
                ExistsBridaVo = true;
                StopBridaVo();
            }
        }
        private static Int32 GetBridaVoCount()
        {
            Int32 count = 0;
            try
            {

                Process[] arrProcess = GetBridaVoProcesses();
                count = arrProcess.Length;

            }
            catch
            {
            }
            return count;
        }
        // Under Mono a program runs as the runtime ("mono-sgen"), with its .exe among the files it has loaded.
        private static Process[] GetBridaVoProcesses()
        {
            // Collects processes named BridaVo plus any mono-sgen process that has BridaVo.exe
            // loaded. A process whose modules cannot be read is skipped silently.
            List<Process> list = new List<Process>(Process.GetProcessesByName("BridaVo"));
            foreach (Process p in Process.GetProcessesByName("mono-sgen"))
                try { foreach (ProcessModule m in p.Modules) if (m.ModuleName == "BridaVo.exe") { list.Add(p); break; } } catch { }
            return list.ToArray();
        }
        // Under Mono a copy runs as the runtime ("mono-sgen") with this .exe mapped from its folder (so does the
        // console, which shares the single-instance mutex on Windows; the tests map their own copy).
        private static Process[] GetProcessesByExe(string name)
        {
            // Matches mono-sgen processes whose /proc maps contain a line ending in " " followed
            // by this executable's path. Where reading fails, such as outside Linux or for a
            // process that has exited, the process is skipped.
            List<Process> list = new List<Process>(Process.GetProcessesByName(name));
            foreach (Process p in Process.GetProcessesByName("mono-sgen"))
                try { if (File.ReadAllText("/proc/" + p.Id + "/maps").Contains(" " + Application.ExecutablePath + "\n")) list.Add(p); } catch { }
            return list.ToArray();
        }
        public static void StartBridaVo()
        {
            try
            {
                // BridaVo.exe is expected next to this program. Start failures are ignored, and
                // the next CheckBridaVo pass tries again.
                string strServicexe = Path.Combine(Application.StartupPath, "BridaVo.exe");
                Process.Start(strServicexe);
            }
            catch
            { }
        }
        public static void StopBridaVo()
        {
            try
            {
                int exitTime = 0;
                // Kills every listed copy, lists them again and repeats until none remain, for at
                // most 100 passes; any error ends the attempt silently.
                for (Process[] arrProcess = GetBridaVoProcesses(); arrProcess.Length != 0 && exitTime++ < 100; arrProcess = GetBridaVoProcesses())
                {
                    for (int i = 0; i < arrProcess.Length; i++)
                    {
                        arrProcess[i].Kill();
                        Application.DoEvents();
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Fetches pay settings only when registration is valid, the net status is 1 and BridaVo is
        /// connected, and writes them to paysetting.txt in the data directory.
        /// </summary>
        private static void GetPaySetting()
        {
            if (isPayGeted) return;
            isPayGeted = true;
            try
            {
                if (App.WebService_Register.IsReg && App.WebService_Register.CheckNetStatus == 1 && App.BridaVo.IsConnect)
                {
                    DataSet ds = App.BridaVo.GetDataSet("[dbo].[GetPaySetting]");
                    if (ds != null && ds.Tables != null)
                    {
                        if (ds.Tables.Count == 1)
                        {
                            DataTable dt = ds.Tables[0];
                            // The result is accepted only when it holds exactly one table with one
                            // row and more than three columns.
                            if (dt.Rows.Count == 1 && dt.Columns.Count > 3)
                            {
                                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                                for (int i = 0; i < dt.Columns.Count; i++)
                                {
                                    // Each column becomes one line of the form name~`value`~; for
                                    // example, a column MchId holding 123 gives the line
                                    // MchId~`123`~.
                                    sb.Append(dt.Columns[i].ColumnName).Append("~`").AppendLine(string.Format("{0}`~", dt.Rows[0][i]));
                                }
                                string strfile = Cache.GetDataDir("paysetting.txt");
                                File.WriteAllText(strfile, sb.ToString());

                                isPayGeted = true;
                                return;
                            }
                        }
                    }
                }
            }
            catch { }
            // Every failed path reaches this line, so the next 10th tick fetches again.
            isPayGeted = false;
        }
        /// <summary>
        /// Engine used only by do_print; it is a separate object from App.PrintEnginee, which Main
        /// stops at shutdown.
        /// </summary>
        private static BELVANIA.PrintEnginee.Print PrintEnginee = null;
        /// <summary>
        /// The first call only builds the engine with the printer mappings and the console and
        /// local connection strings, then returns. Batches print from the next call onward.
        /// </summary>
        private static void do_print()
        {
            if (PrintEnginee == null)
            {
                PrintEnginee = new BELVANIA.PrintEnginee.Print();
                List<BELVANIA.PrintEnginee.PrinterMapping> pm = GetMappings();
                PrintEnginee.SetPrinters(pm, App.WebService_Register);
                PrintEnginee.SetICConnectionString = App.ConsoleTerminal.ConnectionString;
                PrintEnginee.SetIMConnectionString = App.LocalTerminal.ConnectionString;
                return;
            }
            try
            {

                string strPrinting = Cache.GetLogDir("printing.txt");
                // printing.txt marks a print in progress, and no batch starts while it exists.
                // Once it is more than 15 seconds old it is deleted, so the following call can
                // print.
                if (File.Exists(strPrinting))
                {
                    FileInfo printingFileInfo = new FileInfo(strPrinting);
                    if ((DateTime.Now - printingFileInfo.LastWriteTime).TotalSeconds > 15)
                    {
                        File.Delete(strPrinting);
                    }
                    return;
                }
                string strerr;
                PrintEnginee.PrintByBatch(out strerr);

            }
            catch { }
        }

        private static void exec_sql()
        {
            if (Type.GetType("Mono.Runtime") == null) Application.DoEvents();    // as in the status loop: Mono's X11 driver is not pumped from this thread
        }

        /// <summary>
        /// Builds one PrinterMapping per business printer, taking the physical and reserve printer
        /// names from Printers.dll in the data directory. Any exception ends the build, and the
        /// mappings made so far are returned.
        /// </summary>
        public static List<BELVANIA.PrintEnginee.PrinterMapping> GetMappings()
        {
            List<BELVANIA.PrintEnginee.PrinterMapping> result = new List<BELVANIA.PrintEnginee.PrinterMapping>();

            string[] psm = new string[] { };
            try
            {
                string file = Cache.GetDataDir("Printers.dll");
                if (File.Exists(file))
                {
                    // A missing file leaves psm empty, so every mapping keeps its default
                    // printers. Each line is passed through Cache.jiemi before it is parsed.
                    psm = File.ReadAllLines(file, System.Text.Encoding.UTF8);
                }

                for (int i = 0; i < psm.Length; i++)
                {
                    psm[i] = Cache.jiemi(psm[i]);
                }

                List<BELVANIA.Business.Printer> printers = BELVANIA.Business.Printer.All;
                foreach (BELVANIA.Business.Printer item in printers)
                {
                    BELVANIA.PrintEnginee.PrinterMapping pm = new BELVANIA.PrintEnginee.PrinterMapping(item);
                    foreach (string line in psm)
                    {
                        // The "<|>" after the id stops printer 5 from matching a line for printer
                        // 50. A line "5<|>Kitchen1<|>Kitchen2" sets PhysicalPrinter to Kitchen1
                        // and ReservePrinter to Kitchen2. A matching line without exactly three
                        // parts leaves the defaults, and only the first match is used.
                        if (line.StartsWith(pm.LogicPrinter.Id.ToString() + "<|>"))
                        {
                            string[] s = line.Split(new string[] { "<|>" }, StringSplitOptions.RemoveEmptyEntries);
                            if (s.Length == 3)
                            {
                                pm.PhysicalPrinter = s[1];
                                pm.ReservePrinter = s[2];
                            }
                            break;
                        }
                    }
                    pm.GetIP();
                    result.Add(pm);
                }
            }
            catch { }

            return result;
        }

        /// <summary>
        /// Processes queued refunds from refund.txt in the log directory. The file is read and
        /// deleted first, each record is sent, and the lines of failed records are appended back
        /// for a later 10th tick. Appending keeps any new lines written in the meantime.
        /// </summary>
        private static void refund()
        {
            string strPath = Cache.GetLogDir("refund.txt");
            if (!File.Exists(strPath)) return;

            string[] sss = File.ReadAllLines(strPath);
            Application.DoEvents();
            File.Delete(strPath);
            Application.DoEvents();

            List<string> needtry = new List<string>(); 
            List<string> allline= new List<string>();
            Dictionary<string, string> fv = new Dictionary<string, string>();
            foreach (string line in sss)
            {
                allline.Add(line);
                // A "field:value" line adds a field, split at the first colon; a line with no
                // colon, or one that starts with it, ends a record. A field name already seen
                // means a new record began without an end line: the earlier lines go to the retry
                // list untried, and the current line starts the new record.
                int loc = line.IndexOf(':');
                if (loc > 0)
                {
                    string f = line.Substring(0, loc);
                    string v = line.Substring(loc + 1);
                    if (fv.ContainsKey(f))
                    {
                        allline.RemoveAt(allline.Count - 1);
                        needtry.AddRange(allline);
                        allline.Clear();
                        allline.Add(line);
                        fv.Clear();
                    }
                    fv.Add(f, v);
                }
                else
                {
                    // Only a record with exactly six fields is sent. For example, six field lines
                    // followed by a blank line send one refund; if it fails, all seven lines are
                    // queued for retry.
                    if (fv.Count == 6)
                    {
                        if (!refund(fv))
                        {
                            needtry.AddRange(allline);
                        }
                        allline.Clear();
                        fv.Clear();
                    }
                }
            }
            // A final record with no end line is still sent.
            if (fv.Count == 6)
            {
                if (!refund(fv))
                {
                    needtry.AddRange(allline);
                }
                allline.Clear();
                fv.Clear();
            }

            if (needtry.Count > 0)
            {
                File.AppendAllLines(strPath, needtry);
            }
        }
        /// <summary>
        /// Sends one refund through Pay and returns true when the record should leave the queue.
        /// The pay URL must pass its check first. order_type is converted with GetPayType, and a
        /// result starting with ERROR returns true, so the record is dropped rather than retried.
        /// All other fields are copied into the sign parameters unchanged.
        /// </summary>
        private static bool refund(Dictionary<string, string> fv)
        {
            try
            {
                Pay pay = new Pay();
                if (!pay.CheckPayUrl()) return false;

                string type = "refund";
                Dictionary<string, string> sign = pay.getParams("sign", type);
                Dictionary<string, string> extend = pay.getParams("extend", type);

                foreach (string f in fv.Keys)
                {
                    if (f == "order_type")
                    {
                        string fval = pay.GetPayType(fv[f]);
                        if (fval.StartsWith("ERROR"))
                        {
                            return true;
                        }
                        sign[f] = fval;
                    }
                    else
                    {
                        sign[f] = fv[f];
                    }
                }

                System.Xml.XmlDocument xmlRet = pay.Run(type, sign, extend);
                if (xmlRet == null) return false;

                // Success requires result_code 000000 and result_msg SUCCESS in the /xml reply. A
                // missing node, any other value or any exception returns false, so the record is
                // retried.
                System.Xml.XmlNode node = xmlRet.SelectSingleNode("/xml/result_code");
                if (node == null) return false;

                string result_code = "";
                string result_msg = "";

                result_code = node.InnerText;

                node = xmlRet.SelectSingleNode("/xml/result_msg");
                if (node == null) return false;

                result_msg = node.InnerText;


                if (result_code == "000000" && result_msg == "SUCCESS")
                {
                    return true;
                }
            }
            catch
            { }
            return false;
        }

        /// <summary>
        /// With a current store, creates "&lt;StoreName&gt;.lnk" in the user's Startup folder and
        /// on the desktop, each only when it is absent; errors are ignored.
        /// </summary>
        private static void CreateShortcut()
        {
            try
            {
                if (App.CurrentStore != null)
                {
                    string LnkFileName = App.CurrentStore.StoreName + ".lnk";
                    String startup = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), LnkFileName);
                    if (!File.Exists(startup))
                    {
                        Program.EnableAutoStart(startup);
                    }

                    String desktop = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), LnkFileName);
                    if (!File.Exists(desktop))
                    {
                        Program.EnableAutoStart(desktop);
                    }
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Writes a shortcut to this executable through the typed WSH interop. If that throws, it
        /// retries late-bound through the WScript.Shell ProgID, which also sets the working
        /// directory to the application base. Failures of both are ignored.
        /// </summary>
        public static void EnableAutoStart(string LnkFilePath)
        {
            try
            {
                IWshRuntimeLibrary.IWshShell_Class shell = new IWshRuntimeLibrary.IWshShell_Class();
                IWshRuntimeLibrary.IWshShortcut shortcut = shell.CreateShortcut(LnkFilePath) as IWshRuntimeLibrary.IWshShortcut;
                shortcut.TargetPath = Application.ExecutablePath;

                shortcut.Save();
            }
            catch
            {
                try
                {
                    Type t = Type.GetTypeFromProgID("WScript.Shell");
                    dynamic shell = Activator.CreateInstance(t);
                    var lnk = shell.CreateShortcut(LnkFilePath);

                    lnk.TargetPath = Application.ExecutablePath;
                    lnk.WorkingDirectory = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    lnk.Save();
                }
                catch
                { }
            }

        }
    }
}
