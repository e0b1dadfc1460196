using System;
using System.Drawing;
using System.Windows.Forms;

namespace BELVANIA
{
    public partial class ManageOrder : Form
    {
        private Button btnUndoCancel;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            btnUndoCancel = new System.Windows.Forms.Button();
            btnRefund = new System.Windows.Forms.Button();
            txtOrderRemote = new System.Windows.Forms.TextBox();
            btnReopenCheck = new System.Windows.Forms.Button();
            btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnUndoCancel
            // 
            btnUndoCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnUndoCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnUndoCancel.Location = new System.Drawing.Point(412, 382);
            btnUndoCancel.Name = "btnUndoCancel";
            btnUndoCancel.Size = new System.Drawing.Size(170, 70);
            btnUndoCancel.TabIndex = 3;
            btnUndoCancel.Text = "Undo Cancel";
            btnUndoCancel.UseVisualStyleBackColor = true;
            btnUndoCancel.Click += new System.EventHandler(btnUndoCancel_Click);
            // 
            // btnRefund
            // 
            btnRefund.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnRefund.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnRefund.Location = new System.Drawing.Point(412, 273);
            btnRefund.Name = "btnRefund";
            btnRefund.Size = new System.Drawing.Size(170, 64);
            btnRefund.TabIndex = 86;
            btnRefund.Text = "Refund";
            btnRefund.UseVisualStyleBackColor = true;
            btnRefund.Click += new System.EventHandler(btnRefound_Click);
            // 
            // txtOrderRemote
            // 
            txtOrderRemote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            txtOrderRemote.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtOrderRemote.Location = new System.Drawing.Point(34, 44);
            txtOrderRemote.Multiline = true;
            txtOrderRemote.Name = "txtOrderRemote";
            txtOrderRemote.Size = new System.Drawing.Size(333, 467);
            txtOrderRemote.TabIndex = 95;
            // 
            // btnReopenCheck
            // 
            btnReopenCheck.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnReopenCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnReopenCheck.Location = new System.Drawing.Point(412, 160);
            btnReopenCheck.Name = "btnReopenCheck";
            btnReopenCheck.Size = new System.Drawing.Size(170, 70);
            btnReopenCheck.TabIndex = 97;
            btnReopenCheck.Text = "Reopen Check";
            btnReopenCheck.UseVisualStyleBackColor = true;
            btnReopenCheck.Click += new System.EventHandler(btnReopenCheck_Click);
            // 
            // btnClose
            // 
            btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnClose.Location = new System.Drawing.Point(546, 7);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(94, 64);
            btnClose.TabIndex = 98;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new System.EventHandler(btnClose_Click);
            // 
            // ManageOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(649, 549);
            this.ControlBox = false;
            this.Controls.Add(btnClose);
            this.Controls.Add(btnReopenCheck);
            this.Controls.Add(txtOrderRemote);
            this.Controls.Add(btnRefund);
            this.Controls.Add(btnUndoCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManageOrder";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Manage Order";
            this.Load += new System.EventHandler(ManageOrder_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

        private System.Windows.Forms.Button btnRefund;
        private System.Windows.Forms.TextBox txtOrderRemote;
        private System.Windows.Forms.Button btnReopenCheck;
        private System.Windows.Forms.Button btnClose;
    }
}
