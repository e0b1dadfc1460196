/*
 * Carries one product button record as a serializable data object, built from explicit values or
 * from the current row of a SqlDataReader. The reader path maps columns 0 to 5 by position to the
 * button identifier, color, description, category, product and deletion flag. A NULL column keeps
 * the field's initial value of 0, an empty string or false.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using BELVANIA.Data;

namespace BELVANIA.Data
{
    [Serializable()]
    public class ProductButtonInfo
    {
        #region Constructors

        public ProductButtonInfo()
        {
            // default constructor        
        }

        /// <summary>
        /// The button identifier and the category are not parameters, so both stay 0 here until a
        /// setter or the reader supplies them.
        /// </summary>
        public ProductButtonInfo(
            int colorID,
            string description,
            int productID,
            bool flagBeDeleted)
        {
            _colorID = colorID;
            _description = description;
            _productID = productID;
            _flagBeDeleted = flagBeDeleted;
        }

        internal ProductButtonInfo(SqlDataReader reader)
        {
            LoadFromReader(reader);
        }
        #endregion

        #region protected member variables

        protected int _productButtonID;
        protected int _colorID;
        protected string _description = string.Empty;
        protected int _productCategoryID;
        protected int _productID;
        protected bool _flagBeDeleted = false;

        #endregion

        #region protected methods

        /// <summary>
        /// Works on whatever row the reader already points at, since it never calls Read, and a
        /// null or closed reader changes nothing. The query must return int, int, string, int, int
        /// and bit columns in that order, or the typed getters throw.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0))
                    _productButtonID = reader.GetInt32(0);
                if (!reader.IsDBNull(1))
                    _colorID = reader.GetInt32(1);
                if (!reader.IsDBNull(2))
                    _description = reader.GetString(2);
                if (!reader.IsDBNull(3))
                    _productCategoryID = reader.GetInt32(3);
                if (!reader.IsDBNull(4))
                    _productID = reader.GetInt32(4);
                if (!reader.IsDBNull(5))
                    _flagBeDeleted = reader.GetBoolean(5);
            }
        }

        #endregion

        #region public properties

        public int ProductButtonID
        {
            get { return _productButtonID; }
            set { _productButtonID = value; }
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

        public int ProductCategoryID
        {
            get { return _productCategoryID; }
            set { _productCategoryID = value; }
        }

        public int ProductID
        {
            get { return _productID; }
            set { _productID = value; }
        }

        public bool FlagBeDeleted
        {
            get { return _flagBeDeleted; }
            set { _flagBeDeleted = value; }
        }

        #endregion
    }
}
