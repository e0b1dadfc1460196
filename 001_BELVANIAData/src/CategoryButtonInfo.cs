/*
 * Represents a category button row that links a color id and a category id with a description and
 * a soft-delete flag. It loads either from a SqlDataReader, which checks every column for DBNull,
 * or from a DataRow, where the numbers are parsed from text. Both loaders read columns 0 to 4 by
 * position in the same order: button id, color id, description, category id, flag.
 */
using System;
using System.Text;
using System.Data.SqlClient;

using System.Data;
using System.Linq.Expressions;

namespace BELVANIA.Data
{
    [Serializable]
    public class CategoryButtonInfo
    {
        #region Protected Member Variables
        protected int _categoryButtonID;
        protected int _colorID;
        protected string _description = string.Empty;
        protected int _categoryID;
        protected bool _flagBeDeleted;

        #endregion

        #region Constructors

        public CategoryButtonInfo()
        {

        }

        /// <summary>
        /// Leaves CategoryButtonID at 0; only the loaders and the setter assign it.
        /// </summary>
        public CategoryButtonInfo(int colorID, string description, int categoryID, bool flagBeDeleted)
        {
            _colorID = colorID;
            _description = description;
            _categoryID = categoryID;
            _flagBeDeleted = flagBeDeleted;
        }

        internal CategoryButtonInfo(System.Data.SqlClient.SqlDataReader reader)
        {
            LoadFromReader(reader);
        }

        #endregion

        protected void LoadFromReader(System.Data.SqlClient.SqlDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0)) _categoryButtonID = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _colorID = reader.GetInt32(1);
                if (!reader.IsDBNull(2)) _description = reader.GetString(2);
                if (!reader.IsDBNull(3)) _categoryID = reader.GetInt32(3);
                if (!reader.IsDBNull(4)) _flagBeDeleted = reader.GetBoolean(4);
            }
        }
        
        internal CategoryButtonInfo(System.Data.DataRow Row)
        {
			LoadFromReader(Row);
		}

		/// <summary>
		/// Prefixing "0" turns a DBNull, whose text is empty, into "0" and so into 0, while a real
		/// value keeps its number: 12 becomes "012", which parses as 12. A negative value gives
		/// text such as "0-5", which Convert.ToInt32 rejects with a FormatException. A DBNull
		/// description becomes an empty string, but column 4 gets no such guard, so it must hold a
		/// value Convert.ToBoolean accepts.
		/// </summary>
		protected void LoadFromReader(System.Data.DataRow Row)
        {
            _categoryButtonID = Convert.ToInt32("0" + Row[0]);
            _colorID = Convert.ToInt32("0" + Row[1]);
            _description = Convert.ToString(Row[2]);
            _categoryID = Convert.ToInt32("0" + Row[3]);
            _flagBeDeleted = Convert.ToBoolean(Row[4]);
		}


        #region Public Properties
        public int CategoryButtonID
        {
            get { return _categoryButtonID; }
            set { _categoryButtonID = value; }
        }
        public int ColorID
        {
            get { return _colorID; }
            set { _colorID = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public int CategoryID
        {
            get { return _categoryID; }
            set { _categoryID = value; }
        }
        public bool FlagBeDeleted
        {
            get { return _flagBeDeleted; }
            set { _flagBeDeleted = value; }
        }
        #endregion
    }
}
