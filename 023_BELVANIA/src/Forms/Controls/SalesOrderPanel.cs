/*
 * Shows one sales order as rows in a details list view: one row per order line, combo selection,
 * modifier and order discount. A caller first passes the order to SetSalesOrder, which rebuilds
 * the columns for the display mode fixed at construction, and then calls Display to fill the rows;
 * passing null clears the list instead. In Ordering mode rows are tinted: lines already sent to
 * the kitchen get one colour, and the rest alternate between two colours per top-level line, with
 * child rows sharing their parent's colour. After each fill the selection is kept or moved by
 * comparing the new row count with the previous one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Forms.Components;

using BELVANIA.Forms.Helper;


namespace BELVANIA.Forms.Controls
{
    public partial class SalesOrderPanel : UserControl
    {
        /// <summary>
        /// Order held between SetSalesOrder and Display; it is null after ClearSalesOrder, and
        /// Display then shows no rows.
        /// </summary>
        private BELVANIA.Business.SalesOrder currentSalesOrder = null;
        /// <summary>
        /// Index of the selected row, or -1 for none; only the Ordering-mode selection handler
        /// re-reads it from the list, and getCurrentItemIndex adjusts it after each fill.
        /// </summary>
        private ListViewItem selectedItem = null;
        private int currentItemIndex = -1;
        /// <summary>
        /// Row count left by the previous Display, so getCurrentItemIndex can tell whether rows
        /// were added or removed.
        /// </summary>
        private int lvwItemCount = 0;
        /// <summary>
        /// Index into backColors, always 0 or 1; Display resets it to 0 and changeCurrentBackColor
        /// flips it before use.
        /// </summary>
        private int colorIndex = 0;

        /// <summary>
        /// Defaults, replaceable through SetBackColorOfItemBeSent and SetItemBackColor.
        /// </summary>
        private Color sentItemBackColor =Color.FromName("Linen");
        private Color[] backColors = new Color[2] { Color.FromName("LightCyan"), Color.FromName("Azure") };

        /// <summary>
        /// Set only at construction; the parameterless constructor leaves View, where rows are not
        /// tinted and selection changes are not tracked.
        /// </summary>
        private OrderDisplayMode displayMode = OrderDisplayMode.View;

        public SalesOrderPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the designer setup through this() before storing the mode.
        /// </summary>
        public SalesOrderPanel(OrderDisplayMode displayMode):this()
        {
            this.displayMode = displayMode;
        }

        /// <summary>
        /// Only prepares the columns and stores the order; no rows appear until Display is called.
        /// </summary>
        public void SetSalesOrder(BELVANIA.Business.SalesOrder salesOrder)
        {
            if (salesOrder != null)
            {
                lvwSalesOrder.View = View.Details;
                lvwSalesOrder.AllowColumnReorder = false;
                lvwSalesOrder.HeaderStyle = ColumnHeaderStyle.Nonclickable;
                lvwSalesOrder.FullRowSelect = true;
                // Clearing first keeps repeated calls from stacking a second set of columns.
                lvwSalesOrder.Columns.Clear();

                // Each mode method adds the same five columns; a mode value outside the three
                // cases adds none.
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
                }

                currentSalesOrder = salesOrder;
            }
            else
            {
                ClearSalesOrder();
            }
        }

        /// <summary>
        /// Column widths sum to 455 pixels, which fits inside the 461-pixel control.
        /// </summary>
        private void initForViewMode()
        {
            lvwSalesOrder.Columns.Add(Language.Get("Name", BELVANIA.Properties.Resources.Name), 194, HorizontalAlignment.Left);
            lvwSalesOrder.Columns.Add(Language.Get("Price", BELVANIA.Properties.Resources.Price), 73, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("Qty", BELVANIA.Properties.Resources.Qty), 33, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("Amt", BELVANIA.Properties.Resources.Amt), 80, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("Disc", BELVANIA.Properties.Resources.Disc), 75, HorizontalAlignment.Right);
        }

        private void initForOrderingMode()
        {
            lvwSalesOrder.Columns.Add(Language.Get("Name", BELVANIA.Properties.Resources.Name), 194, HorizontalAlignment.Left);
            lvwSalesOrder.Columns.Add(Language.Get("Price", BELVANIA.Properties.Resources.Price), 73, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("Qty", BELVANIA.Properties.Resources.Qty), 33, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("Amt", BELVANIA.Properties.Resources.Amt), 80, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("Disc", BELVANIA.Properties.Resources.Disc), 75, HorizontalAlignment.Right);
        }

        private void initForCheckoutMode()
        {
            lvwSalesOrder.Columns.Add(Language.Get("Name", BELVANIA.Properties.Resources.Name), 194, HorizontalAlignment.Left);
            lvwSalesOrder.Columns.Add(Language.Get("Price", BELVANIA.Properties.Resources.Price), 73, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("Qty", BELVANIA.Properties.Resources.Qty), 33, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("Amt", BELVANIA.Properties.Resources.Amt), 80, HorizontalAlignment.Right);
            lvwSalesOrder.Columns.Add(Language.Get("Disc", BELVANIA.Properties.Resources.Disc), 75, HorizontalAlignment.Right);
        }
        
        /// <summary>
        /// Also removes the columns and switches to LargeIcon view, so a later order needs
        /// SetSalesOrder again to get its columns back.
        /// </summary>
        public void ClearSalesOrder()
        {
            currentSalesOrder = null;
            lvwSalesOrder.Items.Clear();
            lvwSalesOrder.Columns.Clear();
            lvwSalesOrder.View = View.LargeIcon;
        }

        public void Display()
        {
            // Rebuilds every row from scratch and restarts the colour alternation, so the same
            // order always gets the same tints.
            lvwSalesOrder.Items.Clear();
            colorIndex = 0;
            if (currentSalesOrder != null)
            {
                OrderDetailLvwItem listViewItem;

                // Rows are added depth-first: the line, then each combo selection followed by that
                // selection's modifiers, then the line's own modifiers.
                foreach(SalesOrderItem salesOrderItem in currentSalesOrder.Items)
                {
                    listViewItem = new OrderDetailLvwItem(salesOrderItem);

                    if (displayMode == OrderDisplayMode.Ordering)
                    {
                        // Only an unsent top-level line advances the alternation; sent lines take
                        // the sent colour without moving it. For example, starting from colorIndex
                        // 0, unsent lines A and B get backColors[1] and then backColors[0].
                        if (salesOrderItem.FlagSentToKitchen)
                            listViewItem.BackColor = sentItemBackColor;
                        else
                            listViewItem.BackColor = changeCurrentBackColor();
                    }

                    lvwSalesOrder.Items.Add(listViewItem);

                    foreach(SalesOrderItem comboSelectionItem in salesOrderItem.ComboSelectionItems)
                    {
                        listViewItem = new OrderDetailLvwItem(comboSelectionItem);

                        if (displayMode == OrderDisplayMode.Ordering)
                        {
                            // Child rows reuse the current colour so they read as part of their
                            // parent line.
                            if (comboSelectionItem.FlagSentToKitchen)
                                listViewItem.BackColor = sentItemBackColor;
                            else
                                listViewItem.BackColor = getCurrentBackColor();
                        }

                        lvwSalesOrder.Items.Add(listViewItem);

                        foreach(SalesOrderItem modifierItem in comboSelectionItem.ModifierItems)
                        {
                            listViewItem = new OrderDetailLvwItem(modifierItem);

                            if (displayMode == OrderDisplayMode.Ordering)
                            {
                                if (modifierItem.FlagSentToKitchen)
                                    listViewItem.BackColor = sentItemBackColor;
                                else
                                    listViewItem.BackColor = getCurrentBackColor();
                            }

                            lvwSalesOrder.Items.Add(listViewItem);
                        }
                    }

                    foreach (SalesOrderItem modifierItem in salesOrderItem.ModifierItems)
                    {
                        listViewItem = new OrderDetailLvwItem(modifierItem);

                        if (displayMode == OrderDisplayMode.Ordering)
                        {
                            if (modifierItem.FlagSentToKitchen)
                                listViewItem.BackColor = sentItemBackColor;
                            else
                                listViewItem.BackColor = getCurrentBackColor();
                        }

                        lvwSalesOrder.Items.Add(listViewItem);
                    }
                }

                // The discount row goes last and advances the alternation in every mode, not only
                // in Ordering mode.
                if (currentSalesOrder.OrderDiscount != null)
                {
                    OrderDiscountLvwItem orderDiscountItem = new OrderDiscountLvwItem(currentSalesOrder, currentSalesOrder.OrderDiscount);
                    orderDiscountItem.BackColor = changeCurrentBackColor();   
                    lvwSalesOrder.Items.Add(orderDiscountItem);
                }
            }
            
            // The new index has to be computed before getFocus, because getFocus selects the row
            // at that index.
            currentItemIndex = getCurrentItemIndex();
            getFocus();
        }

        /// <summary>
        /// Outside Ordering mode the selection is not tracked, and currentItemIndex keeps the value
        /// set by getCurrentItemIndex.
        /// </summary>
        private void lvwSalesOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (displayMode == OrderDisplayMode.Ordering)
            {
                SalesOrderItem salesOrderItem = null;
                Discount orderDiscount = null;
                currentItemIndex = -1;

                // MultiSelect is off, so at most one row is selected; when none is,
                // currentItemIndex stays -1.
                if (lvwSalesOrder.SelectedItems.Count != 0)
                {
                    currentItemIndex = lvwSalesOrder.SelectedIndices[0];
                    selectedItem = lvwSalesOrder.SelectedItems[0];

                    // A row is either an order line or the order discount; the cast that does not
                    // match yields null.
                    OrderDetailLvwItem orderDetailItem = selectedItem as OrderDetailLvwItem;
                    OrderDiscountLvwItem orderDiscountItem = selectedItem as OrderDiscountLvwItem;

                    if (orderDetailItem != null)
                        salesOrderItem = orderDetailItem.SalesOrderItem;

                    if (orderDiscountItem != null)
                        orderDiscount = orderDiscountItem.OrderDiscount;
                }
            }
        }

        /// <summary>
        /// Compares the current row count with lvwItemCount from the previous fill. When rows were
        /// added, the last row is chosen: going from 5 to 7 rows gives 6. When rows were removed,
        /// an index past the end is clamped: going from 5 to 3 rows with index 4 gives 2. An
        /// unchanged count keeps the index, and shrinking to 0 rows gives -1.
        /// </summary>
        private int getCurrentItemIndex()
        {
            int index = currentItemIndex;

            if (lvwItemCount < lvwSalesOrder.Items.Count)
                index = lvwSalesOrder.Items.Count - 1;

            if (lvwItemCount > lvwSalesOrder.Items.Count)
            {
                if (currentItemIndex >= lvwSalesOrder.Items.Count)
                    index = lvwSalesOrder.Items.Count - 1;
            }

            lvwItemCount = lvwSalesOrder.Items.Count;
            return index;
        }

        private void getFocus()
        {
            lvwSalesOrder.Focus();
            if (currentItemIndex != -1)
                lvwSalesOrder.Items[currentItemIndex].Selected = true;

            // Calling the handler directly makes Ordering mode re-read the actual selection even
            // when no row was selected above.
            lvwSalesOrder_SelectedIndexChanged(lvwSalesOrder, new EventArgs());
        }

        public void SetItemBackColor(Color color1, Color color2)
        {
            backColors[0] = color1;
            backColors[1] = color2;
        }

        public void SetBackColorOfItemBeSent(Color color1)
        {
            sentItemBackColor = color1;
        }

        /// <summary>
        /// Returns the colour of the most recent top-level line without advancing.
        /// </summary>
        private Color getCurrentBackColor()
        {
            return backColors[colorIndex];
        }

        /// <summary>
        /// Flips between the two entries: 0 becomes 1 and 1 becomes 0.
        /// </summary>
        private Color changeCurrentBackColor()
        {
            colorIndex++;
            colorIndex %= 2;
            return backColors[colorIndex];
        }
    }
}
