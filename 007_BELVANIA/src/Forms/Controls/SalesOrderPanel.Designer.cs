namespace BELVANIA.Forms.Controls
{
    partial class SalesOrderPanel
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lvwSalesOrder = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // lvwSalesOrder
            // 
            this.lvwSalesOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwSalesOrder.Font = new System.Drawing.Font("Arial", 9F);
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

        #endregion

    }
}
