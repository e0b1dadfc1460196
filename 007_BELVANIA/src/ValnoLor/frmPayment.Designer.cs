namespace BELVANIA.ValnoLor
{
    partial class frmPayment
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPayment));
            this.label6 = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPaidAmount = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lblChangeDue = new System.Windows.Forms.Label();
            this.pnlNumPad = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblCardNumber = new System.Windows.Forms.Label();
            this.dataGridViewSettlement = new System.Windows.Forms.DataGridView();
            this.TypeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Received = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnExact = new System.Windows.Forms.Button();
            this.btnDollar50 = new System.Windows.Forms.Button();
            this.btnDollar100 = new System.Windows.Forms.Button();
            this.btnDollar10 = new System.Windows.Forms.Button();
            this.btnDollar20 = new System.Windows.Forms.Button();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbPayType = new System.Windows.Forms.GroupBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSettlement)).BeginInit();
            this.SuspendLayout();
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // lblTotal
            // 
            resources.ApplyResources(this.lblTotal, "lblTotal");
            this.lblTotal.ForeColor = System.Drawing.Color.Red;
            this.lblTotal.Name = "lblTotal";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // txtPaidAmount
            // 
            resources.ApplyResources(this.txtPaidAmount, "txtPaidAmount");
            this.txtPaidAmount.Name = "txtPaidAmount";
            this.txtPaidAmount.TextChanged += new System.EventHandler(this.txtPaidAmount_TextChanged);
            this.txtPaidAmount.Enter += new System.EventHandler(this.txtPaidAmount_Enter);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // lblChangeDue
            // 
            resources.ApplyResources(this.lblChangeDue, "lblChangeDue");
            this.lblChangeDue.ForeColor = System.Drawing.Color.Red;
            this.lblChangeDue.Name = "lblChangeDue";
            // 
            // pnlNumPad
            // 
            resources.ApplyResources(this.pnlNumPad, "pnlNumPad");
            this.pnlNumPad.Name = "pnlNumPad";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panel1.Controls.Add(this.gbPayType);
            this.panel1.Controls.Add(this.lblCardNumber);
            this.panel1.Controls.Add(this.dataGridViewSettlement);
            this.panel1.Controls.Add(this.btnExact);
            this.panel1.Controls.Add(this.btnDollar50);
            this.panel1.Controls.Add(this.pnlNumPad);
            this.panel1.Controls.Add(this.btnDollar100);
            this.panel1.Controls.Add(this.btnDollar10);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.btnDollar20);
            this.panel1.Controls.Add(this.lblChangeDue);
            this.panel1.Controls.Add(this.txtPaidAmount);
            this.panel1.Controls.Add(this.lblTotal);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label8);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblCardNumber
            // 
            resources.ApplyResources(this.lblCardNumber, "lblCardNumber");
            this.lblCardNumber.ForeColor = System.Drawing.Color.Red;
            this.lblCardNumber.Name = "lblCardNumber";
            // 
            // dataGridViewSettlement
            // 
            this.dataGridViewSettlement.AllowUserToAddRows = false;
            this.dataGridViewSettlement.AllowUserToDeleteRows = false;
            this.dataGridViewSettlement.AllowUserToResizeColumns = false;
            this.dataGridViewSettlement.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridViewSettlement, "dataGridViewSettlement");
            this.dataGridViewSettlement.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewSettlement.CausesValidation = false;
            this.dataGridViewSettlement.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewSettlement.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TypeName,
            this.Received});
            this.dataGridViewSettlement.EnableHeadersVisualStyles = false;
            this.dataGridViewSettlement.Name = "dataGridViewSettlement";
            this.dataGridViewSettlement.RowHeadersVisible = false;
            this.dataGridViewSettlement.RowTemplate.Height = 23;
            this.dataGridViewSettlement.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // TypeName
            // 
            this.TypeName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.TypeName, "TypeName");
            this.TypeName.Name = "TypeName";
            this.TypeName.ReadOnly = true;
            // 
            // Received
            // 
            resources.ApplyResources(this.Received, "Received");
            this.Received.Name = "Received";
            this.Received.ReadOnly = true;
            // 
            // btnExact
            // 
            resources.ApplyResources(this.btnExact, "btnExact");
            this.btnExact.Name = "btnExact";
            this.btnExact.UseVisualStyleBackColor = true;
            this.btnExact.Click += new System.EventHandler(this.btnExact_Click);
            // 
            // btnDollar50
            // 
            resources.ApplyResources(this.btnDollar50, "btnDollar50");
            this.btnDollar50.Name = "btnDollar50";
            this.btnDollar50.UseVisualStyleBackColor = true;
            this.btnDollar50.Click += new System.EventHandler(this.btnDollar50_Click);
            // 
            // btnDollar100
            // 
            resources.ApplyResources(this.btnDollar100, "btnDollar100");
            this.btnDollar100.Name = "btnDollar100";
            this.btnDollar100.UseVisualStyleBackColor = true;
            this.btnDollar100.Click += new System.EventHandler(this.btnDollar100_Click);
            // 
            // btnDollar10
            // 
            resources.ApplyResources(this.btnDollar10, "btnDollar10");
            this.btnDollar10.Name = "btnDollar10";
            this.btnDollar10.UseVisualStyleBackColor = true;
            this.btnDollar10.Click += new System.EventHandler(this.btnDollar10_Click);
            // 
            // btnDollar20
            // 
            resources.ApplyResources(this.btnDollar20, "btnDollar20");
            this.btnDollar20.Name = "btnDollar20";
            this.btnDollar20.UseVisualStyleBackColor = true;
            this.btnDollar20.Click += new System.EventHandler(this.btnDollar20_Click);
            // 
            // lblErrMsg
            // 
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label14.Name = "label14";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbPayType
            // 
            resources.ApplyResources(this.gbPayType, "gbPayType");
            this.gbPayType.Name = "gbPayType";
            this.gbPayType.TabStop = false;
            // 
            // frmPayment
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.label14);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblErrMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPayment";
            this.Load += new System.EventHandler(this.FrmPayment_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSettlement)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtPaidAmount;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblChangeDue;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlNumPad;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnDollar100;
        private System.Windows.Forms.Button btnDollar10;
        private System.Windows.Forms.Button btnDollar20;
        private System.Windows.Forms.Button btnDollar50;
        private System.Windows.Forms.Button btnExact;
        private System.Windows.Forms.DataGridView dataGridViewSettlement;
        private System.Windows.Forms.DataGridViewTextBoxColumn TypeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Received;
        private System.Windows.Forms.Label lblErrMsg;
        private System.Windows.Forms.Label lblCardNumber;
        private System.Windows.Forms.GroupBox gbPayType;
    }
}
