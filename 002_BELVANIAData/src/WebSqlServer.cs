/*
 * Extends SqlServer so connection strings come from the application's connectionStrings
 * configuration. IsConn() tries each configured string in turn and stops at the first that opens.
 * The index and name overloads test one entry, and on failure pass its position to CheckConn,
 * which finds the same-named add node in the site's web.config and saves the current connection
 * string into it. Results are integer codes: 0 connected, 1 written back, -1 entry or node not
 * found, -2 no working string, -100 no configuration. Each failure also sets errors.
 */
using System;
using System.Data.SqlClient;
using System.Configuration;

using System.Web;

using System.Xml;
namespace BELVANIA.Data
{
    // 在 Web 中的应用, 改写使其和  Database 配置文件及 connectionStrings 配置文件绑定
    public class WebSqlServer : SqlServer
    {
        #region 无参数版本,默认使用第一个字符串进行连接
        /// <summary>
        /// 默认使用第一个字符串进行测试
        /// </summary>
        public int IsConn()
        {
            int Count = ConfigurationManager.ConnectionStrings.Count;
            if (Count == 0)
            {
                this.errors = "没有发现web.config配置文件";
                return -100;
            }
            // The collection also holds entries inherited from machine-level configuration, so
            // these can be tried too. When every one fails, connectionstring keeps the last one
            // tried.
            for (int i = 0; i < Count; i++)
            {
                this.connectionstring = ConfigurationManager.ConnectionStrings[i].ConnectionString;
                if (base.IsConn())
                {
                    return 0;
                }
            }
            this.errors = "在服务器上没有找到有效的连接字符串!请与管理员联系";
            return -2;
        }
        #endregion

        #region 指定索引值使用指定的连接字符串
        /// <summary>
        /// 指定索引值使用指定的连接字符串
        /// </summary>
        /// <param name="Index">连接字符串集合中的第几个元素</param>
        public int IsConn(int Index)
        {
            int Count = ConfigurationManager.ConnectionStrings.Count;
            if (Count == 0)
            {
                this.errors = "没有发现web.config配置文件";
                return -100;
            }

            // An Index outside the collection throws here; it is not caught.
            this.connectionstring = ConfigurationManager.ConnectionStrings[Index].ConnectionString;
            if (base.IsConn())
            {
                return 0;
            }

            // Reached only when the entry at Index did not open; CheckConn returns 1 after writing
            // back, or a negative code.
            int result = this.CheckConn(Index);
            return result;
        }
        #endregion

        #region 指定连接字符串的名称,使用指定的连接字符串
        ///<summary> 
        ///指定连接字符串的名称,使用指定的连接字符串
        /// </summary>
        /// <param name="ConnName"> 指定一个在connectingstrings节点中的名称</param>
        public int IsConn(string ConnName)
        {
            int Count = ConfigurationManager.ConnectionStrings.Count;
            if (Count == 0)
            {
                this.errors = "没有发现连接字符串或web.config文件不存在";
                return -100;
            }
            try
            {
                // The name indexer returns null for an unknown name, so reading ConnectionString
                // throws and the catch returns -1.
                this.connectionstring = ConfigurationManager.ConnectionStrings[ConnName].
                    ConnectionString;
            }
            catch
            {
                this.errors = "没有找到指定的连接字符串的结点";
                return -1;
            }
            if (base.IsConn())
            {
                return 0;
            }


            int index = -1;
            // Finds the entry's position by a case-insensitive name match so CheckConn can look it
            // up again by index.
            for (int i = 0; i < Count; i++)
            {
                if (ConfigurationManager.ConnectionStrings[i].Name.
                    Equals(ConnName, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    index = i;
                    break;
                }
            }
            int result = this.CheckConn(index);
            return result;
        }
        #endregion

        /// <summary>
        /// 根据索引确定判断,用来取回写入.
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        private int CheckConn(int Index)
        {
            string filename = string.Empty;
            try
            {
                // Needs a current HTTP request. Outside one, HttpContext.Current is null, the call
                // throws, and -100 is returned.
                filename = System.Web.HttpContext.Current.Server.MapPath("~/web.config");
            }
            catch
            {
                this.errors = "没有找到 web.config 文件!";
                return -100;
            }
            string xpath = "/configuration/connectionStrings/add";
            XmlDocument xDoc = new XmlDocument();
            // With no resolver, external resources such as DTDs are not fetched while loading the
            // file.
            xDoc.XmlResolver = null;
            xDoc.Load(filename);
            // Selects only add elements directly under configuration/connectionStrings in this
            // file.
            XmlNodeList list = xDoc.SelectNodes(xpath);
            XmlNode node = null;
            try
            {
                // Index picks the entry in the configuration collection, and its name finds the
                // matching add node in this site's web.config.
                string connName = ConfigurationManager.ConnectionStrings[Index].Name;
                foreach (XmlNode n in list)
                {
                    // Case-sensitive exact match. If no node matches, node stays null, the next
                    // access throws, and the catch returns -1; an Index of -1 fails the same way.
                    if (n.Attributes["name"] != null && n.Attributes["name"].Value == connName)
                    {
                        node = n;
                        break;
                    }
                }
                if (!this.getConnStr(node.Attributes["name"].Value))
                {
                    this.errors = "在服务器上没有找到有效的连接字符串!请与管理员联系";
                    return -2;
                }
            }
            catch
            {
                this.errors = "没有找到指定的连接字符串的结点";
                return -1;
            }
            //将最新的连接字符串写入回config文件
            node.Attributes["connectionString"].InnerText = this.connectionstring;
            // Overwrites web.config on disk; under ASP.NET a change to this file restarts the
            // application.
            xDoc.Save(filename);
            return 1;
        }
        private bool getConnStr(string connName)
        {
            return false;
        }
    }
}
