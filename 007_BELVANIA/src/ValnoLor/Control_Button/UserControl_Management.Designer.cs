namespace BELVANIA.ValnoLor.Control_Button
{
    partial class UserControl_Management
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControl_Management));
            this.btnMoveTable = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnMoveTable
            // 
            resources.ApplyResources(this.btnMoveTable, "btnMoveTable");
            this.btnMoveTable.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMoveTable.Image = global::BELVANIA.Properties.Resources.Intelli_background_brown_leaf_button;
            this.btnMoveTable.Name = "btnMoveTable";
            this.btnMoveTable.UseVisualStyleBackColor = true;
            this.btnMoveTable.Click += new System.EventHandler(this.btnMoveTable_Click);
            // 
            // UserControl_Management
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnMoveTable);
            this.Name = "UserControl_Management";
            this.Load += new System.EventHandler(this.UserControl_Management_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnMoveTable;
    }
}
