/*
 * Represents a statement type as an id and a name. It can be built empty or, inside this assembly,
 * from the current row of an open SqlDataReader.
 */
using System;
using System.Text;
using System.Data.SqlClient;


namespace BELVANIA.Data
{
    /// <summary>
    /// 货账类型
    /// </summary>
    [Serializable]
    public class StatementTypeInfo
    {

        /// <summary>
        /// 初始化 StatementTypeInfo 类的新实例。
        /// </summary>
        public StatementTypeInfo()
        { }
		
        /// <summary>
        /// 隐藏构造函数,阻止用特定值通过外部程序创建模型
        /// </summary>
        internal StatementTypeInfo(SqlDataReader reader) 
        {
            LoadFromReader(reader);
        }
        
        #region 私有变量

        protected int _statementTypeID; 
        /// <summary>
        /// Starts empty, so the name is never null unless it is set to null.
        /// </summary>
        protected string _statementTypeName = string.Empty; 

        #endregion

        #region 属性

        /// <summary>
        /// StatementTypeID
        /// </summary>
        public int StatementTypeID
        {
            get { return _statementTypeID; }
            set{ _statementTypeID = value; }
        }
        /// <summary>
        /// StatementTypeName
        /// </summary>
        public string StatementTypeName
        {
            get { return _statementTypeName; }
            set{ _statementTypeName = value; }
        }
        #endregion

        #region get data method

        protected void LoadFromReader(SqlDataReader reader)
        {
            // A null or closed reader leaves id 0 and an empty name.
            if( reader != null && !reader.IsClosed )
            {
                // Column 0 is the id and column 1 the name. Each stays at its default when NULL,
                // and the reader must already be on a row.
                if (!reader.IsDBNull(0)) _statementTypeID = reader.GetInt32(0);
			    if (!reader.IsDBNull(1)) _statementTypeName = reader.GetString(1);
            }
        }
        #endregion
    }
}
