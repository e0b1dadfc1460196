/*
 * Builds and maintains an in-memory DataTable that accumulates TableReportWorkingSet records by
 * key. _InitializeReportWorkingSetTable creates an empty table with 208 generic columns: 52 each
 * of Int32, Decimal, DateTime and string, each named by a type prefix plus a suffix running A to Z
 * and then ZA to ZZ. Callers then feed records one at a time to
 * _RetrieveFromDataTableInsertOrUpdate, which looks for a row whose String_A equals the record's
 * _String_A. On a match, _UpdateDataRow adds the record's integers and decimals onto that row and
 * overwrites its dates and strings; otherwise, _InsertToDataRow appends a new row. The table
 * passed in is the only shared state, and it must come from the initializer, or carry the same
 * column names, before either write method runs.
 */
using System;
using System.Data;
using Utility.Entity;

namespace Utility.Business
{
    /// <summary>
    /// Holds no fields or instance state. Every member is static and works only on the DataTable or
    /// DataRow passed to it, so two callers share data only when they pass the same table. Nothing
    /// here coordinates concurrent calls, and DataTable does not synchronize writes, so callers
    /// that share one table across threads must serialize their calls themselves.
    /// </summary>
    public class ReportWorkingSet
    {
        /// <summary>
        /// Inisiasi Struncture Report Table untuk di gunakan sebagai Working Set, Pada Saat Upload
        /// Dan Setelah di eksekusi, langsung di delete
        /// </summary>
        public static DataTable _InitializeReportWorkingSetTable(string _reportTableName)
        {
            // The table name comes straight from the caller and is only stored on the new
            // DataTable. Nothing in this class checks it or reads it back, and every column below
            // is added to this one freshly created instance.
            DataTable _table = new DataTable(_reportTableName);

            // The integer block is the first of four blocks of 52 columns each. The methods below
            // address every cell by name, never by position, so reordering columns would not
            // affect them. Renaming any column would make the name lookup in _InsertToDataRow and
            // _UpdateDataRow throw an ArgumentException, because DataRow rejects unknown column
            // names.
            _table.Columns.Add("Integer_A", typeof(Int32));
            _table.Columns.Add("Integer_B", typeof(Int32));
            _table.Columns.Add("Integer_C", typeof(Int32));
            _table.Columns.Add("Integer_D", typeof(Int32));
            _table.Columns.Add("Integer_E", typeof(Int32));
            _table.Columns.Add("Integer_F", typeof(Int32));
            _table.Columns.Add("Integer_G", typeof(Int32));
            _table.Columns.Add("Integer_H", typeof(Int32));
            _table.Columns.Add("Integer_I", typeof(Int32));
            _table.Columns.Add("Integer_J", typeof(Int32));
            _table.Columns.Add("Integer_K", typeof(Int32));
            _table.Columns.Add("Integer_L", typeof(Int32));
            _table.Columns.Add("Integer_M", typeof(Int32));
            _table.Columns.Add("Integer_N", typeof(Int32));
            _table.Columns.Add("Integer_O", typeof(Int32));
            _table.Columns.Add("Integer_P", typeof(Int32));
            _table.Columns.Add("Integer_Q", typeof(Int32));
            _table.Columns.Add("Integer_R", typeof(Int32));
            _table.Columns.Add("Integer_S", typeof(Int32));
            _table.Columns.Add("Integer_T", typeof(Int32));
            _table.Columns.Add("Integer_U", typeof(Int32));
            _table.Columns.Add("Integer_V", typeof(Int32));
            _table.Columns.Add("Integer_W", typeof(Int32));
            _table.Columns.Add("Integer_X", typeof(Int32));
            _table.Columns.Add("Integer_Y", typeof(Int32));
            _table.Columns.Add("Integer_Z", typeof(Int32));
            // After Integer_Z the suffix continues as ZA through ZZ rather than as AA, giving 26
            // plus 26 columns. The same suffix sequence is repeated in every block, so a suffix
            // such as ZC appears exactly once in each of the four types.
            _table.Columns.Add("Integer_ZA", typeof(Int32));
            _table.Columns.Add("Integer_ZB", typeof(Int32));
            _table.Columns.Add("Integer_ZC", typeof(Int32));
            _table.Columns.Add("Integer_ZD", typeof(Int32));
            _table.Columns.Add("Integer_ZE", typeof(Int32));
            _table.Columns.Add("Integer_ZF", typeof(Int32));
            _table.Columns.Add("Integer_ZG", typeof(Int32));
            _table.Columns.Add("Integer_ZH", typeof(Int32));
            _table.Columns.Add("Integer_ZI", typeof(Int32));
            _table.Columns.Add("Integer_ZJ", typeof(Int32));
            _table.Columns.Add("Integer_ZK", typeof(Int32));
            _table.Columns.Add("Integer_ZL", typeof(Int32));
            _table.Columns.Add("Integer_ZM", typeof(Int32));
            _table.Columns.Add("Integer_ZN", typeof(Int32));
            _table.Columns.Add("Integer_ZO", typeof(Int32));
            _table.Columns.Add("Integer_ZP", typeof(Int32));
            _table.Columns.Add("Integer_ZQ", typeof(Int32));
            _table.Columns.Add("Integer_ZR", typeof(Int32));
            _table.Columns.Add("Integer_ZS", typeof(Int32));
            _table.Columns.Add("Integer_ZT", typeof(Int32));
            _table.Columns.Add("Integer_ZU", typeof(Int32));
            _table.Columns.Add("Integer_ZV", typeof(Int32));
            _table.Columns.Add("Integer_ZW", typeof(Int32));
            _table.Columns.Add("Integer_ZX", typeof(Int32));
            _table.Columns.Add("Integer_ZY", typeof(Int32));
            // Integer_ZZ closes the integer block at 52 columns, which occupy zero-based indexes 0
            // to 51. _UpdateDataRow treats these Int32 columns as running totals, so every value
            // stored in them must survive a ToString and Convert.ToInt32 round trip, which any
            // Int32 does under one culture.
            _table.Columns.Add("Integer_ZZ", typeof(Int32));

            // Decimal columns use System.Decimal, which keeps base-10 digits exactly. Summing 0.10
            // and 0.20 in _UpdateDataRow therefore gives exactly 0.30 rather than a binary
            // floating-point approximation. Like the integer block, these 52 columns are
            // accumulated, not replaced, when a record with an existing key arrives.
            _table.Columns.Add("Decimal_A", typeof(Decimal));
            _table.Columns.Add("Decimal_B", typeof(Decimal));
            _table.Columns.Add("Decimal_C", typeof(Decimal));
            _table.Columns.Add("Decimal_D", typeof(Decimal));
            _table.Columns.Add("Decimal_E", typeof(Decimal));
            _table.Columns.Add("Decimal_F", typeof(Decimal));
            _table.Columns.Add("Decimal_G", typeof(Decimal));
            _table.Columns.Add("Decimal_H", typeof(Decimal));
            _table.Columns.Add("Decimal_I", typeof(Decimal));
            _table.Columns.Add("Decimal_J", typeof(Decimal));
            _table.Columns.Add("Decimal_K", typeof(Decimal));
            _table.Columns.Add("Decimal_L", typeof(Decimal));
            _table.Columns.Add("Decimal_M", typeof(Decimal));
            _table.Columns.Add("Decimal_N", typeof(Decimal));
            _table.Columns.Add("Decimal_O", typeof(Decimal));
            _table.Columns.Add("Decimal_P", typeof(Decimal));
            _table.Columns.Add("Decimal_Q", typeof(Decimal));
            _table.Columns.Add("Decimal_R", typeof(Decimal));
            _table.Columns.Add("Decimal_S", typeof(Decimal));
            _table.Columns.Add("Decimal_T", typeof(Decimal));
            _table.Columns.Add("Decimal_U", typeof(Decimal));
            _table.Columns.Add("Decimal_V", typeof(Decimal));
            _table.Columns.Add("Decimal_W", typeof(Decimal));
            _table.Columns.Add("Decimal_X", typeof(Decimal));
            _table.Columns.Add("Decimal_Y", typeof(Decimal));
            _table.Columns.Add("Decimal_Z", typeof(Decimal));
            // Decimal_ZA starts the second half of the decimal block and follows the same A to Z,
            // then ZA to ZZ, pattern as the integers. The decimals occupy zero-based indexes 52 to
            // 103, so Decimal_ZZ is the 104th column of the table.
            _table.Columns.Add("Decimal_ZA", typeof(Decimal));
            _table.Columns.Add("Decimal_ZB", typeof(Decimal));
            _table.Columns.Add("Decimal_ZC", typeof(Decimal));
            _table.Columns.Add("Decimal_ZD", typeof(Decimal));
            _table.Columns.Add("Decimal_ZE", typeof(Decimal));
            _table.Columns.Add("Decimal_ZF", typeof(Decimal));
            _table.Columns.Add("Decimal_ZG", typeof(Decimal));
            _table.Columns.Add("Decimal_ZH", typeof(Decimal));
            _table.Columns.Add("Decimal_ZI", typeof(Decimal));
            _table.Columns.Add("Decimal_ZJ", typeof(Decimal));
            _table.Columns.Add("Decimal_ZK", typeof(Decimal));
            _table.Columns.Add("Decimal_ZL", typeof(Decimal));
            _table.Columns.Add("Decimal_ZM", typeof(Decimal));
            _table.Columns.Add("Decimal_ZN", typeof(Decimal));
            _table.Columns.Add("Decimal_ZO", typeof(Decimal));
            _table.Columns.Add("Decimal_ZP", typeof(Decimal));
            _table.Columns.Add("Decimal_ZQ", typeof(Decimal));
            _table.Columns.Add("Decimal_ZR", typeof(Decimal));
            _table.Columns.Add("Decimal_ZS", typeof(Decimal));
            _table.Columns.Add("Decimal_ZT", typeof(Decimal));
            _table.Columns.Add("Decimal_ZU", typeof(Decimal));
            _table.Columns.Add("Decimal_ZV", typeof(Decimal));
            _table.Columns.Add("Decimal_ZW", typeof(Decimal));
            _table.Columns.Add("Decimal_ZX", typeof(Decimal));
            _table.Columns.Add("Decimal_ZY", typeof(Decimal));
            _table.Columns.Add("Decimal_ZZ", typeof(Decimal));

            // The 52 DateTime columns are never summed anywhere in this class. _UpdateDataRow
            // replaces each one with the incoming record's value, so a row's dates always reflect
            // the most recent record merged into it under the same key. This block starts at
            // zero-based column index 104.
            _table.Columns.Add("Date_A", typeof(DateTime));
            // The date columns keep their default settings, and nothing in this class converts
            // between local time and UTC. A DateTime is stored and later replaced exactly as the
            // record supplies it.
            _table.Columns.Add("Date_B", typeof(DateTime));
            _table.Columns.Add("Date_C", typeof(DateTime));
            _table.Columns.Add("Date_D", typeof(DateTime));
            _table.Columns.Add("Date_E", typeof(DateTime));
            _table.Columns.Add("Date_F", typeof(DateTime));
            _table.Columns.Add("Date_G", typeof(DateTime));
            _table.Columns.Add("Date_H", typeof(DateTime));
            _table.Columns.Add("Date_I", typeof(DateTime));
            _table.Columns.Add("Date_J", typeof(DateTime));
            _table.Columns.Add("Date_K", typeof(DateTime));
            _table.Columns.Add("Date_L", typeof(DateTime));
            _table.Columns.Add("Date_M", typeof(DateTime));
            _table.Columns.Add("Date_N", typeof(DateTime));
            _table.Columns.Add("Date_O", typeof(DateTime));
            _table.Columns.Add("Date_P", typeof(DateTime));
            _table.Columns.Add("Date_Q", typeof(DateTime));
            _table.Columns.Add("Date_R", typeof(DateTime));
            _table.Columns.Add("Date_S", typeof(DateTime));
            _table.Columns.Add("Date_T", typeof(DateTime));
            _table.Columns.Add("Date_U", typeof(DateTime));
            _table.Columns.Add("Date_V", typeof(DateTime));
            _table.Columns.Add("Date_W", typeof(DateTime));
            _table.Columns.Add("Date_X", typeof(DateTime));
            _table.Columns.Add("Date_Y", typeof(DateTime));
            _table.Columns.Add("Date_Z", typeof(DateTime));
            // Date_ZA to Date_ZZ complete the date block, which ends at zero-based column index
            // 155.
            _table.Columns.Add("Date_ZA", typeof(DateTime));
            _table.Columns.Add("Date_ZB", typeof(DateTime));
            _table.Columns.Add("Date_ZC", typeof(DateTime));
            _table.Columns.Add("Date_ZD", typeof(DateTime));
            _table.Columns.Add("Date_ZE", typeof(DateTime));
            _table.Columns.Add("Date_ZF", typeof(DateTime));
            _table.Columns.Add("Date_ZG", typeof(DateTime));
            _table.Columns.Add("Date_ZH", typeof(DateTime));
            _table.Columns.Add("Date_ZI", typeof(DateTime));
            _table.Columns.Add("Date_ZJ", typeof(DateTime));
            _table.Columns.Add("Date_ZK", typeof(DateTime));
            _table.Columns.Add("Date_ZL", typeof(DateTime));
            _table.Columns.Add("Date_ZM", typeof(DateTime));
            _table.Columns.Add("Date_ZN", typeof(DateTime));
            _table.Columns.Add("Date_ZO", typeof(DateTime));
            _table.Columns.Add("Date_ZP", typeof(DateTime));
            _table.Columns.Add("Date_ZQ", typeof(DateTime));
            _table.Columns.Add("Date_ZR", typeof(DateTime));
            _table.Columns.Add("Date_ZS", typeof(DateTime));
            _table.Columns.Add("Date_ZT", typeof(DateTime));
            _table.Columns.Add("Date_ZU", typeof(DateTime));
            _table.Columns.Add("Date_ZV", typeof(DateTime));
            _table.Columns.Add("Date_ZW", typeof(DateTime));
            _table.Columns.Add("Date_ZX", typeof(DateTime));
            _table.Columns.Add("Date_ZY", typeof(DateTime));
            _table.Columns.Add("Date_ZZ", typeof(DateTime));

            // The string block comes last. Its first column, String_A, doubles as the lookup key:
            // _RetrieveFromDataTableInsertOrUpdate compares it with the incoming record's
            // _String_A to choose between update and insert. No unique constraint or primary key
            // is declared on it, so the table itself does not stop two rows from sharing a key.
            // Keys stay distinct only when every row enters through that method.
            _table.Columns.Add("String_A", typeof(string));
            // No MaxLength is set on the string columns, so the table accepts text of any length.
            // The remaining string columns carry no role in matching.
            _table.Columns.Add("String_B", typeof(string));
            _table.Columns.Add("String_C", typeof(string));
            _table.Columns.Add("String_D", typeof(string));
            _table.Columns.Add("String_E", typeof(string));
            _table.Columns.Add("String_F", typeof(string));
            _table.Columns.Add("String_G", typeof(string));
            _table.Columns.Add("String_H", typeof(string));
            _table.Columns.Add("String_I", typeof(string));
            _table.Columns.Add("String_J", typeof(string));
            _table.Columns.Add("String_K", typeof(string));
            _table.Columns.Add("String_L", typeof(string));
            _table.Columns.Add("String_M", typeof(string));
            _table.Columns.Add("String_N", typeof(string));
            _table.Columns.Add("String_O", typeof(string));
            _table.Columns.Add("String_P", typeof(string));
            _table.Columns.Add("String_Q", typeof(string));
            _table.Columns.Add("String_R", typeof(string));
            _table.Columns.Add("String_S", typeof(string));
            _table.Columns.Add("String_T", typeof(string));
            _table.Columns.Add("String_U", typeof(string));
            _table.Columns.Add("String_V", typeof(string));
            _table.Columns.Add("String_W", typeof(string));
            _table.Columns.Add("String_X", typeof(string));
            _table.Columns.Add("String_Y", typeof(string));
            _table.Columns.Add("String_Z", typeof(string));
            // String_ZA through String_ZZ follow and end the schema at zero-based index 207. Like
            // the other string columns, they are overwritten on update, never concatenated.
            _table.Columns.Add("String_ZA", typeof(string));
            _table.Columns.Add("String_ZB", typeof(string));
            _table.Columns.Add("String_ZC", typeof(string));
            _table.Columns.Add("String_ZD", typeof(string));
            _table.Columns.Add("String_ZE", typeof(string));
            _table.Columns.Add("String_ZF", typeof(string));
            _table.Columns.Add("String_ZG", typeof(string));
            _table.Columns.Add("String_ZH", typeof(string));
            _table.Columns.Add("String_ZI", typeof(string));
            _table.Columns.Add("String_ZJ", typeof(string));
            _table.Columns.Add("String_ZK", typeof(string));
            _table.Columns.Add("String_ZL", typeof(string));
            _table.Columns.Add("String_ZM", typeof(string));
            _table.Columns.Add("String_ZN", typeof(string));
            _table.Columns.Add("String_ZO", typeof(string));
            _table.Columns.Add("String_ZP", typeof(string));
            _table.Columns.Add("String_ZQ", typeof(string));
            _table.Columns.Add("String_ZR", typeof(string));
            _table.Columns.Add("String_ZS", typeof(string));
            _table.Columns.Add("String_ZT", typeof(string));
            _table.Columns.Add("String_ZU", typeof(string));
            _table.Columns.Add("String_ZV", typeof(string));
            _table.Columns.Add("String_ZW", typeof(string));
            _table.Columns.Add("String_ZX", typeof(string));
            _table.Columns.Add("String_ZY", typeof(string));
            _table.Columns.Add("String_ZZ", typeof(string));

            // The table is returned with its full schema but no rows. Columns allow DBNull by
            // default and have no default values, so a row is complete only once every field is
            // assigned, as _InsertToDataRow does. Each call builds a brand-new table, so callers
            // that want records merged together must keep reusing the same returned instance.
            return _table;

        }

        /// <summary>
        /// Method untuk melakukan pengisian Data Table, yaitu struktur dan standard named dari Table Report
        /// </summary>
        public static void _InsertToDataRow(DataTable _reportDataTable, TableReportWorkingSet _elTableReportWorkingSet)
        {
            // NewRow builds a detached row that already carries the table's 208-column schema,
            // with every cell at DBNull. The row is not part of _reportDataTable until Rows.Add at
            // the end. If any assignment below throws, for example because a column name is
            // missing or a value cannot be stored in the column's type, the table is left exactly
            // as it was.
            DataRow _dataRow = _reportDataTable.NewRow();

            

            // Each line copies one field of the record into the column with the matching name. The
            // table only needs to contain these names with compatible column types; a table built
            // by _InitializeReportWorkingSetTable meets that requirement.
            _dataRow["Integer_A"] = _elTableReportWorkingSet._Integer_A;
            _dataRow["Integer_B"] = _elTableReportWorkingSet._Integer_B;
            _dataRow["Integer_C"] = _elTableReportWorkingSet._Integer_C;
            _dataRow["Integer_D"] = _elTableReportWorkingSet._Integer_D;
            _dataRow["Integer_E"] = _elTableReportWorkingSet._Integer_E;
            _dataRow["Integer_F"] = _elTableReportWorkingSet._Integer_F;
            _dataRow["Integer_G"] = _elTableReportWorkingSet._Integer_G;
            _dataRow["Integer_H"] = _elTableReportWorkingSet._Integer_H;
            _dataRow["Integer_I"] = _elTableReportWorkingSet._Integer_I;
            _dataRow["Integer_J"] = _elTableReportWorkingSet._Integer_J;
            _dataRow["Integer_K"] = _elTableReportWorkingSet._Integer_K;
            _dataRow["Integer_L"] = _elTableReportWorkingSet._Integer_L;
            _dataRow["Integer_M"] = _elTableReportWorkingSet._Integer_M;
            _dataRow["Integer_N"] = _elTableReportWorkingSet._Integer_N;
            _dataRow["Integer_O"] = _elTableReportWorkingSet._Integer_O;
            _dataRow["Integer_P"] = _elTableReportWorkingSet._Integer_P;
            _dataRow["Integer_Q"] = _elTableReportWorkingSet._Integer_Q;
            _dataRow["Integer_R"] = _elTableReportWorkingSet._Integer_R;
            _dataRow["Integer_S"] = _elTableReportWorkingSet._Integer_S;
            _dataRow["Integer_T"] = _elTableReportWorkingSet._Integer_T;
            _dataRow["Integer_U"] = _elTableReportWorkingSet._Integer_U;
            _dataRow["Integer_V"] = _elTableReportWorkingSet._Integer_V;
            _dataRow["Integer_W"] = _elTableReportWorkingSet._Integer_W;
            _dataRow["Integer_X"] = _elTableReportWorkingSet._Integer_X;
            _dataRow["Integer_Y"] = _elTableReportWorkingSet._Integer_Y;
            _dataRow["Integer_Z"] = _elTableReportWorkingSet._Integer_Z;
            // The ZA to ZZ integer fields are copied the same way. Whatever is stored here becomes
            // the starting total that later _UpdateDataRow calls add onto for rows with this key.
            _dataRow["Integer_ZA"] = _elTableReportWorkingSet._Integer_ZA;
            _dataRow["Integer_ZB"] = _elTableReportWorkingSet._Integer_ZB;
            _dataRow["Integer_ZC"] = _elTableReportWorkingSet._Integer_ZC;
            _dataRow["Integer_ZD"] = _elTableReportWorkingSet._Integer_ZD;
            _dataRow["Integer_ZE"] = _elTableReportWorkingSet._Integer_ZE;
            _dataRow["Integer_ZF"] = _elTableReportWorkingSet._Integer_ZF;
            _dataRow["Integer_ZG"] = _elTableReportWorkingSet._Integer_ZG;
            _dataRow["Integer_ZH"] = _elTableReportWorkingSet._Integer_ZH;
            _dataRow["Integer_ZI"] = _elTableReportWorkingSet._Integer_ZI;
            _dataRow["Integer_ZJ"] = _elTableReportWorkingSet._Integer_ZJ;
            _dataRow["Integer_ZK"] = _elTableReportWorkingSet._Integer_ZK;
            _dataRow["Integer_ZL"] = _elTableReportWorkingSet._Integer_ZL;
            _dataRow["Integer_ZM"] = _elTableReportWorkingSet._Integer_ZM;
            _dataRow["Integer_ZN"] = _elTableReportWorkingSet._Integer_ZN;
            _dataRow["Integer_ZO"] = _elTableReportWorkingSet._Integer_ZO;
            _dataRow["Integer_ZP"] = _elTableReportWorkingSet._Integer_ZP;
            _dataRow["Integer_ZQ"] = _elTableReportWorkingSet._Integer_ZQ;
            _dataRow["Integer_ZR"] = _elTableReportWorkingSet._Integer_ZR;
            _dataRow["Integer_ZS"] = _elTableReportWorkingSet._Integer_ZS;
            _dataRow["Integer_ZT"] = _elTableReportWorkingSet._Integer_ZT;
            _dataRow["Integer_ZU"] = _elTableReportWorkingSet._Integer_ZU;
            _dataRow["Integer_ZV"] = _elTableReportWorkingSet._Integer_ZV;
            _dataRow["Integer_ZW"] = _elTableReportWorkingSet._Integer_ZW;
            _dataRow["Integer_ZX"] = _elTableReportWorkingSet._Integer_ZX;
            _dataRow["Integer_ZY"] = _elTableReportWorkingSet._Integer_ZY;
            _dataRow["Integer_ZZ"] = _elTableReportWorkingSet._Integer_ZZ;

            // Decimal values are copied without any rounding or scaling. A decimal such as 2.50
            // therefore keeps its two-digit scale in the cell, and later sums start from that
            // scale.
            _dataRow["Decimal_A"] = _elTableReportWorkingSet._Decimal_A;
            _dataRow["Decimal_B"] = _elTableReportWorkingSet._Decimal_B;
            _dataRow["Decimal_C"] = _elTableReportWorkingSet._Decimal_C;
            _dataRow["Decimal_D"] = _elTableReportWorkingSet._Decimal_D;
            _dataRow["Decimal_E"] = _elTableReportWorkingSet._Decimal_E;
            _dataRow["Decimal_F"] = _elTableReportWorkingSet._Decimal_F;
            _dataRow["Decimal_G"] = _elTableReportWorkingSet._Decimal_G;
            _dataRow["Decimal_H"] = _elTableReportWorkingSet._Decimal_H;
            _dataRow["Decimal_I"] = _elTableReportWorkingSet._Decimal_I;
            _dataRow["Decimal_J"] = _elTableReportWorkingSet._Decimal_J;
            _dataRow["Decimal_K"] = _elTableReportWorkingSet._Decimal_K;
            _dataRow["Decimal_L"] = _elTableReportWorkingSet._Decimal_L;
            _dataRow["Decimal_M"] = _elTableReportWorkingSet._Decimal_M;
            _dataRow["Decimal_N"] = _elTableReportWorkingSet._Decimal_N;
            _dataRow["Decimal_O"] = _elTableReportWorkingSet._Decimal_O;
            _dataRow["Decimal_P"] = _elTableReportWorkingSet._Decimal_P;
            _dataRow["Decimal_Q"] = _elTableReportWorkingSet._Decimal_Q;
            _dataRow["Decimal_R"] = _elTableReportWorkingSet._Decimal_R;
            _dataRow["Decimal_S"] = _elTableReportWorkingSet._Decimal_S;
            _dataRow["Decimal_T"] = _elTableReportWorkingSet._Decimal_T;
            _dataRow["Decimal_U"] = _elTableReportWorkingSet._Decimal_U;
            _dataRow["Decimal_V"] = _elTableReportWorkingSet._Decimal_V;
            _dataRow["Decimal_W"] = _elTableReportWorkingSet._Decimal_W;
            _dataRow["Decimal_X"] = _elTableReportWorkingSet._Decimal_X;
            _dataRow["Decimal_Y"] = _elTableReportWorkingSet._Decimal_Y;
            _dataRow["Decimal_Z"] = _elTableReportWorkingSet._Decimal_Z;
            // Decimal_ZA to Decimal_ZZ complete the decimal copy. Together with the integer block,
            // these are the 104 cells that act as sums once the row exists.
            _dataRow["Decimal_ZA"] = _elTableReportWorkingSet._Decimal_ZA;
            _dataRow["Decimal_ZB"] = _elTableReportWorkingSet._Decimal_ZB;
            _dataRow["Decimal_ZC"] = _elTableReportWorkingSet._Decimal_ZC;
            _dataRow["Decimal_ZD"] = _elTableReportWorkingSet._Decimal_ZD;
            _dataRow["Decimal_ZE"] = _elTableReportWorkingSet._Decimal_ZE;
            _dataRow["Decimal_ZF"] = _elTableReportWorkingSet._Decimal_ZF;
            _dataRow["Decimal_ZG"] = _elTableReportWorkingSet._Decimal_ZG;
            _dataRow["Decimal_ZH"] = _elTableReportWorkingSet._Decimal_ZH;
            _dataRow["Decimal_ZI"] = _elTableReportWorkingSet._Decimal_ZI;
            _dataRow["Decimal_ZJ"] = _elTableReportWorkingSet._Decimal_ZJ;
            _dataRow["Decimal_ZK"] = _elTableReportWorkingSet._Decimal_ZK;
            _dataRow["Decimal_ZL"] = _elTableReportWorkingSet._Decimal_ZL;
            _dataRow["Decimal_ZM"] = _elTableReportWorkingSet._Decimal_ZM;
            _dataRow["Decimal_ZN"] = _elTableReportWorkingSet._Decimal_ZN;
            _dataRow["Decimal_ZO"] = _elTableReportWorkingSet._Decimal_ZO;
            _dataRow["Decimal_ZP"] = _elTableReportWorkingSet._Decimal_ZP;
            _dataRow["Decimal_ZQ"] = _elTableReportWorkingSet._Decimal_ZQ;
            _dataRow["Decimal_ZR"] = _elTableReportWorkingSet._Decimal_ZR;
            _dataRow["Decimal_ZS"] = _elTableReportWorkingSet._Decimal_ZS;
            _dataRow["Decimal_ZT"] = _elTableReportWorkingSet._Decimal_ZT;
            _dataRow["Decimal_ZU"] = _elTableReportWorkingSet._Decimal_ZU;
            _dataRow["Decimal_ZV"] = _elTableReportWorkingSet._Decimal_ZV;
            _dataRow["Decimal_ZW"] = _elTableReportWorkingSet._Decimal_ZW;
            _dataRow["Decimal_ZX"] = _elTableReportWorkingSet._Decimal_ZX;
            _dataRow["Decimal_ZY"] = _elTableReportWorkingSet._Decimal_ZY;
            _dataRow["Decimal_ZZ"] = _elTableReportWorkingSet._Decimal_ZZ;

            // Date fields are copied into the DateTime columns. Because _UpdateDataRow later
            // overwrites them rather than accumulating them, the values written here last only
            // until the next record with the same String_A is merged.
            _dataRow["Date_A"] = _elTableReportWorkingSet._Date_A;
            _dataRow["Date_B"] = _elTableReportWorkingSet._Date_B;
            _dataRow["Date_C"] = _elTableReportWorkingSet._Date_C;
            _dataRow["Date_D"] = _elTableReportWorkingSet._Date_D;
            _dataRow["Date_E"] = _elTableReportWorkingSet._Date_E;
            _dataRow["Date_F"] = _elTableReportWorkingSet._Date_F;
            _dataRow["Date_G"] = _elTableReportWorkingSet._Date_G;
            _dataRow["Date_H"] = _elTableReportWorkingSet._Date_H;
            _dataRow["Date_I"] = _elTableReportWorkingSet._Date_I;
            _dataRow["Date_J"] = _elTableReportWorkingSet._Date_J;
            _dataRow["Date_K"] = _elTableReportWorkingSet._Date_K;
            _dataRow["Date_L"] = _elTableReportWorkingSet._Date_L;
            _dataRow["Date_M"] = _elTableReportWorkingSet._Date_M;
            _dataRow["Date_N"] = _elTableReportWorkingSet._Date_N;
            _dataRow["Date_O"] = _elTableReportWorkingSet._Date_O;
            _dataRow["Date_P"] = _elTableReportWorkingSet._Date_P;
            _dataRow["Date_Q"] = _elTableReportWorkingSet._Date_Q;
            _dataRow["Date_R"] = _elTableReportWorkingSet._Date_R;
            _dataRow["Date_S"] = _elTableReportWorkingSet._Date_S;
            _dataRow["Date_T"] = _elTableReportWorkingSet._Date_T;
            _dataRow["Date_U"] = _elTableReportWorkingSet._Date_U;
            _dataRow["Date_V"] = _elTableReportWorkingSet._Date_V;
            _dataRow["Date_W"] = _elTableReportWorkingSet._Date_W;
            _dataRow["Date_X"] = _elTableReportWorkingSet._Date_X;
            _dataRow["Date_Y"] = _elTableReportWorkingSet._Date_Y;
            _dataRow["Date_Z"] = _elTableReportWorkingSet._Date_Z;
            // The second half of the date block is copied just like the first, with no checks on
            // the values.
            _dataRow["Date_ZA"] = _elTableReportWorkingSet._Date_ZA;
            _dataRow["Date_ZB"] = _elTableReportWorkingSet._Date_ZB;
            _dataRow["Date_ZC"] = _elTableReportWorkingSet._Date_ZC;
            _dataRow["Date_ZD"] = _elTableReportWorkingSet._Date_ZD;
            _dataRow["Date_ZE"] = _elTableReportWorkingSet._Date_ZE;
            _dataRow["Date_ZF"] = _elTableReportWorkingSet._Date_ZF;
            _dataRow["Date_ZG"] = _elTableReportWorkingSet._Date_ZG;
            _dataRow["Date_ZH"] = _elTableReportWorkingSet._Date_ZH;
            _dataRow["Date_ZI"] = _elTableReportWorkingSet._Date_ZI;
            _dataRow["Date_ZJ"] = _elTableReportWorkingSet._Date_ZJ;
            _dataRow["Date_ZK"] = _elTableReportWorkingSet._Date_ZK;
            _dataRow["Date_ZL"] = _elTableReportWorkingSet._Date_ZL;
            _dataRow["Date_ZM"] = _elTableReportWorkingSet._Date_ZM;
            _dataRow["Date_ZN"] = _elTableReportWorkingSet._Date_ZN;
            _dataRow["Date_ZO"] = _elTableReportWorkingSet._Date_ZO;
            _dataRow["Date_ZP"] = _elTableReportWorkingSet._Date_ZP;
            _dataRow["Date_ZQ"] = _elTableReportWorkingSet._Date_ZQ;
            _dataRow["Date_ZR"] = _elTableReportWorkingSet._Date_ZR;
            _dataRow["Date_ZS"] = _elTableReportWorkingSet._Date_ZS;
            _dataRow["Date_ZT"] = _elTableReportWorkingSet._Date_ZT;
            _dataRow["Date_ZU"] = _elTableReportWorkingSet._Date_ZU;
            _dataRow["Date_ZV"] = _elTableReportWorkingSet._Date_ZV;
            _dataRow["Date_ZW"] = _elTableReportWorkingSet._Date_ZW;
            _dataRow["Date_ZX"] = _elTableReportWorkingSet._Date_ZX;
            _dataRow["Date_ZY"] = _elTableReportWorkingSet._Date_ZY;
            _dataRow["Date_ZZ"] = _elTableReportWorkingSet._Date_ZZ;

            // String fields are copied last, including _String_A into String_A. That value is what
            // every later lookup for this row compares against, character for character.
            _dataRow["String_A"] = _elTableReportWorkingSet._String_A;
            // String_B onward play no part in matching; only String_A is ever compared when
            // records are merged.
            _dataRow["String_B"] = _elTableReportWorkingSet._String_B;
            _dataRow["String_C"] = _elTableReportWorkingSet._String_C;
            _dataRow["String_D"] = _elTableReportWorkingSet._String_D;
            _dataRow["String_E"] = _elTableReportWorkingSet._String_E;
            _dataRow["String_F"] = _elTableReportWorkingSet._String_F;
            _dataRow["String_G"] = _elTableReportWorkingSet._String_G;
            _dataRow["String_H"] = _elTableReportWorkingSet._String_H;
            _dataRow["String_I"] = _elTableReportWorkingSet._String_I;
            _dataRow["String_J"] = _elTableReportWorkingSet._String_J;
            _dataRow["String_K"] = _elTableReportWorkingSet._String_K;
            _dataRow["String_L"] = _elTableReportWorkingSet._String_L;
            _dataRow["String_M"] = _elTableReportWorkingSet._String_M;
            _dataRow["String_N"] = _elTableReportWorkingSet._String_N;
            _dataRow["String_O"] = _elTableReportWorkingSet._String_O;
            _dataRow["String_P"] = _elTableReportWorkingSet._String_P;
            _dataRow["String_Q"] = _elTableReportWorkingSet._String_Q;
            _dataRow["String_R"] = _elTableReportWorkingSet._String_R;
            _dataRow["String_S"] = _elTableReportWorkingSet._String_S;
            _dataRow["String_T"] = _elTableReportWorkingSet._String_T;
            _dataRow["String_U"] = _elTableReportWorkingSet._String_U;
            _dataRow["String_V"] = _elTableReportWorkingSet._String_V;
            _dataRow["String_W"] = _elTableReportWorkingSet._String_W;
            _dataRow["String_X"] = _elTableReportWorkingSet._String_X;
            _dataRow["String_Y"] = _elTableReportWorkingSet._String_Y;
            _dataRow["String_Z"] = _elTableReportWorkingSet._String_Z;
            // The ZA to ZZ string fields complete the 208 assignments, so every column of the
            // initializer's schema receives a value before the row is added.
            _dataRow["String_ZA"] = _elTableReportWorkingSet._String_ZA;
            _dataRow["String_ZB"] = _elTableReportWorkingSet._String_ZB;
            _dataRow["String_ZC"] = _elTableReportWorkingSet._String_ZC;
            _dataRow["String_ZD"] = _elTableReportWorkingSet._String_ZD;
            _dataRow["String_ZE"] = _elTableReportWorkingSet._String_ZE;
            _dataRow["String_ZF"] = _elTableReportWorkingSet._String_ZF;
            _dataRow["String_ZG"] = _elTableReportWorkingSet._String_ZG;
            _dataRow["String_ZH"] = _elTableReportWorkingSet._String_ZH;
            _dataRow["String_ZI"] = _elTableReportWorkingSet._String_ZI;
            _dataRow["String_ZJ"] = _elTableReportWorkingSet._String_ZJ;
            _dataRow["String_ZK"] = _elTableReportWorkingSet._String_ZK;
            _dataRow["String_ZL"] = _elTableReportWorkingSet._String_ZL;
            _dataRow["String_ZM"] = _elTableReportWorkingSet._String_ZM;
            _dataRow["String_ZN"] = _elTableReportWorkingSet._String_ZN;
            _dataRow["String_ZO"] = _elTableReportWorkingSet._String_ZO;
            _dataRow["String_ZP"] = _elTableReportWorkingSet._String_ZP;
            _dataRow["String_ZQ"] = _elTableReportWorkingSet._String_ZQ;
            _dataRow["String_ZR"] = _elTableReportWorkingSet._String_ZR;
            _dataRow["String_ZS"] = _elTableReportWorkingSet._String_ZS;
            _dataRow["String_ZT"] = _elTableReportWorkingSet._String_ZT;
            _dataRow["String_ZU"] = _elTableReportWorkingSet._String_ZU;
            _dataRow["String_ZV"] = _elTableReportWorkingSet._String_ZV;
            _dataRow["String_ZW"] = _elTableReportWorkingSet._String_ZW;
            _dataRow["String_ZX"] = _elTableReportWorkingSet._String_ZX;
            _dataRow["String_ZY"] = _elTableReportWorkingSet._String_ZY;
            _dataRow["String_ZZ"] = _elTableReportWorkingSet._String_ZZ;

            // Only here does the row join the table. Rows.Add appends it after all existing rows,
            // so the linear scan in _RetrieveFromDataTableInsertOrUpdate finds it after any
            // earlier row with the same key. The row enters in the Added state, which matters to
            // any caller that later inspects GetChanges or calls AcceptChanges.
            _reportDataTable.Rows.Add(_dataRow);

        }

        
        /// <summary>
        /// Method untuk melakukan pengisian baru kembali tetapi dengan data yang sudah ada pada table
        /// </summary>
        public static void _UpdateDataRow(DataRow _reportDataRow, TableReportWorkingSet _elTableReportWorkingSet)
        {
            // Integer columns are accumulated: the stored value is rendered with ToString, parsed
            // back with Convert.ToInt32, and the record's value is added to it. For example, a row
            // holding Integer_A 5 merged with a record whose _Integer_A is 3 ends with 8, and
            // merging a further record carrying -2 leaves 6. The cell must already hold a value,
            // because a DBNull cell renders as an empty string and Convert.ToInt32 raises a
            // FormatException on it.
            _reportDataRow["Integer_A"] = Convert.ToInt32(_reportDataRow["Integer_A"].ToString()) + _elTableReportWorkingSet._Integer_A;
            // The same read, parse, add and write-back pattern repeats for every integer column.
            // Each line is independent, so one column's total never affects another's. ToString
            // and Convert.ToInt32 both use the current culture, so a value written and read under
            // the same culture returns the same number.
            _reportDataRow["Integer_B"] = Convert.ToInt32(_reportDataRow["Integer_B"].ToString()) + _elTableReportWorkingSet._Integer_B;
            // Each sum is computed from the row's current cell at the moment of the call. Calling
            // _UpdateDataRow twice with the same record adds its values twice, because the method
            // does not detect repeats.
            _reportDataRow["Integer_C"] = Convert.ToInt32(_reportDataRow["Integer_C"].ToString()) + _elTableReportWorkingSet._Integer_C;
            _reportDataRow["Integer_D"] = Convert.ToInt32(_reportDataRow["Integer_D"].ToString()) + _elTableReportWorkingSet._Integer_D;
            _reportDataRow["Integer_E"] = Convert.ToInt32(_reportDataRow["Integer_E"].ToString()) + _elTableReportWorkingSet._Integer_E;
            _reportDataRow["Integer_F"] = Convert.ToInt32(_reportDataRow["Integer_F"].ToString()) + _elTableReportWorkingSet._Integer_F;
            _reportDataRow["Integer_G"] = Convert.ToInt32(_reportDataRow["Integer_G"].ToString()) + _elTableReportWorkingSet._Integer_G;
            _reportDataRow["Integer_H"] = Convert.ToInt32(_reportDataRow["Integer_H"].ToString()) + _elTableReportWorkingSet._Integer_H;
            _reportDataRow["Integer_I"] = Convert.ToInt32(_reportDataRow["Integer_I"].ToString()) + _elTableReportWorkingSet._Integer_I;
            _reportDataRow["Integer_J"] = Convert.ToInt32(_reportDataRow["Integer_J"].ToString()) + _elTableReportWorkingSet._Integer_J;
            _reportDataRow["Integer_K"] = Convert.ToInt32(_reportDataRow["Integer_K"].ToString()) + _elTableReportWorkingSet._Integer_K;
            _reportDataRow["Integer_L"] = Convert.ToInt32(_reportDataRow["Integer_L"].ToString()) + _elTableReportWorkingSet._Integer_L;
            _reportDataRow["Integer_M"] = Convert.ToInt32(_reportDataRow["Integer_M"].ToString()) + _elTableReportWorkingSet._Integer_M;
            _reportDataRow["Integer_N"] = Convert.ToInt32(_reportDataRow["Integer_N"].ToString()) + _elTableReportWorkingSet._Integer_N;
            _reportDataRow["Integer_O"] = Convert.ToInt32(_reportDataRow["Integer_O"].ToString()) + _elTableReportWorkingSet._Integer_O;
            _reportDataRow["Integer_P"] = Convert.ToInt32(_reportDataRow["Integer_P"].ToString()) + _elTableReportWorkingSet._Integer_P;
            _reportDataRow["Integer_Q"] = Convert.ToInt32(_reportDataRow["Integer_Q"].ToString()) + _elTableReportWorkingSet._Integer_Q;
            _reportDataRow["Integer_R"] = Convert.ToInt32(_reportDataRow["Integer_R"].ToString()) + _elTableReportWorkingSet._Integer_R;
            _reportDataRow["Integer_S"] = Convert.ToInt32(_reportDataRow["Integer_S"].ToString()) + _elTableReportWorkingSet._Integer_S;
            _reportDataRow["Integer_T"] = Convert.ToInt32(_reportDataRow["Integer_T"].ToString()) + _elTableReportWorkingSet._Integer_T;
            _reportDataRow["Integer_U"] = Convert.ToInt32(_reportDataRow["Integer_U"].ToString()) + _elTableReportWorkingSet._Integer_U;
            _reportDataRow["Integer_V"] = Convert.ToInt32(_reportDataRow["Integer_V"].ToString()) + _elTableReportWorkingSet._Integer_V;
            _reportDataRow["Integer_W"] = Convert.ToInt32(_reportDataRow["Integer_W"].ToString()) + _elTableReportWorkingSet._Integer_W;
            _reportDataRow["Integer_X"] = Convert.ToInt32(_reportDataRow["Integer_X"].ToString()) + _elTableReportWorkingSet._Integer_X;
            _reportDataRow["Integer_Y"] = Convert.ToInt32(_reportDataRow["Integer_Y"].ToString()) + _elTableReportWorkingSet._Integer_Y;
            _reportDataRow["Integer_Z"] = Convert.ToInt32(_reportDataRow["Integer_Z"].ToString()) + _elTableReportWorkingSet._Integer_Z;
            // Assignments write straight into a row that is already in the table, with no
            // transaction around them. If a line throws partway through, every column before it
            // keeps its new sum and every column after it keeps its old value, leaving the row
            // partly merged.
            _reportDataRow["Integer_ZA"] = Convert.ToInt32(_reportDataRow["Integer_ZA"].ToString()) + _elTableReportWorkingSet._Integer_ZA;
            _reportDataRow["Integer_ZB"] = Convert.ToInt32(_reportDataRow["Integer_ZB"].ToString()) + _elTableReportWorkingSet._Integer_ZB;
            _reportDataRow["Integer_ZC"] = Convert.ToInt32(_reportDataRow["Integer_ZC"].ToString()) + _elTableReportWorkingSet._Integer_ZC;
            _reportDataRow["Integer_ZD"] = Convert.ToInt32(_reportDataRow["Integer_ZD"].ToString()) + _elTableReportWorkingSet._Integer_ZD;
            _reportDataRow["Integer_ZE"] = Convert.ToInt32(_reportDataRow["Integer_ZE"].ToString()) + _elTableReportWorkingSet._Integer_ZE;
            _reportDataRow["Integer_ZF"] = Convert.ToInt32(_reportDataRow["Integer_ZF"].ToString()) + _elTableReportWorkingSet._Integer_ZF;
            _reportDataRow["Integer_ZG"] = Convert.ToInt32(_reportDataRow["Integer_ZG"].ToString()) + _elTableReportWorkingSet._Integer_ZG;
            _reportDataRow["Integer_ZH"] = Convert.ToInt32(_reportDataRow["Integer_ZH"].ToString()) + _elTableReportWorkingSet._Integer_ZH;
            _reportDataRow["Integer_ZI"] = Convert.ToInt32(_reportDataRow["Integer_ZI"].ToString()) + _elTableReportWorkingSet._Integer_ZI;
            _reportDataRow["Integer_ZJ"] = Convert.ToInt32(_reportDataRow["Integer_ZJ"].ToString()) + _elTableReportWorkingSet._Integer_ZJ;
            _reportDataRow["Integer_ZK"] = Convert.ToInt32(_reportDataRow["Integer_ZK"].ToString()) + _elTableReportWorkingSet._Integer_ZK;
            _reportDataRow["Integer_ZL"] = Convert.ToInt32(_reportDataRow["Integer_ZL"].ToString()) + _elTableReportWorkingSet._Integer_ZL;
            _reportDataRow["Integer_ZM"] = Convert.ToInt32(_reportDataRow["Integer_ZM"].ToString()) + _elTableReportWorkingSet._Integer_ZM;
            _reportDataRow["Integer_ZN"] = Convert.ToInt32(_reportDataRow["Integer_ZN"].ToString()) + _elTableReportWorkingSet._Integer_ZN;
            _reportDataRow["Integer_ZO"] = Convert.ToInt32(_reportDataRow["Integer_ZO"].ToString()) + _elTableReportWorkingSet._Integer_ZO;
            _reportDataRow["Integer_ZP"] = Convert.ToInt32(_reportDataRow["Integer_ZP"].ToString()) + _elTableReportWorkingSet._Integer_ZP;
            _reportDataRow["Integer_ZQ"] = Convert.ToInt32(_reportDataRow["Integer_ZQ"].ToString()) + _elTableReportWorkingSet._Integer_ZQ;
            _reportDataRow["Integer_ZR"] = Convert.ToInt32(_reportDataRow["Integer_ZR"].ToString()) + _elTableReportWorkingSet._Integer_ZR;
            _reportDataRow["Integer_ZS"] = Convert.ToInt32(_reportDataRow["Integer_ZS"].ToString()) + _elTableReportWorkingSet._Integer_ZS;
            _reportDataRow["Integer_ZT"] = Convert.ToInt32(_reportDataRow["Integer_ZT"].ToString()) + _elTableReportWorkingSet._Integer_ZT;
            _reportDataRow["Integer_ZU"] = Convert.ToInt32(_reportDataRow["Integer_ZU"].ToString()) + _elTableReportWorkingSet._Integer_ZU;
            _reportDataRow["Integer_ZV"] = Convert.ToInt32(_reportDataRow["Integer_ZV"].ToString()) + _elTableReportWorkingSet._Integer_ZV;
            _reportDataRow["Integer_ZW"] = Convert.ToInt32(_reportDataRow["Integer_ZW"].ToString()) + _elTableReportWorkingSet._Integer_ZW;
            _reportDataRow["Integer_ZX"] = Convert.ToInt32(_reportDataRow["Integer_ZX"].ToString()) + _elTableReportWorkingSet._Integer_ZX;
            _reportDataRow["Integer_ZY"] = Convert.ToInt32(_reportDataRow["Integer_ZY"].ToString()) + _elTableReportWorkingSet._Integer_ZY;
            _reportDataRow["Integer_ZZ"] = Convert.ToInt32(_reportDataRow["Integer_ZZ"].ToString()) + _elTableReportWorkingSet._Integer_ZZ;

            // Decimal columns follow the same pattern through Convert.ToDecimal. For example,
            // Decimal_A holding 1.50 merged with a record value of 2.25 becomes 3.75. Decimal
            // addition raises OverflowException, rather than wrapping, if a sum exceeds the
            // decimal range.
            _reportDataRow["Decimal_A"] = Convert.ToDecimal(_reportDataRow["Decimal_A"].ToString()) + _elTableReportWorkingSet._Decimal_A;
            // The round trip through text keeps the stored value's scale: a cell holding 2.50
            // prints as 2.50 and parses back to 2.50. Adding 1.2 to it then gives 3.70, so the sum
            // carries the larger of the two operands' scales.
            _reportDataRow["Decimal_B"] = Convert.ToDecimal(_reportDataRow["Decimal_B"].ToString()) + _elTableReportWorkingSet._Decimal_B;
            _reportDataRow["Decimal_C"] = Convert.ToDecimal(_reportDataRow["Decimal_C"].ToString()) + _elTableReportWorkingSet._Decimal_C;
            _reportDataRow["Decimal_D"] = Convert.ToDecimal(_reportDataRow["Decimal_D"].ToString()) + _elTableReportWorkingSet._Decimal_D;
            _reportDataRow["Decimal_E"] = Convert.ToDecimal(_reportDataRow["Decimal_E"].ToString()) + _elTableReportWorkingSet._Decimal_E;
            _reportDataRow["Decimal_F"] = Convert.ToDecimal(_reportDataRow["Decimal_F"].ToString()) + _elTableReportWorkingSet._Decimal_F;
            _reportDataRow["Decimal_G"] = Convert.ToDecimal(_reportDataRow["Decimal_G"].ToString()) + _elTableReportWorkingSet._Decimal_G;
            _reportDataRow["Decimal_H"] = Convert.ToDecimal(_reportDataRow["Decimal_H"].ToString()) + _elTableReportWorkingSet._Decimal_H;
            _reportDataRow["Decimal_I"] = Convert.ToDecimal(_reportDataRow["Decimal_I"].ToString()) + _elTableReportWorkingSet._Decimal_I;
            _reportDataRow["Decimal_J"] = Convert.ToDecimal(_reportDataRow["Decimal_J"].ToString()) + _elTableReportWorkingSet._Decimal_J;
            _reportDataRow["Decimal_K"] = Convert.ToDecimal(_reportDataRow["Decimal_K"].ToString()) + _elTableReportWorkingSet._Decimal_K;
            _reportDataRow["Decimal_L"] = Convert.ToDecimal(_reportDataRow["Decimal_L"].ToString()) + _elTableReportWorkingSet._Decimal_L;
            _reportDataRow["Decimal_M"] = Convert.ToDecimal(_reportDataRow["Decimal_M"].ToString()) + _elTableReportWorkingSet._Decimal_M;
            _reportDataRow["Decimal_N"] = Convert.ToDecimal(_reportDataRow["Decimal_N"].ToString()) + _elTableReportWorkingSet._Decimal_N;
            _reportDataRow["Decimal_O"] = Convert.ToDecimal(_reportDataRow["Decimal_O"].ToString()) + _elTableReportWorkingSet._Decimal_O;
            _reportDataRow["Decimal_P"] = Convert.ToDecimal(_reportDataRow["Decimal_P"].ToString()) + _elTableReportWorkingSet._Decimal_P;
            _reportDataRow["Decimal_Q"] = Convert.ToDecimal(_reportDataRow["Decimal_Q"].ToString()) + _elTableReportWorkingSet._Decimal_Q;
            _reportDataRow["Decimal_R"] = Convert.ToDecimal(_reportDataRow["Decimal_R"].ToString()) + _elTableReportWorkingSet._Decimal_R;
            _reportDataRow["Decimal_S"] = Convert.ToDecimal(_reportDataRow["Decimal_S"].ToString()) + _elTableReportWorkingSet._Decimal_S;
            _reportDataRow["Decimal_T"] = Convert.ToDecimal(_reportDataRow["Decimal_T"].ToString()) + _elTableReportWorkingSet._Decimal_T;
            _reportDataRow["Decimal_U"] = Convert.ToDecimal(_reportDataRow["Decimal_U"].ToString()) + _elTableReportWorkingSet._Decimal_U;
            _reportDataRow["Decimal_V"] = Convert.ToDecimal(_reportDataRow["Decimal_V"].ToString()) + _elTableReportWorkingSet._Decimal_V;
            _reportDataRow["Decimal_W"] = Convert.ToDecimal(_reportDataRow["Decimal_W"].ToString()) + _elTableReportWorkingSet._Decimal_W;
            _reportDataRow["Decimal_X"] = Convert.ToDecimal(_reportDataRow["Decimal_X"].ToString()) + _elTableReportWorkingSet._Decimal_X;
            _reportDataRow["Decimal_Y"] = Convert.ToDecimal(_reportDataRow["Decimal_Y"].ToString()) + _elTableReportWorkingSet._Decimal_Y;
            _reportDataRow["Decimal_Z"] = Convert.ToDecimal(_reportDataRow["Decimal_Z"].ToString()) + _elTableReportWorkingSet._Decimal_Z;
            // The ZA to ZZ decimal columns accumulate the same way, so all 52 decimal cells must
            // already hold a number before a row is merged.
            _reportDataRow["Decimal_ZA"] = Convert.ToDecimal(_reportDataRow["Decimal_ZA"].ToString()) + _elTableReportWorkingSet._Decimal_ZA;
            _reportDataRow["Decimal_ZB"] = Convert.ToDecimal(_reportDataRow["Decimal_ZB"].ToString()) + _elTableReportWorkingSet._Decimal_ZB;
            _reportDataRow["Decimal_ZC"] = Convert.ToDecimal(_reportDataRow["Decimal_ZC"].ToString()) + _elTableReportWorkingSet._Decimal_ZC;
            _reportDataRow["Decimal_ZD"] = Convert.ToDecimal(_reportDataRow["Decimal_ZD"].ToString()) + _elTableReportWorkingSet._Decimal_ZD;
            _reportDataRow["Decimal_ZE"] = Convert.ToDecimal(_reportDataRow["Decimal_ZE"].ToString()) + _elTableReportWorkingSet._Decimal_ZE;
            _reportDataRow["Decimal_ZF"] = Convert.ToDecimal(_reportDataRow["Decimal_ZF"].ToString()) + _elTableReportWorkingSet._Decimal_ZF;
            _reportDataRow["Decimal_ZG"] = Convert.ToDecimal(_reportDataRow["Decimal_ZG"].ToString()) + _elTableReportWorkingSet._Decimal_ZG;
            _reportDataRow["Decimal_ZH"] = Convert.ToDecimal(_reportDataRow["Decimal_ZH"].ToString()) + _elTableReportWorkingSet._Decimal_ZH;
            _reportDataRow["Decimal_ZI"] = Convert.ToDecimal(_reportDataRow["Decimal_ZI"].ToString()) + _elTableReportWorkingSet._Decimal_ZI;
            _reportDataRow["Decimal_ZJ"] = Convert.ToDecimal(_reportDataRow["Decimal_ZJ"].ToString()) + _elTableReportWorkingSet._Decimal_ZJ;
            _reportDataRow["Decimal_ZK"] = Convert.ToDecimal(_reportDataRow["Decimal_ZK"].ToString()) + _elTableReportWorkingSet._Decimal_ZK;
            _reportDataRow["Decimal_ZL"] = Convert.ToDecimal(_reportDataRow["Decimal_ZL"].ToString()) + _elTableReportWorkingSet._Decimal_ZL;
            _reportDataRow["Decimal_ZM"] = Convert.ToDecimal(_reportDataRow["Decimal_ZM"].ToString()) + _elTableReportWorkingSet._Decimal_ZM;
            _reportDataRow["Decimal_ZN"] = Convert.ToDecimal(_reportDataRow["Decimal_ZN"].ToString()) + _elTableReportWorkingSet._Decimal_ZN;
            _reportDataRow["Decimal_ZO"] = Convert.ToDecimal(_reportDataRow["Decimal_ZO"].ToString()) + _elTableReportWorkingSet._Decimal_ZO;
            _reportDataRow["Decimal_ZP"] = Convert.ToDecimal(_reportDataRow["Decimal_ZP"].ToString()) + _elTableReportWorkingSet._Decimal_ZP;
            _reportDataRow["Decimal_ZQ"] = Convert.ToDecimal(_reportDataRow["Decimal_ZQ"].ToString()) + _elTableReportWorkingSet._Decimal_ZQ;
            _reportDataRow["Decimal_ZR"] = Convert.ToDecimal(_reportDataRow["Decimal_ZR"].ToString()) + _elTableReportWorkingSet._Decimal_ZR;
            _reportDataRow["Decimal_ZS"] = Convert.ToDecimal(_reportDataRow["Decimal_ZS"].ToString()) + _elTableReportWorkingSet._Decimal_ZS;
            _reportDataRow["Decimal_ZT"] = Convert.ToDecimal(_reportDataRow["Decimal_ZT"].ToString()) + _elTableReportWorkingSet._Decimal_ZT;
            _reportDataRow["Decimal_ZU"] = Convert.ToDecimal(_reportDataRow["Decimal_ZU"].ToString()) + _elTableReportWorkingSet._Decimal_ZU;
            _reportDataRow["Decimal_ZV"] = Convert.ToDecimal(_reportDataRow["Decimal_ZV"].ToString()) + _elTableReportWorkingSet._Decimal_ZV;
            _reportDataRow["Decimal_ZW"] = Convert.ToDecimal(_reportDataRow["Decimal_ZW"].ToString()) + _elTableReportWorkingSet._Decimal_ZW;
            _reportDataRow["Decimal_ZX"] = Convert.ToDecimal(_reportDataRow["Decimal_ZX"].ToString()) + _elTableReportWorkingSet._Decimal_ZX;
            _reportDataRow["Decimal_ZY"] = Convert.ToDecimal(_reportDataRow["Decimal_ZY"].ToString()) + _elTableReportWorkingSet._Decimal_ZY;
            _reportDataRow["Decimal_ZZ"] = Convert.ToDecimal(_reportDataRow["Decimal_ZZ"].ToString()) + _elTableReportWorkingSet._Decimal_ZZ;

            // Dates are replaced, not combined. After the merge, each Date column holds the value
            // from the record just processed, whether that value is earlier or later than the one
            // it replaces. A row merged from records dated d1 and then d2 ends with d2, even if d2
            // precedes d1.
            _reportDataRow["Date_A"] = _elTableReportWorkingSet._Date_A;
            _reportDataRow["Date_B"] = _elTableReportWorkingSet._Date_B;
            _reportDataRow["Date_C"] = _elTableReportWorkingSet._Date_C;
            _reportDataRow["Date_D"] = _elTableReportWorkingSet._Date_D;
            _reportDataRow["Date_E"] = _elTableReportWorkingSet._Date_E;
            _reportDataRow["Date_F"] = _elTableReportWorkingSet._Date_F;
            _reportDataRow["Date_G"] = _elTableReportWorkingSet._Date_G;
            _reportDataRow["Date_H"] = _elTableReportWorkingSet._Date_H;
            _reportDataRow["Date_I"] = _elTableReportWorkingSet._Date_I;
            _reportDataRow["Date_J"] = _elTableReportWorkingSet._Date_J;
            _reportDataRow["Date_K"] = _elTableReportWorkingSet._Date_K;
            _reportDataRow["Date_L"] = _elTableReportWorkingSet._Date_L;
            _reportDataRow["Date_M"] = _elTableReportWorkingSet._Date_M;
            _reportDataRow["Date_N"] = _elTableReportWorkingSet._Date_N;
            _reportDataRow["Date_O"] = _elTableReportWorkingSet._Date_O;
            _reportDataRow["Date_P"] = _elTableReportWorkingSet._Date_P;
            _reportDataRow["Date_Q"] = _elTableReportWorkingSet._Date_Q;
            _reportDataRow["Date_R"] = _elTableReportWorkingSet._Date_R;
            _reportDataRow["Date_S"] = _elTableReportWorkingSet._Date_S;
            _reportDataRow["Date_T"] = _elTableReportWorkingSet._Date_T;
            _reportDataRow["Date_U"] = _elTableReportWorkingSet._Date_U;
            _reportDataRow["Date_V"] = _elTableReportWorkingSet._Date_V;
            _reportDataRow["Date_W"] = _elTableReportWorkingSet._Date_W;
            _reportDataRow["Date_X"] = _elTableReportWorkingSet._Date_X;
            _reportDataRow["Date_Y"] = _elTableReportWorkingSet._Date_Y;
            _reportDataRow["Date_Z"] = _elTableReportWorkingSet._Date_Z;
            // The ZA to ZZ date columns are replaced in the same way, so the whole date block
            // always mirrors the last merged record.
            _reportDataRow["Date_ZA"] = _elTableReportWorkingSet._Date_ZA;
            _reportDataRow["Date_ZB"] = _elTableReportWorkingSet._Date_ZB;
            _reportDataRow["Date_ZC"] = _elTableReportWorkingSet._Date_ZC;
            _reportDataRow["Date_ZD"] = _elTableReportWorkingSet._Date_ZD;
            _reportDataRow["Date_ZE"] = _elTableReportWorkingSet._Date_ZE;
            _reportDataRow["Date_ZF"] = _elTableReportWorkingSet._Date_ZF;
            _reportDataRow["Date_ZG"] = _elTableReportWorkingSet._Date_ZG;
            _reportDataRow["Date_ZH"] = _elTableReportWorkingSet._Date_ZH;
            _reportDataRow["Date_ZI"] = _elTableReportWorkingSet._Date_ZI;
            _reportDataRow["Date_ZJ"] = _elTableReportWorkingSet._Date_ZJ;
            _reportDataRow["Date_ZK"] = _elTableReportWorkingSet._Date_ZK;
            _reportDataRow["Date_ZL"] = _elTableReportWorkingSet._Date_ZL;
            _reportDataRow["Date_ZM"] = _elTableReportWorkingSet._Date_ZM;
            _reportDataRow["Date_ZN"] = _elTableReportWorkingSet._Date_ZN;
            _reportDataRow["Date_ZO"] = _elTableReportWorkingSet._Date_ZO;
            _reportDataRow["Date_ZP"] = _elTableReportWorkingSet._Date_ZP;
            _reportDataRow["Date_ZQ"] = _elTableReportWorkingSet._Date_ZQ;
            _reportDataRow["Date_ZR"] = _elTableReportWorkingSet._Date_ZR;
            _reportDataRow["Date_ZS"] = _elTableReportWorkingSet._Date_ZS;
            _reportDataRow["Date_ZT"] = _elTableReportWorkingSet._Date_ZT;
            _reportDataRow["Date_ZU"] = _elTableReportWorkingSet._Date_ZU;
            _reportDataRow["Date_ZV"] = _elTableReportWorkingSet._Date_ZV;
            _reportDataRow["Date_ZW"] = _elTableReportWorkingSet._Date_ZW;
            _reportDataRow["Date_ZX"] = _elTableReportWorkingSet._Date_ZX;
            _reportDataRow["Date_ZY"] = _elTableReportWorkingSet._Date_ZY;
            _reportDataRow["Date_ZZ"] = _elTableReportWorkingSet._Date_ZZ;

            // Strings are also replaced. For a cell holding a string, the incoming _String_A
            // equals the row's existing String_A, because the caller matched on it. Writing it
            // back therefore leaves the row's key unchanged during an update made through
            // _RetrieveFromDataTableInsertOrUpdate.
            _reportDataRow["String_A"] = _elTableReportWorkingSet._String_A;
            _reportDataRow["String_B"] = _elTableReportWorkingSet._String_B;
            _reportDataRow["String_C"] = _elTableReportWorkingSet._String_C;
            _reportDataRow["String_D"] = _elTableReportWorkingSet._String_D;
            _reportDataRow["String_E"] = _elTableReportWorkingSet._String_E;
            _reportDataRow["String_F"] = _elTableReportWorkingSet._String_F;
            _reportDataRow["String_G"] = _elTableReportWorkingSet._String_G;
            _reportDataRow["String_H"] = _elTableReportWorkingSet._String_H;
            _reportDataRow["String_I"] = _elTableReportWorkingSet._String_I;
            _reportDataRow["String_J"] = _elTableReportWorkingSet._String_J;
            _reportDataRow["String_K"] = _elTableReportWorkingSet._String_K;
            _reportDataRow["String_L"] = _elTableReportWorkingSet._String_L;
            _reportDataRow["String_M"] = _elTableReportWorkingSet._String_M;
            _reportDataRow["String_N"] = _elTableReportWorkingSet._String_N;
            _reportDataRow["String_O"] = _elTableReportWorkingSet._String_O;
            _reportDataRow["String_P"] = _elTableReportWorkingSet._String_P;
            _reportDataRow["String_Q"] = _elTableReportWorkingSet._String_Q;
            _reportDataRow["String_R"] = _elTableReportWorkingSet._String_R;
            _reportDataRow["String_S"] = _elTableReportWorkingSet._String_S;
            _reportDataRow["String_T"] = _elTableReportWorkingSet._String_T;
            _reportDataRow["String_U"] = _elTableReportWorkingSet._String_U;
            _reportDataRow["String_V"] = _elTableReportWorkingSet._String_V;
            _reportDataRow["String_W"] = _elTableReportWorkingSet._String_W;
            _reportDataRow["String_X"] = _elTableReportWorkingSet._String_X;
            _reportDataRow["String_Y"] = _elTableReportWorkingSet._String_Y;
            _reportDataRow["String_Z"] = _elTableReportWorkingSet._String_Z;
            // The remaining string columns take whatever the latest record carries. Text from an
            // earlier record is lost whenever a later record with the same key brings a different
            // value, including a null.
            _reportDataRow["String_ZA"] = _elTableReportWorkingSet._String_ZA;
            _reportDataRow["String_ZB"] = _elTableReportWorkingSet._String_ZB;
            _reportDataRow["String_ZC"] = _elTableReportWorkingSet._String_ZC;
            _reportDataRow["String_ZD"] = _elTableReportWorkingSet._String_ZD;
            _reportDataRow["String_ZE"] = _elTableReportWorkingSet._String_ZE;
            _reportDataRow["String_ZF"] = _elTableReportWorkingSet._String_ZF;
            _reportDataRow["String_ZG"] = _elTableReportWorkingSet._String_ZG;
            _reportDataRow["String_ZH"] = _elTableReportWorkingSet._String_ZH;
            _reportDataRow["String_ZI"] = _elTableReportWorkingSet._String_ZI;
            _reportDataRow["String_ZJ"] = _elTableReportWorkingSet._String_ZJ;
            _reportDataRow["String_ZK"] = _elTableReportWorkingSet._String_ZK;
            _reportDataRow["String_ZL"] = _elTableReportWorkingSet._String_ZL;
            _reportDataRow["String_ZM"] = _elTableReportWorkingSet._String_ZM;
            _reportDataRow["String_ZN"] = _elTableReportWorkingSet._String_ZN;
            _reportDataRow["String_ZO"] = _elTableReportWorkingSet._String_ZO;
            _reportDataRow["String_ZP"] = _elTableReportWorkingSet._String_ZP;
            _reportDataRow["String_ZQ"] = _elTableReportWorkingSet._String_ZQ;
            _reportDataRow["String_ZR"] = _elTableReportWorkingSet._String_ZR;
            _reportDataRow["String_ZS"] = _elTableReportWorkingSet._String_ZS;
            _reportDataRow["String_ZT"] = _elTableReportWorkingSet._String_ZT;
            _reportDataRow["String_ZU"] = _elTableReportWorkingSet._String_ZU;
            _reportDataRow["String_ZV"] = _elTableReportWorkingSet._String_ZV;
            _reportDataRow["String_ZW"] = _elTableReportWorkingSet._String_ZW;
            _reportDataRow["String_ZX"] = _elTableReportWorkingSet._String_ZX;
            _reportDataRow["String_ZY"] = _elTableReportWorkingSet._String_ZY;
            // The method returns without setting RowState itself. Changing values moves an
            // Unchanged row to Modified, while a row still in the Added state stays Added.
            _reportDataRow["String_ZZ"] = _elTableReportWorkingSet._String_ZZ;
        }
        
        //========================================
        #region [Update/Insert Report Table]
        //====================================
        /// <summary>
        /// Method untuk melakukan Control Insert dan Update ke dalam Work Report
        /// Setelah melakukan Executing Logic Analis Data
        /// </summary>
        public static void _RetrieveFromDataTableInsertOrUpdate(DataTable _reportDataTable, TableReportWorkingSet _elTableReportWorkingSet)
        {
            // flag records whether the scan found and updated a row. After the loop, it decides
            // whether the record still needs inserting.
            Boolean flag = false;
            // The scan is linear over all rows, with no index or key lookup. Merging m records
            // into a table that grows to n rows therefore costs on the order of m times n
            // comparisons.
            foreach (DataRow _dtrow in _reportDataTable.Rows)
            {
                // Rows are matched on String_A alone, using == on strings, which is an ordinal,
                // case-sensitive comparison, so keys K1 and k1 produce separate rows. The cell's
                // ToString never returns null, so a record whose _String_A is null can never match
                // and is always inserted as a new row.
                if (_dtrow["String_A"].ToString() == _elTableReportWorkingSet._String_A)
                {
                    //jika sama maka update ke dataschema
                    _UpdateDataRow(_dtrow, _elTableReportWorkingSet);
                    // Setting flag before leaving the loop is what prevents the insert below.
                    // Without it, the merged record would also be appended as a duplicate row.
                    flag = true;
                    // Stopping at the first match means at most one row is updated per record. If
                    // the table already holds several rows with the same String_A, for example
                    // from direct calls to _InsertToDataRow, only the earliest of them receives
                    // the merge.
                    break;
                    
                }
               
            }
            //Jika Data Belum ada/nothing maka Insert ke dalam Work Dan Table Report
            if (!flag)
            {
                // The insert runs only after the foreach has ended, so the row collection is never
                // changed while it is being enumerated. On an empty table the loop body never
                // runs, flag stays false, and the first record becomes row 0. A second record with
                // the same key then updates row 0, and one with a new key becomes row 1.
                _InsertToDataRow(_reportDataTable, _elTableReportWorkingSet);
            }
          
        }
        #endregion

    }

}
