/*
 * Builds SQL Server catalog queries and DDL statements as text and runs them through DataAccess.
 * Each public method first gets a DataAccess model from
 * AssignDataBaseInformation._AssignAccessDataBaseData, keyed by a fixed string, then writes the
 * statement into _SqlCommandString and hands the same model to a DataAccess routine. Query methods
 * store the result in _RetrieveDataSet and return the whole model, while command methods return
 * only _ErrorMessage. Database, table and file names are put into the templates by text
 * replacement after passing through _QuoteIdentifier or _QuoteLiteral, so no command parameters
 * are used.
 */
using System;
using System.Data;

using Utility.Entity;

namespace Utility.Data
{
    /// <summary>
    /// Holds only static helpers; nothing here reads or writes instance state, so the public
    /// constructor creates an empty object.
    /// </summary>
    public class SQLServerViews
    {
        public SQLServerViews()
        {
        }

        /// <summary>
        /// Lists the user databases on the server reached by the "DatabaseList" settings, one row
        /// per database with its name and primary data file path, sorted by name. The four system
        /// databases are filtered out by name. The returned model carries the DataSet in
        /// _RetrieveDataSet together with whatever DataAccess recorded while running it.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveAllDataBaseInServer(TableSystemConstants _systemConstants)
        {
            // Every method here except _RetrieveDataSQLCommandStringByProgram uses this same
            // "DatabaseList" key when building its model.
            Utility.Entity.DataAccess _dbConnectionField  = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants ,"DatabaseList");

            // The filename column of master.dbo.sysdatabases holds the full path of the primary
            // data file, not just a folder, even though it is aliased databasefolder.
            _dbConnectionField._SqlCommandString = "SELECT               name AS databaseName, "
                                                 + "                     filename AS databasefolder "
                                                 + "  "
                                                 + "     FROM                 master.dbo.sysdatabases "
                                                 + "  "
                                                 + "     WHERE                name NOT IN ('master','model','msdb','tempdb') "
                                                 + "  "
                                                 + "     ORDER BY             name "
                                                 + "  ";

            // The statement travels inside the model, so it must be assigned before this call; the
            // DataSet that comes back is stored on the same model.
            _dbConnectionField._RetrieveDataSet       = DataAccess._RetrieveDataFromTable(_dbConnectionField);

            return _dbConnectionField;
        }

        /// <summary>
        /// Creates a database whose files go in _fileFolder: a 25 MB primary data file and a 7 MB
        /// log file, both growing by 10 MB, with the SQL_Latin1_General_CP1_CI_AS collation. The
        /// caller learns the outcome only through the returned _ErrorMessage string.
        /// </summary>
        public static String _CreateDataBaseInServer(TableSystemConstants _systemConstants, String _dataBaseName, String _fileFolder)
        {
            Utility.Entity.DataAccess _dbConnectionField = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants ,"DatabaseList");

            // The @ tokens are not SQL parameters, because CREATE DATABASE does not accept
            // variables for names; they are replaced as plain text below. The '@mdf' and '@ldf'
            // tokens already sit inside quotes, so those values only need their apostrophes
            // doubled.
            _dbConnectionField._SqlCommandString =  "create database @dataBaseName "
                                                 + "                      on      (name       = @dataBaseName, "
                                                 + "                               filename   = '@mdf', "
                                                 + "                               size       = 25mb, "
                                                 + "                               filegrowth = 10mb ) "
                                                 + "                      log on  (name       = @dataBaseNameLog, "
                                                 + "                               filename   = '@ldf', "
                                                 + "                               size       = 7mb, "
                                                 + "                               filegrowth = 10mb ) "
                                                 + "                      COLLATE SQL_Latin1_General_CP1_CI_AS; ";

            // Example: _fileFolder "D:\Data" and _dataBaseName "Sales" give "D:\Data\Sales.mdf",
            // "D:\Data\Sales_Log.ldf" and the logical log name "Sales_Log". A folder that already
            // ends in a backslash gives a doubled separator, as in "D:\Data\\Sales.mdf".
            String _mdf = _fileFolder + "\\" + _dataBaseName + ".mdf";
            String _ldf = _fileFolder + "\\" + _dataBaseName + "_Log.ldf";
            String _dataBaseNameLog = _dataBaseName + "_Log";

            // This replacement must run before the one for @dataBaseName, because @dataBaseName is
            // a prefix of @dataBaseNameLog. In the other order, "@dataBaseNameLog" would turn into
            // "[Sales]Log" and the log file would get the wrong logical name.
            _dbConnectionField._SqlCommandString = _dbConnectionField._SqlCommandString.Replace("@dataBaseNameLog", _QuoteIdentifier(_dataBaseNameLog));
            // Replaces both the CREATE DATABASE target and the data file's logical name with the
            // bracketed form, for example Sales becomes [Sales].
            _dbConnectionField._SqlCommandString = _dbConnectionField._SqlCommandString.Replace("@dataBaseName", _QuoteIdentifier(_dataBaseName));
            // Only apostrophes are doubled here, so a path such as D:\Team's\Sales.mdf becomes
            // D:\Team''s\Sales.mdf inside the quotes already in the template.
            _dbConnectionField._SqlCommandString = _dbConnectionField._SqlCommandString.Replace("@mdf", _QuoteLiteral(_mdf));
            _dbConnectionField._SqlCommandString = _dbConnectionField._SqlCommandString.Replace("@ldf", _QuoteLiteral(_ldf));

            // Nothing is taken from this call except what it leaves on the model, which is why the
            // method returns _ErrorMessage next.
            DataAccess._SQL_DDLCommand(_dbConnectionField);

            return _dbConnectionField._ErrorMessage;
        }

        /// <summary>
        /// Passes the caller's SQL text unchanged, with no quoting or substitution, through the DDL
        /// path and returns the model's _ErrorMessage. Only the method name ties the statement to
        /// table creation.
        /// </summary>
        public static String _CreateDataTableFromCommandString(TableSystemConstants _systemConstants, String _commandLine)
        {
            Utility.Entity.DataAccess _dbConnectionField = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "DatabaseList");

            _dbConnectionField._SqlCommandString = _commandLine;

            DataAccess._SQL_DDLCommand(_dbConnectionField);
            return _dbConnectionField._ErrorMessage;
        }

        /// <summary>
        /// Takes the same steps as _CreateDataTableFromCommandString: the whole statement built by
        /// the caller goes to DataAccess._SQL_DDLCommand, so row inserts take the same route as
        /// DDL.
        /// </summary>
        public static String _InsertAllRowsFromCommandString(TableSystemConstants _systemConstants, String _commandLine)
        {
            Utility.Entity.DataAccess _dbConnectionField = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "DatabaseList");

            _dbConnectionField._SqlCommandString = _commandLine;

            DataAccess._SQL_DDLCommand(_dbConnectionField);

            return _dbConnectionField._ErrorMessage;
        }

        /// <summary>
        /// Differs from the two methods above only in the DataAccess routine it calls,
        /// _UpdatDataToTable instead of _SQL_DDLCommand. The statement is still passed through word
        /// for word, and only _ErrorMessage is returned.
        /// </summary>
        public static String _UpdateTableFromCommandString(TableSystemConstants _systemConstants, String _commandLine)
        {
            Utility.Entity.DataAccess _dbConnectionField = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "DatabaseList");

            _dbConnectionField._SqlCommandString = _commandLine;

            DataAccess._UpdatDataToTable(_dbConnectionField);

            return _dbConnectionField._ErrorMessage;
        }

        /// <summary>
        /// Runs a query supplied by the caller and returns the model with its DataSet. This is the
        /// only method here that builds its model with the "RetrieveSQL" key instead of
        /// "DatabaseList".
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveDataSQLCommandStringByProgram(TableSystemConstants _systemConstants, String _sqlCommandString)
        {
            Utility.Entity.DataAccess _dbConnectionField = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "RetrieveSQL");

            _dbConnectionField._SqlCommandString = _sqlCommandString;

            _dbConnectionField._RetrieveDataSet = DataAccess._RetrieveDataFromTable(_dbConnectionField);

            return _dbConnectionField;
        }
               
        /// <summary>
        /// Finds tables in a named database whose names match a LIKE pattern and returns schema and
        /// table name, sorted by schema and then by table. _tableName is the pattern itself: % and
        /// _ keep their wildcard meaning because _QuoteLiteral escapes only apostrophes, so "Inv%"
        /// matches every table whose name starts with Inv.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveTableInDataBaseByLikeName(TableSystemConstants _systemConstants, String _dataBaseName, String _tableName)
        {
            Utility.Entity.DataAccess _dataAccessModel  = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants ,"DatabaseList");

            // USE switches the batch to the target database, so the unqualified sys.tables and
            // sys.schemas views describe that database and not the connection's default one.
            // sys.schemas is joined to turn schema_ID into a schema name.
            _dataAccessModel._SqlCommandString = " USE                  @dataBaseName "
                                               + " "
                                               + " SELECT               sysSchemas.name      tableSchema, "
                                               + "                      sysTables.name       tableName "
                                               + " From                 sys.tables           sysTables "
                                               + " INNER JOIN           sys.schemas          sysSchemas "
                                               + "         ON           sysSchemas.schema_ID = sysTables.schema_ID "
                                               + " Where                sysTables.name like '@tableName' "
                                               + " "
                                               + " ORDER BY             sysSchemas.name, "
                                               + "                      sysTables.name "
                                               + " ";

            // Example: database "My]Db" becomes [My]]Db] after USE, and the pattern "Cust%" lands
            // unchanged between the quotes of the LIKE clause.
            _dataAccessModel._SqlCommandString = _dataAccessModel._SqlCommandString.Replace("@dataBaseName", _QuoteIdentifier(_dataBaseName));
            _dataAccessModel._SqlCommandString = _dataAccessModel._SqlCommandString.Replace("@tableName", _QuoteLiteral(_tableName));

            _dataAccessModel._RetrieveDataSet = DataAccess._RetrieveDataFromTable(_dataAccessModel);

            return _dataAccessModel;
        }
                        
        /// <summary>
        /// Returns one row per column of each table named _tableName in _dataBaseName, across all
        /// schemas, with data type, length, precision, nullability and default. Rows are ordered by
        /// schema and then by column position, so tables of the same name in different schemas come
        /// back as separate schema groups.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveColumnDataInTable(TableSystemConstants _systemConstants, String _dataBaseName, String _tableName)
        {
            Utility.Entity.DataAccess _dataAccessModel  = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants ,"DatabaseList");

            // No USE is needed here, because the three-part name [db].INFORMATION_SCHEMA.COLUMNS
            // reads the target database's view directly. The table name is matched exactly through
            // an N'' Unicode literal, not through LIKE.
            _dataAccessModel._SqlCommandString = " SELECT               table_catalog, "
                                               + "                      table_schema, "
                                               + "                      table_name, "
                                               + "                      column_name, "
                                               + "                      Ordinal_position, "
                                               + "                      column_default, "
                                               + "                      is_nullable, "
                                               + "                      data_type, "
                                               + "                      character_maximum_length, "
                                               + "                      numeric_precision, "
                                               + "                      numeric_scale, "
                                               + "                      numeric_precision_radix " 
                                               + "   FROM                 @dataBaseName.INFORMATION_SCHEMA.COLUMNS "
                                               + "   WHERE                TABLE_NAME = N'@tableName' "
                                               + "   ORDER BY             table_schema, "
                                               + "                        Ordinal_position "
                                               + " ";
            // Example: database Sales and table Item's give FROM
            // [Sales].INFORMATION_SCHEMA.COLUMNS and TABLE_NAME = N'Item''s'.
            _dataAccessModel._SqlCommandString = _dataAccessModel._SqlCommandString.Replace("@dataBaseName", _QuoteIdentifier(_dataBaseName));
            _dataAccessModel._SqlCommandString = _dataAccessModel._SqlCommandString.Replace("@tableName", _QuoteLiteral(_tableName));

            _dataAccessModel._RetrieveDataSet = DataAccess._RetrieveDataFromTable(_dataAccessModel);

            return _dataAccessModel;
        }
                
        /// <summary>
        /// Lists every key-constraint column of the named table, covering primary-key, unique and
        /// foreign-key constraints, with the constraint name, the constraint type and the column's
        /// position in the table. For foreign-key columns the LEFT OUTER JOINs add the referenced
        /// table, the referenced column and its position; for other keys those referential columns
        /// come back null. The result has no ORDER BY.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveAllKeyInformationByTableName(TableSystemConstants _systemConstants, String _dataBaseName, String _tableName)
        {
            Utility.Entity.DataAccess _dataAccessModel = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "DatabaseList");

            // REFERENTIAL_CONSTRAINTS maps a foreign key to the UNIQUE_CONSTRAINT_NAME it points
            // at. Joining KEY_COLUMN_USAGE a second time on that name, and on equal
            // ORDINAL_POSITION, pairs each foreign-key column with the matching column of the
            // referenced key, so a two-column foreign key gives two rows rather than four. The
            // INFORMATION_SCHEMA views are unqualified, so they describe the database chosen by
            // USE.
            _dataAccessModel._SqlCommandString = " USE                  @dataBaseName "
                                               + " "
                                               + " SELECT               DataTableKeyColumnUsage.TABLE_SCHEMA                     AS DataTableScheam, "
                                               + "                      DataTableKeyColumnUsage.TABLE_CATALOG                    AS DataTableCatalog, "
                                               + "                      DataTableKeyColumnUsage.TABLE_NAME                       AS DataTableName, "
                                               + "                      DataTableColumns.COLUMN_NAME                             AS DataTableColumnName, "
                                               + "                      DataTableKeyColumnUsage.CONSTRAINT_NAME                  AS KeyConstraintName, "
                                               + "                      DataTableConstraints.CONSTRAINT_TYPE                     AS KeyConstrainType, "
                                               + "                      DataTableColumns.ORDINAL_POSITION                        AS DataTableColumnOrdinalPosition, "
                                               + "                      ReferentialDataTableKeyColumnUsage.TABLE_SCHEMA          AS ReferentialDataTableScheam, "
                                               + "                      ReferentialDataTableKeyColumnUsage.TABLE_CATALOG         AS ReferentialDataTableCatalog, "
                                               + "                      ReferentialDataTableKeyColumnUsage.TABLE_NAME            AS ReferentialTableName, "
                                               + "                      ReferentialDataTableKeyColumnUsage.COLUMN_NAME           AS ReferentialTableColumnName, "
                                               + "                      ReferentialDataTableColumns.ORDINAL_POSITION             AS ReferentialTableColumnOrdinalPosition, "
                                               + "                      ReferentialDataTableKeyColumnUsage.CONSTRAINT_SCHEMA     AS ReferentialDatabaseConstraintScheam, "
                                               + "                      ReferentialDataTableKeyColumnUsage.CONSTRAINT_CATALOG    AS ReferentialDatabaseConstraintCatalog, "
                                               + "                      DataTableKeyColumnUsage.CONSTRAINT_SCHEMA                AS DatabaseConstraintScheam, "
                                               + "                      DataTableKeyColumnUsage.CONSTRAINT_CATALOG               AS DatabaseConstraintCatalog "

                                               + "    FROM                 INFORMATION_SCHEMA.KEY_COLUMN_USAGE                      DataTableKeyColumnUsage "
                                               + "                                                                                  " 
                                               + "    INNER JOIN           INFORMATION_SCHEMA.COLUMNS                          DataTableColumns  "
                                               + "          ON           DataTableColumns.TABLE_NAME                         =    DataTableKeyColumnUsage.TABLE_NAME  " 
                                               + "                   AND DataTableColumns.COLUMN_NAME                        =    DataTableKeyColumnUsage.COLUMN_NAME " 
                                               + "                                                                                 "  
                                               + "    INNER JOIN           INFORMATION_SCHEMA.TABLE_CONSTRAINTS                DataTableConstraints "
                                               + "          ON           DataTableConstraints.CONSTRAINT_NAME                =    DataTableKeyColumnUsage.CONSTRAINT_NAME "
                                               + "                                                                                 "
                                               + "    LEFT OUTER JOIN      INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS          DataTableReferentialConstraints "
                                               + "          ON           DataTableReferentialConstraints.CONSTRAINT_NAME     =    DataTableKeyColumnUsage.CONSTRAINT_NAME "
                                               + "                                                        "
                                               + "    LEFT OUTER JOIN      INFORMATION_SCHEMA.KEY_COLUMN_USAGE                 ReferentialDataTableKeyColumnUsage "
                                               + "          ON           ReferentialDataTableKeyColumnUsage.CONSTRAINT_NAME  =    DataTableReferentialConstraints.UNIQUE_CONSTRAINT_NAME "
                                               + "                   AND ReferentialDataTableKeyColumnUsage.ORDINAL_POSITION =    DataTableKeyColumnUsage.ORDINAL_POSITION "
                                               + " LEFT OUTER JOIN      INFORMATION_SCHEMA.COLUMNS                          ReferentialDataTableColumns  "
                                               + "          ON           ReferentialDataTableColumns.TABLE_NAME              =    ReferentialDataTableKeyColumnUsage.TABLE_NAME " 
                                               + "                   AND ReferentialDataTableColumns.COLUMN_NAME             =    ReferentialDataTableKeyColumnUsage.COLUMN_NAME "
                                               + "                                                                                "     
                                               + "    WHERE                DataTableKeyColumnUsage.TABLE_NAME = '@tableName'"
                                               + "                                                                                "
                                               + " ";

            // Substitutes the same way as the other catalog queries: [name] for USE, and the table
            // name with apostrophes doubled, matched exactly.
            _dataAccessModel._SqlCommandString = _dataAccessModel._SqlCommandString.Replace("@dataBaseName", _QuoteIdentifier(_dataBaseName));
            _dataAccessModel._SqlCommandString = _dataAccessModel._SqlCommandString.Replace("@tableName", _QuoteLiteral(_tableName));

            _dataAccessModel._RetrieveDataSet = DataAccess._RetrieveDataFromTable(_dataAccessModel);


            return _dataAccessModel;
        }



        /// <summary>
        /// Returns the columns of each primary-key and unique constraint on the named table, read
        /// from the sys catalog views. Each row carries the constraint's type_desc and the column's
        /// key_ordinal, which is its 1-based position within the key rather than within the table.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrievePrimaryKeyInformationByTableName(TableSystemConstants _systemConstants,  String _dataBaseName, String _tableName)
        {
            Utility.Entity.DataAccess _dataAccessModel = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "DatabaseList");

            // sys.key_constraints points at its backing index through unique_index_id. Joining
            // sys.index_columns on that index, and then sys.columns on column_id, turns the
            // constraint into its column names. Example: a primary key on (OrderId, LineNo) gives
            // two rows, with DataTableColumnOrdinalPosition 1 and 2.
            _dataAccessModel._SqlCommandString = " USE                  @dataBaseName "
                                               + " "
                                               + " SELECT               TableSchemas.name                                            as DataTableSchema, "
                                               + "                      DataTable.name                                               as TableName, "
                                               + "                      DataTableColumn.name                                         as DataTableColumnName, "
                                               + "                      KeyConstraints.name                                          as KeyConstrainName, "
                                               + "                      KeyConstraints.type_desc                                     as KeyConstrainType, "
                                               + "                      DataTableColumnIndex.key_ordinal                             AS DataTableColumnOrdinalPosition " 
                                               + "                                                                                                                     "
                                               + "   FROM                 sys.key_constraints                                KeyConstraints  "
                                               + "                                                                                         "
                                               + "   INNER JOIN           sys.tables                                         DataTable                                   "
                                               + "           ON           DataTable.object_id                                          = KeyConstraints.parent_object_id "  
                                               + "                                                                                       "
                                               + "   INNER JOIN           sys.schemas                                        TableSchemas   "
                                               + "         ON             TableSchemas.schema_id                                       = DataTable.schema_id "
                                               + "                                                                                                "
                                               + "   INNER JOIN           sys.index_columns                                  DataTableColumnIndex "
                                               + "         ON             DataTableColumnIndex.object_id                               = DataTable.object_id "
                                               + "                  AND   DataTableColumnIndex.index_id                                = KeyConstraints.unique_index_id  "
                                               + "                                                                                                                 "
                                               + "   INNER JOIN           sys.columns                                        DataTableColumn "
                                               + "         ON             DataTableColumn.object_id                                    = DataTable.object_id "
                                               + "                  AND   DataTableColumn.column_id                                    = DataTableColumnIndex.column_id "
                                               + "                                                                                                                  "
                                               + "   WHERE                DataTable.name                                               = '@tableName'                    "
                                               + "                                                                                                                  "
                                               + " ";

            _dataAccessModel._SqlCommandString = _dataAccessModel._SqlCommandString.Replace("@dataBaseName", _QuoteIdentifier(_dataBaseName));
            _dataAccessModel._SqlCommandString = _dataAccessModel._SqlCommandString.Replace("@tableName", _QuoteLiteral(_tableName));

            _dataAccessModel._RetrieveDataSet = DataAccess._RetrieveDataFromTable(_dataAccessModel);

            return _dataAccessModel;
        }
                

        /// <summary>
        /// Returns one row per column pair of each foreign key declared on the named table: the
        /// local column, the constraint name and type, and the referenced table and column.
        /// OBJECT_NAME and COL_NAME resolve ids to names in the current database, which is why the
        /// batch starts with USE.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveForeignKeyInformationByTableName(TableSystemConstants _systemConstants, String _dataBaseName, String _tableName)
        {
            Utility.Entity.DataAccess _dataAccessModel  = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants ,"DatabaseList");

                // DataTableColumnOrdinalPositon carries parent_column_id, which is the column's id
                // within its table, not its position within the foreign key. The WHERE clause
                // compares OBJECT_NAME of the parent table with the literal, so the match is exact
                // and covers every schema.
                _dataAccessModel._SqlCommandString = " USE                  @dataBaseName "
                                                   + " "
                                                   + " SELECT               TableSchemas.name                                                 AS DataTableSchema, "
                                                   + "                      OBJECT_NAME(DataTableForeignKeys.parent_object_id)                AS TableName, "
                                                   + "                      COL_NAME(DataTableForeignKeyColumns.parent_object_id, "
                                                   + "                               DataTableForeignKeyColumns.parent_column_id)             AS DataTableColumnName, "
                                                   + "                      DataTableForeignKeys.name                                         AS KeyConstrainName, "
                                                   + "                      DataTableForeignKeys.type_desc                                    AS KeyConstrainType, "
                                                   + "                      DataTableForeignKeyColumns.parent_column_id                       AS DataTableColumnOrdinalPositon, "
                                                   + "                      OBJECT_NAME (DataTableForeignKeys.referenced_object_id)           AS ReferenceTableName, "
                                                   + "                      COL_NAME(DataTableForeignKeyColumns.referenced_object_id, "
                                                   + "                               DataTableForeignKeyColumns.referenced_column_id)         AS ReferenceColumnName "

                                                   + " FROM                 sys.foreign_keys                                        DataTableForeignKeys "
                                                   + "                                                                                                  "
                                                   + " INNER JOIN           sys.foreign_key_columns                                 DataTableForeignKeyColumns "
                                                   + "       ON             DataTableForeignKeys.OBJECT_ID                        =       DataTableForeignKeyColumns.constraint_object_id"
                                                   + "                                                                                                        "
                                                   + " INNER JOIN           sys.tables                                              DataTable "
                                                   + "       ON             DataTable.object_id                                   =       DataTableForeignKeys.parent_object_id "
                                                   + "                                                                                                            "
                                                   + " INNER JOIN           sys.schemas                                             TableSchemas "
                                                   + "       ON             TableSchemas.schema_id                                =       DataTable.schema_id "
                                                   + "                                                                                                        "
                                                   + " WHERE                OBJECT_NAME(DataTableForeignKeys.parent_object_id)    =      '@tableName' "
                                                   + " ";


            _dataAccessModel._SqlCommandString = _dataAccessModel._SqlCommandString.Replace("@dataBaseName", _QuoteIdentifier(_dataBaseName));
            _dataAccessModel._SqlCommandString = _dataAccessModel._SqlCommandString.Replace("@tableName", _QuoteLiteral(_tableName));

            _dataAccessModel._RetrieveDataSet = DataAccess._RetrieveDataFromTable(_dataAccessModel);

            return _dataAccessModel;
        }

        /// <summary>
        /// Wraps a name in square brackets for use as a SQL Server identifier and doubles any ]
        /// inside it so it cannot close the identifier early; for example "a]b" becomes "[a]]b]". A
        /// null name gives null, and string.Replace with a null replacement deletes the placeholder
        /// altogether.
        /// </summary>
        private static String _QuoteIdentifier(String _name)
        {
            return _name == null ? null : "[" + _name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Doubles apostrophes so the value can sit inside a single-quoted literal already in the
        /// templates. It adds no quotes itself and leaves LIKE wildcards alone; for example
        /// "Item's" becomes "Item''s". A null value stays null, which makes the caller's Replace
        /// delete the placeholder and leaves the empty literal ''.
        /// </summary>
        private static String _QuoteLiteral(String _value)
        {
            return _value == null ? null : _value.Replace("'", "''");
        }
    }
}
