using System;
using System.Data;
using BELVANIA.Reservation.Model;

namespace BELVANIA.Reservation
{
	/// <summary>
	/// Saves the reservation settings (Res.Settings), the tables' reservation attributes
	/// (Res.TableAttribute) and the table associations (Res.TableAssociation) that
	/// FormReservationSettings edits in Data, and reads the cost centres for its Section column.
	/// </summary>
	public class Db
	{
		BELVANIA.Data.SqlServer Sql = new BELVANIA.Data.SqlServer();
		public Db()
		{
			Sql.IsConn(BELVANIA.Data.DatabaseHelper.GetDatabaseConnectionString());
		}

		/// <summary>
		/// Updates the setting with this name, or inserts it when there is none. Returns the rows written.
		/// </summary>
		public int SaveReservationSetting(string Name, string Value)
		{
			Sql.CmdText = "Update [Res].[Settings] Set [Value]=@Value Where [Name]=@Name";
			Sql.Param("@Name", Name, 50);
			Sql.Param("@Value", Value, 100);
			int n = Sql.Execute();
			if (n > 0) return n;
			Sql.CmdText = "Insert Into [Res].[Settings]([Name],[Value]) Values (@Name,@Value)";
			Sql.Param("@Name", Name, 50);
			Sql.Param("@Value", Value, 100);
			return Sql.Execute();
		}

		/// <summary>
		/// Writes every table of Data.Tables to Res.TableAttribute and replaces Res.TableAssociation
		/// with Data.AssociationTables.
		/// </summary>
		public void SaveTableInfo()
		{
			foreach (TableAttribute t in Data.Tables.Values)
			{
				Sql.CmdText = "Delete From [Res].[TableAttribute] Where [TableID]=@TableID";
				Sql.Param("@TableID", t.TableID);
				Sql.Execute();
				Sql.CmdText = "Insert Into [Res].[TableAttribute]([TableID],[IsInUse],[IsClosed],[MinSeat],[MaxSeat],[ByWindow],[Section]) Values (@TableID,@IsInUse,@IsClosed,@MinSeat,@MaxSeat,@ByWindow,@Section)";
				Sql.Param("@TableID", t.TableID);
				Sql.Param("@IsInUse", t.IsInUse);
				Sql.Param("@IsClosed", t.IsClosed);
				Sql.Param("@MinSeat", t.MinSeat);
				Sql.Param("@MaxSeat", t.MaxSeat);
				Sql.Param("@ByWindow", t.ByWindow);
				Sql.Param("@Section", t.Section ?? string.Empty, 50);
				Sql.Execute();
			}
			Sql.CmdText = "Delete From [Res].[TableAssociation]";
			Sql.Execute();
			foreach (TableAssociation a in Data.AssociationTables)
			{
				Sql.CmdText = "Insert Into [Res].[TableAssociation]([TableID],[Association],[IsBroken]) Values (@TableID,@Association,@IsBroken)";
				Sql.Param("@TableID", a.TableID);
				Sql.Param("@Association", a.Association);
				Sql.Param("@IsBroken", a.IsBroken);
				Sql.Execute();
			}
		}

		/// <summary>
		/// The store's cost centres that are not deleted, with their column CostCentreName.
		/// </summary>
		public DataTable getCostCentre()
		{
			Sql.CmdText = "Select [CostCentreID],[CostCentreName] From [CostCentre] Where ISNULL([FlagBeDeleted],0)=0 Order By [CostCentreID]";
			return Sql.GetTable();
		}
	}
}
