/*
 * Static helpers that run SQL Server statements and read or write text files in code page 950. The
 * database methods are driven by a Utility.Entity.DataAccess object that carries the connection
 * details, the SQL text, the message language and the log settings. The methods that run a command
 * clear _ErrorMessage and build a connection string with _SetDataBaseConnectionString. They then
 * run their command, and on SqlException fill _ErrorMessage through _GetInformationOfErrorMessage
 * instead of throwing. Most of them then call _SaveToLogFile, which appends the SQL to a
 * transaction log and, when _ErrorMessage is set, the SQL and the message to an error log, so
 * callers test _ErrorMessage after a call to learn whether it failed.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.IO;

namespace Utility.Data
{
	///<summary> 
	/// Class        : Class DataAccess
	/// Description  : define data accesss function
	/// History      : 2006.08.01  First release
	///				   2010.10.01  Rewrite all's program
	///				   2011.17.01  If 208 show Oject not fond !
	///</summary>

	public class DataAccess
	{
		public DataAccess()
		{
		}
		/// <summary>
		/// Checks that the server can be reached by opening and then closing one connection. It
		/// returns false only when a SqlException was caught and wrote _ErrorMessage; other
		/// exceptions reach the caller, and nothing is logged.
		/// </summary>
		public static Boolean _ConnectToDataBase(Utility.Entity.DataAccess _elDataAccess)
		{
			Boolean _successfulCompleted = true;

			_elDataAccess._ErrorMessage = null;


			string _connectionString = _SetDataBaseConnectionString(_elDataAccess);
			string _sqlCommandString = _elDataAccess._SqlCommandString;


			SqlConnection myConnection = new SqlConnection(_connectionString);

			try
			{
				SqlCommand mySqlCommand = myConnection.CreateCommand();
				mySqlCommand.CommandText = _sqlCommandString;

				SqlDataAdapter mySqlDataAdapter = new SqlDataAdapter();
				mySqlDataAdapter.SelectCommand = mySqlCommand;

				myConnection.Open();

			}
			catch (SqlException sqle)
			{
				_GetInformationOfErrorMessage(_elDataAccess, sqle);
			}
			finally
			{
				// Closing in finally returns the connection to the pool whether or not Open
				// succeeded.
				if (myConnection != null) myConnection.Close();
			}

			if (_elDataAccess._ErrorMessage != null) _successfulCompleted = false;


			return _successfulCompleted;

		}
		/// <summary>
		/// Fills a new DataSet from _SqlCommandString under a table named _DataSetName and logs the
		/// call either way. A SqlException is not rethrown, so the caller must test _ErrorMessage,
		/// because the returned DataSet alone does not show the failure.
		/// </summary>
		public static DataSet _RetrieveDataFromTable(Utility.Entity.DataAccess _elDataAccess)
		{
			DataSet myDataSet = new DataSet();

			_elDataAccess._ErrorMessage = null;

			string _connectionString = _SetDataBaseConnectionString(_elDataAccess);
			string _sqlCommandString = _elDataAccess._SqlCommandString;

			SqlConnection myConnection = new SqlConnection(_connectionString);

			try
			{
				SqlCommand mySqlCommand = myConnection.CreateCommand();
				mySqlCommand.CommandText = _sqlCommandString;

				SqlDataAdapter mySqlDataAdapter = new SqlDataAdapter();
				mySqlDataAdapter.SelectCommand = mySqlCommand;

				myConnection.Open();

				// Because the connection is already open, Fill leaves it open and the finally
				// block closes it.
				mySqlDataAdapter.Fill(myDataSet, _elDataAccess._DataSetName);
			}
			catch (SqlException sqle)
			{
				_GetInformationOfErrorMessage(_elDataAccess, sqle);
			}
			finally
			{
				if (myConnection != null) myConnection.Close();
			}

			_SaveToLogFile(_elDataAccess);

			return myDataSet;
		}
		/// <summary>
		///  Open Stream File, CodePage = 950
		///	 Example : _OpenStreamReader(String _filePath, String _fileName, String _fileType, out String _message)
		/// </summary>
		/// <param name="_filePath"></param>
		/// <param name="_fileName"></param>
		/// <param name="_fileType"></param>
		/// <returns> return OpenStreamReader </returns>
		/// 

		public static StreamReader _OpenStreamReader(String _filePath, String _fileName, String _fileType, out String _message)
		{
			_message = null;

			Encoding _codePage = Encoding.GetEncoding(950);
			// The path is plain concatenation with no separator added, so _filePath must end with
			// one: "logs\\" + "in" + "." + "TXT" gives "logs\\in.TXT".
			String _streamFile = (_filePath + _fileName + "." + _fileType);
			StreamReader _sr = null;
			try
			{
				_sr = new StreamReader(_streamFile, _codePage);

			}
			catch (System.Exception _e)
			{
				// Any exception, such as a missing file, yields a null reader and its text in
				// _message, so callers must check _message before reading.
				_message = _e.Message;
			}
			finally { }
		 
			return _sr;
		}
		/// <summary>
		/// Returns null once the end of the stream is reached, which callers use to end their read
		/// loop.
		/// </summary>
		public static String _ReadStreamTextLine(StreamReader _streamReader)
		{
			return _streamReader.ReadLine();
		}
		public static void _CloseStreamReader(StreamReader _streamReader)
		{
			_streamReader.Close();
		}
		/// <summary>
		/// Runs a statement that returns no rows, such as DDL, outside any transaction, then logs
		/// the SQL. Open is called before the try block, so a failure to connect is thrown to the
		/// caller rather than written to _ErrorMessage.
		/// </summary>
		public static void _SQL_DDLCommand(Utility.Entity.DataAccess _elDataAccess)
		{

			_elDataAccess._ErrorMessage = null;

			string _connectionString = _SetDataBaseConnectionString(_elDataAccess);
			string _sqlCommandString = _elDataAccess._SqlCommandString;


			SqlConnection myConnection = new SqlConnection(_connectionString);
			myConnection.Open();

			try
			{
				SqlCommand mySqlCommand = myConnection.CreateCommand();
				// SET LOCK_TIMEOUT 2000 on the same connection makes the next statement wait at
				// most 2000 milliseconds for a lock before failing with a SqlException, instead of
				// waiting indefinitely.
				mySqlCommand.CommandText = @"SET LOCK_TIMEOUT 2000";

				mySqlCommand.ExecuteNonQuery();

				mySqlCommand.CommandText = _sqlCommandString;
				mySqlCommand.CommandType = CommandType.Text;
				mySqlCommand.ExecuteNonQuery();
			}
			catch (SqlException sqle)
			{
				//[2011.01.17] If Value is 208 Invalid object name 'IntelliDispatchTable'
				_GetInformationOfErrorMessage(_elDataAccess, sqle);
			}
			finally
			{
				if (myConnection != null) myConnection.Close();
			}

			_SaveToLogFile(_elDataAccess);
		}

		/// <summary>
		/// Runs _SqlCommandString with optional parameters in a serializable transaction, on a
		/// connection string with a fixed catalog appended.
		/// </summary>
		public static void _UpdateTable(Utility.Entity.DataAccess _dataAccess,SqlParameter[] Params)
		{

			_dataAccess._ErrorMessage = null;

			string _connectionString = _SetDataBaseConnectionString(_dataAccess);
			string _sqlCommandString = _dataAccess._SqlCommandString;


			// The catalog is appended after the built string, so "...min pool size = 5" becomes
			// "...min pool size = 5;Initial Catalog=IntelliInventory;".
			_connectionString = String.Format("{0};Initial Catalog={1};", _connectionString, "IntelliInventory");
			SqlConnection myConnection = new SqlConnection(_connectionString);
			try
			{

				myConnection.Open();
			}
			catch (SqlException sqle)
			{
				_GetInformationOfErrorMessage(_dataAccess, sqle);
				// An open failure returns here without logging, so only _ErrorMessage shows it.
				return;
			}


			// Serializable isolation holds range locks until Commit or Rollback, so other sessions
			// cannot change the rows the statement reads or writes in the meantime.
			SqlTransaction mySqlTransaction = myConnection.BeginTransaction(IsolationLevel.Serializable);


			try
			{
				SqlCommand mySqlCommand = myConnection.CreateCommand();

				mySqlCommand.Transaction = mySqlTransaction;
				mySqlCommand.CommandText = _sqlCommandString;

				// Text with a space after its first character is sent as SQL text, while text
				// without one, such as "dbo.SaveOrder", is run as a stored procedure by name. A
				// leading space gives IndexOf 0, so such text is also treated as a procedure name.
				if (_sqlCommandString.IndexOf(" ") > 0)
				{

					mySqlCommand.CommandType = CommandType.Text;
				}
				else
				{
					mySqlCommand.CommandType = CommandType.StoredProcedure;
				}
				// Null or empty Params means the command runs with no parameters.
				if (Params != null && Params.Length > 0)
				{
					mySqlCommand.Parameters.AddRange(Params);
				}
				
				int result = mySqlCommand.ExecuteNonQuery();
				mySqlTransaction.Commit();
			
			}
			catch (SqlException sqle)
			{
				// Only a SqlException rolls back here; the rollback undoes the statement before
				// the error text is built.
				mySqlTransaction.Rollback();
				_GetInformationOfErrorMessage(_dataAccess, sqle);
			}
			finally
			{
				if (myConnection != null) myConnection.Close();
			}

			_SaveToLogFile(_dataAccess);

		}

		/// <summary>
		/// Runs _SqlCommandString in a serializable transaction with a 2000 ms lock timeout, and
		/// reads the first column of the first row through ExecuteScalar.
		/// </summary>
		public static void _UpdatDataToTable(Utility.Entity.DataAccess _dataAccess)
		{


			_dataAccess._ErrorMessage = null;

			string _connectionString = _SetDataBaseConnectionString(_dataAccess);
			// The scalar result is handed back in _UserPassword below; the object keeps this connection
			// string, so that a later statement on it still logs in with the login's password.
			_dataAccess._ConnectionString = _connectionString;
			string _sqlCommandString = _dataAccess._SqlCommandString;


			SqlConnection myConnection = new SqlConnection(_connectionString);
			myConnection.Open();

			SqlTransaction mySqlTransaction = myConnection.BeginTransaction(IsolationLevel.Serializable);

			object result = new object();
			try
			{

				SqlCommand mySqlCommand = myConnection.CreateCommand();

				mySqlCommand.Transaction = mySqlTransaction;

				mySqlCommand.CommandText = @"SET LOCK_TIMEOUT 2000";
				mySqlCommand.ExecuteNonQuery();
				mySqlCommand.CommandText = _sqlCommandString;
				mySqlCommand.CommandType = CommandType.Text;

				result = mySqlCommand.ExecuteScalar();

				mySqlTransaction.Commit();
				// A statement that returns no row gives null, which is stored as "0". A value is
				// stored only after Commit has succeeded.
				if(result != null)
					_dataAccess._UserPassword = result.ToString();
				else
					_dataAccess._UserPassword = "0";
			}
			catch (SqlException sqle)
			{
				mySqlTransaction.Rollback();
				_GetInformationOfErrorMessage(_dataAccess, sqle);
			}
			finally
			{
				if (myConnection != null) myConnection.Close();
			}

			_SaveToLogFile(_dataAccess);


		}

		public static int _UpdatDataToTable(Utility.Entity.DataAccess _dataAccess, String _identityDataName)
		{

			int _returnKeyID = 0;
			_dataAccess._ErrorMessage = null;

			string _connectionString = _SetDataBaseConnectionString(_dataAccess);
			string _sqlCommandString = _dataAccess._SqlCommandString;


			SqlConnection myConnection = new SqlConnection(_connectionString);
			myConnection.Open();

			SqlTransaction mySqlTransaction = myConnection.BeginTransaction(IsolationLevel.Serializable);

			try
			{

				SqlCommand mySqlCommand = myConnection.CreateCommand();

				mySqlCommand.Transaction = mySqlTransaction;

				mySqlCommand.CommandText = @"SET LOCK_TIMEOUT 2000";
				mySqlCommand.ExecuteNonQuery();
				mySqlCommand.CommandText = _sqlCommandString;
				mySqlCommand.CommandType = CommandType.Text;

				//After Update To Table, Get KeyID
				System.Data.SqlClient.SqlParameter _param = new System.Data.SqlClient.SqlParameter(_identityDataName, SqlDbType.Int);
				_param.Direction = ParameterDirection.Output;
				mySqlCommand.Parameters.Add(_param);

				mySqlCommand.ExecuteNonQuery();

				// The cast requires an integer in the parameter, so the SQL must set it on every
				// path.
				_returnKeyID = (int)_param.Value;


				mySqlTransaction.Commit();
			}
			catch (SqlException sqle)
			{
				mySqlTransaction.Rollback();
				_GetInformationOfErrorMessage(_dataAccess, sqle);
			}
			finally
			{
				if (myConnection != null) myConnection.Close();
			}

			_SaveToLogFile(_dataAccess);

			return _returnKeyID;
		}


	
		/// <summary>
		/// Runs the SQL with the caller's parameters in a serializable transaction. It reads no
		/// key, so it always returns 0, and Params must not be null because AddRange is called
		/// unconditionally.
		/// </summary>
		public static int _UpdatDataToTable(Utility.Entity.DataAccess _dataAccess, System.Data.SqlClient.SqlParameter[] Params)
		{

			int _returnKeyID = 0;
			_dataAccess._ErrorMessage = null;

			string _connectionString = _SetDataBaseConnectionString(_dataAccess);
			string _sqlCommandString = _dataAccess._SqlCommandString;


			SqlConnection myConnection = new SqlConnection(_connectionString);
			myConnection.Open();

			SqlTransaction mySqlTransaction = myConnection.BeginTransaction(IsolationLevel.Serializable);

			try
			{

				SqlCommand mySqlCommand = myConnection.CreateCommand();

				mySqlCommand.Transaction = mySqlTransaction;

				mySqlCommand.CommandText = @"SET LOCK_TIMEOUT 2000";
				mySqlCommand.ExecuteNonQuery();
				mySqlCommand.CommandText = _sqlCommandString;
				mySqlCommand.CommandType = CommandType.Text;

				mySqlCommand.Parameters.AddRange(Params);
				

				//After  Update To Table Data, No to Get ID

				mySqlCommand.ExecuteNonQuery();


				mySqlTransaction.Commit();
			}
			catch (SqlException sqle)
			{
				mySqlTransaction.Rollback();
				_GetInformationOfErrorMessage(_dataAccess, sqle);
			}
			finally
			{
				if (myConnection != null) myConnection.Close();
			}

			_SaveToLogFile(_dataAccess);

			return _returnKeyID;
		}


		/// <summary>
		/// Combines the two overloads above: it adds the caller's parameters plus an Int output
		/// parameter named by _identityDataName, and returns that parameter's value, or 0 after a
		/// SqlException.
		/// </summary>
		public static int _UpdatDataToTable(Utility.Entity.DataAccess _dataAccess, System.Data.SqlClient.SqlParameter[] Params, String _identityDataName)
		{

			int _returnKeyID = 0;
			_dataAccess._ErrorMessage = null;

			string _connectionString = _SetDataBaseConnectionString(_dataAccess);
			string _sqlCommandString = _dataAccess._SqlCommandString;


			SqlConnection myConnection = new SqlConnection(_connectionString);
			myConnection.Open();

			SqlTransaction mySqlTransaction = myConnection.BeginTransaction(IsolationLevel.Serializable);

			try
			{

				SqlCommand mySqlCommand = myConnection.CreateCommand();

				mySqlCommand.Transaction = mySqlTransaction;

				mySqlCommand.CommandText = @"SET LOCK_TIMEOUT 2000";
				mySqlCommand.ExecuteNonQuery();
				mySqlCommand.CommandText = _sqlCommandString;
				mySqlCommand.CommandType = CommandType.Text;
				mySqlCommand.Parameters.AddRange(Params);
				//After Update To Table, Get KeyID
				System.Data.SqlClient.SqlParameter _param = new System.Data.SqlClient.SqlParameter(_identityDataName, SqlDbType.Int);
				_param.Direction = ParameterDirection.Output;
				mySqlCommand.Parameters.Add(_param);

				mySqlCommand.ExecuteNonQuery();

				_returnKeyID = (int)_param.Value;


				mySqlTransaction.Commit();
			}
			catch (SqlException sqle)
			{
				mySqlTransaction.Rollback();
				_GetInformationOfErrorMessage(_dataAccess, sqle);
			}
			finally
			{
				if (myConnection != null) myConnection.Close();
			}

			_SaveToLogFile(_dataAccess);

			return _returnKeyID;
		}
		public static void _UpdatDataToTable(Utility.Entity.DataAccess _dataAccess, byte[] _barrackImage)
		{


			_dataAccess._ErrorMessage = null;

			string _connectionString = _SetDataBaseConnectionString(_dataAccess);
			string _sqlCommandString = _dataAccess._SqlCommandString;


			SqlConnection myConnection = new SqlConnection(_connectionString);

			myConnection.Open();

			SqlTransaction mySqlTransaction = myConnection.BeginTransaction(IsolationLevel.Serializable);

			try
			{

				SqlCommand mySqlCommand = myConnection.CreateCommand();
				mySqlCommand.Transaction = mySqlTransaction;

				mySqlCommand.CommandText = @"SET LOCK_TIMEOUT 2000";
				mySqlCommand.ExecuteNonQuery();
				mySqlCommand.CommandText = _sqlCommandString;
				mySqlCommand.Parameters.Add("@barrackImage", SqlDbType.Image);
				mySqlCommand.Parameters["@barrackImage"].Value = _barrackImage;
				mySqlCommand.CommandType = CommandType.Text;
				mySqlCommand.ExecuteNonQuery();
				mySqlTransaction.Commit();
			}
			catch (SqlException sqle)
			{
				mySqlTransaction.Rollback();
				_GetInformationOfErrorMessage(_dataAccess, sqle);
			}
			finally
			{
				if (myConnection != null) myConnection.Close();
			}

			_SaveToLogFile(_dataAccess);


		}
	
		public static void SqlBeginTransaction(Utility.Entity.DataAccess _dataAccess)
		{

			_dataAccess._ErrorMessage = null;

			String _connectionString = _SetDataBaseConnectionString(_dataAccess);


			SqlConnection myConnection = new SqlConnection(_connectionString);

			myConnection.Open();

			SqlTransaction mySqlTransaction = myConnection.BeginTransaction(IsolationLevel.Serializable);

			myConnection.Close();
		}
		public static void SqlEndTransaction(Utility.Entity.DataAccess _dataAccess)
		{
		}
		public static void SqlExecutes(Utility.Entity.DataAccess _dataAccess)
		{
		}
		public static void SqlExecutes(Utility.Entity.DataAccess _dataAccess, byte[] aImage)
		{
		}

		/// <summary>
		/// Creates or overwrites the file built from the path, name and type. On any exception it
		/// returns null and puts the exception text in _message.
		/// </summary>
		public static StreamWriter _OpenStreamWriterWithoutAppend(String _filePath, String _fileName, String _fileType, out String _message)
		{
			_message = null;
			Encoding _codePage = Encoding.GetEncoding(950);


			String _streamFile = (_filePath + _fileName + "." + _fileType);

			StreamWriter _sw = null;
			try
			{
				_sw = new StreamWriter(_streamFile, false, _codePage);

			}
			catch (System.Exception e)
			{
				_message = e.Message;
			}
			finally { }
		 

			return _sw;
		}
		/// <summary>
		/// Works like _OpenStreamWriterWithoutAppend but appends to an existing file, creating it
		/// if absent; _SaveToLogFile uses it for both logs.
		/// </summary>
		public static StreamWriter _OpenStreamWriterAppend(String _filePath, String _fileName, String _fileType, out String _message)
		{
			_message = null;

			Encoding _codePage = Encoding.GetEncoding(950);

			String _streamFile = (_filePath + _fileName + "." + _fileType);
			StreamWriter _sw = null;
			try
			{
				_sw = new StreamWriter(_streamFile, true, _codePage);

			}
			catch (System.Exception e)
			{
				_message = e.Message;
			}
			finally { }

			return _sw;
		}
		public static void _WriteWholeLineToStreamFile(StreamWriter _streamWriter, String _text)
		{
			//write text to new receipt file
			_streamWriter.WriteLine(_text);
		}
		public static void _CloseStreamWriter(StreamWriter _streamWriter)
		{
			_streamWriter.Close();
		}

		/// <summary>
		/// Overwrites the file with one line per row, taken from that row's "Text" column, so the
		/// table must have that column. Unlike the open helpers, this method lets exceptions reach
		/// the caller, and an empty table leaves an empty file.
		/// </summary>
		public static void _OpenStreamWriterSaveAllClosedStreamWriter(DataTable _dataTable, String _filePath, String _fileName, String _fileType)
		{

			Encoding _codePage = Encoding.GetEncoding(950);
			String _streamFile = (_filePath + _fileName + "." + _fileType);

			StreamWriter _sw = new StreamWriter(_streamFile, false, _codePage);

			String _text = "";
			foreach (DataRow _dr in _dataTable.Rows)
			{
				_text = _dr["Text"].ToString();
				_sw.WriteLine(_text);
			}

			_sw.Close();
		}
		/// <summary>
		/// Overwrites the given full path with the text followed by one line break.
		/// </summary>
		public static void _OpenSingleStreamWriter(String _fileNameAndPath, String _textContentsToFile)
		{

			Encoding _codePage = Encoding.GetEncoding(950);

			StreamWriter _sw = new StreamWriter(_fileNameAndPath, false, _codePage);
			_sw.WriteLine(_textContentsToFile);
			_sw.Close();
		}

		/// <summary>
		/// Builds _ErrorMessage from every SqlError in the exception. It starts with a prefix
		/// chosen by _ImmersionType, then adds each error's message. For the listed error numbers
		/// it adds extra text; for any other number it adds the server, number, severity,
		/// procedure, line, source, state and stack trace.
		/// </summary>
		private static void _GetInformationOfErrorMessage(Utility.Entity.DataAccess _dataAccess, SqlException sqle)
		{
			//[2011.01.17]  If 208 show Oject not fond !
			switch (_dataAccess._ImmersionType.ToUpper())
			{
				case "CHINESE":
					_dataAccess._ErrorMessage = "";
					break;
				case "ENGLISH":
					_dataAccess._ErrorMessage = "Access DataBase error!!\n\n\n";
					break;
			}

			// With several errors the text keeps growing. Each listed number wraps the message so
			// far in a leading pair of line breaks and appends the SQL again, so two such errors
			// put the SQL into the message twice.
			foreach (SqlError e in sqle.Errors)
			{
				_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + e.Message + "\n\n";

				// Converting Number to text and back yields the same integer.
				switch (Convert.ToInt32(e.Number.ToString()))
				{
					case 156:
						switch (_dataAccess._ImmersionType.ToUpper())
						{
							case "CHINESE":
								_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + _dataAccess._DataSource + ";訾瞺惓~祘弇脻固~!";
								break;
							case "ENGLISH":
								_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + _dataAccess._DataSource + "DataBase Command Error!\n\n";
								break;
						}
						_dataAccess._ErrorMessage = "\n\n" + _dataAccess._ErrorMessage + _dataAccess._SqlCommandString;
						break;
					case 170:
						switch (_dataAccess._ImmersionType.ToUpper())
						{
							case "CHINESE":
								_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + _dataAccess._DataSource + ";訾瞺惓~祘弇脻固~!";
								break;
							case "ENGLISH":
								_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + _dataAccess._DataSource + "DataBase Command Error!\n\n";
								break;
						}
						_dataAccess._ErrorMessage = "\n\n" + _dataAccess._ErrorMessage + _dataAccess._SqlCommandString;
						break;
					case 207:
						switch (_dataAccess._ImmersionType.ToUpper())
						{
							case "CHINESE":
								_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + _dataAccess._DataSource + ";訾瞺惓~祘弇脻固~!";
								break;
							case "ENGLISH":
								_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + _dataAccess._DataSource + "DataBase Command Error!\n\n";
								break;
						}
						_dataAccess._ErrorMessage = "\n\n" + _dataAccess._ErrorMessage + _dataAccess._SqlCommandString;
						break;
					case 208:
						switch (_dataAccess._ImmersionType.ToUpper())
						{
							case "CHINESE":
								_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + _dataAccess._DataSource + ";訾瞺惓~祘弇脻固~!";
								break;
							case "ENGLISH":
								_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + _dataAccess._DataSource + "DataBase not exist!\n\n";
								break;
						}
						_dataAccess._ErrorMessage = "\n\n" + _dataAccess._ErrorMessage + _dataAccess._SqlCommandString;
						break;
					// For this number the SQL is appended before the language text, the reverse of
					// the cases above.
					case 8102:
						_dataAccess._ErrorMessage = "\n\n" + _dataAccess._ErrorMessage + _dataAccess._SqlCommandString;
						switch (_dataAccess._ImmersionType.ToUpper())
						{
							case "CHINESE":
								_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + _dataAccess._DataSource + ";訾瞺惓~祘弇脻固~!";
								break;
							case "ENGLISH":
								_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + _dataAccess._DataSource + "DataBase Command Error!\n\n";
								break;
						}
						break;
					case 18456:
						switch (_dataAccess._ImmersionType.ToUpper())
						{
							case "CHINESE":
								_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + "戈\uE19D畐祅魁岿粇\uE4CF\n\n";
								break;
							case "ENGLISH":
								_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + _dataAccess._DataSource + "Login DataBase Failure!\n\n";
								break;
						}
						_dataAccess._ErrorMessage = "\n\n" + _dataAccess._ErrorMessage + _dataAccess._SqlCommandString;
						break;
					case 8152:
						switch (_dataAccess._ImmersionType.ToUpper())
						{
							case "CHINESE":
								_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + "戈\uE19D畐祅魁岿粇\uE4CF\n\n";
								break;
							case "ENGLISH":
								_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + _dataAccess._DataSource + "Login DataBase Failure!\n\n";
								break;
						}
						_dataAccess._ErrorMessage = "\n\n" + _dataAccess._ErrorMessage + _dataAccess._SqlCommandString;
						break;
					default:
						_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + "Server:            " + e.Server.ToString() + "\n";
						_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + "Error Number:      " + e.Number.ToString() + "\n";
						_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + "Severity: " + e.Class.ToString() + "\n";
						if (e.Procedure != null)
						{
							_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + "Stored Process:    " + e.Procedure.ToString() + "\n";

						}
						_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + "T-SQL Line number: " + e.LineNumber.ToString() + "\n";
						_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + "Source:            " + e.Source.ToString() + "\n";
						_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + "State:             " + e.State.ToString() + "\n\n";
						// The stack trace belongs to the whole exception, so it repeats for each
						// unlisted error.
						_dataAccess._ErrorMessage = _dataAccess._ErrorMessage + "StackTrace:        " + sqle.StackTrace.ToString();
						break;
				}

			}
		}

		/// <summary>
		/// Returns _ConnectionString unchanged when it is set; otherwise it builds one from the
		/// login fields. When _ServerIPAddress is blank the server key takes _ServerName, else Data
		/// Source takes _DataSource, so _ServerIPAddress only picks the branch and must not be
		/// null.
		/// </summary>
		public static String _SetDataBaseConnectionString(Utility.Entity.DataAccess _elDataAccess)
		{
			String _connectionString = "";

			if (!String.IsNullOrEmpty(_elDataAccess._ConnectionString))
			{
				_connectionString = _elDataAccess._ConnectionString;
			}
			else
			{ 
				if (_elDataAccess._ServerIPAddress.Trim().Length == 0)
				{
					// Both branches append the same pooling options: enlistment, a 300-second
					// connection lifetime, 1000-byte packets and a pool of 5 to 30 connections.
					_connectionString = 	  "server = " + _elDataAccess._ServerName + "; "
											+ "user id = " + _elDataAccess._UserID + "; "
											+ "password =" + _elDataAccess._UserPassword + "; "
											+ "enlist        = true ; pooling       = true ; connection lifetime =  300; packet size   = 1000 ; max pool size = 30 ; min pool size = 5"
					;
				}
				else
				{
					_connectionString = 
							"Data Source    = " + _elDataAccess._DataSource + "; "
							+ "user id       =    " + _elDataAccess._UserID + "; "
							+ "password      =   " + _elDataAccess._UserPassword + "; "
							+ "enlist        = true ; pooling       = true ; connection lifetime =  300; packet size   = 1000 ; max pool size = 30 ; min pool size = 5"
					;
				}
			}

			return _connectionString;
		}


		/// <summary>
		/// Appends a record of the call to _LogFilePath + _LogFileDateTimeString +
		/// "_TransactLog.TXT". When _ErrorMessage is not null, it writes a second record with the
		/// message to the matching "_ErrorLog.TXT". A log file that cannot be opened is skipped
		/// without notice.
		/// </summary>
		private static void _SaveToLogFile(Utility.Entity.DataAccess _elDataAccess)
		{
			String _message = null;
			StreamWriter _sw = _OpenStreamWriterAppend(_elDataAccess._LogFilePath, 
				                                       _elDataAccess._LogFileDateTimeString + "_TransactLog", "TXT", out _message);
			if (_message == null)
			{
				// The class-name header and its two blank lines are written only when the first
				// character of _ClassName is not white space. _ClassName must not be empty,
				// because Substring(0, 1) needs one character.
				if (_elDataAccess._ClassName.Substring(0, 1).Trim().Length > 0)
				{
					_sw.WriteLine("");
					_sw.WriteLine("");
					_sw.WriteLine(_elDataAccess._ClassName);
				}
				// Each record carries only the time of day.
				_sw.WriteLine("   " + DateTime.Now.ToLongTimeString());
				_SplitMessageToLog(_sw, _elDataAccess._SqlCommandString, "      SQL - ");
				_sw.Close();
			}
			if (_elDataAccess._ErrorMessage != null)
			{
				_sw = _OpenStreamWriterAppend(_elDataAccess._LogFilePath, _elDataAccess._LogFileDateTimeString + "_ErrorLog", "TXT", out _message);
				if (_message == null)
				{
					_sw.WriteLine("");
					_sw.WriteLine("");
					_sw.WriteLine(_elDataAccess._ClassName.Trim());
					_sw.WriteLine("   " + DateTime.Now.ToLongTimeString());
					_SplitMessageToLog(_sw, _elDataAccess._SqlCommandString, "      SQL - ");
					_SplitMessageToLog(_sw, _elDataAccess._ErrorMessage, "      Message - ");
					_sw.Close();
				}

			}
		}
		/// <summary>
		/// Writes the prefix followed by the words of _string separated by single spaces, so runs
		/// of spaces disappear: "SQL - " with "select  a   from t" gives "SQL - select a from t "
		/// with a trailing space. Only spaces split the text, so line breaks stay inside words.
		/// </summary>
		private static void _SplitMessageToLog(StreamWriter _streamWriter, String _string, String _statement)
		{

			String[] _splitWord = _string.Split(' ');

			foreach (String _item in _splitWord)
			{
				if(_item.Trim().Length > 0)
				{
					_statement = _statement + _item + " ";
				}
			}
		
			_streamWriter.WriteLine(_statement);
		
		}
	}
}
