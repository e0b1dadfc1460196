/*
 * Holds one button color row: a display name, a color code string and a soft-delete flag, keyed by
 * ColorID. The internal reader constructor fills it from columns 0 to 3 of the current row in that
 * order, and the public constructor sets every field except the id.
 */
using System;
using System.Text;
using System.Data.SqlClient;

using System.Data;
using System.Linq.Expressions;

namespace BELVANIA.Data
{
    [Serializable]
    public class ColorInfo
    {
        #region Protected Member Variables
        protected int _colorID;
        protected string _buttonColorName = string.Empty;
        protected string _colorCode = string.Empty;
        protected bool _flagBeDeleted;

        #endregion

        #region Constructors

        public ColorInfo()
        {

        }

        /// <summary>
        /// ColorID stays 0 here until a loader or the setter assigns it.
        /// </summary>
        public ColorInfo(string buttonColorName, string colorCode, bool flagBeDeleted)
        {
            _buttonColorName = buttonColorName;
            _colorCode = colorCode;
            _flagBeDeleted = flagBeDeleted;
        }

        internal ColorInfo(System.Data.SqlClient.SqlDataReader reader)
        {
            LoadFromReader(reader);
        }

        #endregion

        /// <summary>
        /// Returns without change for a null or closed reader. Each column is checked for DBNull
        /// first, so a null keeps the default of 0, empty string or false.
        /// </summary>
        protected void LoadFromReader(System.Data.SqlClient.SqlDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0)) _colorID = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _buttonColorName = reader.GetString(1);
                if (!reader.IsDBNull(2)) _colorCode = reader.GetString(2);
                if (!reader.IsDBNull(3)) _flagBeDeleted = reader.GetBoolean(3);
            }
        }


        #region Public Properties
        public int ColorID
        {
            get { return _colorID; }
            set { _colorID = value; }
        }
        public string ButtonColorName
        {
            get { return _buttonColorName; }
            set { _buttonColorName = value; }
        }
        public string ColorCode
        {
            get { return _colorCode; }
            set { _colorCode = value; }
        }
        public bool FlagBeDeleted
        {
            get { return _flagBeDeleted; }
            set { _flagBeDeleted = value; }
        }
        #endregion
    }
}
