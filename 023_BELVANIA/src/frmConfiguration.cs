/*
 * Edits the one configuration entry given to the constructor. Load copies its name, value, sync
 * flag and both descriptions into the controls, with the name read-only. OK writes the edited
 * values back, saves them through UpdateConfig and closes the dialog with OK, while Cancel closes
 * it without touching the entry.
 */
using System;
using System.Windows.Forms;

namespace BELVANIA
{
    public partial class frmConfiguration : Form
    {

        private BELVANIA.Business.Configuration _Config = null;
        public frmConfiguration(BELVANIA.Business.Configuration Config)
        {
            InitializeComponent();
            Language.Set(this);
            _Config = Config;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Line breaks typed into the multiline box are removed, so the stored value is a
            // single line; the other text fields are only trimmed.
            _Config.ConfigValue = this.txtConfigValue.Text.Trim().Replace("\r\n", "");
            _Config.FlagSync = chkSynchronization.Checked;
            _Config.DescriptionChinese = this.txtDescriptionChinese.Text.Trim();
            _Config.DescriptionEnglish = this.txtDescriptionEnglish.Text.Trim();
            _Config.UpdateConfig();
            this.DialogResult = DialogResult.OK;
            
        }

        private void frmConfiguration_Load(object sender, EventArgs e)
        {
            this.TxtConfigItem.ReadOnly = true;
            this.TxtConfigItem.Text = _Config.ConfigName;
            this.txtConfigValue.Text = _Config.ConfigValue;
            this.chkSynchronization.Checked = _Config.FlagSync;
            this.txtDescriptionChinese.Text = _Config.DescriptionChinese;
            this.txtDescriptionEnglish.Text = _Config.DescriptionEnglish;

        }
    }
}
