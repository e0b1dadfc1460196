/*
 * Prepares and fills the WinForms lists of the tax screens. Each Init method calls the shared
 * InitListView to set the list's look and column headers. The matching Fill method clears the list
 * and adds one row per object, keeping that object in the row's Tag, so a handler can read the
 * selected row's Tag back as a TaxItem, TaxGroup or TaxGroupDetail. Fill adds subitems in the
 * column order that Init laid down, so Init has to run first for the headers to match.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    /// <summary>
    /// Fills the lists of the taxation screen: tax items, tax groups and a group's members (each list item's
    /// Tag holds its object), and the tax-authority choice.
    /// </summary>
    public static class TaxationManagement
    {
        public static void InitTaxItemListView(ListView lvw)
        {
            // The four headers match the four subitems built in TaxItemListViewItem: name, rate,
            // rule text and print code.
            InitListView(lvw, Language.Get("TaxName", "Tax Name"), Language.Get("TaxRate", "Tax Rate"), Language.Get("TaxRule", "Rule"), Language.Get("ReceiptPrintCode", "Print Code"));
        }

        public static void FillTaxItemListView(ListView lvw, List<TaxItem> taxItems)
        {
            // Clearing first makes a repeated call replace the rows instead of appending to them.
            lvw.Items.Clear();
            foreach (TaxItem t in taxItems)
                lvw.Items.Add(TaxItemListViewItem(t));
        }

        public static void InitTaxGroupListView(ListView lvw)
        {
            InitListView(lvw, Language.Get("TaxGroupName", "Tax Group"), Language.Get("Description", "Description"));
        }

        public static void FillTaxGroupListview(ListView lvw, List<TaxGroup> taxGroups)
        {
            lvw.Items.Clear();
            foreach (TaxGroup g in taxGroups)
            {
                ListViewItem item = new ListViewItem(new string[] { g.Name, g.Description });
                item.Tag = g;
                lvw.Items.Add(item);
            }
        }

        public static void InitTaxGroupDetailListView(ListView lvw)
        {
            InitListView(lvw, Language.Get("Sequence", "Sequence"), Language.Get("TaxName", "Tax Name"), Language.Get("TaxRate", "Tax Rate"));
        }

        /// <summary>The group's members in compound-sequence order.</summary>
        public static void FillTaxGroupDetailListview(ListView lvw, TaxGroup taxGroup)
        {
            lvw.Items.Clear();
            List<TaxGroupDetail> details = TaxGroupDetail.GetTaxGroupDetails(taxGroup);
            // Sorts the fetched list in place with the comparison TaxGroupDetail supplies, so the
            // rows come out in CompoundSequenceNumber order.
            details.Sort(TaxGroupDetail.CompareSequenceNumber);
            foreach (TaxGroupDetail d in details)
            {
                TaxItem t = d.RelatedTaxItem;
                // A detail whose RelatedTaxItem is null still gets a row, showing its sequence
                // with blank name and rate cells.
                ListViewItem item = new ListViewItem(new string[] { d.CompoundSequenceNumber.ToString(), t == null ? string.Empty : t.Name, t == null ? string.Empty : t.TaxRate.ToString() });
                item.Tag = d;
                lvw.Items.Add(item);
            }
        }

        /// <summary>True when the group already holds the detail's tax item.</summary>
        public static bool checkDuplicateGroupDetailItem(TaxGroupDetail detail, TaxGroup taxGroup)
        {
            // Reads the group's stored details anew and skips the entry with the same Id, so
            // editing a detail that keeps its own tax item is not counted. For example, detail Id
            // 7 with TaxID 3 returns false against a group holding only Id 7 (TaxID 3), but
            // returns true against one that also holds Id 9 (TaxID 3).
            foreach (TaxGroupDetail d in TaxGroupDetail.GetTaxGroupDetails(taxGroup))
                if (d.TaxID == detail.TaxID && d.Id != detail.Id) return true;
            return false;
        }

        /// <summary>The tax authorities; withAll puts an "All" entry first (it is no TaxAuthority).</summary>
        public static void FillTaxAuthorityList(ComboBox cb, bool withAll)
        {
            cb.Items.Clear();
            // With DisplayMember set to Name, the TaxAuthority entries show their Name. When
            // withAll is true, index 0 holds the plain "All" string, so callers have to check the
            // selected item's type before casting it.
            cb.DisplayMember = "Name";
            if (withAll) cb.Items.Add(Language.Get("All", "All"));
            foreach (TaxAuthority a in TaxAuthority.GetAll())
                cb.Items.Add(a);
        }

        private static ListViewItem TaxItemListViewItem(TaxItem t)
        {
            // The rule cell shows TaxItem.TAXRULE2 when FlagFlatAmount is set and TAXRULE1
            // otherwise.
            ListViewItem item = new ListViewItem(new string[] { t.Name, t.TaxRate.ToString(), t.FlagFlatAmount ? TaxItem.TAXRULE2 : TaxItem.TAXRULE1, t.ReceiptPrintCode });
            item.Tag = t;
            return item;
        }

        private static void InitListView(ListView lvw, params string[] columns)
        {
            // Sets detail view with full-row, single selection, and every column gets a width of
            // 120 pixels. HideSelection false keeps the chosen row highlighted after focus moves
            // to another control. Existing columns are cleared first, so calling Init again does
            // not double the headers.
            lvw.View = View.Details;
            lvw.FullRowSelect = true;
            lvw.HideSelection = false;
            lvw.MultiSelect = false;
            lvw.Columns.Clear();
            foreach (string c in columns)
                lvw.Columns.Add(c, 120);
        }
    }
}
