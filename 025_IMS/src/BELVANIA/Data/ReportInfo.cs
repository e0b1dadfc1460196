/*
 * Holds one report's metadata as a serializable object, filled either through its properties or
 * from the current row of a SqlDataReader. The reader constructor hands off to LoadFromReader,
 * which maps fixed column ordinals to fields, so the query feeding it must return its columns in
 * that order.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
	/// <summary>
	/// ReportInfo
	/// </summary>
	[Serializable]
	public class ReportInfo
	{
		protected int _id;
		protected string _name = String.Empty;
		protected string _description = String.Empty;
		protected string _queryText = String.Empty;
		protected string _reportFileName = String.Empty;
		protected string _module = String.Empty;
		protected string _RoleID = String.Empty;
		protected int _SortOrder= 0;
		protected int _PanelID = 0;

		public ReportInfo()
		{
		}

		public ReportInfo(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		/// <summary>
		/// Reads ordinals 0 to 7 as id, name, description, file name, sort order, panel id, module
		/// and role id, and the reader must already be on a row. A null or closed reader leaves
		/// every field at its default. Column 0 has no null check; a DB null in any other column
		/// keeps the empty string or 0 default.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			if (reader != null && !reader.IsClosed)
			{
				_id = reader.GetInt32(0);
				if (!reader.IsDBNull(1))
					_name = reader.GetString(1);
				if (!reader.IsDBNull(2))
					_description = reader.GetString(2);
				if (!reader.IsDBNull(3))
					_reportFileName = reader.GetString(3);
				
				if (!reader.IsDBNull(4))
					_SortOrder = reader.GetInt32(4);
				if (!reader.IsDBNull(5))
					_PanelID = reader.GetInt32(5);
				if (!reader.IsDBNull(6))
					_module = reader.GetString(6);
				if (!reader.IsDBNull(7))
					_RoleID = reader.GetString(7);
			}
		}

		public int Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string Module
		{
			get { return _module; }
			set { _module = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public string ReportFileName
		{
			get { return _reportFileName; }
			set { _reportFileName = value; }
		}

		public int SortOrder
		{
			get { return _SortOrder; }
			set { _SortOrder = value; }
		}

		public int PanelID
		{
			get { return _PanelID; }
			set { _PanelID = value; }
		}

		public string RoleID
		{
			get { return _RoleID; }
			set { _RoleID = value; }
		}
	}
}
