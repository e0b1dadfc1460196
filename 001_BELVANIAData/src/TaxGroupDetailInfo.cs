/*
 * Links one tax to one tax group with a compound sequence number and a delete flag. Values are
 * supplied through the constructor or read by ordinal from a SqlDataReader row, and null columns
 * keep the field defaults. The Id property exposes the detail row's own key.
 */
using System;

namespace BELVANIA.Data
{


	/// <summary>
	/// This object represents the properties and methods of a TaxGroupDetail.
	/// </summary>

	[Serializable]
	public class TaxGroupDetailInfo
	{

		/// <summary>
		/// Row key exposed as Id; the value constructor never sets it, so it stays 0 until loaded
		/// or assigned.
		/// </summary>
		protected int _taxTaxGroupDetailID;

		protected int _taxGroupID;
		protected int _taxID;
		protected int _compoundSequenceNumber;
		protected bool _flagBeDeleted;
		
		public TaxGroupDetailInfo()
		{
		}

		/// <summary>
		/// Leaves Id at 0, as the key comes from the reader or the Id setter.
		/// </summary>
		public TaxGroupDetailInfo(int taxGroupID, int taxID, int compoundSequenceNumber, bool flagBeDeleted)
		{
			_taxGroupID = taxGroupID;
			_taxID = taxID;
			_compoundSequenceNumber = compoundSequenceNumber;
			_flagBeDeleted = flagBeDeleted;
		}

		internal TaxGroupDetailInfo(System.Data.SqlClient.SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		protected void LoadFromReader(System.Data.SqlClient.SqlDataReader reader)
		{
			if (reader != null && !reader.IsClosed)
			{
				// Columns must arrive in this order: key, group, tax, sequence, delete flag.
				if(!reader.IsDBNull(0)) _taxTaxGroupDetailID = reader.GetInt32(0);
				if(!reader.IsDBNull(1)) _taxGroupID = reader.GetInt32(1);
				if(!reader.IsDBNull(2)) _taxID = reader.GetInt32(2);
				if(!reader.IsDBNull(3)) _compoundSequenceNumber = reader.GetInt32(3); 
				if(!reader.IsDBNull(4)) _flagBeDeleted = reader.GetBoolean(4);
			}
		}

		#region Public properties


		public int Id
		{
			get {return _taxTaxGroupDetailID;}
			set {_taxTaxGroupDetailID = value;} 
		}

		public int TaxGroupID
		{
			get {return _taxGroupID;}
			set {_taxGroupID = value;} 
		}

		public int TaxID
		{
			get {return _taxID;}
			set {_taxID = value;} 
		}

		public int CompoundSequenceNumber
		{
			get {return _compoundSequenceNumber;}
			set {_compoundSequenceNumber = value;} 
		}

		public bool FlagBeDeleted
		{
			get {return _flagBeDeleted;}
			set {_flagBeDeleted = value;} 
		}
		#endregion
	}
}
