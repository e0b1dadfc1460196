/*
 * Declares the contract the data classes share. It covers a write-only connection string, a
 * readable last error, connection tests, typed parameter adders, and query methods that each take
 * the command text and return a DataSet, table, row array, single value, affected count or return
 * value.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace BELVANIA.Data
{
    public interface IData
    {
        #region 属性
        /// <summary>
        /// 连接字符串，设定和获取
        /// </summary>
        string ConnectionString
        {
            // Write-only; implementations keep it for later connection tests and commands.
            set;
        }
        /// <summary>
        /// 获取错误
        /// </summary>
        string Error
        {
            // Read-only message of the last caught failure.
            get;
        }
        #endregion


        #region 检查数据库连接

        /// <summary>
        /// 测试当前的连接字符串是否有效。
        /// 如果当前的连接字符串属性为空或者没有指定则使用一个默认的连接字符串对象
        /// </summary>
        bool IsConn();
        /// <summary>
        /// 测试指定的连接字符串是否有效，并将当前连接字符串替代为此连接字符串。
        /// </summary>
        /// <param name="ConnectionString">测试的连接字符串</param>
        bool IsConn(string ConnectionString);

        #endregion

        #region 命令创建,命令参数设定
        #region 命令参数设定

        /// <summary>
        /// 添加一个参数
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="Value">参数值</param>
        void Param(string name, bool Value);

        /// <summary>
        /// One overload per numeric and date type, so callers pass plain values and the
        /// implementation picks the database type.
        /// </summary>
        void Param(string name, byte Value);
        void Param(string name, sbyte Value);
        void Param(string name, short Value);
        void Param(string name, ushort Value);
        void Param(string name, int Value);
        void Param(string name, long Value);
        void Param(string name, float Value);
        void Param(string name, Double Value);
        void Param(string name, DateTime Value);
        /// <summary>
        /// 添加一个有限大小的字符串参数
        /// </summary>
        void Param(string name, string Value, int Size);
        #endregion

        #endregion

        #region 获取数据源

        /// <summary>
        /// Each retrieval takes the command text itself; parameters added beforehand apply to that
        /// execution.
        /// </summary>
        DataSet GetDataSet(string CmdText);
        DataTable GetTable(string CmdText);
        DataRow[] GetRows(string CmdText);
        DataRow[] GetRows(string CmdText, string Condition);
        DataRow[] GetRows(string CmdText, string Condition, string Order);
        /// <summary>
        /// Returns the first column of the first row as text.
        /// </summary>
        string GetValue(string CmdText);
        /// <summary>
        /// Returns the affected-row count.
        /// </summary>
        int Execute(string CmdText);
        /// <summary>
        /// Returns the integer RETURN value of a stored procedure.
        /// </summary>
        int ReturnValue(string CmdText);

        #endregion

    }
}
