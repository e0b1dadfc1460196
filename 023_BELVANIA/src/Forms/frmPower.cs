namespace BELVANIA.Forms
{
    /// <summary>
    /// Adds a permission (table SecPermission): its name, group, program ("MC" or "POS") and kind
    /// (0 read, 1 write, 2 delete, 3 execute). The roles' permission lists show it from then on.
    /// </summary>
    public class frmPower : RowDetailForm
    {
        public frmPower()
            : base("SecPermission", "PermissionID", null, true, new string[] { "PermissionName", "PermissionGroup", "AppName", "PermissionType", "Description" })
        {
            this["AppName"] = "MC";
            this["PermissionType"] = "3";
        }
    }
}
