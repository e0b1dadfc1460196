/*
 * Represents whether one role is allowed one permission, wrapping a RolePermissionDetailInfo whose
 * fields the properties read and write. Both constructors are private, so instances come only from
 * Create, which builds an unsaved pair, or from Get, which loads one through the shared DAL. Save
 * hands the info object to the DAL's InsertUpdate. Failures in Get and Save are logged under
 * "Security" and rethrown as an ApplicationException with a generic message.
 */
using System;

using BELVANIA.Data;

namespace BELVANIA.Business
{
    [Serializable]
    public class RolePermissionDetail
    {
        /// <summary>
        /// The record behind every property; Save passes this same object to the DAL.
        /// </summary>
        private RolePermissionDetailInfo rolePermissionDetail = null;

        private RolePermissionDetail()
        {
            rolePermissionDetail = new RolePermissionDetailInfo();

        }

        /// <summary>
        /// Used by Get to wrap a loaded record; LoadStatus currently does nothing.
        /// </summary>
        private RolePermissionDetail(RolePermissionDetailInfo rolePermissionDetail)
        {
            this.rolePermissionDetail = rolePermissionDetail;
            this.LoadStatus();
        }

        private RolePermissionDetailInfo getInfoObject()
        {
            return rolePermissionDetail;
        }


        public int Id
        {
            get { return this.rolePermissionDetail.Id; }
            set { this.rolePermissionDetail.Id = value; }
        }
        public int RoleID
        {
            get { return this.rolePermissionDetail.RoleID; }
            set { this.rolePermissionDetail.RoleID = value; }
        }

        public int PermissionID
        {
            get { return this.rolePermissionDetail.PermissionID; }
            set { this.rolePermissionDetail.PermissionID = value; }
        }
        public bool Allowed
        {
            get { return this.rolePermissionDetail.Allowed; }
            set { this.rolePermissionDetail.Allowed = value; }
        }

        public void LoadStatus()
        {
        }


        /// <summary>
        /// Builds a new pair in memory with only RoleID and PermissionID set; nothing is stored
        /// until Save is called.
        /// </summary>
        public static RolePermissionDetail Create(int roleId, int permissionId)
        {
            return new RolePermissionDetail() { RoleID = roleId, PermissionID = permissionId };
        }

        /// <summary>
        /// Returns null when the DAL has no row for the given role and permission pair.
        /// </summary>
        internal static RolePermissionDetail Get(int roleId, int permissionId)
        {
            try
            {
                RolePermissionDetailInfo rolePermissionDetailInfo = dal.Get(roleId, permissionId);

                if (rolePermissionDetailInfo != null)
                    return new RolePermissionDetail(rolePermissionDetailInfo);
                return null;
            }
            catch (Exception e)
            {
                string message = e.Message;
                Utility.WriteErrorLog(message, "Security");
                throw new ApplicationException("Application error:Can't obtain the role permission info.");
            }
        }

        /// <summary>
        /// InsertUpdate receives the whole info object, so every property value set on this
        /// instance is what gets saved.
        /// </summary>
        internal void Save()
        {

            try
            {
                dal.InsertUpdate(getInfoObject());
            }
            catch (Exception e)
            {
                string message = e.Message;
                Utility.WriteErrorLog(message, "Security");
                throw new ApplicationException("Application error:Can't save the role permission info.");
            }

        }

        /// <summary>
        /// Declared last, but static field initializers run before any static or instance member
        /// first uses the class, so Get and Save always find it set.
        /// </summary>
        private static readonly RolePermissionDetailDAL dal = new RolePermissionDetailDAL();
    }
}
