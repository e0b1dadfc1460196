/*
 * Provides two pairs of helpers. An Init call sets a ListView to a four-column details view, and
 * the matching Fill call clears it and adds one row per object. Init must run first, or the
 * subitems have no columns to show in. Fill keeps the caller's list order and leaves the columns
 * as they are.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    /// <summary>Fills the discount and promotion lists of the sales screens (each list item's Tag holds its object).</summary>
    public static class DiscountManagement
    {
        public static void InitDiscountsListView(ListView lvw)
        {
            InitListView(lvw, Language.Get("DiscountName", "Discount"), Language.Get("DiscountValueType", "Type"), Language.Get("DiscountValue", "Value"), Language.Get("Description", "Description"));
        }

        public static void FillDiscountsListview(ListView lvw, List<Discount> discounts)
        {
            lvw.Items.Clear();
            foreach (Discount d in discounts)
            {
                // The four texts fill the four columns set by InitDiscountsListView, in the same
                // order; the value is shown with DiscountValue's default ToString.
                ListViewItem item = new ListViewItem(new string[] { d.Name, d.DiscountValueTypeDesc, d.DiscountValue.ToString(), d.Description });
                item.Tag = d;
                lvw.Items.Add(item);
            }
        }

        public static void InitPromotionsListView(ListView lvw)
        {
            InitListView(lvw, Language.Get("PromotionName", "Promotion"), Language.Get("StartDate", "Start"), Language.Get("EndDate", "End"), Language.Get("Description", "Description"));
        }

        public static void FillPromotionsListview(ListView lvw, List<Promotion> promotions)
        {
            lvw.Items.Clear();
            foreach (Promotion p in promotions)
            {
                // Dates go through ToShortDateString, so their format follows the current culture.
                ListViewItem item = new ListViewItem(new string[] { p.Name, p.StartDate.ToShortDateString(), p.EndDate.ToShortDateString(), p.Description });
                item.Tag = p;
                lvw.Items.Add(item);
            }
        }

        private static void InitListView(ListView lvw, params string[] columns)
        {
            lvw.View = View.Details;
            lvw.FullRowSelect = true;
            // HideSelection false keeps the selected row highlighted while the list does not have
            // focus.
            lvw.HideSelection = false;
            // Columns are cleared first, so calling an Init again replaces the headers rather than
            // adding more.
            lvw.Columns.Clear();
            foreach (string c in columns)
                lvw.Columns.Add(c, 140);
        }
    }
}
