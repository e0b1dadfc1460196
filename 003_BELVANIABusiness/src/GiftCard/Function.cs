/*
 * Static wrappers that write gift-card data to SQL Server. Each database method takes a pooled
 * connection for the console terminal, loads a fresh SqlServer command with a stored procedure
 * name or inline SQL and typed parameters, runs it once, and turns the outcome into a bool, an int
 * or an error string. No fields are kept, so the methods can be called in any order. Every
 * database method catches all exceptions and returns its failure value (false or 0), so a caller
 * cannot tell an exception from a missing connection or a rejected operation. Format is the one
 * helper that touches no database.
 */
using System;  
using System.Data;  
using System.Data.SqlClient;  
using System.Security;   
using System.Text;  
using BELVANIA.ConnectionPool;  
using BELVANIA.Data;
namespace BELVANIA.Business.GiftCard
{


    public class Function
    {
        /// <summary>
        /// Records one transaction against a card by its ID through spAdd_GiftCardTransaction.
        /// Success only means the procedure returned a non-empty scalar; what that value contains
        /// is not examined. Returns false when the pool gives no connection or any step throws.
        /// </summary>
        public static bool AddTransaction(int GiftCardID, int UserID, Guid CustomerID, int TransactionTypeID, decimal Amount, string Desc)
        {
            try
            {
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "GiftCardID.AddTransaction");
                // A null connection skips the command and falls through to the final return false.
                if (conn != null)
                {
                    SqlServer db = new SqlServer();
                    db.Connection = conn;
                    db.CmdText = "spAdd_GiftCardTransaction";
                    db.Param("@GiftCardID", GiftCardID);

                    db.Param("@UserID", UserID);
                    db.Param("@CustomerID", CustomerID);
                    db.Param("@TransactionTypeID", TransactionTypeID);
                    db.Param("@Amount", Amount);
                    db.Param("@Description", Desc, 500);


                    // If GetValue yields null, temp.Length throws and the catch turns that into
                    // false.
                    string temp = db.GetValue();
                    return temp.Length > 0;
                }
            }
            catch
            {

            }
            return false;
        }
        //用于服务器记录消费
        public static bool AddTransactionByServerID(long ServerID, string StoreCode, string CardNumber, int UserID, Guid CustomerID, int TransactionTypeID, decimal Amount, DateTime TransactionDate, string Desc)
        {
            try
            {
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "GiftCard.GiftCardTransactionByServer");

                if (conn != null)
                {
                    SqlServer db = new SqlServer();
                    db.Connection = conn;
                    db.CmdText = "spAdd_GiftCardTransactionByServer";
                    db.Param("@ServerID", ServerID);
                    db.Param("@StoreCode", StoreCode, 10);
                    db.Param("@CardNumber", CardNumber, 64);
                    db.Param("@UserID", UserID);
                    db.Param("@CustomerID", CustomerID);
                    db.Param("@TransactionTypeID", TransactionTypeID);
                    db.Param("@Amount", Amount);
                    db.Param("@TransactionDate", TransactionDate);
                    db.Param("@Description", Desc, 500);


                    string temp = db.GetValue();
                    return temp.Length > 0;
                }
            }
            catch
            {

            }
            return false;
        }
        /// <summary>
        /// Creates a card through spAdd_GiftCard and returns the procedure's scalar as an int. The
        /// result is 0 for no connection, an exception, or a scalar of 0. A null scalar converts to
        /// 0, and a non-numeric one makes Convert.ToInt32 throw FormatException, which also ends in
        /// 0.
        /// </summary>
        public static int AddGiftCard(string CardNumber, string Pwd, int UserID, Guid CustomerID, int DiscountID, int CardTypeID, DateTime InDate, decimal CardValue, decimal SalesAmount, string Description)
        {
            try
            { 
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "GiftCard.AddGiftCard");
                if (conn != null)
                {
                    SqlServer db = new SqlServer();
                    db.Connection = conn;
                    db.CmdText = "spAdd_GiftCard";
                    db.Param("@CardNumber", CardNumber, 100);
                    db.Param("@Password", Pwd, 64);
                    db.Param("@DiscountID", DiscountID);
                    db.Param("@UserID", UserID);
                    db.Param("@CustomerID", CustomerID);
                    db.Param("@GiftCardTypeID", CardTypeID);
                    db.Param("@InDate", InDate);
                    db.Param("@CardValue", CardValue);
                    db.Param("@SalesAmount", SalesAmount);
                    db.Param("@Description", Description, 500);


                    string temp = db.GetValue();
                    return Convert.ToInt32(temp);
                }
            }
            catch
            {

            }
            return 0;

        }
        /// <summary>
        /// Runs spSetGiftCardItem for a card number and product and returns Execute's result
        /// unchanged, or 0 on no connection or an exception. Unlike the overload below, no name,
        /// unit or price is sent.
        /// </summary>
        public static int SetGiftCardItems(string CardNumber, int ProductID, int Times)
        {
            try
            {
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "GiftCard.SetGiftCardItems");
                if (conn != null)
                {

                    SqlServer db = new SqlServer();
                    db.Connection = conn;
                    db.CmdText = "spSetGiftCardItem";
                    db.Param("@CardNumber", CardNumber, 100);
                    db.Param("@ProductID", ProductID);
                    db.Param("@Times", Times);

                    int ret = db.Execute();
                    return ret;

                }

            }
            catch
            {

            }
            return 0;
        }
        /// <summary>
        /// Adds Times uses of a product to the card, with the name, unit and price the caller shows
        /// (a product already on the card gets the uses added). Returns the count reported by
        /// Execute, or 0 on a missing connection or an exception.
        /// </summary>
        public static int SetGiftCardItems(string CardNumber, string ProductName, string UnitName, int ProductID, int Price, int Times)
        {
            try
            {
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "GiftCard.SetGiftCardItems");
                if (conn != null)
                {
                    SqlServer db = new SqlServer();
                    db.Connection = conn;
                    // This is a single batch. If the card already has the product, Times,
                    // TimesTotal and TimesRemain each grow by @Times, with ISNULL treating a null
                    // counter as 0, and FlagSyncToServer is reset to 0. Otherwise a row is
                    // inserted with all three counters at @Times, TimesUsed 0 and the flag 0.
                    // Example: a row at 5, 5, 3 plus @Times 2 becomes 7, 7, 5. Name, unit and
                    // price are written only on insert.
                    db.CmdText = "IF EXISTS (SELECT * FROM [dbo].[GiftCardProducts] WHERE [CardNumber]=@CardNumber AND [ProductID]=@ProductID) "
                        + "UPDATE [dbo].[GiftCardProducts] SET [Times]=ISNULL([Times],0)+@Times,[TimesTotal]=ISNULL([TimesTotal],0)+@Times,[TimesRemain]=ISNULL([TimesRemain],0)+@Times,[FlagSyncToServer]=0 WHERE [CardNumber]=@CardNumber AND [ProductID]=@ProductID "
                        + "ELSE INSERT INTO [dbo].[GiftCardProducts] ([CardNumber],[ProductID],[ProductName],[UnitName],[Price],[Times],[TimesTotal],[TimesRemain],[TimesUsed],[FlagSyncToServer]) "
                        + "VALUES (@CardNumber,@ProductID,@ProductName,@UnitName,@Price,@Times,@Times,@Times,0,0)";
                    db.Param("@CardNumber", CardNumber, 100);
                    db.Param("@ProductID", ProductID);
                    db.Param("@ProductName", ProductName, 200);
                    db.Param("@UnitName", UnitName, 50);
                    // Price arrives as an int and is sent as a decimal, so 12 becomes 12.0 and no
                    // fractional price can be passed.
                    db.Param("@Price", (decimal)Price);
                    db.Param("@Times", Times);
                    return db.Execute();
                }
            }
            catch
            {

            }
            return 0;
        }
        /// <summary>
        /// Adds value to a card by number through spRecharge_GiftCard and returns the scalar as an
        /// int. It returns 0 for no connection, an exception, a null scalar or one that does not
        /// parse. CardValue and SalesAmount are separate parameters, so the value credited and the
        /// amount charged are passed independently.
        /// </summary>
        public static int Recharge(string CardNumber, int UserID, decimal CardValue, decimal SalesAmount, int DiscountID, string Desc)
        {
            try
            {
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "GiftCard.Recharge");
                if (conn != null)
                {
                    SqlServer db = new SqlServer();
                    db.Connection = conn;
                    db.CmdText = "spRecharge_GiftCard";
                    db.Param("@CardNumber", CardNumber, 100);
                    db.Param("@UserID", UserID);
                    db.Param("@CardValue", CardValue);
                    db.Param("@SalesAmount", SalesAmount);
                    db.Param("@DiscountID", DiscountID);
                    db.Param("@Desc", Desc, 1024);


                    string tmp = db.GetValue();
                    return Convert.ToInt32(tmp);
                }
            }
            catch
            {

            }
            return 0;
        }
        /// <summary>
        /// Calls spRefound_GiftCard for a card ID, passing the taxable and bonus parts of the
        /// amount separately. Returns the scalar as an int, or 0 on any failure path.
        /// </summary>
        public static int Refound(int GiftCardID, int UserID, decimal TaxableAmount, decimal BonusAmount, string Description)
        {
            try
            {
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "GiftCard.Refound");


                if (conn != null)
                {
                    SqlServer db = new SqlServer();
                    db.Connection = conn;
                    db.CmdText = "spRefound_GiftCard";
                    db.Param("@GiftCardID", GiftCardID);
                    db.Param("@UserID", UserID);
                    db.Param("@TaxableAmount", TaxableAmount);
                    db.Param("@BonusAmount", BonusAmount);
                    db.Param("@Description", Description, 500);


                    string tmp = db.GetValue();
                    return Convert.ToInt32(tmp);
                }
            }
            catch
            {

            }
            return 0;
        }
        /// <summary>
        /// Normalises a card number in two steps: everything from the first '=' on is dropped, then
        /// every character that is not a letter or digit is dropped. Example: "6012 3456=0199"
        /// becomes "60123456". A '=' at index 0 is not treated as a separator, so "=12" gives "12".
        /// There is no try block, so a null CardNumber throws to the caller.
        /// </summary>
        public static string Format(string CardNumber)
        {
            StringBuilder sb = new StringBuilder();
            int t = CardNumber.IndexOf('=');
            if (t > 0)
            {
                CardNumber = CardNumber.Substring(0, t);
            }
            for (int i = 0; i < CardNumber.Length; i++)
            {
                // char.IsLetterOrDigit checks Unicode categories, so non-Latin letters and digits
                // are kept too.
                if (char.IsLetterOrDigit(CardNumber, i))
                {
                    sb.Append(CardNumber[i]);

                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Stores one settlement row for a card number via spAdd_GiftCardSettlement, reading only
        /// GiftCardNumber, Amount, SettlementTypeID, UserID and TerminalNumber from the object. A
        /// null settlement throws inside the try, so the method returns 0.
        /// </summary>
        public static int AddGiftCardSettlement(GiftCardSettlement settlement)
        {
            try
            {
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "GiftCard.AddGiftCard");
                if (conn != null)
                {
                    SqlServer db = new SqlServer();
                    db.Connection = conn;
                    db.CmdText = "spAdd_GiftCardSettlement";

                    db.Param("@GiftCardNumber", settlement.GiftCardNumber, 128);
                    db.Param("@Amount", settlement.Amount);
                    db.Param("@SettlementTypeID", settlement.SettlementTypeID);
                    db.Param("@UserID", settlement.UserID);
                    db.Param("@TerminalNumber", settlement.TerminalNumber, 50);

                    string temp = db.GetValue();
                    return Convert.ToInt32(temp);
                }
            }
            catch
            {

            }
            return 0;
        }


        /// <summary>
        /// Moves TransferAmount from one card ID to another in a single spTransfer_GiftCardBalance
        /// call. err receives the SqlServer error text after Execute; it stays empty when there is
        /// no connection or an exception occurs.
        /// </summary>
        public static bool TransferBalance(int FromCardID, int ToCardID, decimal TransferAmount, int UserID, out string err)
        {
            // The out parameter is assigned first so every return path, including the one after
            // the catch, leaves it defined.
            err = string.Empty;


            try
            {
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "GiftCard.AddGiftCard");
                if (conn != null)
                {
                    SqlServer db = new SqlServer();
                    db.Connection = conn;
                    db.CmdText = "spTransfer_GiftCardBalance";
                    db.Param("@FromGiftCardID", FromCardID);
                    db.Param("@ToGiftCardID", ToCardID);
                    db.Param("@TransferAmount", TransferAmount);
                    db.Param("@UserID", UserID);




                    int n = db.Execute();
                    // Error is read through the DataBase base type right after Execute. It is the
                    // only way a rejection reason reaches the caller.
                    err = ((DataBase)db).Error;
                    // Zero or a negative result counts as failure even when Error is empty.
                    return n > 0;
                }
            }
            catch
            {

            }
            return false;
        }



        /// <summary>
        /// Runs spUpdate_GiftCardActive for the card ID with the user and a description. Err and
        /// the bool follow the same rules as TransferBalance.
        /// </summary>
        public static bool SetActive(int CardID, int UserID, string Description, out string Err)
        {
            Err = string.Empty;

            try
            {
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "GiftCard.AddGiftCard");
                if (conn != null)
                {
                    SqlServer db = new SqlServer();
                    db.Connection = conn;
                    db.CmdText = "spUpdate_GiftCardActive";

                    db.Param("@GiftCardID", CardID);
                    db.Param("@UserID", UserID);
                    db.Param("@Description", Description, 128);

                    int n = db.Execute();
                    Err = ((DataBase)db).Error;
                    return n > 0;
                }
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Runs spUpdate_GiftCardExpiryDate with the new date. Err and the bool follow the same
        /// rules as TransferBalance.
        /// </summary>
        public static bool SetExpiryDate(int CardID, int UserID, DateTime ExpiryDate, string Description, out string Err)
        {
            Err = string.Empty;

            try
            {
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "GiftCard.SetExpiryDate");
                if (conn != null)
                {
                    SqlServer db = new SqlServer();
                    db.Connection = conn;
                    db.CmdText = "spUpdate_GiftCardExpiryDate";

                    db.Param("@GiftCardID", CardID);
                    db.Param("@UserID", UserID);
                    db.Param("@ExpiryDate", ExpiryDate);

                    db.Param("@Description", Description, 128);

                    int n = db.Execute();
                    Err = ((DataBase)db).Error;
                    return n > 0;
                }
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Sends the new password through spChangeGiftCardPassword. Success and Err work as in
        /// TransferBalance.
        /// </summary>
        public static bool ChangePassword(int CardID, int UserID, string Pwd, out string Err)
        {
            Err = string.Empty;
            try
            {
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "GiftCard.SetExpiryDate");
                if (conn != null)
                {
                    SqlServer db = new SqlServer();
                    db.Connection = conn;
                    db.CmdText = "spChangeGiftCardPassword";

                    db.Param("@GiftCardID", CardID);
                    db.Param("@UserID", UserID);
                    db.Param("@Password", Pwd, 64);


                    int n = db.Execute();
                    Err = ((DataBase)db).Error;
                    return n > 0;
                }
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Runs spDelete_GiftCard for a card number and succeeds only when the returned scalar
        /// converts to exactly 8. Any other value, a null scalar (converted to 0) or an unparsable
        /// one returns false.
        /// </summary>
        public static bool Delete(string CardNumber)
        {
            try
            {
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "GiftCard.AddGiftCard");
                if (conn != null)
                {

                    SqlServer db = new SqlServer();
                    db.Connection = conn;


                    db.CmdText = "spDelete_GiftCard";
                    db.Param("@CardNumber", CardNumber, 50);

                    string temp = db.GetValue();

                    return Convert.ToInt32(temp) == 8;

                }
            }
            catch
            {

            }
            return false;
        }
    }
}
