/*
 * Holds one tax definition as a serializable data object. It covers rate, validity dates,
 * authority, account, print code and the rebate and exemption values. Values come from the value
 * constructor or by ordinal from a SqlDataReader row, and null columns keep the field defaults.
 * Properties are plain wrappers; no rate or date logic is applied here.
 */
using System;
using System.Data.SqlClient;
namespace BELVANIA.Data
{


	/// <summary>
	/// Summary description for TaxInfo.
	/// </summary>
	[Serializable]
	public class TaxInfo
	{
		
		protected int _taxID;
		protected string _taxName = string.Empty;
		protected int _taxRuleID;
		protected decimal _taxRate;
		protected DateTime _effectiveDate;
		protected DateTime _expiryDate;
		protected int _taxAuthorityID;
		protected bool _taxOnGrossAmount;
		protected int _accountID;
		protected string _receiptPrintCode = string.Empty;
		protected bool _flagFlatAmount;
		protected bool _flagBeDeleted;
		/// <summary>
		/// The rebate flag, rebate rate and exemption amount default to false and zero, and only
		/// the reader or setters change them.
		/// </summary>
		protected bool _FlagPOSRebate= false;
		protected decimal _TaxRebateRate= 0M;
		protected decimal _ExemptionSalesAmount= 0M;

        public TaxInfo(){}

		/// <summary>
		/// Leaves TaxID at 0 and the rebate and exemption fields at their defaults.
		/// </summary>
		public TaxInfo(string taxName, int taxRuleID, decimal taxRate ,DateTime effectiveDate ,DateTime expiryDate ,int taxAuthorityID ,bool taxOnGrossAmount ,int accountID, string receiptPrintCode, bool flagFlatAmount ,bool flagBeDeleted)
		{
			_taxName = taxName;
			_taxRuleID = taxRuleID;
			_taxRate = taxRate;
			_effectiveDate = effectiveDate;
			_expiryDate = expiryDate;
			_taxAuthorityID = taxAuthorityID;
			_taxOnGrossAmount = taxOnGrossAmount;
			_accountID = accountID;
			_receiptPrintCode = receiptPrintCode;
			_flagFlatAmount = flagFlatAmount;
			_flagBeDeleted = flagBeDeleted;
		}

		/// <summary>
		/// Internal, so only code in this assembly builds instances from a reader positioned on a
		/// row.
		/// </summary>
		internal TaxInfo(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		protected void LoadFromReader(SqlDataReader reader)
		{
			if (reader != null && !reader.IsClosed)
			{
				// Columns 0 to 11 follow the value constructor's order with the ID first; a type
				// mismatch at any ordinal makes its getter throw.
				if(!reader.IsDBNull(0)) _taxID = reader.GetInt32(0);
				if(!reader.IsDBNull(1)) _taxName = reader.GetString(1);
				if(!reader.IsDBNull(2)) _taxRuleID = reader.GetInt32(2);
				if(!reader.IsDBNull(3)) _taxRate = reader.GetDecimal(3);
				if(!reader.IsDBNull(4)) _effectiveDate = reader.GetDateTime(4);
				if(!reader.IsDBNull(5)) _expiryDate = reader.GetDateTime(5);
				if(!reader.IsDBNull(6)) _taxAuthorityID = reader.GetInt32(6);
				if(!reader.IsDBNull(7)) _taxOnGrossAmount = reader.GetBoolean(7);
				if(!reader.IsDBNull(8)) _accountID = reader.GetInt32(8);
				if(!reader.IsDBNull(9)) _receiptPrintCode = reader.GetString(9);
				if(!reader.IsDBNull(10)) _flagFlatAmount = reader.GetBoolean(10);
				if(!reader.IsDBNull(11)) _flagBeDeleted = reader.GetBoolean(11);
				// Columns 12 to 14 hold the rebate and exemption values, which the value
				// constructor does not take.
				if(!reader.IsDBNull(12)) _FlagPOSRebate = reader.GetBoolean(12);				
				if(!reader.IsDBNull(13)) _TaxRebateRate = reader.GetDecimal(13);
				if (!reader.IsDBNull(14)) _ExemptionSalesAmount = reader.GetDecimal(14);
			}
		}

		#region Public properties

		public int TaxID
		{
			get {return _taxID;}
			set {_taxID = value;} 
		}

		public string TaxName
		{
			get {return _taxName;}
			set {_taxName = value;} 
		}

		public int TaxRuleID
		{
			get {return _taxRuleID;}
			set {_taxRuleID = value;} 
		}

		public decimal TaxRate
		{
			get {return _taxRate;}
			set {_taxRate = value;} 
		}

		public DateTime EffectiveDate
		{
			get {return _effectiveDate;}
			set {_effectiveDate = value;} 
		}

		public DateTime ExpiryDate
		{
			get {return _expiryDate;}
			set {_expiryDate = value;} 
		}

		public int TaxAuthorityID
		{
			get {return _taxAuthorityID;}
			set {_taxAuthorityID = value;} 
		}

		public bool TaxOnGrossAmount
		{
			get {return _taxOnGrossAmount;}
			set {_taxOnGrossAmount = value;} 
		}

		public int AccountID
		{
			get {return _accountID;}
			set {_accountID = value;} 
		}

		public string ReceiptPrintCode
		{
			get {return _receiptPrintCode;}
			set {_receiptPrintCode = value;} 
		}

		public bool FlagFlatAmount
		{
			get {return _flagFlatAmount;}
			set {_flagFlatAmount = value;} 
		}

		public bool FlagBeDeleted
		{
			get {return _flagBeDeleted;}
			set {_flagBeDeleted = value;} 
		}


		public bool FlagPOSRebate
		{
			get {return _FlagPOSRebate;}
			set {_FlagPOSRebate = value;} 
		}
		public decimal TaxRebateRate
		{
			get {return _TaxRebateRate;}
			set {_TaxRebateRate = value;} 
		}
		public decimal ExemptionSalesAmount
		{
			get {return _ExemptionSalesAmount;}
			set {_ExemptionSalesAmount = value;} 
		}

		#endregion
	}
}
