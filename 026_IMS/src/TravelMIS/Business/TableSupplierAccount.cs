/*
 * Builds the DataTable schema for supplier accounts and copies one DataSet row into a row of that
 * schema. Callers create the table, call NewRow, fill the row here and add it themselves.
 */
namespace TravelMIS.Business
{
	public class TableSupplierAccount
	{
		public TableSupplierAccount() {}

		/// <summary>
		/// Every column is typed string, including EntryDate and both IDs.
		/// </summary>
		private static System.Data.DataTable _CreateSupplierAccountDataTable()
		{
			System.Data.DataTable _dataTable = new System.Data.DataTable();
			
			_dataTable.Columns.Add("SupplierAccountID", typeof(string));
			_dataTable.Columns.Add("SupplierAccountChineseName", typeof(string));
			_dataTable.Columns.Add("SupplierAccountEnglishName", typeof(string));
			_dataTable.Columns.Add("SupplierAccountName", typeof(string));
			_dataTable.Columns.Add("EntryDate", typeof(string));
			_dataTable.Columns.Add("EntryUser", typeof(string));
			_dataTable.Columns.Add("TransactSupplierAccountID", typeof(string));
			return _dataTable;
		}
		
		/// <summary>
		/// This fills a row the caller supplies and does not add it to any table, so _dataRow must
		/// come from a table built by _CreateSupplierAccountDataTable.
		/// </summary>
		private static void _RowDataFromSQLDataSetToDataTable(System.Data.DataRow _setDataRow,
		                                                      System.Data.DataRow _dataRow,
		                                                      Utility.Entity.TableSystemConstants _systemConstants)
		{
			// IDs and EntryDate are assigned as raw objects and converted to the string columns.
			// The names and EntryUser have "''" collapsed to "'".
			_dataRow["SupplierAccountID"] = _setDataRow["SupplierAccountID"];
			_dataRow["SupplierAccountChineseName"] = (_setDataRow["SupplierAccountChineseName"].ToString().Replace("''", "'"));
			_dataRow["SupplierAccountEnglishName"] = (_setDataRow["SupplierAccountEnglishName"].ToString().Replace("''", "'"));
			_dataRow["EntryDate"] = _setDataRow["EntryDate"];
			_dataRow["EntryUser"] = (_setDataRow["EntryUser"].ToString().Replace("''", "'"));
			_dataRow["TransactSupplierAccountID"] = _setDataRow["TransactSupplierAccountID"];
		}
		
	}
}
