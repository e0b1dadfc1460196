/*
 * Builds the user and role list views for a user-management screen: each Init method sets up the
 * detail columns and each Fill method reloads rows. The row builders must add subitems in the same
 * order as the columns from the matching Init method. User rows get department names from a
 * Department table query and role names from each user's Roles. Role rows are loaded from
 * Role.GetAll, and the role with Id 1 is hidden unless the current user holds it.
 */
#region

using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.Properties;

#endregion

namespace BELVANIA.Forms
{
    public static class UserManagement
    {
        /// <summary>
        /// Init user list view.
        /// </summary>
        /// <param name="lvw"></param>
        public static void InitUserListView(ListView lvw)
        {
            lvw.View = View.Details;
            lvw.AllowColumnReorder = false;
            lvw.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvw.FullRowSelect = true;

            // Clearing first lets this run again without duplicating the six columns that
            // generateUserItemListViewItem fills.
            lvw.Columns.Clear();
            lvw.Columns.Add(Language.Get("EmpId", Resources.EmpId), 60, HorizontalAlignment.Left);
            lvw.Columns.Add(Language.Get("Name", Resources.Name), 160, HorizontalAlignment.Left);
            lvw.Columns.Add(Language.Get("Department", "部门"), 145, HorizontalAlignment.Left);
            lvw.Columns.Add(Language.Get("UserList.RoleName", "权限角色"), 100, HorizontalAlignment.Left);
            lvw.Columns.Add(Language.Get("CellarPhone", Resources.CellarPhone), 145, HorizontalAlignment.Left);
            lvw.Columns.Add(Language.Get("Email", Resources.Email), 160, HorizontalAlignment.Left);
        }

        /// <summary>
        /// Fill user list view.
        /// </summary>
        /// <param name="lvw"></param>
        public static void FillUserListView(ListView lvw)
        {
            SqlServer ss = new SqlServer();
            // If the connection check fails, it returns before clearing, so the view keeps its old
            // rows.
            if(!ss.IsConn(DatabaseHelper.GetDatabaseConnectionString())) return;
            ss.CmdText = "Select DepartmentID,DepartmentName from dbo.Department Where FlagBeDeleted=0";
            var table =ss.GetTable();

            List<Role> roleList = Role.GetAll();
            List<User> userList = User.GetAll();

            lvw.Items.Clear();
            // Rows appear in the order User.GetAll returns them, and any earlier rows are removed
            // first.
            foreach (User user in userList) lvw.Items.Add(generateUserItemListViewItem(user, roleList, table));
        }

        /// <summary>
        /// Adds exactly five subitems after the employee number, in column order, so every row
        /// lines up with InitUserListView.
        /// </summary>
        private static ListViewItem generateUserItemListViewItem(User user, List<Role> roleList, DataTable Datas)
        {
            var item = new ListViewItem(user.EmployeeNumber);
            item.SubItems.Add(user.FullName);

            if(Datas!=null && Datas.Rows.Count > 0)
            {
                // Filters the department table by the user's DepartmentID. For example,
                // DepartmentID 7 matches rows with DepartmentID '7'.
                var ddd = Datas.Select("DepartmentID='" + user.DepartmentID + "'");
                // With no match, the fallback label is followed by the ID, such as the label plus
                // "7". If the table is null or empty, the label is shown alone.
                if(ddd.Length > 0)
                    item.SubItems.Add(ddd[0]["DepartmentName"].ToString());
                else
                    item.SubItems.Add("未分配" + user.DepartmentID.ToString());
            }
            else
                item.SubItems.Add("未分配");

            if (user.Roles != null && user.Roles.Count > 0)
            {
                // For roles A and B the text becomes "A B ", trailing space included.
                var roleNames = string.Empty;
                foreach (Role role in user.Roles)
                    roleNames += role.RoleName + " ";
                item.SubItems.Add(roleNames);
            }
            else
            {
                // Even with no roles, a single-space subitem is added so the phone and email stay
                // in their own columns.
                item.SubItems.Add(" ");
            }

            item.SubItems.Add(user.CellarPhone);
            item.SubItems.Add(user.EmailAddress);
            // The Tag holds the User, so callers can get it back from a selected row.
            item.Tag = user;

            return item;
        }

        /// <summary>
        /// Init role list view.
        /// </summary>
        /// <param name="lvw"></param>
        public static void InitRoleListView(ListView lvw)
        {
            lvw.View = View.Details;
            lvw.AllowColumnReorder = false;
            lvw.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvw.FullRowSelect = true;

            lvw.Columns.Clear();
            lvw.Columns.Add(Language.Get("RoleName", "角色名"), 120, HorizontalAlignment.Left);
            lvw.Columns.Add(Language.Get("DiscountLimit", "折扣上限"), 80, HorizontalAlignment.Left);
            lvw.Columns.Add(Language.Get("PettyDiscountLimit", "抹零上限"), 80, HorizontalAlignment.Left);
        }

        /// <summary>
        /// Fill role list view.
        /// </summary>
        /// <param name="lvw"></param>
        public static void FillRoleListView(ListView lvw)
        {
            List<Role> roleList = Role.GetAll();
            // The flag is true when the current user has no role with Id 1, and only then is that
            // role skipped.
            bool flag = !IsOwer(App.CurrentUser);
            lvw.Items.Clear();
            foreach (Role role in roleList) 
            {
                if (flag && role.Id == 1) //屏蔽系统管理员权限
                    continue;
                else
                lvw.Items.Add(generateUserItemListViewItem(role));
            }
        }

        private static bool IsOwer(User u)
        {
            // Checks each of the user's roles in order and stops at the first one with Id 1.
            for (int i = 0; i < u.Roles.Count; i++)
            {
                if (u.Roles[i].Id == 1)
                    return true; 
            }
            return false;
        }
        
        private static ListViewItem generateUserItemListViewItem(Role role)
        {
            var item = new ListViewItem(role.RoleName);

            // Only the discount limit gets a "%" suffix, so a value of 15 shows as "15%". The
            // petty limit is shown as a bare number.
            item.SubItems.Add(((double) role.DiscountLimit).ToString() + "%");
            item.SubItems.Add(((double)role.PettyDiscountLimit).ToString());
            item.Tag = role;

            return item;
        }

        public static void UserInfoUpdated()
        {
            // The refresh happens only when the frame's subform is an mcSubFormRole. Otherwise
            // nothing happens.
            var form = MCFrame.mcSubForm_User_Role as mcSubFormRole;
            if (form != null) form.ShowRoleMembership(null);
        }
    }
}
