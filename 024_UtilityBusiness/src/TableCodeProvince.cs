/*
 * Reads province code rows, joined with their nation's post-code layout and tax data, through the
 * data layer into DataTables, or loads province names into a combo box. The full-list and by-ID
 * methods share one schema from _CreateFormDataBaseTable and one row copier,
 * _MoveFieldToBufferTable. They return the data layer's error message through a ref parameter,
 * while the combo-box method returns it directly.
 */
using System.Data;
using System.Windows.Forms;
using System.Management;

using Utility.Entity;

namespace Utility.Business
{
public class TableCodeProvince
{
  public TableCodeProvince()
  {
  }

  public static DataTable _RetrieveAllCodeProvinceWithNation(TableSystemConstants _systemConstants, ref string _errorMessage)
  {
    // The schema is created before the query, so on error the caller still gets the thirteen
    // columns with no rows.
    DataTable _codeProvinceWithNationTable = _CreateFormDataBaseTable();

    DataAccess _dataAccess = Utility.Data.TableCodeProvince._RetrieveAllCodeProvinceWithNation(_systemConstants);

    _errorMessage = _dataAccess._ErrorMessage;
    if (_dataAccess._ErrorMessage == null)
    {
      foreach (DataRow _drowSet in _dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows)
      {
        _MoveFieldToBufferTable(_codeProvinceWithNationTable, _drowSet);
      }
    }
    return _codeProvinceWithNationTable;
  }

  /// <summary>
  /// All thirteen columns are strings, which lets the tax rates hold text with a percent sign.
  /// </summary>
  static DataTable _CreateFormDataBaseTable()
  {
    DataTable _codeProvinceWithNationTable = new DataTable();
    _codeProvinceWithNationTable.Columns.Add("CodeNationID", typeof(string));
    _codeProvinceWithNationTable.Columns.Add("NationEnglishName", typeof(string));
    _codeProvinceWithNationTable.Columns.Add("NationChineseName", typeof(string));
    _codeProvinceWithNationTable.Columns.Add("LengthOfPostCode", typeof(string));
    _codeProvinceWithNationTable.Columns.Add("PostCodePartILength", typeof(string));
    _codeProvinceWithNationTable.Columns.Add("PostCodePartIILength", typeof(string));
    _codeProvinceWithNationTable.Columns.Add("CodeProvinceID", typeof(string));
    _codeProvinceWithNationTable.Columns.Add("ProvinceEnglishName", typeof(string));
    _codeProvinceWithNationTable.Columns.Add("ProvinceChineseName", typeof(string));
    _codeProvinceWithNationTable.Columns.Add("DeductibleTaxName", typeof(string));
    _codeProvinceWithNationTable.Columns.Add("DeductibleTaxRate", typeof(string));
    _codeProvinceWithNationTable.Columns.Add("NonDeductibleTaxName", typeof(string));
    _codeProvinceWithNationTable.Columns.Add("NonDeductibleTaxRate", typeof(string));
    return _codeProvinceWithNationTable;
  }

  /// <summary>
  /// Adds one new row to the given table, copying each column from the source row by name; the
  /// source must carry all thirteen names or the indexer throws.
  /// </summary>
  static void _MoveFieldToBufferTable(DataTable _dataTable, DataRow _setDataRow)
  {
    DataRow _dataBufferRow = _dataTable.NewRow();

    _dataBufferRow["CodeProvinceID"] = _setDataRow["CodeProvinceID"];
    _dataBufferRow["ProvinceEnglishName"] = _setDataRow["ProvinceEnglishName"];
    _dataBufferRow["ProvinceChineseName"] = _setDataRow["ProvinceChineseName"];
    _dataBufferRow["CodeNationID"] = _setDataRow["CodeNationID"];
    _dataBufferRow["NationEnglishName"] = _setDataRow["NationEnglishName"];
    _dataBufferRow["NationChineseName"] = _setDataRow["NationChineseName"];
    _dataBufferRow["LengthOfPostCode"] = _setDataRow["LengthOfPostCode"];
    _dataBufferRow["PostCodePartILength"] = _setDataRow["PostCodePartILength"];
    _dataBufferRow["PostCodePartIILength"] = _setDataRow["PostCodePartIILength"];
    _dataBufferRow["DeductibleTaxName"] = _setDataRow["DeductibleTaxName"];
    // Rates are stored as text plus %, so 5 becomes 5%. A DBNull rate converts to the empty string
    // and so becomes % alone.
    _dataBufferRow["DeductibleTaxRate"] = _setDataRow["DeductibleTaxRate"].ToString() + "%";
    _dataBufferRow["NonDeductibleTaxName"] = _setDataRow["NonDeductibleTaxName"];
    _dataBufferRow["NonDeductibleTaxRate"] = _setDataRow["NonDeductibleTaxRate"].ToString() + "%";
    _dataTable.Rows.Add(_dataBufferRow);
  }

  /// <summary>
  /// Uses the same schema and copier as the full list; if the data layer reports no error but finds
  /// no row, the table comes back empty.
  /// </summary>
  public static DataTable _RetrieveCodeProvinceByID(TableSystemConstants _systemConstants, string _codeProvinceID, ref string _errorMessage)
  {
    DataTable _codeProvinceWithNationTable = _CreateFormDataBaseTable();

    DataAccess _dataAccess = Utility.Data.TableCodeProvince._RetrieveCodeProvinceByID(_systemConstants, _codeProvinceID);

    _errorMessage = _dataAccess._ErrorMessage;
    if (_dataAccess._ErrorMessage == null)
    {
      foreach (DataRow _drowSet in _dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows)
      {
        _MoveFieldToBufferTable(_codeProvinceWithNationTable, _drowSet);
      }
    }
    return _codeProvinceWithNationTable;
  }

  public static string _RetrieveCodeProvinceToComboBox(TableSystemConstants _systemConstants, ComboBox _comboBox)
  {
    // Clearing first means a failed read leaves the combo box empty.
    _comboBox.Items.Clear();

    DataTable _codeProvinceTable = new DataTable();
    _codeProvinceTable.Columns.Add("CodeProvinceID", typeof(string));
    _codeProvinceTable.Columns.Add("ProvinceName", typeof(string));

    // Only the province list is read here; each item shows English name / Chinese name, and
    // CodeProvinceID is passed along as the second column.
    DataAccess _dataAccess = Utility.Data.TableCodeProvince._RetrieveAllOnlyCodeProvince(_systemConstants);

    if (_dataAccess._ErrorMessage == null)
    {
      foreach (DataRow _dSetRow in _dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows)
      {
        DataRow _bufRow = _codeProvinceTable.NewRow();
        _bufRow["CodeProvinceID"] = _dSetRow["CodeProvinceID"];
        _bufRow["ProvinceName"] = _dSetRow["ProvinceEnglishName"].ToString() + " / " + _dSetRow["ProvinceChineseName"].ToString();
        _codeProvinceTable.Rows.Add(_bufRow);
      }
      DataTableSetWinComboBox._SetComboBoxInWindows(_comboBox, _codeProvinceTable, "ProvinceName", "CodeProvinceID");
      // Selecting index 0 only when items exist avoids setting an index on an empty box, which
      // would throw.
      if (_comboBox.Items.Count > 0)
        _comboBox.SelectedIndex = 0;
    }
    return _dataAccess._ErrorMessage;
  }
}
}
