/*
 * Holds a tax authority's ID, name and rounding digit quantity as a serializable object. The
 * object is filled either through its properties or from a SqlDataReader row.
 */
using System;
using System.Data.SqlClient;
namespace BELVANIA.Data
{
	/// <summary>
	/// Summary description for TaxAuthorityInfo.
	/// </summary>
	[Serializable]
	public class TaxAuthorityInfo
	{
		
		protected int _id;
		protected int _roundingDigitQuantity;
		protected string _name = string.Empty;
        public TaxAuthorityInfo(){}

		public TaxAuthorityInfo(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		protected void LoadFromReader(SqlDataReader reader)
		{
			if (reader != null && !reader.IsClosed)
			{
			// The ID column is read without a null check, so a null ID throws; name and rounding
			// keep their defaults when their columns are null.
			_id=reader.GetInt32(0);
			if(!reader.IsDBNull(1)) _name=reader.GetString(1);
			if(!reader.IsDBNull(2)) _roundingDigitQuantity=reader.GetInt32(2);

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
		
		public int RoundingDigitQuantity
		{
			get {return _roundingDigitQuantity;}
			set {_roundingDigitQuantity = value;}
		}
	}
}
