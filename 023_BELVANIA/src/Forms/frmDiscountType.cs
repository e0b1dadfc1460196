/*
 * Edits one DiscountType: the constructor copies the given object's Name and Description into two
 * text boxes, and Accept writes the trimmed text back and saves. A null argument, as from the
 * parameterless constructor, means adding, so Accept creates the object and calls Insert;
 * otherwise it changes the given instance and calls Update.
 */
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    /// <summary>Adds a promotion type, or edits the one given: name and description.</summary>
    public class frmDiscountType : DetailDialog
    {
        private readonly DiscountType discountType;
        private readonly TextBox txtName = new TextBox();
        private readonly TextBox txtDescription = new TextBox();

        public frmDiscountType() : this(null) { }

        public frmDiscountType(DiscountType discountType)
        {
            this.Name = "frmDiscountType";
            this.Text = Language.Get("DiscountType", "Discount Type");
            this.discountType = discountType;
            AddField("txtName", Language.Get("Name", "Name"), txtName);
            AddField("txtDescription", Language.Get("Description", "Description"), txtDescription);
            if (discountType != null)
            {
                txtName.Text = discountType.Name;
                txtDescription.Text = discountType.Description;
            }
        }

        protected override bool Accept()
        {
            // Only the name is required; a blank description is saved as an empty string.
            if (txtName.Text.Trim().Length == 0)
            {
                App.Info(Language.Get("PleaseInputTheName", "Please input the name."));
                return false;
            }
            DiscountType p = discountType ?? new DiscountType();
            p.Name = txtName.Text.Trim();
            p.Description = txtDescription.Text.Trim();
            // The same null test chooses the call, so a given object is never inserted a second
            // time.
            if (discountType == null) p.Insert(); else p.Update();
            return true;
        }
    }
}
