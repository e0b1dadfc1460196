/*
 * Reads and writes rows of the TakeOut table through the inherited Server command object, turning
 * each row into a TakeOutModel with GetByRow. Every method sets the command text, adds parameters
 * and then runs the command, so the one shared Server carries state from that setup into the call
 * that executes it. The list readers return dictionaries keyed by SalesOrderID that keep one model
 * per order. The writers match rows by TakeOutID or by SalesOrderID and report success as one or
 * more affected rows. Two readers open their own SqlServer on a pooled connection to another
 * database instead of using Server.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace BELVANIA.Data
{
	/// <summary>
	/// TakeOutDataAccess
	/// date:2014/8/25 15:35:25
	/// desc:外卖表的数据库访问类.
    /// </summary>
    public class TakeOutDataAccess : DBase
	{

            /// <summary>
            /// Asks the GetTakeOutNumber stored procedure for a ticket number for the given order
            /// and ticket type. When the procedure returns no rows, the result is a fresh model
            /// whose ticket number is 1. Otherwise the first row replaces that model entirely
            /// through GetByRow, so the procedure's result must carry every column GetByRow reads,
            /// not only the ticket number.
            /// </summary>
            public Model.TakeOutModel GetTicketNumber(int OrderType, int TicketType)
            {
                Model.TakeOutModel tom = new Model.TakeOutModel();
                tom.TicketNumber = 1;

                Server.CmdText = "[dbo].[GetTakeOutNumber]";
                Server.Param("@OrderType", OrderType);
                Server.Param("@TicketType", TicketType);
                System.Data.DataRow[] Rows = Server.GetRows();
                if (Rows != null && Rows.Length > 0)
                {
                    tom = GetByRow(Rows[0]);
                }

                return tom;
            }

            /// <summary>
            /// Finds today's takeout rows with the given ticket number and order type, where today
            /// comes from this machine's clock. DateDiff in days is 0 only when OrderTime falls on
            /// the same calendar date, whatever its time of day, so ticket 7 from yesterday is not
            /// matched. When several rows share a SalesOrderID, the first one returned wins.
            /// </summary>
            public Dictionary<string, Model.TakeOutModel> GetByTicketNumber(int TicketNumber, int OrderStyle)
            {
                this.Server.CmdText = @"Select [Note],[TakeOutID],[TicketNumber],[TerminalNumber],[SalesOrderID],[CustomerID],[OrderTime],[PickupTime],[OrderType],[StatusType],[DeliveryUserID],[DeliveryStartTime],[DeliveryEndTime] From [dbo].[TakeOut] Where [TicketNumber]=@TicketNumber and [OrderType]=@OrderType and DateDiff(d,[OrderTime],@OrderTime)=0";
                this.Server.Param("@TicketNumber", TicketNumber);
                this.Server.Param("@OrderType", OrderStyle);
                this.Server.Param("@OrderTime", DateTime.Today);

                var lstTakeout = new Dictionary<string, Model.TakeOutModel>();
                System.Data.DataRow[] Rows = this.Server.GetRows();
                if (Rows.Length > 0)
                {
                    foreach (System.Data.DataRow Row in Rows)
                    {
                        Model.TakeOutModel tom = this.GetByRow(Row);

                        if (!lstTakeout.ContainsKey(tom.SalesOrderID))
                        {
                            lstTakeout.Add(tom.SalesOrderID, tom);
                        }
                    }
                }

                return lstTakeout;
            }

            /// <summary>
            /// Reads unsettled takeouts from another database whose connection string is passed in,
            /// using a separate SqlServer on a pooled connection rather than the shared Server.
            /// Only orders whose SalesOrderID is longer than 10 characters are returned. If the
            /// pool gives no connection, the result is an empty dictionary and no query runs.
            /// </summary>
            public Dictionary<string, Model.TakeOutModel> GetRemotingNonCheckOut(string RemotingConnectstring)
            {
                var sqlserver = new SqlServer();
                sqlserver.Param("@FlagOrderSettled", false);

                var lstTakeout = new Dictionary<string, Model.TakeOutModel>();
                var connection = BELVANIA.ConnectionPool.ConnectionPool.Get(RemotingConnectstring, "SettlementDAL.GetRemotingNonCheckOut");
                if (connection != null)
                {
                    sqlserver.Connection = connection;
                    sqlserver.CmdText = @"Select [Note],[TakeOutID],[TicketNumber],[TerminalNumber],[SalesOrderID],[CustomerID],[OrderTime],[PickupTime],[OrderType],[StatusType],[DeliveryUserID],[DeliveryStartTime],[DeliveryEndTime] From [dbo].[TakeOut] Where   [FlagOrderSettled]=@FlagOrderSettled and len(SalesOrderID)>10 ";
                    System.Data.DataRow[] Rows = sqlserver.GetRows();
                    // The command object is disposed once the rows are in hand, before they are
                    // converted.
                    sqlserver.Dispose();
                    if (Rows.Length > 0)
                    {
                        foreach (System.Data.DataRow Row in Rows)
                        {
                            Model.TakeOutModel tom = this.GetByRow(Row);

                            // As in the other readers, only the first row of a SalesOrderID is kept.
                            if (!lstTakeout.ContainsKey(tom.SalesOrderID))
                            {
                                lstTakeout.Add(tom.SalesOrderID, tom);
                            }
                        }
                    }
                }

                return lstTakeout;
            }


            /// <summary>
            /// Returns the model for the given SalesOrderID, or null when no row matches. If
            /// several rows share the ID, each is converted in turn and the last one returned is
            /// kept; no ORDER BY fixes which row that is.
            /// </summary>
            public Model.TakeOutModel GetByOrderID(string OrderID)
            {
                this.Server.CmdText = @"Select [Note],[TakeOutID],[TicketNumber],[TerminalNumber],[SalesOrderID],[CustomerID],[OrderTime],[PickupTime],[OrderType],[StatusType],[DeliveryUserID],[DeliveryStartTime],[DeliveryEndTime] From [dbo].[TakeOut] Where [SalesOrderID]=@SalesOrderID ";
                this.Server.Param("@SalesOrderID", OrderID, SqlServer.DbType.VarChar, 50);

                Model.TakeOutModel tom = null;
                System.Data.DataRow[] Rows = this.Server.GetRows();
                if (Rows.Length > 0)
                {
                    foreach (System.Data.DataRow Row in Rows)
                    {
                        tom = this.GetByRow(Row);
                    }
                }

                return tom;
            }

            /// <summary>
            /// Reads the FlagOrderSettled value for one order from another database and reports
            /// true only when that value converts to a number above zero. With no pooled connection
            /// the count stays 0 and the result is false.
            /// </summary>
            public Boolean CheckRemotingOrder(string SalesOrderID, string RemotingConnectstring)
            {
                var sqlserver = new SqlServer();
                sqlserver.Param("@SalesOrderID", SalesOrderID, SqlServer.DbType.NVarChar, 50);

                var SettledCount = 0;
                var connection = BELVANIA.ConnectionPool.ConnectionPool.Get(RemotingConnectstring, "SettlementDAL.GetRemotingNonCheckOut");
                if (connection != null)
                {
                    sqlserver.Connection = connection;
                    sqlserver.CmdText = @"Select [FlagOrderSettled] From [dbo].[TakeOut] Where [SalesOrderID]=@SalesOrderID ";
                    SettledCount = Convert.ToInt32(sqlserver.GetValue());
                    sqlserver.Dispose();
                }

                return SettledCount > 0;
            }
            /// <summary>
            /// Unsettled takeouts; a negative OrderType means every order type.
            /// </summary>
            public Dictionary<string, Model.TakeOutModel> GetAllByNonCheckOut(int OrderType)
            {
                return this.GetAllByCheckOut(OrderType, false);
            }

            public Dictionary<string, Model.TakeOutModel> GetAllByCheckOut(int OrderType)
            {
                return this.GetAllByCheckOut(OrderType, true);
            }

            /// <summary>
            /// Shared body of the two public wrappers, where value selects settled (true) or
            /// unsettled (false) rows. A row counts only if it is not deleted and its SalesOrderID
            /// also appears in SalesOrder with the same settled flag and not deleted, so a takeout
            /// whose sales order is settled differently is left out. Rows come back ordered by
            /// pickup time, then ticket number, and the first row per SalesOrderID is kept.
            /// </summary>
            private Dictionary<string, Model.TakeOutModel> GetAllByCheckOut(int OrderType, Boolean value)
            {
                if (OrderType < 0)
                {
                    this.Server.CmdText = @"Select [Note],[TakeOutID],[TicketNumber],[TerminalNumber],[SalesOrderID],[CustomerID],[OrderTime],[PickupTime],[OrderType],[StatusType],[DeliveryUserID],[DeliveryStartTime],[DeliveryEndTime] From [dbo].[TakeOut] Where  FlagOrderSettled=@FlagOrderSettled And FlagBeDeleted=@FlagBeDeleted  and SalesOrderID in(select SalesOrderID from dbo.SalesOrder where  FlagOrderSettled=@FlagOrderSettled And FlagBeDeleted=@FlagBeDeleted) Order BY [PickupTime],[TicketNumber] ";
                    this.Server.Param("@FlagBeDeleted", false);
                    this.Server.Param("@FlagOrderSettled", value);
                }
                else
                {
                    this.Server.CmdText = @"Select [Note],[TakeOutID],[TicketNumber],[TerminalNumber],[SalesOrderID],[CustomerID],[OrderTime],[PickupTime],[OrderType],[StatusType],[DeliveryUserID],[DeliveryStartTime],[DeliveryEndTime] From [dbo].[TakeOut] Where OrderType=@OrderType And FlagOrderSettled=@FlagOrderSettled And FlagBeDeleted=@FlagBeDeleted and SalesOrderID in(select SalesOrderID from dbo.SalesOrder where  FlagOrderSettled=@FlagOrderSettled And FlagBeDeleted=@FlagBeDeleted) Order BY [PickupTime],[TicketNumber] ";
                    this.Server.Param("@FlagBeDeleted", false);
                    this.Server.Param("@OrderType", OrderType);
                    this.Server.Param("@FlagOrderSettled", value);
                }

                System.Data.DataRow[] Rows = this.Server.GetRows();
                var lstTakeout = new Dictionary<string, Model.TakeOutModel>();
                if (Rows.Length > 0)
                {
                    foreach (System.Data.DataRow Row in Rows)
                    {
                        Model.TakeOutModel tom = this.GetByRow(Row);
                        if (!lstTakeout.ContainsKey(tom.SalesOrderID))
                        {
                            lstTakeout.Add(tom.SalesOrderID, tom);
                        }
                    }
                }

                return lstTakeout;
            }

            /// <summary>
            /// Selects takeouts by StatusType, with an OrderType below 0 meaning any order type. A
            /// positive value matches that status exactly. Zero or a negative value matches every
            /// status below its absolute value, so -3 returns statuses under 3 and 0 returns
            /// statuses under 0. Deleted takeouts and those whose sales order is deleted are
            /// skipped.
            /// </summary>
            public Dictionary<string, Model.TakeOutModel> GetAllByPickup(int OrderType, int value)
            {
                if (OrderType >= 0)
                {
                    if (value > 0)
                    {
                        this.Server.CmdText = @"Select [Note],[TakeOutID],[TicketNumber],[TerminalNumber],[SalesOrderID],[CustomerID],[OrderTime],[PickupTime],[OrderType],[StatusType],[DeliveryUserID],[DeliveryStartTime],[DeliveryEndTime] From [dbo].[TakeOut] Where OrderType=@OrderType And StatusType=@StatusType And FlagBeDeleted=@FlagBeDeleted and SalesOrderID in(select SalesOrderID from dbo.SalesOrder where  FlagBeDeleted=@FlagBeDeleted) Order BY [TakeOutID] ";
                        this.Server.Param("@FlagBeDeleted", false);
                        this.Server.Param("@OrderType", OrderType);
                        this.Server.Param("@StatusType", value);
                    }
                    else
                    {
                        this.Server.CmdText = @"Select [Note],[TakeOutID],[TicketNumber],[TerminalNumber],[SalesOrderID],[CustomerID],[OrderTime],[PickupTime],[OrderType],[StatusType],[DeliveryUserID],[DeliveryStartTime],[DeliveryEndTime] From [dbo].[TakeOut] Where OrderType=@OrderType And StatusType<@StatusType And FlagBeDeleted=@FlagBeDeleted and SalesOrderID in(select SalesOrderID from dbo.SalesOrder where  FlagBeDeleted=@FlagBeDeleted) Order BY [TakeOutID] ";
                        this.Server.Param("@FlagBeDeleted", false);
                        this.Server.Param("@OrderType", OrderType);
                        this.Server.Param("@StatusType", Math.Abs(value));
                    }
                }
                else
                {
                    if (value > 0)
                    {
                        this.Server.CmdText = @"Select [Note],[TakeOutID],[TicketNumber],[TerminalNumber],[SalesOrderID],[CustomerID],[OrderTime],[PickupTime],[OrderType],[StatusType],[DeliveryUserID],[DeliveryStartTime],[DeliveryEndTime] From [dbo].[TakeOut] Where  StatusType=@StatusType And FlagBeDeleted=@FlagBeDeleted  and SalesOrderID in(select SalesOrderID from dbo.SalesOrder where  FlagBeDeleted=@FlagBeDeleted) Order BY [TakeOutID] ";
                        this.Server.Param("@FlagBeDeleted", false);
                        this.Server.Param("@StatusType", value);
                    }
                    else
                    {
                        this.Server.CmdText = @"Select [Note],[TakeOutID],[TicketNumber],[TerminalNumber],[SalesOrderID],[CustomerID],[OrderTime],[PickupTime],[OrderType],[StatusType],[DeliveryUserID],[DeliveryStartTime],[DeliveryEndTime] From [dbo].[TakeOut] Where  StatusType<@StatusType And FlagBeDeleted=@FlagBeDeleted  and SalesOrderID in(select SalesOrderID from dbo.SalesOrder where  FlagBeDeleted=@FlagBeDeleted) Order BY [TakeOutID] ";
                        this.Server.Param("@FlagBeDeleted", false);
                        this.Server.Param("@StatusType", Math.Abs(value));
                    }
                }

                System.Data.DataRow[] Rows = this.Server.GetRows();
                var lstTakeout = new Dictionary<string, Model.TakeOutModel>();
                if (Rows.Length > 0)
                {
                    // Rows are ordered by TakeOutID ascending and walked from the end. When two
                    // rows share a SalesOrderID, say TakeOutIDs 12 and 15, the one with 15 is
                    // added first and kept.
                    for (var index = Rows.Length - 1; index >= 0; index--)
                    {
                        System.Data.DataRow Row = Rows[index];
                        Model.TakeOutModel tom = this.GetByRow(Row);
                        if (!lstTakeout.ContainsKey(tom.SalesOrderID))
                        {
                            lstTakeout.Add(tom.SalesOrderID, tom);
                        }
                    }
                }

                return lstTakeout;
            }

            /// <summary>
            /// Maps one result row to a TakeOutModel by column name, so the SELECTs above must
            /// include every column read here. The four times and the delivery user are each
            /// converted inside their own try, so a NULL or unconvertible value leaves that
            /// property as the new model had it instead of failing the whole row. TakeOutID,
            /// TicketNumber, OrderType and StatusType have no such guard and throw on NULL.
            /// </summary>
            private Model.TakeOutModel GetByRow(DataRow Row)
            {
                Model.TakeOutModel tom = new Model.TakeOutModel();
                tom.TakeOutID = Convert.ToInt32(Row["TakeOutID"]);
                tom.TicketNumber = Convert.ToInt32(Row["TicketNumber"]);
                tom.TerminalNumber = Convert.ToString(Row["TerminalNumber"]);
                tom.SalesOrderID = Convert.ToString(Row["SalesOrderID"]);
                // A NULL CustomerID becomes an empty string, which the Guid constructor rejects
                // with an exception.
                tom.CustomerID = new Guid(Convert.ToString(Row["CustomerID"]));
                try { tom.OrderTime = Convert.ToDateTime(Row["OrderTime"]); }
                catch { }
                try { tom.PickupTime = Convert.ToDateTime(Row["PickupTime"]); }
                catch { }
                try { tom.DeliveryStartTime = Convert.ToDateTime(Row["DeliveryStartTime"]); }
                catch { }
                try { tom.DeliveryEndTime = Convert.ToDateTime(Row["DeliveryEndTime"]); }
                catch { }

                tom.OrderType = Convert.ToInt32(Row["OrderType"]);
                tom.StatusType = Convert.ToInt32(Row["StatusType"]);
                try { tom.DeliveryUserID = Convert.ToInt32(Row["DeliveryUserID"]); }
                catch { }

                // A NULL note becomes an empty string.
                tom.Note = Convert.ToString(Row["Note"]?.ToString() ?? "");

                return tom;
            }

            /// <summary>
            /// Inserts one takeout and gives it the next ticket number for its order type on the
            /// calendar day of tom.OrderTime. That number is one more than the highest ticket that
            /// day, or 1 when none exists, so with tickets 1 to 4 already issued the new row gets
            /// 5. The batch ends by selecting the number, which is written back to
            /// tom.TicketNumber, and an empty result returns false. TakeOutID is not read back, so
            /// tom keeps its earlier value.
            /// </summary>
            public bool AddNew(Model.TakeOutModel tom)
            {
                System.Text.StringBuilder SBCmd = new System.Text.StringBuilder();
                SBCmd.AppendLine("Declare @TicketNumber int");
                SBCmd.AppendLine("Select @TicketNumber=IsNull(Max([TicketNumber]),0)+1 From [dbo].[TakeOut] Where OrderType=@OrderType And DateDiff(d,[OrderTime],@OrderTime)=0 ");
                SBCmd.AppendLine("INSERT INTO [dbo].[TakeOut]([TicketNumber],[TerminalNumber],[SalesOrderID],[CustomerID],[OrderTime],[PickupTime],[OrderType],[StatusType],[DeliveryUserID],[DeliveryStartTime],[DeliveryEndTime],[Note]) VALUES (@TicketNumber,@TerminalNumber,@SalesOrderID,@CustomerID,@OrderTime,@PickupTime,@OrderType,@StatusType,@DeliveryUserID,@DeliveryStartTime,@DeliveryEndTime,@Note)");
                SBCmd.AppendLine("Select @TicketNumber");

                this.Server.CmdText = SBCmd.ToString();

                this.Server.Param("@TerminalNumber", tom.TerminalNumber, SqlServer.DbType.NVarChar, 25);
                this.Server.Param("@SalesOrderID", tom.SalesOrderID, SqlServer.DbType.NVarChar, 50);
                this.Server.Param("@CustomerID", tom.CustomerID, SqlServer.DbType.UniqueIdentifier);
                this.Server.Param("@OrderTime", tom.OrderTime);
                this.Server.Param("@PickupTime", tom.PickupTime);
                this.Server.Param("@OrderType", tom.OrderType);
                this.Server.Param("@StatusType", tom.StatusType);
                this.Server.Param("@DeliveryUserID", tom.DeliveryUserID);
                this.Server.Param("@DeliveryStartTime", tom.DeliveryStartTime);
                this.Server.Param("@DeliveryEndTime", tom.DeliveryEndTime);
                this.Server.Param("@Note", tom.Note, SqlServer.DbType.NVarChar, 512);

                String tickstr = this.Server.GetValue();
                if (string.IsNullOrEmpty(tickstr) || tickstr.Length < 1)
                {
                    return false;
                }
                else
                {
                    tom.TicketNumber = Convert.ToInt32(tickstr);
                    return true;
                }
            }

            /// <summary>
            /// Changes only the ticket number, on every row whose TakeOutID or SalesOrderID
            /// matches, and returns true when at least one row changed.
            /// </summary>
            public bool UpdateTicketNumber(Model.TakeOutModel tom)
            {
                this.Server.CmdText = @"Update [dbo].[TakeOut] Set [TicketNumber]=@TicketNumber Where [TakeOutID]=@TakeOutID Or SalesOrderID=@SalesOrderID";
                this.Server.Param("@TicketNumber", tom.TicketNumber, SqlServer.DbType.NVarChar, 25);
                this.Server.Param("@SalesOrderID", tom.SalesOrderID, SqlServer.DbType.NVarChar, 50);
                this.Server.Param("@TakeOutID", tom.TakeOutID);

                int res = this.Server.Execute();
                return res > 0;
            }

            /// <summary>
            /// Overwrites the editable columns of every row matching the TakeOutID or the
            /// SalesOrderID. OrderTime and TicketNumber are left alone, and FlagBeDeleted is always
            /// written as false, so updating a soft-deleted takeout brings it back.
            /// </summary>
            public bool Update(Model.TakeOutModel tom)
            {
                this.Server.CmdText = @"Update [dbo].[TakeOut] Set [TerminalNumber]=@TerminalNumber,[SalesOrderID]=@SalesOrderID,[Note]=@Note,[CustomerID]=@CustomerID,[PickupTime]=@PickupTime,[OrderType]=@OrderType,[StatusType]=@StatusType ,[DeliveryUserID]=@DeliveryUserID,[DeliveryStartTime]=@DeliveryStartTime,[DeliveryEndTime]=@DeliveryEndTime,[FlagBeDeleted]=@FlagBeDeleted Where [TakeOutID]=@TakeOutID Or SalesOrderID=@SalesOrderID";
                this.Server.Param("@TerminalNumber", tom.TerminalNumber, SqlServer.DbType.NVarChar, 25);
                this.Server.Param("@CustomerID", tom.CustomerID, SqlServer.DbType.UniqueIdentifier);
                this.Server.Param("@PickupTime", tom.PickupTime);
                this.Server.Param("@OrderType", tom.OrderType);
                this.Server.Param("@StatusType", tom.StatusType);
                this.Server.Param("@DeliveryUserID", tom.DeliveryUserID);
                this.Server.Param("@SalesOrderID", tom.SalesOrderID, SqlServer.DbType.NVarChar, 50);
                this.Server.Param("@DeliveryStartTime", tom.DeliveryStartTime);
                this.Server.Param("@DeliveryEndTime", tom.DeliveryEndTime);
                this.Server.Param("@Note", tom.Note, SqlServer.DbType.NVarChar, 512);
                this.Server.Param("@FlagBeDeleted", false);
                this.Server.Param("@TakeOutID", tom.TakeOutID);

                int res = this.Server.Execute();
                return res > 0;
            }

            /// <summary>
            /// Marks matching rows settled and sets their status to 3; ReOpenCheck below undoes
            /// this with status 1. Matching is by TakeOutID or SalesOrderID, as in the other
            /// writers.
            /// </summary>
            public Boolean CheckOut(Model.TakeOutModel tom)
            {
                this.Server.CmdText = @"Update [dbo].[TakeOut] Set [FlagOrderSettled]=@FlagOrderSettled,[StatusType]=@StatusType Where [TakeOutID]=@TakeOutID Or SalesOrderID=@SalesOrderID";
                this.Server.Param("@FlagOrderSettled", true);
                this.Server.Param("@StatusType", 3);
                this.Server.Param("@TakeOutID", tom.TakeOutID);
                this.Server.Param("@SalesOrderID", tom.SalesOrderID, 50);

                int res = this.Server.Execute();
                return res > 0;
            }

            public Boolean ReOpenCheck(Model.TakeOutModel tom)
            {
                this.Server.CmdText = @"Update [dbo].[TakeOut] Set [FlagOrderSettled]=@FlagOrderSettled,[StatusType]=@StatusType Where [TakeOutID]=@TakeOutID Or SalesOrderID=@SalesOrderID";
                this.Server.Param("@FlagOrderSettled", false);
                this.Server.Param("@StatusType", 1);
                this.Server.Param("@TakeOutID", tom.TakeOutID);
                this.Server.Param("@SalesOrderID", tom.SalesOrderID, 50);

                int res = this.Server.Execute();
                return res > 0;
            }

            /// <summary>
            /// Soft delete: rows stay in the table with FlagBeDeleted set. GetAllByCheckOut and
            /// GetAllByPickup filter such rows out, while GetByTicketNumber, GetByOrderID and the
            /// two remote readers do not check the flag.
            /// </summary>
            public Boolean Delete(Model.TakeOutModel tom)
            {
                this.Server.CmdText = @"Update [dbo].[TakeOut] Set [FlagBeDeleted]=@FlagBeDeleted Where [TakeOutID]=@TakeOutID Or SalesOrderID=@SalesOrderID";
                this.Server.Param("@FlagBeDeleted", true);
                this.Server.Param("@TakeOutID", tom.TakeOutID);
                this.Server.Param("@SalesOrderID", tom.SalesOrderID, 50);

                int res = this.Server.Execute();
                return res > 0;
            }

            /// <summary>
            /// Removes rows for good: the row with this TakeOutID, plus any row with the same
            /// ticket number and order type whose OrderTime falls on the database server's current
            /// date. A ticket from an earlier day is therefore not touched by the second condition.
            /// </summary>
            public Boolean RealDelete(Model.TakeOutModel tom)
            {
                this.Server.CmdText = @"Delete from [dbo].[TakeOut] Where [TakeOutID]=@TakeOutID OR (TicketNumber=@TicketNumber and OrderType=@OrderType And DateDiff(d,[OrderTime],getdate())=0)";
                this.Server.Param("@TakeOutID", tom.TakeOutID);
                this.Server.Param("@TicketNumber", tom.TicketNumber);
                this.Server.Param("@OrderType", tom.OrderType);
                int res = this.Server.Execute();
                return res > 0;
            }
        }
    }
