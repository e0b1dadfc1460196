/*
 * Shows non-deleted customers in a grid so the user can pick SMS recipients, filtering by store,
 * membership level, birthday and sex. init queries the database, fills one grid row per customer
 * with the phone text in the row Tag, and builds the filter lists from the distinct values it
 * meets. Each filter change runs Finder, which hides rows that do not match and clears the
 * select-all box without touching the row checks. On OK each checked row yields at most one mobile
 * number, and the caller reads the result with GetMobiles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
namespace BELVANIA.Forms.POS
{
    public class FrmSmsSelectCustomer : System.Windows.Forms.Form
    {
        private DataGridView dgv;
        private CheckBox chkAll;
        private DataGridViewCheckBoxColumn ColumnIsChecked;
        private Button btnOK;
        private ComboBox cmbStore;
        private ComboBox cmbLvl;
        private DataGridViewTextBoxColumn ColumnStore;
        private DataGridViewTextBoxColumn ColumnLevel;
        private DataGridViewTextBoxColumn ColumnBirthday;
        private DataGridViewTextBoxColumn ColumnType;
        private DataGridViewTextBoxColumn ColumnTempl;
        private DataGridViewTextBoxColumn ColumnJoinDate;
        private ComboBox cmbBirthday;
        private ComboBox cmbSex;
        /// <summary>
        /// When isChange is false, chkAll_CheckedChanged only relabels the box; Finder turns it off
        /// around its own reset of chkAll so that filtering does not uncheck rows.
        /// </summary>
        private bool isChange = true;

        /// <summary>
        /// Numbers gathered by btnOK_Click; this class appends to the list and never clears it.
        /// </summary>
        private List<string> _Mobiles = new List<string>();
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmSmsSelectCustomer()
        {
            InitializeComponent();
        }
        public void init()
        {

            // Each filter list starts with the 所有 entry at index 0, which Finder treats as no
            // filter.
            List<string> _Stores = new System.Collections.Generic.List<string>();
            List<string> _Lvls = new System.Collections.Generic.List<string>();
            List<string> _birthdays = new System.Collections.Generic.List<string>();
            _Stores.Add("所有");
            _Lvls.Add("所有");
            _birthdays.Add("所有");

            dgv.Rows.Clear();
            SqlServer data = new SqlServer(App.ConsoleTerminal.ConnectionString);

            if (data.IsConn())
            {
                // Customers are inner-joined to their membership level, so a customer without a
                // matching level is left out; the store join is optional, and rows come newest
                // first.
                data.CmdText = "select s.StoreName,[FirstName]+[LastName] FullName,c.Sex,c.[Mobile],c.[Phone],[MembershipLevelName],c.[DateOfBirth],c.[CreatedDate]"
                    + " from [dbo].[Customer] c inner join dbo.[MembershipLevel] l on c.MembershipLevel=l.MembershipLevel left join dbo.Store s on c.StoreCode=s.StoreCode"
                    + " where c.FlagBeDeleted=0 order by c.[CreatedDate] desc";
                DataTable _Temptable = data.GetTable();
                DataRow[] _tempDr = _Temptable.Select();
                if (_tempDr.Length > 0)
                {
                    Customer customer = new Customer();
                    for (int i = 0; i < _tempDr.Length; i++)
                    {
                        // Mobile and Phone are joined with a space and passed to
                        // Customer.GetPhone; the result becomes the row Tag, which btnOK_Click
                        // later splits on spaces.
                        string mobile = customer.GetPhone(string.Format("{0} {1}", _tempDr[i]["Mobile"], _tempDr[i]["Phone"]).Trim());

                        string _Store = string.Format("{0}", _tempDr[i]["StoreName"]).Trim();
                        string _Lvl = string.Format("{0}", _tempDr[i]["MembershipLevelName"]).Trim();
                        string _FullName = string.Format("{0}", _tempDr[i]["FullName"]);
                        // Prefixing "0" turns an empty or null Sex into 0, which adds no suffix; 1
                        // and 2 append a bracketed 男 or 女 that Finder matches with EndsWith.
                        switch (Convert.ToInt32("0" + _tempDr[i]["Sex"]))
                        {
                            case 1:
                                _FullName += " (男)";
                                break;
                            case 2:
                                _FullName += "(女)";
                                break;
                        }
                        string _birth = string.Format("{0}", _tempDr[i]["DateOfBirth"]);
                        // Birth values longer than seven characters that parse as dates are shown
                        // as MM-dd, so "1990-05-03" becomes "05-03" and is added to the birthday
                        // filter; other values are shown unchanged and are not offered as filters.
                        if (_birth.Length > 7)
                        {
                            DateTime day;
                            if (DateTime.TryParse(_birth, out day))
                            {
                                _birth = day.ToString("MM-dd");
                                if (!_birthdays.Contains(_birth))
                                {
                                    _birthdays.Add(_birth);
                                }
                            }
                        }
                        if (!_Stores.Contains(_Store))
                        {
                            _Stores.Add(_Store);
                        }
                        if (!_Lvls.Contains(_Lvl))
                        {
                            _Lvls.Add(_Lvl);
                        }
				        // The cell order must match the column order (check, store, level,
				        // birthday, name, mobile, join date), because Finder compares cells at
				        // indexes 1 to 4.
				        dgv.Rows.Add(
                        false,
                        _Store,
                        _Lvl,
                        _birth,
                        _FullName,
                        mobile,
                        _tempDr[i]["CreatedDate"]);
                        // Indexing by i is valid because the grid was cleared first and exactly
                        // one row is added on each pass of the loop.
                        dgv.Rows[i].Tag = mobile;
                        dgv.Rows[i].Height = 45;
                    }

                }

            }
            data.Dispose();


            // Selecting index 0 in each combo sets every filter to its first entry, so all rows
            // stay visible.
            cmbStore.DataSource = _Stores;
            cmbLvl.DataSource = _Lvls;
            cmbBirthday.DataSource = _birthdays;
            cmbStore.SelectedIndex = 0;
            cmbLvl.SelectedIndex = 0;
            cmbBirthday.SelectedIndex = 0;
            
        }

        private void FrmCustomMadeClotheParam_Load(object sender, EventArgs e)
        {
            init();
        }



        /// <summary>
        /// A click on any cell of a data row flips that row's check cell; clicks with a negative
        /// row index, such as on the header, are ignored.
        /// </summary>
        private void dgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            dgv.Rows[e.RowIndex].Cells[0].Value=!Convert.ToBoolean(dgv.Rows[e.RowIndex].Cells[0].Value);
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAll.Checked)
            {
                chkAll.Text = "全部取消";
            }
            else
            {
                chkAll.Text = "全部选择";
            }
            // Only visible rows are changed, so select-all applies to the current filter result.
            if (isChange)
            {
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (dgv.Rows[i].Visible)
                    {
                        dgv.Rows[i].Cells[0].Value = chkAll.Checked;
                    }
                }
            }
           
        }

        /// <summary>
        /// Checked rows are read whether or not they are visible. From each row the first
        /// space-separated token is kept that matches 1, then one or more digits 3 to 8, then nine
        /// digits, for example 13812345678; a row with no matching token adds nothing.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {

            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dgv.Rows[i].Cells[0].Value))
                {
                    string _mobile = string.Format("{0}", dgv.Rows[i].Tag);
                    if (_mobile.Length > 0)
                    {
                        string[] mobiles = _mobile.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string t in mobiles)
                        {
                            if (Regex.IsMatch(t, @"^[1][3-8]+\d{9}$"))
                            {
                                _Mobiles.Add(t);
                                break;
                            }
                        }
                    }

                }

            }
            // Setting DialogResult closes the modal dialog, and GetMobiles is read after that.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        
        }
        public List<string> GetMobiles() {
            return _Mobiles;
        }
        private void cmbStore_SelectedIndexChanged(object sender, EventArgs e)
        {
            Finder();
        }
        private void cmbLvl_SelectedIndexChanged(object sender, EventArgs e)
        {
            Finder();
        }

        private void cmbBirthday_SelectedIndexChanged(object sender, EventArgs e)
        {
            Finder();
        }

        private void cmbSex_SelectedIndexChanged(object sender, EventArgs e)
        {
            Finder();
        }
        /// <summary>
        /// Filters are applied in the order store, level, birthday, sex, and a filter at index 0 is
        /// skipped; a row stays visible only if every active filter matches its cell text.
        /// </summary>
        private void Finder() {
            // chkAll is reset while isChange is off, so only its label changes and the existing
            // checks are kept.
            isChange = false;
            chkAll.Checked = false;
            isChange = true;
            
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                bool v = true;
                if (cmbStore.SelectedIndex > 0)
                {
                    v = (dgv.Rows[i].Cells[1].Value.ToString() == cmbStore.Text);
                }
                if (v)
                {
                    if (cmbLvl.SelectedIndex > 0)
                    {
                        v = dgv.Rows[i].Cells[2].Value.ToString() == cmbLvl.Text;
                    }
                    if (v)
                    {
                        if (cmbBirthday.SelectedIndex > 0)
                        {
                            v = dgv.Rows[i].Cells[3].Value.ToString() == cmbBirthday.Text;
                        }
                        if (v)
                        {
                            if (cmbSex.SelectedIndex > 0)
                            {
                                v = dgv.Rows[i].Cells[4].Value.ToString().EndsWith("(" + cmbSex.Text + ")");
                            }
                        }
                    }
                }
                dgv.Rows[i].Visible = v;
            }
            
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dgv = new System.Windows.Forms.DataGridView();
            this.ColumnIsChecked = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnStore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBirthday = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTempl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnJoinDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.cmbStore = new System.Windows.Forms.ComboBox();
            this.cmbLvl = new System.Windows.Forms.ComboBox();
            this.cmbBirthday = new System.Windows.Forms.ComboBox();
            this.cmbSex = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv.ColumnHeadersHeight = 30;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnIsChecked,
            this.ColumnStore,
            this.ColumnLevel,
            this.ColumnBirthday,
            this.ColumnType,
            this.ColumnTempl,
            this.ColumnJoinDate});
            this.dgv.Location = new System.Drawing.Point(2, 40);
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 45;
            this.dgv.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(1000, 620);
            this.dgv.TabIndex = 33;
            this.dgv.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellClick);
            // 
            // ColumnIsChecked
            // 
            this.ColumnIsChecked.HeaderText = "";
            this.ColumnIsChecked.Name = "ColumnIsChecked";
            this.ColumnIsChecked.Width = 50;
            // 
            // ColumnStore
            // 
            this.ColumnStore.HeaderText = "所属";
            this.ColumnStore.Name = "ColumnStore";
            this.ColumnStore.ReadOnly = true;
            // 
            // ColumnLevel
            // 
            this.ColumnLevel.HeaderText = "等级";
            this.ColumnLevel.Name = "ColumnLevel";
            this.ColumnLevel.ReadOnly = true;
            // 
            // ColumnBirthday
            // 
            this.ColumnBirthday.HeaderText = "生日";
            this.ColumnBirthday.Name = "ColumnBirthday";
            this.ColumnBirthday.Width = 150;
            // 
            // ColumnType
            // 
            this.ColumnType.HeaderText = "姓名";
            this.ColumnType.Name = "ColumnType";
            this.ColumnType.ReadOnly = true;
            this.ColumnType.Width = 120;
            // 
            // ColumnTempl
            // 
            this.ColumnTempl.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnTempl.HeaderText = "手机";
            this.ColumnTempl.Name = "ColumnTempl";
            this.ColumnTempl.ReadOnly = true;
            // 
            // ColumnJoinDate
            // 
            this.ColumnJoinDate.HeaderText = "加入日期";
            this.ColumnJoinDate.Name = "ColumnJoinDate";
            this.ColumnJoinDate.ReadOnly = true;
            this.ColumnJoinDate.Width = 150;
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAll.Location = new System.Drawing.Point(22, 666);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(132, 33);
            this.chkAll.TabIndex = 34;
            this.chkAll.Text = "全部选择";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(441, 666);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(128, 43);
            this.btnOK.TabIndex = 35;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cmbStore
            // 
            this.cmbStore.FormattingEnabled = true;
            this.cmbStore.Location = new System.Drawing.Point(53, 18);
            this.cmbStore.Name = "cmbStore";
            this.cmbStore.Size = new System.Drawing.Size(101, 21);
            this.cmbStore.TabIndex = 36;
            this.cmbStore.SelectedIndexChanged += new System.EventHandler(this.cmbStore_SelectedIndexChanged);
            // 
            // cmbLvl
            // 
            this.cmbLvl.FormattingEnabled = true;
            this.cmbLvl.Location = new System.Drawing.Point(154, 18);
            this.cmbLvl.Name = "cmbLvl";
            this.cmbLvl.Size = new System.Drawing.Size(101, 21);
            this.cmbLvl.TabIndex = 37;
            this.cmbLvl.SelectedIndexChanged += new System.EventHandler(this.cmbLvl_SelectedIndexChanged);
            // 
            // cmbBirthday
            // 
            this.cmbBirthday.FormattingEnabled = true;
            this.cmbBirthday.Items.AddRange(new object[] {
            "所有"});
            this.cmbBirthday.Location = new System.Drawing.Point(255, 18);
            this.cmbBirthday.Name = "cmbBirthday";
            this.cmbBirthday.Size = new System.Drawing.Size(150, 21);
            this.cmbBirthday.TabIndex = 38;
            this.cmbBirthday.Text = "所有";
            this.cmbBirthday.SelectedIndexChanged += new System.EventHandler(this.cmbBirthday_SelectedIndexChanged);
            // 
            // cmbSex
            // 
            this.cmbSex.FormattingEnabled = true;
            this.cmbSex.Items.AddRange(new object[] {
            "所有",
            "男",
            "女"});
            this.cmbSex.Location = new System.Drawing.Point(405, 18);
            this.cmbSex.Name = "cmbSex";
            this.cmbSex.Size = new System.Drawing.Size(120, 21);
            this.cmbSex.TabIndex = 39;
            this.cmbSex.Text = "所有";
            this.cmbSex.SelectedIndexChanged += new System.EventHandler(this.cmbSex_SelectedIndexChanged);
            // 
            // FrmSmsSelectCustomer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 721);
            this.Controls.Add(this.cmbSex);
            this.Controls.Add(this.cmbBirthday);
            this.Controls.Add(this.cmbLvl);
            this.Controls.Add(this.cmbStore);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.dgv);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSmsSelectCustomer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择客户";
            this.Load += new System.EventHandler(this.FrmCustomMadeClotheParam_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
