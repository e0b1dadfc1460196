namespace BELVANIA.AuditLog
{
    /// <summary>
    /// The LogTypeID values AuditLog records (table LogType), as the callers pass them: 1 for an
    /// item recalled, 2 for an order cancelled (and the source order of a merge), 5 for a moved
    /// table, 6 for a merge, 7 for a cancel undone (FrmCancelled), 10 for a refund, 11 for a customer
    /// level change.
    /// </summary>
    public static class AuditLogType
    {
        public const int RecallItem = 1;
        public const int CancelOrder = 2;
        public const int ReopenCheck = 3;
        public const int ChangeServer = 4;
        public const int MoveTable = 5;
        public const int MergeTable = 6;
        public const int UndoCancelOrder = 7;
        public const int ChangeUser = 8;
        public const int ChangeItemPrice = 9;
        public const int Refund = 10;
        public const int ChangeCustomerLevel = 11;
    }
}
