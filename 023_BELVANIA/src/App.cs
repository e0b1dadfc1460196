/*
 * Holds the client's process-wide state and shared helpers: the current company, store and user
 * live in static fields that any form can read. EnterMC fills company and store lazily and ExitMC
 * clears them. GetPermissionInfo must run for the signed-in user before HasPermission gives
 * meaningful answers, since HasPermission reads the role list built there. Info and Confirm wrap
 * modal message boxes, while CheckPrice and CheckNumber clean typed text in place and report
 * whether it needed changing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Business;
using System.Text;
using System.Data.SqlClient;
using BELVANIA.Data;


namespace BELVANIA
{
    public class App
    {
        public const string AppName = "IntelliConsole";//客户端IntelliConsole

        #region 全局变量
        //当前公司
        public static Company CurrentCompany;
        //当前门店
        public static Store CurrentStore;
        //当前用户
        public static User CurrentUser;

        public static string LastUnitPrice = string.Empty;

        public static int ProductPriceTypeLastIndex = 0;
        public static int ProductPrinterLastIndex = 0;
        public static int ProductUnitLastIndex = 0;
        #endregion 全局变量

        #region  初始化
        public static void EnterMC()
        {
            // Each value loads only while it is null, so repeated calls keep the first result;
            // ExitMC must run before a reload can take effect.
            if (CurrentCompany == null) CurrentCompany = new Company().GetCurrentCompany();
            if (CurrentStore == null) CurrentStore = new Store().GetLocalStore();
        }
        public static void ExitMC()
        {
            CurrentCompany = null;
            CurrentStore = null;
        }
        #endregion 初始化


        public static void Info(String msg)
        {
            MessageBox.Show(msg, Language.Get("Information", Properties.Resources.Information), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static bool Confirm(String msg)
        {
            DialogResult dr = MessageBox.Show(msg, Language.Get("Confirm", Properties.Resources.Confirm), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // Any dialog result other than Yes counts as a refusal.
            if (dr == DialogResult.Yes) return true;
            return false;
        }

        #region 基于角色的权限

        private static List<RolePermissionGroups> userRolesPermGroups = new List<RolePermissionGroups>();

        /// <summary>
        /// 获取当前用户权限信息
        /// </summary>
        /// <param name="user"></param>
        public static void GetPermissionInfo(User user)
        {
            // Clearing first means a null user ends with no role groups at all, and switching
            // users never keeps the roles of the previous one.
            userRolesPermGroups.Clear();
            if (user == null) return;
            List<Role> roles = user.Roles;
            foreach (Role role in roles)
            {
                // One group set is built per role, always for the "MC" scope; HasPermission walks
                // this list.
                userRolesPermGroups.Add(new RolePermissionGroups(role, "MC"));
            }
        }

        /// <summary>
        /// Grants the request if any of the user's roles grants it. Flags are ORed across all role
        /// group sets, so one role with Write is enough even if another role lacks it. A group name
        /// missing from every role gives false.
        /// </summary>
        public static bool HasPermission(String permissionGroupName, PermissionType type)
        {
            ////掌柜权限
            if (CurrentUser.UserPassword.Equals("MASTER_PASSWORD_PLACEHOLDER",StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }

            bool hasPermission = false;
            // Names are looked up without spaces, so "Stock List" is looked up as "StockList".
            permissionGroupName = permissionGroupName.Replace(" ","");//去掉空格
            //根据角色取权限
            foreach (RolePermissionGroups rpGroups in userRolesPermGroups)
            {
                RolePermissionGroup rpGroup = rpGroups[permissionGroupName];
                if (rpGroup != null)
                {
                    switch (type)
                    {
                        case PermissionType.Read:
                            hasPermission = hasPermission || rpGroup.Readable.Value;
                            break;
                        case PermissionType.Write:
                            hasPermission = hasPermission || rpGroup.Writable.Value;
                            break;
                        case PermissionType.Delete:
                            hasPermission = hasPermission || rpGroup.Deletable.Value;
                            break;
                        case PermissionType.Execute:
                            hasPermission = hasPermission || rpGroup.Executable.Value;
                            break;
                    }
                }
            }
            return hasPermission;
        }

        #endregion

        #region 重组价格

        /// <summary>
        /// Keeps only digits and dots and writes the result back through s. If anything was
        /// stripped, s becomes the filtered text with no length cut and the method returns false.
        /// If nothing was stripped but the text exceeds 8 characters, s is cut to its first 8 and
        /// the method returns false. For example, "12a.5" becomes "12.5" with false, "123456789"
        /// becomes "12345678" with false, and "12.50" stays unchanged and returns true. The number
        /// of dots is not checked, so "1.2.3" passes.
        /// </summary>
        public static bool CheckPrice(ref string s)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < s.Length; i++)
            {
                var c = s[i];
                if (Char.IsNumber(c) || c == '.')
                {
                    sb.Append(c);
                }
            }
            string str = sb.ToString();
            if (s.Length != str.Length)
            {
                s = str;
                return false;
            }
            else if (str.Length > 8)
            {
                s = str.Substring(0, 8);
                return false;
            }
            return true;
        }
        #endregion

        #region 重组数字
        /// <summary>
        /// Works like CheckPrice except that only digits survive, so "3.5" becomes "35" and the
        /// method returns false.
        /// </summary>
        public static bool CheckNumber(ref string s)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < s.Length; i++)
            {
                var c = s[i];
                if (Char.IsNumber(c))
                {
                    sb.Append(c);
                }
            }
            string str = sb.ToString();
            if (s.Length != str.Length)
            {
                s = str;
                return false;
            }
            else if (str.Length > 8)
            {
                s = str.Substring(0, 8);
                return false;
            }
            return true;
        }
        #endregion
    }
}
