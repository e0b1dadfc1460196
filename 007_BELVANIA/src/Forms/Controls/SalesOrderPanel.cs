/*
 * Shows a sales order as rows in a ListView: each item, its options, modifiers and combo
 * selections, then discount, subtotal, tax, rounding and total rows. SetSalesOrder builds the
 * column headers for the display mode and calls Display. Display rebuilds every row from a clone
 * of the order, tallies product and category quantities for the POSForm's buttons, and restores a
 * selected row. In Ordering mode, SelectedItem passes the selected item or order discount to
 * App.POS and to the form's button state. ForeItem and NextItem move that selection one row by
 * redrawing, and row colors come from configuration or the setters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms.Controls
{
    public partial class SalesOrderPanel : UserControl
    {
        /// <summary>
        /// Row container for the whole control. InitializeComponent creates it docked to fill the
        /// panel, and every method here reads or rebuilds its rows.
        /// </summary>
        ListView lvwSalesOrder;
        /// <summary>
        /// Chooses which column layout SetSalesOrder builds, and row coloring and SelectedItem only
        /// act in Ordering. It stays View unless the constructor that takes a mode is used.
        /// </summary>
        OrderDisplayMode displayMode = OrderDisplayMode.View;
        /// <summary>
        /// The order last passed to SetSalesOrder or Display. ForeItem and NextItem redraw it, and
        /// SelectedItem passes it to the form's button status.
        /// </summary>
        SalesOrder currentSalesOrder = null;
        /// <summary>
        /// Number of option rows DisplayOption has added during the current Display pass. It is
        /// part of the row index arithmetic, so Display resets it to zero at the start of each
        /// pass.
        /// </summary>
        int OptionCount = 0;
        /// <summary>
        /// Total quantity per product ID over the order's top-level items that are not flagged as
        /// deleted. CountQuantity rebuilds it on each Display, and it is shown on the product
        /// buttons.
        /// </summary>
        Dictionary<int, decimal> ProductCount = new Dictionary<int, decimal>();
        /// <summary>
        /// Same tally as ProductCount, but keyed by each item's product category ID for the
        /// category buttons.
        /// </summary>
        Dictionary<int, decimal> GategoryCount = new Dictionary<int, decimal>();
        ListViewItem selectedItem = null;
        /// <summary>
        /// True only while ForeItem's Display call runs, which makes Display scroll to the stepped
        /// row instead of the last row.
        /// </summary>
        bool IsForeItem = false;
        /// <summary>
        /// Row index of the selected line. Display leaves it at the last main item's row or at a
        /// stepped index, and in Ordering mode SelectedItem resets it to the actual selected row or
        /// -1.
        /// </summary>
        int currentItemIndex = -1;
        /// <summary>
        /// One-shot index set by ForeItem or NextItem. Display uses it in place of its own computed
        /// index and then clears it to null.
        /// </summary>
        int? steppedItemIndex = null;
        /// <summary>
        /// Index into backColors, always 0 or 1. Display resets it to 0 and changeCurrentBackColor
        /// toggles it.
        /// </summary>
        int colorIndex = 0;
        /// <summary>
        /// Default colors. The constructor replaces them when App.OrderingDisplayBackColor supplies
        /// names, and SetItemBackColor and SetBackColorOfItemBeSent can replace them later.
        /// </summary>
        Color sentItemBackColor = Color.FromName("Linen");
        Color[] backColors = { Color.FromName("LightCyan"), Color.FromName("Azure") };

        public SalesOrderPanel()
        {
            this.InitializeComponent();
            try
            {
                // The setting is split on comma, colon or pipe. One part sets backColors[0], two
                // parts also set sentItemBackColor, and three parts also set backColors[1], so
                // "White|Linen|Azure" gives White, Linen and Azure. Empty parts keep the default,
                // and four or more parts change nothing.
                string[] SplitColor = App.OrderingDisplayBackColor.Split(new char[] { ',', ':', '|' });      
                switch (SplitColor.Length)
                {
                    case 1:
                        if (SplitColor[0].Length > 0)
                        {
                            backColors[0] = Color.FromName(SplitColor[0]);
                        }
                        break;
                    case 2:
                        if (SplitColor[0].Length > 0)
                        {
                            backColors[0] = Color.FromName(SplitColor[0]);
                        }
                        if (SplitColor[1].Length > 0)
                        {
                            sentItemBackColor = Color.FromName(SplitColor[1]);
                        }
                        break;
                    case 3:
                        if (SplitColor[0].Length > 0)
                        {
                            backColors[0] = Color.FromName(SplitColor[0]);
                        }
                        if (SplitColor[1].Length > 0)
                        {
                            sentItemBackColor = Color.FromName(SplitColor[1]);
                        }
                        if (SplitColor[2].Length > 0)
                        {
                            backColors[1] = Color.FromName(SplitColor[2]);
                        }
                        break;
                }
            }
            catch
            {
                // Any exception while reading or parsing the setting is logged with the raw value,
                // and the default colors stay in place.
                Utility.WriteErrorLog("The Color Error:" + App.OrderingDisplayBackColor, "OrderingDisplayBackColor");
            }
            // In Details view the ListView row height follows the height of its small images. A
            // 1-pixel-wide image list with the configured height therefore sets the row height
            // without showing icons.
            ImageList imageList1 = new ImageList();
            imageList1.ImageSize = new Size(1, App.OrderingScreenSelectedItemListHeight);
            this.lvwSalesOrder.SmallImageList = imageList1;
        }

        /// <summary>
        /// Create a instance and specific the display mode of the control
        /// </summary>
        /// <param name="displayMode">Indicate the display mode of the control</param>
        public SalesOrderPanel(OrderDisplayMode displayMode)
            : this()
        {
            // Only the field changes here; the columns for this mode are built on the next
            // SetSalesOrder call.
            this.displayMode = displayMode;
            this.lvwSalesOrder.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Set the display order
        /// </summary>
        /// <param name="salesOrder">A existing order object</param>
        public void SetSalesOrder(SalesOrder salesOrder)
        {
            // Clearing the tallies and pushing them to the buttons first resets the button
            // quantities even when salesOrder is null. ShowQuantityOnButton casts the top-level
            // control to POSForm, so the panel must already sit on that form.
            ProductCount.Clear();
            GategoryCount.Clear();
            ShowQuantityOnButton();

            // Removing before adding keeps exactly one Click subscription however often
            // SetSalesOrder is called, so SelectedItem runs once per click.
            lvwSalesOrder.Click -= new EventHandler(this.lvwSalesOrder_Click);
            lvwSalesOrder.Click += new EventHandler(this.lvwSalesOrder_Click);
            lvwSalesOrder.View = View.Details;
            lvwSalesOrder.AllowColumnReorder = false;
            lvwSalesOrder.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvwSalesOrder.FullRowSelect = true;
            // Columns are rebuilt from scratch on every call. The headers are built before
            // currentSalesOrder is replaced below, so in Ordering mode the ticket header reads the
            // order held before this call.
            lvwSalesOrder.Columns.Clear();
            switch (displayMode)
            {
                case OrderDisplayMode.Ordering:
                    this.initForOrderingMode();
                    break;
                case OrderDisplayMode.CheckOut:
                    this.initForCheckoutMode();
                    break;
                case OrderDisplayMode.View:
                    this.initForViewMode();
                    break;
            }
            if (salesOrder != null)
            {
                Utility.WriteLog("Display order and set the currentOrder to order " + salesOrder.Id.ToString() + ".", "SetSalesOrder");
                currentSalesOrder = salesOrder;
                this.Display(salesOrder);
            }
            else
            {
                // With no order the rows are emptied, but the new headers remain.
                currentSalesOrder = null;
                lvwSalesOrder.Items.Clear();        //clear the data rows
            }
        }

        /// <summary>
        ///Initialize the table header and apply some display attributes
        ///for query sales order display mode.
        /// </summary>
        private void initForViewMode()
        {
            // Same six columns as checkout mode: name, unit price, quantity, amount, discount and
            // status. Column text comes from Language.Get, with the English fallback as the second
            // argument.
            lvwSalesOrder.Columns.Add(Language.Get("Name", "Name"), 170, HorizontalAlignment.Left);
            lvwSalesOrder.Columns.Add(Language.Get("Price", "Price"), 71, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("Qty", "Qty"), 40, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("Amt", "Amt"), 65, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("Disc", "Disc"), 50, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("St", "St"), 40, HorizontalAlignment.Right);
        }

        /// <summary>
        ///Initialize the table header and apply some display attributes
        ///for ordering display mode.
        /// </summary>
        private void initForOrderingMode()
        {
            // The ordering view uses a 12-point font in the control's font family, larger than the
            // designer's 9-point Arial.
            lvwSalesOrder.Font = new Font(this.Font.FontFamily, 12);
            lvwSalesOrder.View = View.Details;

            lvwSalesOrder.AllowColumnReorder = false;
            lvwSalesOrder.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvwSalesOrder.FullRowSelect = true;

            // The first column header names the order. Takeout and delivery show the order's
            // ShortID when FlagShowTicketNumber is false and an order is held. Otherwise they show
            // the current takeout ticket number padded to three digits, so ticket 7 becomes "007".
            if (App.OrderDispatchMode == DispatchMode.TakeOut)
            {
                if (!AppConfiguration.GetValue("FlagShowTicketNumber", true) && currentSalesOrder != null)
                {
                    lvwSalesOrder.Columns.Add(string.Format("{0} {1}", Language.Get("TakeoutNumberName", "Ticket #:"), currentSalesOrder.ShortID), 175, HorizontalAlignment.Left);
                }
                else
                {
                    lvwSalesOrder.Columns.Add(string.Format("{0} {1}", Language.Get("TakeoutNumberName", "Ticket #:"), App.CurrentTakeOut.TicketNumber.ToString().PadLeft(3, '0')), 175, HorizontalAlignment.Left);
                }
            }
            else if (App.OrderDispatchMode == DispatchMode.Delivery)
            {
                if (!AppConfiguration.GetValue("FlagShowTicketNumber", true) && currentSalesOrder != null)
                {
                    lvwSalesOrder.Columns.Add(string.Format("{0} {1}", Language.Get("DeliveryNumberName", "Delivery #:"), currentSalesOrder.ShortID), 175, HorizontalAlignment.Left);
                }
                else
                {
                    lvwSalesOrder.Columns.Add(string.Format("{0} {1}", Language.Get("DeliveryNumberName", "Delivery #:"), App.CurrentTakeOut.TicketNumber.ToString().PadLeft(3, '0')), 175, HorizontalAlignment.Left);
                }
            }
            else if (App.OrderDispatchMode == DispatchMode.iSales)
            {
                // currentSalesOrder?.ShortID yields null when no order is held, so the header then
                // shows only the label.
                lvwSalesOrder.Columns.Add(string.Format("{0} {1}", Language.Get("iSalesNumberName", "iSales #:"), currentSalesOrder?.ShortID), 175, HorizontalAlignment.Left);
            }
            else if (App.CurrentTable != null)
            {
                // For a table the header is the table name. When none of these cases apply, no
                // first column is added and the ordering view has only the five numeric columns.
                lvwSalesOrder.Columns.Add(App.CurrentTable.Name, 175, HorizontalAlignment.Left);
            }
            // Unlike the view and checkout layouts, quantity comes before price here.
            lvwSalesOrder.Columns.Add(Language.Get("Qty", "Qty"), 40, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("Price", "Price"), 70, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("Amt", "Amt"), 65, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("Disc", "Disc"), 50, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("St", "St"), 40, HorizontalAlignment.Right);
        }

        /// <summary>
        ///Initialize the table header and apply some display attributes
        ///for checkout display mode.
        /// </summary>
        private void initForCheckoutMode()
        {
            lvwSalesOrder.Columns.Add(Language.Get("Name", "Name"), 170, HorizontalAlignment.Left);
            lvwSalesOrder.Columns.Add(Language.Get("Price", "Price"), 71, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("Qty", "Qty"), 40, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("Amt", "Amt"), 65, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("Disc", "Disc"), 50, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("St", "St"), 40, HorizontalAlignment.Right);
        }

        /// <summary>
        /// Clear the current sales order
        /// </summary>
        public void ClearSalesOrder()
        {
            // The view is switched to LargeIcon, so the columns stop showing until SetSalesOrder
            // sets Details again.
            currentSalesOrder = null;
            lvwSalesOrder.Items.Clear();
            lvwSalesOrder.View = View.LargeIcon;
        }

        /// <summary>
        /// Shorthand for a selectable top-level row with no prefix text.
        /// </summary>
        private void DisplayItem(SalesOrderItem item)
        {
            this.DisplayItem(item, true, string.Empty);
        }

        /// <summary>
        /// Adds one row for item, then its option rows. Option amounts are first taken out of the
        /// item's totals so the main row shows the product alone, and they are added back after the
        /// row is built, so the item's totals are unchanged on return. With IsSelect false the row
        /// carries no SalesOrderItem, so selecting it clears the selection.
        /// </summary>
        private void DisplayItem(SalesOrderItem item, bool IsSelect, string Logo)
        {
            decimal itemDiscountValue = 0;
            decimal itemSalesValue = 0;
            // App.OptionDisplayMode: 0 shows no options, 1 shows all, 2 shows only options priced
            // at least 0.0001, and 3 shows only options marked for the check receipt. Other values
            // show none.
            int OptionSet = App.OptionDisplayMode;
            if ((item.Options.Count > 0) && (OptionSet > 0))
            {
                switch (OptionSet)
                {
                    case 1:                     //顯示全部
                    case 2:                     //金額大於0.0001
                        // Modes 1 and 2 recalculate every option, even those mode 2 later hides.
                        // Each option gets quantity 1 for product type code 5 and the item's
                        // quantity otherwise, plus the item's discount and product. Its
                        // recalculated discount and amount are then summed.
                        foreach (OptionItem oi in item.Options)
                        {
                            if (item.RelatedProduct.ProductTypeCodeID == 5)
                            {
                                oi.Quantity = 1;
                            }
                            else
                            {
                                oi.Quantity = item.Quantity;
                            }
                            oi.OptionDiscount = item.RelatedDiscount;
                            oi.OptionProduct = item.RelatedProduct;
                            oi.CalcDiscount();
                            itemDiscountValue += oi.DiscountAmount;
                            itemSalesValue += oi.Amount;
                        }
                        break;
                    case 3:                     //設定要出現在結帳單
                        foreach (OptionItem oi in item.Options)
                        {
                            if (oi.PrintedInCheckReceipt)
                            {
                                if (item.RelatedProduct.ProductTypeCodeID == 5)
                                {
                                    oi.Quantity = 1;
                                }
                                else
                                {
                                    oi.Quantity = item.Quantity;
                                }
                                oi.OptionDiscount = item.RelatedDiscount;
                                oi.OptionProduct = item.RelatedProduct;
                                oi.CalcDiscount();
                                itemDiscountValue += oi.DiscountAmount;
                                itemSalesValue += oi.Amount;
                            }
                        }
                        break;
                    case 0:                     //不顯示
                        break;
                    default:
                        break;
                }
                // Example: SalesAmount 12.00 with one option whose Amount is 2.00 builds the main
                // row with 10.00. The amounts are added back below once the row is in the list.
                item.DiscountAmount -= itemDiscountValue;
                item.SalesAmount -= itemSalesValue;
            }

            //Display the main product line.
            
            Components.OrderDetailLvwItem lvwItem = new Components.OrderDetailLvwItem(item, item, Logo);
            // Row color applies only in Ordering mode. Checked-out items are OrangeRed and items
            // sent to the kitchen get the sent color. The rest get the current alternating color,
            // which is not advanced here, so in one Display pass those item rows all get
            // backColors[0].
            if (displayMode == OrderDisplayMode.Ordering)
            {
                if (item.IsCheckOut())
                    lvwItem.BackColor = Color.OrangeRed;
                else if (item.FlagSentToKitchen)
                    lvwItem.BackColor = this.sentItemBackColor;
                else
                    lvwItem.BackColor = this.getCurrentBackColor();
            }
            // Rows built with IsSelect false, such as options and combo modifiers, lose their item
            // reference, so SelectedItem passes null to App.POS when one is chosen.
            if (!IsSelect)
            {
                lvwItem.SalesOrderItem = null;
            }
            lvwSalesOrder.Items.Add(lvwItem);

            // Restores the totals taken out above, then adds the visible option rows directly
            // after the main row, before any modifier rows Display adds.
            if (item.Options.Count > 0 && OptionSet > 0)
            {
                item.SalesAmount += itemSalesValue;
                item.DiscountAmount += itemDiscountValue;
                switch (OptionSet)
                {
                    case 1:                     //顯示全部
                        foreach (OptionItem oi in item.Options)
                        {
                            DisplayOption(oi, item, Logo);
                        }
                        break;
                    case 2:                     //金額大於0.0001
                        foreach (OptionItem oi in item.Options)
                        {
                            // Mode 2 hides options priced below 0.0001, though their amounts were
                            // still taken out of the main row above.
                            if ( oi.Price < 0.0001M)
                                continue;
                            DisplayOption(oi, item, Logo);
                        }
                        break;
                    case 3:                     //設定要出現在結帳單
                        foreach (OptionItem oi in item.Options)
                        {
                            if (oi.PrintedInCheckReceipt)
                            {
                                DisplayOption(oi, item, Logo);
                            }
                        }
                        break;
                    case 0:                     //不顯示
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Builds a throwaway SalesOrderItem from an option so it can be drawn through DisplayItem
        /// like any line. Name, prices and amounts come from the option, and quantity follows the
        /// same type-code rule. Server, order, seat and sent flag come from the parent, so the row
        /// color follows the parent.
        /// </summary>
        private SalesOrderItem DisplayOption(OptionItem oi, SalesOrderItem item, string Logo)
        {
            SalesOrderItem soi = new SalesOrderItem();
            soi.ProductName = oi.OptionItemName;
            
            if (item.RelatedProduct.ProductTypeCodeID == 5)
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
            // The option row is never selectable. Its prefix is the parent's prefix and two
            // spaces, then "@" when OptionItemID is 0 or "*" otherwise.
            DisplayItem(soi, false, string.Format("{0}  {1}", Logo, (oi.OptionItemID == 0) ? "@" : "*"));
            // Each option row is counted so that Display's index arithmetic includes it.
            OptionCount++;
            return soi;
        }

        /// <summary>
        /// Rebuilds all rows for CurrentSalesOrder and restores the selection. Any exception is
        /// logged and leaves the list as far as it got.
        /// </summary>
        public void Display(SalesOrder CurrentSalesOrder)
        {
            try
            {
                ProductCount.Clear();
                GategoryCount.Clear();
                ShowQuantityOnButton();

                currentSalesOrder = CurrentSalesOrder;
                int orderIndex = 0;
                int modifierIndex = 0;
                int mainItemIndex = -1;
                OptionCount = 0;
                ProductCount.Clear();
                GategoryCount.Clear();
                lvwSalesOrder.Items.Clear();
                colorIndex = 0;  // reset back color index;

                if (currentSalesOrder != null)
                {
                    // Rows are drawn from a clone whose Items list holds the same item objects as
                    // the current order. The option quantities and amounts set in DisplayItem
                    // therefore land on the real items.
                    SalesOrder so = currentSalesOrder.Clone();
                    so.Items.AddRange(currentSalesOrder.Items);
                    so.calculate();

                    // Deleted items are fetched and appended after calculate has run. They are
                    // then sorted by line number with the rest, so they appear among the rows in
                    // line order.
                    if (BELVANIA.Business.AppConfiguration.GetValue("FlagShowRecalledItem", true))
                    {
                        BELVANIA.Business.SalesOrderItem SOItem = new BELVANIA.Business.SalesOrderItem();
                        List<BELVANIA.Business.SalesOrderItem> SOItems = SOItem.GetSalesOrderDeletedItems(currentSalesOrder, currentSalesOrder.Server);
                        so.Items.AddRange(SOItems);
                    }
                    so.SortByLineNumber();
                    foreach (SalesOrderItem item in so.Items)
                    {
                        CountQuantity(item);

                        // The running sum of row counts equals the row index this main item will
                        // get. Example: item A with one option and two modifiers fills rows 0 to
                        // 3, so item B gets 1 + 2 + 1 = 4. After the loop it holds the last main
                        // item's row.
                        currentItemIndex = orderIndex + modifierIndex + OptionCount;
                        orderIndex++;
                        DisplayItem(item);

                        // Modifier rows stay selectable. Combo selections follow, and their own
                        // modifiers are drawn further indented and are not selectable.
                        foreach (SalesOrderItem modifier in item.ModifierItems)
                        {
                            DisplayItem(modifier, true, "  ");
                            modifierIndex++;
                        }

                        foreach (SalesOrderItem comboItem in item.ComboSelectionItems)
                        {
                            DisplayItem(comboItem, true, "  ");
                            modifierIndex++;
                            foreach (SalesOrderItem modifier in comboItem.ModifierItems)
                            {
                                DisplayItem(modifier, false, "    ");
                                modifierIndex++;
                            }
                        }
                    }

                    // Summary rows follow the items. Each colored one advances the alternating
                    // color, so with colorIndex reset to 0 the first gets backColors[1], the next
                    // backColors[0], and so on.
                    if (so.OrderDiscount != null)
                    {
                        Components.OrderDiscountLvwItem OrderDiscountItem = new BELVANIA.Forms.Components.OrderDiscountLvwItem(so, so.OrderDiscount);
                        OrderDiscountItem.BackColor = changeCurrentBackColor();
                        lvwSalesOrder.Items.Add(OrderDiscountItem);
                    }

                    if (so.GiftCardDiscountValue > 0)
                    {
                        string StrGiftCard = Language.Get("GiftCardBonusName", "Gift Card Bonus:");
                        Components.OrderSubTotalLvwItem giftCardItem = new BELVANIA.Forms.Components.OrderSubTotalLvwItem(StrGiftCard, so.GiftCardDiscountValue);
                        giftCardItem.BackColor = changeCurrentBackColor();
                        lvwSalesOrder.Items.Add(giftCardItem);
                    }

                    Components.OrderSubTotalLvwItem subTotalItem = new BELVANIA.Forms.Components.OrderSubTotalLvwItem(so.ShowSubTotal);
                    subTotalItem.BackColor = changeCurrentBackColor();
                    lvwSalesOrder.Items.Add(subTotalItem);

                    if (so.IsAyce)
                    {
                        Components.OrderAyceLvwItem totalAyceItem = new BELVANIA.Forms.Components.OrderAyceLvwItem(so.TotalAycePrice);
                        totalAyceItem.BackColor = changeCurrentBackColor();
                        lvwSalesOrder.Items.Add(totalAyceItem);
                    }

                    // One row is added per tax detail when details exist, labeled with the tax
                    // name padded to five characters. Otherwise one row shows the total tax.
                    if (so.TaxDetails != null && so.TaxDetails.Details.Count > 0)
                    {
                        foreach (BELVANIA.Data.SalesTaxDetailInfo tax in so.TaxDetails.Details)
                        {
                            Components.OrderTaxAmountLvwItem taxAmount = new BELVANIA.Forms.Components.OrderTaxAmountLvwItem($"{tax.TaxName.PadRight(5)}:", tax.TaxAmount);
                            taxAmount.BackColor = changeCurrentBackColor();
                            lvwSalesOrder.Items.Add(taxAmount);
                        }
                    }
                    else
                    {
                        Components.OrderTaxAmountLvwItem taxAmount = new BELVANIA.Forms.Components.OrderTaxAmountLvwItem(Language.Get("TaxAmount", "Tax Amount") + ":", so.ShowTaxTotal);
                        taxAmount.BackColor = changeCurrentBackColor();
                        lvwSalesOrder.Items.Add(taxAmount);
                    }

                    // The rounding row gets no back color and does not advance the alternation.
                    if ( so.RoundAmount != 0 )
                    {
                        Components.OrderTaxAmountLvwItem roundAmount = new BELVANIA.Forms.Components.OrderTaxAmountLvwItem(App.GetRoundName(so.RoundAmount) + ":", so.RoundAmount);
                        lvwSalesOrder.Items.Add(roundAmount);
                    }

                    Components.OrderTotalLvwItem totalItem = new BELVANIA.Forms.Components.OrderTotalLvwItem(so.ShowTotalReceived);
                    totalItem.BackColor = changeCurrentBackColor();
                    lvwSalesOrder.Items.Add(totalItem);
                }

                // A stepped index from ForeItem or NextItem replaces the computed one, once.
                if (steppedItemIndex.HasValue)
                {
                    currentItemIndex = steppedItemIndex.Value;
                    steppedItemIndex = null;
                }
                // The index is kept within the item rows. Below zero it becomes -1 and nothing is
                // selected; at or past the count of item rows it becomes the last item row, so
                // five item rows and an index of 7 give 4.
                int lastItemIndex = lvwSalesOrder.Items.Count - 1;
                if (currentItemIndex < 0)
                    currentItemIndex = mainItemIndex;
                else if (currentItemIndex >= orderIndex + modifierIndex + OptionCount)
                    currentItemIndex = orderIndex + modifierIndex + OptionCount - 1;
                // Needs at least two rows. The last row is selected first and then the target, and
                // with MultiSelect false only the target stays selected. The list scrolls to the
                // target only when ForeItem is stepping back, otherwise to the last row.
                if (lastItemIndex > 0 && currentItemIndex > -1)
                {
                    lvwSalesOrder.Items[lastItemIndex].Selected = true;
                    if (IsForeItem)
                    {
                        lvwSalesOrder.Items[currentItemIndex].EnsureVisible();
                    }
                    else
                    {
                        lvwSalesOrder.Items[lastItemIndex].EnsureVisible();
                    }
                    lvwSalesOrder.Items[currentItemIndex].Selected = true;
                    lvwSalesOrder.Focus();
                }
                // Publishes the resulting selection to App.POS and the form, even when nothing is
                // selected.
                SelectedItem();
                ShowQuantityOnButton();

                // The second-screen display is updated only when more than one screen is attached.
                if (Screen.AllScreens.Length > 1)
                {
                    Program.ADSDisplay.Display(currentSalesOrder);
                }

                //Showing the pole display
                if (!BELVANIA.Business.AppConfiguration.GetValue("CustomerDisplay.ShowPrice", false))
                {
                    // The pole display shows the total unless CustomerDisplay.ShowPrice is true.
                    // With a null order this member access throws, and the catch below logs it
                    // after the rows and buttons are already updated.
                    DisplayPortData.CustomerDisplay.ShowTotal(currentSalesOrder.ShowTotalReceived);
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "SalesOrderPanel.Display");
            }
        }

        /// <summary>
        /// Adds one top-level item's quantity to its product and category totals, skipping items
        /// flagged FlagBeDeleted. Example: two lines of the same product with quantities 1 and 2
        /// give 3 for that product and add 3 to its category. Modifiers and combo selections are
        /// never passed here.
        /// </summary>
        private void CountQuantity(SalesOrderItem item)
        {
            if (item.FlagBeDeleted == true)
                return;

            if (ProductCount.ContainsKey(item.ProductID))
            {
                ProductCount[item.ProductID] += item.Quantity;
            }
            else
            {
                ProductCount.Add(item.ProductID, item.Quantity);
            }
            if (GategoryCount.ContainsKey(item.RelatedProduct.ProductCategoryID))
            {
                GategoryCount[item.RelatedProduct.ProductCategoryID] += item.Quantity;
            }
            else
            {
                GategoryCount.Add(item.RelatedProduct.ProductCategoryID, item.Quantity);
            }
        }
        private void ShowQuantityOnButton()
        {
            // Hard cast: the top-level control must be a POSForm, or this call fails.
            POSForm mainForm = (POSForm)this.TopLevelControl;
            mainForm.ProductContainer.ShowQuantityOnButton(ProductCount);
            mainForm.CategoryContainer.ShowQuantityOnButton(GategoryCount);
        }

        /// <summary>
        /// Process the event changed the selected items on the display panel
        /// </summary>
        private void lvwSalesOrder_Click(object sender, EventArgs e)
        {
            // Reads the selection after a click. This handler is subscribed in SetSalesOrder, not
            // in InitializeComponent.
            SelectedItem();
        }


        private void lvwSalesOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Exam the selected item is a product or a discount 
        /// And set the value to global variant
        /// </summary>
        private void SelectedItem()
        {
            // Only Ordering mode publishes a selection. In other modes the method does nothing,
            // and currentItemIndex keeps Display's value.
            if (displayMode == OrderDisplayMode.Ordering)
            {
                SalesOrderItem salesOrderItem = null;
                Discount orderDiscount = null;
                currentItemIndex = -1;

                if (lvwSalesOrder.SelectedItems.Count != 0)
                {
                    currentItemIndex = lvwSalesOrder.SelectedIndices[0];
                    selectedItem = lvwSalesOrder.SelectedItems[0];

                    // The selected row may be an item row, a discount row or a summary row.
                    // Summary rows match neither cast and publish no selection.
                    BELVANIA.Forms.Components.OrderDetailLvwItem item = selectedItem as BELVANIA.Forms.Components.OrderDetailLvwItem;
                    BELVANIA.Forms.Components.OrderDiscountLvwItem discount = selectedItem as BELVANIA.Forms.Components.OrderDiscountLvwItem;
                    if (item != null)
                    {
                        salesOrderItem = item.SalesOrderItem;
                    }
                    if (discount != null)
                    {
                        orderDiscount = discount.OrderDiscount;
                    }
                }

                // A checked-out item is published as no selection, and any order discount is
                // cleared with it.
                if ((salesOrderItem != null) && (salesOrderItem.IsCheckOut()))
                {
                    salesOrderItem = null;
                    orderDiscount = null;
                }

                App.POS.CurrentSelectedOrderDetailItem = salesOrderItem;
                App.POS.CurrentSelectedOrderDiscountItem = orderDiscount;

                ((POSForm)this.TopLevelControl).SetButtonStatus(this.currentSalesOrder, salesOrderItem);
            }
        }

        #region public method for item scrolling

        /// <summary>
        /// Steps the selection one row up by redrawing. At row 0 the index becomes -1, Display
        /// selects nothing, and SelectedItem then clears the selection in App.POS.
        /// </summary>
        public void ForeItem()
        {
            IsForeItem = true;
            // Display keeps this stepped index instead of the last item's row. IsForeItem only
            // makes it scroll to that index instead of to the last row.
            currentItemIndex--;
            steppedItemIndex = currentItemIndex;
            this.Display(currentSalesOrder);
            IsForeItem = false;
        }

        /// <summary>
        /// Steps one row down by redrawing, and past the last item row Display keeps the selection
        /// on that row. The list scrolls to the last row, not to the selected one.
        /// </summary>
        public void NextItem()
        {
            currentItemIndex++;
            steppedItemIndex = currentItemIndex;
            this.Display(currentSalesOrder);
        }

        /// <summary>
        /// Set the back color of odd and even rows for sales order list
        /// </summary>
        /// <param name="color1">The back color of the first row style</param>
        /// <param name="color2">The back color of the second row style</param>
        public void SetItemBackColor(Color color1, Color color2)
        {
            // New colors apply from the next Display; rows already shown keep theirs.
            backColors[0] = color1;
            backColors[1] = color2;
        }

        public void SetBackColorOfItemBeSent(Color color1)
        {
            sentItemBackColor = color1;
        }

        /// <summary>
        /// Returns the current alternating color without advancing it.
        /// </summary>
        private Color getCurrentBackColor()
        {
            return backColors[colorIndex];
        }

        /// <summary>
        /// Advances first and then returns, so from index 0 it returns backColors[1].
        /// </summary>
        private Color changeCurrentBackColor()
        {
            colorIndex++;
            colorIndex %= 2;
            return backColors[colorIndex];
        }
        #endregion
    }
}
