/*
 * Runs full SQL Server database backups to disk files and installs a backup stored procedure on
 * the server. Each public method asks AssignDataBaseInformation for a DataAccess object under the
 * "BackUp" key, builds T-SQL text in its _SqlCommandString, hands that object to
 * DataAccess._SQL_DDLCommand, and returns the _ErrorMessage left on it. Backup commands come from
 * a template whose @ tokens are swapped by string replacement, with _QuoteLiteral and _QuoteName
 * escaping the file path and database name. The three timestamped variants differ in how they
 * assemble the file name and choose the database name.
 */
using System;
using System.Data.SqlClient;
using System.Security.Principal;

namespace Utility.Data
{
    /// <summary>
    /// Holds no fields, and its constructor does nothing; every method is static, so no call order
    /// or shared state links them.
    /// </summary>
    public class BackupDataBase
    {
        public BackupDataBase()
        {
        }

        /// <summary>
        /// Escapes a value for a T-SQL single-quoted literal by doubling each quote, e.g.
        /// D:\Bak\it's.bak becomes D:\Bak\it''s.bak; null comes back as null.
        /// </summary>
        private static string _QuoteLiteral(string _value)
        {
            return _value == null ? null : _value.Replace("'", "''");
        }

        /// <summary>
        /// Makes a bracket-delimited T-SQL identifier, doubling any closing bracket so it stays
        /// inside the delimiters, e.g. my]db becomes [my]]db]; null comes back as null.
        /// </summary>
        private static string _QuoteName(string _name)
        {
            return _name == null ? null : "[" + _name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Backs up _databaseName to exactly _destinationPath and passes the finished command text
        /// back through _backupCommand, which is set before the command runs, so the caller gets it
        /// even if execution fails.
        /// </summary>
        public static string _BackupDataBase(Utility.Entity.TableSystemConstants _systemConstants, string _destinationPath, string _databaseName, ref string _backupCommand)
        {
			Utility.Entity.DataAccess _dataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "BackUp");

             // The @ tokens are plain text markers, not SqlCommand parameters, so the quoting
             // helpers do all the escaping. WITH INIT overwrites any backup sets already in the
             // target file.
             _dataAccess._SqlCommandString = "BACKUP DATABASE @database TO DISK = '@fileText' WITH INIT";
             // The path lands inside quotes already in the template, so it gets literal escaping,
             // not brackets.
             _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@fileText", _QuoteLiteral(_destinationPath));
             _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@database", _QuoteName(_databaseName));
             _backupCommand = _dataAccess._SqlCommandString;
             Utility.Data.DataAccess._SQL_DDLCommand(_dataAccess);

            return _dataAccess._ErrorMessage;
        }

        /// <summary>
        /// Takes the database as a dotted path and strips its dots both for the file name and for
        /// the database name, e.g. SystemManager. becomes SystemManager.
        /// </summary>
        public static string _BackupDataBase(Utility.Entity.TableSystemConstants _systemConstants, string _dataBasePath, string _backupFileFolder)
        {
			Utility.Entity.DataAccess _dataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "BackUp");
            string _backupFileName;

            System.DateTime _date;
            _date = System.DateTime.Now;

			// The file name is folder, then a four-digit year, then two-digit month, day, hour and
			// minute (twelve digits of local time), then the dotless path, then .BCK. Nothing is
			// put between the folder and the digits, so the folder needs its trailing separator:
			// D:\Bak\ with SystemManager. gives D:\Bak\<twelve digits>SystemManager.BCK. With
			// minute resolution, two runs in the same minute write to the same file.
			_backupFileName = _backupFileFolder + String.Format("{0:D4}", _date.Year) + 
													String.Format("{0:D2}", _date.Month) + 
													String.Format("{0:D2}", _date.Day) + 
													String.Format("{0:D2}", _date.Hour) + 
													String.Format("{0:D2}", _date.Minute) +  _dataBasePath.Replace(".", "") + ".BCK";

            _dataAccess._SqlCommandString = "BACKUP DATABASE @dataTable TO DISK = '@fileText' WITH INIT";
            _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@fileText", _QuoteLiteral(_backupFileName.ToString()));
            _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@dataTable", _QuoteName(_dataBasePath.Replace(".","")));
            Utility.Data.DataAccess._SQL_DDLCommand(_dataAccess);

            return _dataAccess._ErrorMessage;
        }

        /// <summary>
        /// Same flow as the previous overload, but it takes a plain database name and puts it after
        /// the timestamp in the file name.
        /// </summary>
        public static string _BackupDataBase(string _backupFileFolder, string _dataBaseName, Utility.Entity.TableSystemConstants _systemConstants)
        {
			Utility.Entity.DataAccess _dataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "BackUp");
			
			System.DateTime _date;
            _date = System.DateTime.Now;

            string _backupFileName;

			_backupFileName = _backupFileFolder + 
												String.Format("{0:D4}", _date.Year) + 
												String.Format("{0:D2}", _date.Month) + 
												String.Format("{0:D2}", _date.Day) + 
												String.Format("{0:D2}", _date.Hour) + 
												String.Format("{0:D2}", _date.Minute) +  _dataBaseName + ".BCK";

            _dataAccess._SqlCommandString = "BACKUP DATABASE @dataTable TO DISK = '@fileText' WITH INIT";
            _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@fileText", _QuoteLiteral(_backupFileName.ToString()));

            // The name System is an alias: it is replaced by systemManagerDataBasePath without its
            // dot (SystemManager) and inserted without brackets. Any other name is bracket-quoted
            // by _QuoteName.
            switch(_dataBaseName)
            {
                case "System":
                    _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@dataTable", Utility.Data.Constants.systemManagerDataBasePath.ToString().Replace(".", ""));
                    break;
                default:
                    _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@dataTable", _QuoteName(_dataBaseName));
                    break;
            }

            Utility.Data.DataAccess._SQL_DDLCommand(_dataAccess);

            return _dataAccess._ErrorMessage;
        }

        /// <summary>
        /// Differs from the previous method only in the file name: the database name comes before
        /// the timestamp, e.g. D:\Bak\ and Sales give D:\Bak\Sales&lt;twelve digits&gt;.BCK.
        /// </summary>
        public static string _BeforeUpdateBackupDataBase(string _backupFileFolder, string _dataBaseName, Utility.Entity.TableSystemConstants _systemConstants)
        {
            Utility.Entity.DataAccess _dataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "BackUp");
            
            System.DateTime _date;
            _date = System.DateTime.Now;

            string _backupFileName;


            _backupFileName = _backupFileFolder + _dataBaseName +
                                                String.Format("{0:D4}", _date.Year) +
                                                String.Format("{0:D2}", _date.Month) +
                                                String.Format("{0:D2}", _date.Day) +
                                                String.Format("{0:D2}", _date.Hour) +
                                                String.Format("{0:D2}", _date.Minute) + ".BCK";

            _dataAccess._SqlCommandString = "BACKUP DATABASE @dataTable TO DISK = '@fileText' WITH INIT";
            _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@fileText", _QuoteLiteral(_backupFileName.ToString()));

            switch (_dataBaseName)
            {
                case "System":
                    _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@dataTable", Utility.Data.Constants.systemManagerDataBasePath.ToString().Replace(".", ""));
                    break;
                default:
                    _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@dataTable", _QuoteName(_dataBaseName));
                    break;
            }

            Utility.Data.DataAccess._SQL_DDLCommand(_dataAccess);

            return _dataAccess._ErrorMessage;
        }

        /// <summary>
        /// Sends one batch to master. It turns on advanced options, xp_cmdshell and Ole Automation
        /// Procedures through sp_configure, and drops dbo.AutoBackup if sysobjects lists it as a
        /// procedure. It then creates the procedure anew and sets xp_cmdshell and Ole Automation
        /// Procedures back to 0.
        /// </summary>
        public static string _CreateAutoBackupStoreProcedure(Utility.Entity.TableSystemConstants _systemConstants)
        {

			Utility.Entity.DataAccess _dataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "BackUp");

			// Each fragment begins with a space so the joined statements stay separated.
			// RECONFIGURE after each sp_configure applies that setting. The other two options are
			// advanced options, so show advanced options must be on first. CREATE PROCEDURE must
			// start its own batch, which is why it runs through EXEC of a string.
			_dataAccess._SqlCommandString = "use master " +
											" exec sp_configure 'show advanced options',1 " +
											" reconfigure " +
											" exec sp_configure 'xp_cmdshell',1 " +
											" reconfigure " +
											" exec sp_configure 'Ole Automation Procedures',1 " +
											" reconfigure " +
											" if exists ( "+
											"             select * "+
											"                       from   dbo.sysobjects "+
											"             where  id = object_id(N'[dbo].AutoBackup') "+ 
											"                        and OBJECTPROPERTY(id, N'IsProcedure') = 1) "+
											" drop procedure [dbo].AutoBackup "+

											" EXEC (' CREATE PROCEDURE [dbo].AutoBackup "+
											" (	@database      sysname,             "+      
											"  	@optype        varchar(7),          "+  
											"	@backupwith    varchar(500) = NULL, "+  
											"	@backupfldr    varchar(200) = NULL, "+  
											"	@reportfldr    varchar(200) = NULL, "+  
											"	@verify        bit = 1,             "+  
											"	@verifywith    varchar(500) = NULL, "+  
											"	@dbretainunit  varchar(10)  = NULL, "+  
											"	@dbretainval   int = 1,             "+  
											"	@report        bit = 1,             "+  
											"	@rptretainunit varchar(10)  = NULL, "+  
											"	@rptretainval  int = 1,             "+  
											"	@checkattrib   bit = 0,             "+  
											"	@delfirst      bit = 0,             "+  
											"	@debug         bit = 0,             "+  
											"	@compression   bit = 0              "+  
											"	)                                   "+  
											" AS                                    "+  
											" ') "+
											" SET NOCOUNT ON   "+  
											" SET ARITHABORT ON   "+  
											" SET DATEFORMAT YMD   "+  
											  
											" DECLARE @fso             int    "+  
											" DECLARE @file            int    "+  
											" DECLARE @reportfilename  varchar(500)    "+  
											" DECLARE @backupfilename  varchar(500)    "+  
											" DECLARE @delfilename     varchar(500)    "+  
											" DECLARE @cmd             varchar(650)    "+  
											" DECLARE @backupfldrorig  varchar(200)    "+  
											" DECLARE @databaseorig    sysname    "+  
											" DECLARE @table           nvarchar(600)    "+  
											" DECLARE @exists          varchar(5)    "+  
											" DECLARE @err             int    "+  
											" DECLARE @start           datetime    "+  
											" DECLARE @finish          datetime    "+  
											" DECLARE @runtime         datetime    "+  
											" DECLARE @output          varchar(200)    "+  
											" DECLARE @errormsg        varchar(210)    "+  
											" DECLARE @datepart        nchar(2)    "+  
											" DECLARE @execmd          nvarchar(1000)    "+  
											" DECLARE @delcmd          nvarchar(1000)   "+   
											" DECLARE @exemsg          varchar(8000)    "+  
											" DECLARE @filecount       int            ; SET @filecount    = 0   "+  
											" DECLARE @delcount        int            ; SET @delcount     = 0   "+  
											" DECLARE @hr              int            ; SET @hr           = 0   "+  
											" DECLARE @ret             int            ; SET @ret          = 0   "+  
											" DECLARE @cmdret          int            ; SET @cmdret       = 0   "+  
											" DECLARE @delbkflag       int            ; SET @delbkflag    = 0   "+  
											" DECLARE @delrptflag      int            ; SET @delrptflag   = 0   "+  
											" DECLARE @filecrt         int            ; SET @filecrt      = 0   "+  
											" DECLARE @user            sysname        ; SET @user         = SUSER_SNAME()   "+  
											" DECLARE @jobdt           datetime       ; SET @jobdt        = GETDATE()   "+  
											" DECLARE @jobstart        char(12)       ;     "+  
											" DECLARE @stage           int            ; SET @stage        = 1   "+  
											" DECLARE @compressok      bit            ; SET @compressok   = 0   "+  
											" DECLARE @versionmajor    int                 "+  
											" DECLARE @engineedition   int   "+

											" SET @jobstart = CONVERT(char(8),@jobdt,112)+LEFT(REPLACE(CONVERT(char(8),@jobdt,108),':',''),4)       " +
											" exec sp_configure 'Ole Automation Procedures',0 " +
											" reconfigure " +
											" exec sp_configure 'xp_cmdshell',0 " +
											" reconfigure " ;  

            // The single call executes the whole batch. In it, @jobstart joins CONVERT style 112
            // (yyyymmdd) with the first four characters of style 108 after its colons are removed
            // (hhmi), giving twelve characters to fill its char(12).
            Utility.Data.DataAccess._SQL_DDLCommand(_dataAccess);

            return _dataAccess._ErrorMessage;
        }

    }
}
