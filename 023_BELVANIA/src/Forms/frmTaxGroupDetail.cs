/*
 * Edits the name and description of the TaxGroup held in NewTaxGroup, which is either the group
 * passed in or a new one. Accept only requires a non-blank name and writes the trimmed values onto
 * that object. Because a given group is the same object, its fields change as soon as OK is
 * accepted.
 */
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    /// <summary>Adds a tax group, or edits the one given: name and description.</summary>
    public class frmTaxGroupDetail : DetailDialog
    {
        private readonly TextBox txtName = new TextBox();
        private readonly TextBox txtDescription = new TextBox();

        /// <summary>The group with the values entered, after OK; the caller inserts or updates it.</summary>
        public TaxGroup NewTaxGroup { get; private set; }

        public frmTaxGroupDetail() : this(null) { }

        public frmTaxGroupDetail(TaxGroup taxGroup)
        {
            this.Name = "frmTaxGroupDetail";
            this.Text = Language.Get("TaxGroup", "Tax Group");
            // The caller's own object is edited, not a copy. A null argument gives a blank group
            // with empty text boxes.
            NewTaxGroup = taxGroup ?? new TaxGroup();
            AddField("txtName", Language.Get("TaxGroupName", "Tax Group"), txtName);
            AddField("txtDescription", Language.Get("Description", "Description"), txtDescription);
            if (taxGroup != null)
            {
                txtName.Text = taxGroup.Name;
                txtDescription.Text = taxGroup.Description;
            }
        }

        protected override bool Accept()
        {
            // A name of only spaces counts as empty.
            if (txtName.Text.Trim().Length == 0)
            {
                App.Info(Language.Get("PleaseInputTheName", "Please input the name."));
                return false;
            }
            NewTaxGroup.Name = txtName.Text.Trim();
            // Nothing is written to the database here.
            NewTaxGroup.Description = txtDescription.Text.Trim();
            return true;
        }
    }
}
