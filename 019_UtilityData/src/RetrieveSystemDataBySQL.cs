/*
 * Asks the connected SQL Server for its own server name through DataAccess._RetrieveDataFromTable.
 */
namespace Utility.Data
{
	///<summary> 
	/// Class        : Class RetrieveSystemDataBySQL
	/// Description  : RetrieveSystemDataBySQL
	/// History      : 2010.08.01  First release
	///</summary>
	public class RetrieveSystemDataBySQL
	{
		public RetrieveSystemDataBySQL()
		{

		}

		
		/// <summary>
		/// Returns the filled DataAccess object, whose _RetrieveDataSet holds one row with a
		/// hostName column; _ErrorMessage is non-null when the query failed.
		/// </summary>
		public static Utility.Entity.DataAccess _RetrieveHostNameRunningServer(Utility.Entity.TableSystemConstants _systemConstants)
		{
			Utility.Entity.DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "SQLServerUtilty");

			_elDataAccess._ClassName = "***** Program Name = " + _systemConstants._ClassName;

			_elDataAccess._SqlCommandString =  @"select SERVERPROPERTY ('ServerName')  AS hostName";

			_elDataAccess._RetrieveDataSet =  DataAccess._RetrieveDataFromTable(_elDataAccess);

			return _elDataAccess;

		}

	
	

	}
}
