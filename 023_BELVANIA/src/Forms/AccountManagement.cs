/*
 * Refills a combo box with every AccountType that AccountType.GetAll returns, in that order. The
 * first entry is preselected when there is any, and an empty result leaves nothing selected.
 */
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    /// <summary>Fills the account-type choices of the chart-of-accounts forms.</summary>
    public static class AccountManagement
    {
        public static void FillAccountTypeComboBox(ComboBox cb)
        {
            cb.Items.Clear();
            foreach (AccountType t in AccountType.GetAll())
                cb.Items.Add(t);
            if (cb.Items.Count > 0) cb.SelectedIndex = 0;
        }
    }
}
