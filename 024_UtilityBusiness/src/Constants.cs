/*
 * Holds this library's fixed message strings as constants, in pairs whose C and Eng suffixes mark
 * two language variants of one message.
 */
using System.Windows.Forms;
using System.Management;

using Utility.Entity;
using Utility.Business;

namespace Utility.Business
{
public class Constants
{
  /// <summary>
  /// Two line feeds are appended to the range messages, so any text that follows them is set off by
  /// a blank line.
  /// </summary>
  internal const string _errorMessageNewLine = "\n\n";

  internal const string _errorMessageRangeSetErrorC = "计\uE141砞﹚絛瞅岿粇\uE4CF" + _errorMessageNewLine;
  internal const string _errorMessageRangeSerErrorEng = "Set numeric range error! " + _errorMessageNewLine;

  internal const string _errorMessageOutRangeTextC = "禬筁\uE6BE瞶絛瞅\uE4CF " + _errorMessageNewLine;
  internal const string _errorMessageOutRangeTextEng = "Out of range! " + _errorMessageNewLine;
  internal const string _errorMessageMimimumC = "";
  /// <summary>
  /// Unlike the range messages above, the minimum and maximum labels carry no line-feed pair.
  /// </summary>
  internal const string _errorMessageMimimumEng = "Minimum value:\uE4CD";
  internal const string _errorMessageMaximumC = "";
  internal const string _errorMessageMaximumEng = "Maximum value\uE4CD";

  internal const string _errorMessageIntegerTypeErrorC = "";
  internal const string _errorMessageIntegerTypeErrorEng = "Entry integer numeric type!";

  internal const string _errorMessageDecimalTypeErrorC = "";
  internal const string _errorMessageDecimalTypeErrorEng = "Enter decimal numeric type!";

  /// <summary>
  /// The SQL and report messages are public, unlike the internal ones above, so code outside this
  /// assembly can read them.
  /// </summary>
  public const string _SQLRetrieveErrorC = "";
  public const string _SQLInputErrorC = "戈\uE19D畐祅魁岿粇";
  public const string _SQLNullC = "";
  public const string _nullDataForReportC = "";

  public const string _SQLRetrieveErrorEng = "Retrieve from dataBase error";
  public const string _SQLInputErrorEng = "Insert/Update to dataBase error";
  public const string _SQLNullEng = "Data not in the dataBase";
  public const string _nullDataForReportEng = "Non-data for the report";

  public Constants()
  {
  }
}
}
