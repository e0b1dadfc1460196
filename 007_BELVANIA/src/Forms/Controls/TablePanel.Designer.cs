namespace BELVANIA.Forms.Controls
{
    partial class TablePanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnTable1 = new System.Windows.Forms.Button();
            this.btnTable2 = new System.Windows.Forms.Button();
            this.btnTable3 = new System.Windows.Forms.Button();
            this.btnTable4 = new System.Windows.Forms.Button();
            this.btnTable5 = new System.Windows.Forms.Button();
            this.btnTable6 = new System.Windows.Forms.Button();
            this.btnTable7 = new System.Windows.Forms.Button();
            this.btnTable8 = new System.Windows.Forms.Button();
            this.btnTable9 = new System.Windows.Forms.Button();
            this.btnTable0 = new System.Windows.Forms.Button();
            this.btnPageDown = new System.Windows.Forms.Button();
            this.btnPageUp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnTable1
            // 
            this.btnTable1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnTable1.FlatAppearance.BorderColor = System.Drawing.Color.LightSeaGreen;
            this.btnTable1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTable1.Font = new System.Drawing.Font("SimSun", 9.75F);
            this.btnTable1.Location = new System.Drawing.Point(11, 117);
            this.btnTable1.Name = "btnTable1";
            this.btnTable1.Size = new System.Drawing.Size(82, 47);
            this.btnTable1.TabIndex = 0;
            this.btnTable1.UseVisualStyleBackColor = false;
            this.btnTable1.Click += new System.EventHandler(this.tableButton_Click);
            // 
            // btnTable2
            // 
            this.btnTable2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnTable2.FlatAppearance.BorderColor = System.Drawing.Color.LightSeaGreen;
            this.btnTable2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTable2.Font = new System.Drawing.Font("SimSun", 9.75F);
            this.btnTable2.Location = new System.Drawing.Point(11, 173);
            this.btnTable2.Name = "btnTable2";
            this.btnTable2.Size = new System.Drawing.Size(82, 47);
            this.btnTable2.TabIndex = 0;
            this.btnTable2.UseVisualStyleBackColor = false;
            this.btnTable2.Click += new System.EventHandler(this.tableButton_Click);
            // 
            // btnTable3
            // 
            this.btnTable3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnTable3.FlatAppearance.BorderColor = System.Drawing.Color.LightSeaGreen;
            this.btnTable3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTable3.Font = new System.Drawing.Font("SimSun", 9.75F);
            this.btnTable3.Location = new System.Drawing.Point(11, 229);
            this.btnTable3.Name = "btnTable3";
            this.btnTable3.Size = new System.Drawing.Size(82, 47);
            this.btnTable3.TabIndex = 0;
            this.btnTable3.UseVisualStyleBackColor = false;
            this.btnTable3.Click += new System.EventHandler(this.tableButton_Click);
            // 
            // btnTable4
            // 
            this.btnTable4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnTable4.FlatAppearance.BorderColor = System.Drawing.Color.LightSeaGreen;
            this.btnTable4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTable4.Font = new System.Drawing.Font("SimSun", 9.75F);
            this.btnTable4.Location = new System.Drawing.Point(11, 285);
            this.btnTable4.Name = "btnTable4";
            this.btnTable4.Size = new System.Drawing.Size(82, 47);
            this.btnTable4.TabIndex = 0;
            this.btnTable4.UseVisualStyleBackColor = false;
            this.btnTable4.Click += new System.EventHandler(this.tableButton_Click);
            // 
            // btnTable5
            // 
            this.btnTable5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnTable5.FlatAppearance.BorderColor = System.Drawing.Color.LightSeaGreen;
            this.btnTable5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTable5.Font = new System.Drawing.Font("SimSun", 9.75F);
            this.btnTable5.Location = new System.Drawing.Point(11, 341);
            this.btnTable5.Name = "btnTable5";
            this.btnTable5.Size = new System.Drawing.Size(82, 47);
            this.btnTable5.TabIndex = 0;
            this.btnTable5.UseVisualStyleBackColor = false;
            this.btnTable5.Click += new System.EventHandler(this.tableButton_Click);
            // 
            // btnTable6
            // 
            this.btnTable6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnTable6.FlatAppearance.BorderColor = System.Drawing.Color.LightSeaGreen;
            this.btnTable6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTable6.Font = new System.Drawing.Font("SimSun", 9.75F);
            this.btnTable6.Location = new System.Drawing.Point(11, 397);
            this.btnTable6.Name = "btnTable6";
            this.btnTable6.Size = new System.Drawing.Size(82, 47);
            this.btnTable6.TabIndex = 0;
            this.btnTable6.UseVisualStyleBackColor = false;
            this.btnTable6.Click += new System.EventHandler(this.tableButton_Click);
            // 
            // btnTable7
            // 
            this.btnTable7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnTable7.FlatAppearance.BorderColor = System.Drawing.Color.LightSeaGreen;
            this.btnTable7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTable7.Font = new System.Drawing.Font("SimSun", 9.75F);
            this.btnTable7.Location = new System.Drawing.Point(11, 453);
            this.btnTable7.Name = "btnTable7";
            this.btnTable7.Size = new System.Drawing.Size(82, 47);
            this.btnTable7.TabIndex = 0;
            this.btnTable7.UseVisualStyleBackColor = false;
            this.btnTable7.Click += new System.EventHandler(this.tableButton_Click);
            // 
            // btnTable8
            // 
            this.btnTable8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnTable8.FlatAppearance.BorderColor = System.Drawing.Color.LightSeaGreen;
            this.btnTable8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTable8.Font = new System.Drawing.Font("SimSun", 9.75F);
            this.btnTable8.Location = new System.Drawing.Point(11, 509);
            this.btnTable8.Name = "btnTable8";
            this.btnTable8.Size = new System.Drawing.Size(82, 47);
            this.btnTable8.TabIndex = 0;
            this.btnTable8.UseVisualStyleBackColor = false;
            this.btnTable8.Click += new System.EventHandler(this.tableButton_Click);
            // 
            // btnTable9
            // 
            this.btnTable9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnTable9.FlatAppearance.BorderColor = System.Drawing.Color.LightSeaGreen;
            this.btnTable9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTable9.Font = new System.Drawing.Font("SimSun", 9.75F);
            this.btnTable9.Location = new System.Drawing.Point(11, 565);
            this.btnTable9.Name = "btnTable9";
            this.btnTable9.Size = new System.Drawing.Size(82, 47);
            this.btnTable9.TabIndex = 0;
            this.btnTable9.UseVisualStyleBackColor = false;
            this.btnTable9.Click += new System.EventHandler(this.tableButton_Click);
            // 
            // btnTable0
            // 
            this.btnTable0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnTable0.FlatAppearance.BorderColor = System.Drawing.Color.LightSeaGreen;
            this.btnTable0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTable0.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTable0.Location = new System.Drawing.Point(11, 61);
            this.btnTable0.Name = "btnTable0";
            this.btnTable0.Size = new System.Drawing.Size(82, 47);
            this.btnTable0.TabIndex = 0;
            this.btnTable0.UseVisualStyleBackColor = false;
            this.btnTable0.Click += new System.EventHandler(this.tableButton_Click);
            // 
            // btnPageDown
            // 
            this.btnPageDown.BackColor = System.Drawing.Color.Transparent;
            this.btnPageDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPageDown.FlatAppearance.BorderSize = 0;
            this.btnPageDown.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnPageDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPageDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPageDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPageDown.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageDown.Location = new System.Drawing.Point(8, 629);
            this.btnPageDown.Name = "btnPageDown";
            this.btnPageDown.Size = new System.Drawing.Size(88, 29);
            this.btnPageDown.TabIndex = 0;
            this.btnPageDown.UseVisualStyleBackColor = false;
            this.btnPageDown.Click += new System.EventHandler(this.btnPageDown_Click);
            // 
            // btnPageUp
            // 
            this.btnPageUp.BackColor = System.Drawing.Color.Transparent;
            this.btnPageUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPageUp.FlatAppearance.BorderSize = 0;
            this.btnPageUp.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnPageUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPageUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPageUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPageUp.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageUp.Location = new System.Drawing.Point(8, 14);
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.Size = new System.Drawing.Size(88, 29);
            this.btnPageUp.TabIndex = 0;
            this.btnPageUp.UseVisualStyleBackColor = false;
            this.btnPageUp.Click += new System.EventHandler(this.btnPageUp_Click);
            // 
            // TablePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnPageDown);
            this.Controls.Add(this.btnTable9);
            this.Controls.Add(this.btnTable8);
            this.Controls.Add(this.btnTable7);
            this.Controls.Add(this.btnTable6);
            this.Controls.Add(this.btnTable5);
            this.Controls.Add(this.btnTable4);
            this.Controls.Add(this.btnTable3);
            this.Controls.Add(this.btnTable2);
            this.Controls.Add(this.btnTable0);
            this.Controls.Add(this.btnTable1);
            this.Controls.Add(this.btnPageUp);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TablePanel";
            this.Size = new System.Drawing.Size(105, 672);
            this.Load += new System.EventHandler(this.TablePanel_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnPageUp;
        private System.Windows.Forms.Button btnTable1;
        private System.Windows.Forms.Button btnTable2;
        private System.Windows.Forms.Button btnTable3;
        private System.Windows.Forms.Button btnTable4;
        private System.Windows.Forms.Button btnTable5;
        private System.Windows.Forms.Button btnTable6;
        private System.Windows.Forms.Button btnTable7;
        private System.Windows.Forms.Button btnTable8;
        private System.Windows.Forms.Button btnTable9;
        private System.Windows.Forms.Button btnPageDown;
        private System.Windows.Forms.Button btnTable0;
    }
}
