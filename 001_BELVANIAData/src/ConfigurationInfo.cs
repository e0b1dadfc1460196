/*
 * Holds one configuration setting: a name, its value as text, a value type id, a sync flag, and
 * descriptions in Chinese and English. The reader constructor fills it by position from the
 * current row of an open SqlDataReader, and the setters serve other callers.
 */
using System;
using System.Text;
using System.Data.SqlClient;

using System.Data;
using System.Linq.Expressions;

namespace BELVANIA.Data
{
    [Serializable]
    public class ConfigurationInfo
    {
        #region Protected Member Variables
        /// <summary>
        /// Unlike the other strings this field has no initializer, so it is null on a
        /// default-constructed instance until something sets it.
        /// </summary>
        protected string _configName;
        protected string _configValue = string.Empty;
        protected int _valueTypeID;
        /// <summary>
        /// LoadFromReader never reads this field, so it stays 0 unless the setter assigns it.
        /// </summary>
        protected int _synchronizationTableID;
        protected string _DescriptionChinese = string.Empty;
        protected string _DescriptionEnglish = string.Empty;
        protected bool _FlagSync = false;

        #endregion

        #region Constructors

        public ConfigurationInfo()
        {

        }

        public ConfigurationInfo(System.Data.SqlClient.SqlDataReader reader)
        {
            LoadFromReader(reader);
        }

        #endregion

        /// <summary>
        /// Column 0, the name, has no DBNull check, so a null name makes GetString throw. The
        /// remaining columns are value, value type, sync flag, Chinese description and then English
        /// description, an order that differs from the field declarations. A null in any of them
        /// keeps the field's default.
        /// </summary>
        protected void LoadFromReader(System.Data.SqlClient.SqlDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                _configName = reader.GetString(0);
                if (!reader.IsDBNull(1)) _configValue = reader.GetString(1);
                if (!reader.IsDBNull(2)) _valueTypeID = reader.GetInt32(2);                
                if (!reader.IsDBNull(3)) _FlagSync = reader.GetBoolean(3);
                if (!reader.IsDBNull(4)) _DescriptionChinese = reader.GetString(4);
                if (!reader.IsDBNull(5)) _DescriptionEnglish = reader.GetString(5);
            }
        }


        #region Public Properties
        public string ConfigName
        {
            get { return _configName; }
            set { _configName = value; }
        }
        public string ConfigValue
        {
            get { return _configValue; }
            set { _configValue = value; }
        }
        public int ValueTypeID
        {
            get { return _valueTypeID; }
            set { _valueTypeID = value; }
        }
        public int SynchronizationTableID
        {
            get { return _synchronizationTableID; }
            set { _synchronizationTableID = value; }
        }
        public bool FlagSync
        {
            get { return _FlagSync; }
            set { _FlagSync = value; }
        }
        public string DescriptionEnglish
        {
            get { return _DescriptionEnglish; }
            set { _DescriptionEnglish = value; }
        }
        public string DescriptionChinese
        {
            get { return _DescriptionChinese; }
            set { _DescriptionChinese = value; }
        }
        #endregion
    }
}
