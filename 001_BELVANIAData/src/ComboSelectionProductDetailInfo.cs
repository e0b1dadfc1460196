/*
 * Links a combo selection to a product through a sequence number and two flags, FlagIsCategoryID
 * and FlagBeDeleted. The internal reader constructor loads it from the current row of a
 * SqlDataReader. The row's own id sits in column 3, not column 0, so the query's column order must
 * match LoadFromReader exactly.
 */
using System;
using System.Data.SqlClient;

using System.Data;
using System.Linq.Expressions;

namespace BELVANIA.Data
{
    [Serializable]
    public class ComboSelectionProductDetailInfo
    {
        #region Protected Member Variables
        protected int _comboSelectionID;
        protected int _productID;
        protected int _itemSequenceNumber;
        protected int _comboSelectionProductDetailID;
        protected bool _flagIsCategoryID;
        protected bool _flagBeDeleted;

        #endregion

        #region Constructors

        public ComboSelectionProductDetailInfo()
        {

        }

        /// <summary>
        /// Leaves ComboSelectionProductDetailID at 0; only LoadFromReader or the setter assigns it.
        /// </summary>
        public ComboSelectionProductDetailInfo(int comboSelectionID, int productID, int itemSequenceNumber, bool flagIsCategoryID, bool flagBeDeleted)
        {
            _comboSelectionID = comboSelectionID;
            _productID = productID;
            _itemSequenceNumber = itemSequenceNumber;
            _flagIsCategoryID = flagIsCategoryID;
            _flagBeDeleted = flagBeDeleted;
        }

        internal ComboSelectionProductDetailInfo(System.Data.SqlClient.SqlDataReader reader)
        {
            LoadFromReader(reader);
        }

        #endregion

        /// <summary>
        /// Unlike the other loaders, the key is not first: column 0 is the combo selection id, 1
        /// the product id, 2 the sequence number, 3 this row's id, and then the two flags. Each
        /// column is DBNull-checked, so a null keeps 0 or false. A null or closed reader leaves
        /// every field untouched.
        /// </summary>
        protected void LoadFromReader(System.Data.SqlClient.SqlDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0)) _comboSelectionID = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _productID = reader.GetInt32(1);
                if (!reader.IsDBNull(2)) _itemSequenceNumber = reader.GetInt32(2);
                if (!reader.IsDBNull(3)) _comboSelectionProductDetailID = reader.GetInt32(3);
                if (!reader.IsDBNull(4)) _flagIsCategoryID = reader.GetBoolean(4);
                if (!reader.IsDBNull(5)) _flagBeDeleted = reader.GetBoolean(5);
            }
        }


        #region Public Properties
        public int ComboSelectionID
        {
            get { return _comboSelectionID; }
            set { _comboSelectionID = value; }
        }
        public int ProductID
        {
            get { return _productID; }
            set { _productID = value; }
        }
        public int ItemSequenceNumber
        {
            get { return _itemSequenceNumber; }
            set { _itemSequenceNumber = value; }
        }
        public int ComboSelectionProductDetailID
        {
            get { return _comboSelectionProductDetailID; }
            set { _comboSelectionProductDetailID = value; }
        }
        public bool FlagIsCategoryID
        {
            get { return _flagIsCategoryID; }
            set { _flagIsCategoryID = value; }
        }
        public bool FlagBeDeleted
        {
            get { return _flagBeDeleted; }
            set { _flagBeDeleted = value; }
        }
        #endregion
    }
}
