using System.Windows.Forms;
using BELVANIA.Forms.Controls;

namespace BELVANIA.ValnoLor
{
    public partial class Servers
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

        #region 组件设计器生成的代码


        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView_Data = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.tUserId = new System.Windows.Forms.TextBox();
            this.tPwd = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonClockin = new System.Windows.Forms.Button();
            this.buttonLogin = new System.Windows.Forms.Button();
            this.lblMsg = new System.Windows.Forms.Label();
            this.b1 = new System.Windows.Forms.Label();
            this.b2 = new System.Windows.Forms.Label();
            this.b3 = new System.Windows.Forms.Label();
            this.b4 = new System.Windows.Forms.Label();
            this.b8 = new System.Windows.Forms.Label();
            this.b7 = new System.Windows.Forms.Label();
            this.b6 = new System.Windows.Forms.Label();
            this.b5 = new System.Windows.Forms.Label();
            this.loginScreenNumKeyboard1 = new BELVANIA.Forms.Controls.LoginScreenNumKeyboard();
            this.loginScreenKeyboard1 = new BELVANIA.Forms.Controls.LoginScreenKeyboard();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Data)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView_Data
            // 
            this.dataGridView_Data.AllowUserToAddRows = false;
            this.dataGridView_Data.AllowUserToDeleteRows = false;
            this.dataGridView_Data.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_Data.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Data.Location = new System.Drawing.Point(71, 399);
            this.dataGridView_Data.Name = "dataGridView_Data";
            this.dataGridView_Data.ReadOnly = true;
            this.dataGridView_Data.RowTemplate.Height = 23;
            this.dataGridView_Data.Size = new System.Drawing.Size(742, 71);
            this.dataGridView_Data.TabIndex = 36;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(223, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(114, 31);
            this.label1.TabIndex = 39;
            this.label1.Text = "User ID";
            // 
            // tUserId
            // 
            this.tUserId.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tUserId.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tUserId.Location = new System.Drawing.Point(351, 23);
            this.tUserId.Name = "tUserId";
            this.tUserId.Size = new System.Drawing.Size(259, 26);
            this.tUserId.TabIndex = 40;
            this.tUserId.TextChanged += new System.EventHandler(this.tUserId_TextChanged);
            // 
            // tPwd
            // 
            this.tPwd.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tPwd.Location = new System.Drawing.Point(351, 65);
            this.tPwd.Name = "tPwd";
            this.tPwd.PasswordChar = '*';
            this.tPwd.Size = new System.Drawing.Size(259, 26);
            this.tPwd.TabIndex = 42;
            this.tPwd.TextChanged += new System.EventHandler(this.tPwd_TextChanged);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(196, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(142, 31);
            this.label2.TabIndex = 41;
            this.label2.Text = "Password";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(522, 119);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(150, 37);
            this.buttonCancel.TabIndex = 43;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonClockin
            // 
            this.buttonClockin.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.buttonClockin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClockin.Location = new System.Drawing.Point(360, 119);
            this.buttonClockin.Name = "buttonClockin";
            this.buttonClockin.Size = new System.Drawing.Size(150, 37);
            this.buttonClockin.TabIndex = 44;
            this.buttonClockin.Text = " Switch Server";
            this.buttonClockin.UseVisualStyleBackColor = true;
            this.buttonClockin.Visible = false;
            // 
            // buttonLogin
            // 
            this.buttonLogin.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.buttonLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLogin.Location = new System.Drawing.Point(200, 119);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new System.Drawing.Size(150, 37);
            this.buttonLogin.TabIndex = 45;
            this.buttonLogin.Text = "ClockOut";
            this.buttonLogin.UseVisualStyleBackColor = true;
            this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.Location = new System.Drawing.Point(190, 95);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(538, 21);
            this.lblMsg.TabIndex = 46;
            this.lblMsg.Text = " ";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // b1
            // 
            this.b1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.b1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.b1.Location = new System.Drawing.Point(83, 330);
            this.b1.Name = "b1";
            this.b1.Size = new System.Drawing.Size(54, 41);
            this.b1.TabIndex = 47;
            this.b1.Tag = "1";
            this.b1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b1.Click += new System.EventHandler(this.b_Click);
            // 
            // b2
            // 
            this.b2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.b2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.b2.Location = new System.Drawing.Point(152, 330);
            this.b2.Name = "b2";
            this.b2.Size = new System.Drawing.Size(54, 41);
            this.b2.TabIndex = 48;
            this.b2.Tag = "2";
            this.b2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b2.Click += new System.EventHandler(this.b_Click);
            // 
            // b3
            // 
            this.b3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.b3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.b3.Location = new System.Drawing.Point(222, 330);
            this.b3.Name = "b3";
            this.b3.Size = new System.Drawing.Size(54, 41);
            this.b3.TabIndex = 49;
            this.b3.Tag = "3";
            this.b3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b3.Click += new System.EventHandler(this.b_Click);
            // 
            // b4
            // 
            this.b4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.b4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.b4.Location = new System.Drawing.Point(292, 330);
            this.b4.Name = "b4";
            this.b4.Size = new System.Drawing.Size(54, 41);
            this.b4.TabIndex = 50;
            this.b4.Tag = "4";
            this.b4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b4.Click += new System.EventHandler(this.b_Click);
            // 
            // b8
            // 
            this.b8.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.b8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.b8.Location = new System.Drawing.Point(578, 330);
            this.b8.Name = "b8";
            this.b8.Size = new System.Drawing.Size(54, 41);
            this.b8.TabIndex = 54;
            this.b8.Tag = "8";
            this.b8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b8.Click += new System.EventHandler(this.b_Click);
            // 
            // b7
            // 
            this.b7.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.b7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.b7.Location = new System.Drawing.Point(507, 330);
            this.b7.Name = "b7";
            this.b7.Size = new System.Drawing.Size(54, 41);
            this.b7.TabIndex = 53;
            this.b7.Tag = "7";
            this.b7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b7.Click += new System.EventHandler(this.b_Click);
            // 
            // b6
            // 
            this.b6.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.b6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.b6.Location = new System.Drawing.Point(435, 330);
            this.b6.Name = "b6";
            this.b6.Size = new System.Drawing.Size(54, 41);
            this.b6.TabIndex = 52;
            this.b6.Tag = "6";
            this.b6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b6.Click += new System.EventHandler(this.b_Click);
            // 
            // b5
            // 
            this.b5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.b5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.b5.Location = new System.Drawing.Point(364, 330);
            this.b5.Name = "b5";
            this.b5.Size = new System.Drawing.Size(54, 41);
            this.b5.TabIndex = 51;
            this.b5.Tag = "5";
            this.b5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b5.Click += new System.EventHandler(this.b_Click);
            // 
            // loginScreenNumKeyboard1
            // 
            this.loginScreenNumKeyboard1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.loginScreenNumKeyboard1.Location = new System.Drawing.Point(630, 148);
            this.loginScreenNumKeyboard1.Name = "loginScreenNumKeyboard1";
            this.loginScreenNumKeyboard1.Size = new System.Drawing.Size(184, 230);
            this.loginScreenNumKeyboard1.TabIndex = 38;
            this.loginScreenNumKeyboard1.TargetControl = null;
            // 
            // loginScreenKeyboard1
            // 
            this.loginScreenKeyboard1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.loginScreenKeyboard1.Location = new System.Drawing.Point(72, 148);
            this.loginScreenKeyboard1.Name = "loginScreenKeyboard1";
            this.loginScreenKeyboard1.Size = new System.Drawing.Size(564, 178);
            this.loginScreenKeyboard1.TabIndex = 37;
            this.loginScreenKeyboard1.TargetControl = null;
            // 
            // Servers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(881, 495);
            this.Controls.Add(this.b8);
            this.Controls.Add(this.b7);
            this.Controls.Add(this.b6);
            this.Controls.Add(this.b5);
            this.Controls.Add(this.b4);
            this.Controls.Add(this.b3);
            this.Controls.Add(this.b2);
            this.Controls.Add(this.b1);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.buttonLogin);
            this.Controls.Add(this.buttonClockin);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.tPwd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tUserId);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.loginScreenNumKeyboard1);
            this.Controls.Add(this.loginScreenKeyboard1);
            this.Controls.Add(this.dataGridView_Data);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Servers";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Servers_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Data)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DataGridView dataGridView_Data;
        private Label label1;
        private TextBox tUserId;
        private TextBox tPwd;
        private Label label2;
        private Button buttonCancel;
        private Button buttonClockin;
        private Button buttonLogin;
        private LoginScreenKeyboard loginScreenKeyboard1;
        private LoginScreenNumKeyboard loginScreenNumKeyboard1;
        private Label lblMsg;
        private Label b1;
        private Label b2;
        private Label b3;
        private Label b4;
        private Label b8;
        private Label b7;
        private Label b6;
        private Label b5;
    }
}
