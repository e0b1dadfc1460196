/*
 * Holds one Report row as plain get/set properties, filled either by the caller or from the
 * current row of a SqlDataReader. Text fields start empty and numbers start at 0, and they keep
 * those defaults whenever the matching column is NULL or no usable reader is given.
 */
using System;
using System.Text;
using System.Data.SqlClient;
namespace BELVANIA.Data
{
    [System.Serializable]
    public class ReportInfo
    {

        protected int _id;
        protected string _name = string.Empty;
        protected string _description = string.Empty;
        protected string _queryText = string.Empty;
        protected string _reportFileName = string.Empty;
        protected string _module = string.Empty;
        protected string _RoleID = string.Empty;
        protected int _SortOrder=0;
        protected int _PanelID=0;

        #region 构造方法
        /// <summary>
        /// 实例化
        /// </summary>
        public ReportInfo()
        {
        }
        /// <summary>
        /// Reads the reader's current row, so the caller must already have called Read and got
        /// true.
        /// </summary>
        public ReportInfo(SqlDataReader reader)
        {
            this.LoadFromReader(reader);
        }
        #endregion

        protected void LoadFromReader(SqlDataReader reader)
        {
            // A null or closed reader leaves every field at its default.
            if (reader != null && !reader.IsClosed)
            {
                // Column 0 is read without a NULL check, so ReportID must not be NULL. Ordinals 0
                // to 7 follow the SELECT order used by ReportDAL: ID, name, description, file
                // name, sort order, panel, module and role.
                this._id = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) this._name = reader.GetString(1);
                if (!reader.IsDBNull(2)) this._description = reader.GetString(2);
                if (!reader.IsDBNull(3)) this._reportFileName = reader.GetString(3);
                // GetInt32 and GetString need matching column types, so SortOrder and PanelID must
                // come back as int and the other read columns as text.
                if (!reader.IsDBNull(4)) this._SortOrder = reader.GetInt32(4);
                if (!reader.IsDBNull(5)) this._PanelID = reader.GetInt32(5);
                if (!reader.IsDBNull(6)) this._module= reader.GetString(6);
                if (!reader.IsDBNull(7)) this._RoleID = reader.GetString(7);
            }
        }
        /// <summary>
        /// ReportID
        ///</summary>

        public int Id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// ReportName
        ///</summary>
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        public string Module
        {
            get { return this._module; }
            set { this._module = value; }
        }

        /// <summary>
        /// Description
        ///</summary>
        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }

        public string ReportFileName
        {
            get { return this._reportFileName; }
            set { this._reportFileName = value; }
        }

        public int SortOrder
        {
            get { return this._SortOrder; }
            set { this._SortOrder = value; }
        }
        public int PanelID
        {
            get { return this._PanelID; }
            set { this._PanelID = value; }
        }
        public string RoleID
        {
            get { return this._RoleID; }
            set { this._RoleID = value; }
        }

    }
}
