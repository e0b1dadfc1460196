/*
 * Holds one security permission: an ID, a name, a description, a group, an application name, a
 * numeric type and a deletion flag. It is filled from the current row of a SqlDataReader through
 * the internal constructor, or through the public constructors and setters. The reader path loads
 * every field by ordinal, in declaration order.
 */
using System;
using System.Data.SqlClient;

namespace BELVANIA.Data 
{
   [Serializable]
   public  class SecPermissionInfo
   {
      protected int _permissionID;
      protected string _permissionName = string.Empty;
      protected string _description = string.Empty;
      protected string _permissionGroup = string.Empty;
      protected string _appName = string.Empty;
      protected int _permissionType;
      protected bool _flagBeDeleted;

      public SecPermissionInfo()
      {
      }

      /// <summary>
      /// Sets every field except the permission ID, which stays 0 until the reader or the Id setter
      /// fills it.
      /// </summary>
      public SecPermissionInfo(string permissionName, string description, string permissionGroup, string appName, int permissionType, bool flagBeDeleted)
      {
         _permissionName = permissionName;
         _description = description;
         _permissionGroup = permissionGroup;
         _appName = appName;
         _permissionType = permissionType;
         _flagBeDeleted = flagBeDeleted;
      }

      internal SecPermissionInfo(SqlDataReader reader)
      {
         LoadFromReader(reader);
      }
  
      /// <summary>
      /// Each of columns 0 to 6 is tested for DBNull before its typed getter, so null text stays
      /// string.Empty and a null type stays 0. A null or closed reader leaves the object unchanged.
      /// Column 5 is read with GetInt32, so its SQL type must be int.
      /// </summary>
      protected void LoadFromReader(SqlDataReader reader)
      {
          if (reader != null && !reader.IsClosed)
          {
              if (!reader.IsDBNull(0)) _permissionID = reader.GetInt32(0);
              if (!reader.IsDBNull(1)) _permissionName = reader.GetString(1);
              if (!reader.IsDBNull(2)) _description = reader.GetString(2);
              if (!reader.IsDBNull(3)) _permissionGroup = reader.GetString(3);
              if (!reader.IsDBNull(4)) _appName = reader.GetString(4);
              if (!reader.IsDBNull(5)) _permissionType = reader.GetInt32(5);
              if (!reader.IsDBNull(6)) _flagBeDeleted = reader.GetBoolean(6);
          }
      }
      #region Properties
      /// <summary>
      /// Id reads and writes the permission ID field.
      /// </summary>
      public int Id
      {
      	get { return _permissionID; }
      	set { _permissionID = value; }
      }

      public string PermissionName
      {
      	get {  return _permissionName; }
      	set { _permissionName = value; }
      }

      public string Description
      {
      	get { return _description; }
      	set { _description = value; }
      }

      public string PermissionGroup
      {
      	get {  return _permissionGroup; }
      	set { _permissionGroup = value; }
      }

      public string AppName
      {
      	get {  return _appName; }
      	set { _appName = value; }
      }

      public int PermissionType
      {
      	get { return _permissionType; }
      	set { _permissionType = value; }
      }

      public bool FlagBeDeleted
      {
      	get { return _flagBeDeleted; }
      	set { _flagBeDeleted = value; }
      }
      #endregion
   }
}
