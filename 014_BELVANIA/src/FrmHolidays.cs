/*
 * Edits one line of text for each month-day, kept as "MM-dd|text" lines in Holiday.txt in the
 * program's startup folder. On load, the file is read into the Holidays dictionary and the grid
 * gets one row per day of a leap year, 366 rows in all. Pressing the close button rewrites the
 * file with only the rows that have both a date and text, and then closes the form.
 * GetHolidayString fills the dictionary with today's entry, or an empty one.
 */
using BELVANIA.Forms;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
namespace BELVANIA
{
	public class FrmHolidays : Form
	{
		private System.Windows.Forms.DataGridView dgv_list;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDate;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnInfo;


		/// <summary>
		/// Keys are "MM-dd" strings, and both GetHolidayString and the load handler fill this
		/// dictionary.
		/// </summary>
		readonly Dictionary<string, string> Holidays = new Dictionary<string, string>();
		public FrmHolidays()
		{
			InitializeComponent();
		}
        #region 控件
        private void btnClose_Click(object sender, System.EventArgs e)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < dgv_list.Rows.Count; i++)
			{
				// Formatting with "{0}" turns a null cell into "", so untouched rows count as
				// empty.
				var date = string.Format("{0}", dgv_list.Rows[i].Cells[0].Value);
				var info = string.Format("{0}", dgv_list.Rows[i].Cells[1].Value);
				if (date.Length > 0 && info.Length > 0)
				{
					sb.AppendFormat("{0}|{1}", date, info)
					  .AppendLine();
				}
			}
			// The whole file is replaced, so a day whose text was cleared is dropped from it.
			System.IO.File.WriteAllText(Application.StartupPath + "\\Holiday.txt", sb.ToString(), Encoding.UTF8);
			Close();
		}
		private void FrmHolidays_Load(object sender, System.EventArgs e)
		{
			// Runs first, and the file loop below then overwrites its entries, with a later
			// duplicate date winning.
			GetHolidayString();
			if (System.IO.File.Exists(Application.StartupPath + "\\Holiday.txt"))
			{
				foreach (var item in System.IO.File.ReadAllLines(Application.StartupPath + "\\Holiday.txt", Encoding.UTF8))
				{
					// An empty part is removed, so "03-08|" yields one part and is skipped, and
					// only the first two parts are used.
					var ds = item.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
					if (ds.Length > 1) Holidays[ds[0]] = ds[1];
				}
			}
			for (int i = 1; i < 13; i++)
			{
				// The day count follows a leap year, so the 02-29 row always appears.
				for (int j = 1; j <= System.DateTime.DaysInMonth(2000, i); j++)
				{
					// For example, i = 3 and j = 8 give "03-08", matching the file's key format.
					var Date = i.ToString().PadLeft(2, '0') + "-" + j.ToString().PadLeft(2, '0');
					if (Holidays.ContainsKey(Date))
					{
						dgv_list.Rows.Add(new object[] {  Date, Holidays[Date] });
					}
					else
					{
						dgv_list.Rows.Add(new object[] { Date, string.Empty });
					}
				}
			}
		}
		#endregion
		#region 方法
		bool GetHolidayString()
		{
			// The file is re-read only when the dictionary is empty or lacks today's key, for
			// instance after the date has changed.
			if (Holidays.Count == 0 || !Holidays.ContainsKey(System.DateTime.Now.ToString("MM-dd")))
			{
				Holidays.Clear();
				if (System.IO.File.Exists(Application.StartupPath + "\\Holiday.txt"))
				{
					var vs = System.IO.File.ReadAllLines(Application.StartupPath + "\\Holiday.txt", Encoding.UTF8);
					foreach (var item in vs)
					{
						var ds = item.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
						if (ds.Length > 1 && ds[0] == System.DateTime.Now.Date.ToString("MM-dd"))
						{
							Holidays.Add(ds[0], ds[1]);
							// Only the first line for today is taken.
							break;
						}
					}
				}
				if (!Holidays.ContainsKey(System.DateTime.Now.ToString("MM-dd")))
				{
					// An empty placeholder means later calls on the same day skip the file read.
					Holidays.Add(System.DateTime.Now.ToString("MM-dd"), string.Empty);
				}
			}
			// Both branches leave today's key present, so this returns true.
			return Holidays.ContainsKey(System.DateTime.Now.ToString("MM-dd"));
		}
		#endregion
		#region 不需要改的
		private System.ComponentModel.IContainer components = null;

		#region Windows 窗体设计器生成的代码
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

		/// <summary>
		/// 设计器支持所需的方法 - 不要修改
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.dgv_list = new System.Windows.Forms.DataGridView();
			this.btnClose = new System.Windows.Forms.Button();
			this.ColumnDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dgv_list)).BeginInit();
			this.SuspendLayout();
			// 
			// dgv_list
			// 
			this.dgv_list.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.dgv_list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgv_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnDate,
            this.ColumnInfo});
			this.dgv_list.Location = new System.Drawing.Point(12, 74);
			this.dgv_list.Name = "dgv_list";
			this.dgv_list.Size = new System.Drawing.Size(834, 430);
			this.dgv_list.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClose.Location = new System.Drawing.Point(736, 12);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(110, 56);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "关闭";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// ColumnDate
			// 
			this.ColumnDate.HeaderText = "月-日";
			this.ColumnDate.Name = "ColumnDate";
			this.ColumnDate.ReadOnly = true;
			// 
			// ColumnInfo
			// 
			this.ColumnInfo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ColumnInfo.HeaderText = "节日信息";
			this.ColumnInfo.Name = "ColumnInfo";
			// 
			// FrmHolidays
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(858, 516);
			this.ControlBox = false;
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.dgv_list);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FrmHolidays";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FrmHolidays";
			this.Load += new System.EventHandler(this.FrmHolidays_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgv_list)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
