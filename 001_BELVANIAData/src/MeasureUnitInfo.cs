/*
 * Represents a measure unit as an id, a name and a deletion flag. It can be built empty, from a
 * name and a flag, or, inside this assembly, from the current row of an open SqlDataReader.
 */
using System;
using System.Text;
using System.Data.SqlClient;


namespace BELVANIA.Data
{
    /// <summary>
    /// 单位
    /// </summary>
    [Serializable]
    public class MeasureUnitInfo
    {
        #region constructor

        /// <summary>
        /// 初始化 MeasureUnit 类的新实例。
        /// </summary>
        public MeasureUnitInfo()
        { }

        /// <summary>
        /// 初始化 MeasureUnit 类的新实例。
        /// </summary>
        public MeasureUnitInfo(string measureUnitName,bool flagBeDeleted)
		{
			// The id is not a parameter and stays 0 until it is set or loaded.
			this._measureUnitName = measureUnitName;
            this._flagBeDeleted = flagBeDeleted;
		}


        /// <summary>
        /// 隐藏构造函数,阻止用特定值通过外部程序创建模型
        /// </summary>
        internal MeasureUnitInfo(SqlDataReader reader) 
        {
            LoadFromReader(reader);
        }
        #endregion 
        #region 私有变量

        protected int _measureUnitID; 
        protected string _measureUnitName = string.Empty; 
        protected bool _flagBeDeleted; 

        #endregion
        #region 属性

        /// <summary>
        /// MeasureUnitID
        /// </summary>
        public int MeasureUnitID
        {
            get { return _measureUnitID; }
            set{ _measureUnitID = value; }
        }
        /// <summary>
        /// MeasureUnitName
        /// </summary>
        public string MeasureUnitName
        {
            get { return _measureUnitName; }
            set{ _measureUnitName = value; }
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
            // A null or closed reader leaves id 0, an empty name and the flag false.
            if( reader != null && !reader.IsClosed )
            {
                // The columns are id, name and flag in that order. Here the id is NULL-checked
                // too, so a NULL id leaves 0 instead of throwing.
                if (!reader.IsDBNull(0)) _measureUnitID = reader.GetInt32(0);
			    if (!reader.IsDBNull(1)) _measureUnitName = reader.GetString(1);
                if (!reader.IsDBNull(2)) _flagBeDeleted = reader.GetBoolean(2);
            }
        }
        #endregion
    }
}
