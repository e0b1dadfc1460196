/*
 * Wraps the phone-reservation stored procedures in instance methods. Each database method pumps
 * pending UI messages, borrows a pooled SqlConnection keyed by the console terminal number and a
 * tag, runs one procedure through a SqlServer helper and hands the connection back. SaveOrder
 * returns the order ID that the item and staff methods then take as CustomerOrderID, so a header
 * must be saved before its lines. When the pool yields no connection, the work is skipped: void
 * methods just return, GetReservationData returns null and SaveOrder returns the ID it was given.
 * PhoneType classifies a number for SetCustomerPhoneRelated.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using BELVANIA.Data;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Phone
{
    public class PhoneOrder
    {
        public static string[] FormType = { "电话/电脑录入", "微信", "网络", "", "", "", "", "" };
        /// <summary>
        /// Status1 and Status0 hold parallel labels position for position, reservation wording in
        /// Status1 and order wording in Status0; ChangeStatus takes a plain int and does not check
        /// it against either table.
        /// </summary>
        public static string[] Status1 = { "新预约", "已确认", "进行中", "已完成", "已取消", "已改约", "已过期", "假预约", "配送中", "", "", "", "" };
        public static string[] Status0 = { "新订单", "已确认", "制作中", "已完成", "已取消", "已改订", "已过期", "假订单", "配送中", "", "", "", "" };

        public DataSet GetReservationData()
        {
            DataSet ds = null;
            SqlServer SFs = new SqlServer();

            SqlConnection conn = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "ShowCateList");
            if (conn != null)
            {
                SFs.Connection = conn;
                SFs.CmdText = "[dbo].[Phone_GetCateList]";

                // The whole result comes back as a DataSet; without a connection the null set
                // above is what the caller gets.
                ds = SFs.GetDataSet();
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return ds;
        }

        //维护预约客户电话
        public void SetCustomerPhoneRelated(Guid CustomerID, string Phone)
        {
            // Lets the WinForms message loop handle pending events before the blocking database
            // round trip; every database method here starts the same way.
            System.Windows.Forms.Application.DoEvents();

            SqlServer SF = new SqlServer();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "ShowUserList");
            if (conn != null)
            {
                SF.Connection = conn;
                SF.CmdText = "Phone_SetCustomerPhone";

                SF.Param("@Phone", Phone, 50);
                // PhoneType turns the number into 0 for a mobile pattern and 1 otherwise, so the
                // procedure receives the kind alongside the number.
                SF.Param("@PhoneType", PhoneType(Phone));
                SF.Param("@CustomerID", CustomerID);
                // With no signed-in user the ID sent is 0.
                SF.Param("@UserID", App.CurrentUser != null ? App.CurrentUser.Id : 0);
                SF.Execute();
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        //保存预约记录
        public int SaveOrder(Guid CustomerID, int CreatedUserID, string CustomerName, string CustomerPhone, int CustomerOrderID, string Note, DateTime OrderDateTime)
        {
            System.Windows.Forms.Application.DoEvents();

            // An empty CustomerID skips the save entirely and the incoming CustomerOrderID is
            // returned unchanged.
            if (CustomerID != Guid.Empty)
            {
                SqlServer SF = new SqlServer();
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "SaveOrder");
                if (conn != null)
                {
                    SF.Connection = conn;
                    SF.CmdText = "[dbo].[Reserve_SetOrder]";


                    SF.Param("@CustomerOrderID", CustomerOrderID);
                    // CustomerName is sent twice, as both the order name and the customer name.
                    SF.Param("@OrderName", CustomerName, 50);
                    SF.Param("@OrderDateTime", OrderDateTime);

                    SF.Param("@CustomerID", CustomerID);
                    SF.Param("@CustomerName", CustomerName, 50);
                    SF.Param("@CustomerPhone", CustomerPhone, 50);
                    SF.Param("@FlagSyncToServer", false);
                    // Order type 2, form type 0, zero people and empty table lists are fixed here,
                    // so every order saved through this method carries these same values.
                    SF.Param("@CustomerOrderType", 2);
                    SF.Param("@FormType", 0);   //0电话 1微信 2网络

                    SF.Param("@People", 0);
                    SF.Param("@TableNames", "", 50);
                    SF.Param("@TableIDs", "", 50);
                    SF.Param("@Note", Note, 512);
                    SF.Param("@CreatedUserID", CreatedUserID);
                    // App.CurrentUser must be set on this path, because its Id is read directly.
                    SF.Param("@UpdateUserID", App.CurrentUser.Id);

                    var obj = SF.GetValue();
                    ConnectionPool.ConnectionPool.Close(conn);

                    // The procedure's scalar becomes the returned ID; Convert.ToInt32 gives 0 for
                    // a null object and throws for a value it cannot convert, such as DBNull.
                    CustomerOrderID = Convert.ToInt32(obj);
                }
            }
            return CustomerOrderID;
        }

        //保存预约菜单
        public void SaveOrderItem(int ProductID, decimal Qty, int CustomerOrderID)
        {
            System.Windows.Forms.Application.DoEvents();

            SqlServer SF = new SqlServer();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "SaveOrderItem");
            if (conn != null)
            {
                SF.Connection = conn;
                SF.CmdText = "Reserve_SetOrderItem";

                SF.Param("@CustomerOrderID", CustomerOrderID);
                SF.Param("@ProductID", ProductID);
                SF.Param("@Qty", Qty);
                // Items are saved with user ID 0 rather than the current user.
                SF.Param("@UserID", 0);
                SF.Execute();
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        //删除预约菜单
        public void DelOrderItem(int ProductID, int CustomerOrderID)
        {
            System.Windows.Forms.Application.DoEvents();

            SqlServer SF = new SqlServer();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "DelOrderItem");
            if (conn != null)
            {
                SF.Connection = conn;
                SF.CmdText = "Reserve_DelOrderItem";

                // Only the order and product IDs are sent; no user is recorded for the removal.
                SF.Param("@CustomerOrderID", CustomerOrderID);
                SF.Param("@ProductID", ProductID);
                SF.Execute();
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        //保存相关人员
        public void SaveOrderUser(int UserID, int CustomerOrderID)
        {
            System.Windows.Forms.Application.DoEvents();

            SqlServer SF = new SqlServer();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "SaveOrderUser");
            if (conn != null)
            {
                SF.Connection = conn;
                SF.CmdText = "Reserve_SetOrderUser";

                SF.Param("@CustomerOrderID", CustomerOrderID);
                SF.Param("@UserID", UserID);
                SF.Execute();
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        //删除相关人员
        public void DelOrderUser(int UserID, int CustomerOrderID)
        {
            System.Windows.Forms.Application.DoEvents();

            SqlServer SF = new SqlServer();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "DelOrderUser");
            if (conn != null)
            {
                SF.Connection = conn;
                SF.CmdText = "Reserve_DelOrderUser";

                SF.Param("@CustomerOrderID", CustomerOrderID);
                SF.Param("@UserID", UserID);
                SF.Execute();
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        //删除预约记录
        public void DelOrder(int UserID, int CustomerOrderID)
        {
            System.Windows.Forms.Application.DoEvents();

            SqlServer SF = new SqlServer();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "DelOrder");
            if (conn != null)
            {
                SF.Connection = conn;
                SF.CmdText = "Reserve_DelOrder";


                SF.Param("@CustomerOrderID", CustomerOrderID);
                // The caller's UserID goes in as the cancelling user.
                SF.Param("@CancelUserID", UserID);
                SF.Execute();
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        //改变预约单状态
        public void ChangeStatus(int UserID, int CustomerOrderID, int Status)
        {
            System.Windows.Forms.Application.DoEvents();

            SqlServer SF = new SqlServer();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "ChangeStatus");
            if (conn != null)
            {
                SF.Connection = conn;
                SF.CmdText = "Reserve_ChangeStatus";


                SF.Param("@CustomerOrderID", CustomerOrderID);
                SF.Param("@Status", Status);
                // The caller's UserID goes in as the updating user, not App.CurrentUser.
                SF.Param("@UpdateUserID", UserID);
                SF.Execute();
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        /// <summary>
        /// Returns 0 for numbers matching either mobile pattern and 1 for anything else; a landline
        /// such as 02112345678 fails both, since the first needs a leading 1 and the second needs
        /// 86 right after the 0.
        /// </summary>
        public int PhoneType(string Phone)
        {
            // A 1, then one or more digits 3 to 8, then exactly nine digits: for 13812345678 the
            // greedy [3-8]+ first takes 38, leaving only eight digits, then backtracks to just 3
            // so nine remain and it matches. A null Phone makes Regex.IsMatch throw
            // ArgumentNullException.
            if (Regex.IsMatch(Phone, @"^[1][3-8]+\d{9}$"))
            {
                return 0;
            }
            else if (Regex.IsMatch(Phone, @"^(\+|0)86(0|\+)1[3-8]+\d{9}$"))
            {
                // Reached for numbers written with a country prefix: + or 0, then 86, then 0 or +,
                // then the same mobile form, as in +86013812345678.
                return 0;
            }
            else return 1;
        }
    }
}
