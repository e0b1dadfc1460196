/*
 * Account maintenance window that lists accounts as a flattened tree in a details ListView,
 * optionally filtered by account type, and offers new, edit, delete and ledger viewing. Loading
 * fills the type combo, sets up the columns, then walks the account hierarchy recursively from key
 * "0". The selection handler caches the chosen ListViewItem and its Account, which the button and
 * double-click handlers read. The new and edit dialogs trigger a full refresh with the current
 * type filter, while delete removes just the one row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using BELVANIA.Business;

namespace BELVANIA.Forms
{
    public class mcSubFormAccount : Form
    {
        private GroupBox groupBox1;
        private Label label1;
        private ComboBox cbbAccountType;
        private Button btnNew;
        private Button btnDelete;
        private ListView lvwAccounts;
        private Button btnEdit;
        private Button buttonCancel;

        /// <summary>
        /// Null means no filter; it stays null while the "All" entry is selected.
        /// </summary>
        private AccountType selectedAccountType = null;
        /// <summary>
        /// This field and selectedAccount are reset on every selection change, so they are either
        /// both set or both null.
        /// </summary>
        private ListViewItem selectedAccountListviewItem = null;
        private Account selectedAccount = null;

        private IContainer components = null;

        public mcSubFormAccount()
        {
            InitializeComponent();

            Language.Set(this);
        }

        #region Events

        private void mcSubFormAccount_Load(object sender, EventArgs e)
        {
            fillAccountTypeList();

            initAccountListView(lvwAccounts);

            fillAccountTree(null);
        }

        private void fillAccountTypeList()
        {
            AccountManagement.FillAccountTypeComboBox(cbbAccountType);

            // A plain string, not an AccountType, so selecting it makes the as-cast in
            // cbbAccountType_SelectedIndexChanged yield null and show every type.
            cbbAccountType.Items.Insert(0, "All");
        }

        private void initAccountListView(ListView lvw)
        {
            lvw.View = View.Details;
            lvw.AllowColumnReorder = false;
            lvw.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvw.FullRowSelect = true;
            lvw.Columns.Clear();
            lvw.Items.Clear();

            lvw.Columns.Add("ID", 90, HorizontalAlignment.Left);
            lvw.Columns.Add(Language.Get("mcSubFormAccount.Name", Properties.Resources.Name), 150, HorizontalAlignment.Left);
            lvw.Columns.Add(Language.Get("Discription", Properties.Resources.Discription), 330, HorizontalAlignment.Left);
            lvw.Columns.Add(Language.Get("Type", Properties.Resources.Type), 90, HorizontalAlignment.Left);
            lvw.Columns.Add(Language.Get("Leaf", Properties.Resources.Leaf), 50, HorizontalAlignment.Right);
        }

        private void fillAccountTree(AccountType type)
        {
            lvwAccounts.Items.Clear();

            // The list fetched for key "0" is the top level that the recursion starts from.
            List<Account> rootAccounts = Account.GetSubAccounts("0");

            fillAccountsListview(lvwAccounts, rootAccounts, type);
        }

        /// <summary>
        /// Depth-first, so each account row is followed directly by its descendants, giving tree
        /// order in a flat list. An account whose type differs from the filter is skipped together
        /// with its whole subtree, so a matching child under a non-matching parent is not shown.
        /// </summary>
        private void fillAccountsListview(ListView lvw, List<Account> accounts, AccountType type)
        {
            List<Account> subAccounts;

            foreach (Account account in accounts)
            {
                if (type != null && account.AccountTypeID != type.Id)
                {
                    continue;
                }

                lvw.Items.Add(generateAccountListViewItem(account));
                // One GetSubAccounts query is made per listed account.
                subAccounts = Account.GetSubAccounts(account);
                fillAccountsListview(lvw, subAccounts, type);
            }
        }

        private ListViewItem generateAccountListViewItem(Account account)
        {
            ListViewItem lvwi = new ListViewItem(account.Id);
            lvwi.SubItems.Add(account.DisplayName);
            lvwi.SubItems.Add(account.Description);
            lvwi.SubItems.Add(account.TypeName);
            lvwi.SubItems.Add(account.FlagLeafLevel ? "Y" : "N");

            // Tag carries the Account so the selection handler can recover it without another
            // lookup.
            lvwi.Tag = account;

            return lvwi;
        }

        private void cbbAccountType_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedAccountType = cbbAccountType.SelectedItem as AccountType;

            fillAccountTree(selectedAccountType);
        }

        private void lvwAccounts_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedAccountListviewItem = null;
            selectedAccount = null;

            if (lvwAccounts.SelectedItems.Count != 0)
            {
                // MultiSelect is off, so the first selected item is the only one.
                selectedAccountListviewItem = lvwAccounts.SelectedItems[0];
                selectedAccount = selectedAccountListviewItem.Tag as Account;
            }

            // Edit is not toggled here; it reports a missing selection itself instead.
            btnDelete.Enabled = selectedAccount != null;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (selectedAccount != null)
            {
                // Default accounts are refused before the confirmation prompt is shown.
                if (selectedAccount.FlagDefault)
                {
                    App.Info(Language.Get("TheAccountCanTBeDeleted", Properties.Resources.TheAccountCanTBeDeleted));
                    return;
                }

                if (MessageBox.Show(Language.Get("AreYouSureToDeleteTheAccount", Properties.Resources.AreYouSureToDeleteTheAccount), Language.Get("DeleteAccount", Properties.Resources.DeleteAccount), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // Only checked after confirmation; a leaf-flagged account skips the child
                    // query.
                    if (!selectedAccount.FlagLeafLevel && Account.GetSubAccounts(selectedAccount).Count > 0)
                    {
                        MessageBox.Show(Language.Get("PleaseFirstDeleteTheAccountSAllSubAccounts", Properties.Resources.PleaseFirstDeleteTheAccountSAllSubAccounts));
                        return;
                    }

                    selectedAccount.Delete();
                    // Only this row is removed; the list is not rebuilt.
                    selectedAccountListviewItem.Remove();
                }
            }
            else
            {
                MessageBox.Show(Language.Get("PleaseFirstSelectAnAccount", Properties.Resources.PleaseFirstSelectAnAccount));
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // The current selection, which may be null, is handed to the new-account dialog; a
            // refresh follows only on OK.
            frmNewAccount dlg = new frmNewAccount(selectedAccount);
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                fillAccountTree(selectedAccountType);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (selectedAccount != null)
            {
                if (selectedAccount.FlagDefault)
                {
                    App.Info(Language.Get("TheAccountCanTBeModified", Properties.Resources.TheAccountCanTBeModified));
                    return;
                }

                // The edit dialog gets the account's parent along with the account itself.
                frmNewAccount dlg = new frmNewAccount(selectedAccount.ParentAccount, selectedAccount);
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    fillAccountTree(selectedAccountType);
                }
            }
            else
            {
                MessageBox.Show(Language.Get("PleaseFirstSelectAnAccount", Properties.Resources.PleaseFirstSelectAnAccount));
            }
        }

        private void lvwAccounts_DoubleClick(object sender, EventArgs e)
        {
            // The ledger window opens only for a leaf account that has at least one mapping;
            // otherwise the double-click does nothing.
            if (selectedAccount != null && selectedAccount.Mappings.Count > 0)
            {
                if (selectedAccount.FlagLeafLevel)
                {
                    frmGeneralLedger frm = new frmGeneralLedger(selectedAccount);
                    frm.ShowDialog(this);
                }
            }
        }
        #endregion

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mcSubFormAccount));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.lvwAccounts = new System.Windows.Forms.ListView();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.cbbAccountType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.buttonCancel);
            this.groupBox1.Controls.Add(this.lvwAccounts);
            this.groupBox1.Controls.Add(this.btnDelete);
            this.groupBox1.Controls.Add(this.btnEdit);
            this.groupBox1.Controls.Add(this.btnNew);
            this.groupBox1.Controls.Add(this.cbbAccountType);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // lvwAccounts
            // 
            resources.ApplyResources(this.lvwAccounts, "lvwAccounts");
            this.lvwAccounts.MultiSelect = false;
            this.lvwAccounts.Name = "lvwAccounts";
            this.lvwAccounts.UseCompatibleStateImageBehavior = false;
            this.lvwAccounts.SelectedIndexChanged += new System.EventHandler(this.lvwAccounts_SelectedIndexChanged);
            this.lvwAccounts.DoubleClick += new System.EventHandler(this.lvwAccounts_DoubleClick);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // cbbAccountType
            // 
            this.cbbAccountType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbAccountType.FormattingEnabled = true;
            resources.ApplyResources(this.cbbAccountType, "cbbAccountType");
            this.cbbAccountType.Name = "cbbAccountType";
            this.cbbAccountType.SelectedIndexChanged += new System.EventHandler(this.cbbAccountType_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mcSubFormAccount
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mcSubFormAccount";
            this.Load += new System.EventHandler(this.mcSubFormAccount_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
