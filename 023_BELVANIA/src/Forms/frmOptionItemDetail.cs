/*
 * Edits one OptionItem of a given OptionCategory. The constructor shows the given item's values in
 * five text boxes, or those of a fresh OptionItem when adding. Accept checks the name within the
 * category, parses the prices and sort order, copies them into the item and calls Insert or
 * Update.
 */
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    /// <summary>Adds an option item to a category, or edits the one given: name, three prices, sort order.</summary>
    public class frmOptionItemDetail : DetailDialog
    {
        private readonly OptionCategory category;
        private readonly OptionItem item;
        private readonly TextBox txtName = new TextBox();
        private readonly TextBox txtUnitPrice = new TextBox();
        private readonly TextBox txtPrice2 = new TextBox();
        private readonly TextBox txtPrice3 = new TextBox();
        private readonly TextBox txtSortOrder = new TextBox();

        public frmOptionItemDetail(OptionCategory category) : this(category, null) { }

        public frmOptionItemDetail(OptionCategory category, OptionItem item)
        {
            this.Name = "frmOptionItemDetail";
            this.Text = Language.Get("OptionItem", "Option Item");
            this.category = category;
            this.item = item;
            AddField("txtName", Language.Get("OptionItemName", "Name"), txtName);
            AddField("txtUnitPrice", Language.Get("UnitPrice", "Price"), txtUnitPrice);
            AddField("txtPrice2", Language.Get("Price2", "Price 2"), txtPrice2);
            AddField("txtPrice3", Language.Get("Price3", "Price 3"), txtPrice3);
            AddField("txtSortOrder", Language.Get("SortOrder", "Sort Order"), txtSortOrder);
            // A new item still fills the boxes from a fresh OptionItem, so the price boxes start
            // with its values instead of being blank.
            OptionItem o = item ?? new OptionItem();
            txtName.Text = o.OptionItemName;
            txtUnitPrice.Text = o.UnitPrice.ToString();
            txtPrice2.Text = o.Price2.ToString();
            txtPrice3.Text = o.Price3.ToString();
            txtSortOrder.Text = o.SortOrder.ToString();
        }

        protected override bool Accept()
        {
            string name = (txtName.Text ?? string.Empty).Trim();
            if (name.Length == 0)
            {
                App.Info(Language.Get("PleaseInputTheName", "Please input the name."));
                return false;
            }
            // The lookup is limited to this category, and a match that is the item being edited
            // (same OptionItemID) is allowed.
            OptionItem same = new OptionItem().GetByName(name, category.OptionCategoryID);
            if (same != null && (item == null || same.OptionItemID != item.OptionItemID))
            {
                App.Info(Language.Get("TheNameAlreadyExists", "The name already exists."));
                return false;
            }
            // Each price is read only if the one before it succeeded, so a bad first price stops
            // before the second box is read. A null at any step leaves p3 null, and Accept returns
            // false with nothing saved.
            decimal? p1 = ReadDecimal(txtUnitPrice), p2 = p1 == null ? null : ReadDecimal(txtPrice2), p3 = p2 == null ? null : ReadDecimal(txtPrice3);
            int sort;
            if (p3 == null) return false;
            // A sort order that does not parse as an int, blank included, is saved as 0.
            int.TryParse(txtSortOrder.Text.Trim(), out sort);
            OptionItem o = item ?? new OptionItem();
            o.OptionItemName = name;
            o.UnitPrice = p1.Value;
            o.Price2 = p2.Value;
            o.Price3 = p3.Value;
            o.SortOrder = sort;
            // The category is set on every save, so editing also ties the item to the category
            // this dialog was opened with.
            o.OptionCategoryID = category.OptionCategoryID;
            if (item == null) o.Insert(); else o.Update();
            return true;
        }
    }
}
