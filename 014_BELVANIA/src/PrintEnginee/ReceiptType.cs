using System;

namespace BELVANIA.Business
{
    /// <summary>
    /// Kind of ticket; stored in the print spool (PrintReceipts.ReceiptType). The spool writers in
    /// Print.cs push 1 for kitchen tickets, 3 for recalled items, 4 for refunds and 10 for item lists.
    /// </summary>
    public enum ReceiptType
    {
        Ordering = 0,
        Kitchen = 1,
        Customer = 2,
        RecallItem = 3,
        Refund = 4,
        Checkout = 5,
        Cashinout = 6,
        CancelOrder = 7,
        OnAccount = 8,
        Cancellation = 9,
        ItemList = 10,
        CheckPrint = 11,
        OpenCashdrawer = 12
    }

    /// <summary>
    /// Combo position flags of an order item, tested against SalesOrderItem.Type
    /// ((item.Type | ComboType.Parent) == item.Type): Parent marks an item that sits under a combo.
    /// </summary>
    public static class ComboType
    {
        public const ProductType Parent = ProductType.InCombo;
    }
}
