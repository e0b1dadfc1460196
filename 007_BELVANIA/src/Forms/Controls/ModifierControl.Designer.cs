namespace BELVANIA.Forms.Controls
{
    partial class ModifierControl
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
            this.btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn
            // 
            this.btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn.Location = new System.Drawing.Point(10, 9);
            this.btn.Name = "btn";
            this.btn.Size = new System.Drawing.Size(70, 52);
            this.btn.TabIndex = 0;
            this.btn.UseVisualStyleBackColor = true;
            this.btn.Click += new System.EventHandler(this.btn_Click);
            // 
            // ModifierControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btn);
            this.Name = "ModifierControl";
            this.Size = new System.Drawing.Size(90, 70);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btn;
    }
}
