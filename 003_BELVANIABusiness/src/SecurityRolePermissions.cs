/*
 * Builds, for one role and one application, that role's permissions grouped by permission group
 * name, with read, write, delete and exec flags for each group. RolePermissionGroups asks
 * SecPermission for the application's group names and builds one RolePermissionGroup per name.
 * Each group loads its permissions and pairs each one with the role's stored detail record,
 * creating a record where none exists. It then sorts them into four slots by permission type. The
 * flag setters and Save only work after MakeEditable(true); a setter writes through to the
 * matching RolePermission.
 */
using System;
using System.Collections.Generic;
using BELVANIA.Data;
using BELVANIA.Business;

namespace BELVANIA.Business
{
    [Serializable]
    public class RolePermissionGroup
    {
        string permissionGroupName = string.Empty;
        Role role = null;
        List<RolePermission> rolePermissions = new List<RolePermission>();
        /// <summary>
        /// One slot per permission type. If a group holds several permissions of the same type, the
        /// last one in list order takes the slot.
        /// </summary>
        RolePermission r = null;
        RolePermission w = null;
        RolePermission d = null;
        RolePermission e = null;
        /// <summary>
        /// A flag stays null when the group has no permission of that type, so null is distinct
        /// from false.
        /// </summary>
        bool? read = null;
        bool? write = null;
        bool? delete = null;
        bool? exec = null;
        /// <summary>
        /// Stays false until MakeEditable(true) is called, and it guards all four setters and Save.
        /// </summary>
        bool editable = false;

        internal RolePermissionGroup(Role role, string permissionGroupName, string appName)
        {
            this.permissionGroupName = permissionGroupName;
            this.role = role;

            List<SecPermission> permList = SecPermission.GetByGroup(permissionGroupName, appName);
            RolePermissionDetail rolePerm = null;
            foreach (SecPermission perm in permList)
            {
                // Looks up the role's stored detail for this permission. When none is found, one
                // is created and the RolePermission is built with the extra true argument.
                rolePerm = RolePermissionDetail.Get(role.Id, perm.Id);
                if (rolePerm == null)
                {
                    rolePerm = RolePermissionDetail.Create(role.Id, perm.Id);
                    rolePermissions.Add(new RolePermission(perm, rolePerm, true));
                }
                else
                {
                    rolePermissions.Add(new RolePermission(perm, rolePerm));
                }
            }

            foreach (RolePermission rp in rolePermissions)
            {
                // Types outside the four handled values stay in rolePermissions, but they get no
                // slot and no flag.
                switch (rp.PermissionType)
                {
                    case (int)SecPermission.PermissionTypes.Read:
                        r = rp;
                        read = r.Allowed;
                        break;
                    case (int)SecPermission.PermissionTypes.Write:
                        w = rp;
                        write = w.Allowed;
                        break;
                    case (int)SecPermission.PermissionTypes.Delete:
                        d = rp;
                        delete = d.Allowed;
                        break;
                    case (int)SecPermission.PermissionTypes.Exec:
                        e = rp;
                        exec = e.Allowed;
                        break;
                }
            }
        }

        public string GroupName
        {
            get { return permissionGroupName; }
        }

        public Role Role
        {
            get { return role; }
        }

        public bool? Readable
        {
            get { return read; }
            set
            {
                if (!editable)
                    throw new ApplicationException("Permission property is non-editable.");

                // If the group lacks this type, the assignment is ignored and the flag stays null.
                // Otherwise a null value throws InvalidOperationException on the cast.
                if (r != null) { r.Allowed = (bool)value; read = value; }
            }
        }

        public bool? Writable
        {
            get { return write; }
            set
            {
                if (!editable)
                    throw new ApplicationException("Permission property is non-editable.");

                if (w != null) { w.Allowed = (bool)value; write = value; }
            }
        }

        public bool? Deletable
        {
            get { return delete; }
            set
            {
                if (!editable)
                    throw new ApplicationException("Permission property is non-editable.");

                if (d != null) { d.Allowed = (bool)value; delete = value; }
            }
        }

        public bool? Executable
        {
            get { return exec; }
            set
            {
                if (!editable)
                    throw new ApplicationException("Permission property is non-editable.");

                if (e != null) { e.Allowed = (bool)value; exec = value; }
            }
        }

        public void MakeEditable(bool editEnable)
        {
            // Passing false locks the group again. Nothing resets this flag after Save.
            editable = editEnable;
        }

        public void Save()
        {
            if (!editable)
                throw new ApplicationException("Permission property is non-editable.");

            // Saves every loaded permission, including any with an unhandled type or a duplicate
            // type that lost its slot.
            foreach (RolePermission rp in rolePermissions)
            {
                rp.Save();
            }
        }
    }

    public class RolePermissionGroups
    {
        /// <summary>
        /// Keyed by the group name with spaces removed, while groups keeps the order returned by
        /// GetGroupNameList.
        /// </summary>
        Dictionary<string, RolePermissionGroup> dict = new Dictionary<string, RolePermissionGroup>();
        List<RolePermissionGroup> groups = new List<RolePermissionGroup>();
        string applicationName = string.Empty;

        public RolePermissionGroups(Role role, string applicationName)
        {
            this.applicationName = applicationName;
            List<string> list = SecPermission.GetGroupNameList(applicationName);
            RolePermissionGroup roleGrp = null;
            foreach (string grpName in list)
            {
                roleGrp = new RolePermissionGroup(role, grpName, applicationName);
                if (roleGrp != null)
                {
                    // Add throws ArgumentException when two names reduce to the same key, for
                    // example "Sales Report" and "SalesReport".
                    dict.Add(grpName.Replace(" ", ""), roleGrp);
                    groups.Add(roleGrp);
                }
            }
        }

        public string ApplicationName
        {
            get { return applicationName; }
        }

        public RolePermissionGroup this[string permissionGroupName]
        {
            get
            {
                // Callers must pass the key without spaces, for example "SalesReport" for group
                // "Sales Report". An unknown key returns null rather than throwing.
                if (dict.ContainsKey(permissionGroupName))
                    return dict[permissionGroupName];
                else
                    return null;
            }
        }

        public List<RolePermissionGroup> Groups
        {
            get { return groups; }
        }
    }
}
