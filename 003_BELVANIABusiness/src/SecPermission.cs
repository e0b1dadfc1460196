/*
 * Wraps a SecPermissionInfo record. Every property reads and writes straight through to that
 * record. Static queries fetch records through one shared SecPermissionDAL and wrap each one in a
 * SecPermission. Query failures are logged under the "Security" source and rethrown as an
 * ApplicationException with a fixed message that does not carry the original exception. LoadStatus
 * runs after wrapping but does nothing.
 */
using System;
using System.Collections.Generic;
using BELVANIA.Data;

namespace BELVANIA.Business
{
    [Serializable]
    public class SecPermission
    {
        /// <summary>
        /// Each member takes its number from the matching PermissionType member, so casting between
        /// the two enums keeps the values; Exec corresponds to Execute.
        /// </summary>
        public enum PermissionTypes { Read = BELVANIA.Business.PermissionType.Read, Write = BELVANIA.Business.PermissionType.Write, Delete = BELVANIA.Business.PermissionType.Delete, Exec = BELVANIA.Business.PermissionType.Execute }

        public void LoadStatus()
        {
        }

        #region Query
        /// <summary>
        /// One DAL instance shared by every query in the process.
        /// </summary>
        private static readonly SecPermissionDAL dal = new SecPermissionDAL();
        
        /// <summary>
        /// An empty DAL result gives an empty list. A null one makes the foreach throw inside the
        /// try, so it surfaces as the ApplicationException.
        /// </summary>
        public static List<SecPermission> GetByGroup(string groupName, string appName)
        {
            try
            {
                List<SecPermissionInfo> spi = dal.GetByGroup(groupName, appName);

                List<SecPermission> returnList = new List<SecPermission>();

                foreach (SecPermissionInfo singleSpi in spi)
                {
                    returnList.Add(new SecPermission(singleSpi));
                }
                return returnList;
            }
            catch (Exception ex)
            {
                string strex = ex.Message;
                Utility.WriteErrorLog(strex, "Security");
                throw new ApplicationException("Application error:Can't obtain the permission info.");
            }
        }

        public static List<SecPermission> GetByApp(string appName)
        {
            try
            {
                List<SecPermissionInfo> spi = dal.GetByApp(appName);

                List<SecPermission> returnList = new List<SecPermission>();

                foreach (SecPermissionInfo singleSpi in spi)
                {
                    returnList.Add(new SecPermission(singleSpi));
                }
                return returnList;
            }
            catch (Exception ex)
            {
                string strex = ex.Message;
                Utility.WriteErrorLog(strex, "Security");
                throw new ApplicationException("Application error:Can't obtain the permission info.");
            }
        }

        /// <summary>
        /// Passes the DAL's list through unwrapped; failures take the same log-and-rethrow path as
        /// the other queries.
        /// </summary>
        internal static List<string> GetGroupNameList(string appName)
        {
            try
            {
                return dal.GetGroupNameList(appName);
            }
            catch (Exception ex)
            {
                string strex = ex.Message;
                Utility.WriteErrorLog(strex, "Security");
                throw new ApplicationException("Application error:Can't obtain the permission info.");
            }
        }
        #endregion

        #region Model Constructor
        /// <summary>
        /// Every property dereferences this record, and the second constructor accepts null, after
        /// which any property access throws NullReferenceException.
        /// </summary>
        private SecPermissionInfo secPermission = null;

        public SecPermission()
        {
            // A blank record, for building a new permission in memory.
            secPermission = new SecPermissionInfo();
        }

        public SecPermission(SecPermissionInfo secPermission)
        {
            this.secPermission = secPermission;
            LoadStatus();
        }

        private SecPermissionInfo getInfoObject()
        {
            return secPermission;
        }
        #endregion

        #region Model Properties
        //Property List
        //Id,Property Type:int
        public int Id
        {
            set { secPermission.Id = value; }
            get { return secPermission.Id; }
        }

        //PermissionName,Property Type:string
        public string PermissionName
        {
            set { secPermission.PermissionName = value; }
            get { return secPermission.PermissionName; }
        }

        //Description,Property Type:string
        public string Description
        {
            set { secPermission.Description = value; }
            get { return secPermission.Description; }
        }

        //PermissionGroup,Property Type:string
        public string PermissionGroup
        {
            set { secPermission.PermissionGroup = value; }
            get { return secPermission.PermissionGroup; }
        }

        //AppName,Property Type:string
        public string AppName
        {
            set { secPermission.AppName = value; }
            get { return secPermission.AppName; }
        }

        //PermissionType,Property Type:int
        public int PermissionType
        {
            // Stored as a plain int; cast a PermissionTypes value to int to compare with it.
            set { secPermission.PermissionType = value; }
            get { return secPermission.PermissionType; }
        }

        #endregion
    }
}
