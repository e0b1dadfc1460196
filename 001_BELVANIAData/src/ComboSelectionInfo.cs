/*
 * Describes one selection slot of a combo: its number, its name, the minimum and maximum number of
 * choices, a default product id and a soft-delete flag. Values come from the public constructor,
 * from the setters, or from the internal reader constructor, which maps columns 0 to 6 of the
 * current row by position. No member checks how the fields relate to one another.
 */
using System;
using System.Text;
using System.Data.SqlClient;

using System.Data;
using System.Linq.Expressions;

namespace BELVANIA.Data
{
    [Serializable]
    public class ComboSelectionInfo
    {
        #region Protected Member Variables
        protected int _comboSelectionID;
        protected int _selectionNumber;
        protected string _selectionName = string.Empty;
        /// <summary>
        /// Minimum and maximum are stored exactly as given; nothing here checks that the minimum is
        /// not above the maximum or that either is non-negative.
        /// </summary>
        protected int _minimumSelection;
        protected int _maximumSelection;
        protected int _defaultProductID;
        protected bool _flagBeDeleted;

        #endregion

        #region Constructors

        public ComboSelectionInfo()
        {

        }

        /// <summary>
        /// Sets everything but ComboSelectionID, which stays 0 until it is loaded or set.
        /// </summary>
        public ComboSelectionInfo(int selectionNumber, string selectionName, int minimumSelection, int maximumSelection, int defaultProductID, bool flagBeDeleted)
        {
            _selectionNumber = selectionNumber;
            _selectionName = selectionName;
            _minimumSelection = minimumSelection;
            _maximumSelection = maximumSelection;
            _defaultProductID = defaultProductID;
            _flagBeDeleted = flagBeDeleted;
        }

        internal ComboSelectionInfo(System.Data.SqlClient.SqlDataReader reader)
        {
            LoadFromReader(reader);
        }

        #endregion

        /// <summary>
        /// Needs an open reader positioned on a row. Column 0 must be the id, followed by selection
        /// number, name, minimum, maximum, default product id and the flag. Every column is checked
        /// for DBNull, so a null keeps the field's default; for example, a null maximum leaves 0.
        /// </summary>
        protected void LoadFromReader(System.Data.SqlClient.SqlDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0)) _comboSelectionID = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _selectionNumber = reader.GetInt32(1);
                if (!reader.IsDBNull(2)) _selectionName = reader.GetString(2); 
                if (!reader.IsDBNull(3)) _minimumSelection = reader.GetInt32(3);
                if (!reader.IsDBNull(4)) _maximumSelection = reader.GetInt32(4);
                if (!reader.IsDBNull(5)) _defaultProductID = reader.GetInt32(5);
                if (!reader.IsDBNull(6)) _flagBeDeleted = reader.GetBoolean(6);
            }
        }


        #region Public Properties
        public int ComboSelectionID
        {
            get { return _comboSelectionID; }
            set { _comboSelectionID = value; }
        }
        public int SelectionNumber
        {
            get { return _selectionNumber; }
            set { _selectionNumber = value; }
        }
        public string SelectionName
        {
            get { return _selectionName; }
            set { _selectionName = value; }
        }
        public int MinimumSelection
        {
            get { return _minimumSelection; }
            set { _minimumSelection = value; }
        }
        public int MaximumSelection
        {
            get { return _maximumSelection; }
            set { _maximumSelection = value; }
        }
        public int DefaultProductID
        {
            get { return _defaultProductID; }
            set { _defaultProductID = value; }
        }
        public bool FlagBeDeleted
        {
            get { return _flagBeDeleted; }
            set { _flagBeDeleted = value; }
        }
        #endregion
    }
}
