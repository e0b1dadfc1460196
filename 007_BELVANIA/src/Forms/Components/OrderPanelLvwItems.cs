/*
 * Builds the summary rows (all-you-can-eat total, subtotal, tax, grand total and order discount)
 * that sit under the order lines in a WinForms ListView. Each row class takes its amount or source
 * objects in the constructor and calls Refresh at once, and Refresh can be called again later to
 * rebuild the row. Refresh sets the label as the item text, writes the amount into one cell and
 * leaves quantity, seat and status cells blank. The price and seat cells are added only when the
 * FlagShowProductPrice and FlagShowSeatNumber settings are on, so every summary row has the same
 * column layout as the rest of the list.
 */
using System;
using BELVANIA.Business;
using System.Windows.Forms;
using static BELVANIA.Language;

namespace BELVANIA.Forms.Components
{
    /// <summary>
    /// AYCE合计ListView项
    /// </summary>
    public class OrderAyceLvwItem : ListViewItem
    {
        /// <summary>
        /// AYCE总价
        /// </summary>
        private decimal sumAyce = 0.0M;
        /// <summary>
        /// 项1:数量
        /// </summary>
        private ListViewItem.ListViewSubItem qty = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 项2:价格
        /// </summary>
        private ListViewItem.ListViewSubItem price = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 项3:小计
        /// </summary>
        private ListViewItem.ListViewSubItem sum = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 项4:座位
        /// </summary>
        private ListViewItem.ListViewSubItem seat = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 项5:状态
        /// </summary>
        private ListViewItem.ListViewSubItem status = new ListViewItem.ListViewSubItem();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Ayce">AYCE总价</param>
        public OrderAyceLvwItem(decimal Ayce)
        {
            // SumAyce has no setter, so the total is fixed here and later Refresh calls only
            // re-read the two column settings.
            this.sumAyce = Ayce;
            // Refresh runs in the constructor so the row is complete as soon as it is created,
            // before it is added to a ListView.
            this.Refresh();
        }

        /// <summary>
        /// AYCE总价
        /// </summary>
        public decimal SumAyce
        {
            get { return this.sumAyce; }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            // Clearing first lets Refresh run again on the same row. The same five sub-item
            // objects are re-added instead of new ones, so repeated calls never add extra columns.
            // The label is set after the clear and before the adds, so it takes the first column
            // and the added cells follow it.
            this.SubItems.Clear();

            //设置项1:数量
            this.qty.Text = string.Empty;
            //设置项2:价格
            this.price.Text = string.Empty;
            //设置项3:小计
            this.sum.Text = string.Empty;

            //设置项4:座位
            this.seat.Text = string.Empty;

            //设置项5:状态
            this.status.Text = string.Empty;


            //设置项0
            this.Text = Language.Get("AYCETotal", "A.Y.C.E Total") + ":";

            //设置项3:小计 
            sum.Text = Convert.ToDouble(this.sumAyce).ToString();

            //添加
            this.SubItems.Add(this.qty);
            // Column order is quantity, optional price, amount, optional seat, status. With both
            // settings on the row has six columns counting the label, and with both off it has
            // four. The amount is then the second or third cell after the label.
            if (AppConfiguration.GetValue("FlagShowProductPrice", true))
            {
                this.SubItems.Add(this.price);
            }
            // The amount text goes through double, which drops trailing decimal zeros: 12.50M
            // shows as "12.5" and 10.00M as "10". It is formatted with the current culture.
            this.SubItems.Add(this.sum);
            // Both settings are read on every Refresh, so a change in configuration takes effect
            // the next time a row is refreshed.
            if (AppConfiguration.GetValue("FlagShowSeatNumber", true))
            {
                this.SubItems.Add(this.seat);
            }
            // Status is always the last cell, whichever optional columns are present.
            this.SubItems.Add(this.status);
        }
    }

    /// <summary>
    /// 小计合计ListView项
    /// </summary>
    public class OrderSubTotalLvwItem : ListViewItem
    {
        /// <summary>
        /// 标题
        /// </summary>
        private string _Title = string.Empty;
        /// <summary>
        /// 总价
        /// </summary>
        private decimal sum = 0.0M;
        /// <summary>
        /// 项1:数量
        /// </summary>
        private ListViewItem.ListViewSubItem qty = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 项2:价格
        /// </summary>
        private ListViewItem.ListViewSubItem price = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 项3:小计
        /// </summary>
        private ListViewItem.ListViewSubItem amount = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 项4:座位
        /// </summary>
        private ListViewItem.ListViewSubItem seat = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 项5:状态
        /// </summary>
        private ListViewItem.ListViewSubItem status = new ListViewItem.ListViewSubItem();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sum">总价</param>
        public OrderSubTotalLvwItem(decimal sum)
        {
            // This constructor uses a fixed Chinese label that is not looked up through
            // Language.Get.
            this._Title = "合计:";
            this.sum = sum;
            this.Refresh();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public OrderSubTotalLvwItem(string Title, decimal sum)
        {
            // The caller's title is shown exactly as given. Unlike the all-you-can-eat and grand
            // total rows, no colon is appended.
            this._Title = Title;
            this.sum = sum;
            this.Refresh();
        }

        /// <summary>
        /// Total
        /// </summary>
        public decimal Sum
        {
            get { return this.sum; }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            // Only the amount cell ever gets text in this class. The quantity, price, seat and
            // status cells are never assigned and keep their empty default.
            this.SubItems.Clear();

            //设置项0
            this.Text = this._Title;


            //设置项3:小计 
            this.amount.Text = Convert.ToDouble(this.Sum).ToString();


            //添加
            this.SubItems.Add(qty);
            // The cells follow the same optional price and seat layout as the other summary rows,
            // so the amounts line up in one column.
            if (AppConfiguration.GetValue("FlagShowProductPrice", true))
            {
                this.SubItems.Add(price);
            }
            this.SubItems.Add(amount);
            if (AppConfiguration.GetValue("FlagShowSeatNumber", true))
            {
                this.SubItems.Add(seat);
            }
            this.SubItems.Add(status);
        }
    }

    /// <summary>
    /// 税合计ListView项
    /// </summary>
    public class OrderTaxAmountLvwItem : ListViewItem
    {

        /// <summary>
        /// The tax name is the row label and is shown verbatim, with no lookup and no colon.
        /// </summary>
        private string taxname = string.Empty;

        /// <summary>
        /// Tax价格
        /// </summary>
        private decimal taxAmount = 0.0M;
        /// <summary>
        /// 项1:数量
        /// </summary>
        private ListViewItem.ListViewSubItem qty = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 项2:价格
        /// </summary>
        private ListViewItem.ListViewSubItem price = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 项3:小计
        /// </summary>
        private ListViewItem.ListViewSubItem amount = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 项4:座位
        /// </summary>
        private ListViewItem.ListViewSubItem seat = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 项5:状态
        /// </summary>
        private ListViewItem.ListViewSubItem status = new ListViewItem.ListViewSubItem();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="TaxName">Tax名称</param>
        /// <param name="taxAmount">Tax价格</param>
        public OrderTaxAmountLvwItem(string TaxName, decimal taxAmount)
        {
            // Several tax rows can exist side by side, one per name passed in.
            this.taxname = TaxName;
            this.taxAmount = taxAmount;
            // TaxAmount is read-only, so the amount cannot change after this call.
            this.Refresh();
        }

        /// <summary>
        /// Tax
        /// </summary>
        public decimal TaxAmount
        {
            get { return this.taxAmount; }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            this.SubItems.Clear();

            // The value is read through the property and converted through double, so 3.50M shows
            // as "3.5".
            decimal taxprice = this.TaxAmount;

            //设置项0
            this.Text = taxname;

            //设置项3:小计 
            this.amount.Text = Convert.ToDouble(taxprice).ToString();


            //添加
            this.SubItems.Add(qty);
            // Same conditional price and seat columns as the other summary rows.
            if (AppConfiguration.GetValue("FlagShowProductPrice", true))
            {
                this.SubItems.Add(price);
            }
            this.SubItems.Add(amount);
            if (AppConfiguration.GetValue("FlagShowSeatNumber", true))
            {
                this.SubItems.Add(seat);
            }
            this.SubItems.Add(status);
        }
    }

    /// <summary>
    /// 总计ListView项
    /// </summary>
    public class OrderTotalLvwItem : ListViewItem
    {
        /// <summary>
        /// Total价格
        /// </summary>
        private decimal total = 0.0M;
        /// <summary>
        /// 项1:数量
        /// </summary>
        private ListViewItem.ListViewSubItem qty = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 项2:价格
        /// </summary>
        private ListViewItem.ListViewSubItem price = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 项3:小计
        /// </summary>
        private ListViewItem.ListViewSubItem amount = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 项4:座位
        /// </summary>
        private ListViewItem.ListViewSubItem seat = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 项5:状态
        /// </summary>
        private ListViewItem.ListViewSubItem status = new ListViewItem.ListViewSubItem();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Total">Total价格</param>
        public OrderTotalLvwItem(decimal Total)
        {
            // The grand total is fixed at construction because Total has no setter.
            this.total = Total;
            this.Refresh();
        }

        /// <summary>
        /// Total
        /// </summary>
        public decimal Total
        {
            get { return this.total; }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            this.SubItems.Clear();

            // For example, 45.00M shows as "45" because the double conversion drops the trailing
            // zeros.
            decimal amountValue = this.Total;

            //设置项0
            this.Text = Language.Get("Total", "Total") + ":";

            //设置项3:小计 
            this.amount.Text = Convert.ToDouble(amountValue).ToString();


            //添加
            this.SubItems.Add(qty);
            // Same optional price and seat columns, so the total lines up under the other amounts.
            if (AppConfiguration.GetValue("FlagShowProductPrice", true))
            {
                this.SubItems.Add(price);
            }
            this.SubItems.Add(amount);
            if (AppConfiguration.GetValue("FlagShowSeatNumber", true))
            {
                this.SubItems.Add(seat);
            }
            this.SubItems.Add(status);
        }
    }

    /// <summary>
    /// 整单折扣合计ListView项
    /// </summary>
    public class OrderDiscountLvwItem : ListViewItem
    {
        /// <summary>
        /// SalesOrder对象
        /// </summary>
        private SalesOrder salesOrder = null;
        /// <summary>
        /// Discount对象
        /// </summary>
        private Discount orderDiscount = null;
        /// <summary>
        /// 项1:数量
        /// </summary>
        private ListViewItem.ListViewSubItem qty = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 项2:价格
        /// </summary>
        private ListViewItem.ListViewSubItem price = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 项3:小计
        /// </summary>
        private ListViewItem.ListViewSubItem sum = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 项4:座位
        /// </summary>
        private ListViewItem.ListViewSubItem seat = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 项5:状态
        /// </summary>
        private ListViewItem.ListViewSubItem status = new ListViewItem.ListViewSubItem();
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="order">SalesOrder对象</param>
        /// <param name="discount">Discount对象</param>
        public OrderDiscountLvwItem(SalesOrder order, Discount discount)
        {
            // The row keeps references to the order and the discount instead of copying an amount.
            // Each Refresh re-reads the order's TotalOrderDiscount, so calling Refresh after the
            // order changes updates the shown value.
            this.salesOrder = order;
            this.orderDiscount = discount;
            this.Refresh();
        }

        /// <summary>
        /// Discount对象
        /// </summary>
        public Discount OrderDiscount
        {
            get { return this.orderDiscount; }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            this.SubItems.Clear();
            // The discount is shown as a negative amount: a TotalOrderDiscount of 5.00 shows as
            // "-5". The order must not be null, or this line throws.
            var sumValue = -salesOrder.TotalOrderDiscount;
            // A null discount gives an empty label, but the amount cell is still filled from the
            // order.
            string txt = orderDiscount != null ? "折扣:" + orderDiscount.Name : "";
            //设置项0
            this.Text = txt;

            //设置项1:数量
            this.qty.Text = string.Empty;
            //设置项2:价格
            this.price.Text = string.Empty;
            //设置项3:小计
            this.sum.Text = Convert.ToDouble(sumValue).ToString();

            //设置项4:座位
            this.seat.Text = string.Empty;

            //设置项5:状态
            this.status.Text = string.Empty;


            //添加
            this.SubItems.Add(this.qty);
            // Same optional price and seat columns as the other summary rows.
            if (AppConfiguration.GetValue("FlagShowProductPrice", true))
            {
                this.SubItems.Add(this.price);
            }
            this.SubItems.Add(this.sum);
            if (AppConfiguration.GetValue("FlagShowSeatNumber", true))
            {
                this.SubItems.Add(this.seat);
            }
            this.SubItems.Add(this.status);
        }
    }
}
