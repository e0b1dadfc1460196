/*
 * Runs the full-screen order-entry screen for one table's sales order. Load sets the width style,
 * builds the function buttons from a fixed spec filtered by permissions, lays out blank slots for
 * categories, subcategories and products, and fills the detail grid from the order. Button clicks
 * change the order held in _CurrentSalesOrder and the line held in
 * App.POS.CurrentSelectedOrderDetailItem, then redraw through ShowOrder or ShowItem. Those redraws
 * rebuild per-product and per-category counts, and ShowQty writes them onto the buttons before
 * refreshing which menu buttons are enabled. One on-screen keyboard is shared by quantity, price,
 * weight, head count and product search, and its KeySource tells the OK and text handlers which
 * one to apply. An 800 ms timer polls for a QR customer, hides the secondary menu 15 seconds after
 * the last menu click, and calls SwipeColor on the selected buttons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA
{
    public partial class POSFormFull : Form
    {
        /// <summary>
        /// Placeholder shown in tPriority when the order has no note. tPriority_Click blanks it
        /// before editing, and tPriority_LostFocus puts it back whenever the trimmed box text is
        /// empty. The comparison is exact, so changing this string changes what counts as "no
        /// note".
        /// </summary>
        private string PriorityHitText = "添加整单备注说明";

        /// <summary>
        /// Only "Top", compared ignoring case, puts the function bar above the panels; any other
        /// value puts it under pnlDetail. GetMenuLogo reads the same value to choose the arrow
        /// direction, so both places must agree.
        /// </summary>
        private String MenuPostion = "Bottom";
        /// <summary>
        /// Cap for secondary-row menu buttons in ShowMenu. The even share is replaced by this value
        /// only when it exceeds MenuWidth + 50. For example, 4 buttons on a 1013-pixel panel give
        /// 253, which is over 200, so each button becomes 150 wide.
        /// </summary>
        private int MenuWidth = 150;
        /// <summary>
        /// Nominal slot width used to count grid columns: a panel width divided by BtnWidth +
        /// space. A 398-pixel category panel gives 398 / 123 = 3 columns. ShowMenu declares a local
        /// variable with the same name that hides this field.
        /// </summary>
        private int BtnWidth = 120;
        /// <summary>
        /// Nominal row pitch for category slots. Page buttons are two thirds of it (70 * 2 / 3 =
        /// 46), and slots are drawn space pixels shorter (67).
        /// </summary>
        private int BtnHeight = 70;
        /// <summary>
        /// Category rows above this count are cut off. The remainder is reached through the "&lt;"
        /// and "&gt;" page buttons that InitOrderLayout then adds.
        /// </summary>
        private int CateRowMaxCount = 3;
        /// <summary>
        /// Width of the subcategory column. When that column is shown, the same amount is taken off
        /// the product and category group boxes.
        /// </summary>
        private int Cate2BtnWidth = 90;
        /// <summary>
        /// Number of subcategory slots stacked in the column; their height is derived from the
        /// panel height in InitOrderLayout.
        /// </summary>
        private int Cate2BtnRowCount = 10;
        /// <summary>
        /// Pixel gap between grid buttons and around the group boxes.
        /// </summary>
        private int space = 3;

        /// <summary>
        /// Every function button that survived initFuncMenu, in spec order. ShowMenu splits this
        /// list across the two panels, the status methods enable or disable entries by Name, and
        /// timer_Tick looks up the "other" entry here.
        /// </summary>
        private List<Button> MenuBtns = new List<Button>();

        /// <summary>
        /// The slots and menu button currently highlighted. A new click calls DefaultColor on the
        /// previous slot, timer_Tick calls SwipeColor on each non-null slot, and
        /// SetMenuStatusForItem resets and forgets the menu button.
        /// </summary>
        private Forms.Controls.UserControlObj CurrentCategoryButton = null;
        private Forms.Controls.UserControlObj CurrentCategory2Button = null;
        private Forms.Controls.UserControlObj CurrentProductButton = null;
        private Button CurrentMenuButton = null;
        /// <summary>
        /// The order being edited. It is passed by ref to OrderProduct, so those calls may replace
        /// the reference. DeleteOrder sets it to null after a cancel.
        /// </summary>
        private SalesOrder _CurrentSalesOrder = null;

        /// <summary>
        /// Single keyboard instance placed inside pnlKeyBoard in Load. Each opener sets KeySource
        /// and KeyBoardType first, because the OK and text handlers branch on KeySource.
        /// </summary>
        private BELVANIA.Forms.FromKeyBoard keyboard = new BELVANIA.Forms.FromKeyBoard();

        /// <summary>
        /// Table label text as it was before any customer name was appended. Customer and
        /// CustomerQR build "title[name]" from this cached value, so choosing customers repeatedly
        /// does not stack brackets.
        /// </summary>
        private string TableTitle = string.Empty;

        /// <summary>
        /// The ref argument is copied into the field. Later reassignment of _CurrentSalesOrder
        /// inside the form does not change the caller's variable.
        /// </summary>
        public POSFormFull(ref SalesOrder CurrentSalesOrder)
        {
            _CurrentSalesOrder = CurrentSalesOrder;

            InitializeComponent();

            // The timer is created by its field initializer before this body runs. Enabling it
            // here means ticks can start as soon as the message loop runs, before Load has
            // finished.
            timer.Interval = 800;
            timer.Enabled = true;
            timer.Tick += new EventHandler(timer_Tick);


            // LostFocus is wired in code rather than in the designer file. It restores the
            // placeholder after the note box loses focus.
            this.tPriority.LostFocus += new EventHandler(tPriority_LostFocus);


            // Wrapping on the product column lets the modifier and option text, which
            // GetModifierAndOption prefixes with a line break, show as extra lines inside the
            // 50-pixel rows.
            this.dgv_detail.Columns[1].CellTemplate.Style.WrapMode = DataGridViewTriState.True;

            this.dgv_detail.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;

            // The SelectionChanged handler is empty. Selection is tracked through CellClick and
            // SelectLastItem instead.
            this.dgv_detail.SelectionChanged += new EventHandler(dgv_detail_SelectionChanged);


        }

        #region 页面加載

        /// <summary>
        /// Call order matters here. SetWidth must size pnlOrder before InitOrderLayout measures it;
        /// ShowCategory fills the slots InitOrderLayout creates; and ShowOrder runs last because it
        /// ends in SetMenuStatusForItem, which needs MenuBtns filled. HasOrderRole is read once
        /// here, so a permission change needs the form reopened.
        /// </summary>
        private void POSFormFull_Load(object sender, EventArgs e)
        {
            SetWidth();
            HasOrderRole = App.HasPermission("Order Product", PermissionType.Execute);
            lblTableTitle.Text = "台号：" + App.CurrentTable.Name;

            // Resets the note box to the placeholder; initSalesOrder then replaces it when the
            // order already has a note.
            tPriority.Text = PriorityHitText;

            initFuncMenu();
            ShowMenu();

            InitOrderLayout();
            ShowCategory();

            initSalesOrder();

            ShowOrder();


            // The keyboard panel starts hidden at 718x318. Each opener (menu key, price, weight,
            // quantity, head count) moves it before showing it.
            pnlKeyBoard.Visible = false;
            pnlKeyBoard.Size = new Size(718, 318);
            pnlKeyBoard.Controls.Add(keyboard);
            keyboard.TextChanged += new EventHandler(keyboard_TextChanged);
            keyboard.CloseClick += new EventHandler(keyboard_CloseClick);
            keyboard.OKClick += new EventHandler(keyboard_OKClick);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            timer.Enabled = false;
            timer.Stop();
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region 菜單

        /// <summary>
        /// Builds MenuBtns from a fixed spec. Each entry has the form "name=caption,Enabled=flag;".
        /// Splitting on ';', CR and LF gives one entry, for example
        /// "gift=&lt;caption&gt;,Enabled=1". Splitting that on ',' and then on '=' gives pairs: an
        /// "Enabled" pair sets the flag, true only for "1", and any other two-part pair sets Name
        /// and caption, with the last one winning. Disabled entries are skipped, then seven names
        /// are gated by a permission. The rest become dark-blue buttons wired to btnMenu_Click.
        /// </summary>
        private void initFuncMenu()
        {
            // In the top layout the bar sits at y 7 and the secondary bar at y 77, with both
            // detail and order panels moved down to 80. Otherwise pnlFunc goes 3 pixels under
            // pnlDetail (6 + 513 + 3 = 522 with the designer sizes) and pnlFuncOther sits just
            // above it at 522 - 70 = 452, covering the lower part of the panels while it is shown.
            if (MenuPostion.Equals("Top", StringComparison.CurrentCultureIgnoreCase))
            {
                pnlFunc.Location = new Point(7, 7);
                pnlFuncOther.Location = new Point(7, 77);
                pnlFuncOther.Visible = false;
                pnlDetail.Top = 80;
                pnlOrder.Top = 80;
            }
            else
            {
                pnlFunc.Location = new Point(7, pnlDetail.Top + pnlDetail.Height + 3);
                pnlFuncOther.Location = new Point(7, pnlFunc.Top - pnlFuncOther.Height);
                pnlFuncOther.Visible = false;
            }

            StringBuilder sbMenus = new StringBuilder();
            sbMenus.AppendLine("printlist=印查询单,Enabled=1;");
            sbMenus.AppendLine("itemdiscount=单品打折,Enabled=1;");
            sbMenus.AppendLine("orderdiscount=整单打折,Enabled=1;");
            sbMenus.AppendLine("gift=赠送,Enabled=1;");
            sbMenus.AppendLine("price=改价格,Enabled=1;");
            sbMenus.AppendLine("deleteorder=整单删除,Enabled=1;");
            sbMenus.AppendLine("marksend=标记送厨,Enabled=1;");
            sbMenus.AppendLine("moveitem=菜品分桌,Enabled=1;");
            sbMenus.AppendLine("customer=会员,Enabled=1;");
            sbMenus.AppendLine("other=其他,Enabled=1;");
            sbMenus.AppendLine("deleteitem=退菜,Enabled=1;");
            sbMenus.AppendLine("option=做法说明,Enabled=1;");
            sbMenus.AppendLine("weight=重量确认,Enabled=1;");
            sbMenus.AppendLine("qty=改数量,Enabled=1;");
            sbMenus.AppendLine("send=送厨,Enabled=1;");
            sbMenus.AppendLine("keyboard=键盘,Enabled=1;");
            sbMenus.AppendLine("openproduct=手写单,Enabled=1;");
            sbMenus.AppendLine("exit=退出,Enabled=1;");

            string sss = sbMenus.ToString();
            // Empty pieces from ";\r\n" sequences are dropped by RemoveEmptyEntries, so each
            // remaining string is one complete entry.
            string[] lines = sss.Split(new char[] { ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string line in lines)
            {
                string[] cols = line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (cols.Length == 0) continue;

                string fName = string.Empty;
                string fPre = string.Empty;
                bool fEnabled = true;

                foreach (string col in cols)
                {
                    string[] keys = col.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    // Pieces without exactly one '=' are ignored, so a malformed pair leaves the
                    // name, caption and flag at their defaults.
                    if (keys.Length == 2)
                    {
                        if (keys.Length == 2 && keys[0].Equals("Enabled", StringComparison.CurrentCultureIgnoreCase))
                        {
                            fEnabled = keys[1] == "1";
                        }
                        else
                        {
                            fName = keys[0];
                            fPre = keys[1];
                        }
                    }
                }

                // An entry disabled in the spec is dropped before any permission check.
                if (fEnabled == false) continue;

                // Only orderdiscount, itemdiscount, gift, weight, deleteorder, price and customer
                // depend on a permission. A button whose permission is missing is never created,
                // so later status code never sees it.
                if (fName.Equals("orderdiscount", StringComparison.CurrentCultureIgnoreCase))
                {
                    fEnabled = App.HasPermission("Discount Order", PermissionType.Execute);
                }
                else if (fName.Equals("itemdiscount", StringComparison.CurrentCultureIgnoreCase))
                {
                    fEnabled = App.HasPermission("Discount Item", PermissionType.Execute);
                }
                else if (fName.Equals("gift", StringComparison.CurrentCultureIgnoreCase))
                {
                    fEnabled = App.HasPermission("Allow Gift", PermissionType.Execute);
                }
                else if (fName.Equals("weight", StringComparison.CurrentCultureIgnoreCase))
                {
                    fEnabled = App.HasPermission("Weight", PermissionType.Execute);
                }
                else if (fName.Equals("deleteorder", StringComparison.CurrentCultureIgnoreCase))
                {
                    fEnabled = App.HasPermission("Cancel Order", PermissionType.Execute);
                }
                else if (fName.Equals("price", StringComparison.CurrentCultureIgnoreCase))
                {
                    fEnabled = App.HasPermission("Edit Price", PermissionType.Execute);
                }
                else if (fName.Equals("customer", StringComparison.CurrentCultureIgnoreCase))
                {
                    fEnabled = App.HasPermission("Customer", PermissionType.Execute);
                }

                if (fEnabled == false) continue;
                Button one = new Button();
                one.Text = fPre;
                one.Name = fName;
                one.Font = new Font(this.Font.FontFamily, 12, FontStyle.Bold);
                one.FlatStyle = FlatStyle.Standard;
                one.BackColor = Color.DarkBlue;
                one.ForeColor = Color.White;
                one.Click += new EventHandler(btnMenu_Click);

                MenuBtns.Add(one);

                // When the order already has a customer, the customer button shows that customer's
                // full name instead of its caption. Customer() updates it the same way later.
                if (fName == "customer")
                {
                    if (_CurrentSalesOrder.Customer != null)
                    {
                        one.Text = _CurrentSalesOrder.Customer.FullName;
                    }
                }
            }
        }

        /// <summary>
        /// Splits MenuBtns around the "other" toggle. Entries before "other" go to the hidden
        /// secondary panel; "other" and everything after it go to pnlFunc. With all 18 spec
        /// entries, "other" is index 9, so the secondary panel gets entries 0 to 8 and pnlFunc gets
        /// "other" plus entries 10 to 17. The buttons are reused objects, so calling this again
        /// only moves and resizes them.
        /// </summary>
        private void ShowMenu()
        {
            int foreButtonPOS = MenuBtns.FindIndex(d => d.Name.Equals("other", StringComparison.CurrentCultureIgnoreCase));
            int leftPos = 3;
            int BtnWidth = 0;
            List<Button> foreBtns = new List<Button>();
            List<Button> afterBtns = new List<Button>();
            // foreBtns is filled with "other" at position 0 followed by the later entries, and
            // afterBtns with the earlier ones. This order is why the sizing loop below starts at
            // index 1.
            if (foreButtonPOS > 0)
            {
                foreBtns.Insert(0, MenuBtns[foreButtonPOS]);
                for (int i = 0; i < foreButtonPOS; i++)
                {
                    afterBtns.Add(MenuBtns[i]);
                }
            }

            for (int i = foreButtonPOS + 1; i < MenuBtns.Count; i++)
            {
                foreBtns.Add(MenuBtns[i]);
            }

            // The toggle takes half of an even share and the others split the rest. With 9 buttons
            // on a 1013-pixel bar: 1013 / 9 = 112, halved to 56 for the toggle, then (1013 - 56) /
            // 8 = 119 for each of the other eight.
            int tempFonreButtonw = pnlFunc.Width / foreBtns.Count;
            tempFonreButtonw = tempFonreButtonw / 2;
            BtnWidth = (pnlFunc.Width - tempFonreButtonw) / (foreBtns.Count - 1);
            // The toggle shows an arrow from GetMenuLogo in a large font instead of its caption.
            // It is 65 high inside the 70-pixel bar.
            MenuBtns[foreButtonPOS].Size = new System.Drawing.Size(tempFonreButtonw, 65);
            MenuBtns[foreButtonPOS].Text = GetMenuLogo();
            MenuBtns[foreButtonPOS].Font = new Font(this.Font.FontFamily, 30, FontStyle.Bold);
            MenuBtns[foreButtonPOS].Location = new Point(leftPos, 3);
            leftPos += tempFonreButtonw;

            for (int i = 1; i < foreBtns.Count; i++)
            {
                foreBtns[i].Size = new Size(BtnWidth, 65);
                foreBtns[i].Location = new Point(leftPos, 3);
                leftPos += BtnWidth;
                App.DecorateButton(foreBtns[i]);
            }

            // Clearing before AddRange keeps each button in one panel only.
            pnlFunc.Controls.Clear();
            pnlFunc.Controls.AddRange(foreBtns.ToArray());


            #region 
            leftPos = 3;
            // The secondary row shares its panel width evenly. For example, 9 buttons on a
            // 1013-pixel panel gives 112, which is below the cap test of 200, so 112 is used.
            BtnWidth = pnlFuncOther.Width / afterBtns.Count;
            if (BtnWidth > MenuWidth + 50) BtnWidth = MenuWidth;

            for (int i = 0; i < afterBtns.Count; i++)
            {
                afterBtns[i].Size = new Size(BtnWidth, 65);
                afterBtns[i].Location = new Point(leftPos, 3);
                leftPos += BtnWidth;
                App.DecorateButton(afterBtns[i]);
            }

            pnlFuncOther.Controls.Clear();
            pnlFuncOther.Controls.AddRange(afterBtns.ToArray());
            #endregion
        }

        /// <summary>
        /// Recomputes which function buttons are usable. It first clears the menu-button highlight,
        /// then applies the order-level rules, then the item-level rules for the shared selected
        /// line. ShowQty calls this after every redraw, and CellClick calls it after each
        /// selection, so enabled states follow both the order and the selection.
        /// </summary>
        private void SetMenuStatusForItem()
        {
            #region 检查菜单按钮的可操作状态　
            if (CurrentMenuButton != null)
            {
                CurrentMenuButton.BackColor = Color.DarkBlue;
                CurrentMenuButton.ForeColor = Color.White;
            }

            CurrentMenuButton = null;
            SetMenuStatusForOrder();
            // With no selection, or with a selected line that is already deleted, all seven
            // item-level buttons are disabled together. Buttons not named in the switch keep their
            // current state.
            if (App.POS.CurrentSelectedOrderDetailItem == null || App.POS.CurrentSelectedOrderDetailItem.FlagBeDeleted)
            {
                foreach (Button btn in MenuBtns)
                {
                    switch (btn.Name.ToLower())
                    {
                        case "qty":
                            SetBtn(btn, false);
                            break;
                        case "itemdiscount":
                            SetBtn(btn, false);
                            break;
                        case "gift":
                            SetBtn(btn, false);
                            break;
                        case "price":
                            SetBtn(btn, false);
                            break;
                        case "deleteitem":
                            SetBtn(btn, false);
                            break;
                        case "option":
                            SetBtn(btn, false);
                            break;
                        case "weight":
                            SetBtn(btn, false);
                            break;
                    }
                }
            }
            else
            {
                foreach (Button btn in MenuBtns)
                {
                    switch (btn.Name.ToLower())
                    {
                        case "qty":
                            // Quantity is locked once the line is sent, or once a weight line has
                            // been confirmed enough times. With the config at its default of 1,
                            // one Weight confirm raises WeightRecognitionCount to 1, and 1 >= 1
                            // locks the button. A config value of 0 never locks it this way.
                            if (App.POS.CurrentSelectedOrderDetailItem.FlagSentToKitchen
                                //商品下完和送厨以后不允许改变数量//判断是否时称重菜品
                                || (App.POS.CurrentSelectedOrderDetailItem.WeightRecognitionCount >= AppConfiguration.GetValue("WeightRecognitionCount", 1)
                                //称重菜品送厨以后不允许改变数量
                                    && AppConfiguration.GetValue("WeightRecognitionCount", 1) > 0))
                            {
                                SetBtn(btn, false);
                            }
                            else
                            {
                                SetBtn(btn, true);
                            }
                            break;
                        case "itemdiscount":
                            // Modifier lines and lines whose Type equals ComboSelection cannot
                            // take an item discount. This check compares with ==, while
                            // DiscountItem tests HasFlag.
                            if (App.POS.CurrentSelectedOrderDetailItem.FlagIsModifier
                                || App.POS.CurrentSelectedOrderDetailItem.Type == ProductType.ComboSelection)
                                SetBtn(btn, false);
                            else
                                SetBtn(btn, true);
                            break;
                        case "gift":
                            if (!App.POS.CurrentSelectedOrderDetailItem.RelatedProduct.FlagAllowGift)
                                SetBtn(btn, false);
                            else
                                SetBtn(btn, true);
                            break;
                        case "price":
                            // Price editing is allowed for zero-priced lines, or for any line when
                            // the user holds the Edit Price permission.
                            if (App.POS.CurrentSelectedOrderDetailItem.UnitPrice == 0
                                || App.HasPermission("Edit Price", PermissionType.Execute))
                            {
                                SetBtn(btn, true);
                            }
                            else
                            {
                                SetBtn(btn, false);
                            }
                            break;
                        case "deleteitem":
                            SetBtn(btn, true);
                            break;
                        case "option":
                            if (App.POS.CurrentSelectedOrderDetailItem.FlagSentToKitchen)
                                SetBtn(btn, false);
                            else
                                SetBtn(btn, true);
                            break;
                        case "weight":
                            // Weight confirmation is offered only for products with type code 5
                            // that have not yet reached the configured confirmation count; all
                            // other products have it disabled.
                            if (App.POS.CurrentSelectedOrderDetailItem.RelatedProduct.ProductTypeCodeID != 5
                                    || App.POS.CurrentSelectedOrderDetailItem.WeightRecognitionCount >= AppConfiguration.GetValue("WeightRecognitionCount", 1) && AppConfiguration.GetValue("WeightRecognitionCount", 1) > 0)
                                SetBtn(btn, false);
                            else
                                SetBtn(btn, true);
                            break;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Order-level rules. Deleting or discounting the whole order needs at least one line and
        /// an unsettled order. Both send buttons need at least one unsent line. Moving items needs
        /// at least two lines. Other buttons are not touched.
        /// </summary>
        private void SetMenuStatusForOrder()
        {
            foreach (Button btn in MenuBtns)
            {
                switch (btn.Name.ToLower())
                {
                    case "deleteorder":
                        if (_CurrentSalesOrder.Items.Count > 0 && _CurrentSalesOrder.FlagOrderSettled == false)
                        {
                            SetBtn(btn, true);
                        }
                        else
                        {
                            SetBtn(btn, false);
                        }
                        break;
                    case "orderdiscount":
                        if (_CurrentSalesOrder.Items.Count > 0 && _CurrentSalesOrder.FlagOrderSettled == false)
                        {
                            SetBtn(btn, true);
                        }
                        else
                        {
                            SetBtn(btn, false);
                        }
                        break;
                    case "marksend":
                    case "send":
                        if (_CurrentSalesOrder.Items.Count > 0 && _CurrentSalesOrder.Items.Exists(d => d.FlagSentToKitchen == false))
                        {
                            SetBtn(btn, true);
                        }
                        else
                        {
                            SetBtn(btn, false);
                        }
                        break;
                    case "moveitem":
                        if (_CurrentSalesOrder.Items.Count > 1)
                        {
                            SetBtn(btn, true);
                        }
                        else
                        {
                            SetBtn(btn, false);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Enabling always restores white-on-dark-blue, which also clears a green click highlight.
        /// Disabling only changes the background to light gray and leaves the text colour as it
        /// was.
        /// </summary>
        private void SetBtn(Button btn, bool value)
        {
            btn.Enabled = value;
            if (value)
            {
                btn.ForeColor = Color.White;
                btn.BackColor = Color.DarkBlue;
            }
            else
            {
                btn.BackColor = Color.LightGray;
            }
        }

        #endregion

        #region 詳細數據加載
        /// <summary>
        /// 分類條件
        /// </summary>
        private int CategoryIndex = 0;

        /// <summary>
        /// Start of the page shown before the current one. ShowCategory computes it as
        /// CategoryIndex minus the slot count before refilling. For example, with 9 slots: after
        /// page 2 (items 9 to 17) it is 0, so "&lt;" brings back items 0 to 8.
        /// </summary>
        private int CategoryIndexFore = 0;
        /// <summary>
        /// Top-level categories, meaning those with parent id 0, that also have a category button.
        /// The main category slots page through this list.
        /// </summary>
        private List<ProductCategory> Category1s = new List<ProductCategory>();

        /// <summary>
        /// Direct children of the clicked top-level category that have a category button. The
        /// subcategory column shows these.
        /// </summary>
        private List<ProductCategory> Category2s = new List<ProductCategory>();
        /// <summary>
        /// Cursor into Category2s for the next fill. btnDownCate2_Click wraps it to 0 once the end
        /// is reached.
        /// </summary>
        private int Category2Index = 0;
        private int Category2IndexFore = 0;
        /// <summary>
        /// 售完
        /// </summary>
        private List<int> SoldOut = new List<int>();

        /// <summary>
        /// 品項條件
        /// </summary>
        private int ProductIndex = 0;

        private int ProductIndexFore = 0;
        /// <summary>
        /// Product button records the product pages draw from. They are filled either from the
        /// selected categories in ShowProducts(List&lt;int&gt;) or from a search in
        /// keyboard_TextChanged.
        /// </summary>
        private List<ProductButton> ProductButtons = new List<ProductButton>();

        /// <summary>
        /// Set in Load from the "Order Product" permission. ProductClick refuses to add anything
        /// while it is false.
        /// </summary>
        private bool HasOrderRole = false;

        /// <summary>
        /// Drives timer_Tick every 800 ms. Click handlers stop it while they rebuild slots and
        /// start it again at the end.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Copies the order's note (only when non-empty), its sales user's name (only when the id
        /// is above zero and the user is found), and its head count into the header boxes. Setting
        /// tPeople.Text raises tPeople_TextChanged, which writes the same number back and, for an
        /// order already sent to the kitchen, issues an order update.
        /// </summary>
        private void initSalesOrder()
        {
            if (_CurrentSalesOrder != null)
            {
                if (_CurrentSalesOrder.Priority.Length > 0)
                {
                    tPriority.Text = _CurrentSalesOrder.Priority;
                }
                if (_CurrentSalesOrder.SalesUserID > 0)
                {
                    User TempU = User.Get(_CurrentSalesOrder.SalesUserID);
                    if (TempU != null)
                        tSalesUser.Text = TempU.FullName;
                }
                tPeople.Text = _CurrentSalesOrder.NumberOfPeople.ToString();
            }
        }

        /// <summary>
        /// 加载菜单项
        /// </summary>
        private void InitOrderLayout()
        {
            #region 显示分类和产品

            // Creates the fixed sets of empty slots; ShowCategory, ShowCategory2 and ShowProducts
            // later assign their values. Categories come back for parent 0, but the later tests on
            // ParentCategoryID > 0 show the list also contains child categories.
            // lblTableTitle_Click runs this again after a width change.
            List<ProductCategory> Cates = ProductCategory.GetActiveCategoriesByParentCategoryForPos(0);
            List<CategoryButton> CategoryButtons = CategoryButton.GetAllCategoryButtonsForPOS().FindAll(d => d.CategoryID > 0);

            Category1s = Cates.FindAll(d => d.ParentCategoryID == 0 && CategoryButtons.Exists(b => b.CategoryID == d.Id));

            // PWidth is the order panel width less 15 pixels of margin. It is the full width
            // available to the product and category group boxes.
            int PWidth = pnlOrder.Width - 15;


            int CatePdLeft = 7;
            // The subcategory column exists only when some active category has a parent. When it
            // does, the product and category boxes each lose Cate2BtnWidth to make room for it.
            if (Cates.Exists(d => d.ParentCategoryID > 0))
            {
                gbCateList.Width = PWidth - Cate2BtnWidth;
                gbProductList.Width = PWidth - Cate2BtnWidth;
                gbProductList.Location = new Point(CatePdLeft, 3);

                gbCategory2List.Size = new Size(Cate2BtnWidth, pnlOrder.Height - 10);
                gbCategory2List.Location = new Point(pnlOrder.Width - Cate2BtnWidth - space, gbProductList.Top);
                gbCategory2List.Visible = true;

                int i = 0, top = 0;
                // Slot height leaves room for the down button. For a 470-pixel panel: 470 / 10 =
                // 47, the button gets 47 * 2 / 3 = 31, and each slot gets 47 - 31 / 10 = 44. Ten
                // slots fill 440 pixels, with the button placed at 440.
                int itemH = pnlCategory2List.Height / Cate2BtnRowCount;
                int btnDownH = itemH * 2 / 3;
                itemH = itemH - btnDownH / Cate2BtnRowCount;
                pnlCategory2List.Controls.Clear();
                // Every slot is named "btnCategory". ShowCategory2 relies on the slots coming
                // before the down button in Controls.
                while (i < Cate2BtnRowCount)
                {
                    Forms.Controls.UserControlObj one = new Forms.Controls.UserControlObj();
                    one.Name = "btnCategory";
                    one.Size = new Size(Cate2BtnWidth, itemH);
                    one.Location = new Point(0, top);
                    top += itemH;
                    one.Value = null;
                    one.ButtonClick += new EventHandler(Category2Btn_ButtonClick);
                    one.Qty = 0;
                    pnlCategory2List.Controls.Add(one);
                    i++;
                }
                // The down button is added last, so ShowCategory2 finds it at index Count - 1. It
                // starts disabled until there are more subcategories than slots.
                Button btn = new Button();
                btn.Name = "btnCategoryPage";
                btn.Text = "∨";
                btn.Font = new Font(this.Font.FontFamily, 22, FontStyle.Bold);
                btn.Size = new Size(Cate2BtnWidth, btnDownH);
                btn.Location = new Point(0, top);
                btn.Click += new EventHandler(btnDownCate2_Click);
                btn.Enabled = false;
                App.DecorateButton(btn);
                pnlCategory2List.Controls.Add(btn);
            }
            else
            {
                gbProductList.Width = PWidth;
                gbCateList.Width = PWidth;
                gbCategory2List.Visible = false;
            }

            #region 布局
            #region 分類
            // Category grid geometry. On a 398-pixel panel: 3 columns, slots 398 / 3 - 3 = 129
            // wide and 67 high, and page buttons 46 high. Ten categories need ceil(10 / 3) = 4
            // rows, which is more than 3, so the grid is capped at 3 rows and the box becomes 3 *
            // 73 + 6 + 46 = 271 high. Five categories need 2 rows and a box of 152.
            int CPrUsed = BtnWidth + space;//分类一行已占空间
            int BtnAll = pnlCategoryList.Width / CPrUsed;
            int CateRowCount = (int)Math.Ceiling(System.Convert.ToDouble(Category1s.Count) / BtnAll);//分类行数
            int BtnWidth1 = pnlCategoryList.Width / BtnAll - space;
            int BtnHeight1 = BtnHeight - space;
            int BtnHeightDown = BtnHeight * 2 / 3;
            if (CateRowCount > CateRowMaxCount)
            {
                CateRowCount = CateRowMaxCount;
                gbCateList.Height = CateRowCount * (BtnHeight + space) + space * 2 + BtnHeightDown;
                // Whatever its height, the category box is anchored to the bottom of the order
                // panel. The product box then takes the space left above it.
                gbCateList.Top = pnlOrder.Height - gbCateList.Height - space * 2;
            }
            else
            {
                gbCateList.Height = CateRowCount * (BtnHeight + space) + space * 2;
                gbCateList.Top = pnlOrder.Height - gbCateList.Height - space * 2;
            }

            // Slots per page is rows times columns, for example 3 * 3 = 9. Exactly this many empty
            // slots are created.
            int CPrRowCount = CateRowCount * BtnAll;//每页菜单数
            int cPtLeft = 0, cPtTop = 0, site = 1, cnt = 0;


            pnlCategoryList.Controls.Clear();
            // Slots are laid out left to right. The site counter wraps to a new row after BtnAll
            // slots.
            while (cnt < CPrRowCount)
            {
                Forms.Controls.UserControlObj CategoryBtn = new Forms.Controls.UserControlObj();
                CategoryBtn.Name = "btnCategory";
                CategoryBtn.Size = new Size(BtnWidth1, BtnHeight1);
                CategoryBtn.Location = new Point(cPtLeft, cPtTop);
                CategoryBtn.Value = null;

                CategoryBtn.ButtonClick += new EventHandler(CategoryBtn_ButtonClick);

                CategoryBtn.Qty = 0;

                pnlCategoryList.Controls.Add(CategoryBtn);
                cPtLeft += BtnWidth1 + space;
                if (site++ == BtnAll)
                {
                    cPtLeft = 0;
                    cPtTop += (BtnHeight1 + space);
                    site = 1;
                }
                cnt++;
            }

            //绑定翻页按钮
            int iLeft = 0, iTop = 0;
            // Page buttons are added only when the categories do not fit on one page. They go
            // after all slots, so ShowCategory finds "<" at index cont and ">" at cont + 1. Both
            // sit at the bottom right, with "<" one slot to the left of ">".
            if (CPrRowCount < Category1s.Count)
            {
                iLeft = pnlCategoryList.Width - BtnWidth1 - space;
                iTop = pnlCategoryList.Height - BtnHeightDown;

                Button BtnP = new Button();
                BtnP.Name = "btnCategoryPage";
                BtnP.Text = ">";
                BtnP.Font = new Font(this.Font.FontFamily, 22, FontStyle.Bold);
                BtnP.Size = new Size(BtnWidth1, BtnHeightDown);
                BtnP.Location = new Point(iLeft, iTop);
                BtnP.Click += new EventHandler(btnDownCate_Click);

                Button BtnF = new Button();
                BtnF.Name = "btnCategoryPage";
                BtnF.Text = "<";
                BtnF.Font = BtnP.Font;
                BtnF.Size = new Size(BtnWidth1, BtnHeightDown);
                BtnF.Location = new Point(iLeft - BtnWidth1 - space, iTop);
                BtnF.Click += new EventHandler(btnUpCate_Click);

                App.DecorateButton(BtnF);
                App.DecorateButton(BtnP);


                pnlCategoryList.Controls.Add(BtnF);
                pnlCategoryList.Controls.Add(BtnP);
            }
            #endregion

            #region 產品
            // The product box fills the height above the category box. Its rows are (panel height
            // - 46 - 3) / 70; a 300-pixel panel gives 3 rows, each (300 - 46) / 3 - 3 = 81 high.
            // The product grid uses the same column count as the category grid.
            gbProductList.Height = gbCateList.Top - space;
            CateRowCount = (pnlProductList.Height - BtnHeightDown - space) / (BtnHeight1 + space);
            BtnHeight1 = (pnlProductList.Height - BtnHeightDown) / CateRowCount - space;
            CPrRowCount = CateRowCount * BtnAll;//每页菜单数
            cPtLeft = 0;
            cPtTop = 0;
            cnt = 0;
            site = 1;

            pnlProductList.Controls.Clear();
            while (cnt < CPrRowCount)
            {
                Forms.Controls.UserControlObj product = new Forms.Controls.UserControlObj();
                product.Name = "btnProduct";
                product.Size = new Size(BtnWidth1, BtnHeight1);
                product.Location = new Point(cPtLeft, cPtTop);
                product.ButtonClick += new EventHandler(ProductBtn_ButtonClick);
                product.Value = null;
                product.Qty = 0;
                pnlProductList.Controls.Add(product);
                cPtLeft += BtnWidth1 + space;
                if (site++ == BtnAll)
                {
                    cPtLeft = 0;
                    cPtTop += (BtnHeight1 + space);
                    site = 1;
                }
                cnt++;
            }

            //绑定翻页按钮
            iLeft = pnlProductList.Width - BtnWidth1 - space;
            iTop = pnlProductList.Height - BtnHeightDown;
            Button BtnPP = new Button();
            BtnPP.Name = "btnProductPage";
            BtnPP.Text = ">";
            BtnPP.Font = new Font(this.Font.FontFamily, 22, FontStyle.Bold);
            BtnPP.Size = new Size(BtnWidth1, BtnHeightDown);
            BtnPP.Location = new Point(iLeft, iTop);
            BtnPP.Click += new EventHandler(btnDownProduct_Click);

            Button BtnPF = new Button();
            BtnPF.Name = "btnProductPage";
            BtnPF.Text = "<";
            BtnPF.Font = BtnPP.Font;
            BtnPF.Size = new Size(BtnWidth1, BtnHeightDown);
            BtnPF.Location = new Point(iLeft - BtnWidth1, iTop);
            BtnPF.Click += new EventHandler(btnUpProduct_Click);

            App.DecorateButton(BtnPF);
            App.DecorateButton(BtnPP);

            pnlProductList.Controls.Add(BtnPF);
            pnlProductList.Controls.Add(BtnPP);

            BtnPF.Enabled = false;
            BtnPP.Enabled = false;
            #endregion

            #endregion
            #endregion

        }

        /// <summary>
        /// 分类展示
        /// </summary>
        private void ShowCategory()
        {
            // Fills the category slots from CategoryIndex onward, then blanks any slots left over.
            // It reads slots by position through Controls[I], which works because InitOrderLayout
            // adds every slot before the page buttons.
            Control[] conts = pnlCategoryList.Controls.Find("btnCategory", false);
            Control[] contsp = pnlCategoryList.Controls.Find("btnCategoryPage", false);

            int cont = conts.Length;
            CategoryIndexFore = CategoryIndex - cont;
            if (CategoryIndexFore < 0) CategoryIndexFore = 0;

            int I = 0;
            while (CategoryIndex < Category1s.Count && I < cont)
            {
                Forms.Controls.UserControlObj btn = pnlCategoryList.Controls[I] as Forms.Controls.UserControlObj;

                btn.Value = Category1s[CategoryIndex];
                CategoryIndex++;
                I++;
            }

            while (I < cont)
            {
                Forms.Controls.UserControlObj btn = pnlCategoryList.Controls[I] as Forms.Controls.UserControlObj;
                btn.Value = null;
                I++;
            }

            if (contsp != null && contsp.Length > 0)
            {
                if (cont < Category1s.Count)
                {
                    // "<" is enabled only past the first page, and ">" only while categories
                    // remain. With 14 categories and 9 slots: the first page leaves the cursor at
                    // 9, so "<" is off (9 > 9 is false) and ">" is on; the second page leaves it
                    // at 14, so "<" is on and ">" is off.
                    pnlCategoryList.Controls[cont].Enabled = CategoryIndex > cont;
                    pnlCategoryList.Controls[cont + 1].Enabled = CategoryIndex < Category1s.Count;
                }
            }

            // Refreshes the count badges on the newly assigned categories, which also refreshes
            // the menu states.
            ShowQty();
        }

        /// <summary>
        /// 点菜英数量
        /// </summary>
        private Dictionary<int, decimal> cCount = new Dictionary<int, decimal>();
        /// <summary>
        /// Ordered quantity per product id (pCount) and per category id (cCount). ShowOrder clears
        /// both and rebuilds them through CalcQty; ShowItem adds to them for appended lines;
        /// ShowQty copies them onto the slots.
        /// </summary>
        private Dictionary<int, decimal> pCount = new Dictionary<int, decimal>();

        /// <summary>
        /// 展示分类菜单下一页
        /// </summary>
        private void btnDownCate_Click(object sender, EventArgs e)
        {
            // No cursor change is needed, because CategoryIndex already points past the page on
            // screen. There is no wrap: ">" is disabled on the last page.
            ShowCategory();
        }

        /// <summary>
        /// 展示分类菜单上一页
        /// </summary>
        private void btnUpCate_Click(object sender, EventArgs e)
        {
            // Rewinds to the start of the previous page, which ShowCategory recorded before its
            // last fill.
            CategoryIndex = CategoryIndexFore;
            ShowCategory();
        }

        /// <summary>
        /// 小类展示
        /// </summary>
        private void ShowCategory2()
        {
            // Fills subcategory slots from Category2Index. The slot count is Controls.Count - 1
            // because the last control is the down button. When the column was never built, the
            // count is -1, so only the badges are refreshed.
            CurrentCategory2Button = null;
            int conts2 = pnlCategory2List.Controls.Count - 1;
            if (conts2 < 0)
            {
                ShowQty();
                return;
            }
            int cont = conts2;
            Category2IndexFore = Category2Index - cont;
            if (Category2IndexFore < 0) Category2IndexFore = 0;

            int I = 0;
            while (Category2Index < Category2s.Count && I < cont)
            {
                Forms.Controls.UserControlObj btn = pnlCategory2List.Controls[I] as Forms.Controls.UserControlObj;

                btn.Value = Category2s[Category2Index];
                Category2Index++;
                I++;
            }

            while (I < cont)
            {
                Forms.Controls.UserControlObj btn = pnlCategory2List.Controls[I] as Forms.Controls.UserControlObj;
                btn.Value = null;
                I++;
            }
            // The down button is enabled whenever there are more subcategories than slots. Paging
            // is cyclic rather than a forward/back pair.
            pnlCategory2List.Controls[cont].Enabled = Category2s.Count > cont;

            ShowQty();
        }

        /// <summary>
        /// 展示分类菜单下一页
        /// </summary>
        private void btnDownCate2_Click(object sender, EventArgs e)
        {
            // After the last page, the cursor wraps to the first subcategory.
            if (Category2Index >= Category2s.Count) Category2Index = 0;
            ShowCategory2();
        }

        /// <summary>
        /// 品項展示
        /// </summary>
        private void ShowProducts(List<int> CateIDs)
        {
            // Starts on the first page and collects product buttons category by category, in the
            // order given. For a parent category, its own products therefore come before those of
            // its children.
            ProductIndex = 0;
            ProductButtons.Clear();
            List<ProductButton> buts = ProductButton.GetProductButtonsByCategory(0).FindAll(d => d.ProductID > 0);


            foreach (int CateID in CateIDs)
            {
                ProductButtons.AddRange(buts.FindAll(d => d.ProductCategoryID == CateID));
            }

            ShowProducts();
        }

        private void ShowProducts()
        {
            // Sold-out ids and the full product list are reloaded on every page change. A product
            // button whose product is not in that list is drawn with a null value.
            SoldOut = new Product().GetSlodOut();

            CurrentProductButton = null;
            List<Product> lstProductAll = Product.GetProductAllForPOSByCategory();

            Control[] conts = pnlProductList.Controls.Find("btnProduct", false);
            Control[] contsp = pnlProductList.Controls.Find("btnProductPage", false);

            int cont = conts.Length;
            ProductIndexFore = ProductIndex - cont;
            if (ProductIndexFore < 0) ProductIndexFore = 0;

            int I = 0;
            while (ProductIndex < ProductButtons.Count && I < cont)
            {
                Product product = lstProductAll.Find(d => d.Id == ProductButtons[ProductIndex].ProductID);

                Forms.Controls.UserControlObj btn = pnlProductList.Controls[I] as Forms.Controls.UserControlObj;
                btn.Value = product;

                if (product != null && SoldOut.Contains(product.Id))
                {
                    btn.SetSoldOut();
                }

                ProductIndex++;
                I++;
            }

            while (I < cont)
            {
                Forms.Controls.UserControlObj btn = pnlProductList.Controls[I] as Forms.Controls.UserControlObj;
                btn.Value = null;
                I++;
            }

            // Same enabling rule as the category page buttons. These buttons always exist, and sit
            // at indexes cont and cont + 1 after the product slots.
            if (contsp != null && contsp.Length > 0)
            {
                pnlProductList.Controls[cont].Enabled = ProductIndex > cont;
                pnlProductList.Controls[cont + 1].Enabled = ProductIndex < ProductButtons.Count;
            }

            ShowQty();
        }

        /// <summary>
        /// 展示品项菜单下一页
        /// </summary>
        private void btnDownProduct_Click(object sender, EventArgs e)
        {
            // The cursor already points at the next page, so redrawing advances it.
            ShowProducts();
        }

        /// <summary>
        /// 展示品项菜单上一页
        /// </summary>
        private void btnUpProduct_Click(object sender, EventArgs e)
        {
            // Rewinds to the previous page's start, recorded by the last ShowProducts.
            ProductIndex = ProductIndexFore;
            ShowProducts();
        }

        /// <summary>
        /// 选择分类
        /// </summary>
        private void CategoryBtn_ButtonClick(object sender, EventArgs e)
        {
            // Shows the clicked top-level category's direct children in the subcategory column,
            // and lists products for it and those children together, one level deep. Category2s is
            // replaced even when empty, so the column blanks out for a category with no children.
            timer.Stop();
            List<int> AllCates = new List<int>();
            Forms.Controls.UserControlObj ThisButton = sender as Forms.Controls.UserControlObj;
            ProductCategory ProdCate = ThisButton.Value as ProductCategory;

            if (CurrentCategoryButton != null)
            {
                CurrentCategoryButton.DefaultColor();
            }
            CurrentCategoryButton = ThisButton;

            AllCates.Add(ProdCate.Id);

            // Categories and category buttons are fetched again on each click, rather than reused
            // from InitOrderLayout.
            List<ProductCategory> Cates = ProductCategory.GetActiveCategoriesByParentCategoryForPos(0);
            List<CategoryButton> CategoryButtons = CategoryButton.GetAllCategoryButtonsForPOS().FindAll(d => d.CategoryID > 0);
            Category2s = Cates.FindAll(d => ProdCate.Id == d.ParentCategoryID && CategoryButtons.Exists(b => b.CategoryID == d.Id));
            if (Category2s != null && Category2s.Count > 0)
            {
                for (int i = 0; i < Category2s.Count; i++)
                {
                    AllCates.Add(Category2s[i].Id);
                }
            }

            Category2Index = 0;
            ShowCategory2();

            ShowProducts(AllCates);

            timer.Start();
        }

        private void Category2Btn_ButtonClick(object sender, EventArgs e)
        {
            // Lists products for the clicked subcategory and its own children. The subcategory
            // column is replaced only when that subcategory has children; otherwise the current
            // column stays on screen.
            timer.Stop();
            List<int> AllCates = new List<int>();

            Forms.Controls.UserControlObj ThisButton = sender as Forms.Controls.UserControlObj;
            ProductCategory ProdCate = ThisButton.Value as ProductCategory;

            if (CurrentCategory2Button != null)
            {
                CurrentCategory2Button.DefaultColor();
            }
            CurrentCategory2Button = ThisButton;

            AllCates.Add(ProdCate.Id);

            List<ProductCategory> Cates = ProductCategory.GetActiveCategoriesByParentCategoryForPos(0);
            List<CategoryButton> CategoryButtons = CategoryButton.GetAllCategoryButtonsForPOS().FindAll(d => d.CategoryID > 0);
            List<ProductCategory> lstProdCate2 = Cates.FindAll(d => ProdCate.Id == d.ParentCategoryID && CategoryButtons.Exists(b => b.CategoryID == d.Id));
            if (lstProdCate2 != null && lstProdCate2.Count > 0)
            {
                Category2s = lstProdCate2;
                for (int i = 0; i < Category2s.Count; i++)
                {
                    AllCates.Add(Category2s[i].Id);
                }
                Category2Index = 0;
                ShowCategory2();
            }
            ShowProducts(AllCates);
            timer.Start();
        }

        private void ProductBtn_ButtonClick(object sender, EventArgs e)
        {
            // Moves the highlight to the clicked product slot and adds that product to the order
            // through ProductClick.
            timer.Stop();
            Forms.Controls.UserControlObj ThisButton = sender as Forms.Controls.UserControlObj;
            if (CurrentProductButton != null)
            {
                CurrentProductButton.DefaultColor();
            }
            CurrentProductButton = ThisButton;
            ProductClick(ThisButton.Value as Product);
            timer.Start();
        }

        /// <summary>
        /// 菜单事件集合
        /// </summary>
        private void btnMenu_Click(object sender, EventArgs e)
        {
            // Marks the pressed button green and restores the previous one to dark blue. The hide
            // deadline moves 15 seconds ahead, so timer_Tick later clears the highlight and closes
            // the secondary panel. The command is chosen from the button's Name, in lower case.
            if (CurrentMenuButton != null)
            {
                CurrentMenuButton.BackColor = Color.DarkBlue;
            }
            CurrentMenuButton = sender as Button;
            CurrentMenuButton.BackColor = Color.Green;
            FuncStartShowTime = DateTime.Now.AddSeconds(15);
            switch (CurrentMenuButton.Name.ToLower())
            {
                case "other":
                    // The "other" button only toggles the secondary panel and flips its arrow; it
                    // runs no order command.
                    pnlFuncOther.Visible = !pnlFuncOther.Visible;
                    ((Control)sender).Text = GetMenuLogo();
                    if (pnlFuncOther.Visible)
                    {
                        FuncStartShowTime = DateTime.Now.AddSeconds(15);
                    }
                    break;
                case "exit":
                    Exit();
                    break;
                case "itemdiscount":
                    DiscountItem();
                    break;
                case "orderdiscount":
                    DiscountOrder();
                    break;
                case "gift":
                    Gift();
                    break;
                case "price":
                    EditPrice();
                    break;
                case "deleteitem":
                    DeleteItem();
                    break;
                case "deleteorder":
                    DeleteOrder();
                    break;
                case "option":
                    SetOption();
                    break;
                case "qty":
                    EditQty();
                    break;
                case "send":
                    Send();
                    break;
                case "customer":
                    this.Customer(sender);
                    break;
                case "keyboard":
                    // Opens the keyboard in letter mode for product search. It is placed 720 by
                    // 320 pixels in from the window's bottom-right corner.
                    keyboard.KeySource = "SearchProduct";
                    keyboard.KeyBoardType = KeyBoardType.ABC;
                    pnlKeyBoard.Location = new Point(this.Width - 720, this.Height - 320);
                    pnlKeyBoard.Visible = true;
                    break;
                case "marksend":
                    Marksend();
                    break;
                case "moveitem":
                    Moveitem();
                    break;
                case "openproduct":
                    Openproduct();
                    break;
                case "weight":
                    Weight();
                    break;
                case "printlist":
                    PrintList();
                    break;
            }
        }

        /// <summary>
        /// Prints a listing of the whole order. Each line is Clone()d and given
        /// SetSentStatus(false), and the printed order is a Clone() whose Items is replaced by that
        /// list. The first printer mapping whose logical printer type is 3 is used; with no such
        /// mapping nothing is printed.
        /// </summary>
        private void PrintList()
        {
            //检查送厨标志，避免打印机打印。
            List<SalesOrderItem> lstItems = new List<SalesOrderItem>();
            foreach (var item in _CurrentSalesOrder.Items)
            {
                SalesOrderItem i = item.Clone();
                i.SetSentStatus(false);
                lstItems.Add(i);
            }
            SalesOrder pdSend = _CurrentSalesOrder.Clone();
            pdSend.Items = lstItems;
            PrintEnginee.PrinterMapping pdSendPM = App.POS.PrinterMappings.Find(d => d.LogicPrinter.PrinterType == 3);
            if (pdSendPM != null)
            {
                App.PrintEnginee.PrintByCustomerList(pdSend, pdSendPM);
            }
        }

        /// <summary>
        /// Lets the user key in a handwritten item and orders one of it. ShowItem then appends the
        /// order's last line, which assumes OrderProduct added the item at the end.
        /// </summary>
        private void Openproduct()
        {
            BELVANIA.Forms.POS.FrmOpenProduct frm = new Forms.POS.FrmOpenProduct();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Product p = frm.NewProduct;
                if (p != null)
                {
                    App.AppPos.OrderProduct(ref _CurrentSalesOrder, p, 1);
                    ShowItem();
                }
            }
            frm.Dispose();
        }

        private void Moveitem()
        {

            // Moving lines to another table can change several rows, so the grid is fully redrawn.
            Instruction.Item.MoveItem(_CurrentSalesOrder);
            ShowOrder();
        }

        private void Marksend()
        {

            // Marking as sent changes row colours and button states, so the whole order is
            // redrawn.
            Instruction.Order.MarkSent(_CurrentSalesOrder);
            ShowOrder();
        }


        private void tPriority_Enter(object sender, EventArgs e)
        {
            // Focusing the box, for example by tabbing into it, behaves exactly like clicking it.
            tPriority_Click(sender, e);
        }
        private void tPriority_Click(object sender, EventArgs e)
        {
            // The box is read-only; this is the only edit path. The placeholder is blanked, the
            // Priority instruction edits the order's note, the box then shows the stored note, and
            // the placeholder returns if that note is empty.
            string strval = tPriority.Text.Trim();
            if (strval == PriorityHitText)
            {
                tPriority.Text = "";
            }
            Instruction.Order.Priority(_CurrentSalesOrder);
            tPriority.Text = _CurrentSalesOrder.Priority;
            tPriority_LostFocus(sender, e);
        }

        private void tPriority_LostFocus(object sender, EventArgs e)
        {
            string strval = tPriority.Text.Trim();
            if (strval.Length < 1)
            {
                tPriority.Text = PriorityHitText;
            }
        }

        private void tPeople_TextChanged(object sender, EventArgs e)
        {
            // The leading "0" lets an empty box parse as 0, e.g. "" becomes "0" and "12" becomes
            // "012", which is 12. Text that is not all digits, such as "2.5", leaves the head count
            // as it was.
            int people;
            if (!int.TryParse("0" + tPeople.Text.Trim(), out people))
            {
                return;
            }
            // The head count is written to the order every time. It is only persisted right away
            // for orders already sent to the kitchen.
            _CurrentSalesOrder.NumberOfPeople = people;
            if (_CurrentSalesOrder.FlagSentToKitchen)
            {
                new BELVANIA.Instruction.Order().Update(_CurrentSalesOrder);
            }
        }

        private void tPeople_Click(object sender, EventArgs e)
        {
            // Opens the digit keyboard 30 pixels below the pointer. Its OK sets tPeople.Text,
            // which flows through tPeople_TextChanged.
            keyboard.KeySource = "People";
            keyboard.KeyBoardType = KeyBoardType.Digit;
            pnlKeyBoard.Location = new Point(0, Control.MousePosition.Y + 30);
            pnlKeyBoard.Visible = true;
        }

        /// <summary>
        /// Changing an already chosen sales user needs the EditSalesUser permission or an
        /// authorising user from FrmOperationAuth; a null result cancels. Choosing the first one
        /// needs neither. The new user is saved straight away only when the order has been sent to
        /// the kitchen.
        /// </summary>
        private void tSalesUser_Click(object sender, EventArgs e)
        {
            // 已經選定則 驗證權限
            if (_CurrentSalesOrder.SalesUserID > 0)
            {
                if (!App.HasPermission("EditSalesUser", PermissionType.Execute))
                {
                    User u = BELVANIA.Forms.FrmOperationAuth.GetUser("Edit SalesUser");
                    if (u == null)
                    {
                        return;
                    }
                }
            }
            // 選擇定臺人
            BELVANIA.Forms.POS.FrmSalesUser form = new Forms.POS.FrmSalesUser("选择定台人", 0);
            if (form.ShowDialog() == DialogResult.OK)
            {
                tSalesUser.Text = form.SelectedUser.FullName;
                _CurrentSalesOrder.SalesUserID = form.SelectedUser.Id;
                if (_CurrentSalesOrder.FlagSentToKitchen)
                {
                    new BELVANIA.Instruction.Order().Update(_CurrentSalesOrder);
                }
            }
            form.Dispose();
        }

        /// <summary>
        /// 产品点击事件
        /// </summary>
        /// <param name="selectedProduct"></param>
        private void ProductClick(Product selectedProduct)
        {
            // Ordering is blocked without the "Order Product" permission. A shortcut product adds
            // each product it bundles; when App.POS.QuantityDefault is above zero, each bundled
            // quantity is multiplied by it. For example, bundle {A: 2, B: 1} with default 3 adds A
            // x6 and B x3. Shortcuts redraw the whole order because several lines may change; a
            // single product appends one row only when OrderProduct reports success.
            if (!HasOrderRole)
            {
                App.POSError("你没有权限点单,请联系管理人员!");
                return;
            }
            bool Result = false;

            if (selectedProduct.FlagIsShortcut)
            {
                Dictionary<int, int> lstSP = selectedProduct.GetShortcut();
                if (App.POS.QuantityDefault > 0)
                {
                    foreach (int pd_id in lstSP.Keys)
                    {
                        Product pd = new Product().Get(pd_id);
                        Result = SetProduct(ref _CurrentSalesOrder, pd, lstSP[pd_id] * App.POS.QuantityDefault);
                    }
                }
                else
                {
                    foreach (int pd_id in lstSP.Keys)
                    {
                        Product pd = new Product().Get(pd_id);
                        Result = SetProduct(ref _CurrentSalesOrder, pd, lstSP[pd_id]);
                    }
                }
                ShowOrder();
            }
            else
            {
                Result = SetProduct(ref _CurrentSalesOrder, selectedProduct);
                if (Result)
                {
                    ShowItem();
                }
            }
            // Returning KeySource to search means later typing on the keyboard filters products
            // again.
            keyboard.KeySource = "SearchProduct";
        }

        /// <summary>
        /// 设置产品
        /// </summary>
        /// <param name="CurrentSalesOrder">订单</param>
        /// <param name="PT">菜式</param>
        public bool SetProduct(ref SalesOrder CurrentSalesOrder, Product PT)
        {
            // Adds one product at its default quantity and returns whether OrderProduct succeeded.
            // For open-price products a dialog runs first: when App.OrderStyle is 98,
            // FrmCustomMadeClothe supplies image id, name and price for a clone of the product;
            // otherwise FrmOpenProduct supplies the product. Open items are always ordered as 1,
            // and a cancelled dialog returns false.
            bool flag = false;
            if (PT.FlagOpenItem)
            {
                if (App.OrderStyle == 98)
                {
                    Forms.POS.FrmCustomMadeClothe form = new Forms.POS.FrmCustomMadeClothe();
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        Product op = PT.Clone();
                        op.ImageID = form.ID();
                        op.Name = form.GetProductName();
                        op.SetPrice(form.GetPrice());
                        flag =App.AppPos.OrderProduct(ref CurrentSalesOrder, op, 1);
                    }
                    form.Dispose();
                }
                else
                {
                    Forms.POS.FrmOpenProduct form = new Forms.POS.FrmOpenProduct(PT);
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        Product op = form.NewProduct;
                       flag =App.AppPos.OrderProduct(ref CurrentSalesOrder, op , 1);
                    }
                    form.Dispose();
                }
            }
            else
            {
                flag =App.AppPos.OrderProduct(ref CurrentSalesOrder, PT);
            }
            return flag;
        }

        public void GetDeleteItems()
        {
            // Loads the deleted lines of the current order from the order's server into
            // deletedItems. ShowOrder uses them to show recalled lines when FlagShowRecalledItem
            // is on.
            if (_CurrentSalesOrder != null)
            {
                deletedItems = new SalesOrderItem().GetSalesOrderDeletedItems(_CurrentSalesOrder, _CurrentSalesOrder.Server);
            }
        }

        /// <summary>
        /// 設置產品
        /// </summary>
        /// <param name="CurrentSalesOrder">當前點單</param>
        /// <param name="PT">産品</param>
        /// <param name="Quantity">數量</param>
        private bool SetProduct(ref SalesOrder CurrentSalesOrder, Product PT, decimal Quantity)
        {
            // Same flow as the two-argument SetProduct, but a regular product is ordered at the
            // given quantity. Open-price items still go in as 1, and a null product from
            // FrmOpenProduct orders nothing.
            bool flag = false;
            if (PT.FlagOpenItem)
            {
                if (App.OrderStyle == 98)
                {
                    Forms.POS.FrmCustomMadeClothe form = new Forms.POS.FrmCustomMadeClothe();
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        Product op = PT.Clone();
                        op.ImageID = form.ID();
                        op.Name = form.GetProductName();
                        op.SetPrice(form.GetPrice());
                        flag = App.AppPos.OrderProduct(ref CurrentSalesOrder, op, 1);
                    }
                    form.Dispose();
                }
                else
                {
                    Forms.POS.FrmOpenProduct form = new Forms.POS.FrmOpenProduct(PT);
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        Product op = form.NewProduct;
                        if (op != null)
                            flag = App.AppPos.OrderProduct(ref CurrentSalesOrder, op, 1);
                    }
                    form.Dispose();
                }
            }
            else
            {
                flag = App.AppPos.OrderProduct(ref CurrentSalesOrder, PT, Quantity);
            }
            return flag;
        }

        /// <summary>
        /// Deleted lines last loaded by GetDeleteItems. They are merged into a display copy of the
        /// order and never into the order itself.
        /// </summary>
        private List<SalesOrderItem> deletedItems = null;
        /// <summary>
        /// 展示点单已点品项
        /// </summary>
        private void ShowOrder()
        {
            // Rebuilds the grid and both count maps from scratch. When FlagShowRecalledItem is on
            // (default true) and deleted lines exist, a clone holds the live and deleted lines
            // sorted by line number, so recalled lines appear in their original place. An order
            // with no live lines returns early, leaving the grid empty even if deleted lines
            // exist.
            pCount.Clear();
            cCount.Clear();
            dgv_detail.Rows.Clear(); //初始化DataGridView中的所有行
            if (_CurrentSalesOrder != null)
            {
                SalesOrder showOrder;
                if (AppConfiguration.GetValue("FlagShowRecalledItem", true))
                {
                    GetDeleteItems();
                    if (deletedItems != null && deletedItems.Count > 0)
                    {
                        showOrder = _CurrentSalesOrder.Clone();
                        showOrder.Items.Clear();
                        showOrder.Items.AddRange(_CurrentSalesOrder.Items);
                        showOrder.Items.AddRange(deletedItems);
                        showOrder.SortByLineNumber();
                    }
                    else
                    {
                        showOrder = _CurrentSalesOrder;
                    }
                }
                else
                {
                    showOrder = _CurrentSalesOrder;
                }
                if (_CurrentSalesOrder.Items.Count < 1)
                {
                    ShowTotalAmount();
                    return;
                }
                // Row numbers restart at 1 and count only main lines; combo and discount rows show
                // no number.
                ItemNumber = 1;
                foreach (var item in showOrder.Items)
                {
                    ShowItem(item);
                }
                // Scrolls to the bottom and clears the selection the grid gives row 0 when rows
                // are added, before selecting the last real line.
                dgv_detail.FirstDisplayedScrollingRowIndex = dgv_detail.Rows.Count - 1;
                dgv_detail.Rows[0].Selected = false;
                SelectLastItem();
                ShowTotalAmount();
            }
            else
            {
                ShowTotalAmount();
            }
        }

        /// <summary>
        /// 记录序號
        /// </summary>
        private int ItemNumber = 1;

        /// <summary>
        /// 展示点单已点品项
        /// </summary>
        private void ShowItem()
        {
            // Appends only the order's last line, numbered with the line count, without clearing
            // the grid. Counts grow through CalcQty inside ShowItem(item), so a line that
            // OrderProduct merged into an existing line would not be reflected here.
            ItemNumber = _CurrentSalesOrder.Items.Count;
            ShowItem(_CurrentSalesOrder.Items[_CurrentSalesOrder.Items.Count - 1]);

            dgv_detail.FirstDisplayedScrollingRowIndex = dgv_detail.Rows.Count - 1;
            SelectLastItem();
            ShowTotalAmount();
        }

        private void SelectLastItem()
        {
            // Walks up from the bottom to the last row that has a Tag, skipping untagged discount
            // rows. That row's line becomes the shared selection and the grid's current cell.
            if (dgv_detail.Rows.Count > 0)
            {
                int i = dgv_detail.Rows.Count;
                while (i-- > 0)
                {
                    if (dgv_detail.Rows[i].Tag != null)
                    {
                        App.POS.CurrentSelectedOrderDetailItem = dgv_detail.Rows[i].Tag as SalesOrderItem;
                        dgv_detail.Rows[i].Selected = true;
                        dgv_detail.Rows[i].Cells[0].Selected = true;
                        dgv_detail.CurrentCell = dgv_detail.Rows[i].Cells[0];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 展示点单已点品项
        /// </summary>
        /// <param name="item"></param>
        private void ShowItem(SalesOrderItem item)
        {
            // Adds one main row whose columns follow the designer order: number, text, price,
            // quantity, amount, user, time. The row index is read before Add so the new row can be
            // styled. The text is the product name plus modifier and option lines, plus the delete
            // reason for recalled lines. Deleted lines are drawn red and struck through and are
            // not counted. Combo children are always drawn after the row.
            int row = dgv_detail.Rows.Count;
            decimal ma = 0;
            string Msg = item.ProductName + GetModifierAndOption(item, ref ma);
            if (item.FlagBeDeleted)
            {
                Msg += GetDeleteResion(item);
            }
            dgv_detail.Rows.Add(
                new object[] { 
                ItemNumber++,
                Msg,
                (double)item.UnitPrice,
                (double)item.Quantity,
                (double)item.SalesAmount,
                BELVANIA.Business.User.Get(item.UserID).FullName,
                item.OrderTime.ToString("HH:mm ss")});
            dgv_detail.Rows[row].Height = 50;
            dgv_detail.Rows[row].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_detail.Rows[row].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // The Tag is what SelectLastItem and CellClick use to find the line behind a row. Rows
            // without a Tag cannot be selected as items.
            dgv_detail.Rows[row].Tag = item;
            if (item.FlagBeDeleted)
            {
                dgv_detail.Rows[row].DefaultCellStyle.ForeColor = Color.Red;
                dgv_detail.Rows[row].DefaultCellStyle.Font = new Font(this.Font, FontStyle.Strikeout);
            }
            else
            {
                // The price cell turns orange for a zero price and green when the unit price
                // differs from the product's list price.
                if (item.UnitPrice == 0)
                {
                    dgv_detail.Rows[row].Cells[2].Style.Font = new Font(this.Font.FontFamily, 10, FontStyle.Bold);
                    dgv_detail.Rows[row].Cells[2].Style.ForeColor = Color.White;
                    dgv_detail.Rows[row].Cells[2].Style.BackColor = Color.Orange;
                }
                else if (item.UnitPrice != item.RelatedProduct.Price)
                {
                    dgv_detail.Rows[row].Cells[2].Style.Font = new Font(this.Font.FontFamily, 10, FontStyle.Bold);
                    dgv_detail.Rows[row].Cells[2].Style.ForeColor = Color.White;
                    dgv_detail.Rows[row].Cells[2].Style.BackColor = Color.Green;
                }

                // The quantity cell turns red for a zero quantity, or for a type 5 weight product
                // never confirmed while weight confirmation is configured above 0.
                if (item.Quantity == 0 || item.WeightRecognitionCount == 0 && item.RelatedProduct.ProductTypeCodeID == 5 && AppConfiguration.GetValue("WeightRecognitionCount", 1) > 0)
                {
                    dgv_detail.Rows[row].Cells[3].Style.Font = new Font(this.Font.FontFamily, 10, FontStyle.Bold);
                    dgv_detail.Rows[row].Cells[3].Style.ForeColor = Color.White;
                    dgv_detail.Rows[row].Cells[3].Style.BackColor = Color.Red;
                }
                dgv_detail.Rows[row].Cells[1].Style.Font = new System.Drawing.Font(this.Font.FontFamily, 10, FontStyle.Bold);

                //打折后显示折扣信息包括折扣名称和金额
                //通过添加一行信息来完成这一功能
                if (item.DiscountAmount > 0)
                {
                    // A discount appears as its own 20-pixel row holding the discount name, the
                    // negative discount amount and the discounting user. It has no Tag and no
                    // number.
                    int discountrow = dgv_detail.Rows.Count;
                    Msg = item.RelatedDiscount.Name;
                    dgv_detail.Rows.Add(new object[] { "　", Msg, "　", "　", -(double)item.DiscountAmount, BELVANIA.Business.User.Get(item.DiscountUserID).FullName, "　" });
                    dgv_detail.Rows[discountrow].Height = 20;
                    dgv_detail.Rows[discountrow].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgv_detail.Rows[discountrow].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }
                // Sent lines are shaded: green when IsCheckOut() is true, linen otherwise. Unsent
                // lines keep the default background.
                if (item.FlagSentToKitchen)
                {
                    if (item.IsCheckOut())
                    {
                        dgv_detail.Rows[row].DefaultCellStyle.BackColor = Color.Green;
                    }
                    else
                    {
                        dgv_detail.Rows[row].DefaultCellStyle.BackColor = Color.FromName("Linen");
                    }
                }

                CalcQty(item);
            }
            if (item.ComboSelectionItems != null)
            {
                foreach (SalesOrderItem i in item.ComboSelectionItems)
                {
                    ShowItemCombo(i);
                }
            }
        }

        /// <summary>
        /// 展示产品菜单内的子菜项
        /// </summary>
        /// <param name="item"></param>
        private void ShowItemCombo(SalesOrderItem item)
        {
            // Draws a combo child row without a number. Unlike a main row, its amount column adds
            // the modifier and option amounts collected by GetModifierAndOption. The Tag is set at
            // the end so the row can be selected and edited like a main line.
            int row = dgv_detail.Rows.Count;
            decimal ma = 0;
            string Msg = item.ProductName + GetModifierAndOption(item, ref ma);

            dgv_detail.Rows.Add(new object[] { "", Msg, (double)item.UnitPrice, (double)item.Quantity, (double)(item.SalesAmount + ma), App.Users[item.UserID].FullName, item.OrderTime.ToString("HH:mm ss") });
            dgv_detail.Rows[row].Height = 50;
            dgv_detail.Rows[row].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_detail.Rows[row].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

            if (item.FlagBeDeleted)
            {
                dgv_detail.Rows[row].DefaultCellStyle.ForeColor = Color.Red;
                dgv_detail.Rows[row].DefaultCellStyle.Font = new Font(this.Font, FontStyle.Strikeout);
            }
            else
            {
                dgv_detail.Rows[row].Cells[1].Style.Font = new Font(this.Font.FontFamily, 10, FontStyle.Bold);
                if (item.FlagSentToKitchen)
                {

                    if (item.IsCheckOut())
                    {
                        dgv_detail.Rows[row].DefaultCellStyle.BackColor = Color.Green;
                    }
                    else
                    {
                        dgv_detail.Rows[row].DefaultCellStyle.BackColor = Color.FromName("Linen");
                    }
                }

                CalcQty(item);
            }
            dgv_detail.Rows[row].Tag = item;
        }

        /// <summary>
        /// 返回产品的附属内容
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private string GetModifierAndOption(SalesOrderItem item, ref decimal Amount)
        {
            // Joins modifier names and option names, each preceded by two spaces, and adds their
            // amounts to Amount. A line break goes in front only when something was added. For
            // example, modifier X at 2 and option Y at 1 give "\r\n  X  Y" and raise Amount by 3.
            string Msg = string.Empty;
            //加载 Modifier                
            foreach (SalesOrderItem Modifier in item.ModifierItems)
            {
                Msg += "  " + Modifier.ProductName;
                Amount += Modifier.SalesAmount;
            }

            //加载 Option
            foreach (OptionItem Option in item.Options)
            {
                Msg += "  " + Option.OptionItemName;
                Amount += Option.Amount;
            }

            if (!string.IsNullOrEmpty(Msg))
            {
                Msg = "\r\n" + Msg;
            }

            return Msg;
        }

        /// <summary>
        /// 获取菜品的退菜原因
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private string GetDeleteResion(SalesOrderItem item)
        {
            // Reads the recall reason from the audit log entry of type 1 for this line's GUID. The
            // connection goes back to the pool right after the read. A found reason is put on a
            // new labelled line, and the deleting user's name is appended in brackets when
            // App.Users knows that id. Without a connection the result is an empty string.
            string Msg = string.Empty;
            System.Data.SqlClient.SqlConnection Conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (Conn != null)
            {
                BELVANIA.Data.SqlServer _ADOManager = new BELVANIA.Data.SqlServer();
                _ADOManager.Connection = Conn;

                _ADOManager.CmdText = string.Format("select Comment from AuditLog where LogTypeID=1 and SalesOrderDetailGuid='{0}'", item.GUID);
                Msg = _ADOManager.GetValue();
                BELVANIA.ConnectionPool.ConnectionPool.Close(Conn);
                if (!string.IsNullOrEmpty(Msg))
                {
                    Msg = "\r\n退菜原因：" + Msg;
                }
                if (App.Users.ContainsKey(item.DeletedUserID))
                {
                    Msg += "  [" + App.Users[item.DeletedUserID].FullName + "]";
                }
            }
            return Msg;
        }

        /// <summary>
        /// 展示合计价格
        /// </summary>
        private void ShowTotalAmount()
        {
            // SignSymbol is empty, so nothing is printed before the amounts. The discount part
            // shows only when TotalDiscount is above zero. An order with no lines, or no order at
            // all, shows the bare label.
            string SignSymbol = "";

            if (_CurrentSalesOrder != null)
            {
                if (_CurrentSalesOrder.Items.Count > 0)
                {
                    if (_CurrentSalesOrder.TotalDiscount > 0)
                    {
                        lblTotalAmount.Text = string.Format("折扣:{0}{1}  合计:{0}{2}", SignSymbol, (double)_CurrentSalesOrder.TotalDiscount, (double)_CurrentSalesOrder.ShowTotalReceived);
                    }
                    else
                    {
                        lblTotalAmount.Text = string.Format("合计:{0}{1}", SignSymbol, (double)_CurrentSalesOrder.ShowTotalReceived);
                    }
                }
                else
                {
                    lblTotalAmount.Text = string.Format("合计：{0}", SignSymbol);
                }
            }
            else
            {
                lblTotalAmount.Text = string.Format("合计：{0}", SignSymbol);
            }
            // Every total refresh ends in ShowQty and therefore in SetMenuStatusForItem, so amount
            // changes also update which buttons are enabled.
            ShowQty();
        }

        /// <summary>
        /// 显示产品被点数量
        /// </summary>
        private void ShowQty()
        {
            // Copies counts onto the slots of each panel, reading each one until the first control
            // that is not a slot or has no value. Slots fill from the front and page buttons come
            // after them, so this stops at the first blank slot or the first page button. An id
            // with no count shows 0. Any exception only ends that panel's pass.
            try
            {
                foreach (Control ctrl in pnlProductList.Controls)
                {
                    Forms.Controls.UserControlObj ele = ctrl as Forms.Controls.UserControlObj;
                    if (ele == null || ele.Value == null) break;
                    Product product = ele.Value as Product;
                    if (pCount.ContainsKey(product.Id))
                    {
                        ele.Qty = pCount[product.Id];
                    }
                    else
                    {
                        ele.Qty = 0;
                    }
                }
            }
            catch { }
            try
            {
                foreach (Control ctrl in pnlCategoryList.Controls)
                {
                    Forms.Controls.UserControlObj ele = ctrl as Forms.Controls.UserControlObj;
                    if (ele == null || ele.Value == null) break;
                    ProductCategory cate = ele.Value as ProductCategory;
                    if (cCount.ContainsKey(cate.Id))
                    {
                        ele.Qty = cCount[cate.Id];
                    }
                    else
                    {
                        ele.Qty = 0;
                    }
                }
            }
            catch { }
            try
            {
                foreach (Control ctrl in pnlCategory2List.Controls)
                {
                    Forms.Controls.UserControlObj ele = ctrl as Forms.Controls.UserControlObj;
                    if (ele == null || ele.Value == null) break;
                    ProductCategory cate = ele.Value as ProductCategory;
                    if (cCount.ContainsKey(cate.Id))
                    {
                        ele.Qty = cCount[cate.Id];
                    }
                    else
                    {
                        ele.Qty = 0;
                    }
                }
            }
            catch { }
            SetMenuStatusForItem();
        }



        /// <summary>
        /// 统计菜品数量
        /// </summary>
        /// <param name="item"></param>
        private void CalcQty(SalesOrderItem item)
        {
            // Adds the line's quantity to its product, its category, and every ancestor found
            // among the active categories. For example, quantity 2 in category 12 whose parent is
            // 3, with 3 at the top: pCount[product] +2, cCount[12] +2, cCount[3] +2. A category
            // missing from the active list stops the roll-up.
            if (pCount.ContainsKey(item.ProductID))
            {
                pCount[item.ProductID] += item.Quantity;
            }
            else
            {
                pCount.Add(item.ProductID, item.Quantity);
            }
            List<ProductCategory> Cates = ProductCategory.GetActiveCategoriesByParentCategoryForPos(0);
            if (Cates == null) return;
            ProductCategory cate = Cates.Find(d => d.Id == item.RelatedProduct.ProductCategoryID);
            if (cate == null) return;

            if (cCount.ContainsKey(cate.Id))
            {
                cCount[cate.Id] += item.Quantity;
            }
            else
            {
                cCount.Add(cate.Id, item.Quantity);
            }

            while (cate != null && cate.ParentCategoryID > 0)
            {
                if (cCount.ContainsKey(cate.ParentCategoryID))
                {
                    cCount[cate.ParentCategoryID] += item.Quantity;
                }
                else
                {
                    cCount.Add(cate.ParentCategoryID, item.Quantity);
                }
                cate = Cates.Find(d => d.Id == cate.ParentCategoryID);
            }
        }

        /// <summary>
        /// 选中某菜项
        /// </summary>
        private void dgv_detail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking a row without a Tag, such as a discount row, clears the shared selection,
            // so the item-level buttons turn off.
            if (dgv_detail.CurrentRow == null || dgv_detail.CurrentRow.Tag == null)
            {
                App.POS.CurrentSelectedOrderDetailItem = null;
            }
            else
            {
                App.POS.CurrentSelectedOrderDetailItem = dgv_detail.CurrentRow.Tag as SalesOrderItem;
            }
            SetMenuStatusForItem();
        }

        private void dgv_detail_SelectionChanged(object sender, EventArgs e)
        {
        }

        private void btnAddQty_Click(object sender, EventArgs e)
        {
            // An unsent line gains 1 in place: SetQtyAndPrice keeps the price, and the current
            // row's quantity and amount cells are refreshed. A sent line cannot change, so Repeat
            // adds a new line, which ShowItem appends. The in-place update writes to CurrentRow,
            // which has to be the selected line's row.
            if (App.POS.CurrentSelectedOrderDetailItem == null) return;
            if (!App.POS.CurrentSelectedOrderDetailItem.FlagSentToKitchen)
            {
                BELVANIA.POS.Commom.SetQtyAndPrice(_CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem, App.POS.CurrentSelectedOrderDetailItem.Quantity + 1, App.POS.CurrentSelectedOrderDetailItem.UnitPrice, 0);
                dgv_detail.CurrentRow.Cells[3].Value = (double)App.POS.CurrentSelectedOrderDetailItem.Quantity;
                dgv_detail.CurrentRow.Cells[4].Value = (double)App.POS.CurrentSelectedOrderDetailItem.SalesAmount;
                ShowTotalAmount();
            }
            else
            {
                Instruction.Item.Repeat(_CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
                ShowItem();
            }
        }

        private void btnNuisQty_Click(object sender, EventArgs e)
        {
            // Settled orders ask before touching a sent line. A sent line has one unit recalled.
            // An unsent line at quantity 1 or less is deleted; otherwise it drops by 1 (3 becomes
            // 2). If the line is still in the order its row is updated in place; otherwise the
            // whole grid is redrawn.
            if (App.POS.CurrentSelectedOrderDetailItem == null) return;
            SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (_CurrentSalesOrder.FlagOrderSettled)
            {
                if (item.FlagSentToKitchen)
                {
                    if (!App.POSConfirm("帐单已结帐，你确定还要删除菜品吗！"))
                    {
                        return;
                    }
                }
            }
            if (item.FlagSentToKitchen)
            {
                BELVANIA.POS.Commom.Recall(_CurrentSalesOrder, item, 1);
            }
            else
            {
                if (item.Quantity <= 1)
                {
                    BELVANIA.POS.Commom.DeleteItem(_CurrentSalesOrder);
                }
                else
                {
                    BELVANIA.POS.Commom.SetQtyAndPrice(_CurrentSalesOrder, item, item.Quantity - 1, item.UnitPrice, 0);
                }
            }
            if (_CurrentSalesOrder.Items.Contains(item))
            {
                dgv_detail.CurrentRow.Cells[3].Value = (double)App.POS.CurrentSelectedOrderDetailItem.Quantity;
                dgv_detail.CurrentRow.Cells[4].Value = (double)App.POS.CurrentSelectedOrderDetailItem.SalesAmount;
            }
            else
            {
                ShowOrder();
            }
        }
        #endregion

        #region 功能按鈕

        /// <summary>
        /// 菜單顯示計數器
        /// </summary>
        private DateTime FuncStartShowTime = DateTime.Now;

        private void timer_Tick(object sender, EventArgs e)
        {
            // Runs every 800 ms. CustomerQR is polled on each tick. Once the deadline set by the
            // last menu click has passed, the menu highlight is cleared, the secondary panel is
            // closed and the arrow reset on every tick until the next menu click, so an open panel
            // closes within about 15.8 seconds. The highlighted slots then get SwipeColor.
            CustomerQR();
            //判定是否還有菜單到時間需要隐藏
            if (DateTime.Now > FuncStartShowTime)
            {
                if (CurrentMenuButton != null)
                {
                    CurrentMenuButton.BackColor = Color.DarkBlue;
                }
                pnlFuncOther.Visible = false;
                MenuBtns.Find(d => d.Name.Equals("other", StringComparison.CurrentCultureIgnoreCase)).Text = GetMenuLogo();
            }
            if (CurrentCategoryButton != null)
            {
                CurrentCategoryButton.SwipeColor();
            }
            if (CurrentCategory2Button != null)
            {
                CurrentCategory2Button.SwipeColor();
            }
            if (CurrentProductButton != null)
            {
                CurrentProductButton.SwipeColor();
            }
        }

        private string GetMenuLogo()
        {
            // The arrow points the way the secondary panel will move. In the top layout it shows
            // "∧" while open and "∨" while closed; the bottom layout reverses this.
            if (MenuPostion.Equals("Top", StringComparison.CurrentCultureIgnoreCase))
            {
                if (pnlFuncOther.Visible)
                {
                    return "∧";
                }
                else
                {
                    return "∨";
                }
            }
            else
            {
                if (pnlFuncOther.Visible)
                {
                    return "∨";
                }
                else
                {
                    return "∧";
                }
            }
        }


        /// <summary>
        /// 单品价格修改，在各类修改之前.
        /// </summary>
        private void EditPrice()
        {
            // Only opens the digit keyboard with KeySource "ItemPrice"; keyboard_OKClick applies
            // the price. The panel goes 300 pixels left of the pointer, clamped to 0, and 320
            // above pnlFuncOther, or 320 below it if that would be above y 10. A pointer at x 200
            // gives x 0.
            SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item == null)
            {
                App.POSError("没有选择菜品!");
                return;
            }


            keyboard.KeySource = "ItemPrice";
            keyboard.KeyBoardType = KeyBoardType.Digit;

            int pos = Control.MousePosition.X - 300;
            if (pos < 0) pos = 0;
            int top = pnlFuncOther.Top - 320;
            if (top < 10) top = pnlFuncOther.Top + 320;
            pnlKeyBoard.Location = new Point(pos, top);
            pnlKeyBoard.Visible = true;
        }

        /// <summary>
        /// 赠送操作
        /// </summary>
        private void Gift()
        {
            // Toggles a gift marker on the selected line. It looks for an option whose name
            // contains the gift caption. If none exists, a zero-priced one is added; if one
            // exists, it is removed from the list and the stored option rows for this line are
            // deleted on both the local and console terminals. The line is then recalculated and
            // saved, the order recalculated, and the grid redrawn.
            SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item == null)
            {
                App.POSError("没有选择菜品!");
                return;
            }
            if (item.RelatedProduct.FlagAllowGift == false)
            {
                App.POSError("此产品不允许赠送!");
                return;
            }
            if (item.Options == null)
            {
                item.Options = new List<BELVANIA.Business.OptionItem>();
            }
            OptionItem fgift = item.Options.Find(d => d.OptionItemName.IndexOf("赠送") >= 0);
            if (fgift == null)
            {
                fgift = new OptionItem();
                fgift.OptionItemName = "赠送";
                fgift.Price = 0;
                fgift.Quantity = 0;
                item.Options.Add(fgift);
            }
            else
            {
                item.Options.Remove(fgift);
                SalesOrderDetailOptionItem option = SalesOrderDetailOptionItem.NewSalesOrderDetailOptionItem();
                option.OptionItemID = fgift.OptionItemID;
                option.SalesOrderDetailGuid = item.GUID;
                option.InstructionID = fgift.InstructionID;
                option.OptionName = fgift.OptionItemName;
                option.OptionPrice = fgift.Price;
                option.RealDeleteBySalesOrderDetail(item.GUID, App.LocalTerminal.TerminalNumber);
                option.RealDeleteBySalesOrderDetail(item.GUID, App.ConsoleTerminal.TerminalNumber);
            }

            item.CalculateSelf();
            item.Save();
            _CurrentSalesOrder.calculate();
            ShowOrder();
        }

        /// <summary>
        /// 称重菜品重量确认
        /// </summary>
        private void Weight()
        {
            // Opens the digit keyboard with KeySource "Weight", placed like the price keyboard but
            // relative to pnlFunc. keyboard_OKClick then sets the quantity and counts the
            // confirmation.
            SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item == null)
            {
                App.POSError("没有选择菜品!");
                return;
            }


            keyboard.KeySource = "Weight";
            keyboard.KeyBoardType = KeyBoardType.Digit;

            int pos = Control.MousePosition.X - 300;
            if (pos < 0) pos = 0;
            int top = pnlFunc.Top - 320;
            if (top < 10) top = pnlFunc.Top + 320;
            pnlKeyBoard.Location = new Point(pos, top);
            pnlKeyBoard.Visible = true;
        }

        /// <summary>
        /// 单品数量修改
        /// </summary>
        private void EditQty()
        {
            // Opens the digit keyboard with KeySource "ItemQty". The new quantity is applied in
            // keyboard_OKClick only if the input parses as a decimal.
            SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item == null)
            {
                App.POSError("没有选择菜品!");
                return;
            }


            keyboard.KeySource = "ItemQty";
            keyboard.KeyBoardType = KeyBoardType.Digit;

            int pos = Control.MousePosition.X - 300;
            if (pos < 0) pos = 0;
            int top = pnlFunc.Top - 320;
            if (top < 10) top = pnlFunc.Top + 320;
            pnlKeyBoard.Location = new Point(pos, top);
            pnlKeyBoard.Visible = true;
        }
        /// <summary>
        /// 退菜操作
        /// </summary>
        private void DeleteItem()
        {
            // A sent line on a settled order needs confirmation. The delete itself goes through
            // Commom.DeleteItem with the order, then the grid is fully redrawn.
            SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item == null)
            {
                App.POSError("没有选择菜品!");
                return;
            }
            if (_CurrentSalesOrder.FlagOrderSettled == true)
            {
                if (item.FlagSentToKitchen)
                {
                    if (App.POSConfirm("帐单已结帐，你确定还要删除菜品吗！") == false)
                    {
                        return;
                    }
                }
            }

            BELVANIA.POS.Commom.DeleteItem(_CurrentSalesOrder);
           ShowOrder();
        }

        /// <summary>
        /// 清台
        /// </summary>
        private void DeleteOrder()
        {
            // Settled orders cannot be deleted here. An order counts as sent if it is flagged
            // sent, has status Unfinished or Holden, or has any sent line. Sent orders need the
            // Cancel Order permission or an authorising user, and that user is recorded as
            // ManageUser and in the audit log. The confirmation text depends on whether the order
            // was sent.
            if (_CurrentSalesOrder.FlagOrderSettled == true)
            {
                App.POSInfo("帐单已结帐，不能删除，如果需要使用此台，请清台！");
                return;
            }

            User user = App.CurrentUser;

            if (_CurrentSalesOrder == null)
            {
                // 退出
                App.POS.ExitPos(Program.FrmMain, _CurrentSalesOrder);
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                bool HasSent = false;
                if (_CurrentSalesOrder.FlagSentToKitchen || _CurrentSalesOrder.Status == SalesOrderStatus.Unfinished || _CurrentSalesOrder.Status == SalesOrderStatus.Holden)
                {
                    HasSent = true;
                }
                else
                {
                    // 存在送厨 则检查权限
                    foreach (SalesOrderItem item in _CurrentSalesOrder.Items)
                    {
                        if (item.FlagSentToKitchen)
                        {
                            HasSent = true;
                            break;
                        }
                    }
                }

                if (HasSent) // 已经送厨
                {
                    if (!App.HasPermission("Cancel Order", PermissionType.Execute))
                    {
                        user = BELVANIA.Forms.FrmOperationAuth.GetUser("Cancel Order");
                    }
                    if (user == null)
                    {
                        return;
                    }
                }
                bool Flag = false;
                if (HasSent)
                {
                    Flag = App.POSConfirm(Language.Get("TheOrderSentToTheKitchenDoYouStillDELETETheOrder", "The order sent to the kitchen,do you still DELETE the order?"));
                }
                else
                {
                    Flag = App.POSConfirm(Language.Get("ConfirmDeletingTheOrder", "确定要删除此订单吗？"));
                }

                if (Flag)
                {
                    // The shared line and discount selections are cleared first, so nothing later
                    // acts on lines of the cancelled order.
                    App.POS.CurrentSelectedOrderDetailItem = null;
                    App.POS.CurrentSelectedOrderDiscountItem = null;
                    try
                    {
                        if (HasSent) // 如果已经送厨 则记录单据删除
                        {
                            // A receipt time more than a day old is moved to now. For example, a
                            // receipt from two days ago becomes the current time before the order
                            // is updated and deleted.
                            if (_CurrentSalesOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))
                            {
                                _CurrentSalesOrder.ReceiptDateTime = DateTime.Now;
                            }
                            _CurrentSalesOrder.ManageUser = user;
                            // With audit logging on, the comment typed in the audit dialog is
                            // stored in the order's note together with a cancel prefix, before the
                            // order is flagged deleted and saved.
                            if (App.AuditlogEnabled & HasSent)
                            {
                                AuditLog.AuditLog auidtLog = new AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.CancelOrder, user.Id, _CurrentSalesOrder.ShortID, _CurrentSalesOrder.Id, Guid.Empty, _CurrentSalesOrder.ShowTotalReceived);
                                auidtLog.ShowDialog();
                                _CurrentSalesOrder.Priority = "此台订单取消 " + auidtLog.GetComment;
                                auidtLog.Dispose();
                            }
                            Utility.WriteLog(_CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber, "CancelOrder: ");
                            _CurrentSalesOrder.FlagBeDeleted = true;
                            new Instruction.Order().Update(_CurrentSalesOrder);

                            App.POS pos = new App.POS();
                            pos.SalesOrderDelete(_CurrentSalesOrder, user.Id, BELVANIA.AuditLog.AuditLogType.CancelOrder, "Cancel Order");
                        }
                        // An unsent order is simply dropped: the field is set to null and ExitPos
                        // is called with it. Only sent orders are flagged deleted and passed to
                        // SalesOrderDelete.
                        _CurrentSalesOrder = null;
                        App.POS.ExitPos(Program.FrmMain, _CurrentSalesOrder);
                    }
                    catch (System.Exception ex)
                    {
                        Utility.WriteErrorLog(_CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber + " Error:" + ex.Message, "CancelOrder: ");
                        App.POSError(Language.Get("CancelOrder", "Cancel Order") + ":" + ex.Message);
                        App.POS.ExitPos(Program.FrmMain, _CurrentSalesOrder);
                    }

                    // The form closes with OK whether the cancellation succeeded or failed with the
                    // error shown.
                    this.DialogResult = DialogResult.OK;
                }
            }
        }
        /// <summary>
        /// 菜品做法操作
        /// </summary>
        private void SetOption()
        {
            // Opens the option dialog for the selected line. On OK it finds the line with the same
            // GUID among top-level lines, then combo children, then modifiers of combo children,
            // then top-level modifiers. The first match gets the options and is recalculated; the
            // done flag ends all the nested loops. AddItemList runs whether or not the dialog was
            // confirmed, and errors are shown as a POS error.
            SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item == null)
            {
                App.POSError("没有选择菜品!");
                return;
            }
            try
            {
                item.RelatedSalesOrder = _CurrentSalesOrder;
                Forms.FrmItemOption2 form = new Forms.FrmItemOption2(item);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    List<OptionItem> lstOption = form.OptionItems;
                    foreach (SalesOrderItem orderItem in _CurrentSalesOrder.Items)
                    {
                        if (orderItem.GUID == item.GUID)
                        {
                            orderItem.SetItemOptions(lstOption);
                            orderItem.CalculateSelf();
                            break;
                        }
                        bool done = false;
                        foreach (SalesOrderItem combo in orderItem.ComboSelectionItems)
                        {
                            if (combo.GUID == item.GUID)
                            {
                                combo.SetItemOptions(lstOption);
                                combo.CalculateSelf();
                                done = true;
                                break;
                            }
                            foreach (SalesOrderItem modifier in combo.ModifierItems)
                            {
                                if (modifier.GUID == item.GUID)
                                {
                                    modifier.SetItemOptions(lstOption);
                                    modifier.CalculateSelf();
                                    done = true;
                                    break;
                                }
                            }
                            if (done) break;
                        }
                        if (done) break;
                        foreach (SalesOrderItem modifier in orderItem.ModifierItems)
                        {
                            if (modifier.GUID == item.GUID)
                            {
                                modifier.SetItemOptions(form.OptionItems);
                                modifier.CalculateSelf();
                                done = true;
                                break;
                            }
                        }
                        if (done) break;
                    }
                    ShowOrder();
                }
                form.Dispose();
                Instruction.Order.AddItemList(item);
            }
            catch (Exception ex)
            {
                App.POSError(Language.Get("Option", "Option") + ":" + ex.Message);
            }
        }

        private void Customer(object sender)
        {
            // After the selection instruction, a chosen customer's name goes on the clicked button
            // and in brackets after the cached table title. Without a customer, nothing changes.
            Instruction.Order.SelectCustomer(_CurrentSalesOrder);
            if (_CurrentSalesOrder.Customer != null)
            {
                ((Control)sender).Text = _CurrentSalesOrder.Customer.FullName;

                if (string.IsNullOrEmpty(TableTitle))
                {
                    TableTitle = lblTableTitle.Text;
                }

                lblTableTitle.Text = string.Format("{0}[{1}]", TableTitle, _CurrentSalesOrder.Customer.FullName);
            }
        }

        private void CustomerQR()
        {
            // Runs on every timer tick. When QrCustomer reports a change and
            // App.CurrentDeliveryCustomer has a non-empty ID, the order customer's name is shown
            // in brackets after the cached table title.
            if (Instruction.Order.QrCustomer(_CurrentSalesOrder))
            {
                if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
                {
                    if (string.IsNullOrEmpty(TableTitle))
                    {
                        TableTitle = lblTableTitle.Text;
                    }
                    lblTableTitle.Text = string.Format("{0}[{1}]", TableTitle, _CurrentSalesOrder.Customer.FullName);
                }
            }
        }

        private void ApplyDiscount(SalesOrder order, SalesOrderItem item, Discount discount)
        {
            // Sets or, with null, removes the manual discount on a line; the discount user is 0
            // when removed. The line is written twice: first with Server set to the console
            // terminal when it is connectable, then with the order's own server. The order is
            // updated afterwards and the grid redrawn.
            item.LastUpdateTime = DateTime.Now;
            item.SetManualDiscount(discount);
            item.DiscountUserID = discount != null ? App.CurrentUser.Id : 0;

            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                item.Server = App.ConsoleTerminal.TerminalNumber;
                item.Update();
            }

            item.Server = order.Server;
            item.Update();

            new Instruction.Order().Update(order);
            this.ShowOrder();
        }

        private void DiscountItem()
        {
            // Item discounts need the Discount Item permission or an authorising user, who becomes
            // the main form's ManageUser. Combo members, modifiers and products that do not allow
            // discounts only get a message. A line with no discount gets one chosen in a dialog; a
            // discounted line has it removed after confirmation. AddItemList runs for allowed
            // products even when nothing was applied.
            SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item == null)
            {
                App.POSError("没有选择菜品!");
                return;
            }
            User user = App.CurrentUser;


            if (!App.HasPermission("Discount Item", PermissionType.Execute))
            {
                user = BELVANIA.Forms.FrmOperationAuth.GetUser("Discount Item");
            }
            if (user == null)
            {
                return;
            }

            Program.FrmMain.ManageUser = user;
            if (item.Type.HasFlag(ProductType.ComboSelection))
            {
                App.POSInfo(Language.Get("TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt", "套餐内的产品不能打折"));
            }
            else if (item.FlagIsModifier)
            {
                App.POSInfo(Language.Get("TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt", "做法说明不能打折"));
            }
            else if (item.RelatedProduct.FlagDiscountAllowed)
            {
                if (item.RelatedDiscount == null)
                {
                    // 没有折扣 则需要添加一个新的
                    Forms.frmApplyDiscount form = new Forms.frmApplyDiscount(item);
                    if (form.ShowDialog() == DialogResult.OK)  // 执行打折
                    {
                        ApplyDiscount(_CurrentSalesOrder, item, form.SelectedDiscount);
                        BELVANIA.POS.Commom.IsExitToFloorPlan = false;
                        Instruction.Item.IsAddNew = true;
                    }
                    form.Dispose();
                }
                else
                {
                    // 有折扣, 则去掉折扣 - 让客人知道, 折扣取消了
                    string Message = Language.Get(
                         "ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure",
                         Properties.Resources.ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure);
                    if (App.POSConfirm(Message))
                    {
                        ApplyDiscount(_CurrentSalesOrder, item, null);
                        BELVANIA.POS.Commom.IsExitToFloorPlan = false;
                        Instruction.Item.IsAddNew = true;
                    }
                }
                Instruction.Order.AddItemList(item);
            }
            else
            {
                // 不可以打折
                App.POSInfo(Language.Get(
                    "CanTApplyDiscountOnTheItemBecauseTheProductIsnTAllowedToApplyDiscount",
                    Properties.Resources.CanTApplyDiscountOnTheItemBecauseTheProductIsnTAllowedToApplyDiscount));
            }
        }

        private void ApplyDiscount(SalesOrder order, Discount discount)
        {
            // Sets the order-level discount (null removes it) and recalculates. The order is saved
            // only once it has been sent, and the grid is always redrawn.
            if (order != null)
            {
                order.OrderDiscount = discount;

                order.calculateDiscount();
                if (order.FlagSentToKitchen)
                {
                    new Instruction.Order().Update(order);
                }
                // 展示 产品和 汇总
                ShowOrder();
            }
        }
        /// <summary>
        /// 订单折扣
        /// </summary>
        private void DiscountOrder()
        {
            // Order discounts need the Discount Order permission or an authorising user. Null
            // orders and Finished orders are left alone. With no discount yet: prize discounts are
            // used when FlagPrizeDiscountEnabled is set; otherwise the discount-type dialog
            // decides between a regular discount and a gift card. An existing discount is removed
            // after confirmation, and its user id and gift card number are cleared.
            User CurrentUser = App.CurrentUser;

            if (!App.HasPermission("Discount Order", PermissionType.Execute))
            {
                CurrentUser = BELVANIA.Forms.FrmOperationAuth.GetUser("Discount Order");
            }
            if (CurrentUser == null)
                return;

            Program.FrmMain.ManageUser = CurrentUser;
            if (_CurrentSalesOrder == null)
                return;
            if (_CurrentSalesOrder.Status == SalesOrderStatus.Finished)
                return;
            if (_CurrentSalesOrder.OrderDiscount == null)
            {
                if (AppConfiguration.GetValue("FlagPrizeDiscountEnabled", false))
                {
                    Instruction.Order.GetPrizeDiscount(_CurrentSalesOrder, CurrentUser.Id);
                }
                else
                {
                    // Stays 0, meaning the regular discount dialog, unless gift checkout and
                    // FlagGiftcardDiscountEnabled are both on and the type dialog returns another
                    // value.
                    int flag = 0;
                    if (App.CheckOutGiftEnabled && AppConfiguration.GetValue("FlagGiftcardDiscountEnabled", false))
                    {
                        Forms.POS.frmSelectDiscountType dlg = new Forms.POS.frmSelectDiscountType();
                        dlg.ShowDialog();
                        flag = dlg.DiscountType;
                    }
                    if (flag == 0)
                    {
                        Forms.frmApplyDiscount form = new Forms.frmApplyDiscount(_CurrentSalesOrder);
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            Discount discount = form.SelectedDiscount;
                            if (discount != null)
                            {
                                _CurrentSalesOrder.OrderDiscountUserID = CurrentUser.Id;
                                ApplyDiscount(_CurrentSalesOrder, discount);
                            }
                        }
                        form.Dispose();
                    }
                    else
                    {
                        Dictionary<int, decimal> tenderAmounts = new Dictionary<int, decimal>();
                        Forms.POS.FormGiftCard dlg = new Forms.POS.FormGiftCard(_CurrentSalesOrder, tenderAmounts);
                        dlg.Payment = _CurrentSalesOrder.TotalReceivedAmount;
                        dlg.Order = _CurrentSalesOrder;
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // The gift card dialog yields a discount only through a positive
                            // DiscountID that loads. The card number is stored with that discount.
                            if (dlg.DiscountID > 0)
                            {
                                Discount dis = new Discount().Get(dlg.DiscountID);
                                if (dis != null)
                                {
                                    _CurrentSalesOrder.OrderDiscountUserID = CurrentUser.Id;
                                    _CurrentSalesOrder.GiftCardNumber = dlg.CardNumber;
                                    ApplyDiscount(_CurrentSalesOrder, dis);
                                }
                            }
                        }
                        dlg.Dispose();
                    }
                }
            }
            else
            {
                string message =
                    Language.Get(
                        "ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure",
                        Properties.Resources.ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure);

                if (App.POSConfirm(message))
                {
                    _CurrentSalesOrder.OrderDiscountUserID = 0;
                    _CurrentSalesOrder.GiftCardNumber = string.Empty;
                    ApplyDiscount(_CurrentSalesOrder, null);
                    BELVANIA.POS.Commom.IsExitToFloorPlan = false;
                    Instruction.Item.IsAddNew = true;
                }
            }
        }

        #region 发送厨房
        private void Send()
        {
            // Commom.Send returning false stops silently, without a message. After a send,
            // SendButtonMode 1 leaves the POS and closes the form with OK; any other mode redraws
            // the order, and a redraw error is only logged. Errors from the send itself are logged
            // and shown to the user.
            if (_CurrentSalesOrder == null)
            {
                return;
            }
            try
            {
                Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", _CurrentSalesOrder.Id), "btnSendOrder_Click");
                if (!BELVANIA.POS.Commom.Send(_CurrentSalesOrder, true, true))
                {
                    return;
                }
                Utility.WriteLog(string.Format("Finished to send the sales order({0}) to the kitchen.", _CurrentSalesOrder.Id), "btnSendOrder_Click");

                // 如果配置是送厨后退出 POS or OrderTaker 界面 则 ... 返回 primary
                if (App.SendButtonMode == 1)
                {
                    App.POS.ExitPos(Program.FrmMain, _CurrentSalesOrder);
                    this.DialogResult = DialogResult.OK;
                }
                else    // 否则 -> 显示订单
                {
                    try
                    {
                        ShowOrder();
                    }
                    catch (System.Exception ex)
                    {
                        Utility.WriteErrorLog(_CurrentSalesOrder.Id + "  SendButtonMode=" + App.SendButtonMode.ToString() + " Error:" + ex.Message, "SendOrder.SalesOrderContainer.Display");
                    }
                }
            }
            catch (Exception ex)
            {
                // 僅記錄送厨產生的錯誤
                Utility.WriteErrorLog(_CurrentSalesOrder.Id + " Error:" + ex.Message, "SendOrder : ");
                App.POSError(string.Format(Language.Get("SendOrderFailPleaseTryAgain", "Send Order : {0} fail ! please try again !"), _CurrentSalesOrder.Id));
            }
        }

        #endregion


        #region 退出
        private void Exit()
        {
            // The order's note is cleared for this exit when the order has a note,
            // Instruction.Item.IsPrintInfo is set and unsent lines exist. Every path that keeps
            // the order restores it: a cancelled confirm, a failed send, and the normal end.
            bool FlagNotSend = true;
            string prority = "";
            if (_CurrentSalesOrder != null)
            {
                prority = _CurrentSalesOrder.Priority;
            }
            //判定是否点菜跳下一台后不下厨
            if (_CurrentSalesOrder != null && _CurrentSalesOrder.Priority.Length > 0 && Instruction.Item.IsPrintInfo)
            {
                FlagNotSend = _CurrentSalesOrder.Items.Exists(d => d.FlagSentToKitchen == false);
                if (FlagNotSend)
                {
                    _CurrentSalesOrder.Priority = string.Empty;
                }
            }

            #region 
            try
            {
                if (_CurrentSalesOrder != null)
                {
                    // Exit modes 1 and 2 discard unsent lines, after an optional confirmation.
                    // Each discarded line is removed from the item list and only sent lines are
                    // kept. Every other mode sends the order first, and a failed send aborts the
                    // exit.
                    if (App.ExitButtonMode == 1 || App.ExitButtonMode == 2)
                    {
                        if (_CurrentSalesOrder.Items.Exists(d => d.FlagSentToKitchen == false))
                        {
                            if (App.ExitWithoutSaveOrderWarningMessageEnabled)
                            {
                                if (!App.POSConfirm(Language.Get("ExitWithoutSavingTheOrder", "Exit without saving the order?")))
                                {
                                    _CurrentSalesOrder.Priority = prority;
                                    return;
                                }
                            }
                        }
                        _CurrentSalesOrder.Items.FindAll(d => d.FlagSentToKitchen == false).ForEach(d => Instruction.Order.DeleteItemList(d));
                        _CurrentSalesOrder.Items = _CurrentSalesOrder.Items.FindAll(d => d.FlagSentToKitchen == true);
                    }
                    else
                    {

                        Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", _CurrentSalesOrder.Id), "ExitButtonMode =Send and Exit");
                        if (!BELVANIA.POS.Commom.Send(_CurrentSalesOrder, true, true))
                        {
                            _CurrentSalesOrder.Priority = prority;
                            return;
                        }
                    }
                }
                else
                {
                    BELVANIA.POS.Commom.IsExitToFloorPlan = true;
                    Instruction.Item.IsAddNew = false;
                }
                // Modes 2 and 4 ask the app to return to login instead of the floor plan, unless
                // the exit is already going to the floor plan.
                if ((App.ExitButtonMode == 2 || App.ExitButtonMode == 4) && !BELVANIA.POS.Commom.IsExitToFloorPlan)
                {
                    App.IsExitToLogin = true;
                }

                if (_CurrentSalesOrder != null)
                {
                    //重置priority
                    _CurrentSalesOrder.Priority = prority;
                }
                App.POS.ExitPos(Program.FrmMain, _CurrentSalesOrder);
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "POSFORMFULL.Exit");
            }
            #endregion
            // The dialog result reflects what is left after discarding. With mode 1, two sent
            // lines and one unsent line leave two lines, so the result is OK; only unsent lines
            // leave none, so the result is Cancel.
            if (this._CurrentSalesOrder != null && this._CurrentSalesOrder.Items.Count > 0)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }
        #endregion
        #endregion

        #region 虚拟键盘改变Qty
        //0.Action To On KeyBoard Qry OK button
        private void keyboard_OKClick(object sender, EventArgs e)
        {
            // Hides the keyboard, then applies its value according to KeySource. Quantity, price
            // and weight take effect only when the input parses as a decimal, and price only when
            // it differs from the current price. The grid's CurrentRow is updated in place, so it
            // must still be the selected line's row. Search input needs nothing here.
            pnlKeyBoard.Visible = false;
            if (keyboard.KeySource == "ItemQty")
            {
                // 修改品项数量
                if (App.POS.CurrentSelectedOrderDetailItem != null)
                {
                    decimal ma = App.POS.CurrentSelectedOrderDetailItem.Quantity;
                    if (decimal.TryParse(keyboard.KeyValue, out ma))
                    {
                        BELVANIA.POS.Commom.SetQtyAndPrice(_CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem, ma, App.POS.CurrentSelectedOrderDetailItem.UnitPrice, 0);
                        dgv_detail.CurrentRow.Cells[3].Value = (double)App.POS.CurrentSelectedOrderDetailItem.Quantity;
                        dgv_detail.CurrentRow.Cells[4].Value = (double)App.POS.CurrentSelectedOrderDetailItem.SalesAmount;
                        ShowTotalAmount();
                    }
                }
            }
            else if (keyboard.KeySource == "People")
            {
                // Setting the text raises tPeople_TextChanged, which parses the count and stores
                // it on the order.
                tPeople.Text = keyboard.KeyValue;
            }
            else if (keyboard.KeySource == "ItemPrice")
            {
                // 修改品项价格
                if (App.POS.CurrentSelectedOrderDetailItem != null)
                {
                    decimal ma = 0;
                    if (decimal.TryParse(keyboard.KeyValue, out ma) && ma != App.POS.CurrentSelectedOrderDetailItem.UnitPrice)
                    {
                        BELVANIA.POS.Commom.SetQtyAndPrice(_CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem, App.POS.CurrentSelectedOrderDetailItem.Quantity, ma, 0);
                        dgv_detail.CurrentRow.Cells[2].Value = (double)ma;
                        dgv_detail.CurrentRow.Cells[4].Value = (double)App.POS.CurrentSelectedOrderDetailItem.SalesAmount;
                        ShowTotalAmount();
                    }
                }
            }
            else if (keyboard.KeySource == "Weight")
            {
                // 修改品项重量
                if (App.POS.CurrentSelectedOrderDetailItem != null)
                {
                    decimal ma = App.POS.CurrentSelectedOrderDetailItem.Quantity;
                    if (decimal.TryParse(keyboard.KeyValue, out ma))
                    {
                        // The confirmation count is raised before the quantity is set. With the
                        // default config of 1, the first confirm makes the count 1, and the next
                        // status refresh locks the quantity and weight buttons.
                        App.POS.CurrentSelectedOrderDetailItem.WeightRecognitionCount++;
                        BELVANIA.POS.Commom.SetQtyAndPrice(_CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem, ma, App.POS.CurrentSelectedOrderDetailItem.UnitPrice, 0);
                        dgv_detail.CurrentRow.Cells[3].Value = (double)App.POS.CurrentSelectedOrderDetailItem.Quantity;
                        dgv_detail.CurrentRow.Cells[4].Value = (double)App.POS.CurrentSelectedOrderDetailItem.SalesAmount;
                        ShowTotalAmount();
                    }
                }
            }
        }
        //1.Action to KeyBoard Cancel button
        private void keyboard_CloseClick(object sender, EventArgs e)
        {
            pnlKeyBoard.Visible = false;
        }

        private void keyboard_TextChanged(object sender, EventArgs e)
        {
            // The search text comes from sender.ToString(), upper-cased. Products whose PinYin,
            // Name or ProductNumber contain it become the product list, and paging restarts at the
            // first page.
            string keyboardValue = sender.ToString().ToUpper();
            if (keyboard.KeySource == "SearchProduct")
            {
                ProductIndex = 0;
                List<Product> ProductAll = Product.GetProductAllForPOSByCategory().FindAll(d => d.PinYin.IndexOf(keyboardValue) >= 0 || d.Name.IndexOf(keyboardValue) >= 0 || d.ProductNumber.IndexOf(keyboardValue) >= 0);
                List<ProductButton> buts = ProductButton.GetProductButtonsByCategory(0).FindAll(d => d.ProductID > 0);
                ProductButtons = buts.FindAll(d => ProductAll.Exists(p => p.Id == d.ProductID));
                ShowProducts();
            }
        }
        #endregion

        private void lblTableTitle_Click(object sender, EventArgs e)
        {
            // Toggles the stored width style: a stored 1 becomes 2 and any other value becomes 1.
            // The whole order area is then rebuilt from page one, and the products page through
            // the current ProductButtons.
            int a = BELVANIA.FloorPlan.Commom.Function.GetValue("FullOrderScreenWidthStyle", 1);
            if (a == 1)
                BELVANIA.FloorPlan.Commom.Function.SaveValueToConfig("FullOrderScreenWidthStyle", "2");
            else
                BELVANIA.FloorPlan.Commom.Function.SaveValueToConfig("FullOrderScreenWidthStyle", "1");
            CategoryIndex = 0;
            ProductIndex = 0;
            SetWidth();
            InitOrderLayout();
            ShowCategory();
            ShowProducts();
        }
        private void SetWidth()
        {
            // Style 1 makes the detail panel 370 wide and hides the sales-user box and the last
            // two grid columns (user and time). Style 2 makes it 500 wide and shows them again.
            // Any other value changes nothing. pnlOrder takes the rest of the width: on a form
            // 1024 wide, with the detail panel at x 6 in style 1, it becomes 648 wide starting at
            // x 376.
            int a = BELVANIA.FloorPlan.Commom.Function.GetValue("FullOrderScreenWidthStyle", 1);
            switch (a)
            {
                case 1:
                    {
                        pnlDetail.Width = 370;
                        pnlOrder.Width = this.Width - pnlDetail.Width - pnlDetail.Left;
                        pnlOrder.Left = pnlDetail.Left + pnlDetail.Width;
                        lblSalesUser.Visible = false;
                        tSalesUser.Visible = false;
                        tPeople.Left = pnlDetail.Width - tPeople.Width - 10;
                        lblPeople.Left = tPeople.Left - lblPeople.Width - 3;

                        int n = dgv_detail.Columns.Count;
                        dgv_detail.Columns[n - 1].Visible = false;
                        dgv_detail.Columns[n - 2].Visible = false;
                        break;
                    }
                case 2:
                    {
                        pnlDetail.Width = 500;
                        pnlOrder.Width = this.Width - pnlDetail.Width - pnlDetail.Left;
                        pnlOrder.Left = pnlDetail.Left + pnlDetail.Width;
                        lblSalesUser.Visible = true;
                        tSalesUser.Visible = true;
                        tSalesUser.Left = pnlDetail.Width - tSalesUser.Width - 10;
                        lblSalesUser.Left = tSalesUser.Left - lblSalesUser.Width - 3;
                        tPeople.Left = lblSalesUser.Left - tPeople.Width - 10;
                        lblPeople.Left = tPeople.Left - lblPeople.Width - 3;

                        int n = dgv_detail.Columns.Count;
                        dgv_detail.Columns[n - 1].Visible = true;
                        dgv_detail.Columns[n - 2].Visible = true;
                        break;
                    }
            }

        }
    }
}
