/*
 * Holds address, person name, phone number and database access settings as plain objects: each
 * class keeps private fields behind get/set properties that store and return values unchanged,
 * with no validation and no value computed from another. Each class also has a static factory that
 * builds an instance and fills its strings in one chained assignment, so callers get empty strings
 * instead of the nulls left by the empty constructor. The classes share no state and need no order
 * of calls.
 */
using System;
using System.Data;
using System.Collections;

namespace Utility.Entity
{
	/// <summary>
	/// FUNCTIONAL DESCRIPTION:  
	///  This class is used to represent address information. eg. Home, Correspondence, Mailing, office etc.
	///  It contains all of the address properies and methods.
	/// </summary>
	public class ObjAddress
	{
		/// <summary>
		/// Each field is read and written only through its matching property below, and the
		/// constructor sets none of them, so every string starts null and codeCityID starts at 0.
		/// </summary>
		private string additionalInformation;
		private string unitNumber;
		private string civicNumber;
		private string streetName;
		private string cityName;
		private string province;
		private string country;
		private string postalCode;
		private string streeString;
		private string cityProvincePostcodeString;
		private string cityProvincePostCodeStringChinese;
		private int codeCityID;

		/// <summary>
		/// Sets nothing; use _InitializeObjAddress when empty strings and a _CodeCityID of -1 are
		/// wanted instead of nulls and 0.
		/// </summary>
		public ObjAddress()
		{}

		public string _AdditionalInformation
		{
			get{return additionalInformation;}
			set{additionalInformation = value;}
		}

		public string _UnitNumber
		{
			get{return unitNumber;}
			set{unitNumber = value;}
		}

		public string _CivicNumber
		{
			get{return civicNumber;}
			set{civicNumber = value;}
		}

		public string _StreetName
		{
			get{return streetName;}
			set{streetName = value;}
		}

		public string _CityName
		{
			get{return cityName;}
			set{cityName = value;}
		}

		public string _Province
		{
			get{return province;}
			set{province = value;}
		}

		public string _Country
		{
			get{return country;}
			set{country = value;}
		}

		public string _PostalCode
		{
			get{return postalCode;}
			set{postalCode = value;}
		}

		/// <summary>
		/// Stored as given; it is not built from _CivicNumber, _UnitNumber or _StreetName, so
		/// changing those leaves this string as it was.
		/// </summary>
		public string _StreeString
		{
			get{return streeString;}
			set{streeString = value;}
		}

		/// <summary>
		/// Also stored as given and not composed from _CityName, _Province and _PostalCode; the
		/// Chinese variant below is a separate value that must be set on its own.
		/// </summary>
		public string _CityProvincePostcodeString
		{
			get{return cityProvincePostcodeString;}
			set{cityProvincePostcodeString = value;}
		}

        public string _CityProvincePostcodeChineseString
        {
            get { return cityProvincePostCodeStringChinese; }
            set { cityProvincePostCodeStringChinese = value; }
        }

		/// <summary>
		/// A plain int, so it is never null; the factory sets it to -1 while a directly constructed
		/// instance holds 0.
		/// </summary>
		public int _CodeCityID
		{
			get{return codeCityID;}
			set{codeCityID = value;}
		}

		public static ObjAddress _InitializeObjAddress()
		{
			ObjAddress objAddress = new ObjAddress();
			// C# chained assignment runs right to left and each setter receives the value of the
			// rightmost expression, so all eleven string properties get the same empty string
			// without any getter being read.
			objAddress._AdditionalInformation =
			objAddress._UnitNumber = 
			objAddress._CivicNumber = 
			objAddress._StreetName = 
			objAddress._CityName =
			objAddress._Province = 
			objAddress._Country = 
			objAddress._PostalCode = 
			objAddress._StreeString = 
			objAddress._CityProvincePostcodeString = 
            objAddress._CityProvincePostcodeChineseString = "";
			// Set separately because it is an int and cannot join the string chain above.
			objAddress._CodeCityID = -1;
			return objAddress;
		}
	}


	/// <summary>
	/// FUNCTIONAL DESCRIPTION:  
	///  This class is used to represent person name information. It contains first, 
	/// middle, last name and methods. In addition, there is a full name property.
	/// </summary>
	public class ObjPersonName
	{
		private string _firstName;
		private string _middleName;
		private string _lastName;
		private string _callName;
		private string _fullName;

		public ObjPersonName()
		{}

		public string _FirstName
		{
			get{return _firstName;}
			set{_firstName = value;}
		}

		public string _MiddleName
		{
			get{return _middleName;}
			set{_middleName = value;}
		}

		public string _LastName
		{
			get{return _lastName;}
			set{_lastName = value;}
		}

		public string _CallName
		{
			get{return _callName;}
			set{_callName = value;}
		}

		/// <summary>
		/// _FullName is kept in its own field and is not derived from the first, middle or last
		/// name, so callers must keep it in step themselves.
		/// </summary>
		public string _FullName
		{
			get{return _fullName;}
			set{_fullName = value;}
		}

		public static ObjPersonName _InitializeObjPersonName()
		{
			ObjPersonName objPersonName = new ObjPersonName();
			// All five name strings start empty here, whereas a directly constructed instance
			// leaves them null.
			objPersonName._FirstName = 
				objPersonName._MiddleName = 
				objPersonName._LastName = 
				objPersonName._CallName = 
				objPersonName._FullName = "";
			return objPersonName;
		}
	}

	/// <summary>
	/// FUNCTIONAL DESCRIPTION:  
	///  This class is used to represent phone number information. It contains area 
	/// 	code, phone number properties, and fullphonenumber.
	/// </summary>
	public class ObjPhoneNumber
	{
		private string _areaCode;
		private string _phoneNumber;
		private string fullphoneNumber;

		public ObjPhoneNumber()
		{}

		public string _AreaCode
		{
			get{return _areaCode;}
			set{_areaCode = value;}
		}

		public string _PhoneNumber
		{
			get{return _phoneNumber;}
			set{_phoneNumber = value;}
		}

		/// <summary>
		/// _Phone is kept apart from _AreaCode and _PhoneNumber, so setting those two does not
		/// change it.
		/// </summary>
		public string _Phone
		{
			get{return fullphoneNumber;}
			set{fullphoneNumber = value;}
		}

		public static ObjPhoneNumber _InitializeObjPhoneNumber()
		{
			ObjPhoneNumber objPhoneNumber = new ObjPhoneNumber();
			// The three phone strings start empty rather than null.
			objPhoneNumber._AreaCode = 
				objPhoneNumber._PhoneNumber = 
				objPhoneNumber._Phone = "";
			return objPhoneNumber;
		}
	}

	/// <summary>
	/// FUNCTIONAL DESCRIPTION:  
	///  This class holds the settings used for data base connection and data retrieval
	/// </summary>
	public class DataAccess
	{
		private string serverName;
		private string userID;
		private string userPassword;
		private string initialCatalog;
		private string dataSource;
		private string dataSetName;
		/// <summary>
		/// Starts as String.Empty at construction, unlike the other strings, and the factory below
		/// does not touch it.
		/// </summary>
		private string connectionString = String.Empty;
		private string sqlCommandString;
		private string errorMessage;
		/// <summary>
		/// Created with each instance, so _SqlCommandStrings is non-null even without the factory,
		/// unless a caller assigns null through the setter.
		/// </summary>
		private ArrayList sqlCommandStrings = new ArrayList();
		private string immersionType;
		private string serverIPAddress;
		private string logFilePath;
		private string logFileDateTimeString;
		private DataSet dataSet;
		private string className;

		public DataAccess()
		{}

		public string _ServerName
		{
			get{return serverName;}
			set{serverName = value;}
		}

		public string _UserID
		{
			get{return userID;}
			set{userID = value;}
		}

		public string _UserPassword
		{
			get{return userPassword;}
			set{userPassword = value;}
		}

		public string _InitialCatalog
		{
			get{return initialCatalog;}
			set{initialCatalog = value;}
		}

		public string _DataSource
		{
			get{return dataSource;}
			set{dataSource = value;}
		}

		public string _DataSetName
		{
			get{return dataSetName;}
			set{dataSetName = value;}
		}

		public string _SqlCommandString
		{
			get{return sqlCommandString;}
			set{sqlCommandString = value;}
		}

		public string _ErrorMessage
		{
			get{return errorMessage;}
			set{errorMessage = value;}
		}

		public ArrayList _SqlCommandStrings
		{
			get{return sqlCommandStrings;}
			set{sqlCommandStrings = value;}
		}

		public string _ImmersionType 
		{
			get{return immersionType;}
			set{immersionType = value;}
		}

		public string _ServerIPAddress
		{
			get{return serverIPAddress;}
			set{serverIPAddress = value;}
		}

		public string _LogFilePath 
		{
			get{return logFilePath;}
			set{logFilePath = value;}
		} 

		public string _LogFileDateTimeString
		{
			get{return logFileDateTimeString;}
			set{logFileDateTimeString = value;}
		} 

		public DataSet _RetrieveDataSet 
		{
			get{return dataSet;}
			set{dataSet = value;}
		}

		public string _ClassName
		{
			get{return className;}
			set{className = value;}
		}

		public string _ConnectionString
		{
			get{return connectionString;}
			set{connectionString = value;}
		}

		public static DataAccess _InitializeDataAccess()
		{
			DataAccess _dataAccess = new DataAccess();
			// Fills ten string settings with empty strings; _UserID and _UserPassword are not in
			// this chain and stay null, and _ConnectionString keeps its field value.
			_dataAccess._ServerName = 
				_dataAccess._ServerIPAddress = 
				_dataAccess._InitialCatalog = 
				_dataAccess._DataSource = 
				_dataAccess._DataSetName = 
				_dataAccess._SqlCommandString = 
				_dataAccess._ImmersionType = 
				_dataAccess._LogFileDateTimeString = 
                _dataAccess._LogFilePath =
                _dataAccess._ClassName = "";

			// Left null, unlike the strings above, so code that tests it has to compare with null
			// rather than with an empty string.
			_dataAccess._ErrorMessage = null;
			// A fresh empty DataSet on each factory call, so _RetrieveDataSet is not null here; a
			// directly constructed instance leaves it null.
			_dataAccess._RetrieveDataSet = new DataSet();
			return _dataAccess;
		}
	}
}
