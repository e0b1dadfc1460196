using System;

namespace BELVANIA.Forms
{
    /// <summary>
    /// Discount/surcharge applied on
    /// </summary>
    public enum DiscountTarget
    {
        /// <summary>
        /// Single item
        /// </summary>
        OrderItem,
        /// <summary>
        /// Entire order
        /// </summary>
        EntireOrder
    }
}
