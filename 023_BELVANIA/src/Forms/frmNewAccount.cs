/*
 * Creates a new account or edits an existing one, together with its list of entity mappings. The
 * one-argument constructor starts from a fresh Account, and the two-argument one edits the given
 * account and turns on edit mode. Load fills the account-type and parent lists and preselects the
 * given parent. In edit mode it also copies the account's fields and mappings into the controls.
 * OK runs validateInput, which gathers the inputs into private fields, then copies them onto the
 * account, calls Insert or Update with the mapping list and closes with OK; NewAccount and
 * NewAccountMappings return data only after that.
 */
namespace BELVANIA.Forms
{
    using BELVANIA.Business;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmNewAccount : Form
    {
        /// <summary>
        /// Staging values for the account: validateInput sets them one by one as each check passes,
        /// and btnOK_Click copies them onto newAccount only when every check has passed.
        /// </summary>
        private string accountDesc;
        private string accountId;
        private string accountName;
        private string unaryOperation;
        private int accountTypeId;
        private bool isLeafAccount;
        private ComboBox cbbAccountType;
        private ComboBox cbbParentAccount;
        private ComboBox cbbUnaryOperation;
        private CheckBox ckbIsLeafAccount;
        private Button Cancel;
        private Button btnOK;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label lblErrMsg;
        private TabControl tcAccount;
        private TabPage tpBase;
        private TabPage tpMapping;
        private ListView lvwMapping;
        private Button btnRemove;
        private Button btnAdd;
        private string parentAccountId;
        private TextBox txtAccountID;
        private TextBox txtAccountName;
        private TextBox txtDesc;

        #region fields
        /// <summary>
        /// Set only by the two-argument constructor; it switches Insert to Update, locks the ID
        /// box, keeps the edited account out of the parent list and lets the duplicate ID and name
        /// checks match the account itself.
        /// </summary>
        private bool isEditMode = false;
        /// <summary>
        /// Parent given to the constructor and preselected on load; validateInput replaces it with
        /// the parent actually chosen, which btnOK_Click uses to set the account level.
        /// </summary>
        private Account parentAccount = null;
        private Account newAccount = null;
        /// <summary>
        /// Working mapping list changed by the Add and Remove buttons; in edit mode it starts with
        /// the account's mappings, and it is what Insert or Update receives.
        /// </summary>
        private List<AccountMapping> newAccountMappings = new List<AccountMapping>();
        private IContainer components = null;
        #endregion

        #region constructor
        private frmNewAccount()
        {
            InitializeComponent();
            Language.Set(this);
        }

        public frmNewAccount(Account parentAccount)
            : this()
        {
            this.parentAccount = parentAccount;
            this.newAccount = new Account();
        }

        public frmNewAccount(Account parentAccount, Account account)
            : this()
        {
            this.parentAccount = parentAccount;
            this.newAccount = account;
            this.isEditMode = true;
        }
        #endregion

        #region property
        /// <summary>
        /// null unless the dialog closed with OK, which happens only after a successful Insert or
        /// Update.
        /// </summary>
        public Business.Account NewAccount
        {
            get
            {
                if (this.DialogResult == DialogResult.OK)
                    return newAccount;

                return null;
            }
        }

        public List<AccountMapping> NewAccountMappings
        {
            get
            {
                if (this.DialogResult == DialogResult.OK)
                    return newAccountMappings;

                return null;
            }
        }
        #endregion

        #region event
        private void frmAccountDetail_Load(object sender, EventArgs e)
        {
            this.lblErrMsg.Text = String.Empty;

            // The type list is filled before the parent list because selecting a parent sets
            // cbbAccountType.SelectedItem, which needs those items to be present.
            AccountManagement.FillAccountTypeComboBox(this.cbbAccountType);
            
            this.fillParentAccountDDL();
            this.initAccountMappingListview(this.lvwMapping);

            // When this changes the selection, cbbParentAccount_SelectedIndexChanged copies the
            // parent's account type and locks the type box for any parent other than Root.
            this.cbbParentAccount.SelectedItem = parentAccount;
            this.cbbUnaryOperation.SelectedIndex = 0;
            
            if (isEditMode)
            {
                this.Text = string.Format("{0} - {1}[{2}]",
                    Language.Get("Account", Properties.Resources.Account), newAccount.Name, newAccount.Id);
                this.txtAccountID.Text = newAccount.Id;
                this.txtAccountID.Enabled = false;
                this.txtAccountName.Text = newAccount.Name;
                this.txtDesc.Text = newAccount.Description;
                // Runs after the parent was selected, so in edit mode the type box shows the
                // account's own type even if the parent handler had set another.
                this.cbbAccountType.SelectedItem = newAccount.RelativeAccountType;
                this.cbbUnaryOperation.SelectedIndex = this.getUnaryOperationIndex(newAccount);
                // The working list receives the same objects held in newAccount.Mappings, while
                // the rows below are built from AccountMapping.Get(newAccount).
                this.copyMappings(newAccount.Mappings, this.newAccountMappings);
                this.fillMappingListview(AccountMapping.Get(newAccount));
            }
            
            // The designer starts the box checked, so the CheckedChanged handler, which hides or
            // restores the mapping tab, runs here only when FlagLeafLevel is false.
            ckbIsLeafAccount.Checked = newAccount.FlagLeafLevel;
        }

        /// <summary>
        /// Appends each item of the first list to the second without clearing it first; the mapping
        /// objects themselves are shared, not copied.
        /// </summary>
        private void copyMappings(List<AccountMapping> mapping1, List<AccountMapping> mapping2)
        {
            foreach (AccountMapping mapping in mapping1)
            {
                mapping2.Add(mapping);
            }
        }

        /// <summary>
        /// Maps the stored operator to a combo index: "+" gives 0, "-" gives 1, "~" gives 2, and
        /// anything else, null included, gives 0. This order has to match the three items of
        /// cbbUnaryOperation, since validateInput saves the selected item's text as the operator.
        /// </summary>
        private int getUnaryOperationIndex(Account account)
        {
            switch (account.UnaryOperator)
            {
                case "+": return 0;
                case "-": return 1;
                case "~": return 2;
                default: return 0;
            }
        }

        /// <summary>
        /// Sets up two fixed columns, 150 and 250 pixels wide, clearing old columns and items first
        /// so repeated calls never duplicate the headers.
        /// </summary>
        private void initAccountMappingListview(ListView lvw)
        {
            lvw.View = View.Details;
            lvw.AllowColumnReorder = false;
            lvw.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvw.FullRowSelect = true;
            lvw.Columns.Clear();
            lvw.Items.Clear();

            lvw.Columns.Add(Language.Get("EntityType", Properties.Resources.EntityType), 150, HorizontalAlignment.Left);
            lvw.Columns.Add(Language.Get("Entity", Properties.Resources.Entity), 250, HorizontalAlignment.Left);
        }

        private void fillMappingListview(List<AccountMapping> accountMapping)
        {
            this.lvwMapping.Items.Clear();
            foreach (AccountMapping account in accountMapping)
            {
                ListViewItem li = this.generateAccountMappingListViewItem(account);
                lvwMapping.Items.Add(li);
            }
        }

        /// <summary>
        /// The mapping object is kept in Tag so btnRemove_Click can tell which entry to drop from
        /// the working list.
        /// </summary>
        private ListViewItem generateAccountMappingListViewItem(AccountMapping mapping)
        {
            ListViewItem li = new ListViewItem(mapping.EntityType.Name);
            li.SubItems.Add(mapping.EntityDisplayName);
            li.Tag = mapping;

            return li;
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (validateInput())
            {
                newAccount.Id = this.accountId;
                newAccount.Name = this.accountName;
                newAccount.Description = this.accountDesc;
                newAccount.UnaryOperator = this.unaryOperation;
                newAccount.ParentAccountID = this.parentAccountId;
                newAccount.AccountTypeID = this.accountTypeId;
                newAccount.FlagLeafLevel = this.isLeafAccount;
                // The level comes from the parent chosen in validateInput, e.g. a parent at level
                // 2 gives the account level 3.
                newAccount.AccountLevel = parentAccount.AccountLevel + 1;

                // Both calls receive the working mapping list, which keeps its entries even if the
                // leaf box was cleared after mappings were added.
                if (!this.isEditMode)
                    newAccount.Insert(newAccountMappings);
                else
                    newAccount.Update(newAccountMappings);

                this.DialogResult = DialogResult.OK;
            }
        }

        private bool validateInput()
        {
            this.accountId = this.txtAccountID.Text.Trim();
            // Checks run in order and stop at the first failure, showing a red message and
            // focusing a field; fields set by earlier checks keep their new values until the next
            // attempt.
            if (accountId == string.Empty)
            {
                lblErrMsg.Text = Language.Get("PleaseFirstInputAccountID", Properties.Resources.PleaseFirstInputAccountID);
                txtAccountID.Focus();
                return false;
            }
            else
            {
                Account acc = Account.Get(accountId);
                // A new account may not reuse any existing ID; an edited account may only match
                // itself.
                if (!this.isEditMode && acc != null)
                {
                    this.lblErrMsg.Text = Language.Get("TheSameIdAccountHasExisted", Properties.Resources.TheSameIdAccountHasExisted);
                    this.txtAccountID.Focus();
                    return false;
                }
                else if (this.isEditMode && acc != null && acc.Id != this.newAccount.Id)
                {
                    this.lblErrMsg.Text = Language.Get("TheSameIdAccountHasExisted", Properties.Resources.TheSameIdAccountHasExisted);
                    this.txtAccountID.Focus();
                    return false;
                }
            }

            this.accountName = this.txtAccountName.Text.Trim();
            if (this.accountName == string.Empty)
            {
                this.lblErrMsg.Text = Language.Get("PleaseFirstInputTheAccountName", Properties.Resources.PleaseFirstInputTheAccountName);
                this.txtAccountName.Focus();
                return false;
            }
            else
            {
                // Same rule for names, looked up with GetByName.
                Account acc = Account.GetByName(this.accountName);
                if (!this.isEditMode && acc != null)
                {
                    this.lblErrMsg.Text = Language.Get("TheSameNameAccountHasExisted", Properties.Resources.TheSameNameAccountHasExisted);
                    this.txtAccountID.Focus();
                    return false;
                }
                else if (this.isEditMode && acc != null && acc.Id != this.newAccount.Id)
                {
                    this.lblErrMsg.Text = Language.Get("TheSameNameAccountHasExisted", Properties.Resources.TheSameNameAccountHasExisted);
                    this.txtAccountID.Focus();
                    return false;
                }
            }

            this.accountDesc = this.txtDesc.Text.Trim();

            if (cbbParentAccount.SelectedItem != null)
            {
                this.parentAccount = (Account)cbbParentAccount.SelectedItem;
                this.parentAccountId = parentAccount.Id;
            }
            else
            {
                this.lblErrMsg.Text = Language.Get("PleaseFirstSelectAParentAccount", Properties.Resources.PleaseFirstSelectAParentAccount);
                cbbParentAccount.Focus();
                return false;
            }

            if (cbbAccountType.SelectedItem != null)
            {
                AccountType at = (AccountType)cbbAccountType.SelectedItem;
                accountTypeId = at.Id;
            }
            else
            {
                this.lblErrMsg.Text = Language.Get("PleaseFirstSelectAnAccountType", Properties.Resources.PleaseFirstSelectAnAccountType);
                cbbAccountType.Focus();
                return false;
            }
            
            // Load sets index 0 and the list is drop-down only, so SelectedIndex points at an
            // existing item here.
            this.unaryOperation = (string)cbbUnaryOperation.Items[cbbUnaryOperation.SelectedIndex];
            this.isLeafAccount = ckbIsLeafAccount.Checked;

            // A leaf account needs at least one entity mapping; non-leaf accounts may have none.
            if (this.isLeafAccount && this.newAccountMappings.Count == 0)
            {
                this.lblErrMsg.Text = Language.Get("PleaseAddAtLeastOneEntityMapping", Properties.Resources.PleaseAddAtLeastOneEntityMapping);
                this.lvwMapping.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unchecking removes the mapping tab from the tab control; checking adds it back at the
        /// end only when it is absent, so it never appears twice.
        /// </summary>
        private void ckbIsLeafAccount_CheckedChanged(object sender, EventArgs e)
        {
            this.isLeafAccount = this.ckbIsLeafAccount.Checked;
            if (!this.isLeafAccount)
                this.tcAccount.Controls.Remove(this.tpMapping);
            else if (this.tcAccount.Controls.IndexOf(this.tpMapping) == -1)
                this.tcAccount.Controls.Add(this.tpMapping);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The mapping dialog gets the current working list; a returned mapping that Contains
            // finds there, comparing with Equals, is refused with a message instead of being
            // added.
            frmMappingDetail dlg = new frmMappingDetail(this.newAccountMappings);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                AccountMapping mapping = dlg.Mapping;
                if (!this.newAccountMappings.Contains(mapping))
                {
                    lvwMapping.Items.Add(generateAccountMappingListViewItem(mapping));
                    this.newAccountMappings.Add(mapping);
                }
                else
                {
                    MessageBox.Show(Language.Get("BeNotAllowedToAddSameItem", Properties.Resources.BeNotAllowedToAddSameItem));
                }
            }
        }
        
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected; the row and its Tag mapping are
            // removed together so the view and the working list stay in step.
            if (lvwMapping.SelectedItems.Count != 0)
            {
                ListViewItem li= lvwMapping.SelectedItems[0];
                AccountMapping mapping = li.Tag as AccountMapping;
                li.Remove();
                this.newAccountMappings.Remove(mapping);
            }
            else
            {
                MessageBox.Show(Language.Get("PleaseFirstSelectAnItem", Properties.Resources.PleaseFirstSelectAnItem));
            }
        }
        #endregion

        #region Utility
        /// <summary>
        /// Builds the parent choices: a "Root" entry with Id "0" that is created here rather than
        /// loaded, then non-leaf accounts in depth-first order. Leaf accounts never appear, so only
        /// non-leaf accounts can be chosen as parents. In edit mode the edited account and its
        /// sub-accounts are left out.
        /// </summary>
        private void fillParentAccountDDL()
        {
            Account rootAccount = new Account();
            rootAccount.Id = "0";
            rootAccount.Name = "Root";

            List<Account> accountTree = new List<Account>();
            accountTree.Add(rootAccount);
            this.getSubAccountTree(rootAccount, accountTree);

            // Items of this combo are the Account objects in this list, which Load preselects from
            // and validateInput casts back to Account.
            this.cbbParentAccount.DataSource = accountTree;
            this.cbbParentAccount.DisplayMember = "DisplayName";
            this.cbbParentAccount.ValueMember = "Id";
        }

        /// <summary>
        /// Depth-first walk making one GetSubAccounts call per visited account. Example: Root has A
        /// and B, A has A1 and leaf A2, giving the order Root, A, A1, B.
        /// </summary>
        private void getSubAccountTree(Account parentAccount, List<Account> accountTree)
        {
            List<Account> accounts = Business.Account.GetSubAccounts(parentAccount.Id);
            foreach (Account account in accounts)
            {
                if (!account.FlagLeafLevel && !(this.isEditMode && account.Id == this.newAccount.Id))
                {
                    accountTree.Add(account);
                    this.getSubAccountTree(account, accountTree);
                }
            }
        }

        private void cbbParentAccount_SelectedIndexChanged(object sender, EventArgs e)
        {
            Account account = this.cbbParentAccount.SelectedItem as Account;
            // Id "0" is the Root entry built in fillParentAccountDDL; a real parent forces its
            // account type and locks the box, while Root or no selection lets the user choose.
            if (account != null && account.Id != "0")
            {
                this.cbbAccountType.SelectedItem = account.RelativeAccountType;
                this.cbbAccountType.Enabled = false;
            }
            else
            {
                this.cbbAccountType.Enabled = true;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, sets btnOK as AcceptButton and Cancel as CancelButton with
        /// DialogResult.Cancel, so Enter runs validation and Escape closes; the leaf box starts
        /// checked with both tabs present.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmNewAccount));
            this.txtAccountName = new TextBox();
            this.txtAccountID = new TextBox();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.btnOK = new Button();
            this.Cancel = new Button();
            this.cbbParentAccount = new ComboBox();
            this.cbbAccountType = new ComboBox();
            this.txtDesc = new TextBox();
            this.label5 = new Label();
            this.label6 = new Label();
            this.cbbUnaryOperation = new ComboBox();
            this.ckbIsLeafAccount = new CheckBox();
            this.lblErrMsg = new Label();
            this.tcAccount = new TabControl();
            this.tpBase = new TabPage();
            this.tpMapping = new TabPage();
            this.btnRemove = new Button();
            this.btnAdd = new Button();
            this.lvwMapping = new ListView();
            this.tcAccount.SuspendLayout();
            this.tpBase.SuspendLayout();
            this.tpMapping.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.txtAccountName, "txtAccountName");
            this.txtAccountName.Name = "txtAccountName";
            resources.ApplyResources(this.txtAccountID, "txtAccountID");
            this.txtAccountID.Name = "txtAccountID";
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.Cancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.Cancel, "Cancel");

            this.Cancel.Name = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new EventHandler(this.Cancel_Click);
            this.cbbParentAccount.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbbParentAccount.FormattingEnabled = true;
            resources.ApplyResources(this.cbbParentAccount, "cbbParentAccount");

            this.cbbParentAccount.Name = "cbbParentAccount";
            this.cbbParentAccount.SelectedIndexChanged += new EventHandler(this.cbbParentAccount_SelectedIndexChanged);
            this.cbbAccountType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbbAccountType.FormattingEnabled = true;
            resources.ApplyResources(this.cbbAccountType, "cbbAccountType");

            this.cbbAccountType.Name = "cbbAccountType";
            resources.ApplyResources(this.txtDesc, "txtDesc");
            this.txtDesc.Name = "txtDesc";
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.cbbUnaryOperation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbbUnaryOperation.FormattingEnabled = true;
            this.cbbUnaryOperation.Items.AddRange(new object[] { resources.GetString("cbbUnaryOperation.Items"), resources.GetString("cbbUnaryOperation.Items1"), resources.GetString("cbbUnaryOperation.Items2") });
            resources.ApplyResources(this.cbbUnaryOperation, "cbbUnaryOperation");
            this.cbbUnaryOperation.Name = "cbbUnaryOperation";
            resources.ApplyResources(this.ckbIsLeafAccount, "ckbIsLeafAccount");
            this.ckbIsLeafAccount.Checked = true;
            this.ckbIsLeafAccount.CheckState = CheckState.Checked;
            this.ckbIsLeafAccount.Name = "ckbIsLeafAccount";
            this.ckbIsLeafAccount.UseVisualStyleBackColor = true;
            this.ckbIsLeafAccount.CheckedChanged += new EventHandler(this.ckbIsLeafAccount_CheckedChanged);
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.ForeColor = Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            this.tcAccount.Controls.Add(this.tpBase);
            this.tcAccount.Controls.Add(this.tpMapping);
            resources.ApplyResources(this.tcAccount, "tcAccount");
            this.tcAccount.Name = "tcAccount";
            this.tcAccount.SelectedIndex = 0;
            this.tpBase.Controls.Add(this.label2);
            this.tpBase.Controls.Add(this.cbbParentAccount);
            this.tpBase.Controls.Add(this.txtAccountName);
            this.tpBase.Controls.Add(this.txtDesc);
            this.tpBase.Controls.Add(this.txtAccountID);
            this.tpBase.Controls.Add(this.label6);
            this.tpBase.Controls.Add(this.label5);
            this.tpBase.Controls.Add(this.label1);
            this.tpBase.Controls.Add(this.cbbAccountType);
            this.tpBase.Controls.Add(this.label3);
            this.tpBase.Controls.Add(this.cbbUnaryOperation);
            this.tpBase.Controls.Add(this.label4);
            this.tpBase.Controls.Add(this.ckbIsLeafAccount);
            resources.ApplyResources(this.tpBase, "tpBase");
            this.tpBase.Name = "tpBase";
            this.tpBase.UseVisualStyleBackColor = true;
            this.tpMapping.Controls.Add(this.btnRemove);
            this.tpMapping.Controls.Add(this.btnAdd);
            this.tpMapping.Controls.Add(this.lvwMapping);
            resources.ApplyResources(this.tpMapping, "tpMapping");
            this.tpMapping.Name = "tpMapping";
            this.tpMapping.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            resources.ApplyResources(this.lvwMapping, "lvwMapping");
            this.lvwMapping.MultiSelect = false;
            this.lvwMapping.Name = "lvwMapping";
            this.lvwMapping.UseCompatibleStateImageBehavior = false;
            base.AcceptButton = this.btnOK;
            this.AutoScaleMode = AutoScaleMode.None;
            base.CancelButton = this.Cancel;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.lblErrMsg);
            base.Controls.Add(this.Cancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.tcAccount);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;

            base.MaximizeBox = false;
            base.Name = "frmNewAccount";


            base.Load += new EventHandler(this.frmAccountDetail_Load);
            this.tcAccount.ResumeLayout(false);
            this.tpBase.ResumeLayout(false);
            this.tpBase.PerformLayout();
            this.tpMapping.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
