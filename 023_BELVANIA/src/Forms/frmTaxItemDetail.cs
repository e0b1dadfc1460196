/*
 * Fills the form from a given TaxItem, or prepares a new one with its dates, and loads the tax
 * authorities into a drop-down list. On OK the entries are written onto NewTaxItem. The
 * flat-amount box sets both FlagFlatAmount and TaxRuleID, so the two always agree after Accept.
 * Accept turns away a blank name or a rate that ReadDecimal does not return.
 */
using System;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    /// <summary>Adds a tax item, or edits the one given: name, rate, percentage or flat amount, authority, print code.</summary>
    public class frmTaxItemDetail : DetailDialog
    {
        private readonly TextBox txtName = new TextBox();
        private readonly TextBox txtTaxRate = new TextBox();
        private readonly CheckBox chkFlatAmount = new CheckBox();
        private readonly ComboBox cbTaxAuthority = new ComboBox();
        private readonly TextBox txtReceiptPrintCode = new TextBox();

        /// <summary>The item with the values entered, after OK; the caller saves it.</summary>
        public TaxItem NewTaxItem { get; private set; }

        public frmTaxItemDetail() : this(null) { }

        public frmTaxItemDetail(TaxItem taxItem)
        {
            this.Name = "frmTaxItemDetail";
            this.Text = Language.Get("TaxItem", "Tax Item");
            // The given item is edited in place; null starts a new TaxItem.
            NewTaxItem = taxItem ?? new TaxItem();
            AddField("txtName", Language.Get("TaxName", "Tax Name"), txtName);
            AddField("txtTaxRate", Language.Get("TaxRate", "Tax Rate"), txtTaxRate);
            // The check box caption is TaxItem.TAXRULE2, the rule that Accept stores as id 2 when
            // the box is checked.
            chkFlatAmount.Text = TaxItem.TAXRULE2;
            AddField("chkFlatAmount", Language.Get("TaxRule", "Rule"), chkFlatAmount);
            cbTaxAuthority.DropDownStyle = ComboBoxStyle.DropDownList;
            AddField("cbTaxAuthority", Language.Get("TaxAuthority", "Tax Authority"), cbTaxAuthority);
            AddField("txtReceiptPrintCode", Language.Get("ReceiptPrintCode", "Print Code"), txtReceiptPrintCode);
            // The list must be filled before the existing item's authority can be selected from
            // it.
            TaxationManagement.FillTaxAuthorityList(cbTaxAuthority, false);
            if (taxItem != null)
            {
                txtName.Text = taxItem.Name;
                txtTaxRate.Text = taxItem.TaxRate.ToString();
                chkFlatAmount.Checked = taxItem.FlagFlatAmount;
                txtReceiptPrintCode.Text = taxItem.ReceiptPrintCode;
                foreach (object o in cbTaxAuthority.Items)
                    if (((TaxAuthority)o).Id == taxItem.TaxAuthorityID) cbTaxAuthority.SelectedItem = o;
            }
            else
            {
                // A new item runs from today to a date 100 years later; an edited item keeps its
                // own dates.
                NewTaxItem.EffectiveDate = DateTime.Today;
                NewTaxItem.ExpiryDate = DateTime.Today.AddYears(100);
            }
            // A new item, or one whose authority is not listed, falls back to the first authority.
            // So an authority is selected whenever the list has items.
            if (cbTaxAuthority.SelectedIndex < 0 && cbTaxAuthority.Items.Count > 0) cbTaxAuthority.SelectedIndex = 0;
        }

        protected override bool Accept()
        {
            if (txtName.Text.Trim().Length == 0)
            {
                App.Info(Language.Get("PleaseInputTheName", "Please input the name."));
                return false;
            }
            decimal? rate = ReadDecimal(txtTaxRate);
            if (rate == null) return false;
            NewTaxItem.Name = txtName.Text.Trim();
            NewTaxItem.TaxRate = rate.Value;
            NewTaxItem.FlagFlatAmount = chkFlatAmount.Checked;
            // Rule 2 for a flat amount, 1 for a rate; for example, checked gives FlagFlatAmount
            // true and TaxRuleID 2.
            NewTaxItem.TaxRuleID = chkFlatAmount.Checked ? 2 : 1;
            NewTaxItem.ReceiptPrintCode = txtReceiptPrintCode.Text.Trim();
            // With no selection the item keeps the authority id it already had.
            if (cbTaxAuthority.SelectedItem is TaxAuthority) NewTaxItem.TaxAuthorityID = ((TaxAuthority)cbTaxAuthority.SelectedItem).Id;
            return true;
        }
    }
}
