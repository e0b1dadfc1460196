/*
 * Edits one ComboSelection inside a list the caller holds in memory. The constructor fills the
 * fields from the given selection, or with 1 and 1 for a new one. Accept checks the input, then
 * writes into that selection or appends a new one to the list. Nothing goes to the database here:
 * the changes live only in the shared list object, so the caller sees them once the dialog
 * returns.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    /// <summary>
    /// Adds a selection group to a combo product's list, or edits the one given: name and how many items the
    /// customer picks (minimum, maximum). The list is saved with the product.
    /// </summary>
    public class frmComboSelectionDetail : DetailDialog
    {
        /// <summary>
        /// Null when adding; Accept then builds a new selection instead of changing this one.
        /// </summary>
        private readonly ComboSelection selection;
        /// <summary>
        /// The caller's list, shared by reference: Accept checks names against it and appends new
        /// selections to it.
        /// </summary>
        private readonly List<ComboSelection> selections;
        private readonly TextBox txtSelectionName = new TextBox();
        private readonly NumericUpDown numMinimum = new NumericUpDown();
        private readonly NumericUpDown numMaximum = new NumericUpDown();

        /// <summary>The combo product the selection belongs to (0 while it is new).</summary>
        public int ProductID { get; set; }

        public frmComboSelectionDetail(List<ComboSelection> selections) : this(null, selections) { }

        public frmComboSelectionDetail(ComboSelection selection, List<ComboSelection> selections)
        {
            this.Name = "frmComboSelectionDetail";
            this.Text = Language.Get("ComboSelection", "Combo Selection");
            this.selection = selection;
            this.selections = selections;
            // Both bounds become 99 before any Value is set, and a NumericUpDown's default Minimum
            // is 0. Setting a Value outside that range throws, so the stored counts are clamped
            // into 0 to 99 below.
            numMinimum.Maximum = numMaximum.Maximum = 99;
            AddField("txtSelectionName", Language.Get("SelectionName", "Selection Name"), txtSelectionName);
            AddField("numMinimum", Language.Get("MinimumSelection", "Minimum"), numMinimum);
            AddField("numMaximum", Language.Get("MaximumSelection", "Maximum"), numMaximum);
            if (selection != null)
            {
                txtSelectionName.Text = selection.SelectionName;
                // For example, a stored MaximumSelection of 150 shows as 99 and -2 shows as 0, and
                // Accept then saves the shown, clamped value.
                numMinimum.Value = System.Math.Min(99, System.Math.Max(0, selection.MinimumSelection));
                numMaximum.Value = System.Math.Min(99, System.Math.Max(0, selection.MaximumSelection));
            }
            else
            {
                numMinimum.Value = numMaximum.Value = 1;
            }
        }

        protected override bool Accept()
        {
            string name = txtSelectionName.Text.Trim();
            if (name.Length == 0)
            {
                App.Info(Language.Get("PleaseInputTheName", "Please input the name."));
                return false;
            }
            // Equal bounds pass, so a minimum of 2 and a maximum of 2 means exactly two picks.
            if (numMinimum.Value > numMaximum.Value)
            {
                App.Info(Language.Get("TheMinimumIsGreaterThanTheMaximum", "The minimum is greater than the maximum."));
                return false;
            }
            // Compares the trimmed name exactly, case included. The reference check skips the
            // selection being edited, so keeping its own name is allowed.
            foreach (ComboSelection cs in selections)
                if (cs != selection && cs.SelectionName == name)
                {
                    App.Info(Language.Get("TheNameAlreadyExists", "The name already exists."));
                    return false;
                }
            ComboSelection s = selection ?? new ComboSelection();
            s.SelectionName = name;
            s.MinimumSelection = (int)numMinimum.Value;
            s.MaximumSelection = (int)numMaximum.Value;
            if (selection == null)
            {
                // The new number is the list's count before adding, so with three selections
                // already listed the new one gets 3.
                s.SelectionNumber = selections.Count;
                selections.Add(s);
            }
            return true;
        }
    }
}
