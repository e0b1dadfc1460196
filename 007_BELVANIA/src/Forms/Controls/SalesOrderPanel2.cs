/*
 * Renders a sales order into a details-mode ListView: one row per order item, plus rows for
 * modifiers, options, per-item discounts and promotions, combo selections, and optional footer
 * rows for subtotal, order discount, gift card bonus and tips. SetSalesOrder clears everything,
 * rebuilds the columns for the display mode and fills the rows through displayitems. Display
 * rebuilds only the rows unless no order is shown yet or the order's priority is missing from the
 * first header. AddItem adds rows for just the order's last item. While rows are built,
 * per-product and per-category quantities are collected and then pushed to the hosting form's
 * buttons, and the order total goes to that form, the customer display and a second screen.
 * Selecting a row publishes the chosen item or order discount to App.POS and asks the hosting form
 * to update its buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
namespace BELVANIA.Forms.Controls
{
	/// <summary>
	/// SalesOrderPanel displays Sales Order
	/// </summary>
	public class SalesOrderPanel2 : System.Windows.Forms.UserControl
	{
        #region Fields
        /// <summary>
        /// Row order style. displayitems treats 1 as newest-first, inserting each item's rows at
        /// the top, and any other value as appending in order. AddItem treats 0 as appending and
        /// any other value as inserting at the top. The value is read from configuration by the
        /// mode constructor and again after a seat change.
        /// </summary>
        private int OrderingScreenItemShowStyle = 0;
        /// <summary>
        /// Order list. Its columns are cleared and added again on every SetSalesOrder, so column
        /// indexes depend on the current display mode and configuration flags.
        /// </summary>
        private System.Windows.Forms.ListView lvwSalesOrder;
		/// <summary>
		/// Makes sure the event handlers and the row-height image list are attached only once,
		/// although SetSalesOrder runs SalesOrderPanel2_Load on every call. Without this guard,
		/// each rebuild would add another handler and the selection logic would run several times
		/// per click.
		/// </summary>
		bool IsInit = false;
		/// <summary>
		/// Selects the column layout. Only Ordering mode colors rows and runs the selection logic.
		/// The default is View, and the second constructor replaces it.
		/// </summary>
		OrderDisplayMode displayMode = OrderDisplayMode.View;
		/// <summary>
		/// The order now shown. ClearSalesOrder sets it to null, and Display takes null as the
		/// signal to do a full SetSalesOrder instead of a row-only refresh.
		/// </summary>
		SalesOrder currentSalesOrder = null;
        /// <summary>
        /// Number of synthetic rows (option, discount and promotion rows) made during the current
        /// build. displayitems resets it and uses it to work out row indexes.
        /// </summary>
        int OptionCount = 0;
        /// <summary>
        /// Sum of quantities per ProductID over non-deleted items. For example, two items of
        /// product 12 with quantities 1 and 2 give the entry 12 → 3.
        /// </summary>
        private Dictionary<int, decimal> ProductCount = new Dictionary<int, decimal>();
        /// <summary>
        /// The same sums keyed by the category of each item's RelatedProduct. Items with no
        /// RelatedProduct are left out.
        /// </summary>
        private Dictionary<int, decimal> GategoryCount = new Dictionary<int, decimal>();
		/// <summary>
		/// True unless the dispatch mode is ICMStyle. It decides whether the first header shows the
		/// table name and whether footer rows are built. The IsShowTotal setter can change it, but
		/// SetTotalList recomputes it.
		/// </summary>
		bool _IsShowTotal = true;
		   /// <summary>
        /// 变量作用:存储当前订单需显示数量的商品  最终进行统一显示
        /// Creating date:2014-12-01
       /// </summary>
        List<System.Windows.Forms.ListViewItem> Lvsitem = new List<System.Windows.Forms.ListViewItem>();
        /// <summary>
        /// 变量作用:存储当前订单的商品小计、合计项
        /// Creating date:2014-12-01
        /// </summary>
        List<System.Windows.Forms.ListViewItem> Lvstotal = new List<System.Windows.Forms.ListViewItem>();
        /// <summary>
        /// 变量作用：作为显示商品序号的标识
        /// Creating date:2014-12-01
        /// </summary>
        int sortOrder=1;
        /// <summary>
        /// 变量作用：记录delete的item
        /// Creating date:2016-4-15
        /// </summary>
        List<SalesOrderItem> deletedItems = null;
		#endregion Fields

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public SalesOrderPanel2()
		{
			// Creates lvwSalesOrder. This must run first because the mode constructor and every
			// later method use the list.
			InitializeComponent();
            try
            {
                // The setting holds up to three color names, separated by comma, colon or pipe, in
                // this order: normal row color, sent-item color, alternate normal color. An empty
                // part keeps the default, so "Ivory,,Honeydew" sets backColors[0] and
                // backColors[1] and leaves sentItemBackColor as Linen.
                string[] colorItems = App.OrderingDisplayBackColor.Split(new char[] { ',', ':', '|' });
                // With more than three parts no case matches, and all default colors stay.
                switch (colorItems.Length)
                {
                    case 1:
                        if (colorItems[0].Length > 0)
                        {
                            backColors[0] = Color.FromName(colorItems[0]);
                        }
                        break;
                    case 2:
                        if (colorItems[0].Length > 0)
                        {
                            backColors[0] = Color.FromName(colorItems[0]);
                        }
                        if (colorItems[1].Length > 0)
                        {
                            sentItemBackColor = Color.FromName(colorItems[1]);
                        }
                        break;
                    case 3:
                        if (colorItems[0].Length > 0)
                        {
                            backColors[0] = Color.FromName(colorItems[0]);
                        }
                        if (colorItems[1].Length > 0)
                        {
                            sentItemBackColor = Color.FromName(colorItems[1]);
                        }
                        if (colorItems[2].Length > 0)
                        {
                            backColors[1] = Color.FromName(colorItems[2]);
                        }
                        break;
                }
            }
            catch
            {
                // Any exception during parsing, such as a null setting, is only logged with the
                // raw value. Colors assigned before the failure stay in place.
                BELVANIA.Business.Utility.WriteErrorLog("The Color Error:"+App.OrderingDisplayBackColor,"OrderingDisplayBackColor");
            }
            // Totals and the table-name header are shown in every dispatch mode except ICMStyle.
            _IsShowTotal = App.OrderDispatchMode != BELVANIA.Business.DispatchMode.ICMStyle;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="displayMode"></param>
		public SalesOrderPanel2(OrderDisplayMode displayMode) : this()
		{
			// The mode is stored here so that the next SetSalesOrder builds the matching columns.
			this.displayMode = displayMode;
			lvwSalesOrder.Dock = DockStyle.Fill;
            // Convert.ToInt32 throws on a non-numeric value, and nothing here catches it, so such
            // a value stops construction. An empty or missing value keeps style 0.
            string style = FloorPlan.Commom.Function.GetValueFromConfig("OrderingScreenItemShowStyle");
            if (!string.IsNullOrEmpty(style))
            {
                OrderingScreenItemShowStyle = Convert.ToInt32(style);
            }
		}
		#endregion Constructor


		#region Private methods
		/// <summary>
		/// Custome SalesOrderPane to display sales order information.
		/// </summary>
		private void SalesOrderPanel2_Load()
		{
			// The first call wires the click, selection and header-click handlers.
			if (!IsInit)
			{
				lvwSalesOrder.SelectedIndexChanged += new EventHandler(lvwSalesOrder_SelectedIndexChanged);
				lvwSalesOrder.Click += new EventHandler(lvwSalesOrder_Click);
                lvwSalesOrder.ColumnClick += lvwSalesOrder_ColumnClick;
				IsInit = true;
                // ListView rows take their height from the small image list, so a 1-pixel-wide
                // image list of the configured height sets the row height without showing any
                // image.
                ImageList il = new ImageList();
                il.ImageSize = new Size(1, App.OrderingScreenSelectedItemListHeight); 
                lvwSalesOrder.SmallImageList = il;
			}
			// These settings are applied on every call because ClearSalesOrder resets the list
			// before each rebuild. HeaderStyle Clickable is required for the first column's
			// ColumnClick to fire.
			lvwSalesOrder.View = View.Details;
			lvwSalesOrder.AllowColumnReorder = false;
			lvwSalesOrder.HeaderStyle = ColumnHeaderStyle.Clickable;
			lvwSalesOrder.FullRowSelect = true;

            // Loads the deleted items of currentSalesOrder. SetSalesOrder assigns the order before
            // calling this method, so the lookup uses the new order. When the order is null, the
            // earlier list is kept.
            GetDeleteItems();
		}

		/// <summary>
		/// Full rebuild. It clears rows, columns and counts, then stores the order, wires the
		/// handlers, adds the columns for the mode and fills the rows. BeginUpdate and EndUpdate
		/// stop the list from repainting while it is being built.
		/// </summary>
		public void SetSalesOrder(SalesOrder salesOrder)
		{
            lvwSalesOrder.BeginUpdate();
			// ClearSalesOrder also sets currentSalesOrder to null, so the assignment must follow
			// it. The column builders read currentSalesOrder for the priority and the table name.
			ClearSalesOrder();
            currentSalesOrder = salesOrder;
            SalesOrderPanel2_Load();
			// Any other mode value adds no columns.
			switch (displayMode)
			{
				case OrderDisplayMode.Ordering:
					initForOrderingMode();
					break;
				case OrderDisplayMode.CheckOut:
					initForCheckoutMode();
					break;
				case OrderDisplayMode.View:
					initForViewMode();
					break;
				default:
					break;
			}
			// With a null order, only the headers are left, and the button counts and totals are
			// not pushed.
			if (salesOrder != null)
			{
                Utility.WriteLog("Display order and set the currentOrder to order " + salesOrder.Id.ToString() + ".", "SetSalesOrder");
				displayitems(salesOrder);
                ShowQuantityOnButton();
                ShowTotal();
			}
            lvwSalesOrder.EndUpdate();
            lvwSalesOrder.Refresh();
		}
        /// <summary>
        /// 手动换桌位的功能实现（根据指定的字段排序来改变桌位顺序）  2013年12月16日
        /// </summary>
        void lvwSalesOrder_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Only a click on the first header, with totals shown and the dispatch mode not
            // ICMStyle, starts seat renumbering. When the renumbering succeeds, the style is read
            // again and the whole order is redrawn.
            if (e.Column == 0 && App.OrderDispatchMode != BELVANIA.Business.DispatchMode.ICMStyle && _IsShowTotal)
            {
                if (new BELVANIA.POS.Commom().ChangeSeatNumber(currentSalesOrder))
                {
                    string style = FloorPlan.Commom.Function.GetValueFromConfig("OrderingScreenItemShowStyle");
                    if (!string.IsNullOrEmpty(style))
                    {
                        OrderingScreenItemShowStyle = Convert.ToInt32(style);
                    }
                    // A full SetSalesOrder is used here, not Display, so that the columns and the
                    // table-name header are rebuilt as well.
                    SetSalesOrder(currentSalesOrder);
                }
            }
        }

		/// <summary>
		/// View mode uses fixed pixel widths that do not depend on the list width.
		/// </summary>
		private void initForViewMode()
		{
			lvwSalesOrder.Columns.Add(Language.Get("Name", "Name"), 160, HorizontalAlignment.Left);
			lvwSalesOrder.Columns.Add(Language.Get("Price", "Price"), 71, HorizontalAlignment.Right);
			lvwSalesOrder.Columns.Add(Language.Get("Qty", "Qty"), 50, HorizontalAlignment.Right);
			lvwSalesOrder.Columns.Add(Language.Get("Amt", "Amt"), 65, HorizontalAlignment.Right);
			lvwSalesOrder.Columns.Add(Language.Get("Disc", "Disc"), 50, HorizontalAlignment.Right);
			lvwSalesOrder.Columns.Add(Language.Get("St", " "), 40, HorizontalAlignment.Right);	
		}

		/// <summary>
		/// The font size comes from a key per dispatch mode and defaults to 12. Column widths are
		/// percentages of the current list width, so they are fixed when the columns are built.
		/// </summary>
		private void initForOrderingMode()
		{
            float fontSize = BELVANIA.Business.AppConfiguration.GetValue("OrderingScreen." + App.OrderDispatchMode.ToString() + ".DisplayFontSize", 12f);
            lvwSalesOrder.Font = new Font(Font.FontFamily, fontSize);

            // Percent widths in this order: Qty, Price, Amt, St, and the last unnamed column.
            double[] width = { 10, 14, 18, 10, 6 };//QTY,单价，金额，座位，打折

            // Configured widths are used only when exactly five comma-separated values are given.
            // Because values are written in place, a parse error part way through keeps the values
            // already read. For example, "12,x,17,9,6" sets width[0] to 12 and leaves the rest at
            // their defaults.
            string ShowItemWidth = BELVANIA.Business.AppConfiguration.GetValue("OrderingScreen.ShowItemWidth","10,14,17,9,6");

            try
            {
                string[] str = ShowItemWidth.Split(',');
                if (str.Length == width.Length)
                {
                    for (int i = 0; i < str.Length; i++)
                    {
                        width[i] = Convert.ToDouble(str[i].Trim());
                    }
                }
            }
            catch
            {
            }

            // Pixels per percent. A 400-pixel list gives 4.0.
            double colPercent = lvwSalesOrder.Width / 100.0;
            // Sum of the percentages of the columns always added (Qty, Amt and the last column).
            // The optional Price and St columns add to it below, and the first column gets what is
            // left.
            double headSpace = width[0] + width[2] + width[4];
            // Without totals, the header reads "Product" plus two spaces and the order's Priority.
            // Display later looks for that Priority in this header to decide whether a full
            // rebuild is needed.
            if (App.OrderDispatchMode == BELVANIA.Business.DispatchMode.ICMStyle || !_IsShowTotal)
            {
                string priority = "  ";
                if (currentSalesOrder != null)
                {
                    priority+=currentSalesOrder.Priority;
                }
                lvwSalesOrder.Columns.Add( Language.Get("Product", "Product")+priority ,(int)(colPercent * 30), HorizontalAlignment.Left);
            }
            else
            {
                // In all other cases the first header shows the table name for the current order.
                lvwSalesOrder.Columns.Add(App.AppPos.GetTableName(currentSalesOrder, null), (int)(colPercent * 30), HorizontalAlignment.Left);
            }
            lvwSalesOrder.Columns.Add(Language.Get("Qty", "Qty"), (int)(colPercent * width[0]), HorizontalAlignment.Center);

            if (BELVANIA.Business.AppConfiguration.GetValue("FlagShowProductPrice", true))
            {
                lvwSalesOrder.Columns.Add(Language.Get("Price", "Price"), (int)(colPercent * width[1]), HorizontalAlignment.Right);
                headSpace += width[1];
            }

            lvwSalesOrder.Columns.Add(Language.Get("Amt", "Amt"), (int)(colPercent * width[2]), HorizontalAlignment.Center);

            if (BELVANIA.Business.AppConfiguration.GetValue("FlagShowSeatNumber", true))
            {
                lvwSalesOrder.Columns.Add(Language.Get("St", "St"), (int)(colPercent * width[3]), HorizontalAlignment.Center);
                headSpace += width[3];
            }

            lvwSalesOrder.Columns.Add(" ", (int)(colPercent * width[4]), HorizontalAlignment.Center);
            // The first column is resized to the remaining percentage minus 20 pixels. With a
            // 400-pixel list, widths 10,14,17,9,6 and both optional columns shown, headSpace is
            // 56, so the width is 4 × 44 − 20 = 156.
            lvwSalesOrder.Columns[0].Width = (int)(colPercent * (100 - headSpace)-20);
		}

		/// <summary>
		/// Checkout mode uses the same fixed columns as View mode.
		/// </summary>
		private void initForCheckoutMode()
		{
			lvwSalesOrder.Columns.Add(Language.Get("Name", "Name"), 160, HorizontalAlignment.Left);
			lvwSalesOrder.Columns.Add(Language.Get("Price", "Price"), 71, HorizontalAlignment.Right);
			lvwSalesOrder.Columns.Add(Language.Get("Qty", "Qty"), 50, HorizontalAlignment.Right);
			lvwSalesOrder.Columns.Add(Language.Get("Amt", "Amt"), 65, HorizontalAlignment.Right);
			lvwSalesOrder.Columns.Add(Language.Get("Disc", "Disc"), 50, HorizontalAlignment.Right);
			lvwSalesOrder.Columns.Add(Language.Get("St", " "), 40, HorizontalAlignment.Right);	
		}
		/// <summary>
		/// With no columns this does nothing. If the order has a non-empty Priority that the new
		/// header text does not contain, the next Display does a full SetSalesOrder.
		/// </summary>
		public void SetTableName(string name)
		{
			if (lvwSalesOrder.Columns.Count>0)
			{
				lvwSalesOrder.Columns[0].Text = name;	
			}
		}
		/// <summary>
		/// Resets the order, counts, rows and columns. The row buffers, sortOrder and colorIndex
		/// are reset by displayitems instead.
		/// </summary>
		public void ClearSalesOrder()
		{
            currentSalesOrder = null;
			ProductCount.Clear();
            GategoryCount.Clear();
			lvwSalesOrder.Items.Clear();
			lvwSalesOrder.Columns.Clear();
            lvwSalesOrder.View = View.Details;
		}
        #region private void DisplayItem(List<BELVANIA.Forms.Components.OrderDetailLvwItem> LvwItems, SalesOrderItem item, bool IsSelect, string Logo)
		/// <summary>
		/// display one item.
		/// IsSelect是否打入数量（modifier不算数量）
		/// </summary>
        private void DisplayItem(List<BELVANIA.Forms.Components.OrderDetailLvwItem> LvwItems, SalesOrderItem item)
        {
            // The row shows the item itself, can be selected, and has no number logo.
            this.DisplayItem(LvwItems, item, item, true, string.Empty);            
        }
        private void DisplayItem(List<BELVANIA.Forms.Components.OrderDetailLvwItem> LvwItems, SalesOrderItem item,bool IsSelect, string Logo)
        {
            this.DisplayItem(LvwItems, item, item, IsSelect, Logo);   
        }

        /// <summary>
        /// Builds one item's row. If options are displayed, it first subtracts the options' amounts
        /// and discounts from the item so that the row is created without them. Then it adds the
        /// discount and promotion rows, puts the amounts back, and adds one row for each displayed
        /// option.
        /// </summary>
        private void DisplayItem(List<BELVANIA.Forms.Components.OrderDetailLvwItem> LvwItems, SalesOrderItem item, SalesOrderItem Showitem, bool IsSelect, string Logo)
        {
            decimal tmpDiscount = 0;
            decimal tmpAmount = 0;
            // Option display modes: 1 shows all options, 2 shows options priced at 0.0001 or more,
            // 3 shows only options with PrintedInCheckReceipt set, and 0 shows none. In modes 1
            // and 2 the amounts of all options are subtracted.
            int mode = App.OptionDisplayMode; 

            if (item.Options.Count > 0 && mode > 0)
            {
                switch (mode)
                {
                    case 1:
                    case 2:
                        foreach (OptionItem op in item.Options)
                        {
                            // Each option gets quantity 1 for product type code 5, and the item's
                            // quantity otherwise.
                            if (item.RelatedProduct.ProductTypeCodeID == 5)//增加判断 2013-3-10
                            {
                                op.Quantity = 1;
                            }
                            else
                            {
                                op.Quantity = item.Quantity;
                            }
                            // The option receives the item's discount and product before
                            // CalcDiscount, which fills DiscountAmount and Amount so that they can
                            // be summed.
                            op.OptionDiscount = item.RelatedDiscount;
                            op.OptionProduct = item.RelatedProduct;
                            op.CalcDiscount();
                            tmpDiscount += op.DiscountAmount;
                            tmpAmount += op.Amount;
                        }
                        break;
                    case 3:
                        foreach (OptionItem op in item.Options)
                        {
                            if (op.PrintedInCheckReceipt)
                            {
                                if (item.RelatedProduct.ProductTypeCodeID == 5)//增加判断 2013-3-10
                                {
                                    op.Quantity = 1;
                                }
                                else
                                {
                                    op.Quantity = item.Quantity;
                                }
                                op.OptionDiscount = item.RelatedDiscount;
                                op.OptionProduct = item.RelatedProduct;
                                op.CalcDiscount();
                                tmpDiscount += op.DiscountAmount;
                                tmpAmount += op.Amount;
                            }
                        }
                        break;
                    case 0:
                        break;
                    default:
                        break;
                }
                // For example, an item with SalesAmount 15 and displayed options of 2 and 3 holds
                // 10 while its row and discount rows are built, and gets 15 back after that.
                item.DiscountAmount -= tmpDiscount;
                item.SalesAmount -= tmpAmount;
            }

            BELVANIA.Forms.Components.OrderDetailLvwItem lvwItem = new BELVANIA.Forms.Components.OrderDetailLvwItem(item, Showitem, Logo);
            // Colors apply only in Ordering mode. Checked-out items are OrangeRed, items sent to
            // the kitchen use sentItemBackColor, and all others use the current alternating color.
            if (displayMode == OrderDisplayMode.Ordering)
            {
                if(item.IsCheckOut())
                    lvwItem.BackColor = Color.OrangeRed;
                else if (item.FlagSentToKitchen)
                    lvwItem.BackColor = sentItemBackColor;
                else
                    lvwItem.BackColor = getCurrentBackColor();
            }

            // A row with no SalesOrderItem publishes null when it is selected, so the hosting form
            // treats it as no item.
            if (!IsSelect)
            {
                lvwItem.SalesOrderItem = null;
            }

            LvwItems.Add(lvwItem);

            // This runs before the amounts are restored, so the discount row shows the item's
            // discount without the options' share.
            if (BELVANIA.Business.AppConfiguration.GetValue("FlagShowItemDiscount", true))
            {
                DisplayItemDisc(LvwItems, item, " ");
            }

            // Restores the amounts subtracted above before the option rows are added, leaving the
            // item with its original totals.
            if (item.Options.Count > 0 && mode > 0)
            {
                item.SalesAmount += tmpAmount;
                item.DiscountAmount += tmpDiscount;
                switch (mode)
                {
                    case 1:
                        foreach (OptionItem op in item.Options)
                        {
                            DisplayOption(LvwItems, op, item, " ");
                        }
                        break;
                    case 2:
                        foreach (OptionItem op in item.Options)
                        {
                            if (op.Price < 0.0001m)
                            {
                                continue;
                            }
                            else
                                DisplayOption(LvwItems, op, item, " ");
                        }
                        break;
                    case 3:
                        foreach (OptionItem op in item.Options)
                        {
                            if (op.PrintedInCheckReceipt)
                            {
                                DisplayOption(LvwItems, op, item, " ");
                            }
                        }
                        break;
                    case 0:
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region DisplayOption(List<BELVANIA.Forms.Components.OrderDetailLvwItem> LvwItems, OptionItem oi, SalesOrderItem item, string Logo)
		/// <summary>
		/// Turns an option into a temporary SalesOrderItem that takes the seat, server, order,
		/// kitchen and deleted flags from its parent item, and shows it as a row that cannot be
		/// selected. The quantity follows the same product-type-code-5 rule as the options.
		/// </summary>
		private SalesOrderItem DisplayOption(List<BELVANIA.Forms.Components.OrderDetailLvwItem> LvwItems, OptionItem oi, SalesOrderItem item, string Logo)
		{
			SalesOrderItem soi = new SalesOrderItem();
			soi.ProductName = oi.OptionItemName;
            if (item.RelatedProduct.ProductTypeCodeID == 5)//增加判断 2013-3-10
            {
                soi.Quantity = 1;
            }
            else
            {
                soi.Quantity = item.Quantity;
            }
			soi.Server = item.Server;
			soi.RelatedSalesOrder = item.RelatedSalesOrder;
			soi.UnitPrice = oi.Price;
			soi.DiscountAmount = oi.DiscountAmount;
			soi.SalesAmount = oi.Amount;
			soi.SeatNumber = item.SeatNumber;
			soi.FlagSentToKitchen = item.FlagSentToKitchen;
			soi.IsWithOption = true;
			soi.FlagIsModifier = true;
			soi.FlagBeDeleted = item.FlagBeDeleted;

			// The marker is "*" when the option has a non-zero OptionItemID and "@" otherwise.
			// With Logo " " the result is "   *".
			DisplayItem(LvwItems, soi,false, string.Format("{0}  {1}",Logo, oi.OptionItemID!=0?"*":"@"));
			// Each option row counts toward the row-index arithmetic in displayitems.
			OptionCount++;
            return soi;
		}
#endregion

        #region DisplayItemDisc(List<BELVANIA.Forms.Components.OrderDetailLvwItem> LvwItems, SalesOrderItem item, string Logo)
        /// <summary>
        /// Adds a row for an item's discount and another for its promotion, each only when the
        /// amount is positive and the related record exists. Each row shows zero quantity and price
        /// and the amount as a negative, so a 2.50 discount appears as −2.50. Neither row can be
        /// selected.
        /// </summary>
        private void DisplayItemDisc(List<BELVANIA.Forms.Components.OrderDetailLvwItem> LvwItems, SalesOrderItem item, string Logo)
		{
			if (item.DiscountAmount > decimal.Zero && item.RelatedDiscount != null)
			{
				SalesOrderItem soi = new SalesOrderItem();
				soi.ProductName = item.RelatedDiscount.Name;
				soi.Quantity = decimal.Zero;
				soi.UnitPrice = decimal.Zero;
				soi.SalesAmount = -item.DiscountAmount;
				soi.SeatNumber = 0;
				soi.FlagSentToKitchen = item.FlagSentToKitchen;
				soi.FlagBeDeleted = item.FlagBeDeleted;
				DisplayItem(LvwItems, soi,false, string.Format("{0}  {1}",Logo, " "));
				OptionCount++;
			}
			if (item.PromotionAmount > decimal.Zero && item.RelatedPromotion != null)
			{
				SalesOrderItem soi = new SalesOrderItem();
				soi.ProductName = item.RelatedPromotion.Name;
				soi.Quantity = decimal.Zero;
				soi.UnitPrice = decimal.Zero;
				soi.SalesAmount = -item.PromotionAmount;
				soi.SeatNumber = 0;
				soi.FlagSentToKitchen = item.FlagSentToKitchen;
				soi.FlagBeDeleted = item.FlagBeDeleted;
				DisplayItem(LvwItems, soi, false, string.Format("{0}  {1}", Logo, " "));
				OptionCount++;
			}
		}
        #endregion

        /// <summary>
        /// Setting the index to −1 makes displayitems select the first row of the last item.
        /// </summary>
        public void DisplayNew(SalesOrder CurrentSalesOrder)
        {
            currentItemIndex = -1;
            Display(CurrentSalesOrder);            
        }

        /// <summary>
        /// Only a setter is provided. SetTotalList overwrites the value from the dispatch mode, so
        /// a value set here lasts only until the next footer build.
        /// </summary>
        public bool IsShowTotal
        {
            set
            {
                _IsShowTotal=value;
            }
        }

		/// <summary>
		/// Recalculates the order and then refreshes it. It does a full SetSalesOrder when no order
		/// is shown yet, or when the shown order has a priority that the first header lacks.
		/// Otherwise it rebuilds only the rows. Exceptions are logged and not rethrown.
		/// </summary>
		public void Display(SalesOrder CurrentSalesOrder)
		{
            Utility.WriteLog(" Starting...", "SalesOrderPanel2.Display");
            if (CurrentSalesOrder != null)
            {
                CurrentSalesOrder.calculate();
            }
            try
			{
                // The POSForm6 selection flag is cleared on every redisplay, so IsSelected reports
                // only selections made since then.
                _SelectedIndexChanged = false;
                // The priority check uses the order currently shown, not the argument. Columns[0]
                // is read only when an order is already shown, which means SetSalesOrder has built
                // the columns.
                if ((currentSalesOrder==null ) || (currentSalesOrder.Priority.Length>0 && lvwSalesOrder.Columns[0].Text.IndexOf(currentSalesOrder.Priority) < 0))
                {
                    SetSalesOrder(CurrentSalesOrder);
                    return;
                }
                displayitems(CurrentSalesOrder);

				ShowQuantityOnButton();
				ShowTotal();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "SalesOrderPanel.Display");
            }
            Utility.WriteLog(" end...", "SalesOrderPanel2.Display");
		}

        /// <summary>
        /// Rebuilds all rows for the order. It clears the list and both buffers, resets the
        /// numbering, counters, counts and color index, and can merge recalled deleted items in
        /// before building the rows in the configured order.
        /// </summary>
        private void displayitems(SalesOrder CurrentSalesOrder)
        {
            lvwSalesOrder.Items.Clear();
            Lvsitem.Clear();
            Lvstotal.Clear();
            currentSalesOrder = CurrentSalesOrder;
            SalesOrder salesOrder;            
            // subTotalcount counts items, subchildCount counts child rows from SetItemList, and
            // OptionCount counts synthetic rows. Their sum before an item is taken as that item's
            // first row index.
            int subTotalcount = 0;
            int subchildCount = 0;
            int currentItemIndexOld = -1;
            sortOrder = 1;
            OptionCount = 0;
            ProductCount.Clear();
            GategoryCount.Clear();
            // Rows start on the first background color again on every rebuild.
            colorIndex = 0;
            if (currentSalesOrder != null)
			{
                // When FlagShowRecalledItem is on (the default) and deleted items exist, the rows
                // come from a clone holding both live and deleted items, sorted by line number, so
                // deleted items appear in their original positions.
                if (BELVANIA.Business.AppConfiguration.GetValue("FlagShowRecalledItem", true))
                {
                    if (deletedItems != null && deletedItems.Count > 0)
                    {
                        salesOrder = currentSalesOrder.Clone();
                        salesOrder.Items.Clear();
                        salesOrder.Items.AddRange(currentSalesOrder.Items);
                        salesOrder.Items.AddRange(deletedItems);
                        salesOrder.SortByLineNumber();
                    }
                    else
                    {
                        salesOrder = currentSalesOrder;
                    }
                }
                else
                {
                    salesOrder = currentSalesOrder;
                }
                if (salesOrder.Items.Count > 0)
				{
                    // Newest-first style. Both buffers are still empty here because SetTotalList
                    // is not called in this branch, so no footer rows are added and the top row is
                    // selected.
                    if (OrderingScreenItemShowStyle == 1)//item倒叙排列方式
                    {
                        foreach (SalesOrderItem item in salesOrder.Items)
                        {
                            currentItemIndexOld = subTotalcount + subchildCount + OptionCount;
                            subTotalcount++;
                            List<BELVANIA.Forms.Components.OrderDetailLvwItem> LvwItems = new List<BELVANIA.Forms.Components.OrderDetailLvwItem>();

                            SetItemList(LvwItems, ref subchildCount, ref sortOrder, item);
                            // Reversing and then inserting each row at index 0 keeps an item's
                            // rows in their own order. Rows A, B, C become C, B, A, and inserting
                            // C, then B, then A at the top leaves A, B, C.
                            LvwItems.Reverse();
                            LvwItems.ForEach(delegate(BELVANIA.Forms.Components.OrderDetailLvwItem LvwItem)
                            {
                                lvwSalesOrder.Items.Insert(0, LvwItem);
                            });
                        }
                        lvwSalesOrder.Items.AddRange(Lvsitem.ToArray());
                        lvwSalesOrder.Items.AddRange(Lvstotal.ToArray());
                        lvwSalesOrder.Items[0].Selected = true;
                    }
                    else//item 正序排列方式
                    {
                        // Append style. Item rows are collected in Lvsitem first so that the
                        // footer in Lvstotal can follow them.
                        foreach (SalesOrderItem item in salesOrder.Items)
                        {
                            currentItemIndexOld = subTotalcount + subchildCount + OptionCount;
                            subTotalcount++;
                            List<BELVANIA.Forms.Components.OrderDetailLvwItem> LvwItems = new List<BELVANIA.Forms.Components.OrderDetailLvwItem>();
                            SetItemList(LvwItems, ref subchildCount, ref sortOrder, item);

                            Lvsitem.AddRange(LvwItems.ToArray());
                        }

                        // The footer is built after all item rows so that it sits at the bottom.
                        SetTotalList(salesOrder);

                        lvwSalesOrder.Items.AddRange(Lvsitem.ToArray());
                        lvwSalesOrder.Items.AddRange(Lvstotal.ToArray());

                        // Index of the last row, footer included. It is −1 when there are no rows.
                        int itemCount = Lvstotal.Count + Lvsitem.Count - 1;
                        // A negative index selects the first row of the last item. An index past
                        // the item rows is limited to the last item row. With three single-row
                        // items, the last item starts at 2, so an index of 7 becomes 2.
                        if (currentItemIndex < 0)
                            currentItemIndex = currentItemIndexOld;
                        else if (currentItemIndex >= subTotalcount + subchildCount + OptionCount)
                            currentItemIndex = subTotalcount + subchildCount + OptionCount - 1;

							if (itemCount >= 0 && currentItemIndex > -1)
							{
								// During ForeItem the selected row is scrolled into view.
								// Otherwise the last row is, so the footer stays visible.
								// Selecting the row raises SelectedIndexChanged and so runs
								// SelectedItem.
								if (IsForeItem)
								{
									lvwSalesOrder.Items[currentItemIndex].EnsureVisible();
								}
								else
								{
									lvwSalesOrder.Items[itemCount].EnsureVisible();
								}
								lvwSalesOrder.Items[currentItemIndex].Selected = true;
							}
                    }
                }
            }
        }

        /// <summary>
        /// Asks the business layer for the deleted items of the current order and its server. It
        /// does nothing when no order is shown.
        /// </summary>
        public void GetDeleteItems()
        {
            if (currentSalesOrder != null)
            {
                BELVANIA.Business.SalesOrderItem soi = new BELVANIA.Business.SalesOrderItem();

                deletedItems = soi.GetSalesOrderDeletedItems(currentSalesOrder, currentSalesOrder.Server);
            }
        }

        /// <summary>
        /// Adds all rows for one order item to LvwItems: the main row, its modifier rows from
        /// ShowType, and each combo selection with its modifiers. sortOrder moves on only for
        /// non-deleted main items, and subcount counts every child row added.
        /// </summary>
        private void SetItemList(List<BELVANIA.Forms.Components.OrderDetailLvwItem> LvwItems, ref int subcount, ref int sortOrder, BELVANIA.Business.SalesOrderItem orderItem)
        {  
            #region 训练订单暂时不允许点负项。
            // Items with a negative SalesAmount and product type code 4 produce no rows and are
            // not counted, which leaves LvwItems empty.
            if(orderItem.SalesAmount<0 && orderItem.RelatedProduct.ProductTypeCodeID==4)//商品暂时不显示设置负项金额
                return;
            #endregion

            // Quantities are counted before display. CountQuantity skips deleted items, so they
            // show as rows but add nothing to the button counts.
            CountQuantity(orderItem);
            if (orderItem.ModifierItems.Count < 1)
            {
                // The row name is recalculated from the related product each time.
                orderItem.ProductName = orderItem.GetProductName(orderItem.RelatedProduct);
                if (orderItem.FlagBeDeleted)
                {
                    DisplayItem(LvwItems, orderItem, true, string.Empty);
                }
                else
                {
                    // The logo is the running number padded to three characters, so 7 becomes "7
                    // ". Deleted items get no number and use none, which keeps the numbering
                    // continuous across live items.
                    DisplayItem(LvwItems, orderItem, true, sortOrder.ToString().PadRight(3, ' '));
                    sortOrder = sortOrder + 1;
                }
            }
            else
            {
                List<BELVANIA.Business.SalesOrderItem> newItems = new List<BELVANIA.Business.SalesOrderItem>();
                // ShowType fills newItems with the entries shown under the main row and returns
                // the item the main row displays.
                SalesOrderItem soi = orderItem.ShowType(newItems);
                if (orderItem.FlagBeDeleted)
                {
                    DisplayItem(LvwItems, orderItem, soi, true, string.Empty);
                }
                else
                {
                    DisplayItem(LvwItems, orderItem, soi, true, sortOrder.ToString().PadRight(3, ' '));
                    sortOrder = sortOrder + 1;
                }
                // Modifier rows can be selected, take the parent's PriceTypeID and are indented by
                // two spaces.
                foreach (SalesOrderItem item in newItems)
                {
                    item.PriceTypeID = orderItem.PriceTypeID;
                    item.ProductName = item.GetProductName(item.RelatedProduct);
                    DisplayItem(LvwItems, item, true, "  ");
                    subcount++;
                }
            }

            // Each combo selection is cloned, and the PriceTypeID and zeroed amount are set on the
            // clone. When the combo product's ComboPriceType is 1, the selection shows amount 0.
            foreach (SalesOrderItem item in orderItem.ComboSelectionItems)
            {
                SalesOrderItem item1 = item.Clone();
                item1.PriceTypeID = orderItem.PriceTypeID;
                if (orderItem.RelatedProduct.ComboPriceType == 1)//Set套餐价格为0
                {
                    item1.SalesAmount = 0;
                }
                if (item1.ModifierItems.Count < 1)
                {
                    item1.ProductName = item1.GetProductName(item1.RelatedProduct);
                    DisplayItem(LvwItems, item1, true, "  ");
                    subcount++;
                }
                else
                {
                    List<BELVANIA.Business.SalesOrderItem> newItems = new List<BELVANIA.Business.SalesOrderItem>();
                    SalesOrderItem soi = item1.ShowType(newItems);
                    DisplayItem(LvwItems, item1, soi, true, "  ");
                    subcount++;
                    foreach (SalesOrderItem i in newItems)
                    {
                        i.PriceTypeID = item1.PriceTypeID;
                        i.ProductName = i.GetProductName(i.RelatedProduct);
                        // Modifiers of combo selections are indented by four spaces and cannot be
                        // selected.
                        DisplayItem(LvwItems, i, false, "    ");
                        subcount++;
                    }
                }
            }
        }

        /// <summary>
        /// 新添加菜肴后,更新菜单
        /// </summary>
        /// <param name="CurrentSalesOrder"></param>
        public void AddItem(SalesOrder CurrentSalesOrder)
        {
            // Shows a newly added item without a full rebuild. It takes the order's last item, so
            // the order must have at least one item, or the index throws. Counts and numbering
            // continue from the last build because sortOrder and the count dictionaries are not
            // reset.
            currentSalesOrder = CurrentSalesOrder;
            SalesOrderItem lastItem = CurrentSalesOrder.Items[CurrentSalesOrder.Items.Count - 1];
            lvwSalesOrder.BeginUpdate();
			int subchildCount = 0;
            List<BELVANIA.Forms.Components.OrderDetailLvwItem> LvwItems = new List<BELVANIA.Forms.Components.OrderDetailLvwItem>();
            // The shared sortOrder gives the new item the next number after the rows already
            // shown.
            SetItemList(LvwItems, ref subchildCount, ref sortOrder, lastItem);

            
            // In append style, the old footer rows are removed, the new rows are appended, and a
            // new footer is built and added, so the totals stay at the bottom.
            if (OrderingScreenItemShowStyle == 0)
            {
                if (lvwSalesOrder.Items.Count > 0)
                {
                    if (Lvstotal.Count > 0)
                    {
                        Lvstotal.ForEach(delegate(System.Windows.Forms.ListViewItem LvwItem)
                        {
                            lvwSalesOrder.Items.Remove(LvwItem);
                        });
                        Lvstotal.Clear();
                    }
                }
                LvwItems.ForEach(delegate(BELVANIA.Forms.Components.OrderDetailLvwItem LvwItem)
                {
                    lvwSalesOrder.Items.Add(LvwItem);
                });

                SetTotalList(CurrentSalesOrder);
                if (Lvstotal.Count > 0)
                {
                    lvwSalesOrder.Items.AddRange(Lvstotal.ToArray());
                }

                // Selects only when SetItemList produced at least one row for the new item.
                if (LvwItems.Count > 0)
                    LvwItems[0].Selected = true;
                // Scrolls to the bottom so that both the new item and the footer are visible.
                lvwSalesOrder.Items[lvwSalesOrder.Items.Count - 1].EnsureVisible();

            }
            else
            {
                // In top-insert styles, the new rows are inserted at index 0 in their own order,
                // the existing footer is left untouched and the current index moves to the top.
                LvwItems.Reverse();
                LvwItems.ForEach(delegate(BELVANIA.Forms.Components.OrderDetailLvwItem LvwItem)
                {
                    lvwSalesOrder.Items.Insert(0, LvwItem);
                });
                if (LvwItems.Count > 0)
                    LvwItems[0].Selected = true;
                currentItemIndex = 0;
            }
            
            lvwSalesOrder.EndUpdate();
            // Lets pending window messages, including the list repaint, run before the counts and
            // totals are pushed to the hosting form.
            Application.DoEvents();            

            ShowQuantityOnButton();
            ShowTotal();
        }


        /// <summary>
        /// Fills Lvstotal with footer rows, and only when the dispatch mode is not ICMStyle. A
        /// blank row and a subtotal row are added only when subtotal minus total discount differs
        /// from ShowTotalReceived. With subtotal 50, discount 5 and received 45, neither is added.
        /// </summary>
        private void SetTotalList(SalesOrder order)
        {
            // Recomputed on every footer build, which overrides any value set through IsShowTotal.
            _IsShowTotal = App.OrderDispatchMode != DispatchMode.ICMStyle;
            if (_IsShowTotal)
            {
                if (order.ShowSubTotal - order.TotalDiscount != order.ShowTotalReceived)
                {
                    System.Windows.Forms.ListViewItem lvwItem = new System.Windows.Forms.ListViewItem();
                    Lvstotal.Add(lvwItem);
                    BELVANIA.Forms.Components.OrderSubTotalLvwItem lvwItem1 = new BELVANIA.Forms.Components.OrderSubTotalLvwItem(order.ShowSubTotal);
                    Lvstotal.Add(lvwItem1);
                }//显示分享优惠，显示负数
                // Prize rows appear only for negative amounts, and the negative value is shown as
                // it is.
                if (order.PrizeAmount < 0)
                {
                    BELVANIA.Forms.Components.OrderSubTotalLvwItem lvwItem1 = new BELVANIA.Forms.Components.OrderSubTotalLvwItem("分享优惠:", order.PrizeAmount);
                    Lvstotal.Add(lvwItem1);
                }
                if (order.TotalOrderDiscount > decimal.Zero)
                {
                    BELVANIA.Forms.Components.OrderDiscountLvwItem lvwItem1 = new BELVANIA.Forms.Components.OrderDiscountLvwItem(order, order.OrderDiscount);
                    Lvstotal.Add(lvwItem1);
                }
                if (order.GiftCardDiscountValue > 0)
                {
                    string name = Language.Get("GiftCardBonusName", "Gift Card Bonus:");
                    BELVANIA.Forms.Components.OrderSubTotalLvwItem lvwItem1 = new BELVANIA.Forms.Components.OrderSubTotalLvwItem(name, order.GiftCardDiscountValue);
                    // The gift card row moves colorIndex to the other background color, so rows
                    // built later in the same pass use the other color.
                    lvwItem1.BackColor = changeCurrentBackColor();
                    Lvstotal.Add(lvwItem1);
                }
                if (order.TipsAmount > decimal.Zero)
				{
					BELVANIA.Forms.Components.OrderTaxAmountLvwItem lvwItem1 = new BELVANIA.Forms.Components.OrderTaxAmountLvwItem(Language.Get("Tips",
						"Tips") + ":", order.TipsAmount);
					Lvstotal.Add(lvwItem1);
				}
            }
        }

        /// <summary>
        /// Pushes the total to three places. With more than one screen, the whole order goes to the
        /// second display. The pole display gets ShowTotalReceived unless CustomerDisplay.ShowPrice
        /// is true. The hosting form receives it through SetTotal. With a null order, only the
        /// second display is called.
        /// </summary>
        private void ShowTotal()
        {
            if (Screen.AllScreens.Length > 1)
            {
                Program.ADSDisplay.Display(currentSalesOrder);
            }

            if (currentSalesOrder != null)
            {
                if (!BELVANIA.Business.AppConfiguration.GetValue("CustomerDisplay.ShowPrice", false))
                   {
                       DisplayPortData.CustomerDisplay.ShowTotal(currentSalesOrder.ShowTotalReceived);
                   }

                // The first matching host type wins. POSForm2 receives the whole order, and the
                // other hosts receive only ShowTotalReceived. Other host types receive nothing.
                if (this.TopLevelControl is POSForm2)
                {
                    ((POSForm2)this.TopLevelControl).SetTotal(currentSalesOrder);
                }
                else if (this.TopLevelControl is POSForm3)
                {
                    ((POSForm3)this.TopLevelControl).SetTotal(currentSalesOrder.ShowTotalReceived);
                }
                else if (this.TopLevelControl is POSForm5)
                {
                    ((POSForm5)this.TopLevelControl).SetTotal(currentSalesOrder.ShowTotalReceived);
                }
                    //增加快餐模块
                else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormQuickMeal)
                {
                    ((BELVANIA.QuickMeal.POSFormQuickMeal)this.TopLevelControl).SetTotal(currentSalesOrder.ShowTotalReceived);
                }
                else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormBrinoVia)
                {
                    ((BELVANIA.QuickMeal.POSFormBrinoVia)this.TopLevelControl).SetTotal(currentSalesOrder.ShowTotalReceived);
                }
                else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormCustomer)
                {
                    ((BELVANIA.QuickMeal.POSFormCustomer)this.TopLevelControl).SetTotal(currentSalesOrder.ShowTotalReceived);
                }
                else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormBakery)
                {
                    ((BELVANIA.QuickMeal.POSFormBakery)this.TopLevelControl).SetTotal(currentSalesOrder.ShowTotalReceived);
                }

                //增加第六种主窗口 2013-4-12
                else if (this.TopLevelControl is POSForm6)
                {
                    ((POSForm6)this.TopLevelControl).SetTotal(currentSalesOrder.ShowTotalReceived);
                }
                //增加快餐简洁界面
                else if (this.TopLevelControl is POSFormBar)
                {
                    ((POSFormBar)this.TopLevelControl).SetTotal(currentSalesOrder.ShowTotalReceived);
                }
                else if (this.TopLevelControl is POSFormLite)
                {
                    ((POSFormLite)this.TopLevelControl).SetTotal(currentSalesOrder.ShowTotalReceived);
                }
            }
        }

        #region CountQuantity(SalesOrderItem item)/ShowQuantityOnButton()/ShowQuantityOnButtonToZero()

        /// <summary>
        /// Adds the item's quantity to its product entry and its category entry, creating an entry
        /// the first time a key is seen. Deleted items are skipped.
        /// </summary>
        private void CountQuantity(SalesOrderItem item)
        {
            if (item.FlagBeDeleted)
                return;
            #region ProductCount
            if (ProductCount.ContainsKey(item.ProductID))
            {
                ProductCount[item.ProductID] += item.Quantity;
            }
            else
            {
                ProductCount.Add(item.ProductID, item.Quantity);
            }
            #endregion

            #region GategoryCount
            if (item.RelatedProduct != null)
            {
                if (GategoryCount.ContainsKey(item.RelatedProduct.ProductCategoryID))
                {
                    GategoryCount[item.RelatedProduct.ProductCategoryID] += item.Quantity;
                }
                else
                {
                    GategoryCount.Add(item.RelatedProduct.ProductCategoryID, item.Quantity);
                }
            }
            #endregion
        }

        /// <summary>
        /// Sends both count dictionaries to the product and category containers of the hosting
        /// form. The container property differs by form, and any other host receives nothing.
        /// </summary>
        public void ShowQuantityOnButton()
        {
            if (this.TopLevelControl is POSForm2)
            {
                ((POSForm2)this.TopLevelControl).ProductCustContainer.ShowQuantityOnButton(ProductCount);
                ((POSForm2)this.TopLevelControl).CategoryContainer.ShowQuantityOnButton(GategoryCount);
            }
            else if (this.TopLevelControl is POSForm3)
            {
                ((POSForm3)this.TopLevelControl).ProductContainer.ShowQuantityOnButton(ProductCount);
                ((POSForm3)this.TopLevelControl).CategoryContainer.ShowQuantityOnButton(GategoryCount);
            }
            else if (this.TopLevelControl is POSForm5)
            {
                ((POSForm5)this.TopLevelControl).ProductCustContainer.ShowQuantityOnButton(ProductCount);
                ((POSForm5)this.TopLevelControl).CategoryContainer.ShowQuantityOnButton(GategoryCount);
            }
            //增加快餐模块 & 餐吧模块快餐模块
            else if (this.TopLevelControl is POSForm6)
            {
                ((POSForm6)this.TopLevelControl).ProductCustContainer.ShowQuantityOnButton(ProductCount);
                ((POSForm6)this.TopLevelControl).CategoryContainer.ShowQuantityOnButton(GategoryCount);
            }
            else if (this.TopLevelControl is POSFormBar)
            {
                ((POSFormBar)this.TopLevelControl).ProductContainer.ShowQuantityOnButton(ProductCount);
                ((POSFormBar)this.TopLevelControl).CategoryContainer.ShowQuantityOnButton(GategoryCount);
            }
            else if (this.TopLevelControl is POSFormLite)
            {
                ((POSFormLite)this.TopLevelControl).ProductContainer.ShowQuantityOnButton(ProductCount);
                ((POSFormLite)this.TopLevelControl).CategoryContainer.ShowQuantityOnButton(GategoryCount);
            }
            else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormQuickMeal)
            {
                ((BELVANIA.QuickMeal.POSFormQuickMeal)this.TopLevelControl).ProductCustContainer.ShowQuantityOnButton(ProductCount);
                ((BELVANIA.QuickMeal.POSFormQuickMeal)this.TopLevelControl).CategoryContainer.ShowQuantityOnButton(GategoryCount);
            }
            else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormBrinoVia)
            {
                ((BELVANIA.QuickMeal.POSFormBrinoVia)this.TopLevelControl).ProductCustContainer.ShowQuantityOnButton(ProductCount);
                ((BELVANIA.QuickMeal.POSFormBrinoVia)this.TopLevelControl).CategoryContainer.ShowQuantityOnButton(GategoryCount);
            }
            else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormCustomer)
            {
                ((BELVANIA.QuickMeal.POSFormCustomer)this.TopLevelControl).ProductCustContainer.ShowQuantityOnButton(ProductCount);
                ((BELVANIA.QuickMeal.POSFormCustomer)this.TopLevelControl).CategoryContainer.ShowQuantityOnButton(GategoryCount);
            }
        }

        /// <summary>
        /// Empties both dictionaries and sends the empty dictionaries to the hosting form's
        /// containers. It covers fewer host types than ShowQuantityOnButton; POSForm5 and
        /// POSFormBar, for example, are not included.
        /// </summary>
        public void ShowQuantityOnButtonToZero()
        {
            ProductCount.Clear();
            GategoryCount.Clear();
            if (this.TopLevelControl is POSForm2)
            {
                ((POSForm2)this.TopLevelControl).ProductCustContainer.ShowQuantityOnButton(ProductCount);
                ((POSForm2)this.TopLevelControl).CategoryContainer.ShowQuantityOnButton(GategoryCount);
            }
            else if (this.TopLevelControl is POSForm3)
            {
                ((POSForm3)this.TopLevelControl).ProductContainer.ShowQuantityOnButton(ProductCount);
                ((POSForm3)this.TopLevelControl).CategoryContainer.ShowQuantityOnButton(GategoryCount);
            }
            //增加快餐模块
            else if (this.TopLevelControl is POSForm6)
            {
                ((POSForm6)this.TopLevelControl).ProductCustContainer.ShowQuantityOnButton(ProductCount);
                ((POSForm6)this.TopLevelControl).CategoryContainer.ShowQuantityOnButton(GategoryCount);
            }
            else if (this.TopLevelControl is POSFormLite)
            {
                ((POSFormLite)this.TopLevelControl).ProductContainer.ShowQuantityOnButton(ProductCount);
                ((POSFormLite)this.TopLevelControl).CategoryContainer.ShowQuantityOnButton(GategoryCount);
            }
            else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormQuickMeal)
            {
                ((BELVANIA.QuickMeal.POSFormQuickMeal)this.TopLevelControl).ProductCustContainer.ShowQuantityOnButton(ProductCount);
                ((BELVANIA.QuickMeal.POSFormQuickMeal)this.TopLevelControl).CategoryContainer.ShowQuantityOnButton(GategoryCount);
            }
            else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormBrinoVia)
            {
                ((BELVANIA.QuickMeal.POSFormBrinoVia)this.TopLevelControl).ProductCustContainer.ShowQuantityOnButton(ProductCount);
                ((BELVANIA.QuickMeal.POSFormBrinoVia)this.TopLevelControl).CategoryContainer.ShowQuantityOnButton(GategoryCount);
            }
            else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormCustomer)
            {
                ((BELVANIA.QuickMeal.POSFormCustomer)this.TopLevelControl).ProductCustContainer.ShowQuantityOnButton(ProductCount);
                ((BELVANIA.QuickMeal.POSFormCustomer)this.TopLevelControl).CategoryContainer.ShowQuantityOnButton(GategoryCount);
            }
        }
        #endregion CountQuantity() and ShowQuantityOnButton() and ShowQuantityOnButtonToZero()

        #region event
        //会员卡上锁
        private bool _IsClick = false;

        /// <summary>
        /// Read-and-reset: the property returns true only on the first read after a click, and
        /// false after that until the next click.
        /// </summary>
        public bool IsClick
        {
            get
            {
                bool isclick = _IsClick;
                _IsClick = false;
                return isclick;
            }
        }

        private bool _SelectedIndexChanged = false;
        /// <summary>
        /// True after a selection while hosted in POSForm6, and false again after the next Display.
        /// </summary>
        public bool IsSelected
        {
            get { return _SelectedIndexChanged; }            
        }

        /// <summary>
        /// The row found selected by the last SelectedItem call.
        /// </summary>
        private System.Windows.Forms.ListViewItem selectedItem = null;

        /// <summary>
        /// Sets the click flag and runs the selection logic. A QuickMeal host also has its
        /// number-pad quantity cleared.
        /// </summary>
        void lvwSalesOrder_Click(object sender, EventArgs e)
        {
            _IsClick = true;//会员卡上锁
            selectchange();
            //快餐金额更改重回数字0
            if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormQuickMeal)
            {
                ((BELVANIA.QuickMeal.POSFormQuickMeal)this.TopLevelControl).posNumberPad.ClearQuantity();
            }
        }

        void lvwSalesOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region SelectedIndexChanged
            selectchange();
            #endregion
        }

        /// <summary>
        /// Runs SelectedItem. A POSForm6 host also has its selection flag set and its total
        /// refreshed.
        /// </summary>
        void selectchange()//选中菜单控制
        {
            SelectedItem();
            if (this.TopLevelControl is POSForm6)//增加专属餐吧快餐  2013-4-22
            {
                _SelectedIndexChanged = true;
                ((POSForm6)this.TopLevelControl).SetTotal(currentSalesOrder.ShowTotalReceived);
            }
        }
        #endregion private elements declare

        #region SelectedItem()
		/// <summary>
		/// Applies only in Ordering mode. It moves the DeepSkyBlue highlight to the selected detail
		/// row, works out the selected item or order discount, publishes both to App.POS, and
		/// passes the item to the hosting form's SetButtonStatus.
		/// </summary>
		private void SelectedItem()
		{
            if (displayMode == OrderDisplayMode.Ordering)
			{
				SalesOrderItem soi = null;
				BELVANIA.Business.Discount discount = null;
                // Stays −1 when nothing is selected, so a later Display selects the last item.
                currentItemIndex = -1;
				if (lvwSalesOrder.SelectedItems.Count != 0)
				{
					foreach (System.Windows.Forms.ListViewItem selecteditem in lvwSalesOrder.Items)
					{
						// Only the first highlighted row is reset, and it gets Color.Empty rather
						// than its earlier background.
						if (selecteditem.BackColor == System.Drawing.Color.DeepSkyBlue)
						{
							selecteditem.BackColor = Color.Empty;
							break;
						}
					}
					// MultiSelect is off, so the first selected index is the only one.
					currentItemIndex = lvwSalesOrder.SelectedIndices[0];
					selectedItem = lvwSalesOrder.SelectedItems[0];
					BELVANIA.Forms.Components.OrderDetailLvwItem ItemInfo = selectedItem as BELVANIA.Forms.Components.OrderDetailLvwItem;
                    BELVANIA.Forms.Components.OrderDiscountLvwItem ItemInfoDiscount = selectedItem as BELVANIA.Forms.Components.OrderDiscountLvwItem;
                    if (ItemInfo != null)
                    {
                        ItemInfo.BackColor = Color.DeepSkyBlue;
                        soi = ItemInfo.SalesOrderItem;
                    }
                    if (ItemInfoDiscount != null)
                    {
                        discount = ItemInfoDiscount.OrderDiscount;
                    }
                    // A checked-out item publishes neither the item nor a discount.
                    if (soi!=null && soi.IsCheckOut())
                    {
                        soi = null;
                        discount = null;
                    }
				}
				// Published even when nothing is selected, which replaces any earlier selection
				// with null.
				App.POS.CurrentSelectedOrderDetailItem = soi;
                App.POS.CurrentSelectedOrderDiscountItem = discount;

                if (this.TopLevelControl is POSForm2)
                {
                    ((POSForm2)this.TopLevelControl).SetButtonStatus(currentSalesOrder, soi);
                }
                else if (this.TopLevelControl is POSForm3)
                {
                    ((POSForm3)this.TopLevelControl).SetButtonStatus(currentSalesOrder, soi);
                }
                else if (this.TopLevelControl is POSForm5)
                {
                    ((POSForm5)this.TopLevelControl).SetButtonStatus(currentSalesOrder, soi);
                }
                else if (this.TopLevelControl is POSForm6)
                {
                    ((POSForm6)this.TopLevelControl).SetButtonStatus(currentSalesOrder, soi);
                }
                else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormQuickMeal)//增加快餐模块 & 餐吧模块
                {                    
                    ((BELVANIA.QuickMeal.POSFormQuickMeal)this.TopLevelControl).SetButtonStatus(currentSalesOrder, soi);
                }
                else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormBrinoVia)//增加快餐模块 & 餐吧模块
                {
                    ((BELVANIA.QuickMeal.POSFormBrinoVia)this.TopLevelControl).SetButtonStatus(currentSalesOrder, soi);
                }
                else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormCustomer)//增加快餐模块 & 餐吧模块
                {
                    ((BELVANIA.QuickMeal.POSFormCustomer)this.TopLevelControl).SetButtonStatus(currentSalesOrder, soi);
                }
                else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormBakery)//增加快餐模块 & 餐吧模块
                {
                    ((BELVANIA.QuickMeal.POSFormBakery)this.TopLevelControl).SetButtonStatus(currentSalesOrder, soi);
                }
                else if (this.TopLevelControl is POSFormBar)//菜吧简洁界面
                {
                    ((POSFormBar)this.TopLevelControl).SetButtonStatus(currentSalesOrder, soi);
                }
                else if (this.TopLevelControl is POSFormLite)//简洁界面
                {
                    ((POSFormLite)this.TopLevelControl).SetButtonStatus(currentSalesOrder, soi);
            }
			}
        }
        #endregion SelectedItem()

        #region ForeItem and NextItem method
        /// <summary>
        /// Set only while ForeItem's Display runs, so displayitems scrolls to the selected row
        /// instead of the footer.
        /// </summary>
        bool IsForeItem = false;
        /// <summary>
        /// 方法作用：来回最后修改项
        /// Creating date:2014-06-20
        /// </summary>
        public void ForeItem()
        {
            // Moves the selection one row up and redisplays. From index 0 the index becomes −1,
            // which displayitems treats as the first row of the last item, so the selection wraps
            // to the bottom.
            IsForeItem = true;
            currentItemIndex--;
            Display(currentSalesOrder);
            IsForeItem = false;
        }
        
        /// <summary>
        /// Moves the selection one row down and redisplays. An index past the item rows is limited
        /// to the last item row.
        /// </summary>
        public void NextItem()
        {
            currentItemIndex++;
            Display(currentSalesOrder);
        }

        /// <summary>
        /// Row index of the current selection, or −1 for none. It is kept across redisplays.
        /// </summary>
        int currentItemIndex = -1;
        /// <summary>
        /// Row count seen on the previous getCurrentItemIndex call.
        /// </summary>
        private int lvwItemCount = 0;
        /// <summary>
        /// When the list has grown since the last call, it returns the last row minus 3 if totals
        /// are shown, or the last row otherwise. When the list has shrunk and the index is past the
        /// end, it returns the last row. Otherwise it returns currentItemIndex. It then records the
        /// row count, so growing to 10 rows with totals gives 6.
        /// </summary>
        private int getCurrentItemIndex()
        {
            int item = currentItemIndex;
            //避免菜肴数量减少后停留在空处,Itemindex过大
            if (_IsShowTotal)
            {
                if (lvwItemCount < lvwSalesOrder.Items.Count)
                {
                    item = lvwSalesOrder.Items.Count - 1 - 3;//结账显示最后的3行
                }
            }
            else
            {
                if (lvwItemCount < lvwSalesOrder.Items.Count)
                {
                    item = lvwSalesOrder.Items.Count - 1;//结账显示最后的1行
                }
            }
            if (lvwItemCount > lvwSalesOrder.Items.Count)
            {
                if (!(currentItemIndex < lvwSalesOrder.Items.Count))
                    item = lvwSalesOrder.Items.Count - 1;
            }
            lvwItemCount = lvwSalesOrder.Items.Count;
            return item;
        }

        private void getFocus()
        {
        }
        #endregion ForeItem() and NextItem()

        /// <summary>
        /// The two alternating colors for normal rows. They can be set by the constructor setting
        /// and by SetItemBackColor.
        /// </summary>
        private Color[] backColors = new Color[] { System.Drawing.Color.FromName("LightCyan"), System.Drawing.Color.FromName("Azure") };
        /// <summary>
        /// Background for items already sent to the kitchen in Ordering mode.
        /// </summary>
        private Color sentItemBackColor =System.Drawing.Color.FromName("Linen");

        ///// <summary>
        ///// 方法作用：设置正常菜肴行显示的背景颜色
        ///// Creating date:2014-08-22
        ///// </summary>
        public void SetItemBackColor(Color color1, Color color2 )
        {
            // Applies only to rows built afterwards. Existing rows keep their colors until the
            // next build.
            backColors[0]=color1;
            backColors[1] = color2;
        }

        ///// <summary>
        ///// 方法作用：设置已下单菜肴行显示的背景颜色
        ///// Creating date:2014-08-22
        ///// </summary>
        public void SetBackColorOfItemBeSent(Color color1)
        {
            sentItemBackColor = color1;
        }

        /// <summary>
        /// Always 0 or 1, as an index into backColors.
        /// </summary>
        int colorIndex = 0;
        ///// <summary>
        ///// 方法作用：取得当前的背景颜色
        ///// Creating date:2014-08-22
        ///// </summary>
        ///// <returns></returns>
        Color getCurrentBackColor() 
        {
            // Returns the color without moving the index, so normal rows share one color until
            // changeCurrentBackColor is called.
            return backColors[colorIndex];
        }

        ///// <summary>
        ///// 方法作用：改变背景颜色
        ///// Creating date:2014-08-22
        ///// </summary>
        ///// <returns></returns>
        Color changeCurrentBackColor()
        {
            // Toggles the index 0 → 1 → 0 and returns the new color.
            colorIndex++;
            colorIndex %= 2;
            return backColors[colorIndex];
        }
        #endregion Private methods
        #region Designer methods
		/// <summary>
		/// Designer Load handler. It only docks the control, and the list setup is done by the
		/// parameterless SalesOrderPanel2_Load called from SetSalesOrder.
		/// </summary>
		private void SalesOrderPanel2_Load(object sender, EventArgs e)
		{
            this.Dock = System.Windows.Forms.DockStyle.Fill;
		}

        /// <summary>
        /// Uses the same option subtraction and row coloring as DisplayItem's first part, but
        /// returns a single row instead of adding it to a list, with no discount, promotion or
        /// option rows.
        /// </summary>
        private BELVANIA.Forms.Components.OrderDetailLvwItem GetDisplayItem(SalesOrderItem item, SalesOrderItem Showitem, string Logo)
        {
            decimal tmpDiscount = 0;
            decimal tmpAmount = 0;
            int mode = App.OptionDisplayMode; 

            if (item.Options.Count > 0 && mode > 0)
            {
                switch (mode)
                {
                    case 1:
                    case 2:
                        foreach (OptionItem op in item.Options)
                        {
                            if (item.RelatedProduct.ProductTypeCodeID == 5)//增加判断 2013-3-10
                            {
                                op.Quantity = 1;
                            }
                            else
                            {
                                op.Quantity = item.Quantity;
                            }
                            op.OptionDiscount = item.RelatedDiscount;
                            op.OptionProduct = item.RelatedProduct;
                            op.CalcDiscount();
                            tmpDiscount += op.DiscountAmount;
                            tmpAmount += op.Amount;
                        }
                        break;
                    case 3:
                        foreach (OptionItem op in item.Options)
                        {
                            if (op.PrintedInCheckReceipt)
                            {
                                if (item.RelatedProduct.ProductTypeCodeID == 5)//增加判断 2013-3-10
                                {
                                    op.Quantity = 1;
                                }
                                else
                                {
                                    op.Quantity = item.Quantity;
                                }
                                op.OptionDiscount = item.RelatedDiscount;
                                op.OptionProduct = item.RelatedProduct;
                                op.CalcDiscount();
                                tmpDiscount += op.DiscountAmount;
                                tmpAmount += op.Amount;
                            }
                        }
                        break;
                    case 0:
                        break;
                    default:
                        break;
                }
                item.DiscountAmount -= tmpDiscount;
                item.SalesAmount -= tmpAmount;
            }

            BELVANIA.Forms.Components.OrderDetailLvwItem lvwItem = new BELVANIA.Forms.Components.OrderDetailLvwItem(item, Showitem, Logo);
            if (displayMode == OrderDisplayMode.Ordering)
            {
                if (item.IsCheckOut())
                    lvwItem.BackColor = Color.OrangeRed;
                else if (item.FlagSentToKitchen)
                    lvwItem.BackColor = sentItemBackColor;
                else
                    lvwItem.BackColor = getCurrentBackColor();
            }
            return lvwItem;
        }

        /// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header starts as Nonclickable, and SalesOrderPanel2_Load makes it clickable.
        /// MultiSelect is off, which SelectedItem relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvwSalesOrder = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // lvwSalesOrder
            // 
            this.lvwSalesOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwSalesOrder.Font = new System.Drawing.Font("Arial", 9F);
            this.lvwSalesOrder.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwSalesOrder.Location = new System.Drawing.Point(0, 0);
            this.lvwSalesOrder.MultiSelect = false;
            this.lvwSalesOrder.Name = "lvwSalesOrder";
            this.lvwSalesOrder.Size = new System.Drawing.Size(308, 354);
            this.lvwSalesOrder.TabIndex = 0;
            this.lvwSalesOrder.UseCompatibleStateImageBehavior = false;
            // 
            // SalesOrderPanel2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lvwSalesOrder);
            this.Name = "SalesOrderPanel2";
            this.Size = new System.Drawing.Size(308, 354);
            this.Load += new System.EventHandler(this.SalesOrderPanel2_Load);
            this.ResumeLayout(false);
        }
        #endregion Designer methods
    }
}
