namespace BELVANIA.Other
{
    partial class FrmRecipes
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblDrinkRecipes = new System.Windows.Forms.Label();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.fitter = new System.Windows.Forms.GroupBox();
            this.pnlFiter = new System.Windows.Forms.Panel();
            this.lblFitler = new System.Windows.Forms.Label();
            this.btnFittler = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.LblReceipeName = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblShowRecipes = new System.Windows.Forms.Label();
            this.lblReceipes = new System.Windows.Forms.Label();
            this.lblIngredients = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.fitter.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDrinkRecipes
            // 
            this.lblDrinkRecipes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDrinkRecipes.BackColor = System.Drawing.Color.SkyBlue;
            this.lblDrinkRecipes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDrinkRecipes.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDrinkRecipes.Location = new System.Drawing.Point(12, 18);
            this.lblDrinkRecipes.Name = "lblDrinkRecipes";
            this.lblDrinkRecipes.Size = new System.Drawing.Size(948, 37);
            this.lblDrinkRecipes.TabIndex = 0;
            this.lblDrinkRecipes.Text = "DRINK RECIPES";
            this.lblDrinkRecipes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeColumns = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgv.BackgroundColor = System.Drawing.Color.White;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.ColumnHeadersVisible = false;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName});
            this.dgv.Location = new System.Drawing.Point(12, 69);
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgv.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv.RowTemplate.Height = 23;
            this.dgv.Size = new System.Drawing.Size(240, 288);
            this.dgv.TabIndex = 1;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnName.HeaderText = "Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // btnUp
            // 
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUp.Enabled = false;
            this.btnUp.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUp.Location = new System.Drawing.Point(15, 363);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(110, 50);
            this.btnUp.TabIndex = 2;
            this.btnUp.Text = "∧";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDown.Enabled = false;
            this.btnDown.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDown.Location = new System.Drawing.Point(139, 363);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(110, 50);
            this.btnDown.TabIndex = 3;
            this.btnDown.Text = "∨";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // fitter
            // 
            this.fitter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.fitter.Controls.Add(this.pnlFiter);
            this.fitter.Controls.Add(this.lblFitler);
            this.fitter.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.fitter.Location = new System.Drawing.Point(258, 57);
            this.fitter.Name = "fitter";
            this.fitter.Size = new System.Drawing.Size(173, 300);
            this.fitter.TabIndex = 4;
            this.fitter.TabStop = false;
            // 
            // pnlFiter
            // 
            this.pnlFiter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFiter.Location = new System.Drawing.Point(7, 70);
            this.pnlFiter.Name = "pnlFiter";
            this.pnlFiter.Size = new System.Drawing.Size(160, 226);
            this.pnlFiter.TabIndex = 1;
            // 
            // lblFitler
            // 
            this.lblFitler.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblFitler.ForeColor = System.Drawing.Color.White;
            this.lblFitler.Location = new System.Drawing.Point(7, 19);
            this.lblFitler.Name = "lblFitler";
            this.lblFitler.Size = new System.Drawing.Size(160, 40);
            this.lblFitler.TabIndex = 0;
            this.lblFitler.Text = "First Letter";
            this.lblFitler.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFitler.Click += new System.EventHandler(this.lblFitler_Click);
            // 
            // btnFittler
            // 
            this.btnFittler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFittler.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFittler.Location = new System.Drawing.Point(291, 363);
            this.btnFittler.Name = "btnFittler";
            this.btnFittler.Size = new System.Drawing.Size(110, 50);
            this.btnFittler.TabIndex = 7;
            this.btnFittler.Text = "▽";
            this.btnFittler.UseVisualStyleBackColor = true;
            this.btnFittler.Click += new System.EventHandler(this.btnFittler_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrint.Enabled = false;
            this.btnPrint.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrint.Location = new System.Drawing.Point(442, 363);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(110, 50);
            this.btnPrint.TabIndex = 8;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Location = new System.Drawing.Point(850, 363);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(110, 50);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // LblReceipeName
            // 
            this.LblReceipeName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblReceipeName.BackColor = System.Drawing.Color.Brown;
            this.LblReceipeName.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LblReceipeName.ForeColor = System.Drawing.Color.White;
            this.LblReceipeName.Location = new System.Drawing.Point(0, -1);
            this.LblReceipeName.Name = "LblReceipeName";
            this.LblReceipeName.Size = new System.Drawing.Size(521, 40);
            this.LblReceipeName.TabIndex = 1;
            this.LblReceipeName.Text = "Recipe Name";
            this.LblReceipeName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblShowRecipes);
            this.panel1.Controls.Add(this.LblReceipeName);
            this.panel1.Controls.Add(this.lblReceipes);
            this.panel1.Controls.Add(this.lblIngredients);
            this.panel1.Location = new System.Drawing.Point(439, 69);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(521, 288);
            this.panel1.TabIndex = 2;
            // 
            // lblShowRecipes
            // 
            this.lblShowRecipes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblShowRecipes.BackColor = System.Drawing.Color.White;
            this.lblShowRecipes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblShowRecipes.ForeColor = System.Drawing.Color.Black;
            this.lblShowRecipes.Location = new System.Drawing.Point(-1, 82);
            this.lblShowRecipes.Name = "lblShowRecipes";
            this.lblShowRecipes.Size = new System.Drawing.Size(521, 205);
            this.lblShowRecipes.TabIndex = 2;
            // 
            // lblReceipes
            // 
            this.lblReceipes.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblReceipes.BackColor = System.Drawing.Color.White;
            this.lblReceipes.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblReceipes.ForeColor = System.Drawing.Color.Black;
            this.lblReceipes.Location = new System.Drawing.Point(276, 43);
            this.lblReceipes.Name = "lblReceipes";
            this.lblReceipes.Size = new System.Drawing.Size(216, 39);
            this.lblReceipes.TabIndex = 1;
            this.lblReceipes.Text = "Recipes";
            this.lblReceipes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblReceipes.Click += new System.EventHandler(this.lblReceipes_Click);
            // 
            // lblIngredients
            // 
            this.lblIngredients.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblIngredients.BackColor = System.Drawing.Color.Brown;
            this.lblIngredients.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIngredients.ForeColor = System.Drawing.Color.White;
            this.lblIngredients.Location = new System.Drawing.Point(33, 43);
            this.lblIngredients.Name = "lblIngredients";
            this.lblIngredients.Size = new System.Drawing.Size(227, 39);
            this.lblIngredients.TabIndex = 0;
            this.lblIngredients.Text = "Ingredients";
            this.lblIngredients.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblIngredients.Click += new System.EventHandler(this.lblIngredients_Click);
            // 
            // FrmRecipes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(972, 425);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnFittler);
            this.Controls.Add(this.fitter);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.lblDrinkRecipes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmReceipts";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmReceipts";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmReceipts_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.fitter.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblDrinkRecipes;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.GroupBox fitter;
        private System.Windows.Forms.Button btnFittler;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblFitler;
        private System.Windows.Forms.Label LblReceipeName;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblIngredients;
        private System.Windows.Forms.Label lblReceipes;
        private System.Windows.Forms.Label lblShowRecipes;
        private System.Windows.Forms.Panel pnlFiter;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
    }
}
