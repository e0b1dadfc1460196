/*
 * Joins separate fields into display strings: an envelope address object, a person's full name,
 * and phone numbers in two styles. The address method looks up city, province, nation and
 * post-code layout by city ID through the data layer, then uses that layout to split the postal
 * code. The other methods only concatenate their input strings, some of them trimmed.
 */
using System;
using System.Windows.Forms;
using System.Management;

using Utility.Entity;

namespace Utility.Business
{
public class JoinSeparateToString
{
  public JoinSeparateToString()
  {
  }

  public static ObjAddress _EnvelopeAddress(string _additionalInformation, string _unitNumber, string _civicNumber, string _streetName, string _postalCode, int _codeCityID, TableSystemConstants _systemConstants)
  {
    ObjAddress _objAddress = ObjAddress._InitializeObjAddress();

    DataAccess _dataAccess = Utility.Data.AddressCityInformation._RetrieveCityInformationByCodeCityID(_codeCityID.ToString(), _systemConstants);
    // On a lookup error or an empty result, city, province, country and postal code keep the
    // values set by _InitializeObjAddress, and only the street parts below are filled.
    if (_dataAccess._ErrorMessage == null)
    {
      if (_dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows.Count > 0)
      {
        _objAddress._CityName = _dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows[0]["CityEnglishName"].ToString();
        _objAddress._Province = _dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows[0]["ProvinceEnglishName"].ToString();
        _objAddress._Country = _dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows[0]["NationEnglishName"].ToString();

        _objAddress._CityProvincePostcodeString = _objAddress._CityName + " " + _objAddress._Province + "   ";
        _objAddress._CityProvincePostcodeChineseString = _dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows[0]["CityChineseName"].ToString() + " " + _dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows[0]["ProvinceChineseName"].ToString() + "   ";

        int _lengthOfPostCode = Convert.ToInt16(_dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows[0]["LengthOfPostCode"].ToString());
        int _part1LengthOfPostCode = Convert.ToInt16(_dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows[0]["PostCodePartILength"].ToString());
        int _part2LengthOfPostCode = Convert.ToInt16(_dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows[0]["PostCodePartIILength"].ToString());

        // The postal code is used only when it is at least the nation's full length. Part one is
        // its first PostCodePartILength characters; part two, when its length is above zero, is
        // everything after part one, joined by a space. For example, length 6 with part lengths 3
        // and 3 turns ABC123 into ABC 123.
        if (_postalCode.Length >= _lengthOfPostCode)
        {
          _objAddress._PostalCode = _postalCode.Substring(0, _part1LengthOfPostCode);
          _objAddress._CityProvincePostcodeString += _postalCode.Substring(0, _part1LengthOfPostCode);
          _objAddress._CityProvincePostcodeChineseString += _postalCode.Substring(0, _part1LengthOfPostCode);

          if (_part2LengthOfPostCode > 0)
          {
            _objAddress._PostalCode += " " + _postalCode.Substring(_part1LengthOfPostCode);
            _objAddress._CityProvincePostcodeString += " " + _postalCode.Substring(_part1LengthOfPostCode);
            _objAddress._CityProvincePostcodeChineseString += " " + _postalCode.Substring(_part1LengthOfPostCode);
          }
        }
      }
    }

    _objAddress._AdditionalInformation = _additionalInformation;

    if (_unitNumber.Length > 0)
    {
      _objAddress._UnitNumber = _unitNumber;
      // The unit prefix replaces the street string, while civic number and street name append to
      // it. So unit 7, civic 20 and street X give #7 - 20 X.
      _objAddress._StreeString = "#" + _unitNumber + " - ";
    }

    if (_civicNumber.Length > 0)
    {
      _objAddress._CivicNumber = _civicNumber;
      _objAddress._StreeString += _civicNumber + " ";
    }

    if (_streetName.Length > 0)
    {
      _objAddress._StreetName = _streetName;
      _objAddress._StreeString += _streetName;
    }

    return _objAddress;
  }

  public static string _PersonFullName(string _firstName, string _lastName)
  {
    string _personFullName = "";

    // Joins first name, comma and last name, so A and B give A, B; a first name alone keeps its
    // trailing comma and space.
    if (_firstName.Length > 0) _personFullName = _firstName + ", ";
    if (_lastName.Length > 0) _personFullName += _lastName;

    return _personFullName;
  }

  public static string _PersonFullName(string _title, string _firstName, string _lastName)
  {
    string _personFullName = "";

    if (_title.Length > 0) _personFullName = _title + " ";
    if (_firstName.Length > 0) _personFullName += _firstName + ", ";
    if (_lastName.Length > 0) _personFullName += _lastName;

    return _personFullName;
  }

  public static string _FullPhoneNumberWithDot(string _phoneAreaCode, string _phoneNumber)
  {
    string _fullPhoneNumber = "";

    if (_phoneAreaCode.Trim().Length > 0) _fullPhoneNumber = _phoneAreaCode.Trim() + ".";
    // A number longer than three characters gets a dash after its third character, so area 123 and
    // number 4567890 give 123.456-7890; shorter numbers are kept whole.
    if (_phoneNumber.Trim().Length > 3)
      _fullPhoneNumber += _phoneNumber.Trim().Substring(0, 3) + "-" + _phoneNumber.Trim().Substring(3);
    else
      _fullPhoneNumber += _phoneNumber.Trim();

    return _fullPhoneNumber;
  }

  public static string _FullPhoneNumberWithParentheses(string _phoneAreaCode, string _phoneNumber)
  {
    string _fullPhoneNumber = "";

    // Same split as the dot form, but the area code sits in parentheses with no space after it,
    // giving (123)456-7890.
    if (_phoneAreaCode.Trim().Length > 0) _fullPhoneNumber = "(" + _phoneAreaCode.Trim() + ")";
    if (_phoneNumber.Trim().Length > 3)
      _fullPhoneNumber += _phoneNumber.Trim().Substring(0, 3) + "-" + _phoneNumber.Trim().Substring(3);
    else
      _fullPhoneNumber += _phoneNumber.Trim();

    return _fullPhoneNumber;
  }
}
}
