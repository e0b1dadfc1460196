namespace BELVANIA.ValnoLor
{
    partial class FrmPartyAdd
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPartyAdd));
            this.btnClose = new System.Windows.Forms.Button();
            this.lblMsg = new System.Windows.Forms.Label();
            this.gbNumber = new System.Windows.Forms.GroupBox();
            this.gbNum = new System.Windows.Forms.GroupBox();
            this.button10 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.tProduct = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.btnProduct = new System.Windows.Forms.Button();
            this.btnNoteHand = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tNotes = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tTables = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tPeople = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tDinningTime = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tPhone = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnSelectCustomer = new System.Windows.Forms.Button();
            this.btnCustomerHand = new System.Windows.Forms.Button();
            this.tCustomerName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnPartyHand = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tPartyName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.tSalesUser = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.gbNumber.SuspendLayout();
            this.gbNum.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblMsg
            // 
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.Name = "lblMsg";
            // 
            // gbNumber
            // 
            resources.ApplyResources(this.gbNumber, "gbNumber");
            this.gbNumber.Controls.Add(this.tSalesUser);
            this.gbNumber.Controls.Add(this.label16);
            this.gbNumber.Controls.Add(this.gbNum);
            this.gbNumber.Controls.Add(this.tProduct);
            this.gbNumber.Controls.Add(this.label15);
            this.gbNumber.Controls.Add(this.btnProduct);
            this.gbNumber.Controls.Add(this.btnNoteHand);
            this.gbNumber.Controls.Add(this.label14);
            this.gbNumber.Controls.Add(this.label13);
            this.gbNumber.Controls.Add(this.label12);
            this.gbNumber.Controls.Add(this.label11);
            this.gbNumber.Controls.Add(this.label10);
            this.gbNumber.Controls.Add(this.tNotes);
            this.gbNumber.Controls.Add(this.label9);
            this.gbNumber.Controls.Add(this.tTables);
            this.gbNumber.Controls.Add(this.label8);
            this.gbNumber.Controls.Add(this.tPeople);
            this.gbNumber.Controls.Add(this.label7);
            this.gbNumber.Controls.Add(this.tDinningTime);
            this.gbNumber.Controls.Add(this.label6);
            this.gbNumber.Controls.Add(this.tPhone);
            this.gbNumber.Controls.Add(this.label4);
            this.gbNumber.Controls.Add(this.btnSelectCustomer);
            this.gbNumber.Controls.Add(this.btnCustomerHand);
            this.gbNumber.Controls.Add(this.tCustomerName);
            this.gbNumber.Controls.Add(this.label5);
            this.gbNumber.Controls.Add(this.btnPartyHand);
            this.gbNumber.Controls.Add(this.label3);
            this.gbNumber.Controls.Add(this.tPartyName);
            this.gbNumber.Controls.Add(this.label2);
            this.gbNumber.Name = "gbNumber";
            this.gbNumber.TabStop = false;
            // 
            // gbNum
            // 
            this.gbNum.Controls.Add(this.button10);
            this.gbNum.Controls.Add(this.button11);
            this.gbNum.Controls.Add(this.button12);
            this.gbNum.Controls.Add(this.button7);
            this.gbNum.Controls.Add(this.button8);
            this.gbNum.Controls.Add(this.button9);
            this.gbNum.Controls.Add(this.button4);
            this.gbNum.Controls.Add(this.button5);
            this.gbNum.Controls.Add(this.button6);
            this.gbNum.Controls.Add(this.button3);
            this.gbNum.Controls.Add(this.button2);
            this.gbNum.Controls.Add(this.button1);
            resources.ApplyResources(this.gbNum, "gbNum");
            this.gbNum.Name = "gbNum";
            this.gbNum.TabStop = false;
            // 
            // button10
            // 
            resources.ApplyResources(this.button10, "button10");
            this.button10.Name = "button10";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button11
            // 
            resources.ApplyResources(this.button11, "button11");
            this.button11.Name = "button11";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // button12
            // 
            resources.ApplyResources(this.button12, "button12");
            this.button12.Name = "button12";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // button7
            // 
            resources.ApplyResources(this.button7, "button7");
            this.button7.Name = "button7";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button9_Click);
            // 
            // button8
            // 
            resources.ApplyResources(this.button8, "button8");
            this.button8.Name = "button8";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button9
            // 
            resources.ApplyResources(this.button9, "button9");
            this.button9.Name = "button9";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button7_Click);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button6_Click);
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button6
            // 
            resources.ApplyResources(this.button6, "button6");
            this.button6.Name = "button6";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tProduct
            // 
            resources.ApplyResources(this.tProduct, "tProduct");
            this.tProduct.Name = "tProduct";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // btnProduct
            // 
            resources.ApplyResources(this.btnProduct, "btnProduct");
            this.btnProduct.Name = "btnProduct";
            this.btnProduct.UseVisualStyleBackColor = true;
            this.btnProduct.Click += new System.EventHandler(this.btnProduct_Click);
            // 
            // btnNoteHand
            // 
            resources.ApplyResources(this.btnNoteHand, "btnNoteHand");
            this.btnNoteHand.Name = "btnNoteHand";
            this.btnNoteHand.UseVisualStyleBackColor = true;
            this.btnNoteHand.Click += new System.EventHandler(this.btnNoteHand_Click);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tNotes
            // 
            resources.ApplyResources(this.tNotes, "tNotes");
            this.tNotes.Name = "tNotes";
            this.tNotes.Click += new System.EventHandler(this.tNotes_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // tTables
            // 
            this.tTables.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.tTables, "tTables");
            this.tTables.Name = "tTables";
            this.tTables.ReadOnly = true;
            this.tTables.Click += new System.EventHandler(this.tTables_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tPeople
            // 
            this.tPeople.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.tPeople, "tPeople");
            this.tPeople.Name = "tPeople";
            this.tPeople.Click += new System.EventHandler(this.tPeople_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tDinningTime
            // 
            this.tDinningTime.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.tDinningTime, "tDinningTime");
            this.tDinningTime.Name = "tDinningTime";
            this.tDinningTime.ReadOnly = true;
            this.tDinningTime.Click += new System.EventHandler(this.tDinningTime_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // tPhone
            // 
            resources.ApplyResources(this.tPhone, "tPhone");
            this.tPhone.Name = "tPhone";
            this.tPhone.Click += new System.EventHandler(this.tPhone_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // btnSelectCustomer
            // 
            resources.ApplyResources(this.btnSelectCustomer, "btnSelectCustomer");
            this.btnSelectCustomer.Name = "btnSelectCustomer";
            this.btnSelectCustomer.UseVisualStyleBackColor = true;
            this.btnSelectCustomer.Click += new System.EventHandler(this.btnSelectCustomer_Click);
            // 
            // btnCustomerHand
            // 
            resources.ApplyResources(this.btnCustomerHand, "btnCustomerHand");
            this.btnCustomerHand.Name = "btnCustomerHand";
            this.btnCustomerHand.UseVisualStyleBackColor = true;
            this.btnCustomerHand.Click += new System.EventHandler(this.btnCustomerHand_Click);
            // 
            // tCustomerName
            // 
            resources.ApplyResources(this.tCustomerName, "tCustomerName");
            this.tCustomerName.Name = "tCustomerName";
            this.tCustomerName.Click += new System.EventHandler(this.tCustomerName_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // btnPartyHand
            // 
            resources.ApplyResources(this.btnPartyHand, "btnPartyHand");
            this.btnPartyHand.Name = "btnPartyHand";
            this.btnPartyHand.UseVisualStyleBackColor = true;
            this.btnPartyHand.Click += new System.EventHandler(this.btnPartyHand_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tPartyName
            // 
            resources.ApplyResources(this.tPartyName, "tPartyName");
            this.tPartyName.Name = "tPartyName";
            this.tPartyName.Click += new System.EventHandler(this.tPartyName_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tSalesUser
            // 
            this.tSalesUser.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tSalesUser, "tSalesUser");
            this.tSalesUser.Name = "tSalesUser";
            this.tSalesUser.ReadOnly = true;
            this.tSalesUser.Click += new System.EventHandler(this.tSalesUser_Click);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // FrmPartyAdd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.gbNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmPartyAdd";
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmPartyAdd_Load);
            this.gbNumber.ResumeLayout(false);
            this.gbNumber.PerformLayout();
            this.gbNum.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.GroupBox gbNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox tNotes;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tTables;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tPeople;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tDinningTime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tPhone;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnSelectCustomer;
        private System.Windows.Forms.Button btnCustomerHand;
        private System.Windows.Forms.TextBox tCustomerName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnPartyHand;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tPartyName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnNoteHand;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tProduct;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button btnProduct;
        private System.Windows.Forms.GroupBox gbNum;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox tSalesUser;
        private System.Windows.Forms.Label label16;
    }
}
