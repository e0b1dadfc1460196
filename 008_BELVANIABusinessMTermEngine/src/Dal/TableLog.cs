/*
 * Data-access code for the log table. It inherits Model.TableLog and reads, inserts, updates and
 * searches [dbo].[TableLog] rows. Each method borrows a pooled connection, runs one parameterized
 * command through the per-instance SQL helper, and returns the connection before inspecting the
 * result. The two Create overloads fill caller, callee, event and off-line terminal, mark the
 * entry unresolved and call Save, which records the new TableLogID. The CheckLog overloads look
 * for an unresolved entry with the same caller, callee and event; Update writes IsResolved and the
 * other columns back by TableLogID.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BELVANIA.Business.MTermEngine.Model;

namespace BELVANIA.Business.MTermEngine.Dal
{
	/// <summary>
	/// 日志表，TableLog
	/// </summary>
    public class TableLog : Model.TableLog
	{	
		
		BELVANIA.Data.SqlServer Sql = new BELVANIA.Data.SqlServer();

		/// <summary>
		/// Off-line terminal written by Save into the OffLineTerminal column.
		/// </summary>
		private string offLineTerminal = string.Empty;

		public TableLog()
		{
		}

        /// <summary>
        /// Sets every value Save needs except TimingID and ServerID, which keep the instance's
        /// values, 0 on a fresh object. ResolvedTime is also written with its default, the time the
        /// instance was constructed. Returns Save's result.
        /// </summary>
        public bool Create(string TableCode, string CallerTerminalNumber, string CalleeTerminalNumber, string OffTerminal, int EventID,int ActionID)
        {
            this.TableCode = TableCode;
            this.CallerTerminalNumber = CallerTerminalNumber;
            this.CalleeTerminalNumber = CalleeTerminalNumber;
            this.offLineTerminal = OffTerminal;
            this.EventID = EventID;
            this.ActionID = ActionID;
            this.IsResolved = false;
            if (this.Save()) return true; else return false;
        }

        /// <summary>
        /// Same as the six-argument overload, but TableCode and ActionID stay as the instance holds
        /// them, empty and 0 on a fresh instance.
        /// </summary>
        public bool Create(string CallerTerminalNumber, string CalleeTerminalNumber, string OffTerminal, int EventID)
        {
            this.CallerTerminalNumber = CallerTerminalNumber;
            this.CalleeTerminalNumber = CalleeTerminalNumber;
            this.offLineTerminal = OffTerminal;
            this.EventID = EventID;
            this.IsResolved = false;
            if (this.Save()) return true; else return false;
        }

        /// <summary>
        /// On a match with a non-empty OffLineTerminal, copies that terminal into the ref argument
        /// and returns true. Otherwise the ref argument is left untouched and the result is false.
        /// An entry saved with an empty off-line terminal therefore reports false even though the
        /// row exists.
        /// </summary>
        public bool CheckLog(string CallerTerminalNumber, string CalleeTerminalNumber, ref string OffLineTerminal,int EventID)
        {
            SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.Sql.Connection = conn;
                // [IsResolved]='false' relies on SQL Server converting the string 'false' to bit
                // 0, so only entries not yet resolved match.
                this.Sql.CmdText = "Select OffLineTerminal from [dbo].[TableLog] Where [CallerTerminalNumber]=@CallerTerminalNumber  and [CalleeTerminalNumber]=@CalleeTerminalNumber and [EventID]=@EventID and [IsResolved]='false'";
                this.Sql.Param("@CallerTerminalNumber", CallerTerminalNumber, 50);
                this.Sql.Param("@CalleeTerminalNumber", CalleeTerminalNumber, 50);
                this.Sql.Param("@EventID", EventID);

                // GetValue yields one value as a string. When several unresolved entries match,
                // the query has no ORDER BY, so which terminal comes back is not fixed.
                string tmp = this.Sql.GetValue();
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
                if (!string.IsNullOrEmpty(tmp))
                {
                    OffLineTerminal = tmp;
                    return true;
                }
                else
                    return false;
            }
            return false;
        }
        /// <summary>
        /// True when at least one unresolved entry exists for this caller, callee and event. For
        /// example, right after Create with the same three values it is true. After IsResolved is
        /// set to true and Update runs, it turns false unless another open entry matches.
        /// </summary>
        public bool CheckLog(string CallerTerminalNumber, string CalleeTerminalNumber, int EventID)
        {
            SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.Sql.Connection = conn;
                this.Sql.CmdText = "Select [TableLogID] from [dbo].[TableLog] Where [CallerTerminalNumber]=@CallerTerminalNumber and [CalleeTerminalNumber]=@CalleeTerminalNumber and [EventID]=@EventID and [IsResolved]='false'";
                this.Sql.Param("@CallerTerminalNumber", CallerTerminalNumber, 50);
                this.Sql.Param("@CalleeTerminalNumber", CalleeTerminalNumber, 50);
                this.Sql.Param("@EventID", EventID);

                string tmp = this.Sql.GetValue();
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
                return !string.IsNullOrEmpty(tmp);
            }
            else
                return false;
        }
		/// <summary>
        /// 根据日志ID获取日志表数据
		/// </summary>
        public bool GetByTableLogID(int TableLogID)
		{
			SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
			if (conn != null)
			{	
				this.Sql.Connection = conn;
				this.Sql.CmdText = "Select * from [dbo].[TableLog] Where [TableLogID]=@TableLogID";
				this.Sql.Param("@TableLogID", TableLogID);
				
				DataRow[] Rows = this.Sql.GetRows();
				BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
				if (Rows.Length > 0)
				{
					// Copies every column except OffLineTerminal; the filter is one ID, so
					// normally a single row is read.
					foreach (DataRow Row in Rows)
					{
							this.TableLogID = Convert.ToInt32(Row["TableLogID"]);
    TableCode = Convert.ToString(Row["TableCode"]);
    CallerTerminalNumber = Convert.ToString(Row["CallerTerminalNumber"]);
    CalleeTerminalNumber = Convert.ToString(Row["CalleeTerminalNumber"]);
    EventID = Convert.ToInt32(Row["EventID"]);
    ActionID = Convert.ToInt32(Row["ActionID"]);
    TimingID = Convert.ToInt32(Row["TimingID"]);
    ServerID = Convert.ToInt32(Row["ServerID"]);
    IsResolved = Convert.ToBoolean(Row["IsResolved"]);
    ResolvedTime = Convert.ToDateTime(Row["ResolvedTime"]);
    FlagBeDeleted = Convert.ToBoolean(Row["FlagBeDeleted"]);
    CreatedTime = Convert.ToDateTime(Row["CreatedTime"]);
						}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 更新日志表
		/// </summary>
		public bool Update()
		{
			SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
			if (conn != null)
			{
				this.Sql.Connection = conn;
				StringBuilder sb = new StringBuilder();
				sb.AppendLine("Update [dbo].[TableLog]");
				sb.AppendLine("Set [TableCode]=@TableCode");
				sb.AppendLine(",[CallerTerminalNumber]=@CallerTerminalNumber");
				sb.AppendLine(",[CalleeTerminalNumber]=@CalleeTerminalNumber");
				sb.AppendLine(",[EventID]=@EventID");
				sb.AppendLine(",[ActionID]=@ActionID");
				sb.AppendLine(",[TimingID]=@TimingID");
				sb.AppendLine(",[ServerID]=@ServerID");
				sb.AppendLine(",[IsResolved]=@IsResolved");
				sb.AppendLine(",[ResolvedTime]=@ResolvedTime");
				sb.AppendLine(",[FlagBeDeleted]=@FlagBeDeleted");
				sb.AppendLine("Where [TableLogID]=@TableLogID");
				this.Sql.CmdText = sb.ToString();
				this.Sql.Param("@TableLogID",TableLogID);
				this.Sql.Param("@TableCode",TableCode,20);
				this.Sql.Param("@CallerTerminalNumber",CallerTerminalNumber,50);
				this.Sql.Param("@CalleeTerminalNumber",CalleeTerminalNumber,50);
				this.Sql.Param("@EventID",EventID);
				this.Sql.Param("@ActionID",ActionID);
				this.Sql.Param("@TimingID",TimingID);
				this.Sql.Param("@ServerID",ServerID);
				this.Sql.Param("@IsResolved",IsResolved);
				this.Sql.Param("@ResolvedTime",ResolvedTime);
				this.Sql.Param("@FlagBeDeleted",FlagBeDeleted);
				this.Sql.Param("@TableLogID", TableLogID);
				int rt = this.Sql.Execute();
				BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
				// True when Execute returns a positive count for the current TableLogID.
				// CreatedTime and OffLineTerminal are not in the SET list and keep their stored
				// values.
				return rt > 0;
			}
			return false;
		}
		
		/// <summary>
		/// 保存日志表
		/// </summary>
		public bool Save()
		{
			SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
			if (conn != null)
			{
				this.Sql.Connection = conn;
				StringBuilder sb = new StringBuilder();
				sb.AppendLine("Insert Into [dbo].[TableLog] ([TableCode],[CallerTerminalNumber],[CalleeTerminalNumber],[OffLineTerminal],[EventID],[ActionID],[TimingID],[ServerID],[IsResolved],[ResolvedTime],[FlagBeDeleted]) ");
				sb.AppendLine("                       Values(@TableCode,@CallerTerminalNumber,@CalleeTerminalNumber,@OffLineTerminal,@EventID,@ActionID,@TimingID,@ServerID,@IsResolved,@ResolvedTime,@FlagBeDeleted)");
				// Same batch as the insert, so GetValue returns the new identity; CreatedTime is
				// not in the column list.
				sb.AppendLine(";Select @@Identity");
				this.Sql.CmdText = sb.ToString();
				this.Sql.Param("@TableCode",TableCode,20);
				this.Sql.Param("@CallerTerminalNumber",CallerTerminalNumber,50);
				this.Sql.Param("@CalleeTerminalNumber",CalleeTerminalNumber,50);
				this.Sql.Param("@OffLineTerminal",offLineTerminal,50);
				this.Sql.Param("@EventID",EventID);
				this.Sql.Param("@ActionID",ActionID);
				this.Sql.Param("@TimingID",TimingID);
				this.Sql.Param("@ServerID",ServerID);
				this.Sql.Param("@IsResolved",IsResolved);
				this.Sql.Param("@ResolvedTime",ResolvedTime);
				this.Sql.Param("@FlagBeDeleted",FlagBeDeleted);
				string val = this.Sql.GetValue();
				BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
				// Unlike the action and event Save methods, success here depends on a non-empty
				// result rather than a positive number. The text is then parsed into TableLogID.
				if (!string.IsNullOrEmpty(val))
				{
					this.TableLogID = Convert.ToInt32(val);
					return true;
				}
			}
			return false;
        }
    }
}
