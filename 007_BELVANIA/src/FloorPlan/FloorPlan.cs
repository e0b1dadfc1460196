/*
 * Reads floor-plan table entries and checks user passwords against the SQL Server database, and
 * reads and writes configuration values with defaults. Each database method takes a pooled
 * connection, points the shared Sql helper at it, runs one query and hands the connection back.
 * The typed configuration readers all go through the string GetValue, which writes the default
 * into the configuration when a key is missing or empty, so later reads find it stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BELVANIA.FloorPlan
{
    /// <summary>
    /// 平面圖
    /// </summary>
    public class FloorPlan
    {
        /// <summary>
        /// One helper per FloorPlan instance; each method overwrites its Connection, CmdText and
        /// parameters, so calls on the same instance must not run at the same time.
        /// </summary>
        private Data.SqlServer Sql = new Data.SqlServer();

        /// <summary>
        /// 獲取平面圖數據(只獲取桌子)
        /// </summary>
        /// <returns></returns>
        public IList<IDictionary<string, string>> GetFloorPlanData()
        {
            IList<IDictionary<string, string>> FloorPlanData = new List<IDictionary<string, string>>();
            //主機模式下獲取
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                System.Data.SqlClient.SqlConnection Connection = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "FloorPlan.GetFloorPlanData");
                if (Connection != null)
                {
                    Sql.Connection = Connection;
                    // Each row is a Name/Value pair, with the highest ID first.
                    Sql.CmdText = "Select [Name],[Value] From [FloorPlan] Where [Category]='table' order by [ID] desc";
                    FloorPlanData = Sql.DataList();
                    ConnectionPool.ConnectionPool.Close(Connection);
                }
            }
            return FloorPlanData;
        }

        /// <summary>
        /// 通過密碼獲取用戶
        /// </summary>
        /// <param name="Pwd"></param>
        /// <param name="IsManage"></param>
        /// <returns></returns>
        public Business.User GetUserByPassword(string Pwd, bool IsManage)
        {
            // This uses the local terminal's connection, unlike GetFloorPlanData; with no
            // connection the result is null, the same as a wrong password.
            System.Data.SqlClient.SqlConnection Connection = ConnectionPool.ConnectionPool.Get(App.LocalTerminal.TerminalNumber, "FloorPlan.GetUserByPassword");
            if (Connection == null)
            {
                return null;
            }

            Sql.Connection = Connection;

            Business.User User = null;
            if (IsManage)
            {
                // With IsManage, the password must also belong to a user linked through
                // non-deleted role rows to a non-deleted Owner or Manager role.
                Sql.CmdText = "select [EmployeeNumber] from [dbo].[user] where [userpassword]=@pwd and [FlagBeDeleted]='false'" +
                    "and [userid] in (select [userid] from [dbo].[UserRoleDetail] where " +
                    "  [FlagBeDeleted]='false' and [RoleID] in (select [RoleID] from [dbo].[Role] where " +
                    " [FlagBeDeleted]='false' and ([RoleName]=N'Owner' or [RoleName]=N'Manager')))";
            }
            else
            {
                Sql.CmdText = "select [EmployeeNumber] from [dbo].[user] where [userpassword]=@pwd and [FlagBeDeleted]='false'";
            }

            // The password is bound as a parameter of size 20, not joined into the SQL text.
            Sql.Param("@pwd", Pwd, 20);
            string EmployeeNumber = Sql.GetValue();
            // A null or empty employee number means no match, so User stays null.
            if (!string.IsNullOrEmpty(EmployeeNumber))
            {
                User = Business.User.GetUserByEmployeeNumber(EmployeeNumber);
            }
            ConnectionPool.ConnectionPool.Close(Connection);
            return User;
        }
    }

    public class Commom
    {
        /// <summary>
        /// 所有功能
        /// </summary>
        public static class Function
        {
            public static string GetValue(string Key, string DefaultValue)
            {
                string value = GetValueFromConfig(Key);
                // Example: with the key missing and default "5", "5" is saved and returned; if the
                // key holds "7", "7" is returned.
                if(string.IsNullOrEmpty(value))
                {
                    SaveValueToConfig(Key, DefaultValue);
                }
                else
                {
                    DefaultValue = value;
                }
                return DefaultValue;
            }
            public static int GetValue(string Key, int DefaultValue)
            {
                var value = GetValue(Key, DefaultValue.ToString());
                try
                {
                    int _value;
                    // Non-numeric stored text such as "abc" yields the default, but that text
                    // stays in the configuration.
                    if(int.TryParse(value,out _value)) DefaultValue = _value;
                }
                catch
                {
                }
                return DefaultValue;
            }            

            public static bool GetValue(string Key, bool DefaultValue)
            {
                string value=GetValue(Key, DefaultValue.ToString());
                // Only a case-insensitive "True" gives true, so a stored "yes" or "1" reads as
                // false.
                return value.Equals("True", StringComparison.CurrentCultureIgnoreCase);
            }

            /// <summary>
            /// 獲取背景圖片編號
            /// </summary>
            /// <param name="EmployeeNumber"></param>
            /// <returns></returns>
            public static int GetBackImg(string EmployeeNumber)
            {
                int i = 0;
                try
                {
                    string key = "BackImg" + EmployeeNumber;
                    string v = GetValueFromConfig(key);
                    // A missing key gives null, which converts to 0; non-numeric text throws and
                    // is caught, also leaving 0.
                    i = Convert.ToInt32(v);
                    // Only 1 to 8 are valid image numbers; "9" or "-2" become 0, meaning no image.
                    if (i < 1 || i > 8)
                    {
                        i = 0;
                    }
                }
                catch
                {

                }
                return i;
            }

            /// <summary>
            /// 保存背景圖片編號
            /// </summary>
            /// <param name="img"></param>
            public static void SaveBackImg(string img)
            {
                // Stores under the same per-employee key that GetBackImg reads; the value is not
                // checked here, and GetBackImg maps out-of-range values to 0.
                string key = "BackImg" + App.CurrentUser.EmployeeNumber;
                SaveValueToConfig(key, img);
            }

            #region 讀寫配置文件

            /// <summary>
            /// These three wrappers pass straight through to the Business configuration helpers, so
            /// their storage rules apply here.
            /// </summary>
            public static void SaveValueToConfig(string Key, string Value)
            {
                Business.AppConfiguration.Commom.Function.SaveValueToConfig(Key,Value);
            }
            public static string GetValueFromConfig(string Key)
            {
                return Business.AppConfiguration.Commom.Function.GetValueFromConfig(Key);
            }
            public static void DelValueToConfig(string Key)
            {
                Business.AppConfiguration.Commom.Function.DelValueToConfig(Key);
            }

            #endregion
        }
    }
}
