/*
 * Lists SMS templates from the database in an editable grid and writes each change straight back.
 * init fills one row per template and keeps TemplateID in the row Tag. Toggling the enabled check
 * column updates FlagUsed, and finishing an edit in the content column updates TemplateInfo; both
 * updates also set FlagSyncToServer to 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
namespace BELVANIA.Forms.POS
{
    public class FrmSmsTemplate : System.Windows.Forms.Form
    {
        private DataGridView dgv;
        private DataGridViewCheckBoxColumn ColumnFlagUsed;
        private DataGridViewTextBoxColumn ColumnType;
        private DataGridViewTextBoxColumn ColumnTempl;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmSmsTemplate()
        {
            InitializeComponent();
        }
        public void init() {
            dgv.Rows.Clear();
            SqlServer data = new SqlServer(App.ConsoleTerminal.ConnectionString);

            if (data.IsConn())
            {
                data.CmdText = "select [TemplateID],[FlagUsed],[TemplateType],[TemplateInfo] from [dbo].[SmsTemplate]";
                DataTable _Temptable = data.GetTable();
                DataRow[] _tempDr = _Temptable.Select();
                if (_tempDr.Length > 0)
                {
                    for (int i = 0; i < _tempDr.Length; i++)
                    {
                        bool flagused = false;
                        // FlagUsed is read through its text form; text that bool.TryParse rejects,
                        // such as an empty value, leaves the box unchecked.
                        bool.TryParse(string.Format("{0}", _tempDr[i]["FlagUsed"]), out flagused);
                        dgv.Rows.Add(
                        flagused,
                        _tempDr[i]["TemplateType"],
                        _tempDr[i]["TemplateInfo"]
                        );
                        // Row index i matches the loop because the grid is cleared first; the Tag
                        // is later converted to int and used as the update key.
                        dgv.Rows[i].Tag = _tempDr[i]["TemplateID"];
                        dgv.Rows[i].Height = 45;
                    }

                }
                
            }
            data.Dispose();
        }

        private void FrmCustomMadeClotheParam_Load(object sender, EventArgs e)
        {
            init();
        }


        
        /// <summary>
        /// This handler is wired to both CellClick and CellValueChanged, so clicking a check cell
        /// also writes its current value; only column 0 of data rows triggers an update.
        /// </summary>
        private void dgv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex==0)
            {
                SqlServer data = new SqlServer(App.ConsoleTerminal.ConnectionString);

                if (data.IsConn())
                {
                    data.CmdText = "Update [dbo].[SmsTemplate] Set "
                    +" [FlagSyncToServer]=0 "
                    +",[FlagUsed]=@FlagUsed "
                    + "where [TemplateID]=@TemplateID ";
                    data.Param("@FlagUsed", Convert.ToBoolean(dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
                    data.Param("@TemplateID",Convert.ToInt32(dgv.Rows[e.RowIndex].Tag));
                    // A result below 1 is reported through App.POSError with data.Error.
                    if (data.Execute() < 1)
                    {
                        App.POSError(data.Error);
                    }

                }
                data.Dispose();
            }
        }
        private void dgv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 2)
            {
                SqlServer data = new SqlServer(App.ConsoleTerminal.ConnectionString);

                if (data.IsConn())
                {
                    data.CmdText = "Update [dbo].[SmsTemplate] Set "
                    + " [FlagSyncToServer]=0 "
                    + ",[TemplateInfo]=@TemplateInfo "
                    + "where [TemplateID]=@TemplateID ";
                    // The new text is sent as a parameter of size 300; Value.ToString() requires
                    // the edited cell to be non-null.
                    data.Param("@TemplateInfo", dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), 300);
                    data.Param("@TemplateID", Convert.ToInt32(dgv.Rows[e.RowIndex].Tag));
                    if (data.Execute() < 1)
                    {
                        App.POSError(data.Error);
                    }

                }
                data.Dispose();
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
            this.ColumnFlagUsed = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTempl = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.ColumnFlagUsed,
            this.ColumnType,
            this.ColumnTempl});
            this.dgv.Location = new System.Drawing.Point(2, 0);
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 45;
            this.dgv.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(1000, 719);
            this.dgv.TabIndex = 33;
            this.dgv.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgv_CellValueChanged);
            this.dgv.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(dgv_CellEndEdit);
            this.dgv.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(dgv_CellValueChanged);
            
            // 
            // ColumnFlagUsed
            // 
            this.ColumnFlagUsed.HeaderText = "是否启用";
            this.ColumnFlagUsed.Name = "ColumnFlagUsed";
            this.ColumnFlagUsed.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnFlagUsed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColumnType
            // 
            this.ColumnType.HeaderText = "模板类型";
            this.ColumnType.Name = "ColumnType";
            this.ColumnType.ReadOnly = true;
            this.ColumnType.Width = 120;
            // 
            // ColumnTempl
            // 
            this.ColumnTempl.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnTempl.HeaderText = "模板内容";
            this.ColumnTempl.Name = "ColumnTempl";
            // 
            // FrmSmsTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 721);
            this.Controls.Add(this.dgv);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSmsTemplate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "短信模板编辑";
            this.Load += new System.EventHandler(this.FrmCustomMadeClotheParam_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
