using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace BELVANIA.Forms
{
    partial class OrderTips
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
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderTips));
            panel1 = new Panel();
            btnDelete = new Button();
            groupBox2 = new GroupBox();
            Tips5 = new Label();
            Tips10 = new Label();
            label1 = new Label();
            Tips20 = new Label();
            Tips8 = new Label();
            Tips15 = new Label();
            groupBox1 = new GroupBox();
            LblAfterTax = new Label();
            label3 = new Label();
            LblBeforeTax = new Label();
            btnCancel = new Button();
            btnOK = new Button();
            panel1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(247, 255, 255);
            panel1.Controls.Add(btnDelete);
            panel1.Controls.Add(groupBox2);
            panel1.Controls.Add(groupBox1);
            panel1.Controls.Add(btnCancel);
            panel1.Controls.Add(btnOK);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // btnDelete
            // 
            resources.ApplyResources(btnDelete, "btnDelete");
            btnDelete.Name = "btnDelete";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += btnDelete_Click;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(Tips5);
            groupBox2.Controls.Add(Tips10);
            groupBox2.Controls.Add(label1);
            groupBox2.Controls.Add(Tips20);
            groupBox2.Controls.Add(Tips8);
            groupBox2.Controls.Add(Tips15);
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // Tips5
            // 
            resources.ApplyResources(Tips5, "Tips5");
            Tips5.BackColor = SystemColors.HighlightText;
            Tips5.BorderStyle = BorderStyle.FixedSingle;
            Tips5.Name = "Tips5";
            Tips5.Tag = "5";
            Tips5.Click += Tips5_Click;
            // 
            // Tips10
            // 
            resources.ApplyResources(Tips10, "Tips10");
            Tips10.BackColor = SystemColors.HighlightText;
            Tips10.BorderStyle = BorderStyle.FixedSingle;
            Tips10.Name = "Tips10";
            Tips10.Tag = "10";
            Tips10.Click += Tips10_Click;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // Tips20
            // 
            resources.ApplyResources(Tips20, "Tips20");
            Tips20.BackColor = SystemColors.HighlightText;
            Tips20.BorderStyle = BorderStyle.FixedSingle;
            Tips20.Name = "Tips20";
            Tips20.Tag = "20";
            Tips20.Click += Tips20_Click;
            // 
            // Tips8
            // 
            resources.ApplyResources(Tips8, "Tips8");
            Tips8.BackColor = SystemColors.HighlightText;
            Tips8.BorderStyle = BorderStyle.FixedSingle;
            Tips8.Name = "Tips8";
            Tips8.Tag = "8";
            Tips8.Click += Tips8_Click;
            // 
            // Tips15
            // 
            resources.ApplyResources(Tips15, "Tips15");
            Tips15.BackColor = SystemColors.HighlightText;
            Tips15.BorderStyle = BorderStyle.FixedSingle;
            Tips15.Name = "Tips15";
            Tips15.Tag = "15";
            Tips15.Click += Tips15_Click;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(LblAfterTax);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(LblBeforeTax);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // LblAfterTax
            // 
            resources.ApplyResources(LblAfterTax, "LblAfterTax");
            LblAfterTax.BackColor = SystemColors.HighlightText;
            LblAfterTax.BorderStyle = BorderStyle.FixedSingle;
            LblAfterTax.Name = "LblAfterTax";
            LblAfterTax.Tag = "AfterTax";
            LblAfterTax.Click += LblAfterTax_Click;
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // LblBeforeTax
            // 
            resources.ApplyResources(LblBeforeTax, "LblBeforeTax");
            LblBeforeTax.BackColor = SystemColors.HighlightText;
            LblBeforeTax.BorderStyle = BorderStyle.FixedSingle;
            LblBeforeTax.Name = "LblBeforeTax";
            LblBeforeTax.Tag = "BeforeTax";
            LblBeforeTax.Click += LblBeforeTax_Click;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // OrderTips
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(224, 224, 224);
            resources.ApplyResources(this, "$this");
            ControlBox = false;
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "OrderTips";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += OrderTips_Load;
            panel1.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);

        }
        #endregion

        private Panel panel1;
        private Button btnOK;
        private Button btnCancel;
        private Label Tips15;
        private Label Tips8;
        private Label Tips5;
        private Label Tips20;
        private Label Tips10;
        private Label label1;
        private Label LblBeforeTax;
        private Label label3;
        private Label LblAfterTax;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private Button btnDelete;
    }
}
