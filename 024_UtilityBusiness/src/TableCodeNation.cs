/*
 * Reads nation code rows through the data layer and either copies them into new string-column
 * DataTables, with or without their continent columns, or loads them into a combo box as English /
 * Chinese names. The two table methods hand the data layer's error message back through the ref
 * parameter, while the combo-box method returns it. On error the tables come back with their
 * columns but no rows.
 */
using System.Data;
using System.Windows.Forms;
using System.Management;

using Utility.Entity;

namespace Utility.Business
{
public class TableCodeNation
{
  public TableCodeNation()
  {
  }

  public static DataTable _RetrieveAllCodeNationWithContinent(TableSystemConstants _systemConstants, ref string _errorMessage)
  {
    // The result table gets its fixed columns before the query runs, so a caller receives the same
    // nine columns whether or not the read succeeds.
    DataTable _codeNationWithContinentTable = new DataTable();
    _codeNationWithContinentTable.Columns.Add("CodeContinentID", typeof(string));
    _codeNationWithContinentTable.Columns.Add("ContinentEnglishName", typeof(string));
    _codeNationWithContinentTable.Columns.Add("ContinentChineseName", typeof(string));
    _codeNationWithContinentTable.Columns.Add("CodeNationID", typeof(string));
    _codeNationWithContinentTable.Columns.Add("NationEnglishName", typeof(string));
    _codeNationWithContinentTable.Columns.Add("NationChineseName", typeof(string));
    _codeNationWithContinentTable.Columns.Add("LengthOfPostCode", typeof(string));
    _codeNationWithContinentTable.Columns.Add("PostCodePartILength", typeof(string));
    _codeNationWithContinentTable.Columns.Add("PostCodePartIILength", typeof(string));

    DataAccess _dataAccess = Utility.Data.TableCodeNation._RetrieveAllCodeNationWithContinent(_systemConstants);

    _errorMessage = _dataAccess._ErrorMessage;
    if (_dataAccess._ErrorMessage == null)
    {
      // Each source row is copied column by column by name, so the data layer's result must
      // contain all nine of these columns or the DataRow indexer throws.
      foreach (DataRow _drowSet in _dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows)
      {
        DataRow _drowBuffer = _codeNationWithContinentTable.NewRow();

        _drowBuffer["CodeContinentID"] = _drowSet["CodeContinentID"];
        _drowBuffer["ContinentEnglishName"] = _drowSet["ContinentEnglishName"];
        _drowBuffer["ContinentChineseName"] = _drowSet["ContinentChineseName"];
        _drowBuffer["CodeNationID"] = _drowSet["CodeNationID"];
        _drowBuffer["NationEnglishName"] = _drowSet["NationEnglishName"];
        _drowBuffer["NationChineseName"] = _drowSet["NationChineseName"];
        _drowBuffer["LengthOfPostCode"] = _drowSet["LengthOfPostCode"];
        _drowBuffer["PostCodePartILength"] = _drowSet["PostCodePartILength"];
        _drowBuffer["PostCodePartIILength"] = _drowSet["PostCodePartIILength"];
        _codeNationWithContinentTable.Rows.Add(_drowBuffer);
      }
    }
    return _codeNationWithContinentTable;
  }

  /// <summary>
  /// Same copy as the method above, but with the six nation columns only and no continent data.
  /// </summary>
  public static DataTable _RetrieveAllOnlyCodeNation(TableSystemConstants _systemConstants, ref string _errorMessage)
  {
    DataTable _onlyCodeNationTable = new DataTable();
    _onlyCodeNationTable.Columns.Add("CodeNationID", typeof(string));
    _onlyCodeNationTable.Columns.Add("NationEnglishName", typeof(string));
    _onlyCodeNationTable.Columns.Add("NationChineseName", typeof(string));
    _onlyCodeNationTable.Columns.Add("LengthOfPostCode", typeof(string));
    _onlyCodeNationTable.Columns.Add("PostCodePartILength", typeof(string));
    _onlyCodeNationTable.Columns.Add("PostCodePartIILength", typeof(string));

    DataAccess _dataAccess = Utility.Data.TableCodeNation._RetrieveAllOnlyCodeNation(_systemConstants);

    _errorMessage = _dataAccess._ErrorMessage;
    if (_dataAccess._ErrorMessage == null)
    {
      foreach (DataRow _drowSet in _dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows)
      {
        DataRow _drowBuffer = _onlyCodeNationTable.NewRow();

        _drowBuffer["CodeNationID"] = _drowSet["CodeNationID"];
        _drowBuffer["NationEnglishName"] = _drowSet["NationEnglishName"];
        _drowBuffer["NationChineseName"] = _drowSet["NationChineseName"];
        _drowBuffer["LengthOfPostCode"] = _drowSet["LengthOfPostCode"];
        _drowBuffer["PostCodePartILength"] = _drowSet["PostCodePartILength"];
        _drowBuffer["PostCodePartIILength"] = _drowSet["PostCodePartIILength"];
        _onlyCodeNationTable.Rows.Add(_drowBuffer);
      }
    }
    return _onlyCodeNationTable;
  }

  public static string _RetrieveCodeNationToComboBox(TableSystemConstants _systemConstants, ComboBox _comboBox)
  {
    // The combo box is cleared before the read, so after a failed read it stays empty and the
    // error message is the only result.
    _comboBox.Items.Clear();

    DataTable _codeNationTable = new DataTable();
    _codeNationTable.Columns.Add("CodeNationID", typeof(string));
    _codeNationTable.Columns.Add("NationName", typeof(string));

    DataAccess _dataAccess = Utility.Data.TableCodeNation._RetrieveAllOnlyCodeNation(_systemConstants);

    if (_dataAccess._ErrorMessage == null)
    {
      foreach (DataRow _dSetRow in _dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows)
      {
        DataRow _bufRow = _codeNationTable.NewRow();
        _bufRow["CodeNationID"] = _dSetRow["CodeNationID"];
        // The display text joins both names as English name, space, slash, space, Chinese name.
        _bufRow["NationName"] = _dSetRow["NationEnglishName"].ToString() + " / " + _dSetRow["NationChineseName"].ToString();
        _codeNationTable.Rows.Add(_bufRow);
      }
      // The table is handed over with NationName as the first column name and CodeNationID as the
      // second. Once items exist, the first one is selected so a filled box starts with a
      // selection.
      DataTableSetWinComboBox._SetComboBoxInWindows(_comboBox, _codeNationTable, "NationName", "CodeNationID");
      if (_comboBox.Items.Count > 0)
        _comboBox.SelectedIndex = 0;
    }
    // Null here means the read succeeded.
    return _dataAccess._ErrorMessage;
  }
}
}
