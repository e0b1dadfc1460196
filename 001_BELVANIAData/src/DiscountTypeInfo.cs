/*
 * Represents one discount type row: an id, a name, a description and two deletion flags. It can be
 * built empty, from the four non-id values, or, inside this assembly, from the current row of an
 * open SqlDataReader, which fills every field by column position.
 */
using System;
using System.Text;
using System.Data.SqlClient;


namespace BELVANIA.Data
{
    /// <summary>
    /// 折扣类型
    /// </summary>
    [Serializable]
    public class DiscountTypeInfo
    {

        /// <summary>
        /// 初始化 DiscountType 类的新实例。
        /// </summary>
        public DiscountTypeInfo()
        { }

        /// <summary>
        /// 初始化 DiscountType 类的新实例。
        /// </summary>
        public DiscountTypeInfo( string discountTypeName, string description,
            bool flagIsDeleted, bool flagBeDeleted)
		{
            // The id is not a parameter, so it stays 0 until assigned or loaded from a reader.
            _discountTypeName = discountTypeName;
            _description = description;
            _flagIsDeleted = flagIsDeleted;
            _flagBeDeleted = flagBeDeleted;
		}

        /// <summary>
        /// 隐藏构造函数,阻止用特定值通过外部程序创建模型
        /// </summary>
        internal DiscountTypeInfo(SqlDataReader reader) 
        {
            // The reader must already be positioned on a row; this constructor does not call Read.
            LoadFromReader(reader);
        }
        
        #region 私有变量

        protected int _discountTypeID; 
        protected string _discountTypeName = string.Empty; 
        protected string _description = string.Empty; 
        protected bool _flagIsDeleted; 
        protected bool _flagBeDeleted;

        #endregion

        #region 属性

        public int DiscountTypeID
        {
            get { return _discountTypeID; }
            set{ _discountTypeID = value; }
        }
        /// <summary>
        /// DiscountTypeName
        /// </summary>
        public string DiscountTypeName
        {
            get { return _discountTypeName; }
            set{ _discountTypeName = value; }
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
        /// FlagIsDeleted
        /// </summary>
        public bool FlagIsDeleted
        {
            get { return _flagIsDeleted; }
            set{ _flagIsDeleted = value; }
        }
        /// <summary>
        /// FlagBeDeleted
        /// </summary>
        public bool FlagBeDeleted
        {
            get { return _flagBeDeleted; }
            set{ _flagBeDeleted = value; }
        }
        #endregion
        #region 读取实体

        protected void LoadFromReader(SqlDataReader reader)
        {
            // A null or closed reader leaves the defaults: id 0, empty strings and both flags
            // false.
            if( reader != null && !reader.IsClosed )
            {
                // The expected column order is id, name, description, FlagIsDeleted,
                // FlagBeDeleted. A NULL column keeps its default, and the flag columns must be bit
                // for GetBoolean to succeed.
                if (!reader.IsDBNull(0)) _discountTypeID = reader.GetInt32(0);
			    if (!reader.IsDBNull(1)) _discountTypeName = reader.GetString(1);
			    if (!reader.IsDBNull(2)) _description = reader.GetString(2);
			    if (!reader.IsDBNull(3)) _flagIsDeleted = reader.GetBoolean(3);
                if (!reader.IsDBNull(4)) _flagBeDeleted = reader.GetBoolean(4);
            }
        }
        #endregion
    }

}
