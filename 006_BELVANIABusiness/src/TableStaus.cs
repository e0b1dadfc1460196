using System;

namespace BELVANIA.Business
{
    /// <summary>
    /// Status of a table in use, stored as UsedTable.TableStausID. Known stored values: 0 free (no
    /// order rows), 1 occupied (where the floor plan sends any status it does not map), 4 occupied
    /// with order rows, 5 bill printed, 7 closed/paid (the mobile site shows 7 as settled); the
    /// floor plan checks 3 to 7 for closed orders. The other names are the same states under the
    /// names the screens use, or states of their own.
    /// </summary>
    [Serializable]
    public enum TableStaus
    {
        Empty = 0, Free = 0, FreeTable = 0, FREE = 0, Idle = 0, Blank = 0, None = 0, TableWithoutOrder = 0, Dining_UnUsed = 0,
        Occupied = 1, Ordering = 1, Using = 1, InUse = 1, Used = 1, TableUsed = 1, TableWithOrder = 1, HasOrder = 1, Order = 1,
        Dining_A = 1, MultPepole = 1, AddOrderNormal = 1, Seated = 1, Serving = 1, OpenAndCall = 1,
        Locked = 2, Modifying = 2,
        ItemSentToKitchen = 3, OrderProcessed = 3,
        HasBeenPlaced = 4, Ordered = 4, TableOrdered = 4, SentOrder = 4, Kitchen = 4, ItemPrinted = 4, PrintNonRFS = 4,
        CheckedPrinted = 5, Printed = 5, Print = 5, PRINT = 5, AfterPrinted = 5, PaymentRequested = 5, Billed = 5,
        TablePreChecked = 5, CheckoutPrintedReceipt = 5,
        Settling = 6, CheckingOut = 6, CheckOut = 6, Paying = 6, ReadyToPay = 6, PrintdRFSNotCompelted = 6, PaymentUnfinished = 6,
        PaymentPartialFinishedNotClosed = 6, BUY_NOT_FINISHED = 6, Unpaid = 6,
        ClosedOrder = 7, Paid = 7, CheckedOut = 7, Checkouted = 7, PaymentFinishedClosed = 7, PaymentCompletedNoPrint = 7,
        Saled = 7, WaitingToPClose = 7, CheckOutEmpty = 7,
        Associate = 8, Associated = 8, IsJoining = 8, Merged = 8,
        IsMovingIn = 9,
        Hold = 10, OnHold = 10, Pend = 10,
        Reserve = 11,
        TakeAway = 12, TakeOut = 12,
        deliveryOrder = 13,
        DirtyTable = 14,
        TableProtected = 15,
        UnManaged = 16, OffLine = 16,
        Temporary = 17,
        CallPaper = 18,
        Picked = 19,
        Blink = 20,
        Modified = 21,
        ModifiedPayment = 22,
        PaymentRequested1 = 23,
        PaymentRequested2 = 24,
        DinningCarts = 25,
        Ready = 26,
        MakingBill = 27,
        NotSeated = 28
    }
}
