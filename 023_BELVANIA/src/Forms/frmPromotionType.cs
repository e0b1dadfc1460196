/*
 * Edits one PromotionType: the constructor copies the given object's Name and Description into two
 * text boxes, and Accept writes the trimmed text back and saves. A null argument, as from the
 * parameterless constructor, means adding: Accept then creates the object and calls Insert;
 * otherwise it changes the given instance and calls Update.
 */
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    /// <summary>Adds a promotion type, or edits the one given: name and description.</summary>
    public class frmPromotionType : DetailDialog
    {
        private readonly PromotionType promotionType;
        private readonly TextBox txtName = new TextBox();
        private readonly TextBox txtDescription = new TextBox();

        public frmPromotionType() : this(null) { }

        public frmPromotionType(PromotionType promotionType)
        {
            this.Name = "frmPromotionType";
            this.Text = Language.Get("PromotionType", "Promotion Type");
            this.promotionType = promotionType;
            AddField("txtName", Language.Get("Name", "Name"), txtName);
            AddField("txtDescription", Language.Get("Description", "Description"), txtDescription);
            if (promotionType != null)
            {
                txtName.Text = promotionType.Name;
                txtDescription.Text = promotionType.Description;
            }
        }

        protected override bool Accept()
        {
            // A name of only spaces counts as empty; the description may be left blank.
            if (txtName.Text.Trim().Length == 0)
            {
                App.Info(Language.Get("PleaseInputTheName", "Please input the name."));
                return false;
            }
            PromotionType p = promotionType ?? new PromotionType();
            p.Name = txtName.Text.Trim();
            p.Description = txtDescription.Text.Trim();
            // The insert-or-update choice tests the constructor argument, not p, so an edited type
            // is updated in place.
            if (promotionType == null) p.Insert(); else p.Update();
            return true;
        }
    }
}
