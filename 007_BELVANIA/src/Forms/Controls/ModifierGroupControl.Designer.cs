namespace BELVANIA.Forms.Controls
{
    partial class ModifierGroupControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.gpBox = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // gpBox
            // 
            this.gpBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gpBox.Font = new System.Drawing.Font("宋体", 10F);
            this.gpBox.Location = new System.Drawing.Point(0, 0);
            this.gpBox.Name = "gpBox";
            this.gpBox.Size = new System.Drawing.Size(420, 100);
            this.gpBox.TabIndex = 0;
            this.gpBox.TabStop = false;
            // 
            // ModifierGroupControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gpBox);
            this.Name = "ModifierGroupControl";
            this.Size = new System.Drawing.Size(420, 100);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gpBox;
    }
}
