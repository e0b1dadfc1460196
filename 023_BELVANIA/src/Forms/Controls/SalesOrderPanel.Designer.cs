namespace BELVANIA.Forms.Controls
{
    partial class SalesOrderPanel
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
            this.lvwSalesOrder = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // lvwSalesOrder
            // 
            this.lvwSalesOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwSalesOrder.Font = new System.Drawing.Font("SimSun", 10.5F);
            this.lvwSalesOrder.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwSalesOrder.Location = new System.Drawing.Point(0, 0);
            this.lvwSalesOrder.MultiSelect = false;
            this.lvwSalesOrder.Name = "lvwSalesOrder";
            this.lvwSalesOrder.Size = new System.Drawing.Size(461, 354);
            this.lvwSalesOrder.TabIndex = 0;
            this.lvwSalesOrder.UseCompatibleStateImageBehavior = false;
            this.lvwSalesOrder.SelectedIndexChanged += new System.EventHandler(this.lvwSalesOrder_SelectedIndexChanged);
            // 
            // SalesOrderPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lvwSalesOrder);
            this.Name = "SalesOrderPanel";
            this.Size = new System.Drawing.Size(461, 354);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView lvwSalesOrder;
    }
}
