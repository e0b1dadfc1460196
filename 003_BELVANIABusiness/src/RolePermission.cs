/*
 * Pairs a permission definition (SecPermission) with one role's RolePermissionDetail row: the
 * descriptive properties read from the definition, while PermissionID, RoleID and Allowed come
 * from the role's row. Save writes the row only when it was created as new or Allowed has been
 * assigned.
 */
using System;
using BELVANIA.Data;

namespace BELVANIA.Business
{
    [Serializable]
    public class RolePermission
    {
        private RolePermissionDetail rolePermissionDetail = null;
        private SecPermission secPermission = null;

        private bool isNew = false;
        private bool isUpdated = false;

        internal RolePermission(SecPermission permItem, RolePermissionDetail rolePerm)
        {
            // Both arguments must be non-null or construction fails with ApplicationException; the
            // non-short-circuit & evaluates both reference checks, which gives the same result as
            // && here.
            if (permItem != null & rolePerm != null)
            {
                this.secPermission = permItem;
                this.rolePermissionDetail = rolePerm;
            }
            else
            {
                throw new ApplicationException("Can't create RolePermission object.");
            }
        }

        internal RolePermission(SecPermission permItem, RolePermissionDetail rolePerm, bool isNew)
            : this(permItem, rolePerm)
        {
            this.isNew = isNew;
        }

        /// <summary>
        /// PermissionID
        /// </summary>
        public int PermissionID
        {
            get
            {
                return rolePermissionDetail.PermissionID;
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string PermissionName
        {
            get
            {
                return secPermission.PermissionName;
            }
        }

        /// <summary>
        /// 该权限对应的功能的名称
        /// </summary>
        public string Description
        {
            get
            {
                return secPermission.Description;
            }
        }

        /// <summary>
        /// 该权限对应的功能所属的组的名字
        /// </summary>
        public string PermissionGroupName
        {
            get
            {
                return secPermission.PermissionGroup;
            }
        }

        /// <summary>
        /// 该权限对应的功能所属的应用程序的名字
        /// </summary>
        public string ApplicationName
        {
            get
            {
                return secPermission.AppName;
            }
        }

        /// <summary>
        /// 类型
        /// </summary>
        public int PermissionType
        {
            get
            {
                return secPermission.PermissionType;
            }
        }

        /// <summary>
        /// the RoleID
        /// </summary>
        public int RoleID
        {
            get
            {
                return rolePermissionDetail.RoleID;
            }
        }

        /// <summary>
        /// 是否具有该权限
        /// </summary>
        public bool Allowed
        {
            get
            {
                return rolePermissionDetail.Allowed;
            }
            set
            {
                rolePermissionDetail.Allowed = value;
                // Any assignment marks the row as changed, even one that sets the value it already
                // had.
                isUpdated = true;
            }
        }

        public void Save()
        {
            // Neither isNew nor isUpdated is cleared here, so every later Save call writes the row
            // again.
            if (isNew || isUpdated)
            {
                rolePermissionDetail.Save();
            }
        }
    }


}
