namespace BELVANIA.Forms.Controls
{
    partial class QuickOrder2
    {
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickOrder2));
            this.groupBoxNumber = new System.Windows.Forms.GroupBox();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUP = new System.Windows.Forms.Button();
            this.pnlKeyBoard = new System.Windows.Forms.Panel();
            this.pnlProduct = new System.Windows.Forms.Panel();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.tSortName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.groupBoxNumber.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxNumber
            // 
            this.groupBoxNumber.Controls.Add(this.btnDown);
            this.groupBoxNumber.Controls.Add(this.btnUP);
            this.groupBoxNumber.Controls.Add(this.pnlKeyBoard);
            this.groupBoxNumber.Controls.Add(this.pnlProduct);
            this.groupBoxNumber.Controls.Add(this.btnClear);
            this.groupBoxNumber.Controls.Add(this.btnDel);
            this.groupBoxNumber.Controls.Add(this.tSortName);
            this.groupBoxNumber.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBoxNumber, "groupBoxNumber");
            this.groupBoxNumber.Name = "groupBoxNumber";
            this.groupBoxNumber.TabStop = false;
            this.groupBoxNumber.Enter += new System.EventHandler(this.groupBoxNumber_Enter);
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUP
            // 
            resources.ApplyResources(this.btnUP, "btnUP");
            this.btnUP.Name = "btnUP";
            this.btnUP.UseVisualStyleBackColor = true;
            this.btnUP.Click += new System.EventHandler(this.btnUP_Click);
            // 
            // pnlKeyBoard
            // 
            resources.ApplyResources(this.pnlKeyBoard, "pnlKeyBoard");
            this.pnlKeyBoard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlKeyBoard.Name = "pnlKeyBoard";
            this.pnlKeyBoard.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            this.pnlKeyBoard.DoubleClick += new System.EventHandler(this.pnlKeyBoard_DoubleClick);
            // 
            // pnlProduct
            // 
            resources.ApplyResources(this.pnlProduct, "pnlProduct");
            this.pnlProduct.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlProduct.Name = "pnlProduct";
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnDel
            // 
            resources.ApplyResources(this.btnDel, "btnDel");
            this.btnDel.Name = "btnDel";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // tSortName
            // 
            resources.ApplyResources(this.tSortName, "tSortName");
            this.tSortName.Name = "tSortName";
            this.tSortName.TextChanged += new System.EventHandler(this.tSortName_TextChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblMsg
            // 
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.Name = "lblMsg";
            // 
            // QuickOrder2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.groupBoxNumber);
            this.Name = "QuickOrder2";
            this.Load += new System.EventHandler(this.QuickOrder_Load);
            this.groupBoxNumber.ResumeLayout(false);
            this.groupBoxNumber.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxNumber;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.TextBox tSortName;
        private System.Windows.Forms.Panel pnlProduct;
        private System.Windows.Forms.Panel pnlKeyBoard;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUP;
    }
}
