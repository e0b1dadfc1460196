/*
 * Builds a new AccountMapping from four controls: an entity type picked from
 * MappingEntityType.GetAll, an entity ID, and effective and expiry dates. Accept creates the
 * object and leaves it in Mapping for the caller to read; nothing is saved here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    /// <summary>
    /// A new mapping of an account to an entity (its type and ID) with its effective and expiry dates; the
    /// caller adds Mapping to the account's list when the same mapping is not there yet.
    /// </summary>
    public class frmMappingDetail : DetailDialog
    {
        private readonly ComboBox cbEntityType = new ComboBox();
        private readonly NumericUpDown numEntityID = new NumericUpDown();
        private readonly DateTimePicker dtpEffective = new DateTimePicker();
        private readonly DateTimePicker dtpExpiry = new DateTimePicker();

        /// <summary>
        /// Null until Accept succeeds; each successful Accept replaces it with a fresh object
        /// marked current.
        /// </summary>
        public AccountMapping Mapping { get; private set; }

        public frmMappingDetail(List<AccountMapping> mappings)
        {
            this.Name = "frmMappingDetail";
            this.Text = Language.Get("AccountMapping", "Account Mapping");
            cbEntityType.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (MappingEntityType t in MappingEntityType.GetAll())
                cbEntityType.Items.Add(t);
            // With no types loaded, the box stays without a selection and Accept returns false
            // without a message.
            if (cbEntityType.Items.Count > 0) cbEntityType.SelectedIndex = 0;
            // Raising the maximum from the default of 100 lets any non-negative int be entered,
            // and keeps the cast to int in Accept from overflowing.
            numEntityID.Maximum = int.MaxValue;
            // The expiry date starts ten years after today, while the effective date keeps the
            // picker's default of the current date and time.
            dtpExpiry.Value = DateTime.Today.AddYears(10);
            AddField("cbEntityType", Language.Get("EntityType", "Entity Type"), cbEntityType);
            AddField("numEntityID", Language.Get("EntityID", "Entity ID"), numEntityID);
            AddField("dtpEffective", Language.Get("EffectiveDate", "Effective Date"), dtpEffective);
            AddField("dtpExpiry", Language.Get("ExpiryDate", "Expiry Date"), dtpExpiry);
        }

        protected override bool Accept()
        {
            MappingEntityType type = cbEntityType.SelectedItem as MappingEntityType;
            if (type == null) return false;
            Mapping = new AccountMapping();
            Mapping.MappingEntityTypeID = type.Id;
            Mapping.MappingEntityID = (int)numEntityID.Value;
            // Date drops the time part, so a pick made at 14:30 is stored as midnight of that day.
            Mapping.EffectiveDate = dtpEffective.Value.Date;
            Mapping.ExpiryDate = dtpExpiry.Value.Date;
            Mapping.FlagCurrent = true;
            return true;
        }
    }
}
