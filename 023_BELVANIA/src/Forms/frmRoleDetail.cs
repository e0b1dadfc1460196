/*
 * The constructor fills four text boxes from the given role, or from a blank Role.NewRole() when
 * none is given, and Accept checks them before writing them back. Accept turns away an empty name,
 * a name held by another role that is not deleted, and limits that do not parse. It then copies
 * the values onto the role, or onto a new one, and calls AddNew or Update. The role field stays
 * null for a new role, and both the constructor and Accept use that null to choose between
 * creating and updating.
 */
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    /// <summary>Adds a role, or edits the one given: name, description and discount limits. A role name is unique.</summary>
    public class frmRoleDetail : DetailDialog
    {
        /// <summary>
        /// Null when adding. Accept uses it to choose AddNew over Update, and to let an edited role
        /// keep its own name.
        /// </summary>
        private readonly Role role;
        private readonly TextBox txtRoleName = new TextBox();
        private readonly TextBox txtDescription = new TextBox();
        private readonly TextBox txtDiscountLimit = new TextBox();
        private readonly TextBox txtPettyDiscountLimit = new TextBox();

        public frmRoleDetail() : this(null) { }

        public frmRoleDetail(Role role)
        {
            this.Name = "frmRoleDetail";
            this.Text = Language.Get("Role", "Role");
            this.role = role;
            AddField("txtRoleName", Language.Get("RoleName", "Role Name"), txtRoleName);
            AddField("txtDescription", Language.Get("Description", "Description"), txtDescription);
            AddField("txtDiscountLimit", Language.Get("DiscountLimit", "Discount Limit"), txtDiscountLimit);
            AddField("txtPettyDiscountLimit", Language.Get("PettyDiscountLimit", "Petty Discount Limit"), txtPettyDiscountLimit);
            // A null role shows the default values of a new Role, so the limit boxes still start
            // with numbers.
            Role r = role ?? Role.NewRole();
            txtRoleName.Text = r.RoleName;
            txtDescription.Text = r.Description;
            txtDiscountLimit.Text = r.DiscountLimit.ToString();
            txtPettyDiscountLimit.Text = r.PettyDiscountLimit.ToString();
            // the build-in roles keep their names
            txtRoleName.ReadOnly = role != null && role.FlagBuildIn;
        }

        protected override bool Accept()
        {
            string name = txtRoleName.Text.Trim();
            if (name.Length == 0)
            {
                App.Info(Language.Get("PleaseInputTheName", "Please input the name."));
                return false;
            }
            Role same = Role.Get(name);
            // A deleted role with the same name does not block the save, and neither does the
            // edited role itself, which is matched by Id. For example, editing role 3 "Cashier"
            // without renaming it finds role 3 and passes.
            if (same != null && !same.FlagBeDeleted && (role == null || same.Id != role.Id))
            {
                App.Info(Language.Get("TheNameAlreadyExists", "The name already exists."));
                return false;
            }
            // The petty limit is read only when the main limit parsed. A failure in either leaves
            // petty null, so one test covers both.
            decimal? limit = ReadDecimal(txtDiscountLimit), petty = limit == null ? null : ReadDecimal(txtPettyDiscountLimit);
            if (petty == null) return false;
            Role r = role ?? Role.NewRole();
            r.RoleName = name;
            r.Description = txtDescription.Text.Trim();
            r.DiscountLimit = limit.Value;
            r.PettyDiscountLimit = petty.Value;
            // The new object from NewRole is inserted; a given role is updated in place, so the
            // caller's object holds the new values too.
            if (role == null) r.AddNew(); else r.Update();
            return true;
        }
    }
}
