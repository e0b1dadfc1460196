/*
 * Records daily income and expense amounts per item over a seven-day window and writes each edit
 * straight to SQL Server. The left grid lists the live expense types; choosing one makes ShowItems
 * fill the right grid with that type's items, one row each, and the amounts stored for the seven
 * dates in the column headers. The date picker drives the headers, and every header change reloads
 * the items. Editing an amount cell upserts one ExpensesDetail row. The shared IsShowList flag
 * keeps the reload's own cell writes from being saved back. Add and delete work through dialogs or
 * soft-delete flags, and the affected grid is then rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Business;
using static BELVANIA.Business.Terminal;

namespace BELVANIA.ValnoLor
{
    public class FrmExpenses : Form
    {
        private Button btnClose;
        private Label label1;
        private GroupBox gbType;
        private DataGridView dgvType;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewTextBoxColumn ColumnType;
        private GroupBox gbDetail;
        private DataGridView dgv_detail;
        private Button btnTypeAdd;
        private Button btnTypeDel;
        private Button btnItemDel;
        private Button btnItemAdd;
        private DateTimePicker dtDate;
        private Button NextDate;
        private Button ForeDate;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn ColumnDate1;
        private DataGridViewTextBoxColumn ColumnDate2;
        private DataGridViewTextBoxColumn ColumnDate3;
        private DataGridViewTextBoxColumn ColumnDate4;
        private DataGridViewTextBoxColumn ColumnDate5;
        private DataGridViewTextBoxColumn ColumnDate6;
        private DataGridViewTextBoxColumn ColumnDate7;
        /// <summary>
        /// True only while ShowItems is filling dgv_detail, so that dgv_detail_CellValueChanged
        /// ignores the values the reload itself writes into cells.
        /// </summary>
        private bool IsShowList = false;
        private IContainer components = null;

        public FrmExpenses()
        {
            InitializeComponent();
        }

        private void FrmExpenses_Load(object sender, EventArgs e)
        {
            // The form is maximized; where that takes no effect (Mono with no window manager) it takes the
            // screen itself, its anchored controls following.
            Bounds = Screen.FromControl(this).Bounds;
            // Types are loaded before SelectionChanged is subscribed, so the rows added here do
            // not each trigger an item reload.
            ShowType();

            // A change of value raises dtDate_ValueChanged, which was wired in
            // InitializeComponent; that sets the date headers and loads the items of the current
            // type.
            dtDate.Value = DateTime.Now;
            // The handlers are attached only after the first fill, so the initial population does
            // not reload items per row or write amounts back.
            dgvType.SelectionChanged += new EventHandler(dgvType_SelectionChanged);
            dgv_detail.CellValueChanged += new DataGridViewCellEventHandler(dgv_detail_CellValueChanged);
        }

        /// <summary>
        /// Rebuilds the type grid from scratch. Each row's Tag keeps the ExpensesTypeID, which
        /// ShowItems and btnTypeDel_Click read back. If the connection fails, the grid is left
        /// empty.
        /// </summary>
        private void ShowType()
        {
            dgvType.Rows.Clear();

            BELVANIA.Data.SqlServer sqlServer = new Data.SqlServer(App.ConsoleTerminal.ConnectionString);
            if (sqlServer.IsConn())
            {
                sqlServer.CmdText = @"Select [ExpensesTypeID],[TypeName],[AccountType] from [dbo].[ExpensesType] where [FlagBeDeleted]=0 order by [SortOrder]";
                DataTable dt = sqlServer.GetTable();

                DataRow[] dr = dt.Select();
                for (int i = 0; i < dr.Length; ++i)
                {
                    string typeName = string.Format("{0}", dr[i]["TypeName"]);
                    int accountType = Convert.ToInt32(dr[i]["AccountType"]);
                    // An AccountType of 1 is shown as income (收入); any other value is shown as
                    // expense (支出).
                    string strAccountType = accountType == 1 ? "收入" : "支出";
                    dgvType.Rows.Add(new object[] { typeName, strAccountType });
                    // Row index i matches the DataRow index because the grid was cleared before
                    // the loop.
                    dgvType.Rows[i].Tag = dr[i]["ExpensesTypeID"];
                    dgvType.Rows[i].Height = 45;
                }
            }
            sqlServer.Dispose();
        }

        /// <summary>
        /// Loads the items of the selected type, and for each of the seven date columns the amount
        /// stored for that item and day. Any exception is swallowed, and IsShowList is reset
        /// afterwards in every case.
        /// </summary>
        private void ShowItems()
        {
            if (dgvType.CurrentRow == null) return;

            IsShowList = true;
            try
            {
                dgv_detail.Rows.Clear();
                int ExpensesTypeID = Convert.ToInt32(dgvType.CurrentRow.Tag);

                BELVANIA.Data.SqlServer sqlServer = new Data.SqlServer(App.ConsoleTerminal.ConnectionString);
                if (sqlServer.IsConn())
                {
                    // Two result sets come back from one batch: the items of the type, and their
                    // detail rows. The date filter is wider than the seven shown days; for a
                    // picker date of the 10th it spans the 2nd at midnight through the 11th at
                    // midnight.
                    sqlServer.CmdText = @"Select [ExpensesItemID],[ItemName] from [dbo].[ExpensesItem] where [FlagBeDeleted]=0 and ExpensesTypeID=@ExpensesTypeID order by [SortOrder];" +
                                        @"Select [ExpensesItemID],ExpensesDate,Amount from dbo.ExpensesDetail where [FlagBeDeleted]=0 and ExpensesDate>=@StartDate and ExpensesDate<=@EndDate " +
                                        @" and [ExpensesItemID] in(Select [ExpensesItemID] from [dbo].[ExpensesItem] where [FlagBeDeleted]=0 and ExpensesTypeID=@ExpensesTypeID ) order by ExpensesDate DESC";
                    sqlServer.Param("@ExpensesTypeID", ExpensesTypeID);
                    sqlServer.Param("@StartDate", dtDate.Value.AddDays(-8).Date);
                    sqlServer.Param("@EndDate", dtDate.Value.AddDays(1).Date);
                    DataSet dataSet = sqlServer.GetDataSet();
                    // Cells are filled only when both result sets came back.
                    if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count == 2)
                    {
                        DataRow[] dr = dataSet.Tables[0].Select();
                        for (int i = 0; i < dr.Length; ++i)
                        {
                            string itemName = string.Format("{0}", dr[i]["ItemName"]);
                            // The seven date cells start blank, so a day with no stored detail
                            // shows empty.
                            dgv_detail.Rows.Add(new object[] { itemName, "", "", "", "", "", "", "" });
                            dgv_detail.Rows[i].Tag = dr[i]["ExpensesItemID"];
                            dgv_detail.Rows[i].Height = 45;

                            int ExpensesItemID = Convert.ToInt32(dr[i]["ExpensesItemID"]);
                            int colCount = dgv_detail.Columns.Count;
                            for (int j = 1; j < colCount; ++j)
                            {
                                // Matches a detail row by item and by the column's header date.
                                // For header "2024-05-10" this finds only a detail stored at
                                // exactly that midnight. When several rows match, the first one is
                                // used.
                                DataRow[] dr_double = dataSet.Tables[1].Select("ExpensesItemID='" + ExpensesItemID.ToString() + "' and ExpensesDate='" + dgv_detail.Columns[j].HeaderText + "'");
                                if (dr_double.Length != 0)
                                {
                                    string Amount = Convert.ToDouble(dr_double[0]["Amount"]).ToString();
                                    dgv_detail.Rows[i].Cells[j].Value = Amount;
                                }
                            }
                        }
                    }
                }
                sqlServer.Dispose();
            }
            catch
            {
            }

            IsShowList = false;
        }

        /// <summary>
        /// Relabels date columns 1 to 7 with the six days before the picker date and the picker
        /// date itself. With 8 columns, column i gets offset i - 7: column 1 is -6 days and column
        /// 7 is 0. The items are then reloaded against the new headers.
        /// </summary>
        private void dtDate_ValueChanged(object sender, EventArgs e)
        {
            int colCount = dgv_detail.Columns.Count;
            for (int i = 1; i < dgv_detail.Columns.Count; ++i)
            {
                try
                {
                    string value = dtDate.Value.AddDays(i - colCount + 1).ToString("yyyy-MM-dd");

                    DataGridViewColumn dgvc = dgv_detail.Columns[i];
                    dgvc.HeaderText = value;
                }
                catch (Exception) { }
            }

            ShowItems();
        }

        private void dgvType_SelectionChanged(object sender, EventArgs e)
        {
            ShowItems();
        }

        private void ForeDate_Click(object sender, EventArgs e)
        {
            // Setting Value raises dtDate_ValueChanged, which rewrites the headers and reloads.
            dtDate.Value = dtDate.Value.AddDays(-1);
        }

        private void NextDate_Click(object sender, EventArgs e)
        {
            dtDate.Value = dtDate.Value.AddDays(1);
        }

        /// <summary>
        /// Upserts the type by name. A name that already exists, even soft-deleted, is revived and
        /// gets the new AccountType, so type names stay unique.
        /// </summary>
        private void btnTypeAdd_Click(object sender, EventArgs e)
        {
            FrmExpType frm = new FrmExpType();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                BELVANIA.Data.SqlServer sqlServer = new Data.SqlServer(App.ConsoleTerminal.ConnectionString);
                if (sqlServer.IsConn())
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(@"if not exists(select * from [dbo].[ExpensesType] where [TypeName]=@TypeName)");
                    sb.AppendLine(@"INSERT INTO [dbo].[ExpensesType] ([TypeName],[AccountType]) values(@TypeName,@AccountType)");
                    sb.AppendLine(@"else");
                    sb.AppendLine(@"UPDATE [dbo].[ExpensesType] Set [FlagBeDeleted]=0,[AccountType]=@AccountType  where [TypeName]=@TypeName");
                    sqlServer.CmdText = sb.ToString();
                    sqlServer.Param("@TypeName", frm.ExpTypeName, 30);
                    sqlServer.Param("@AccountType", frm.ExpType);
                    sqlServer.Execute();
                }
                sqlServer.Dispose();

                ShowType();
            }
        }

        private void btnTypeDel_Click(object sender, EventArgs e)
        {
            if (dgvType.CurrentRow != null)
            {
                BELVANIA.Data.SqlServer sqlServer = new Data.SqlServer(App.ConsoleTerminal.ConnectionString);
                if (sqlServer.IsConn())
                {
                    StringBuilder sb = new StringBuilder();
                    // Soft delete: the row stays in the table, and ShowType's FlagBeDeleted=0
                    // filter hides it.
                    sb.AppendLine(@"update [dbo].[ExpensesType] Set [FlagBeDeleted]=1  where [ExpensesTypeID]=@ExpensesTypeID");
                    sqlServer.CmdText = sb.ToString();
                    sqlServer.Param("@ExpensesTypeID", Convert.ToInt32(dgvType.CurrentRow.Tag));
                    sqlServer.Execute();
                }
                sqlServer.Dispose();
                ShowType();
            }
        }

        /// <summary>
        /// Item names are checked against all types. An existing name is only revived, and its
        /// ExpensesTypeID is left as it was, so it may not show under the currently selected type.
        /// </summary>
        private void btnItemAdd_Click(object sender, EventArgs e)
        {
            FrmExpItem frm = new FrmExpItem();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                BELVANIA.Data.SqlServer sqlServer = new Data.SqlServer(App.ConsoleTerminal.ConnectionString);
                if (sqlServer.IsConn())
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(@"if not exists(select * from [dbo].[ExpensesItem] where [ItemName]=@ItemName)");
                    sb.AppendLine(@"INSERT INTO [dbo].[ExpensesItem] ([ItemName],[ExpensesTypeID]) values(@ItemName,@ExpensesTypeID)");
                    sb.AppendLine(@"else");
                    sb.AppendLine(@"UPDATE [dbo].[ExpensesItem] Set [FlagBeDeleted]=0  where [ItemName]=@ItemName");
                    sqlServer.CmdText = sb.ToString();
                    sqlServer.Param("@ItemName", frm.ExpItem, 30);
                    sqlServer.Param("@ExpensesTypeID", frm.ExpTypeID);
                    sqlServer.Execute();
                }
                sqlServer.Dispose();
                ShowItems();
            }
        }

        private void btnItemDel_Click(object sender, EventArgs e)
        {
            if (dgv_detail.CurrentRow != null)
            {
                BELVANIA.Data.SqlServer sqlServer = new Data.SqlServer(App.ConsoleTerminal.ConnectionString);
                if (sqlServer.IsConn())
                {
                    StringBuilder sb = new StringBuilder();
                    // Soft delete of the current item row, whose Tag holds its ExpensesItemID.
                    sb.AppendLine(@"update [dbo].[ExpensesItem] Set [FlagBeDeleted]=1  where [ExpensesItemID]=@ExpensesItemID");
                    sqlServer.CmdText = sb.ToString();
                    sqlServer.Param("@ExpensesItemID", Convert.ToInt32(dgv_detail.CurrentRow.Tag));
                    sqlServer.Execute();
                }
                sqlServer.Dispose();
                ShowItems();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Saves one edited amount cell, with its date taken from the column header. Column 0 holds
        /// the item name and is skipped.
        /// </summary>
        private void dgv_detail_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (IsShowList) return;

            if (e.ColumnIndex > 0)
            {
                int ExpensesItemID = Convert.ToInt32(dgv_detail.Rows[e.RowIndex].Tag);
                DateTime ExpensesDate = Convert.ToDateTime(dgv_detail.Columns[e.ColumnIndex].HeaderText);
                string strAmount = dgv_detail.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                double Amount = 0;
                // An emptied cell is saved as 0, because Amount keeps its initial value. Text that
                // does not parse as a double is not saved and stays in the grid unsaved.
                if (strAmount == "" || double.TryParse(strAmount, out Amount))
                {
                    BELVANIA.Data.SqlServer sqlServer = new Data.SqlServer(App.ConsoleTerminal.ConnectionString);
                    if (sqlServer.IsConn())
                    {
                        StringBuilder sb = new StringBuilder();
                        // Update first; when no row matched, @@ROWCOUNT is 0 and the insert adds
                        // the detail for that item and date.
                        sb.AppendLine(@"update dbo.ExpensesDetail set [Amount]=@Amount where [ExpensesItemID]=@ExpensesItemID and ExpensesDate=@ExpensesDate;");
                        sb.AppendLine(@"if @@ROWCOUNT<1");
                        sb.AppendLine(@"Insert into dbo.ExpensesDetail (ExpensesItemID,ExpensesDate,Amount) values(@ExpensesItemID,@ExpensesDate,@Amount);");
                        sqlServer.CmdText = sb.ToString();
                        sqlServer.Param("@ExpensesItemID", ExpensesItemID);
                        sqlServer.Param("@ExpensesDate", ExpensesDate);
                        sqlServer.Param("@Amount", Amount);
                        sqlServer.Execute();
                    }
                    sqlServer.Dispose();
                }
            }
        }

        /// <summary>
        /// Disposes the designer's component container, then the form and its controls through the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            btnClose = new Button();
            label1 = new Label();
            gbType = new GroupBox();
            btnTypeDel = new Button();
            btnTypeAdd = new Button();
            dgvType = new DataGridView();
            ColumnName = new DataGridViewTextBoxColumn();
            ColumnType = new DataGridViewTextBoxColumn();
            gbDetail = new GroupBox();
            NextDate = new Button();
            ForeDate = new Button();
            btnItemDel = new Button();
            btnItemAdd = new Button();
            dtDate = new DateTimePicker();
            dgv_detail = new DataGridView();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            ColumnDate1 = new DataGridViewTextBoxColumn();
            ColumnDate2 = new DataGridViewTextBoxColumn();
            ColumnDate3 = new DataGridViewTextBoxColumn();
            ColumnDate4 = new DataGridViewTextBoxColumn();
            ColumnDate5 = new DataGridViewTextBoxColumn();
            ColumnDate6 = new DataGridViewTextBoxColumn();
            ColumnDate7 = new DataGridViewTextBoxColumn();
            gbType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvType).BeginInit();
            gbDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgv_detail).BeginInit();
            SuspendLayout();
            // 
            // btnClose
            // 
            btnClose.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            btnClose.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            btnClose.Location = new Point(1011, 12);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 39);
            btnClose.TabIndex = 0;
            btnClose.Text = "关闭";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Top;
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold);
            label1.Location = new Point(423, 16);
            label1.Name = "label1";
            label1.Size = new Size(144, 25);
            label1.TabIndex = 1;
            label1.Text = "日常收支记录";
            // 
            // gbType
            // 
            gbType.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
            gbType.Controls.Add(btnTypeDel);
            gbType.Controls.Add(btnTypeAdd);
            gbType.Controls.Add(dgvType);
            gbType.Location = new Point(12, 66);
            gbType.Name = "gbType";
            gbType.Size = new Size(193, 560);
            gbType.TabIndex = 3;
            gbType.TabStop = false;
            gbType.Text = "收支类型";
            // 
            // btnTypeDel
            // 
            btnTypeDel.Anchor = AnchorStyles.Bottom;
            btnTypeDel.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            btnTypeDel.Location = new Point(96, 514);
            btnTypeDel.Name = "btnTypeDel";
            btnTypeDel.Size = new Size(91, 40);
            btnTypeDel.TabIndex = 2;
            btnTypeDel.Text = "删除";
            btnTypeDel.UseVisualStyleBackColor = true;
            btnTypeDel.Click += new EventHandler(btnTypeDel_Click);
            // 
            // btnTypeAdd
            // 
            btnTypeAdd.Anchor = AnchorStyles.Bottom;
            btnTypeAdd.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            btnTypeAdd.Location = new Point(5, 514);
            btnTypeAdd.Name = "btnTypeAdd";
            btnTypeAdd.Size = new Size(91, 40);
            btnTypeAdd.TabIndex = 1;
            btnTypeAdd.Text = "添加";
            btnTypeAdd.UseVisualStyleBackColor = true;
            btnTypeAdd.Click += new EventHandler(btnTypeAdd_Click);
            // 
            // dgvType
            // 
            dgvType.AllowUserToAddRows = false;
            dgvType.AllowUserToDeleteRows = false;
            dgvType.AllowUserToResizeColumns = false;
            dgvType.AllowUserToResizeRows = false;
            dgvType.Anchor = (AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left)
                | AnchorStyles.Right));
            dgvType.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvType.Columns.AddRange(new DataGridViewColumn[] { ColumnName, ColumnType });
            dgvType.Location = new Point(5, 29);
            dgvType.Name = "dgvType";
            dgvType.RowHeadersVisible = false;
            dgvType.ScrollBars = ScrollBars.None;
            dgvType.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvType.Size = new Size(182, 479);
            dgvType.TabIndex = 0;
            // 
            // ColumnName
            // 
            ColumnName.HeaderText = "名称";
            ColumnName.Name = "ColumnName";
            ColumnName.ReadOnly = true;
            ColumnName.Width = 120;
            // 
            // ColumnType
            // 
            ColumnType.HeaderText = "类型";
            ColumnType.Name = "ColumnType";
            ColumnType.ReadOnly = true;
            ColumnType.Width = 80;
            // 
            // gbDetail
            // 
            gbDetail.Anchor = (AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left)
                | AnchorStyles.Right));
            gbDetail.Controls.Add(NextDate);
            gbDetail.Controls.Add(ForeDate);
            gbDetail.Controls.Add(btnItemDel);
            gbDetail.Controls.Add(btnItemAdd);
            gbDetail.Controls.Add(dtDate);
            gbDetail.Controls.Add(dgv_detail);
            gbDetail.Location = new Point(205, 66);
            gbDetail.Name = "gbDetail";
            gbDetail.Size = new Size(878, 560);
            gbDetail.TabIndex = 4;
            gbDetail.TabStop = false;
            gbDetail.Text = "收支详情";
            // 
            // NextDate
            // 
            NextDate.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            NextDate.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold);
            NextDate.Location = new Point(366, 512);
            NextDate.Name = "NextDate";
            NextDate.Size = new Size(75, 42);
            NextDate.TabIndex = 6;
            NextDate.Text = ">";
            NextDate.UseVisualStyleBackColor = true;
            NextDate.Click += new EventHandler(NextDate_Click);
            // 
            // ForeDate
            // 
            ForeDate.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            ForeDate.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold);
            ForeDate.Location = new Point(6, 512);
            ForeDate.Name = "ForeDate";
            ForeDate.Size = new Size(75, 42);
            ForeDate.TabIndex = 5;
            ForeDate.Text = "<";
            ForeDate.UseVisualStyleBackColor = true;
            ForeDate.Click += new EventHandler(ForeDate_Click);
            // 
            // btnItemDel
            // 
            btnItemDel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            btnItemDel.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            btnItemDel.Location = new Point(781, 514);
            btnItemDel.Name = "btnItemDel";
            btnItemDel.Size = new Size(91, 40);
            btnItemDel.TabIndex = 4;
            btnItemDel.Text = "删除";
            btnItemDel.UseVisualStyleBackColor = true;
            btnItemDel.Click += new EventHandler(btnItemDel_Click);
            // 
            // btnItemAdd
            // 
            btnItemAdd.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            btnItemAdd.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            btnItemAdd.Location = new Point(690, 514);
            btnItemAdd.Name = "btnItemAdd";
            btnItemAdd.Size = new Size(91, 40);
            btnItemAdd.TabIndex = 3;
            btnItemAdd.Text = "添加";
            btnItemAdd.UseVisualStyleBackColor = true;
            btnItemAdd.Click += new EventHandler(btnItemAdd_Click);
            // 
            // dtDate
            // 
            dtDate.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            dtDate.Font = new Font("Microsoft Sans Serif", 21.75F, FontStyle.Bold);
            dtDate.Location = new Point(80, 513);
            dtDate.Name = "dtDate";
            dtDate.Size = new Size(287, 40);
            dtDate.TabIndex = 2;
            dtDate.ValueChanged += new EventHandler(dtDate_ValueChanged);
            // 
            // dgv_detail
            // 
            dgv_detail.AllowUserToAddRows = false;
            dgv_detail.AllowUserToDeleteRows = false;
            dgv_detail.AllowUserToResizeColumns = false;
            dgv_detail.AllowUserToResizeRows = false;
            dgv_detail.Anchor = (AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left)
                | AnchorStyles.Right));
            dgv_detail.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv_detail.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn1, ColumnDate1, ColumnDate2, ColumnDate3, ColumnDate4, ColumnDate5, ColumnDate6, ColumnDate7 });
            dgv_detail.Location = new Point(6, 29);
            dgv_detail.Name = "dgv_detail";
            dgv_detail.RowHeadersVisible = false;
            dgv_detail.ScrollBars = ScrollBars.Vertical;
            dgv_detail.Size = new Size(866, 479);
            dgv_detail.TabIndex = 1;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn1.HeaderText = "名称";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // ColumnDate1
            // 
            ColumnDate1.HeaderText = "日期1";
            ColumnDate1.Name = "ColumnDate1";
            // 
            // ColumnDate2
            // 
            ColumnDate2.HeaderText = "日期2";
            ColumnDate2.Name = "ColumnDate2";
            // 
            // ColumnDate3
            // 
            ColumnDate3.HeaderText = "日期3";
            ColumnDate3.Name = "ColumnDate3";
            // 
            // ColumnDate4
            // 
            ColumnDate4.HeaderText = "日期4";
            ColumnDate4.Name = "ColumnDate4";
            // 
            // ColumnDate5
            // 
            ColumnDate5.HeaderText = "日期5";
            ColumnDate5.Name = "ColumnDate5";
            // 
            // ColumnDate6
            // 
            ColumnDate6.HeaderText = "日期6";
            ColumnDate6.Name = "ColumnDate6";
            // 
            // ColumnDate7
            // 
            ColumnDate7.HeaderText = "日期7";
            ColumnDate7.Name = "ColumnDate7";
            // 
            // FrmExpenses
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1098, 638);
            Controls.Add(gbDetail);
            Controls.Add(gbType);
            Controls.Add(label1);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.None;
            Name = "FrmExpenses";
            Text = "FrmExpenses";
            WindowState = FormWindowState.Maximized;
            Load += new EventHandler(FrmExpenses_Load);
            gbType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvType).EndInit();
            gbDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgv_detail).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Windows Form Designer generated code
    }
}
