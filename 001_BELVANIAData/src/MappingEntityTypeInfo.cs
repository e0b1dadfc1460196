/*
 * Describes one mapping entity type: a name and a description, plus the names of the target
 * object, table, column, group column and datetime column it refers to, all kept as strings.
 * Instances are either built empty and set through the properties, or filled by the public reader
 * constructor from the current row of an open SqlDataReader by column position.
 */
using System;
using System.Text;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
    /// <summary>
    /// 映射实体类型
    /// </summary>
    [Serializable]
    public class MappingEntityTypeInfo
    {

        /// <summary>
        /// 初始化 MappingEntityTypeInfo 类的新实例。
        /// </summary>
        public MappingEntityTypeInfo()
        { }
		
        /// <summary>
        /// 隐藏构造函数,阻止用特定值通过外部程序创建模型
        /// </summary>
        public MappingEntityTypeInfo(SqlDataReader reader) 
        {
            // The reader must already be on a row; this constructor reads only the current one.
            LoadFromReader(reader);
        }
        
        #region 私有变量

        protected int _id; 
        /// <summary>
        /// Every string field starts empty, so an unset or NULL column reads back as an empty
        /// string, never null.
        /// </summary>
        protected string _entityMappingTypeName = string.Empty; 
        protected string _description = string.Empty; 
        protected string _targetObject = string.Empty; 
        protected string _tableName = string.Empty; 
        protected string _columnName = string.Empty; 
        protected string _groupColumnName = string.Empty; 
        protected string _datetimeColumn = string.Empty; 

        #endregion

        #region 属性

        /// <summary>
        /// ID
        /// </summary>
        public int Id
        {
            get { return _id; }
            set{ _id = value; }
        }
        /// <summary>
        /// EntityMappingTypeName
        /// </summary>
        public string Name
        {
            // Name reads and writes _entityMappingTypeName, which is filled from reader column 1.
            get { return _entityMappingTypeName; }
            set{ _entityMappingTypeName = value; }
        }
        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get { return _description; }
            set{ _description = value; }
        }
        /// <summary>
        /// TargetObject
        /// </summary>
        public string TargetObject
        {
            get { return _targetObject; }
            set{ _targetObject = value; }
        }
        /// <summary>
        /// TableName
        /// </summary>
        public string TableName
        {
            get { return _tableName; }
            set{ _tableName = value; }
        }
        /// <summary>
        /// ColumnName
        /// </summary>
        public string ColumnName
        {
            get { return _columnName; }
            set{ _columnName = value; }
        }
        /// <summary>
        /// GroupColumnName
        /// </summary>
        public string GroupColumnName
        {
            get { return _groupColumnName; }
            set{ _groupColumnName = value; }
        }
        /// <summary>
        /// DatetimeColumn
        /// </summary>
        public string DatetimeColumn 
        {
            get { return _datetimeColumn; }
            set{ _datetimeColumn = value; }
        }
        #endregion
        #region 读取实体

        protected void LoadFromReader(SqlDataReader reader)
        {
            // A null or closed reader leaves the id at 0 and all strings empty.
            if (reader != null && !reader.IsClosed)
            {
                // Column 0 is read without a NULL check, so the id column must never be NULL.
                // Columns 1 to 7 map in order to name, description, target object, table, column,
                // group column and datetime column.
                _id = reader.GetInt32(0);
                if (!reader.IsDBNull(1))
                    _entityMappingTypeName = reader.GetString(1);
                if (!reader.IsDBNull(2))
                    _description = reader.GetString(2);
                if (!reader.IsDBNull(3))
                    _targetObject = reader.GetString(3);
                if (!reader.IsDBNull(4))
                    _tableName = reader.GetString(4);
                if (!reader.IsDBNull(5))
                    _columnName = reader.GetString(5);
                if (!reader.IsDBNull(6))
                    _groupColumnName = reader.GetString(6);
                // The datetime column is stored as a column name string, not a DateTime, so it is
                // read with GetString.
                if (!reader.IsDBNull(7))
                    _datetimeColumn = reader.GetString(7);
            }
        }
        #endregion
    }
}
