using System;
using System.Text;
using Utility.Entity;

namespace Utility.Business
{
public class NumericFormatSpecifiers
{
  public NumericFormatSpecifiers()
  {
  }

  public static string _FormatForIntegerToString(int _intValidatedInteger, NumericFormatSpecifier._integerFormatSpecifier _formatSpecifier, int _precisionSpecifier)
  {
    string _stringFormatInteger = "";

    StringBuilder _stringBuilder = new StringBuilder();

    if (_precisionSpecifier <= 0)
    {
      switch (_formatSpecifier)
      {
        case NumericFormatSpecifier._integerFormatSpecifier.Currency:    //C :currency as $1,234.57;
          _stringFormatInteger = _stringBuilder.AppendFormat("{0:C}", _intValidatedInteger).ToString();
          break;

        case NumericFormatSpecifier._integerFormatSpecifier.Decimal:
          _stringFormatInteger = _stringBuilder.AppendFormat("{0:D}", _intValidatedInteger).ToString();
          break;

        case NumericFormatSpecifier._integerFormatSpecifier.ScientificNoTation:
          if (_precisionSpecifier == 0)
          {
            _stringFormatInteger = _stringBuilder.AppendFormat("{0:F0}", _intValidatedInteger).ToString();
          }
          else
          {
            _stringFormatInteger = _stringBuilder.AppendFormat("{0:F}", _intValidatedInteger).ToString();
          }
          break;

        case NumericFormatSpecifier._integerFormatSpecifier.NumberThousand:    //N :number with different separators according to the current Culture (en- US has "," separators) as 1,234.57;
          _stringFormatInteger = _stringBuilder.AppendFormat("{0:N}", _intValidatedInteger).ToString();
          break;

        case NumericFormatSpecifier._integerFormatSpecifier.Percentage:    //P :percentage takes the given value and adjusts it to a value that can be represented as a percentage, for example according to the current Culture it can be with the % symbol 123 456,00 % (including spaces) or without it 123 456,00;
          _stringFormatInteger = _stringBuilder.AppendFormat("{0:P}", _intValidatedInteger).ToString();
          break;
      }
    }
    else
    {
      string _strformatSpecifier = "";

      switch (_formatSpecifier)
      {
        case NumericFormatSpecifier._integerFormatSpecifier.Currency:    //C :currency as $1,234.57;
          _strformatSpecifier = "{0:C@precisionSpecifier}";
          _strformatSpecifier = _strformatSpecifier.Replace("@precisionSpecifier", _precisionSpecifier.ToString());
          _stringFormatInteger = _stringBuilder.AppendFormat(_strformatSpecifier, _intValidatedInteger).ToString();
          break;

        case NumericFormatSpecifier._integerFormatSpecifier.Decimal:
          _strformatSpecifier = "{0:D@precisionSpecifier}";
          _strformatSpecifier = _strformatSpecifier.Replace("@precisionSpecifier", _precisionSpecifier.ToString());
          _stringFormatInteger = _stringBuilder.AppendFormat(_strformatSpecifier, _intValidatedInteger).ToString();
          break;

        case NumericFormatSpecifier._integerFormatSpecifier.ScientificNoTation:
          _strformatSpecifier = "{0:F@precisionSpecifier}";
          _strformatSpecifier = _strformatSpecifier.Replace("@precisionSpecifier", _precisionSpecifier.ToString());
          _stringFormatInteger = _stringBuilder.AppendFormat(_strformatSpecifier, _intValidatedInteger).ToString();
          break;

        case NumericFormatSpecifier._integerFormatSpecifier.NumberThousand:    //N :number with different separators according to the current Culture (en- US has "," separators) as 1,234.57;
          _strformatSpecifier = "{0:N@precisionSpecifier}";
          _strformatSpecifier = _strformatSpecifier.Replace("@precisionSpecifier", _precisionSpecifier.ToString());
          _stringFormatInteger = _stringBuilder.AppendFormat(_strformatSpecifier, _intValidatedInteger).ToString();
          break;

        case NumericFormatSpecifier._integerFormatSpecifier.Percentage:    //P :percentage takes the given value and adjusts it to a value that can be represented as a percentage, for example according to the current Culture it can be with the % symbol 123 456,00 % (including spaces) or without it 123 456,00;
          _strformatSpecifier = "{0:P@precisionSpecifier}";
          _strformatSpecifier = _strformatSpecifier.Replace("@precisionSpecifier", _precisionSpecifier.ToString());
          _stringFormatInteger = _stringBuilder.AppendFormat(_strformatSpecifier, _intValidatedInteger).ToString();
          break;
      }
    }
    return _stringFormatInteger;
  }

  public static string _FormatForIntegerToString(int _intValidatedInteger, string _pictureFormatSpecifier)
  {
    StringBuilder _stringBuilder = new StringBuilder();

    string _strformatSpecifier = "{0:@pictureFormatSpecifier}";
    _strformatSpecifier = _strformatSpecifier.Replace("@pictureFormatSpecifier", _pictureFormatSpecifier.ToString());

    return _stringBuilder.AppendFormat(_strformatSpecifier, _intValidatedInteger).ToString();
  }

  public static string _FormatForIntegerToString(int _intValidatedInteger, NumericFormatSpecifier._integerFormatSpecifier _formatSpecifier, int _precisionSpecifier, int _stringPrecisionSpecifier)
  {
    string _formatNotLengthInteger = _FormatForIntegerToString(_intValidatedInteger, _formatSpecifier, _precisionSpecifier);

    return _formatNotLengthInteger.PadLeft(_stringPrecisionSpecifier);
  }

  public static string _FormatForDecimalToString(decimal _decimalValidatedDecimal, NumericFormatSpecifier._decimalFormatSpecifier _formatSpecifier, int _precisionSpecifier)
  {
    string _stringFormatDecimal = "";

    StringBuilder _stringBuilder = new StringBuilder();

    if (_precisionSpecifier <= 0)
    {
      switch (_formatSpecifier)
      {
        case NumericFormatSpecifier._decimalFormatSpecifier.Currency:    //C :currency as $1,234.57;
          _stringFormatDecimal = _stringBuilder.AppendFormat("{0:C}", _decimalValidatedDecimal).ToString();
          break;

        case NumericFormatSpecifier._decimalFormatSpecifier.Fixedpoint:
          if (_precisionSpecifier == 0)
          {
            _stringFormatDecimal = _stringBuilder.AppendFormat("{0:F0}", _decimalValidatedDecimal).ToString();
          }
          else
          {
            _stringFormatDecimal = _stringBuilder.AppendFormat("{0:F}", _decimalValidatedDecimal).ToString();
          }
          break;

        case NumericFormatSpecifier._decimalFormatSpecifier.NumberThousand:    //N :number with different separators according to the current Culture (en- US has "," separators) as 1,234.57;
          _stringFormatDecimal = _stringBuilder.AppendFormat("{0:N}", _decimalValidatedDecimal).ToString();
          break;

        case NumericFormatSpecifier._decimalFormatSpecifier.Percentage:    //P :percentage takes the given value and adjusts it to a value that can be represented as a percentage, for example according to the current Culture it can be with the % symbol 123 456,00 % (including spaces) or without it 123 456,00;
          _stringFormatDecimal = _stringBuilder.AppendFormat("{0:P}", _decimalValidatedDecimal).ToString();
          break;
      }
    }
    else
    {
      string _strformatSpecifier = "";

      switch (_formatSpecifier)
      {
        case NumericFormatSpecifier._decimalFormatSpecifier.Currency:    //C :currency as $1,234.57;
          _strformatSpecifier = "{0:C@precisionSpecifier}";
          _strformatSpecifier = _strformatSpecifier.Replace("@precisionSpecifier", _precisionSpecifier.ToString());
          _stringFormatDecimal = _stringBuilder.AppendFormat(_strformatSpecifier, _decimalValidatedDecimal).ToString();
          break;

        case NumericFormatSpecifier._decimalFormatSpecifier.Fixedpoint:
          _strformatSpecifier = "{0:F@precisionSpecifier}";
          _strformatSpecifier = _strformatSpecifier.Replace("@precisionSpecifier", _precisionSpecifier.ToString());
          _stringFormatDecimal = _stringBuilder.AppendFormat(_strformatSpecifier, _decimalValidatedDecimal).ToString();
          break;

        case NumericFormatSpecifier._decimalFormatSpecifier.NumberThousand:    //N :number with different separators according to the current Culture (en- US has "," separators) as 1,234.57;
          _strformatSpecifier = "{0:N@precisionSpecifier}";
          _strformatSpecifier = _strformatSpecifier.Replace("@precisionSpecifier", _precisionSpecifier.ToString());
          _stringFormatDecimal = _stringBuilder.AppendFormat(_strformatSpecifier, _decimalValidatedDecimal).ToString();
          break;

        case NumericFormatSpecifier._decimalFormatSpecifier.Percentage:    //P :percentage takes the given value and adjusts it to a value that can be represented as a percentage, for example according to the current Culture it can be with the % symbol 123 456,00 % (including spaces) or without it 123 456,00;
          _strformatSpecifier = "{0:P@precisionSpecifier}";
          _strformatSpecifier = _strformatSpecifier.Replace("@precisionSpecifier", _precisionSpecifier.ToString());
          _stringFormatDecimal = _stringBuilder.AppendFormat(_strformatSpecifier, _decimalValidatedDecimal).ToString();
          break;
      }
    }
    return _stringFormatDecimal;
  }

  public static string _FormatForDecimalToString(decimal _decimalValidatedDecimal, string _pictureFormatSpecifier)
  {
    StringBuilder _stringBuilder = new StringBuilder();

    string _strformatSpecifier = "{0:@pictureFormatSpecifier}";
    _strformatSpecifier = _strformatSpecifier.Replace("@pictureFormatSpecifier", _pictureFormatSpecifier.ToString());

    return _stringBuilder.AppendFormat(_strformatSpecifier, _decimalValidatedDecimal).ToString();
  }
}
}
