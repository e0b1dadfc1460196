/*
 * Holds a tax group's ID, name and description as a serializable object. It is filled through its
 * properties or from a SqlDataReader row.
 */
using System;
using System.Data.SqlClient;
namespace BELVANIA.Data
{
	/// <summary>
	/// Summary description for TaxGroupInfo.
	/// </summary>
	[Serializable]
	public class TaxGroupInfo
	{
		
		protected int _id;
		protected string _name = string.Empty;
		protected string _description = string.Empty;
        public TaxGroupInfo(){}

		public TaxGroupInfo(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		protected void LoadFromReader(SqlDataReader reader)
		{
			if (reader != null && !reader.IsClosed)
			{
			// The ID is read without a null check, so a null ID throws; null name or description
			// columns keep the empty-string defaults.
			_id=reader.GetInt32(0);
			if(!reader.IsDBNull(1)) _name=reader.GetString(1);
			if(!reader.IsDBNull(2)) _description=reader.GetString(2);

			}
		}

		public int Id
		{
			get {return _id;}
			set {_id = value;}
		}
		

		public string Name
		{
			get {return _name;}
			set {_name = value;}
		}
		

		public string Description
		{
			get {return _description;}
			set {_description = value;}
		}
	}
}
