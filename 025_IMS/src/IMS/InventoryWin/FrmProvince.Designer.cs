namespace IMS.InventoryWin
{
    partial class FrmProvince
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProvince));
            this.panelEdit = new System.Windows.Forms.Panel();
            this.textBoxEnglishProvince = new System.Windows.Forms.TextBox();
            this.comboBoxCodeNation = new System.Windows.Forms.ComboBox();
            this.labelNation = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.textBoxChineseProvince = new System.Windows.Forms.TextBox();
            this.labelChineseProvince = new System.Windows.Forms.Label();
            this.labelEnglishProvince = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEdit
            // 
            this.panelEdit.Controls.Add(this.textBoxEnglishProvince);
            this.panelEdit.Controls.Add(this.comboBoxCodeNation);
            this.panelEdit.Controls.Add(this.labelNation);
            this.panelEdit.Controls.Add(this.buttonSave);
            this.panelEdit.Controls.Add(this.textBoxChineseProvince);
            this.panelEdit.Controls.Add(this.labelChineseProvince);
            this.panelEdit.Controls.Add(this.labelEnglishProvince);
            this.panelEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.panelEdit.Location = new System.Drawing.Point(12, 12);
            this.panelEdit.Name = "panelEdit";
            this.panelEdit.Size = new System.Drawing.Size(609, 246);
            this.panelEdit.TabIndex = 1;
            // 
            // textBoxEnglishProvince
            // 
            this.textBoxEnglishProvince.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxEnglishProvince.Location = new System.Drawing.Point(224, 89);
            this.textBoxEnglishProvince.MaxLength = 40;
            this.textBoxEnglishProvince.Name = "textBoxEnglishProvince";
            this.textBoxEnglishProvince.Size = new System.Drawing.Size(280, 21);
            this.textBoxEnglishProvince.TabIndex = 7;
            this.textBoxEnglishProvince.Enter += new System.EventHandler(this.textBoxEnglishNation_Enter);
            // 
            // comboBoxCodeNation
            // 
            this.comboBoxCodeNation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCodeNation.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxCodeNation.Location = new System.Drawing.Point(224, 39);
            this.comboBoxCodeNation.Name = "comboBoxCodeNation";
            this.comboBoxCodeNation.Size = new System.Drawing.Size(280, 24);
            this.comboBoxCodeNation.TabIndex = 6;
            this.comboBoxCodeNation.Enter += new System.EventHandler(this.comboBoxCodeContinent_Enter);
            // 
            // labelNation
            // 
            this.labelNation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelNation.Location = new System.Drawing.Point(35, 46);
            this.labelNation.Name = "labelNation";
            this.labelNation.Size = new System.Drawing.Size(182, 15);
            this.labelNation.TabIndex = 0;
            this.labelNation.Text = "國家名";
            this.labelNation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonSave
            // 
            this.buttonSave.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSave.Location = new System.Drawing.Point(270, 191);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(85, 35);
            this.buttonSave.TabIndex = 12;
            this.buttonSave.Text = "&Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // textBoxChineseProvince
            // 
            this.textBoxChineseProvince.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxChineseProvince.Location = new System.Drawing.Point(224, 134);
            this.textBoxChineseProvince.MaxLength = 20;
            this.textBoxChineseProvince.Name = "textBoxChineseProvince";
            this.textBoxChineseProvince.Size = new System.Drawing.Size(280, 22);
            this.textBoxChineseProvince.TabIndex = 8;
            this.textBoxChineseProvince.Enter += new System.EventHandler(this.textBoxChineseNation_Enter);
            // 
            // labelChineseProvince
            // 
            this.labelChineseProvince.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelChineseProvince.Location = new System.Drawing.Point(28, 141);
            this.labelChineseProvince.Name = "labelChineseProvince";
            this.labelChineseProvince.Size = new System.Drawing.Size(189, 16);
            this.labelChineseProvince.TabIndex = 2;
            this.labelChineseProvince.Text = "行政區名(中文)";
            this.labelChineseProvince.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelEnglishProvince
            // 
            this.labelEnglishProvince.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelEnglishProvince.Location = new System.Drawing.Point(28, 97);
            this.labelEnglishProvince.Name = "labelEnglishProvince";
            this.labelEnglishProvince.Size = new System.Drawing.Size(189, 15);
            this.labelEnglishProvince.TabIndex = 1;
            this.labelEnglishProvince.Text = "行政區名(英文)";
            this.labelEnglishProvince.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // FrmProvince
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(7, 17);
            this.ClientSize = new System.Drawing.Size(632, 270);
            this.Controls.Add(this.panelEdit);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmProvince";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "行政區";
            this.Load += new System.EventHandler(this.EntryCodeContinent_Load);
            this.panelEdit.ResumeLayout(false);
            this.panelEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelEdit;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label labelNation;
        private System.Windows.Forms.Label labelChineseProvince;
        private System.Windows.Forms.Label labelEnglishProvince;
        private System.Windows.Forms.TextBox textBoxEnglishProvince;
        private System.Windows.Forms.ComboBox comboBoxCodeNation;
        private System.Windows.Forms.TextBox textBoxChineseProvince;
    }
}
