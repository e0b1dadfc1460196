/*
 * Represents a role backed by a RoleDAO row, with its users linked through UserRoleDetailDAO rows.
 * Static lookups build condition strings and, through the private get and getOne helpers, keep
 * only rows whose FlagBeDeleted is '0', wrapping each row via the private constructor. Deleting a
 * role or removing a member only sets a deleted flag and saves, so rows stay in their tables.
 * Members are loaded from the links on first read and kept in the instance, and AddMember and
 * RemoveMember update both the link rows and that list. Equality and hashing use Id.
 */
using System;
using System.Collections.Generic;
using BELVANIA.Data;

namespace BELVANIA.Business
{
    [Serializable]
    public class Role
    {
        /// <summary>
        /// Static copies for Owner and Manager, shared process-wide once loaded.
        /// </summary>
        private static Role owner;
        private static Role manager;
        /// <summary>
        /// Filled on the first read of Members and reused afterwards; only AddMember and
        /// RemoveMember change it later.
        /// </summary>
        private List<User> _users = null;///储存角色下的用户

        #region constructors
        /// <summary>
        /// Gives the role a fresh RoleDAO, so NewRole returns an unsaved role whose properties are
        /// set before AddNew.
        /// </summary>
        internal Role()
        {
            _roleDAO = new BELVANIA.Data.RoleDAO();
        }

        #endregion

        private void loadStatus()
        {
        }

        /// <summary>
        /// 返回所有未被删除的角色
        /// </summary>
        /// <returns></returns>
        public static List<Role> GetAll()
        {
            return get(null);
        }

        public static Role Get(int roleID)
        {
            // getOne appends the deleted filter, so the id of a role flagged deleted gives null.
            return getOne(string.Format("[RoleID] = '{0}'", roleID));
        }

        public static Role Get(string RoleName)
        {
            // getByName adds no FlagBeDeleted filter, so a role flagged deleted can still be found
            // by name. Single quotes are doubled to fit the quoted N'...' literal, and a null name
            // searches for an empty one.
            Role roles = getByName(string.Format("[RoleName] = N'{0}'", (RoleName ?? string.Empty).Replace("'", "''")));
            return roles;
        }

        public void Update()
        {
            update();
        }

        public void AddNew()
        {
            insert();
        }

        public void Delete()
        {
            delete();
        }

        public override string ToString()
        {
            return this.RoleName;
        }

        public List<User> Members
        {
            get
            {
                if (_users == null)
                    _users = getMembers(this);
                return _users;
            }
        }

        /// <summary>
        /// Keeps only active links, then loads each user; links whose User.Get returns null are
        /// dropped.
        /// </summary>
        private List<User> getMembers(Role role)
        {
            List<BELVANIA.Data.UserRoleDetailDAO> users
                = BELVANIA.Data.UserRoleDetailDAO.GetUserRoleDetailDAOs("[RoleID] = '" + role.Id + "' AND [FlagBeDeleted] = '0'");
            List<User> usersCol = new List<User>();
            User t = null;

            foreach (BELVANIA.Data.UserRoleDetailDAO userinfo in users)
            {
                t = User.Get(userinfo.UserID);
                if (t != null)
                    usersCol.Add(t);
            }
            return usersCol;
        }

        /// <summary>
        /// add new member to it
        /// </summary>
        /// <param name="user"></param>
        public void AddMember(User user)
        {
            if (user == null)
                return;

            // Finds the link row whatever its deleted flag, so a pair removed earlier is revived
            // instead of getting a second row.
            UserRoleDetailDAO sur = UserRoleDetailDAO.GetUserRoleDetailDAO(string.Format("[UserID] = '{0}' AND [RoleID] = '{1}'", user.Id, this.Id));

            if (sur != null)
            {
                sur.FlagBeDeleted = false;
                sur.Update();
            }
            else
            {
                sur = new UserRoleDetailDAO(user.Id, Id, false);
                sur.Insert();
            }

            // Members loads from the database if not loaded yet, which already includes the link
            // just activated; the Exists check on Id keeps the user from being listed twice.
            if (!this.Members.Exists(delegate(User u) { return u.Id == user.Id; }))
                this.Members.Add(user);
        }


        public void RemoveMember(User user)
        {
            if (user == null)
                return;

            UserRoleDetailDAO sur = UserRoleDetailDAO.GetUserRoleDetailDAO(string.Format("[UserID] = '{0}' AND [RoleID] = '{1}'", user.Id, this.Id));

            if (sur != null)
            {
                sur.FlagBeDeleted = true;
                sur.Update();
            }
            else
            {
                // With no link row yet, a row already flagged deleted is inserted, so a removed
                // pair always ends with a stored row.
                sur = new UserRoleDetailDAO(user.Id, Id, true);
                sur.Insert();
            }

            this.Members.Remove(user);
        }

        public static List<Role> Get(User user)
        {
            List<BELVANIA.Data.UserRoleDetailDAO> userRoles =
                BELVANIA.Data.UserRoleDetailDAO.GetUserRoleDetailDAOs("[UserID] = '" + user.Id + "' AND [FlagBeDeleted] = '0'");
            List<Role> roles = new List<Role>();

            // Intersects the user's active links with all active roles, so links to roles flagged
            // deleted are left out; the result follows GetAll's order.
            List<Role> roleCol = GetAll();
            foreach (Role roleInfo in roleCol)
            {
                if (
                    userRoles.Exists(
                        delegate(BELVANIA.Data.UserRoleDetailDAO d) { return d.RoleID == roleInfo.Id; }
                    )
                )
                {
                    roles.Add(roleInfo);
                }
            }

            return roles;
        }

        public static Role Owner
        {
            get
            {
                // A null result is not stored, so the lookup runs again on later reads until role
                // 1 is found.
                if (owner == null)
                    owner = Role.Get(1);

                return owner;
            }
        }

        public static Role Manager
        {
            get
            {
                if (manager == null)
                    manager = Role.Get(2);
                return manager;
            }
        }

        #region core function
        private BELVANIA.Data.RoleDAO _roleDAO = null;

        private Role(BELVANIA.Data.RoleDAO roleDAO)
        {
            _roleDAO = roleDAO;
            loadStatus();
        }

        public static Role NewRole()
        {
            Role role = new Role();

            return role;
        }

        /// <summary>
        /// 主键
        /// </summary>
        public int Id
        {
            get { return _roleDAO.RoleID; }
            set { _roleDAO.RoleID = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string RoleName
        {
            get { return _roleDAO.RoleName; }
            set { _roleDAO.RoleName = value; }
        }
        public decimal RecallAmountLimit
        {
            get { return _roleDAO.RecallAmountLimit; }
            set { _roleDAO.RecallAmountLimit = value; }
        }
        public string RecallProducts
        {
            get { return _roleDAO.RecallProducts; }
            set { _roleDAO.RecallProducts = value; }
        }
        public string Description
        {
            get { return _roleDAO.Description; }
            set { _roleDAO.Description = value; }
        }
        /// <summary>
        /// 是否内置角色
        /// </summary>
        public bool FlagBuildIn
        {
            get { return _roleDAO.FlagBuildIn; }
            set { _roleDAO.FlagBuildIn = value; }
        }
        public decimal DiscountLimit
        {
            get { return _roleDAO.DiscountLimit; }
            set { _roleDAO.DiscountLimit = value; }
        }
        public decimal PettyDiscountLimit
        {
            get { return _roleDAO.PettyDiscountLimit; }
            set { _roleDAO.PettyDiscountLimit = value; }
        }
        /// <summary>
        /// 该实体是否被删除了
        /// </summary>
        public bool FlagBeDeleted
        {
            get { return _roleDAO.FlagBeDeleted; }
            set { _roleDAO.FlagBeDeleted = value; }
        }
        #endregion

        #region others
        public override bool Equals(object obj)
        {
            // Compares boxed Ids with Equals, so two roles with the same Id are equal whatever
            // their other fields hold.
            if (obj is Role)
            {
                object id = getIdValue();
                return ((Role)obj).getIdValue().Equals(id);
            }
            else
                return false;
        }

        public override int GetHashCode()
        {
            object id = getIdValue();
            return id.GetHashCode();
        }

        private object getIdValue()
        {
            return Id;
        }
        #endregion

        #region Inner Call
        private static List<Role> get(string condition)
        {
            // Every lookup through this helper gets the deleted filter, e.g. "[RoleID] = '3'"
            // becomes "[RoleID] = '3' AND [FlagBeDeleted] = '0'", and no condition at all becomes
            // the filter alone.
            if (string.IsNullOrEmpty(condition))
                condition = "[FlagBeDeleted] = '0'";
            else
                condition += " AND [FlagBeDeleted] = '0'";

            List<BELVANIA.Data.RoleDAO> roles = BELVANIA.Data.RoleDAO.GetRoleDAOs(condition);
            List<Role> roleCol = new List<Role>();

            foreach (BELVANIA.Data.RoleDAO roleInfo in roles)
            {
                roleCol.Add(new Role(roleInfo));
            }

            return roleCol;
        }


        /// <summary>
        /// Applies the same filter as get(condition) and passes count through to
        /// RoleDAO.GetRoleDAOs.
        /// </summary>
        private static List<Role> get(string condition, int count)
        {
            if (string.IsNullOrEmpty(condition))
                condition = "[FlagBeDeleted] = '0'";
            else
                condition += " AND [FlagBeDeleted] = '0'";

            List<BELVANIA.Data.RoleDAO> roles = BELVANIA.Data.RoleDAO.GetRoleDAOs(condition, count);
            List<Role> roleCol = new List<Role>();

            foreach (BELVANIA.Data.RoleDAO roleInfo in roles)
            {
                roleCol.Add(new Role(roleInfo));
            }

            return roleCol;
        }
        private static Role getOne(string condition)
        {
            if (string.IsNullOrEmpty(condition))
                condition = "[FlagBeDeleted] = '0'";
            else
                condition += " AND [FlagBeDeleted] = '0'";
            BELVANIA.Data.RoleDAO roleInfo = BELVANIA.Data.RoleDAO.GetRoleDAO(condition);

            if (roleInfo != null)
                return new Role(roleInfo);

            return null;
        }

        private static Role getByName(string condition)
        {
            BELVANIA.Data.RoleDAO roleInfo = BELVANIA.Data.RoleDAO.GetRoleDAO(condition);

            if (roleInfo != null)
                return new Role(roleInfo);

            return null;
        }

        private void delete()
        {
            // The flag is set in memory first so that update writes it; the row itself remains.
            this.FlagBeDeleted = true;
            update();
        }

        private Role update()
        {
            this._roleDAO.Update();
            return this;
        }

        private Role insert()
        {
            this._roleDAO.Insert();
            return this;
        }
        #endregion

        public static bool CheckPermission(string RoleName, int UserID)
        {
            return BELVANIA.Data.UserRoleDetailDAO.CheckPermission(RoleName, UserID);
        }
    }
}
