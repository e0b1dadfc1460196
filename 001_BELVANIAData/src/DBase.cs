/*
 * Base for data-access classes: setting the write-only ConnectString fetches a pooled connection
 * for that value and places it on Server.
 */
using System.Data.SqlClient;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
	/// <summary>
	/// 数据库访问类
	/// </summary>
	public abstract class DBase 	{
        public string ConnectString
        {
            set
            {
                Server.Connection = ConnectionPool.ConnectionPool.Get(value, "TakeOut.Connect");
            }
        }
        public SqlServer Server = new SqlServer();
    }
}
