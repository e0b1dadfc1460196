/*
 * Turns stored form message rows for one class into a table of display text with font name, size
 * and style strings, and maps a style string to a FontStyle. _RetrieveFormMessageTextByClass
 * queries Utility.Data.TableFormMessageText, takes each row's language text or falls back to
 * English, and splits the matching font spec. On a query error it shows a popup and returns the
 * table with its columns but no rows.
 */
using System;
using System.Linq;

using System.Data;

using Utility.Entity;
using System.Drawing;
namespace Utility.Business
{
    public class TableFormMessageText
    {
        // for retrieve table from SQL dataBase
        public TableFormMessageText() { }

        public static DataTable _RetrieveFormMessageTextByClass(TableSystemConstants _systemConstants, string _className, string _programText)
        {
            DataTable _RetrieveDataTable = new DataTable();
            _RetrieveDataTable.Columns.Add("ClassName", typeof(String));
            _RetrieveDataTable.Columns.Add("FieldName", typeof(String));
            _RetrieveDataTable.Columns.Add("IsToolTip", typeof(Boolean));
            _RetrieveDataTable.Columns.Add("Text", typeof(String));
            _RetrieveDataTable.Columns.Add("FontName", typeof(String));
            _RetrieveDataTable.Columns.Add("FontSize", typeof(String));
            _RetrieveDataTable.Columns.Add("FontStyle", typeof(String));

            DataRow _dataRow;

            // A null _ErrorMessage counts as success; rows come from the table named by
            // _DataSetName.
            DataAccess _DataAccess = Utility.Data.TableFormMessageText._RetrieveFormMessageByClassName(_systemConstants, _className);
            if (_DataAccess._ErrorMessage == null)
            {
                char[] charSeparators = new char[] { ',' };
                string _langaugeText;

                int _index = 0;
                foreach (DataRow _dataRowC in _DataAccess._RetrieveDataSet.Tables[_DataAccess._DataSetName].Rows)
                {
                    _dataRow = _RetrieveDataTable.NewRow();
                    _dataRow["ClassName"] = _dataRowC["ClassName"].ToString();
                    _dataRow["FieldName"] = _dataRowC["FieldName"].ToString();
                    // The IsTooltip text must parse as a boolean ("True" or "False", any case), or
                    // Convert.ToBoolean throws FormatException.
                    _dataRow["IsToolTip"] = Convert.ToBoolean(_dataRowC["IsTooltip"].ToString());

                    // Blank LanguageText falls back to EnglishText, and the font spec comes from
                    // the same language as the text. Doubled single quotes collapse, so "Don''t"
                    // becomes "Don't".
                    if (_dataRowC["LanguageText"].ToString().Trim().Length == 0)
                    {
                        _dataRow["Text"] = _dataRowC["EnglishText"].ToString().Trim().Replace("''", "'");
                        _langaugeText = _dataRowC["EnglishFont"].ToString();
                    }
                    else
                    {
                        _dataRow["Text"] = _dataRowC["LanguageText"].ToString().Trim().Replace("''", "'");
                        _langaugeText = _dataRowC["LanguageFont"].ToString();
                    }
                    
                    _index = 0;
                    // The spec is "name,size,style", with blanks given defaults: "Arial,,Italic"
                    // gives Arial, 9F, Italic. Parts after the third are ignored, and missing
                    // parts leave their columns DBNull, so "Arial" sets only FontName. Non-blank
                    // parts stay untrimmed, so "Arial, 10" stores " 10".
                    foreach (string _str in _langaugeText.Split(charSeparators))
                    {
                        switch (_index)
                        {
                            case 0:
                                if (_str.Trim().Length == 0)
                                {
                                    // The default name includes literal double quotes.
                                    _dataRow["FontName"] = "\"Times New Roman\"";
                                }
                                else
                                {
                                    _dataRow["FontName"] = _str;
                                }
                                break;
                            case 1:
                                if (_str.Trim().Length == 0)
                                {
                                    _dataRow["FontSize"] = "9F";
                                }
                                else
                                {
                                    _dataRow["FontSize"] = _str;
                                }
                                break;
                            case 2:
                                if (_str.Trim().Length == 0)
                                {
                                    _dataRow["FontStyle"] = "Bold";
                                }
                                else
                                {
                                    _dataRow["FontStyle"] = _str;
                                }
                                break;
                        }
                        _index++;
                    }
                    _RetrieveDataTable.Rows.Add(_dataRow);
                }
            }
            else
            {
                PopupMessageBox._PopUpSQLErrorMessageByImmersionType(_systemConstants._ImmersionType, _programText, _DataAccess._ErrorMessage);
            }
            return _RetrieveDataTable;
        }
        /// <summary>
        /// Trims and lowercases the text, then maps single style names only, with Strikeout matched
        /// by the spelling "srikeout". Anything else, including empty text, gives Regular, and null
        /// throws NullReferenceException.
        /// </summary>
        public static FontStyle _GetFontStyle(string _fontStyleText)
        {
            FontStyle _fontStyle = FontStyle.Regular;
            switch (_fontStyleText.Trim().ToLower())
            {
                case "bold":
                    _fontStyle = FontStyle.Bold;
                    break;
                case "italic":
                    _fontStyle = FontStyle.Italic;
                    break;
                case "regular":
                    _fontStyle = FontStyle.Regular;
                    break;
                case "srikeout":
                    _fontStyle = FontStyle.Strikeout;
                    break;
                case "underline":
                    _fontStyle = FontStyle.Underline;
                    break;
            }
            return _fontStyle;
        }
    }
}
