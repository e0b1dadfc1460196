/*
 * A ListView row that shows an order-level discount. The label is the localized "OrderDiscount"
 * text followed by the discount's description, and the order's total discount, formatted with N2,
 * goes in the last subitem. The constructor stores the order and the discount and then calls
 * Refresh; calling Refresh again rebuilds the row from the order's current total.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Properties;
using BELVANIA.Business;

namespace BELVANIA.Forms.Components
{
    public class OrderDiscountLvwItem : ListViewItem
    {
        private SalesOrder salesOrder = null;

        private Discount orderDiscount = null;

        /// <summary>
        /// The three blank subitems fill columns one to three, so the amount always lands in the
        /// fifth column.
        /// </summary>
        private ListViewSubItem item1 = new ListViewSubItem();
        private ListViewSubItem item2 = new ListViewSubItem();
        private ListViewSubItem item3 = new ListViewSubItem();
        private ListViewSubItem discount = new ListViewSubItem();

        public OrderDiscountLvwItem(SalesOrder order, Discount discount) {
            this.salesOrder = order;
            this.orderDiscount = discount;
            Refresh();
        }

        public Discount OrderDiscount {
            get { return orderDiscount; }
        }

        public void Refresh() {
            // Clearing first lets Refresh run again without piling up subitems. Text is set before
            // AddRange, so the label stays first and the four subitems follow.
            SubItems.Clear();

            // The amount comes from the order's total discount, not from the discount object. For
            // example, 12.5 is shown as "12.50" using the current culture's separators.
            decimal price = this.salesOrder.TotalOrderDiscount;
            string d_percentage = this.orderDiscount.DiscountValueDesc;
            item1.Text = string.Empty;
            item2.Text = string.Empty;
            item3.Text = string.Empty;
            discount.Text = price.ToString("N2");

            Text = Language.Get("OrderDiscount", Resources.OrderDiscount) + d_percentage;
            SubItems.AddRange(new ListViewSubItem[] { item1, item2, item3, discount });
        }
    }
}
