/*
 * Holds one row granting or denying a permission to a role: a row ID, the role ID, the permission
 * ID, an allowed flag and a deletion flag.
 */
using System;
using System.Data.SqlClient;

namespace BELVANIA.Data 
{
   [Serializable]
   public  class RolePermissionDetailInfo
   {
      protected int _iD;
      protected int _roleID;
      protected int _permissionID;
      protected bool _allowed;
      protected bool _flagBeDeleted;

      public RolePermissionDetailInfo()
      {
      }

      /// <summary>
      /// The row ID stays 0, because it comes only from column 0 of a reader or from the Id setter.
      /// </summary>
      public RolePermissionDetailInfo(int roleID, int permissionID, bool allowed, bool flagBeDeleted)
      {
         _roleID = roleID;
         _permissionID = permissionID;
         _allowed = allowed;
         _flagBeDeleted = flagBeDeleted;
      }

      /// <summary>
      /// Internal, so code outside this assembly uses the other constructors.
      /// </summary>
      internal RolePermissionDetailInfo(SqlDataReader reader)
      {
         LoadFromReader(reader);
      }
  
      /// <summary>
      /// Reads columns 0 to 4 by ordinal. A DBNull allowed column leaves Allowed false, the same
      /// value an explicit false gives. A null or closed reader changes nothing.
      /// </summary>
      protected void LoadFromReader(SqlDataReader reader)
      {
          if (reader != null && !reader.IsClosed)
          {
              if (!reader.IsDBNull(0)) _iD = reader.GetInt32(0);
              if (!reader.IsDBNull(1)) _roleID = reader.GetInt32(1);
              if (!reader.IsDBNull(2)) _permissionID = reader.GetInt32(2);
              if (!reader.IsDBNull(3)) _allowed = reader.GetBoolean(3);
              if (!reader.IsDBNull(4)) _flagBeDeleted = reader.GetBoolean(4);
          }
      }
      #region Properties
      public int Id
      {
      	get { return _iD; }
      	set { _iD = value; }
      }

      public int RoleID
      {
      	get { return _roleID; }
      	set { _roleID = value; }
      }

      public int PermissionID
      {
      	get { return _permissionID; }
      	set { _permissionID = value; }
      }

      public bool Allowed
      {
      	get { return _allowed; }
      	set { _allowed = value; }
      }

      public bool FlagBeDeleted
      {
      	get { return _flagBeDeleted; }
      	set { _flagBeDeleted = value; }
      }
      #endregion
   }
}
