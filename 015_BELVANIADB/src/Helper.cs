/*
 * Static SQL Server utilities for the database setup tool: they probe whether a connection string
 * can open, read the application's recorded schema version, run script text against a database,
 * and list the upgrade script paths newer than a given version from an embedded XML resource. Each
 * call opens its own connection, so nothing is shared between calls. GetUpgradeScriptName takes a
 * version number of the kind GetTargetDatabaseVersion returns and picks the scripts above it.
 */
#region
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using BELVANIA.DB.Properties;
using System.Xml.XPath;
#endregion

namespace BELVANIA.DB
{
    static class Helper
    {
        /// <summary>
        /// 读取数据库中的版本号
        /// </summary>
        /// <param name="targetConnString"></param>
        /// <returns></returns>
        public static int GetTargetDatabaseVersion(string targetConnString)
        {
            // 0 is returned when the table exists but has no row for the application, because MAX
            // over no rows yields NULL.
            int databaseVersion = 0;
            SqlConnection sqlConn = new SqlConnection(targetConnString);
            // The query returns -1 itself when the DatabaseVersion table is absent, so a result of
            // -1 means no table or a query error, while 0 means no matching row; upper() makes the
            // AppName match ignore case.
            string targetSqlString = "IF EXISTS (SELECT name FROM dbo.sysobjects WHERE xtype='U' and name = 'DatabaseVersion') SELECT max([Version]) FROM [DatabaseVersion] WHERE upper([AppName]) = 'BELVANIA' ELSE select -1";
            SqlCommand targetCommand = new SqlCommand(targetSqlString, sqlConn);
            targetCommand.CommandType = CommandType.Text;
            // Open sits outside the try, so a bad connection string or an unreachable server
            // throws to the caller instead of returning -1.
            sqlConn.Open();
            try
            {
                SqlDataReader targetConfigMax = targetCommand.ExecuteReader();
                if (targetConfigMax.Read())
                {
                    // IsDBNull covers the NULL from MAX; GetInt32 needs the Version column to hold
                    // an int.
                    databaseVersion = targetConfigMax.IsDBNull(0) ? 0 : targetConfigMax.GetInt32(0);
                }
                targetConfigMax.Close();
            }
            catch (Exception)
            {

                return -1;
            }
            finally
            {
                sqlConn.Close();
            }
            if (sqlConn.State != ConnectionState.Closed)
                sqlConn.Close();
            return databaseVersion;
        }

        /// <summary>
        /// 连接sql数据库，运行一段sql脚本
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="sqlstring">sql脚本</param>
        public static void ExecuteSql(string connectionString, string sqlstring)
        {
            SqlConnection tempConn = new SqlConnection(connectionString);
            SqlCommand tempCommand = new SqlCommand(sqlstring, tempConn);
            try
            {
                tempCommand.Connection.Open();
                tempCommand.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                // Only SqlException is wrapped, with a resource message put before the server's
                // text; other exceptions propagate as they are.
                throw new ApplicationException(Resources.UM_EX_ExecSqlScript + ex.Message);
            }
            finally
            {

            }
            if (tempConn.State != ConnectionState.Closed)
                tempConn.Close();
        }

        /// <summary>
        /// 连接sql数据库，运行一段sql脚本
        /// </summary>
        /// <param name="masterDBConnString">由于有的sql脚本中需要汇入其他数据库中的信息，所以使用masterDB的连接字符串，默认情况用下masterDB为master</param>
        /// <param name="targetDBName">sql脚本正真操作的目标数据库名称</param>
        /// <param name="sqlString">sql脚本</param>
        public static void ExecuteSql(string masterDBConnString, string targetDBName, string sqlString)
        {
            SqlConnection tempConn = new SqlConnection(masterDBConnString);
            SqlCommand tempCommand = new SqlCommand(sqlString, tempConn);
            try
            {
                tempCommand.Connection.Open();
                // Switching database after opening runs the script in the target database's
                // context while the connection string points at the master database; an unknown
                // target name raises a SqlException, wrapped like a script error.
                tempCommand.Connection.ChangeDatabase(targetDBName);
                tempCommand.ExecuteNonQuery();

            }
            catch (SqlException ex)
            {
                throw new ApplicationException(Resources.UM_EX_ExecSqlScript + ex.Message);
            }
            finally
            {

            }
            if (tempConn.State != ConnectionState.Closed)
                tempConn.Close();
        }

        /// <summary>
        /// 检查连接字符串
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        /// <returns>有效性</returns>
        public static bool CheckConnectionString(string connectionString)
        {
            try
            {
                SqlConnection tempConn = new SqlConnection(connectionString);
                // Any exception, from a malformed string rejected by the constructor to an
                // unreachable server, yields false; the connection is only opened and closed as a
                // probe.
                tempConn.Open();
                tempConn.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 返回数据库升级脚本路径
        /// </summary>
        /// <param name="targetDatabaseVersion"></param>
        /// <returns></returns>
        public static List<string> GetUpgradeScriptName(int targetDatabaseVersion)
        {            
            List<string> upgrade_UniScriptName =new List<string>(); 
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(Resources.UpgradeScript);
            XPathNavigator xmlnav = xmldoc.CreateNavigator();
            // XPath 1.0 compares the ver attribute and the quoted number as numbers, so for target
            // version 3 and version elements 2, 3, 4 and 5 only the paths under 4 and 5 are
            // returned, in document order; a target of -1 selects every script.
            XPathNodeIterator servers = xmlnav.Select("/sqlscript/version[@ver>'" + targetDatabaseVersion.ToString() + "']/sql/@path");
            while (servers.MoveNext())
            {
                string aScript = servers.Current.Value;
                upgrade_UniScriptName.Add(aScript);
            }
            return upgrade_UniScriptName;
        }

    }
}
