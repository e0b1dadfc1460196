/*
 * Holds one sales category, with an ID, a name and a deletion flag, taken from a SqlDataReader row
 * or set through its constructors and properties.
 */
using System;
using System.Data.SqlClient;

namespace BELVANIA.Data 
{
   [Serializable]
   public  class SalesCategoryInfo
   {
      protected int _salesCategoryID;
      protected string _salesCategoryName = string.Empty;
      protected bool _flagBeDeleted;

      public SalesCategoryInfo()
      {
      }

      /// <summary>
      /// Sets only the name and the flag, so the ID stays 0 until the reader or the setter fills
      /// it.
      /// </summary>
      public SalesCategoryInfo(string salesCategoryName, bool flagBeDeleted)
      {
         _salesCategoryName = salesCategoryName;
         _flagBeDeleted = flagBeDeleted;
      }

      internal SalesCategoryInfo(SqlDataReader reader)
      {
         LoadFromReader(reader);
      }
  
      /// <summary>
      /// Reads columns 0 to 2 by ordinal, so a DBNull name stays string.Empty. A null or closed
      /// reader leaves the object untouched.
      /// </summary>
      protected void LoadFromReader(SqlDataReader reader)
      {
          if (reader != null && !reader.IsClosed)
          {
              if (!reader.IsDBNull(0)) _salesCategoryID = reader.GetInt32(0);
              if (!reader.IsDBNull(1)) _salesCategoryName = reader.GetString(1);
              if (!reader.IsDBNull(2)) _flagBeDeleted = reader.GetBoolean(2);
          }
      }
      #region Properties
      public int SalesCategoryID
      {
      	get { return _salesCategoryID; }
      	set { _salesCategoryID = value; }
      }

      public string SalesCategoryName
      {
      	get {  return _salesCategoryName; }
      	set { _salesCategoryName = value; }
      }

      public bool FlagBeDeleted
      {
      	get { return _flagBeDeleted; }
      	set { _flagBeDeleted = value; }
      }
      #endregion
   }
}
