using System;
using System.Collections.Generic;
using BELVANIA.Business;

namespace BELVANIA
{
    /// <summary>
    /// What the scan-to-pay form (FrmWxPay) and the refund (Instruction.Order) send to the payment
    /// service: the merchant order number, the goods text and the title.
    /// </summary>
    public static partial class CommomClass
    {
        /// <summary>
        /// A new merchant order number for the order: its id and the time to the millisecond, so a
        /// second payment or a refund of the same order gets another number.
        /// </summary>
        public static string GetPayID(string SalesOrderID)
        {
            return string.Format("{0}{1:yyMMddHHmmssfff}", SalesOrderID, DateTime.Now);
        }

        /// <summary>
        /// The goods text: the table name, the item count, the amount due, and the part already
        /// settled otherwise (the other settlements and the petty discount) when there is any.
        /// </summary>
        public static string GetDesc(SalesOrder Order, List<Settlement> Settlements, decimal PettyDiscount, decimal Due)
        {
            int itemcnt;
            string desc = string.Format("{0} {1}件 ￥{2:0.00}", GetTableName(Order, out itemcnt), itemcnt, Due);
            decimal paid = PettyDiscount;
            if (Settlements != null)
                foreach (Settlement s in Settlements)
                    paid += s.ReceivedAmount;
            if (paid != 0)
                desc += string.Format(" (-￥{0:0.00})", paid);
            return desc;
        }

        /// <summary>
        /// The order's table (or ticket) name as the ordering screens show it, and its item count.
        /// </summary>
        public static string GetTableName(SalesOrder Order, out int ItemCount)
        {
            ItemCount = Order.Items.Count;
            return App.AppPos.GetTableName(Order, null);
        }
    }
}
