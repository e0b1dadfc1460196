/*
 * Saves and deletes floor-plan layouts as text in the [FloorPlan] table, keyed by name. All calls
 * on an instance go through one shared SqlServer helper that the constructor points at the
 * configured connection string.
 */
using System;
using System.Linq;
using BELVANIA.Data;

namespace BELVANIA.FloorPlan
{
	public class Db
	{
		BELVANIA.Data.SqlServer Sql = new BELVANIA.Data.SqlServer();
		public Db()
		{
			System.Data.SqlClient.SqlConnection conn = BELVANIA.Data.DatabaseHelper.GetDatabaseConnection();
			if (conn != null) conn.Close();
			Sql.IsConn(BELVANIA.Data.DatabaseHelper.GetDatabaseConnectionString());
		}

		public int SaveFloorPlan(string Title, string Text)
		{
			string q = "select [ID] from [FloorPlan] where [Name]=@Name";
			Sql.CmdText = q;
			Sql.Param("@Name", Title, 32);
			// GetValue's result is appended to "0". A missing row gives "0" and id 0, which takes
			// the insert branch. A found ID such as 15 gives "015", which parses as 15.
			int id = Convert.ToInt32("0" + Sql.GetValue());
			if (id > 0) {
				Sql.CmdText = "Update [FloorPlan] Set [Value]=@Value Where [ID]=@ID";
				Sql.Param("@Value", Text, BELVANIA.Data.SqlServer.DbType.Text);
				Sql.Param("@ID", id);
				return Sql.Execute();
			} else {
				Sql.CmdText = "Insert Into [FloorPlan]([Name],[Category],[Value]) Values (@Name,@Category,@Value)";
				Sql.Param("@Name", Title, 32);
                Sql.Param("@Category", "table", 32);
				Sql.Param("@Value", Text, BELVANIA.Data.SqlServer.DbType.Text);
				return Sql.Execute();
			}

		}

        public void DeleteFloorPlan(string Title)
		{
			string q = "Delete from dbo.FloorPlan where [Name]=@Name";
			Sql.CmdText = q;
			Sql.Param("@Name", Title, 32);
			Sql.Execute();
		}
	}

}
