/*
 * Builds a management panel from database rows. The upper group box holds top-level menu entries,
 * and the lower group box holds a grid of function entries for the selected menu. On load the form
 * reads sizing settings and fetches the enabled rows once into dtAll. InitMenu then draws the menu
 * button/label pairs and picks a selected entry, and ShowFunc lays out that entry's children.
 * Clicking a function turns the control name into a key that DoFunc sends to a handler. Most
 * handlers check a permission, open a dialog and set the owner's ExitFloorPlanStayDateTime to -1
 * around it. Some handlers put the owner's floor plan into a table-picking mode and close the
 * panel.
 */
namespace BELVANIA.ValnoLor {
    using System;
    using System.IO;
    using System.Data;
    using System.Collections.Generic;
    using BELVANIA.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using BELVANIA.Forms;
    using BELVANIA.PrintEnginee;
    using BELVANIA.Business;
    using BELVANIA.Customers;
    using static BELVANIA.Business.Terminal;
    using BELVANIA.ConnectionPool;
    using BELVANIA.Recently;

    public class ManagePanel : Form {
        /// <summary>
        /// Owning form passed to the constructor. Handlers call it for reports, check management
        /// and printer status. They read its intelliObject for table selection and write its
        /// ManageUser and ExitFloorPlanStayDateTime.
        /// </summary>
        private frmValnoLor _Obj;
        /// <summary>
        /// Write-only switch that must be set before the form loads, because it is read only in
        /// ManagePanel_Load. True gives the full width of the first screen; false leaves 170 pixels
        /// free on the right.
        /// </summary>
        public bool IsFull { set { isFull = value; } }
        private bool isFull = false;
        /// <summary>
        /// Every enabled ManagePanel row, loaded once by InitData. Top-level menus are rows with
        /// ParentID 0. Function rows carry the ManagePanelID of their menu as ParentID. It stays an
        /// empty table if no connection is available.
        /// </summary>
        private DataTable dtAll = new DataTable();

        /// <summary>
        /// Default menu label width and button height. Load may override them from configuration.
        /// The button itself is drawn 40 pixels narrower than MenuW.
        /// </summary>
        private int MenuW = 140;
        private int MenuH = 90;

        /// <summary>
        /// ManagePanelID of the currently selected top-level menu. InitMenu and Menu_Click set it,
        /// and ShowFunc filters the function rows by it. A value below 1 means no menu is selected
        /// yet.
        /// </summary>
        private int FunctionID = 0;
        private int FuncW = 140;
        private int FuncH = 90;
        /// <summary>
        /// Number of function entries per row before ShowFunc wraps to a new line.
        /// </summary>
        private int FuncCol = 5;
        private System.Windows.Forms.GroupBox gbMenu;
        private System.Windows.Forms.GroupBox gbFunction;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Language.Set runs after InitializeComponent so that the designer-created controls
        /// already exist when it is applied to the form.
        /// </summary>
        public ManagePanel(frmValnoLor Obj) {
            _Obj = Obj;
            InitializeComponent();
            Language.Set(this);
        }

        /// <summary>
        /// The order matters here. The size and configuration values are set before InitData and
        /// InitMenu, because InitMenu and ShowFunc compute their layout from MenuW, MenuH, FuncW,
        /// FuncH and FuncCol.
        /// </summary>
        private void ManagePanel_Load(object sender, EventArgs e) {
            // Image paths are written with backslashes and turned into the platform's separator
            // only when the file is loaded. A missing image simply leaves the form's default look.
            string BackgroundImageFileName = string.Format("{0}\\Image\\Manage\\BackImage.jpg", Application.StartupPath);
            if (File.Exists(BackgroundImageFileName)) {
                this.BackgroundImage = System.Drawing.Image.FromFile(BackgroundImageFileName.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            }

            BackgroundImageFileName = string.Format("{0}\\Image\\Manage\\Close.png", Application.StartupPath);
            if (File.Exists(BackgroundImageFileName)) {
                btnClose.BackgroundImage = System.Drawing.Image.FromFile(BackgroundImageFileName.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            }
            App.DecorateButton(btnClose);

            // The size comes from the first entry of Screen.AllScreens. The form is then pinned
            // near the top-left corner.
            if (isFull) {
                this.Size = new System.Drawing.Size(Screen.AllScreens[0].Bounds.Width, Screen.AllScreens[0].Bounds.Height);
            }
            else {
                this.Size = new System.Drawing.Size(Screen.AllScreens[0].Bounds.Width - 170, Screen.AllScreens[0].Bounds.Height);
            }

            this.Location = new System.Drawing.Point(1, 1);

            MenuW = AppConfiguration.GetValue("ManagePanel.Menu.Button.Width", MenuW);
            MenuH = AppConfiguration.GetValue("ManagePanel.Menu.Button.Height", MenuH);
            // Caps the configured menu height at 150 pixels so that a large setting cannot push
            // the label out of the menu group box.
            if (MenuH > 150) MenuH = 150;
            FuncW = AppConfiguration.GetValue("ManagePanel.Function.Button.Width", FuncW);
            FuncH = AppConfiguration.GetValue("ManagePanel.Function.Button.Height", FuncH);
            FuncCol = AppConfiguration.GetValue("ManagePanel.Function.Columns", FuncCol);

            // Loads the rows first, because InitMenu returns at once when dtAll is empty.
            InitData();
            InitMenu();
        }

        //各种菜单选择事件处理
        private void Menu_Click(object sender, EventArgs e) {
            // The handler has two phases. First it finds the currently selected menu entry, which
            // is shown by a disabled control, and restores it. Then it marks the clicked button or
            // label, with its partner, as selected. Any exception in either phase is caught and
            // dropped, so the function area is not redrawn in that case.
            try {
                //转换选择状态菜单为未选择状态
                foreach (Control c in gbMenu.Controls) {
                    // A selected entry has both its button and its label disabled. The loop
                    // handles whichever of the two it meets first and uses the name-prefix swap to
                    // re-enable the other one.
                    if (!c.Enabled) {
                        // Starts as a throwaway button so rb is never null. If no partner button
                        // is found, its Tag is null and File.Exists returns false, so no image is
                        // loaded.
                        Button rb = new Button();
                        c.Enabled = true;
                        if (c is Button) {
                            Control[] mCtrl = gbMenu.Controls.Find(c.Name.Replace("btn", "lbl"), false);
                            if (mCtrl.Length > 0) {
                                mCtrl[0].Enabled = true;
                            }
                            rb = c as Button;
                        }
                        else {
                            Control[] mCtrl = gbMenu.Controls.Find(c.Name.Replace("lbl", "btn"), false);
                            if (mCtrl.Length > 0) {
                                mCtrl[0].Enabled = true;
                                rb = mCtrl[0] as Button;
                            }
                        }
                        try {
                            // The button's Tag holds the plain image path set in InitMenu.
                            // Reloading that path replaces the "_selected" image shown while the
                            // entry was active.
                            string imgFilename = rb.Tag as string;
                            if (File.Exists(imgFilename)) {
                                rb.BackgroundImage = Image.FromFile(imgFilename.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                rb.BackgroundImageLayout = ImageLayout.Stretch;
                            }
                        }
                        catch { }
                        // Stops after the first disabled control. Both halves of the old selection
                        // have been re-enabled by then.
                        break;
                    }
                }
                //转换当前按钮为选择状态
                Button btn = new Button();
                Control ctrl = (Control)sender;
                ctrl.Enabled = false;
                if (ctrl is Button) {
                    Control[] lCtrl = gbMenu.Controls.Find(ctrl.Name.Replace("btn", "lbl"), false);
                    // A clicked button always has a same-named label in InitMenu. The label's Tag
                    // holds the ManagePanelID, so FunctionID is read from the label and not from
                    // the button.
                    lCtrl[0].Enabled = false;
                    FunctionID = Convert.ToInt32(lCtrl[0].Tag);
                    btn = ctrl as Button;
                }
                else {
                    Control[] mCtrl = gbMenu.Controls.Find(ctrl.Name.Replace("lbl", "btn"), false);
                    if (mCtrl.Length > 0) {
                        mCtrl[0].Enabled = false;
                        btn = mCtrl[0] as Button;
                    }
                    // When a label is clicked, its own Tag supplies the ManagePanelID.
                    FunctionID = Convert.ToInt32(ctrl.Tag);
                }

                // Derives the highlighted image from the stored path. For example,
                // "...\Image\Manage\Customer.png" becomes
                // "...\Image\Manage\Customer_selected.png". If no such file exists, the plain
                // image stays.
                string iFilename = (btn.Tag as string).Replace(".png", "_selected.png");
                if (File.Exists(iFilename)) {
                    btn.BackgroundImage = Image.FromFile(iFilename.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    btn.BackgroundImageLayout = ImageLayout.Stretch;
                }
                // Rebuilds the function grid for the new FunctionID.
                ShowFunc();
            }
            catch { }
        }

        private void Func_Click(object sender, EventArgs e) {
            try {
                string Name = Convert.ToString(((Control)sender).Name);
                // Button and label names both start with a three-letter prefix, "btn" or "lbl".
                // Cutting it off and lowercasing turns "btnMoveTable" or "lblMoveTable" into
                // "movetable", which is the key DoFunc expects. Handler exceptions are shown in a
                // message box.
                DoFunc(Name.Substring(3).ToLower());
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void DoFunc(string FuncName) {
            // Keys are the lowercased Name column of the ManagePanel rows. A name with no matching
            // case does nothing when clicked.
            switch (FuncName) {
                case "checkmgmt": button_CheckMgt_Click(); break;
                case "search": btnSearch_Click(); break;
                case "movetable": btnMoveTable_Click(); break;
                case "mergetable": btnMerge_Click(); break;
                case "reopencheck": btnBingBack_Click(); break;
                case "undocancel": btnCancelledOrder_Click(); break;
                case "unlocktable": btnTableStatus_Click(); break;
                case "uncheck": btnUnCheck_Click(); break;

                case "adddeletecashdrawer": button_CashDrawer_Click(); break;
                case "openclosecashdrawer": btnOpenCloseCashDrawer_Click(); break;
                case "reports": button_Reports_Click(); break;
                case "payout": btnPayOut_Click(); break;
                case "customer": btnCustomer_Click(); break;
                case "giftcardmgt": btnGiftCardMgt_Click(); break;
                case "modifytime": btnModifyClockTime_Click(); break;
                case "service": btnService_Click(); break;
                case "server": btnServer_Click(); break;
                case "refreshmenu": btnReload_Click(); break;
                case "printerconfig": button_Printer_Click(); break;
                case "orderlayout": btnOrderLayout_Click(); break;
                case "ayce": button_Ayce_Click(); break;
                case "cleartraining": btnCleanTraining_Click(); break;
                case "cleartable": btnCleanTable_Click(); break;
                case "register": btnRegister_Click(); break;
                case "soldout": btnSoldOut_Click(); break;
                case "kaitaiauto": button_KaiTaiAuto_Click(); break;
                case "quickmealautoordernumber": button_QuickMealAutoOrderNumber_Click(); break;
                case "party": btnParty_Click(); break;
                case "sms": btnSms_Click(); break;
                case "wxshare": btnWxShare_Click(); break;
                case "resetpwd": btnResetPwd_Click(); break;

                case "expenses": btnExpenses_Click(); break;
            }
        }

        private void InitData() {
            // Fetches all enabled panel rows in one query. Both menu levels are later taken from
            // dtAll in memory, so no further queries run when the user switches menus.
            SqlServer sqlDb = new SqlServer();
            sqlDb.Connection = BELVANIA.ConnectionPool.ConnectionPool.Get(App.LocalTerminal.TerminalNumber, "GiftCard.GetData");
            // With no pooled connection, dtAll keeps its empty initial table and the panel shows
            // no entries.
            if (sqlDb.Connection != null) {
                sqlDb.CmdText = "Select * from [dbo].[ManagePanel] Where [FalgEnabled]=1";
                dtAll = sqlDb.GetTable();
                BELVANIA.ConnectionPool.ConnectionPool.Close(sqlDb.Connection);
            }
        }

        //初始化菜单选项
        private void InitMenu() {
            // With no rows there is nothing to draw, and ShowFunc is not called either.
            if (dtAll == null || dtAll.Rows.Count < 1) { return; }

            int iLeft = 5;
            // Centres one button plus its 50-pixel label vertically in gbMenu. With the designer
            // height of 217 and MenuH 90, this gives (217 - 140) / 2 = 38.
            int iTop = (gbMenu.Height - (MenuH + 50)) / 2;
            // The button is 40 pixels narrower than its label and is placed 20 pixels to the
            // right, so it sits centred above the label. With MenuW 140, the button is 100 wide
            // and starts at label left + 20.
            int WW = MenuW - 40;

            // Top-level menus are rows with ParentID 0, ordered by SortOrder from high to low.
            DataRow[] drMain = dtAll.Select("ParentID=0", "SortOrder Desc");
            for (int intI = 0; intI < drMain.Length; intI++) {
                Button rbItem = new Button();
                rbItem.Size = new System.Drawing.Size(WW, MenuH);
                // The button and label share the row's Name and differ only in their "btn"/"lbl"
                // prefix. Menu_Click and ShowFunc rely on this pairing to find one from the other.
                rbItem.Name = Convert.ToString("btn" + drMain[intI]["Name"]);
                string BackgroundImageFileName = string.Format("{0}\\Image\\Manage\\{1}", Application.StartupPath, drMain[intI]["Img"]);
                if (File.Exists(BackgroundImageFileName)) {
                    rbItem.BackgroundImage = Image.FromFile(BackgroundImageFileName.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    rbItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                }
                else {
                    // Falls back to a common image when the row's own image file is missing.
                    BackgroundImageFileName = string.Format("{0}\\Image\\Manage\\Customer.png", Application.StartupPath);
                    if (File.Exists(BackgroundImageFileName)) {
                        rbItem.BackgroundImage = Image.FromFile(BackgroundImageFileName.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        rbItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                    }
                }
                // Keeps the chosen path, or the fallback path even if that file is also missing,
                // in Tag. Menu_Click uses it to restore the plain image and to build the
                // "_selected" variant.
                rbItem.Tag = BackgroundImageFileName;
                rbItem.TextAlign = ContentAlignment.MiddleCenter;
                rbItem.Location = new System.Drawing.Point(iLeft + 20, iTop);
                rbItem.Click += new EventHandler(Menu_Click);
                App.DecorateButton(rbItem);

                gbMenu.Controls.Add(rbItem);

                Label lbl = new Label();
                lbl.TextAlign = ContentAlignment.MiddleCenter;
                lbl.Size = new System.Drawing.Size(MenuW, 50);
                lbl.AutoSize = false;
                lbl.Text = Convert.ToString(drMain[intI]["Text"] ?? "");
                lbl.Font = new Font(this.Font.FontFamily, 13F, FontStyle.Bold);
                lbl.Name = Convert.ToString("lbl" + drMain[intI]["Name"]);
                // Prefixing "0" makes an empty or null ManagePanelID convert to 0 instead of
                // throwing. For example, "12" becomes "012", which is 12, and an empty value
                // becomes "0", which is 0.
                lbl.Tag = Convert.ToInt32("0" + drMain[intI]["ManagePanelID"]);
                lbl.Location = new System.Drawing.Point(iLeft, iTop + MenuH + 5);
                lbl.Click += new System.EventHandler(Menu_Click);
                gbMenu.Controls.Add(lbl);

                // Moves the next pair right by one label width plus a 2-pixel gap. With MenuW 140,
                // the labels start at 5, 147, 289 and so on.
                iLeft += MenuW + 2;

                try {
                    // A row flagged as the default starts out selected. Its FunctionID is used and
                    // its highlighted image is loaded. A value that Convert.ToBoolean cannot
                    // handle, such as a null column, is caught, and the entry stays unselected.
                    if (Convert.ToBoolean(drMain[intI]["FalgDefault"])) {//初始化默认显示
                        FunctionID = Convert.ToInt32("0" + drMain[intI]["ManagePanelID"]);
                        rbItem.Enabled = false;
                        lbl.Enabled = false;
                        string iFilename = (rbItem.Tag as string).Replace(".png", "_selected.png");
                        if (File.Exists(iFilename)) {
                            rbItem.BackgroundImage = Image.FromFile(iFilename.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                            rbItem.BackgroundImageLayout = ImageLayout.Stretch;
                        }
                    }
                }
                catch { }
            }

            // When no row sets a default, the first menu entry becomes the selection. Controls[0]
            // and Controls[1] are the first button and label, because gbMenu starts empty and each
            // row adds its button before its label.
            if (FunctionID < 1 && drMain.Length > 0) {//如果没有设置默认，以第一项菜单为默认项显示
                FunctionID = Convert.ToInt32("0" + drMain[0]["ManagePanelID"]);
                Button rbItem = gbMenu.Controls[0] as Button;
                rbItem.Enabled = false;
                gbMenu.Controls[1].Enabled = false;
                string iFilename = (rbItem.Tag as string).Replace(".png", "_selected.png");
                if (File.Exists(iFilename)) {
                    rbItem.BackgroundImage = Image.FromFile(iFilename.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    rbItem.BackgroundImageLayout = ImageLayout.Stretch;
                }
            }
            // Draws the function grid for whichever menu ended up selected.
            ShowFunc();
        }

        //显示菜单功能
        private void ShowFunc() {
            // These locals capture the labels of a few special functions during the loop. Their
            // text depends on current settings and is filled in after all entries are placed.
            Label lbl = null;
            Label lblZcXg = null;
            Label lblAyce = null;
            Label lblCashDrawer = null;

            // Removes the previous menu's function entries before drawing the new set.
            gbFunction.Controls.Clear();

            int iLeft = 5;
            int iTop = 5;
            int fitLeft = iLeft;
            int fitTop = iTop + 10;
            int icol = 0;
            int WW = MenuW - 40;

            // Child rows of the selected menu, ordered by SortOrder from high to low.
            DataRow[] drFunc = dtAll.Select(string.Format("ParentID='{0}'", FunctionID), "SortOrder Desc");
            for (int intI = 0; intI < drFunc.Length; intI++) {
                Button rbItemF = new Button();
                // The button width is taken from MenuW, while the horizontal step between entries
                // uses FuncW.
                rbItemF.Size = new System.Drawing.Size(WW, FuncH);
                rbItemF.Name = Convert.ToString("btn" + drFunc[intI]["Name"]);
                string BackgroundImageFileName = string.Format("{0}\\Image\\Manage\\{1}", Application.StartupPath, drFunc[intI]["Img"]);
                if (File.Exists(BackgroundImageFileName)) {
                    rbItemF.BackgroundImage = Image.FromFile(BackgroundImageFileName.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    rbItemF.BackgroundImageLayout = ImageLayout.Stretch;
                }
                else {
                    BackgroundImageFileName = string.Format("{0}\\Image\\Manage\\Customer.png", Application.StartupPath);
                    if (File.Exists(BackgroundImageFileName)) {
                        rbItemF.BackgroundImage = Image.FromFile(BackgroundImageFileName.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        rbItemF.BackgroundImageLayout = ImageLayout.Stretch;
                    }
                }
                rbItemF.TextAlign = ContentAlignment.MiddleCenter;
                rbItemF.Location = new System.Drawing.Point(fitLeft + 20, fitTop);
                rbItemF.Click += new EventHandler(Func_Click);
                App.DecorateButton(rbItemF);

                gbFunction.Controls.Add(rbItemF);

                Label lblF = new Label();
                lblF.TextAlign = ContentAlignment.MiddleCenter;
                lblF.Size = new System.Drawing.Size(MenuW, 50);
                lblF.AutoSize = false;
                lblF.Text = Convert.ToString(drFunc[intI]["Text"] ?? "");
                lblF.Font = new Font(this.Font.FontFamily, 13F, FontStyle.Bold);
                lblF.Name = Convert.ToString("lbl" + drFunc[intI]["Name"]);
                // The label is placed directly under the button at fitTop + FuncH, with no gap,
                // unlike the 5-pixel gap in the menu row.
                lblF.Location = new System.Drawing.Point(fitLeft, fitTop + FuncH);
                lblF.Click += new EventHandler(Func_Click);
                gbFunction.Controls.Add(lblF);

                // Advances left to right until FuncCol entries fill a row, then wraps. With
                // FuncCol 5, FuncW 140 and FuncH 90, the entries start at left 5, 147, 289, 431
                // and 573. The sixth entry goes back to left 5 and drops from top 15 to 15 + 145 =
                // 160.
                if ((icol = icol + 1) < FuncCol) {
                    fitLeft += FuncW + 2;
                }
                else {
                    fitLeft = iLeft;
                    fitTop += FuncH + 55;
                    icol = 0;
                }

                string n = Convert.ToString(rbItemF.Name);
                // Uses the same key form as Func_Click and DoFunc to find the entries whose state
                // or caption depends on the terminal.
                switch (n.Substring(3).ToLower()) {
                    case "ayce": lblAyce = lblF; break;
                    case "adddeletecashdrawer":
                        lblCashDrawer = lblF;
                        // Adding or removing a cash drawer is disabled while the terminal's
                        // FlagOpening is set.
                        rbItemF.Enabled = !App.LocalTerminal.FlagOpening;
                        lblF.Enabled = rbItemF.Enabled;
                        break;
                    case "openclosecashdrawer":
                        if (!App.LocalTerminal.FlagOpening) {
                            lblF.Text = Language.Get("OpenCashDrawer", "Open CashDrawer");
                        }
                        else {
                            lblF.Text = Language.Get("CloseCashDrawer", "Close CashDrawer");
                        }
                        // Open/close is enabled only while this terminal has a cash drawer. Its
                        // caption shows the action that FlagOpening implies.
                        rbItemF.Enabled = App.LocalTerminal.FlagCashDrawer;
                        lblF.Enabled = rbItemF.Enabled;
                        break;
                    case "unlocktable":
                        // Unlocking needs a table already selected on the owner's floor plan.
                        // Without one, the entry is greyed out.
                        rbItemF.Enabled = (_Obj.intelliObject != null && _Obj.intelliObject.CurrentSelectTable != null);
                        lblF.Enabled = rbItemF.Enabled;
                        break;
                    case "kaitaiauto": lblZcXg = lblF; break;
                    case "quickmealautoordernumber": lbl = lblF; break;
                }
            }

            if (lblZcXg != null) {
                // These two captions depend on the stored setting, read with a default of true.
                lblZcXg.Text = AppConfiguration.GetValue("KaiTaiAutoEnabled", true) ? "人工开台" : "自动开台";
            }
            if (lbl != null) {
                lbl.Text = AppConfiguration.GetValue("QuickMealAutoOrderNumber", true) ? "人工发牌" : "自动牌号";
            }

            if (lblAyce != null) {
                // An OrderMode above 1 is treated as the active state, so the entry offers to
                // close it.
                lblAyce.Text = App.OrderMode > 1 ? Language.Get("CloseA.Y.C.E", "Close A.Y.C.E") : Language.Get("OpenA.Y.C.E", "Open A.Y.C.E");
            }
            if (lblCashDrawer != null) {
                lblCashDrawer.Text = App.LocalTerminal.FlagCashDrawer ? Language.Get("DeleteCashDrawer", "Delete CashDrawer") : Language.Get("AddCashDrawer", "Add CashDrawer");
            }
        }

        private void btnClose_Click(object sender, EventArgs e) {
            // Setting DialogResult on a modal form closes it. Cancel tells the caller that no
            // table-picking mode was started.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnWxShare_Click() {
            frmWxShare v = new BELVANIA.ValnoLor.frmWxShare();
            v.ShowDialog();
        }

        private void btnExpenses_Click() {
            FrmExpenses v = new BELVANIA.ValnoLor.FrmExpenses();
            v.ShowDialog();
        }

        private void btnResetPwd_Click() {
            ResetPassWord v = new ResetPassWord(App.CurrentUser);
            v.ShowDialog();
        }

        //报表
        private void button_Reports_Click() {
            // Holds the owner's ExitFloorPlanStayDateTime at -1 while the report runs and restores
            // it to App.ExitFloorPlanTime afterwards. Most handlers below follow this same
            // pattern.
            if (!CheckPermission("Report")) return;

            _Obj.ExitFloorPlanStayDateTime = -1;
            _Obj.Report();
            _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        //钱箱
        private void button_CashDrawer_Click() {
            if (!CheckPermission("CashDrawer Enabled")) return;

            _Obj.ExitFloorPlanStayDateTime = -1;
            AddOrDeleteCashDrawer();
            _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        //A.Y.C.E
        private void button_Ayce_Click() {
            if (!CheckPermission("AYCE Enabled")) return;

            _Obj.ExitFloorPlanStayDateTime = -1;
            // Toggles between modes 1 and 2. Any value other than 1 becomes 1. The new value is
            // saved for both the local terminal and the console terminal.
            if (App.OrderMode == 1) {
                App.OrderMode = 2;
            }
            else {
                App.OrderMode = 1;
            }
            Configuration cfg = new Configuration();
            cfg.SaveConfig("OrderMode", App.OrderMode.ToString(), ConfigValueType.TerminalConfig, App.LocalTerminal.TerminalNumber, 1);
            cfg.SaveConfig("OrderMode", App.OrderMode.ToString(), ConfigValueType.TerminalConfig, App.ConsoleTerminal.TerminalNumber, 1);
            _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        private void button_KaiTaiAuto_Click() {
            if (!CheckPermission("KaiTaiAutoEnabled")) return;

            _Obj.ExitFloorPlanStayDateTime = -1;
            // Flips the stored flag and saves it for the local and console terminals. ShowFunc is
            // called again so the caption shows the new state.
            bool newValue = !AppConfiguration.GetValue("KaiTaiAutoEnabled", false);
            Configuration cfg = new Configuration();
            cfg.SaveConfig("KaiTaiAutoEnabled", newValue.ToString(), ConfigValueType.JustForOneTerminal, App.LocalTerminal.TerminalNumber, 1);
            cfg.SaveConfig("KaiTaiAutoEnabled", newValue.ToString(), ConfigValueType.JustForOneTerminal, App.ConsoleTerminal.TerminalNumber, 1);
            ShowFunc();
            _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        private void button_QuickMealAutoOrderNumber_Click() {
            if (!CheckPermission("QuickMealAutoOrderNumber")) return;

            _Obj.ExitFloorPlanStayDateTime = -1;
            // Same toggle as above, for the quick-meal order-number setting, with a default of
            // true.
            bool newValue = !AppConfiguration.GetValue("QuickMealAutoOrderNumber", true);
            Configuration cfg = new Configuration();
            cfg.SaveConfig("QuickMealAutoOrderNumber", newValue.ToString(), ConfigValueType.JustForOneTerminal, App.LocalTerminal.TerminalNumber, 1);
            cfg.SaveConfig("QuickMealAutoOrderNumber", newValue.ToString(), ConfigValueType.JustForOneTerminal, App.ConsoleTerminal.TerminalNumber, 1);
            ShowFunc();
            _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        //打印机配置
        private void button_Printer_Click() {
            if (!CheckPermission("Printer Configuration")) return;

            // Passes null sender and arguments straight to the owner's printer-status click
            // handler.
            _Obj.lblPrinterStatus_Click(null, null);
        }

        //检查表
        private void button_CheckMgt_Click() {
            try {
                _Obj.ExitFloorPlanStayDateTime = -1;
                // Any exception from check management is caught. In that case the stay value is
                // not restored.
                _Obj.CheckManagement();
                _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
            }
            catch { }
        }

        private void btnOpenCloseCashDrawer_Click() {
            if (!CheckPermission("Daily Process")) return;

            _Obj.ExitFloorPlanStayDateTime = -1;
            // The daily-process dialog is disposed after it closes.
            Control_Button.frmDailyProcess dp = new Control_Button.frmDailyProcess(App.LocalTerminal);
            dp.ShowDialog();
            dp.Dispose();
            _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        //已开台手动解除
        private void btnTableStatus_Click() {
            try {
                // Stops quietly when no table is selected or the selected control carries no Table
                // in its Tag. Permission is asked only after these checks pass.
                if (_Obj.intelliObject.CurrentSelectTable == null) { return; }
                if (_Obj.intelliObject.CurrentSelectTable.Tag == null) { return; }
                if (!CheckPermission("Unlock Table")) return;

                Table table = (Table)_Obj.intelliObject.CurrentSelectTable.Tag;
                UsedTable usedTable = App.MonkeyUsedTable.Get(table.Id);
                // Only tables recorded as in use can be unlocked.
                if (usedTable == null) { return; }//检查选择的桌台的开台状态(在使用中)

                _Obj.ExitFloorPlanStayDateTime = -1;
                if (App.POSConfirm(Language.Get("AreYouSureThatYouWantToChangeTheTableStatus", "Are you sure that you want to change the table status?") + "--->" + table.Name)) {
                    Terminal terminal = null;
                    // The in-use record names the terminal that opened the table. This looks it up
                    // among the local and remote terminals, and a missing terminal is reported to
                    // the user.
                    if (usedTable.TerminalNumber == App.LocalTerminal.TerminalNumber) {
                        terminal = App.LocalTerminal;
                    }
                    else {
                        foreach (Terminal rTerminal in App.RemoteTerminals) {
                            if (usedTable.TerminalNumber == rTerminal.TerminalNumber) {
                                terminal = rTerminal;
                                break;
                            }
                        }
                    }
                    if (terminal == null) {
                        App.POSInfo(string.Format("{0} {1} ", Language.Get("NOFOUNDTHETERMINAL", "NO FOUND THE TERMINAL"), usedTable.TerminalNumber));
                        _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                        return;
                    }

                    // A dining or pending table becomes pending if it still has orders, and
                    // otherwise is set to 0. Every other status is set to 5.
                    if (usedTable.TableStatus == TableStaus.Dining_A || usedTable.TableStatus == TableStaus.Dining_UnUsed || usedTable.TableStatus == TableStaus.Pend) {
                        if (usedTable.SalesOrderIDs.Count > 0) {
                            usedTable.TableStausID = (int)TableStaus.Pend;
                        }
                        else {
                            usedTable.TableStausID = 0;
                        }
                    }
                    else {
                        usedTable.TableStausID = 5;
                    }

                    App.AppPos.SaveTableStatus(table, usedTable.TableStatus, usedTable.SalesOrderID);

                    // Clears the lock on each order of the table. It does this on the owning
                    // terminal and, when the console terminal can be reached, on the console too.
                    for (int i = 0; i < usedTable.SalesOrderIDs.Count; i++) {
                        new SalesOrder().SetLockStatus(usedTable.SalesOrderIDs[i], 0, usedTable.TerminalNumber);
                        if (App.ConsoleTerminal.Connectable) new SalesOrder().SetLockStatus(usedTable.SalesOrderIDs[i], 0, App.ConsoleTerminal.TerminalNumber);
                    }
                }

                _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                // Closes the panel whether or not the user confirmed the change.
                DialogResult = DialogResult.Cancel;
            }
            catch { }
        }

        //添加/取消 钱箱
        private void AddOrDeleteCashDrawer() {
            // Removing a drawer always asks for confirmation, because checkout is not possible
            // without one. Adding a drawer asks only when another terminal is already the take-out
            // terminal.
            if (App.LocalTerminal.FlagCashDrawer) {
                if (!App.POSConfirm(Language.Get("YouWillNotBeAbleToCheckOutOrdersIfYouRemoveTheCashDrawer", "You will not be able to CheckOut orders if you remove the cash drawer. Do you want to continue?"))) {
                    return;
                }
            }
            else {
                Terminal trm = App.MultipleEngine.GetTakeOutTerminal();
                if (trm != null && trm.TerminalNumber != App.LocalTerminal.TerminalNumber) {
                    if (!App.POSConfirm(string.Format(Language.Get("ACashDrawerIsCurrentlyAttachedTo", "A cash drawer is currently attached to {0}. Do you really want to add a cash drawer to this {1}? "), trm.TerminalNumber, App.LocalTerminal.TerminalNumber))) {
                        return;
                    }
                }
            }

            // Flips the flag, saves the terminal, then redraws the grid so the add/delete caption
            // and the open/close availability follow the new state.
            App.LocalTerminal.FlagCashDrawer = !App.LocalTerminal.FlagCashDrawer;
            App.LocalTerminal.Update();
            ShowFunc();
        }

        private void btnPayOut_Click() {
            try {
                // Without PayOutAlwaysUsePassword set, the prompt appears only if the current user
                // lacks the permission. Otherwise an authorising user is always requested.
                if (!AppConfiguration.GetValue("PayOutAlwaysUsePassword", false)) {
                    if (!CheckPermission("Pay Out")) return;
                }
                else {
                    _Obj.ManageUser = FrmOperationAuth.GetUser("Pay Out");
                    if (_Obj.ManageUser == null) {
                        return;
                    }
                }

                // Needs a checkout printer and a reachable console terminal before it does
                // anything else. If either is missing, it restores the stay value and stops.
                _Obj.ExitFloorPlanStayDateTime = -1;
                PrinterMapping printer = App.GetCheckOutPrinter();
                if (printer == null) {
                    _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                    return;
                }
                SqlServer sqlDb = new SqlServer();

                if (App.ConsoleTerminal == null || !App.ConsoleTerminal.Connectable) {
                    App.POSInfo(Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                    _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                    return;
                }
                sqlDb.Connection = BELVANIA.ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "OpenCashDrawer");
                if (sqlDb.Connection != null) {
                    // Records the drawer opening against the authorising user, with drawer 1 and
                    // settlement 0. If the insert fails, the error is shown and the drawer is not
                    // opened. If no connection is obtained, no row is written.
                    sqlDb.CmdText = "Insert into [CashDrawerAccess] (CashDrawerID,UserID,OpenDateTime,SettlementID,FlagBeDeleted) values(@CashDrawerID,@UserID,@OpenDateTime,@SettlementID,@FlagBeDeleted)";
                    sqlDb.Param("@CashDrawerID", 1);
                    sqlDb.Param("@UserID", _Obj.ManageUser.Id);
                    sqlDb.Param("@OpenDateTime", DateTime.Now);
                    sqlDb.Param("@SettlementID", 0);
                    sqlDb.Param("@FlagBeDeleted", false);
                    if (sqlDb.Execute() == -1) {
                        BELVANIA.ConnectionPool.ConnectionPool.Close(sqlDb.Connection);
                        App.POSInfo(sqlDb.Error);
                        _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                        return;
                    }
                    BELVANIA.ConnectionPool.ConnectionPool.Close(sqlDb.Connection);
                }

                // Opens the drawer through the print engine, which is given a newly created sales
                // order and the checkout printer.
                SalesOrder so = new SalesOrder().NewSalesOrder("00000000000000");
                App.PrintEnginee.OpenCashdrawer(so, printer);

                // After the drawer opens, the cash-in/cash-out dialog is shown for the same
                // authorising user.
                CashInCashOut cashinout = new CashInCashOut(_Obj.ManageUser);
                if (cashinout.ShowDialog() == DialogResult.OK) {

                }
                cashinout.Dispose();
            }
            catch (Exception ex) {
                App.POSInfo(ex.Message + " " + ex.InnerException);
            }
            _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        //转台
        private void btnMoveTable_Click() {
            try {
                // Permission is asked only when move mode is not already on. The panel then resets
                // the current table's background image, clears the selection and turns move mode
                // on. It returns OK so the owner can let the user pick the source table.
                if (!_Obj.intelliObject.IsMoveTable) {
                    if (!CheckPermission("Move Table")) {
                        return;
                    }
                }

                _Obj.ExitFloorPlanStayDateTime = -1;
                _Obj.ShowPrinterError(Language.Get("ChooseaTableToMoveFrom", "Choose a Table to move from"));
                _Obj.intelliObject.SetTableBackgroundImageByTable(_Obj.intelliObject.CurrentSelectTable);//还原桌台颜色
                _Obj.intelliObject.CurrentSelectTable = null;
                _Obj.intelliObject.IsMoveTable = true;
                DialogResult = DialogResult.OK;
            }
            catch { }
        }

        //并台
        private void btnMerge_Click() {
            try {
                // Same flow as moving a table, but it sets the merge mode.
                if (!_Obj.intelliObject.IsMergeTable) {
                    if (!CheckPermission("Merge Table")) {
                        return;
                    }
                }

                _Obj.ExitFloorPlanStayDateTime = -1;
                _Obj.ShowPrinterError(Language.Get("ChooseaTableToMergeFrom", "Choose a Table to Merge from"));
                _Obj.intelliObject.SetTableBackgroundImageByTable(_Obj.intelliObject.CurrentSelectTable);//还原桌台颜色
                _Obj.intelliObject.CurrentSelectTable = null;
                _Obj.intelliObject.IsMergeTable = true;
                DialogResult = DialogResult.OK;
            }
            catch { }
        }

        //沽清设置
        private void btnSoldOut_Click() {
            if (!CheckPermission("Sold Out")) return;

            _Obj.ExitFloorPlanStayDateTime = -1;
            // Clears the owner's table selection before the sold-out dialog opens.
            if (_Obj.intelliObject != null) {
                _Obj.intelliObject.CurrentSelectTable = null;
            }
            FrmSetSoldOut frmSetSoldout = new FrmSetSoldOut();
            frmSetSoldout.ShowDialog();
            _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        private void btnBingBack_Click() {
            if (!CheckPermission("ReOpen Check")) return;
            try {
                _Obj.ExitFloorPlanStayDateTime = -1;
                FrmRecently f = new FrmRecently(_Obj);
                f.ShowDialog();
                f.Dispose();
                _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
            }
            catch { }
        }

        private void btnCleanTraining_Click() {
            if (!CheckPermission("Clean Training")) return;

            _Obj.ExitFloorPlanStayDateTime = -1;
            // Runs the training-data stored procedure on every IC terminal number. Successful
            // terminals are collected in res and failures, with their error text, in res1.
            List<string> terminals = App.POS.GetTerminalNumbers((int)ComponentType.IC);

            string res = string.Empty;
            string res1 = string.Empty;
            SqlServer sqlDb = new SqlServer();
            foreach (string number in terminals) {
                sqlDb.Connection = BELVANIA.ConnectionPool.ConnectionPool.Get(number, "CleanTraining");
                if (sqlDb.Connection != null) {
                    sqlDb.CmdText = "spSetup_DeleteTrainingData";
                    if (sqlDb.Execute() >= 0) {
                        res += number + " ";
                    }
                    else {
                        res1 += string.Format("{0} {1} ! {2}:{3}\r\n", number, Language.Get("Clean failed", "Clean failed"), Language.Get("ERROR", "ERROR"), sqlDb.Error);
                    }
                    BELVANIA.ConnectionPool.ConnectionPool.Close(sqlDb.Connection);
                }
                else {
                    res1 += string.Format("{0} {1} ! {2}:{3} {0}\r\n", number, Language.Get("Clean failed", "Clean failed"), Language.Get("ERROR", "ERROR"), Language.Get("CannotConnectTo", "Cannot connect to"));
                }
            }

            // The console terminal and any remote terminal missing from the IC list are reported
            // as failed to connect.
            if (!terminals.Contains(App.ConsoleTerminal.TerminalNumber)) {
                res1 += string.Format("{0} {1} ! {2}:{3} {0}\r\n", App.ConsoleTerminal.TerminalNumber, Language.Get("Clean failed", "Clean failed"), Language.Get("ERROR", "ERROR"), Language.Get("CannotConnectTo", "Cannot connect to"));
            }
            foreach (Terminal term in App.RemoteTerminals) {
                if (!terminals.Contains(term.TerminalNumber)) {
                    res1 += string.Format("{0} {1} ! {2}:{3} {0}\r\n", term.TerminalNumber, Language.Get("Clean failed", "Clean failed"), Language.Get("ERROR", "ERROR"), Language.Get("CannotConnectTo", "Cannot connect to"));
                }
            }

            string message = string.Empty;
            // Each part is added only when it holds text. For example, a single success on
            // terminal "01" gives res = "01 " and the message "01  Clean successfully!".
            if (res.Length > 1) {
                message += res + Language.Get("CleanSuccessfully", " Clean successfully!");
            }
            if (res1.Length > 1) {
                message += "\r\n" + res1;
            }
            if (message.Length > 1) {
                App.POSInfo(message);
            }

            _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        private void btnCleanTable_Click() {
            if (!CheckPermission("Clean Table")) return;

            _Obj.ExitFloorPlanStayDateTime = -1;

            string message = string.Empty;
            SqlServer sqlDb = new SqlServer();
            // Uses the pool's default connection and the same stored procedure as above. If no
            // connection is available, the message stays empty and nothing is shown.
            sqlDb.Connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (sqlDb.Connection != null) {
                sqlDb.CmdText = "spSetup_DeleteTrainingData";

                if (sqlDb.Execute() >= 0) {
                    message += Language.Get("CleanSuccessfully", " Clean successfully!");
                }
                else {
                    message += Language.Get("Clean failed", "Clean failed");
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(sqlDb.Connection);
            }

            if (message.Length > 1) {
                App.POSInfo(message);
            }

            _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        private void btnModifyClockTime_Click() {
            if (!CheckPermission("Modify ClockTime")) return;

            _Obj.ExitFloorPlanStayDateTime = -1;
            ModifyClock clock = new ModifyClock();
            clock.ShowDialog();
            clock.Dispose();
            _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        private void btnCancelledOrder_Click() {
            if (!CheckPermission("Undo CancelOrder")) return;

            try {
                _Obj.ExitFloorPlanStayDateTime = -1;
                FrmCancelled f = new FrmCancelled(_Obj);
                f.ShowDialog();
                f.Dispose();
                _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
            }
            catch { }
        }

        //已结账订单的恢复
        private void btnUnCheck_Click() {
            if (!CheckPermission("UnCheck")) return;

            try {
                _Obj.ExitFloorPlanStayDateTime = -1;
                FrmUnCheck f = new FrmUnCheck(_Obj);
                f.ShowDialog();
                f.Dispose();
                _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                // In order styles 8, 88 and 89, the panel closes after the dialog if an order is
                // now being handled.
                if (App.OrderStyle == 8 || App.OrderStyle == 88 || App.OrderStyle == 89) {
                    if (App.CurrentHandleSalesOrder != null) {
                        DialogResult = DialogResult.Cancel;
                    }
                }
            }
            catch { }
        }

        //刷新商品
        private void btnReload_Click() {
            if (!CheckPermission("Refresh Menu")) return;

            _Obj.ExitFloorPlanStayDateTime = -1;
            // Clears the cache and deletes the cache file before reloading language and settings,
            // so the reload does not read the old cached data.
            Cache.Clear();
            string fileName = Application.StartupPath+"\\Configuration.Cache.Dll";
            if (File.Exists(fileName)) {
                File.Delete(fileName);
            }
            Language.Refresh();
            App.InitSetting();
            App.POSInfo(Language.Get("ReloadSuccessfully", "Reload successfully."));
            _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        //菜品出菜布局
        private void btnOrderLayout_Click() {
            if (!CheckPermission("模式转换")) return;

            _Obj.ExitFloorPlanStayDateTime = -1;
            BELVANIA.ValnoLor.Control_Button.FrmOrderLayout f = new BELVANIA.ValnoLor.Control_Button.FrmOrderLayout();
            f.ShowDialog();
            f.Dispose();
            _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        private void btnCustomer_Click() {
            if (!CheckPermission("Customer")) return;
            _Obj.ExitFloorPlanStayDateTime = -1;
            // The customer list is opened for the user that CheckPermission left in ManageUser.
            FrmCustomerList f = new FrmCustomerList(_Obj.ManageUser);
            f.ShowDialog();
            f.Dispose();
            _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        private bool CheckPermission(string PermissionName) {
            // When the current user lacks the permission, a user who has it is requested and
            // stored in the owner's ManageUser. When the current user already has it, the result
            // depends only on what ManageUser already holds. A null ManageUser is reset to the
            // current user and the check fails.
            if (!App.HasPermission(PermissionName, BELVANIA.Business.PermissionType.User)) {
                _Obj.ManageUser = FrmOperationAuth.GetUser(PermissionName);
            }
            if (_Obj.ManageUser == null) {
                _Obj.ManageUser = App.CurrentUser;
                return false;
            }
            return true;
        }

        //礼品卡管理
        private void btnGiftCardMgt_Click() {
            // After a successful CheckPermission, ManageUser is not null, and the gift-card dialog
            // is opened for that user.
            if (!CheckPermission("GiftCardMgt")) return;

            if (_Obj.ManageUser == null) {
                _Obj.ManageUser = FrmOperationAuth.GetUser("GiftCardMgt");
                if (_Obj.ManageUser == null) {
                    return;
                }
            }
            _Obj.ExitFloorPlanStayDateTime = -1;
            GiftCardMgt giftcard = new GiftCardMgt(_Obj.ManageUser);
            giftcard.ShowDialog();
            giftcard.Dispose();
            _Obj.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        private void btnService_Click() {
            BELVANIA.QualityOfService.FrmQualityOfServiceMgt f = new BELVANIA.QualityOfService.FrmQualityOfServiceMgt();
            f.ShowDialog();
            f.Dispose();
        }

        private void btnServer_Click() {
            Servers s = new Servers();
            s.ShowDialog();
            s.Dispose();
        }

        private void btnRegister_Click() {
            BELVANIA.Register.FrmRegister r = new BELVANIA.Register.FrmRegister();
            r.ShowDialog();
            r.Dispose();
        }

        //查询桌台
        private void btnSearch_Click() {
            try {
                // Same flow as moving a table, but it sets the search mode and checks the
                // check-management permission.
                if (!_Obj.intelliObject.IsSearch) {
                    if (!CheckPermission("Check Management")) {
                        return;
                    }
                }

                _Obj.ExitFloorPlanStayDateTime = -1;
                _Obj.ShowPrinterError(Language.Get("ChooseaTableToSearch", "Choose a Table to Search"));
                _Obj.intelliObject.SetTableBackgroundImageByTable(_Obj.intelliObject.CurrentSelectTable);//还原桌台颜色
                _Obj.intelliObject.CurrentSelectTable = null;
                _Obj.intelliObject.IsSearch = true;
                DialogResult = DialogResult.OK;
            }
            catch { }
        }

        private void btnParty_Click() {
            FrmPartyList f = new FrmPartyList();
            f.ShowDialog();
        }

        private void btnSms_Click() {
            BELVANIA.Customers.frmSms f = new BELVANIA.Customers.frmSms();
            f.ShowDialog();
        }

        /// <summary>
        /// Designer layout. The title label and close button are at the top, the menu group box
        /// stretches horizontally, and the function group box stretches in both directions.
        /// InitMenu and ShowFunc fill the two group boxes at run time.
        /// </summary>
        private void InitializeComponent() {
            this.gbMenu = new System.Windows.Forms.GroupBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbFunction = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // gbMenu
            // 
            this.gbMenu.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gbMenu.BackColor = System.Drawing.Color.Transparent;
            this.gbMenu.Location = new System.Drawing.Point(12, 90);
            this.gbMenu.Name = "gbMenu";
            this.gbMenu.Size = new System.Drawing.Size(554, 217);
            this.gbMenu.TabIndex = 0;
            this.gbMenu.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClose.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Location = new System.Drawing.Point(468, 17);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(98, 68);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // gbFunction
            // 
            this.gbFunction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbFunction.BackColor = System.Drawing.Color.Transparent;
            this.gbFunction.Location = new System.Drawing.Point(12, 330);
            this.gbFunction.Name = "gbFunction";
            this.gbFunction.Size = new System.Drawing.Size(554, 169);
            this.gbFunction.TabIndex = 1;
            this.gbFunction.TabStop = false;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(14, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(430, 68);
            this.label2.TabIndex = 2;
            this.label2.Text = "Management Functions";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ManagePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(578, 512);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.gbFunction);
            this.Controls.Add(this.gbMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ManagePanel";
            this.ShowInTaskbar = false;
            this.Text = "ManagePanel";
            this.Load += new System.EventHandler(this.ManagePanel_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Disposes the designer component container when present, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
