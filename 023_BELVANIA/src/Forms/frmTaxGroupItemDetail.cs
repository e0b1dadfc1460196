/*
 * Dialog that adds or edits one TaxGroupDetail of a TaxGroup. The public constructors choose the
 * mode: given only the group, a fresh TaxGroupDetail is filled; given an existing detail, that
 * same object is edited. On load the authority list is filled and its first entry selected, which
 * fills the tax item list through SelectedIndexChanged; in edit mode the stored authority, item
 * and sequence are then selected. OK validates, copies the chosen ids into the detail and closes
 * with DialogResult.OK, after which the caller reads NewTaxGroupDetail. Cancel leaves the detail
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    public partial class frmTaxGroupItemDetail : Form
    {
        private bool isEditMode = false;
        private TaxGroup currentTaxGroup = null;
        private TaxAuthority selectedTaxAuthority = null;
        private TaxItem selectedTaxItem = null;
        /// <summary>
        /// Holds the items shown in cbTaxItems and is replaced each time the authority selection
        /// changes.
        /// </summary>
        private List<TaxItem> taxItemList = new List<TaxItem>();

        /// <summary>
        /// Set by validateInput and copied into the detail by btnOK_Click.
        /// </summary>
        private int taxItemId;
        private int taxGroupId;
        private int sequenceNumber;
        private TaxGroupDetail newTaxGroupDetail = null;

        private frmTaxGroupItemDetail()
        {
            InitializeComponent();
            Language.Set(this);
        }

        public frmTaxGroupItemDetail(TaxGroup tg) : this()
        {
            currentTaxGroup = tg;
            newTaxGroupDetail = new TaxGroupDetail();
            isEditMode = false;
        }

        /// <summary>
        /// The passed detail is changed in place when OK is pressed.
        /// </summary>
        public frmTaxGroupItemDetail(TaxGroup tg, TaxGroupDetail tgd) : this()
        {
            currentTaxGroup = tg;
            newTaxGroupDetail = tgd;
            isEditMode = true;
        }

        public TaxGroupDetail NewTaxGroupDetail
        {
            get { return newTaxGroupDetail; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing is written to the detail unless validation passes; otherwise the dialog
            // stays open with the message shown.
            if (validateInput())
            {
                newTaxGroupDetail.TaxID = taxItemId;
                newTaxGroupDetail.TaxGroupID = taxGroupId;
                newTaxGroupDetail.CompoundSequenceNumber = sequenceNumber;
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// An authority entry limits the tax items to that authority, while any entry that is not a
        /// TaxAuthority shows all tax items.
        /// </summary>
        private void cbTaxAuthority_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedTaxAuthority = cbTaxAuthority.SelectedItem as TaxAuthority;
            if (selectedTaxAuthority != null)
            {
                taxItemList = TaxItem.GetTaxItemsByAuthority(selectedTaxAuthority);
                fillTaxItemDropdownList(cbTaxItems, taxItemList);
            }
            else
            {
                taxItemList = TaxItem.GetAll();
                fillTaxItemDropdownList(cbTaxItems, taxItemList);
            }
        }

        /// <summary>
        /// The rate box is read-only and only mirrors the selected item's TaxRateValue.
        /// </summary>
        private void cbTaxItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedTaxItem = cbTaxItems.SelectedItem as TaxItem;
            if (selectedTaxItem != null)
            {
                txtTaxRate.Text = selectedTaxItem.TaxRateValue;
            }
            else
            {
                txtTaxRate.Text = string.Empty;
            }
        }

        private void TaxGroupDetailForm_Load(object sender, EventArgs e)
        {
            init();

            if (isEditMode)
            {
                // The authority must be selected before the item, because selecting it refills
                // cbTaxItems, and autoSelectTaxItem then searches the refilled list. If the stored
                // item is not in that list, no item is selected.
                autoSelectTaxAuthority(cbTaxAuthority, newTaxGroupDetail.RelatedTaxItem.TaxAuthorityID);
                autoSelectTaxItem(cbTaxItems, newTaxGroupDetail.TaxID);
                autoSelectCompoundSeqNumber(cbCompoundSeqNumber, newTaxGroupDetail.CompoundSequenceNumber);
                //在资料修改时，不允许改变税项的资料；否则影响历史记录数据。
                cbTaxAuthority.Enabled = cbTaxItems.Enabled = false;
            }

            // Without write permission on Taxation, only Cancel can close the dialog.
            if (!App.HasPermission("Taxation", PermissionType.Write))
            {
                btnOK.Enabled = false;
            }
        }

        private void init()
        {
            TaxationManagement.FillTaxAuthorityList(cbTaxAuthority, true);
            // Selecting index 0 fires cbTaxAuthority_SelectedIndexChanged, so the tax item list is
            // filled before the form shows. This needs at least one entry in the authority list.
            cbTaxAuthority.SelectedIndex = 0;
            //initialize the dropdown list for compound sequence number
            for (int i = currentTaxGroup.MaxSequenceNumber + 1, j = 0; j < i; j++)
            {
                //在显示行号时，要充丁1开始显示。比如，如果有2个，那么显示选项就是 {1, 2, 3}
                cbCompoundSeqNumber.Items.Add(j + 1);
            }
        }

        /// <summary>
        /// Checks the tax item first, then the sequence number, and stops at the first failure with
        /// a message and focus on that control. On success, taxItemId, sequenceNumber and
        /// taxGroupId hold the values btnOK_Click copies.
        /// </summary>
        private bool validateInput()
        {
            lblErrMsg.Text = string.Empty;

            //Is the tax item selected,
            selectedTaxItem = getSelectedTaxItem(cbTaxItems);
            if (selectedTaxItem != null)
                taxItemId = selectedTaxItem.Id;
            else
            {
                lblErrMsg.Text = Language.Get("PleaseSelectATaxItem", BELVANIA.Properties.Resources.PleaseSelectATaxItem);
             
                cbTaxItems.Focus();
                return false;
            }

            //Is the Compound Sequence number selected,
            if (cbCompoundSeqNumber.SelectedIndex == -1)
            {
                lblErrMsg.Text = Language.Get("PleaseSelectASequenceNumber", BELVANIA.Properties.Resources.PleaseSelectASequenceNumber);
                
                cbCompoundSeqNumber.Focus();
                return false;
            }
            else
            {
                // The list shows 1, 2, 3 and so on, so index 1 becomes sequence number 2.
                sequenceNumber = cbCompoundSeqNumber.SelectedIndex + 1;
            }

            //all PASS, go ahead..
            taxGroupId = currentTaxGroup.Id;
            return true;
        }

        private void fillTaxItemDropdownList(ComboBox cbb, List<TaxItem> taxItemList)
        {
            cbb.Items.Clear();
            foreach (TaxItem item in taxItemList)
            {
                cbb.Items.Add(item);
            }
        }

        private TaxItem getSelectedTaxItem(ComboBox cbb)
        {
            TaxItem selectedTaxItem = null;
            if (cbb.SelectedItem != null)
                selectedTaxItem = cbb.SelectedItem as TaxItem;
            return selectedTaxItem;
        }

        /// <summary>
        /// Selects the last item whose Id matches; with no match, the selection is left as it was.
        /// </summary>
        private void autoSelectTaxItem(ComboBox cbb, int taxItemId)
        {
            for (int i = 0; i < cbb.Items.Count; i++)
            {
                TaxItem ti = cbb.Items[i] as TaxItem;
                if (ti != null)
                {
                    //do compare
                    if (ti.Id == taxItemId)
                    {
                        cbb.SelectedIndex = i;
                    }
                }
            }
        }

        private void autoSelectTaxAuthority(ComboBox cbb, int taxAuthorityId)
        {
            for (int i = 0; i < cbb.Items.Count; i++)
            {
                TaxAuthority ta = cbb.Items[i] as TaxAuthority;
                if (ta != null)
                {
                    //do compare
                    if (ta.Id == taxAuthorityId)
                    {
                        cbb.SelectedIndex = i;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the 1-based sequence number back to an index, so 3 selects index 2. The number must
        /// not exceed the count of options built in init.
        /// </summary>
        private void autoSelectCompoundSeqNumber(ComboBox cbb, int seqNum)
        {
            cbb.SelectedIndex = seqNum - 1;
        }
    }//end of class
}
