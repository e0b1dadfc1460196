/*
 * Data-access code for the action table. The class inherits the Model.TableAction properties and
 * adds methods that read, insert and update one [dbo].[TableAction] row through a per-instance SQL
 * helper. Each method takes a pooled connection, points the helper at it, sets the command text
 * and parameters, and runs the command. It returns the connection to the pool before looking at
 * the result. Create fills the name and description and calls Save, which stores the generated
 * identity in TableActionID; Update relies on that ID to find the row.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BELVANIA.Business.MTermEngine.Model;

namespace BELVANIA.Business.MTermEngine.Dal
{
	/// <summary>
	/// 执行动作表,TableAction
	/// </summary>
	public class TableAction : Model.TableAction
	{	
		
		/// <summary>
		/// One helper per instance, reused by every method; each call reassigns its Connection and
		/// CmdText before running.
		/// </summary>
		BELVANIA.Data.SqlServer Sql = new BELVANIA.Data.SqlServer();

		public TableAction()
		{
		}

        /// <summary>
        /// Returns this same instance, now carrying the new TableActionID, when the insert
        /// succeeds, or null otherwise. FlagBeDeleted keeps whatever the instance already held,
        /// false on a fresh object.
        /// </summary>
        public TableAction Create(string ActionName, string Description)
        {
            this.ActionName = ActionName;
            this.Description = Description;
            if (this.Save())
                return this;
            else
                return null;
        }
		/// <summary>
        /// 根据动作ID获取执行动作表数据
		/// </summary>
        public bool GetByActionID(int ActionID)
		{
			// Copies TableActionID, ActionName, Description and FlagBeDeleted from the matching row. Returns
			// false when there is no row or no connection.
			SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
			if (conn != null)
			{	
				this.Sql.Connection = conn;
				this.Sql.CmdText = "Select * from [dbo].[TableAction] Where [TableActionID]=@TableActionID";
                this.Sql.Param("@TableActionID", ActionID);
				
				DataRow[] Rows = this.Sql.GetRows();
				// The connection goes back to the pool before the rows are read; the returned
				// DataRow array is already in memory.
				BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
				if (Rows.Length > 0)
				{
					// The WHERE clause matches a single ID, so normally one row comes back; if
					// several did, the last row's values would remain.
					foreach (DataRow Row in Rows)
					{
    TableActionID = Convert.ToInt32(Row["TableActionID"]);
    ActionName = Convert.ToString(Row["ActionName"]);
    FlagBeDeleted = Convert.ToBoolean(Row["FlagBeDeleted"]);
    Description = Convert.ToString(Row["Description"]);
						}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 更新执行动作表
		/// </summary>
		public bool Update()
		{
			SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
			if (conn != null)
			{
				this.Sql.Connection = conn;
				StringBuilder sb = new StringBuilder();
				sb.AppendLine("Update [dbo].[TableAction]");
                sb.AppendLine("Set [ActionName]=@ActionName");
                sb.AppendLine(",[Description]=@Description");
				sb.AppendLine(",[FlagBeDeleted]=@FlagBeDeleted");
                sb.AppendLine("Where [TableActionID]=@TableActionID");
				this.Sql.CmdText = sb.ToString();
				this.Sql.Param("@ActionName",ActionName,50);
                this.Sql.Param("@Description", Description, 250);
				this.Sql.Param("@FlagBeDeleted",FlagBeDeleted);
                this.Sql.Param("@TableActionID", TableActionID);
				int rt = this.Sql.Execute();
				BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
				// True only when Execute returns a positive count, for example false when no row
				// carries the current TableActionID.
				return rt > 0;
			}
			return false;
		}
		
		/// <summary>
		/// 保存执行动作表
		/// </summary>
		public bool Save()
		{
			SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
			if (conn != null)
			{
				this.Sql.Connection = conn;
				StringBuilder sb = new StringBuilder();
				sb.AppendLine("Insert Into [dbo].[TableAction] ([ActionName],[Description],[FlagBeDeleted]) ");
                sb.AppendLine("                       Values(@ActionName,@Description,@FlagBeDeleted)");
				// Runs in the same batch as the insert, so GetValue returns the identity just
				// generated. CreatedTime is not in the column list.
				sb.AppendLine(";Select @@Identity");
				this.Sql.CmdText = sb.ToString();
				this.Sql.Param("@ActionName",ActionName,50);
                this.Sql.Param("@Description", Description, 250);
				this.Sql.Param("@FlagBeDeleted",FlagBeDeleted);
				int val =Convert.ToInt32(this.Sql.GetValue());
				BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
				// A null result converts to 0 and counts as failure, which leaves TableActionID
				// unchanged.
				if (val > 0)
				{
					TableActionID = val;
					return true;
				}
			}
			return false;
        }
    }
}
