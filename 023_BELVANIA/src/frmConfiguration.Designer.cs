namespace BELVANIA
{
    partial class frmConfiguration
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TxtConfigItem = new System.Windows.Forms.TextBox();
            this.txtConfigValue = new System.Windows.Forms.TextBox();
            this.txtDescriptionChinese = new System.Windows.Forms.TextBox();
            this.txtDescriptionEnglish = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkSynchronization = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(345, 411);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 41);
            this.buttonCancel.TabIndex = 44;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(222, 411);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(76, 41);
            this.buttonOK.TabIndex = 43;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 45;
            this.label1.Text = "ConfigItem:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 46;
            this.label2.Text = "ConfigValue:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TxtConfigItem
            // 
            this.TxtConfigItem.Location = new System.Drawing.Point(17, 32);
            this.TxtConfigItem.Name = "TxtConfigItem";
            this.TxtConfigItem.Size = new System.Drawing.Size(628, 21);
            this.TxtConfigItem.TabIndex = 47;
            // 
            // txtConfigValue
            // 
            this.txtConfigValue.Location = new System.Drawing.Point(17, 72);
            this.txtConfigValue.Multiline = true;
            this.txtConfigValue.Name = "txtConfigValue";
            this.txtConfigValue.Size = new System.Drawing.Size(628, 85);
            this.txtConfigValue.TabIndex = 49;
            // 
            // txtDescriptionChinese
            // 
            this.txtDescriptionChinese.Location = new System.Drawing.Point(17, 208);
            this.txtDescriptionChinese.Multiline = true;
            this.txtDescriptionChinese.Name = "txtDescriptionChinese";
            this.txtDescriptionChinese.Size = new System.Drawing.Size(303, 182);
            this.txtDescriptionChinese.TabIndex = 50;
            // 
            // txtDescriptionEnglish
            // 
            this.txtDescriptionEnglish.Location = new System.Drawing.Point(326, 208);
            this.txtDescriptionEnglish.Multiline = true;
            this.txtDescriptionEnglish.Name = "txtDescriptionEnglish";
            this.txtDescriptionEnglish.Size = new System.Drawing.Size(319, 182);
            this.txtDescriptionEnglish.TabIndex = 51;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 192);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 52;
            this.label3.Text = "Description:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkSynchronization
            // 
            this.chkSynchronization.AutoSize = true;
            this.chkSynchronization.Location = new System.Drawing.Point(17, 165);
            this.chkSynchronization.Name = "chkSynchronization";
            this.chkSynchronization.Size = new System.Drawing.Size(132, 16);
            this.chkSynchronization.TabIndex = 54;
            this.chkSynchronization.Text = "Is synchronization";
            this.chkSynchronization.UseVisualStyleBackColor = true;
            // 
            // frmConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(669, 470);
            this.Controls.Add(this.chkSynchronization);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtDescriptionEnglish);
            this.Controls.Add(this.txtDescriptionChinese);
            this.Controls.Add(this.txtConfigValue);
            this.Controls.Add(this.TxtConfigItem);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuration";
            this.Load += new System.EventHandler(this.frmConfiguration_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TxtConfigItem;
        private System.Windows.Forms.TextBox txtConfigValue;
        private System.Windows.Forms.TextBox txtDescriptionChinese;
        private System.Windows.Forms.TextBox txtDescriptionEnglish;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkSynchronization;
    }
}
