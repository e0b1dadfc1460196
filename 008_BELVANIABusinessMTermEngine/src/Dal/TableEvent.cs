/*
 * Data-access code for the event table, built exactly like the action class. It inherits
 * Model.TableEvent and reads, inserts and updates one [dbo].[TableEvent] row through its own SQL
 * helper. Every method borrows a pooled connection, runs one parameterized command and returns the
 * connection before inspecting the result. Create sets EventName and Description and calls Save,
 * which writes the new identity into TableEventID for later Update calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BELVANIA.Business.MTermEngine.Model;

namespace BELVANIA.Business.MTermEngine.Dal
{
	/// <summary>
	/// 事件列表，TableEvent
	/// </summary>
	public class TableEvent : Model.TableEvent
	{	
		
		/// <summary>
		/// Reused by every method of this instance, with Connection, CmdText and parameters set
		/// afresh on each call.
		/// </summary>
		BELVANIA.Data.SqlServer Sql = new BELVANIA.Data.SqlServer();

		public TableEvent()
		{
		}

        /// <summary>
        /// Gives back this instance with TableEventID filled in after a successful insert, or null
        /// if Save fails; FlagBeDeleted is saved as the instance holds it.
        /// </summary>
        public TableEvent Create(string EventName, string Description)
        {
            this.EventName = EventName;
            this.Description = Description;
            if (this.Save())
                return this;
            else
                return null;
        }

		/// <summary>
        /// 根据事件ID获取事件列表数据
		/// </summary>
        public bool GetByEventID(int EventID)
		{
			// Copies only TableEventID, EventName, Description and FlagBeDeleted from the matching row. Returns
			// false when there is no row or no connection.
			SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
			if (conn != null)
			{	
				this.Sql.Connection = conn;
				this.Sql.CmdText = "Select * from [dbo].[TableEvent] Where [TableEventID]=@TableEventID";
                this.Sql.Param("@TableEventID", EventID);
				
				DataRow[] Rows = this.Sql.GetRows();
				// The pool gets the connection back first; the rows already fetched stay usable.
				BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
				if (Rows.Length > 0)
				{
					// The filter is one TableEventID, so one row is expected; with several, the
					// last one's values would stay.
					foreach (DataRow Row in Rows)
					{
    TableEventID = Convert.ToInt32(Row["TableEventID"]);
    EventName = Convert.ToString(Row["EventName"]);
    FlagBeDeleted = Convert.ToBoolean(Row["FlagBeDeleted"]);
    Description = Convert.ToString(Row["Description"]);
						}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 更新事件列表
		/// </summary>
		public bool Update()
		{
			SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
			if (conn != null)
			{
				this.Sql.Connection = conn;
				StringBuilder sb = new StringBuilder();
				sb.AppendLine("Update [dbo].[TableEvent]");
				sb.AppendLine("Set [EventName]=@EventName");
                sb.AppendLine(",[Description]=@Description");
				sb.AppendLine(",[FlagBeDeleted]=@FlagBeDeleted");
				sb.AppendLine("Where [TableEventID]=@TableEventID");
				this.Sql.CmdText = sb.ToString();
				this.Sql.Param("@EventName",EventName,50);
                this.Sql.Param("@Description", Description, 250);
				this.Sql.Param("@FlagBeDeleted",FlagBeDeleted);
				this.Sql.Param("@TableEventID", TableEventID);
				int rt = this.Sql.Execute();
				BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
				// A positive count from Execute means the row with the current TableEventID was
				// written; zero, as when that ID has no row, gives false.
				return rt > 0;
			}
			return false;
		}
		
		/// <summary>
		/// 保存事件列表
		/// </summary>
		public bool Save()
		{
			SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
			if (conn != null)
			{
				this.Sql.Connection = conn;
				StringBuilder sb = new StringBuilder();
				sb.AppendLine("Insert Into [dbo].[TableEvent] ([EventName],[Description],[FlagBeDeleted]) ");
				sb.AppendLine("                       Values(@EventName,@Description,@FlagBeDeleted)");
				// Same batch as the insert, so the value read back is the identity of the new row.
				// CreatedTime is not supplied here.
				sb.AppendLine(";Select @@Identity");
				this.Sql.CmdText = sb.ToString();
				this.Sql.Param("@EventName",EventName,50);
                this.Sql.Param("@Description", Description, 250);
				this.Sql.Param("@FlagBeDeleted",FlagBeDeleted);
				int val =Convert.ToInt32(this.Sql.GetValue());
				BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
				// A null result converts to 0, which is treated as failure and leaves TableEventID
				// as it was.
				if (val > 0)
				{
					TableEventID = val;
					return true;
				}
			}
			return false;
        }
    }
}
