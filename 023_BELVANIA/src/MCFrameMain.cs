/*
 * Sets up the console. The constructor lays out the window, calls App.EnterMC, registers the
 * connection key, builds the menu, applies Language.Set, and shows the company, store and user in
 * the status bar. On closing it logs the logout and calls App.ExitMC. Each menu entry either shows
 * a modal dialog or calls Open with a static MCFrame slot passed by ref and a factory. The slot
 * therefore keeps its instance between clicks. Open embeds the form as a borderless child that
 * fills pnlContent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.Forms;
using BELVANIA.Reservation;
using BELVANIA.XPExplorerBar;

namespace BELVANIA
{
    /// <summary>
    /// The console's main window: a side bar with one group per menu (TopMenuName_*) holding its entries
    /// (Menu_*), and the work area where each entry opens its sub-form into its MCFrame.mcSubForm_* slot
    /// (one instance per slot, brought back to the front when opened again).
    /// </summary>
    public class MCFrameMain : Form
    {
        private readonly Panel pnlMenu = new Panel();
        private readonly Panel pnlContent = new Panel();
        private readonly StatusStrip statusStrip = new StatusStrip();
        private readonly ToolStripStatusLabel lblStatus = new ToolStripStatusLabel();

        public MCFrameMain()
        {
            InitializeComponent();
            // EnterMC here is paired with ExitMC in the FormClosed handler.
            App.EnterMC();
            // The reservation settings read through the pool key "C1", which the console registers here.
            ConnectionPool.ConnectionPool.Add("C1", DatabaseHelper.GetDatabaseConnectionString());
            BuildMenu();
            Language.Set(this);
            // Each missing company, store or user shows as an empty part; for example, no store
            // gives the company name, four spaces, then the employee number.
            lblStatus.Text = string.Format("{0}  {1}  {2}", App.CurrentCompany == null ? string.Empty : App.CurrentCompany.Name,
                App.CurrentStore == null ? string.Empty : App.CurrentStore.StoreName,
                App.CurrentUser == null ? string.Empty : App.CurrentUser.EmployeeNumber);
            // The logout line is written only when a user is set; ExitMC runs either way.
            this.FormClosed += delegate
            {
                if (App.CurrentUser != null) Utility.WriteLog("User(Employee Id: " + App.CurrentUser.EmployeeNumber + ") logout.", "MC");
                App.ExitMC();
            };
        }

        /// <summary>
        /// Docking is applied from the last control added back to the first. So the status strip
        /// takes the bottom first, the menu panel then takes the left, and pnlContent, added first,
        /// fills what is left.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "MCFrameMain";
            this.Text = App.AppName;
            // maximized it takes the screen's working area; without a window manager (Xvfb) the state alone does nothing
            this.StartPosition = FormStartPosition.Manual;
            this.Bounds = Screen.PrimaryScreen.WorkingArea;
            this.WindowState = FormWindowState.Maximized;
            pnlMenu.Name = "pnlMenu";
            pnlMenu.Dock = DockStyle.Left;
            pnlMenu.Width = 200;
            pnlMenu.AutoScroll = true;
            pnlMenu.BackColor = Color.LightSteelBlue;
            pnlContent.Name = "pnlContent";
            pnlContent.Dock = DockStyle.Fill;
            statusStrip.Name = "statusStrip";
            statusStrip.Items.Add(lblStatus);
            this.Controls.Add(pnlContent);
            this.Controls.Add(pnlMenu);
            this.Controls.Add(statusStrip);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Top-docked groups stack in reverse order of adding, so Product shows at the top of the
        /// bar and About at the bottom.
        /// </summary>
        private void BuildMenu()
        {
            // Groups are docked to the top, so they are added last first.
            Expando about = AddGroup(Language.Get("TopMenuName_About", "About"));
            about.AddItem(Language.Get("Menu_About", "About"), delegate { ShowAbout(); });

            Expando application = AddGroup(Language.Get("TopMenuName_Application", "Application"));
            // Synchronization and Terminal open as modal dialogs owned by this window. They get a
            // new instance each time and no slot.
            application.AddItem(Language.Get("Menu_Synchronization", "Synchronization"), delegate { new frmSynchronization(false).ShowDialog(this); });
            // Closing the window also raises the FormClosed handler that logs out and calls
            // ExitMC.
            application.AddItem(Language.Get("Menu_Exit", "Exit"), delegate { Close(); });

            Expando report = AddGroup(Language.Get("TopMenuName_Report", "Report"));
            report.AddItem(Language.Get("Menu_Report", "Report"), delegate { Open(ref MCFrame.mcSubForm_Report_List, () => new mcSubFormReport()); });

            Expando terminal = AddGroup(Language.Get("TopMenuName_Terminal", "Terminal"));
            terminal.AddItem(Language.Get("Menu_Terminal", "Terminal"), delegate { new frmTerminalDetail().ShowDialog(this); });

            Expando user = AddGroup(Language.Get("TopMenuName_User", "User"));
            user.AddItem(Language.Get("Menu_User", "User"), delegate { Open(ref MCFrame.mcSubForm_User_User, () => new mcSubFormUser()); });
            user.AddItem(Language.Get("Menu_Role", "Role"), delegate { Open(ref MCFrame.mcSubForm_User_Role, () => new mcSubFormRole()); });

            Expando sales = AddGroup(Language.Get("TopMenuName_Sales", "Sales"));
            sales.AddItem(Language.Get("Menu_Taxation", "Taxation"), delegate { Open(ref MCFrame.mcSubForm_Sale_Tax, () => new mcSubFormTax()); });
            sales.AddItem(Language.Get("Menu_Discount", "Discount"), delegate { Open(ref MCFrame.mcSubForm_Sale_Discount, () => new mcSubFormDiscount()); });
            sales.AddItem(Language.Get("Menu_Promotion", "Promotion"), delegate { Open(ref MCFrame.mcSubForm_Sale_Promotion, () => new mcSubFormPromotion()); });

            Expando configuration = AddGroup(Language.Get("TopMenuName_Configuration", "Configuration"));
            configuration.AddItem(Language.Get("Menu_Store", "Store"), delegate { Open(ref MCFrame.mcSubForm_Configuration_StoreTable, () => new mcSubFormTable()); });
            configuration.AddItem(Language.Get("Menu_Setting", "Setting"), delegate { Open(ref MCFrame.mcSubForm_Reservation_Setting, () => new FormReservationSettings()); });
            configuration.AddItem(Language.Get("Menu_ShowToolbox", "Floor Plan"), delegate { Open(ref MCFrame.mcSubForm_FloorPlan_Decorate, () => new frmFloorPlan()); });

            Expando product = AddGroup(Language.Get("TopMenuName_Product", "Product"));
            product.AddItem(Language.Get("Menu_Product", "Product"), delegate { Open(ref MCFrame.mcSubForm_Product_Product, () => new mcSubFormProduct()); });
            product.AddItem(Language.Get("Menu_Category", "Category"), delegate { Open(ref MCFrame.mcSubForm_Product_ProductCategory, () => new mcSubFormCategory()); });
            product.AddItem(Language.Get("Menu_ModifierGroup", "Modifier Group"), delegate { Open(ref MCFrame.mcSubForm_Product_ModifierGroup, () => new mcSubFormModifierGroup2()); });
        }

        private Expando AddGroup(string text)
        {
            // Each group is docked to the top of the scrolling menu panel and returned so its
            // entries can be added.
            Expando group = new Expando();
            group.Text = text;
            group.Dock = DockStyle.Top;
            pnlMenu.Controls.Add(group);
            return group;
        }

        /// <summary>
        /// Shows the slot's form in the work area, creating it when the slot is empty or its form was closed.
        /// </summary>
        private void Open(ref Form slot, Func<Form> create)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // A form the user closed is disposed and is built again. A live one is reused, so
                // it keeps its state between visits.
                if (slot == null || slot.IsDisposed)
                {
                    slot = create();
                    // A Form must stop being top-level before it can be added to a panel's
                    // controls; Add would throw otherwise.
                    slot.TopLevel = false;
                    slot.FormBorderStyle = FormBorderStyle.None;
                    slot.WindowState = FormWindowState.Normal;
                    slot.Dock = DockStyle.Fill;
                    pnlContent.Controls.Add(slot);
                }
                slot.Show();
                // BringToFront raises it above the other sub-forms already docked in the work
                // area.
                slot.BringToFront();
                // The window title follows the sub-form shown.
                this.Text = App.AppName + " - " + slot.Text;
            }
            catch (Exception ex)
            {
                // Errors from creating or showing the form are logged under "MC.Open" and shown to
                // the user. The slot may already hold a form created before the failure.
                Utility.WriteLog(ex.ToString(), "MC.Open");
                App.Info(ex.Message);
            }
            finally
            {
                // The cursor is reset even when opening failed.
                Cursor = Cursors.Default;
            }
        }

        private void ShowAbout()
        {
            // The version comes from Application.ProductVersion; a missing company or store leaves
            // its line empty.
            MessageBox.Show(string.Format("{0} {1}\r\n{2}\r\n{3}", App.AppName, Application.ProductVersion,
                App.CurrentCompany == null ? string.Empty : App.CurrentCompany.Name,
                App.CurrentStore == null ? string.Empty : App.CurrentStore.StoreName),
                Language.Get("Menu_About", "About"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
