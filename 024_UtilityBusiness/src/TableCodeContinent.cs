/*
 * Reads all continents for the business layer through the data-layer TableCodeContinent, which
 * returns a DataAccess; both methods copy the rows of the dataset table named by _DataSetName. One
 * returns a three-column string table and passes the error out by ref. The other builds "English /
 * Chinese" display text, binds it to a combo box and returns the error.
 */
using System;
using System.Data;
using Utility.Entity;
using System.Windows.Forms;

namespace Utility.Business
{
    public class TableCodeContinent
    {
        public TableCodeContinent()
        {

        }

        /// <summary>
        /// On failure the table keeps its three columns and no rows, and _errorMessage carries the
        /// data-layer message.
        /// </summary>
        public static DataTable _RetrieveAllCodeContinent(TableSystemConstants _systemConstants, ref String _errorMessage)
        {
            DataTable _temporaryTable = new DataTable();
            _temporaryTable.Columns.Add("CodeContinentID", typeof(string));
            _temporaryTable.Columns.Add("ContinentEnglishName", typeof(string));
            _temporaryTable.Columns.Add("ContinentChineseName", typeof(string));

            DataAccess dataAccess = Utility.Data.TableCodeContinent._RetrieveAllCodeContinent(_systemConstants);
            _errorMessage = dataAccess._ErrorMessage;

            if (dataAccess._ErrorMessage == null)
            {
                DataRow _rows;
                foreach (DataRow _rowsInDataSet in dataAccess._RetrieveDataSet.Tables[dataAccess._DataSetName].Rows)
                {
                    _rows = _temporaryTable.NewRow();
                    _rows["CodeContinentID"] = _rowsInDataSet["CodeContinentID"];
                    _rows["ContinentEnglishName"] = _rowsInDataSet["ContinentEnglishName"];
                    _rows["ContinentChineseName"] = _rowsInDataSet["ContinentChineseName"];

                    _temporaryTable.Rows.Add(_rows);
                }
            }

            return _temporaryTable;
        }
        public static string _RetrieveCodeContinentToComboBox(TableSystemConstants _systemConstants, ComboBox _comboBox)
        {
            // Items are cleared before the query, so a failed query leaves the combo box empty.
            _comboBox.Items.Clear();

            DataTable _temporaryTable = new DataTable();
            _temporaryTable.Columns.Add("CodeContinentID", typeof(string));
            _temporaryTable.Columns.Add("ContinentName", typeof(string));

            DataAccess _dataAccess = Utility.Data.TableCodeContinent._RetrieveAllCodeContinent(_systemConstants);

            if (_dataAccess._ErrorMessage == null)
            {
                DataRow _rows;
                foreach (DataRow _rowsInDataSet in _dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows)
                {
                    _rows = _temporaryTable.NewRow();
                    _rows["CodeContinentID"] = _rowsInDataSet["CodeContinentID"];
                    // E.g. "Asia" and its Chinese name give "Asia / " followed by the Chinese
                    // name.
                    _rows["ContinentName"] = _rowsInDataSet["ContinentEnglishName"]?.ToString() + " / " + 
                        _rowsInDataSet["ContinentChineseName"]?.ToString();
                    _temporaryTable.Rows.Add(_rows);
                }
                DataTableSetWinComboBox._SetComboBoxInWindows(_comboBox, _temporaryTable, "ContinentName", "CodeContinentID");
                // The first continent is selected only when the list is not empty.
                if (_comboBox.Items.Count > 0) _comboBox.SelectedIndex = 0;
            }

            return _dataAccess._ErrorMessage;
        }
    }
}
