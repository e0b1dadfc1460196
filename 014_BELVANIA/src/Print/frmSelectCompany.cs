/*
 * Shows one button for each string in coms, labelled with the text before the first ':' or '：',
 * stacked in a scrolling panel. Clicking a button marks it green as the current choice, and the OK
 * button sets DialogResult. The caller then reads GetIndex to get the chosen position in coms.
 */
using System.Windows.Forms;

namespace Print
{
	public class frmSelectCompany : Form
	{
		private System.Windows.Forms.Panel pnl;
		private System.Windows.Forms.Button btnok;

		private Button BtnCur = null;
		public frmSelectCompany(string[] coms)
		{
			InitializeComponent();
			pnl.AutoScroll = true;
			// Buttons are 60 high with a 30 gap, so their tops are 30, 120, 210 and so on, and
			// each is the panel width minus 60 wide.
			int top = 30;int left = 30;int height = 60;int gap = top;
			int index = 0;
			foreach (string line in coms)
			{
				Button btn = new Button();
				// "A:B" gives "A", while an empty entry or one made only of separators gives no
				// parts and [0] throws.
				btn.Text=line.Split(new char[] { ':', '：' }, System.StringSplitOptions.RemoveEmptyEntries)[0];
				btn.Top = top;
				btn.Left = left;
				btn.Width =pnl.Width-left-left;
				btn.Height = height;
				top = top+height+gap;
				btn.Click += Btn_Click;
				pnl.Controls.Add(btn);
				// Post-increment makes the first button's Tag 0, which matches its position in
				// coms.
				btn.Tag = index++;
			}
		}
	    #region 控件
		#endregion
		#region 属性
		public int GetIndex { get { 
		// With nothing clicked this returns 0, the same value as choosing the first entry.
		if(BtnCur != null) return System.Convert.ToInt32(BtnCur.Tag);
				else return 0;
			} }
        #endregion
        #region 事件
        private void Btn_Click(object sender, System.EventArgs e)
		{
			// Clearing the previous highlight keeps only one button green.
			if (BtnCur != null) {
				BtnCur.BackColor = System.Drawing.Color.Empty;
			}
            BtnCur=sender as Button;
			BtnCur.BackColor=System.Drawing.Color.Green;
		}
        private void btnok_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult closes a dialog opened with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }
        #endregion
        #region 方法
        #endregion
        #region 不需要改的
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
			this.pnl = new System.Windows.Forms.Panel();
			this.btnok = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pnl
			// 
			this.pnl.Location = new System.Drawing.Point(31, 24);
			this.pnl.Name = "pnl";
			this.pnl.Size = new System.Drawing.Size(280, 210);
			this.pnl.TabIndex = 0;
			// 
			// btnok
			// 
			this.btnok.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnok.Location = new System.Drawing.Point(55, 240);
			this.btnok.Name = "btnok";
			this.btnok.Size = new System.Drawing.Size(240, 60);
			this.btnok.TabIndex = 1;
			this.btnok.Text = "确  定";
			this.btnok.UseVisualStyleBackColor = true;
			this.btnok.Click += new System.EventHandler(this.btnok_Click);
			// 
			// frmSelectCompany
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(336, 342);
			this.ControlBox = false;
			this.Controls.Add(this.btnok);
			this.Controls.Add(this.pnl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectCompany";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "选择出库单出库公司";
			this.TopMost = true;
			this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
