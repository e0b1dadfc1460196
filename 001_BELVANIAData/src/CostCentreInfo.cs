/*
 * Holds one cost centre row (an id, a name and a store id) as a serializable object. Values are
 * either set through the properties or filled by the reader constructor from the current row of an
 * open SqlDataReader.
 */
using System;
using System.Text;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
    /// <summary>
    /// 消费中心
    /// </summary>
    [Serializable]
    public class CostCentreInfo
    {

        /// <summary>
        /// 初始化 CostCentreInfo 类的新实例。
        /// </summary>
        public CostCentreInfo()
        { }
		
        /// <summary>
        /// 隐藏构造函数,阻止用特定值通过外部程序创建模型
        /// </summary>
        public CostCentreInfo(SqlDataReader reader) 
        {
            LoadFromReader(reader);
        }
        
        #region 私有变量

        protected int _id; 
        protected int _storeID; 
        protected string _name = string.Empty; 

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
        public int StoreID
        {
            get { return _storeID; }
            set { _storeID = value; }
        }
        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set{ _name = value; }
        }
        #endregion

        #region 读取实体

        protected void LoadFromReader(SqlDataReader reader)
        {
            // A null or closed reader leaves every field at its default: 0 for both ids and an
            // empty name.
            if( reader != null && !reader.IsClosed )
            {
                // Columns are read by position, so the query must return id, name and store id in
                // that order. The id has no IsDBNull check, so a NULL there makes GetInt32 throw.
                _id = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _name = reader.GetString(1);
                if (!reader.IsDBNull(2)) _storeID = reader.GetInt32(2);
            }
        }
        #endregion
    }
}
