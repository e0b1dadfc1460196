using System;

namespace BELVANIA.Business
{
    /// <summary>
    /// Status of a table in use, stored as UsedTable.TableStausID, in the order a table goes through:
    /// 0 free, 1 opened without items, 2 being ordered on a terminal (locked), 3 items held from the
    /// kitchen, 4 dining (the items sent: what the ordering screens leave), 5 bill printed,
    /// 6 being checked out (locked), 7 paid but not cleared,
    /// 8 joined to another table, 9 locked otherwise. The floor plan compares these by order
    /// (a table above NotSeated is busy; Ordering to CheckingOut hold an order), the refresh checks
    /// 3 to 7 for closed orders and the mobile site names the same numbers (Login lock notice).
    /// The other names are the same states under the names the other screens use.
    /// </summary>
    [Serializable]
    public enum TableStaus
    {
        UnManaged = 0, Empty = 0, Free = 0, FreeTable = 0, FREE = 0, None = 0, Blank = 0, TableWithoutOrder = 0,
        Ready = 0,
        NotSeated = 1, OrderProcessed = 1, Picked = 1, OpenAndCall = 1, Paid = 1, OnHold = 1, Modified = 1,
        Ordering = 2, Print = 2, Using = 2, Checkouted = 2, Dining_UnUsed = 2, WaitingToPClose = 2, Modifying = 2,
        ItemSentToKitchen = 3, Occupied = 3, TableOrdered = 3, InUse = 3, HasOrder = 3, MultPepole = 3,
        Dining_A = 3, DirtyTable = 3, Temporary = 3, Hold = 3,
        ItemPrinted = 4, HasBeenPlaced = 4, PrintNonRFS = 4, Pend = 4, Ordered = 4, Seated = 4, BUY_NOT_FINISHED = 4,
        Kitchen = 4, Order = 4, TakeOut = 4, PaymentRequested = 4, OffLine = 4, SentOrder = 4, Saled = 4, Used = 4,
        TableUsed = 4, AddOrderNormal = 4, Serving = 4, Unpaid = 4, TableWithOrder = 4, CheckOutEmpty = 4,
        PaymentCompletedNoPrint = 4,
        AfterPrinted = 5, CheckedPrinted = 5, PrintdRFSNotCompelted = 5, Printed = 5, PRINT = 5, Billed = 5,
        TablePreChecked = 5, CheckoutPrintedReceipt = 5, Idle = 5, DinningCarts = 5, Paying = 5,
        PaymentRequested1 = 5, PaymentPartialFinishedNotClosed = 5,
        CheckingOut = 6, Settling = 6, ClosedOrder = 6, deliveryOrder = 6, PaymentUnfinished = 6, PaymentRequested2 = 6,
        MakingBill = 7, CheckOut = 7, CheckedOut = 7, IsMovingIn = 7, CallPaper = 7, TakeAway = 7,
        PaymentFinishedClosed = 7, ModifiedPayment = 7,
        Associate = 8, Associated = 8, IsJoining = 8, Merged = 8, TableProtected = 8, Blink = 8,
        Reserve = 9, Locked = 9, ReadyToPay = 9
    }
}
