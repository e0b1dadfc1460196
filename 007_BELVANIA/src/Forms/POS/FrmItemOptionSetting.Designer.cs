namespace BELVANIA.Forms.POS
{
    partial class FrmItemOptionSetting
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtRows = new System.Windows.Forms.TextBox();
            this.txtColumns = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxInstruction = new System.Windows.Forms.GroupBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBoxNumber = new System.Windows.Forms.GroupBox();
            this.Hour15 = new System.Windows.Forms.Label();
            this.Hour14 = new System.Windows.Forms.Label();
            this.Hour13 = new System.Windows.Forms.Label();
            this.Hour12 = new System.Windows.Forms.Label();
            this.Hour11 = new System.Windows.Forms.Label();
            this.Hour10 = new System.Windows.Forms.Label();
            this.Hour9 = new System.Windows.Forms.Label();
            this.Hour8 = new System.Windows.Forms.Label();
            this.Hour7 = new System.Windows.Forms.Label();
            this.Hour6 = new System.Windows.Forms.Label();
            this.Hour5 = new System.Windows.Forms.Label();
            this.Hour4 = new System.Windows.Forms.Label();
            this.Hour3 = new System.Windows.Forms.Label();
            this.Hour2 = new System.Windows.Forms.Label();
            this.txtFontSize = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBoxNumber.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(19, 98);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(114, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Rows:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRows
            // 
            this.txtRows.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRows.Location = new System.Drawing.Point(139, 94);
            this.txtRows.Name = "txtRows";
            this.txtRows.Size = new System.Drawing.Size(55, 31);
            this.txtRows.TabIndex = 1;
            this.txtRows.TextChanged += new System.EventHandler(this.txtRows_TextChanged);
            // 
            // txtColumns
            // 
            this.txtColumns.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtColumns.Location = new System.Drawing.Point(139, 153);
            this.txtColumns.Name = "txtColumns";
            this.txtColumns.Size = new System.Drawing.Size(55, 31);
            this.txtColumns.TabIndex = 3;
            this.txtColumns.TextChanged += new System.EventHandler(this.txtColumns_TextChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(19, 156);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(114, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "Columns:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBoxInstruction
            // 
            this.groupBoxInstruction.Location = new System.Drawing.Point(31, 218);
            this.groupBoxInstruction.Name = "groupBoxInstruction";
            this.groupBoxInstruction.Size = new System.Drawing.Size(681, 160);
            this.groupBoxInstruction.TabIndex = 4;
            this.groupBoxInstruction.TabStop = false;
            this.groupBoxInstruction.Text = "Instruction Default Value";
            this.groupBoxInstruction.Enter += new System.EventHandler(this.groupBoxInstruction_Enter);
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(379, 385);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(139, 66);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(200, 384);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(139, 66);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBoxNumber
            // 
            this.groupBoxNumber.Controls.Add(this.Hour15);
            this.groupBoxNumber.Controls.Add(this.Hour14);
            this.groupBoxNumber.Controls.Add(this.Hour13);
            this.groupBoxNumber.Controls.Add(this.Hour12);
            this.groupBoxNumber.Controls.Add(this.Hour11);
            this.groupBoxNumber.Controls.Add(this.Hour10);
            this.groupBoxNumber.Controls.Add(this.Hour9);
            this.groupBoxNumber.Controls.Add(this.Hour8);
            this.groupBoxNumber.Controls.Add(this.Hour7);
            this.groupBoxNumber.Controls.Add(this.Hour6);
            this.groupBoxNumber.Controls.Add(this.Hour5);
            this.groupBoxNumber.Controls.Add(this.Hour4);
            this.groupBoxNumber.Controls.Add(this.Hour3);
            this.groupBoxNumber.Controls.Add(this.Hour2);
            this.groupBoxNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBoxNumber.Location = new System.Drawing.Point(214, 31);
            this.groupBoxNumber.Name = "groupBoxNumber";
            this.groupBoxNumber.Size = new System.Drawing.Size(498, 143);
            this.groupBoxNumber.TabIndex = 151;
            this.groupBoxNumber.TabStop = false;
            // 
            // Hour15
            // 
            this.Hour15.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour15.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.Hour15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Hour15.Location = new System.Drawing.Point(426, 83);
            this.Hour15.Name = "Hour15";
            this.Hour15.Size = new System.Drawing.Size(60, 50);
            this.Hour15.TabIndex = 152;
            this.Hour15.Text = "15";
            this.Hour15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour14
            // 
            this.Hour14.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour14.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.Hour14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Hour14.Location = new System.Drawing.Point(356, 83);
            this.Hour14.Name = "Hour14";
            this.Hour14.Size = new System.Drawing.Size(60, 50);
            this.Hour14.TabIndex = 151;
            this.Hour14.Text = "14";
            this.Hour14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour13
            // 
            this.Hour13.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour13.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.Hour13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Hour13.Location = new System.Drawing.Point(288, 83);
            this.Hour13.Name = "Hour13";
            this.Hour13.Size = new System.Drawing.Size(60, 50);
            this.Hour13.TabIndex = 150;
            this.Hour13.Text = "13";
            this.Hour13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour12
            // 
            this.Hour12.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour12.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.Hour12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Hour12.Location = new System.Drawing.Point(219, 83);
            this.Hour12.Name = "Hour12";
            this.Hour12.Size = new System.Drawing.Size(60, 50);
            this.Hour12.TabIndex = 149;
            this.Hour12.Text = "12";
            this.Hour12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour11
            // 
            this.Hour11.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour11.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.Hour11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Hour11.Location = new System.Drawing.Point(151, 83);
            this.Hour11.Name = "Hour11";
            this.Hour11.Size = new System.Drawing.Size(60, 50);
            this.Hour11.TabIndex = 148;
            this.Hour11.Text = "11";
            this.Hour11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour10
            // 
            this.Hour10.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour10.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.Hour10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Hour10.Location = new System.Drawing.Point(81, 83);
            this.Hour10.Name = "Hour10";
            this.Hour10.Size = new System.Drawing.Size(60, 50);
            this.Hour10.TabIndex = 147;
            this.Hour10.Text = "10";
            this.Hour10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour9
            // 
            this.Hour9.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.Hour9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Hour9.Location = new System.Drawing.Point(12, 83);
            this.Hour9.Name = "Hour9";
            this.Hour9.Size = new System.Drawing.Size(60, 50);
            this.Hour9.TabIndex = 146;
            this.Hour9.Text = "9";
            this.Hour9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour8
            // 
            this.Hour8.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.Hour8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Hour8.Location = new System.Drawing.Point(426, 17);
            this.Hour8.Name = "Hour8";
            this.Hour8.Size = new System.Drawing.Size(60, 50);
            this.Hour8.TabIndex = 145;
            this.Hour8.Text = "8";
            this.Hour8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour7
            // 
            this.Hour7.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.Hour7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Hour7.Location = new System.Drawing.Point(357, 17);
            this.Hour7.Name = "Hour7";
            this.Hour7.Size = new System.Drawing.Size(60, 50);
            this.Hour7.TabIndex = 144;
            this.Hour7.Text = "7";
            this.Hour7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour6
            // 
            this.Hour6.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.Hour6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Hour6.Location = new System.Drawing.Point(288, 17);
            this.Hour6.Name = "Hour6";
            this.Hour6.Size = new System.Drawing.Size(60, 50);
            this.Hour6.TabIndex = 143;
            this.Hour6.Text = "6";
            this.Hour6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour5
            // 
            this.Hour5.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.Hour5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Hour5.Location = new System.Drawing.Point(219, 17);
            this.Hour5.Name = "Hour5";
            this.Hour5.Size = new System.Drawing.Size(60, 50);
            this.Hour5.TabIndex = 142;
            this.Hour5.Text = "5";
            this.Hour5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour4
            // 
            this.Hour4.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.Hour4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Hour4.Location = new System.Drawing.Point(150, 17);
            this.Hour4.Name = "Hour4";
            this.Hour4.Size = new System.Drawing.Size(60, 50);
            this.Hour4.TabIndex = 141;
            this.Hour4.Text = "4";
            this.Hour4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour3
            // 
            this.Hour3.BackColor = System.Drawing.Color.White;
            this.Hour3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.Hour3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Hour3.Location = new System.Drawing.Point(81, 17);
            this.Hour3.Name = "Hour3";
            this.Hour3.Size = new System.Drawing.Size(60, 50);
            this.Hour3.TabIndex = 140;
            this.Hour3.Text = "3";
            this.Hour3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour2
            // 
            this.Hour2.BackColor = System.Drawing.Color.White;
            this.Hour2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.Hour2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Hour2.Location = new System.Drawing.Point(12, 17);
            this.Hour2.Name = "Hour2";
            this.Hour2.Size = new System.Drawing.Size(60, 50);
            this.Hour2.TabIndex = 139;
            this.Hour2.Text = "2";
            this.Hour2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtFontSize
            // 
            this.txtFontSize.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtFontSize.Location = new System.Drawing.Point(139, 37);
            this.txtFontSize.Name = "txtFontSize";
            this.txtFontSize.Size = new System.Drawing.Size(55, 31);
            this.txtFontSize.TabIndex = 153;
            this.txtFontSize.TextChanged += new System.EventHandler(this.txtFontSize_TextChanged);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(15, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(118, 23);
            this.label3.TabIndex = 152;
            this.label3.Text = "FontSize:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmItemOptionSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(737, 495);
            this.Controls.Add(this.txtFontSize);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBoxNumber);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBoxInstruction);
            this.Controls.Add(this.txtColumns);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtRows);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmItemOptionSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmItemOptionSetting";
            this.Load += new System.EventHandler(this.FrmItemOptionSetting_Load);
            this.groupBoxNumber.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtRows;
        private System.Windows.Forms.TextBox txtColumns;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBoxInstruction;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBoxNumber;
        private System.Windows.Forms.Label Hour15;
        private System.Windows.Forms.Label Hour14;
        private System.Windows.Forms.Label Hour13;
        private System.Windows.Forms.Label Hour12;
        private System.Windows.Forms.Label Hour11;
        private System.Windows.Forms.Label Hour10;
        private System.Windows.Forms.Label Hour9;
        private System.Windows.Forms.Label Hour8;
        private System.Windows.Forms.Label Hour7;
        private System.Windows.Forms.Label Hour6;
        private System.Windows.Forms.Label Hour5;
        private System.Windows.Forms.Label Hour4;
        private System.Windows.Forms.Label Hour3;
        private System.Windows.Forms.Label Hour2;
        private System.Windows.Forms.TextBox txtFontSize;
        private System.Windows.Forms.Label label3;
    }
}
