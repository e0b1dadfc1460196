/*
 * Builds a DateFormatAccess from a DateTime, a year/month/day string, three strings or three
 * integers. Every overload turns its input into three strings and hands them to
 * _CreateDateFormatData. That method parses the strings, builds the date and fills the
 * year-month-day and year-month strings, each with and without slashes, plus the first and last
 * dates of the month.
 */
using System;
using System.Windows.Forms;
using System.Management;

using Utility.Entity;

namespace Utility.Business
{
public class DateFormatData
{
  public DateFormatData()
  {
  }

  public static DateFormatAccess _SetDateFormateData(DateTime _dateTime)
  {
    return _CreateDateFormatData(_dateTime.Year.ToString(), _dateTime.Month.ToString(), _dateTime.Day.ToString());
  }

  /// <summary>
  /// Anything from the first space on is cut off, so a time part after the date is ignored. The
  /// rest is split on '/', the first three parts become year, month and day, and extra parts are
  /// skipped. With fewer than three parts a field stays null, Convert.ToInt16 turns null into 0,
  /// and the DateTime constructor then throws.
  /// </summary>
  public static DateFormatAccess _SetDateFormateData(string _stringYMDDateWithSlash)
  {
    if (_stringYMDDateWithSlash.Trim().IndexOf(" ") != -1)
    {
      _stringYMDDateWithSlash = _stringYMDDateWithSlash.Trim().Substring(0, _stringYMDDateWithSlash.Trim().IndexOf(" "));
    }
    string[] subString = _stringYMDDateWithSlash.TrimStart().Split('/');

    int _indexOfString = 0;
    string _yearString = null, _monthString = null, _dayString = null;

    foreach (string _getSubString in subString)
    {
      switch (_indexOfString)
      {
        case 0:
          _yearString = _getSubString;
          break;

        case 1:
          _monthString = _getSubString;
          break;

        case 2:
          _dayString = _getSubString;
          break;
      }
      _indexOfString++;
    }
    return _CreateDateFormatData(_yearString, _monthString, _dayString);
  }

  public static DateFormatAccess _SetDateFormateData(string _year, string _month, string _day)
  {
    return _CreateDateFormatData(_year.Trim(), _month.Trim(), _day.Trim());
  }

  public static DateFormatAccess _SetDateFormateData(int _year, int _month, int _day)
  {
    return _CreateDateFormatData(_year.ToString(), _month.ToString(), _day.ToString());
  }

  static DateFormatAccess _CreateDateFormatData(string _year, string _month, string _day)
  {
    DateFormatAccess _dateFormatAccess = new DateFormatAccess();
    _dateFormatAccess._ShortDate = new DateTime(Convert.ToInt16(_year), Convert.ToInt16(_month), Convert.ToInt16(_day));

    // D2 pads to at least two digits, so month 3 becomes 03 while a four-digit year is unchanged.
    _dateFormatAccess._StringYMDDateWithSlash = String.Format("{0:D2}", _dateFormatAccess._ShortDate.Year) + "/" + String.Format("{0:D2}", _dateFormatAccess._ShortDate.Month) + "/" + String.Format("{0:D2}", _dateFormatAccess._ShortDate.Day);
    _dateFormatAccess._StringYearMonthWithSlash = String.Format("{0:D2}", _dateFormatAccess._ShortDate.Year) + "/" + String.Format("{0:D2}", _dateFormatAccess._ShortDate.Month);
    _dateFormatAccess._StringYMDDateWithoutSlash = String.Format("{0:D2}", _dateFormatAccess._ShortDate.Year) + String.Format("{0:D2}", _dateFormatAccess._ShortDate.Month) + String.Format("{0:D2}", _dateFormatAccess._ShortDate.Day);
    _dateFormatAccess._StringYearMonthWithoutSlash = String.Format("{0:D2}", _dateFormatAccess._ShortDate.Year) + String.Format("{0:D2}", _dateFormatAccess._ShortDate.Month);
    _dateFormatAccess._FirstDateOfYearMonth = new DateTime(Convert.ToInt16(_year), Convert.ToInt16(_month), 1);
    // Adding one month to the first day and stepping back one day gives the month's last day, so
    // February yields 28 or 29 depending on the leap year.
    _dateFormatAccess._LastDateOfYearMonth = _dateFormatAccess._FirstDateOfYearMonth.AddMonths(1).AddDays(-1);
    return _dateFormatAccess;
  }
}
}
