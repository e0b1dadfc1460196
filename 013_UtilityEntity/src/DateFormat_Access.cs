/*
 * Holds date strings and month bounds, numeric format choices, login user details and edit modes
 * as plain objects whose properties store and return values unchanged. Nothing computes one value
 * from another: the date strings and month bounds are not derived from _ShortDate, so the caller
 * must fill them consistently. Several enums give extra names to the same underlying values.
 */
using System;

namespace Utility.Entity
{
	public class DateFormatAccess
	{
		/// <summary>
		/// The constructor sets nothing and this class has no factory, so the DateTime fields start
		/// at DateTime.MinValue and the strings at null.
		/// </summary>
		private DateTime shortDate;
		private string	 separateShortDate;
		private string	 numberOnlyShortDate;
		private string   separateYearMonth;
		private string   numberOnlyYearMonth;
		private DateTime firstDateOfMonth;
		private DateTime lastDateOfMonth;

		public DateFormatAccess()
		{}

		public DateTime  _ShortDate
		{
			get{return shortDate;}
			set{shortDate=value;}
		}

		public string _StringYMDDateWithSlash
		{
			get{return separateShortDate;}
			set{separateShortDate=value;}
		}

		public string _StringYMDDateWithoutSlash
		{
			get{return numberOnlyShortDate;}
			set{numberOnlyShortDate=value;}
		}

		public string _StringYearMonthWithSlash
		{
			get{return separateYearMonth;}
			set{separateYearMonth=value;}
		}

		public string _StringYearMonthWithoutSlash
		{
			get{return numberOnlyYearMonth;}
			set{numberOnlyYearMonth=value;}
		}

		public DateTime _FirstDateOfYearMonth
		{
			get{return firstDateOfMonth;}
			set{firstDateOfMonth=value;}
		}

		public DateTime _LastDateOfYearMonth
		{
			get{return lastDateOfMonth;}
			set{lastDateOfMonth=value;}
		}
	}

	public class NumericFormatSpecifier
	{
		/// <summary>
		/// Members number from 0 in order (Currency 0, Fixed_point 1, Number 2, Percent 3); the
		/// last three names are aliases with the same values, so Fixedpoint == Fixed_point is true.
		/// </summary>
		public enum _decimalFormatSpecifier
		{
			Currency,
			Fixed_point,
			Number,
			Percent,
			Fixedpoint = Fixed_point, NumberThousand = Number, Percentage = Percent
		}

		/// <summary>
		/// Decimal shifts the rest up: Currency 0, Decimal 1, Fixed_point 2, Number 3, Percent 4,
		/// with ScientificNoTation equal to 2, so like-named members of the two enums do not share
		/// numbers.
		/// </summary>
		public enum _integerFormatSpecifier
		{
			Currency,
			Decimal,
			Fixed_point,
			Number,
			Percent,
			ScientificNoTation = Fixed_point, NumberThousand = Number, Percentage = Percent
		}

		/// <summary>
		/// Refers to another NumericFormatSpecifier object, not to either enum value, and is null
		/// until assigned.
		/// </summary>
		private NumericFormatSpecifier numericFormatSpecifier;

		public NumericFormatSpecifier _NumericFormatSpecifier
		{
			get{return numericFormatSpecifier;}
			set{numericFormatSpecifier = value;}
		}

		public NumericFormatSpecifier()
		{}
	}
	
	public class ObjLoginUserInformation
	{
		private string loginServerName;
		private string loginUserName;
		private string currentDirectory;

		public ObjLoginUserInformation()
		{}

		public string _LoginServerName
		{
			get{return loginServerName;}
			set{loginServerName = value;}
		}

		public string _LoginUserName
		{
			get{return loginUserName;}
			set{loginUserName = value;}
		}

		public string _CurrentDirectory
		{
			get{return currentDirectory;}
			set{currentDirectory = value;}
		}

		public static ObjLoginUserInformation _InitializeObjLoginUserInfo()
		{
			ObjLoginUserInformation objLoginUserInfo = new ObjLoginUserInformation();
			// All three strings start empty here, whereas a directly constructed instance leaves
			// them null.
			objLoginUserInfo._LoginServerName =
				objLoginUserInfo._LoginUserName =
				objLoginUserInfo._CurrentDirectory = "";
			return objLoginUserInfo;
		}
	}

	public class ProgressModes
	{
		/// <summary>
		/// Refers to another ProgressModes object, not to a Modes value, and is null until
		/// assigned.
		/// </summary>
		private ProgressModes _viewProgress;
     
		public ProgressModes _ViewMode
		{
			get{return _viewProgress;}
			set{_viewProgress = value;}
		}

		public enum Modes
		{
			/// <summary>
			/// Values run from New 0 to _NonProgress 10; AddMode, Add and ADD equal New (0),
			/// EditMode, EDIT and EditButtonPush equal Edit (1), and INSERT equals Insert (4), so
			/// any alias compares equal to its base member.
			/// </summary>
			New, Edit, View, Delete, Insert, Copy, Cut, Past, Undefined, Normal, _NonProgress,
			AddMode = New, Add = New, ADD = New, EditMode = Edit, EDIT = Edit, EditButtonPush = Edit, INSERT = Insert
		}

		public ProgressModes()
		{}
	}
}
