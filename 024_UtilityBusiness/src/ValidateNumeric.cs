using System;
using System.Data;

namespace Utility.Business
{
    /// <summary>
    /// Checks that a text box holds a whole number inside a range. A null return means the value
    /// passed; otherwise the message to show, taken from the form's message texts when they hold
    /// one under the same field name.
    /// </summary>
    public class ValidateNumeric
    {
        public static string _ValidateInteger(string _textInteger, int _minimumOfRange, int _maximumOfRange, DataTable _textDataTable)
        {
            int _numberInteger;
            if (!int.TryParse(_textInteger.Trim(), out _numberInteger))
            {
                return _GetMessageText(_textDataTable, "ValidateIntegerNotNumeric", "Please input a whole number.");
            }
            if (_numberInteger < _minimumOfRange || _numberInteger > _maximumOfRange)
            {
                return String.Format(_GetMessageText(_textDataTable, "ValidateIntegerOutOfRange", "Please input a number from {0} to {1}."), _minimumOfRange, _maximumOfRange);
            }
            return null;
        }

        /// <summary>
        /// The lower bound only: with _noMaximum false the value must equal the minimum.
        /// </summary>
        public static string _ValidateInteger(string _textInteger, int _minimumOfRange, bool _noMaximum, DataTable _textDataTable)
        {
            return _ValidateInteger(_textInteger, _minimumOfRange, _noMaximum ? int.MaxValue : _minimumOfRange, _textDataTable);
        }

        private static string _GetMessageText(DataTable _textDataTable, string _fieldName, string _defaultText)
        {
            if (_textDataTable != null && _textDataTable.Columns.Contains("FieldName") && _textDataTable.Columns.Contains("Text"))
            {
                foreach (DataRow _dataRow in _textDataTable.Rows)
                {
                    if (_dataRow["FieldName"].ToString() == _fieldName) return _dataRow["Text"].ToString();
                }
            }
            return _defaultText;
        }
    }
}
