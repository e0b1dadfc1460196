/*
 * A borderless settings dialog for kitchen tracking: six timeout boxes (in minutes), two
 * auto-action check boxes and a display check box, all edited through a touch keypad built at
 * runtime. Load fills the boxes from AppConfiguration with built-in defaults and only then wires
 * the Enter and TextChanged handlers, so filling them does not write anything back. The keypad
 * always edits CurrTxtBox, which the Enter handlers point at the last focused box. Each valid edit
 * is written at once to AppConfiguration and Cache under the same key. The display flag is saved
 * only when Close is pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace BELVANIA
{
	/// <summary>
	/// KDS配置
	/// </summary>
	public class FrmKitchenTrackingSetting : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.GroupBox gbSetting;
		private System.Windows.Forms.Label lblTitle;

		private System.Windows.Forms.Label lblSendTimeOutUnit;
		private System.Windows.Forms.TextBox tSendTimeOut;
		private System.Windows.Forms.Label lblSendTimeOut;
		private System.Windows.Forms.Label lblPassTimeOutUnit;
		private System.Windows.Forms.TextBox tPassTimeOut;
		private System.Windows.Forms.Label lblPassTimeOut;
		private System.Windows.Forms.Label lblCookingTimeOutUnit;
		private System.Windows.Forms.TextBox tCookingTimeOut;
		private System.Windows.Forms.Label lblCookingTimeOut;
		private System.Windows.Forms.Label lblPrintingTimeOutUnit;
		private System.Windows.Forms.TextBox tPrintingTimeOut;
		private System.Windows.Forms.Label lblPrintingTimeOut;
		private System.Windows.Forms.Label lblPrintedTimeOutUnit;
		private System.Windows.Forms.TextBox tPrintedTimeOut;
		private System.Windows.Forms.Label lblPrintedTimeOut;
		private System.Windows.Forms.Label lblCookedTimeOutUnit;
		private System.Windows.Forms.TextBox tCookedTimeOut;
		private System.Windows.Forms.Label lblCookedTimeOut;
		private System.Windows.Forms.Panel pnlKey;
		/// <summary>
		/// The order matters: a key's index becomes its Tag, and btnKey_Click treats indexes 0–9 as
		/// digits, 10 as backspace and 11 as clear.
		/// </summary>
		private string[] keynum = new string[]{"1","2","3","4","5","6","7","8","9","0","<-","<<"};
		/// <summary>
		/// The box the keypad writes into. Load sets it to tSendTimeOut, and every Enter handler
		/// moves it to the box that gained focus.
		/// </summary>
		private System.Windows.Forms.TextBox CurrTxtBox = null;
		/// <summary>
		/// This box has no change handler, so its state is saved only in btnClose_Click.
		/// </summary>
		private System.Windows.Forms.CheckBox ChkKitchenTrackingDisplay;

		private System.Windows.Forms.CheckBox chkAutoConfirm;
		private System.Windows.Forms.CheckBox chkAutoDelivery;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FrmKitchenTrackingSetting()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Called after InitializeComponent, so the controls already exist when the form is
			// passed in.
			Language.Set(this);
		}
		/// <summary>
		/// 是否开启KDS监控
		/// </summary>
		public bool FlagKitchenTrackingDisplay
		{
			// Lets the caller read the display choice after the dialog closes.
			get{
				return this.ChkKitchenTrackingDisplay.Checked;
			}
		}

		private void FrmKitchenTrackingSetting_Load(object sender, System.EventArgs e)
		{
			// Gives the keypad a target before any box has raised Enter.
			CurrTxtBox = tSendTimeOut;

			// The second argument is the default used when the key is not stored, e.g.
			// Pass-through falls back to 10 and Cooking to 15.
			tPassTimeOut.Text = BELVANIA.Business.AppConfiguration.GetValue("TrackingTime.Pass-through", 10).ToString();
			tCookingTimeOut.Text = BELVANIA.Business.AppConfiguration.GetValue("TrackingTime.Cooking", 15).ToString();
			tPrintingTimeOut.Text = BELVANIA.Business.AppConfiguration.GetValue("TrackingTime.Printing", 1).ToString();
			tSendTimeOut.Text = BELVANIA.Business.AppConfiguration.GetValue("TrackingTime.Sent", 3).ToString();
			tPrintedTimeOut.Text = BELVANIA.Business.AppConfiguration.GetValue("TrackingTime.Printed", 5).ToString();
			tCookedTimeOut.Text = BELVANIA.Business.AppConfiguration.GetValue("TrackingTime.Cooked", 5).ToString();
			// The two auto-action check boxes below have CheckedChanged wired in
			// InitializeComponent. Setting them to true here fires that handler, which saves the
			// same value again.
			ChkKitchenTrackingDisplay.Checked = BELVANIA.Business.AppConfiguration.GetValue("FlagKitchenTrackingDisplay", false);
			chkAutoDelivery.Checked = BELVANIA.Business.AppConfiguration.GetValue("TrackingAction.AutoDelivery", false);
			chkAutoConfirm.Checked = BELVANIA.Business.AppConfiguration.GetValue("TrackingAction.AutoConfirm", false);

			// Handlers are attached only after the boxes are filled. Attaching them earlier would
			// make every initial assignment run a TextChanged save.
			this.tPassTimeOut.Enter += new System.EventHandler(this.tPassTimeOut_Enter);
			this.tCookingTimeOut.Enter += new System.EventHandler(this.tCookingTimeOut_Enter);
			this.tPrintingTimeOut.Enter += new System.EventHandler(this.tPrintingTimeOut_Enter);
			this.tSendTimeOut.Enter += new System.EventHandler(this.tSendTimeOut_Enter);
			this.tPrintedTimeOut.Enter += new System.EventHandler(this.tPrintedTimeOut_Enter);
            this.tCookedTimeOut.Enter += new System.EventHandler(this.tCookedTimeOut_Enter);

			this.tPassTimeOut.TextChanged += new System.EventHandler(this.tPassTimeOut_TextChanged);
			this.tCookingTimeOut.TextChanged += new System.EventHandler(this.tCookingTimeOut_TextChanged);
			this.tPrintingTimeOut.TextChanged += new System.EventHandler(this.tPrintingTimeOut_TextChanged);
			this.tSendTimeOut.TextChanged += new System.EventHandler(this.tSendTimeOut_TextChanged);
			this.tPrintedTimeOut.TextChanged += new System.EventHandler(this.tPrintedTimeOut_TextChanged);
            this.tCookedTimeOut.TextChanged += new System.EventHandler(this.tCookedTimeOut_TextChanged);

			// Runs last, so each key's Click goes to btnKey_Click with the boxes already filled.
			initKey();
		}


		/// <summary>
		/// Lays the 12 keys out in rows of three on pnlKey. Each key is 70×65, with a step of 80
		/// across and 75 down. For example, keys 0–2 sit at x 10, 90 and 170 on y 10, and key 3
		/// wraps to (10, 85). The fourth row sits at y 235, so its keys end at y 300, inside the
		/// panel's 306.
		/// </summary>
		private void initKey()
		{
			int Vnum = 3;
			int Snum = 0;
			int posx = 10;
			int posy = 10;
			for(int i=0;i<keynum.Length;i++)
			{
				System.Windows.Forms.Label txtLabel = new Label();
				txtLabel.Text = keynum[i];
				txtLabel.Tag = i;
				txtLabel.Font = new System.Drawing.Font(this.Font.FontFamily,26.25F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point);
				txtLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				txtLabel.BackColor = Color.White;
				txtLabel.Size = new Size(70,65);
				txtLabel.Location = new Point(posx,posy);
				txtLabel.Click += new System.EventHandler(this.btnKey_Click);
				pnlKey.Controls.Add(txtLabel);

                // Snum counts the keys placed in the current row. Reaching Vnum resets x and moves
                // down one row.
                if(++Snum == Vnum)
				{
					posx = 10;
					posy = posy + 75;
					Snum = 0;
				}
				else
				{
					posx = posx + 70 + 10;
				}
			}
		}

		/// <summary>
		/// Picks the action from the key's Tag, which is its index in keynum, not from its text.
		/// </summary>
		private void btnKey_Click(object sender, System.EventArgs e)
		{
			Label TLabel = (Label)sender;

			if(Convert.ToInt32(TLabel.Tag)<10)//Number
			{
                // Appending raises TextChanged on the box, and that handler saves the value.
                // Moving SelectionStart to the end keeps the caret after the new digit.
                this.CurrTxtBox.Text += TLabel.Text;
                this.CurrTxtBox.SelectionStart = CurrTxtBox.TextLength;
			}
			else if(Convert.ToInt32(TLabel.Tag)==10)//<- BackSpace
			{
                // With one character or none, the box is simply emptied. Empty text is never
                // saved, so the stored value keeps its last number.
                if (this.CurrTxtBox.Text.Length > 1)
                {
                    this.CurrTxtBox.Text = this.CurrTxtBox.Text.Substring(0, this.CurrTxtBox.Text.Length - 1);
                    this.CurrTxtBox.SelectionStart = CurrTxtBox.TextLength;
                }
                else
                {
                    this.CurrTxtBox.Text = string.Empty;
                }
			}
			else//<< Clear
			{
				// Clearing also leaves the stored value unchanged, since the TextChanged handlers
				// skip empty text.
				this.CurrTxtBox.Text = string.Empty;
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			BELVANIA.Business.AppConfiguration a = new BELVANIA.Business.AppConfiguration();
			// The only place the display flag is written. Setting DialogResult then closes a modal
			// dialog, and the caller can read FlagKitchenTrackingDisplay.
			a.Save("FlagKitchenTrackingDisplay",this.ChkKitchenTrackingDisplay.Checked);
			this.DialogResult = DialogResult.OK;
		}
        /// <summary>
        /// The six Enter handlers are identical: each makes the focused box the keypad target.
        /// </summary>
        private void tSendTimeOut_Enter(object sender, System.EventArgs e)
        {
            CurrTxtBox = (TextBox)sender;
        }
        private void tPrintingTimeOut_Enter(object sender, System.EventArgs e)
        {
            CurrTxtBox = (TextBox)sender;
        }
        private void tPrintedTimeOut_Enter(object sender, System.EventArgs e)
        {
            CurrTxtBox = (TextBox)sender;
        }
        private void tCookingTimeOut_Enter(object sender, System.EventArgs e)
        {
            CurrTxtBox = (TextBox)sender;
        }
        private void tCookedTimeOut_Enter(object sender, System.EventArgs e)
        {
            CurrTxtBox = (TextBox)sender;
        }
        private void tPassTimeOut_Enter(object sender, System.EventArgs e)
        {
            CurrTxtBox = (TextBox)sender;
        }
     
        /// <summary>
        /// The six TextChanged handlers share one pattern and differ only in the configuration key.
        /// Each reads CurrTxtBox.Text rather than the sender's text. Empty text is skipped.
        /// Convert.ToInt32 acts purely as a check: text such as "12a", or a number beyond Int32,
        /// throws. The empty catch then drops it, so nothing is saved.
        /// </summary>
        private void tSendTimeOut_TextChanged(object sender, System.EventArgs e)
        {
            if (CurrTxtBox != null)
            {
                string Vkey = this.CurrTxtBox.Text;
                try
                {
                    if (Vkey.Length > 0)
                    {
                        int amount = Convert.ToInt32(Vkey);
                        BELVANIA.Business.AppConfiguration AC = new BELVANIA.Business.AppConfiguration();
                        // The original text is stored, not the parsed number. For example, "05"
                        // passes the check and is saved as "05".
                        AC.Save("TrackingTime.Sent", Vkey);
                        // The cache gets the same key and text as the saved configuration, so the
                        // two hold the same value.
                        Cache.Set("TrackingTime.Sent", Vkey);
                    }
                }
                catch
                {

                }

            }
        }
        private void tPrintingTimeOut_TextChanged(object sender, System.EventArgs e)
        {
            if (CurrTxtBox != null)
            {
                string Vkey = this.CurrTxtBox.Text;
                try
                {
                    if (Vkey.Length > 0)
                    {
                        int amount = Convert.ToInt32(Vkey);
                        BELVANIA.Business.AppConfiguration AC = new BELVANIA.Business.AppConfiguration();
                        AC.Save("TrackingTime.Printing", Vkey);
                        Cache.Set("TrackingTime.Printing", Vkey);
                    }
                }
                catch
                {

                }

            }
        }
        private void tPrintedTimeOut_TextChanged(object sender, System.EventArgs e)
        {
            if (CurrTxtBox != null)
            {
                string Vkey = this.CurrTxtBox.Text;
                try
                {
                    if (Vkey.Length > 0)
                    {
                        int amount = Convert.ToInt32(Vkey);
                        BELVANIA.Business.AppConfiguration AC = new BELVANIA.Business.AppConfiguration();
                        AC.Save("TrackingTime.Printed", Vkey);
                        Cache.Set("TrackingTime.Printed", Vkey);
                    }
                }
                catch
                {

                }
            }
        }
        private void tCookingTimeOut_TextChanged(object sender, System.EventArgs e)
        {
            if (CurrTxtBox != null)
            {
                string Vkey = this.CurrTxtBox.Text;
                try
                {
                    if (Vkey.Length > 0)
                    {
                        int amount = Convert.ToInt32(Vkey);
                        BELVANIA.Business.AppConfiguration AC = new BELVANIA.Business.AppConfiguration();
                        AC.Save("TrackingTime.Cooking", Vkey);
                        Cache.Set("TrackingTime.Cooking", Vkey);
                    }
                }
                catch
                {

                } 
            }
        }
        private void tCookedTimeOut_TextChanged(object sender, System.EventArgs e)
        {
            if (CurrTxtBox != null)
            {
                string Vkey = this.CurrTxtBox.Text;
                try
                {
                    if (Vkey.Length > 0)
                    {
                        int amount = Convert.ToInt32(Vkey);
                        BELVANIA.Business.AppConfiguration AC = new BELVANIA.Business.AppConfiguration();
                        AC.Save("TrackingTime.Cooked", Vkey);
                        Cache.Set("TrackingTime.Cooked", Vkey);
                    }
                }
                catch
                {

                }               
            }
        }
        private void tPassTimeOut_TextChanged(object sender, System.EventArgs e)
        {
            if (CurrTxtBox != null)
            {
                string Vkey = this.CurrTxtBox.Text;
                try
                {
                    if (Vkey.Length > 0)
                    {
                        int amount = Convert.ToInt32(Vkey);
                        BELVANIA.Business.AppConfiguration AC = new BELVANIA.Business.AppConfiguration();

                        AC.Save("TrackingTime.Pass-through", Vkey);
                        Cache.Set("TrackingTime.Pass-through", Vkey);
                    }
                }
                catch
                {

                } 
            }
        }

		/// <summary>
		/// Saves on every toggle, including the one Load causes, and mirrors the value into Cache.
		/// Any failure in either call is swallowed.
		/// </summary>
		private void chkAutoDelivery_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				BELVANIA.Business.AppConfiguration AC = new BELVANIA.Business.AppConfiguration();

				AC.Save("TrackingAction.AutoDelivery", this.chkAutoDelivery.Checked);
				Cache.Set("TrackingAction.AutoDelivery", this.chkAutoDelivery.Checked);
			}
			catch
			{

			} 
		}

		/// <summary>
		/// Same pattern as chkAutoDelivery_CheckedChanged, under the AutoConfirm key.
		/// </summary>
		private void chkAutoConfirm_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				BELVANIA.Business.AppConfiguration AC = new BELVANIA.Business.AppConfiguration();

				AC.Save("TrackingAction.AutoConfirm", this.chkAutoConfirm.Checked);
				Cache.Set("TrackingAction.AutoConfirm", this.chkAutoConfirm.Checked);
			}
			catch
			{

			} 
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components in the designer container are disposed only on an explicit Dispose, not
            // from a finalizer.
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }

            // Base disposal runs in both cases, so the form's own window and child controls are
            // released.
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnClose = new System.Windows.Forms.Button();
			this.gbSetting = new System.Windows.Forms.GroupBox();
			this.chkAutoConfirm = new System.Windows.Forms.CheckBox();
			this.chkAutoDelivery = new System.Windows.Forms.CheckBox();
			this.pnlKey = new System.Windows.Forms.Panel();
			this.lblCookedTimeOutUnit = new System.Windows.Forms.Label();
			this.tCookedTimeOut = new System.Windows.Forms.TextBox();
			this.lblCookedTimeOut = new System.Windows.Forms.Label();
			this.lblPrintedTimeOutUnit = new System.Windows.Forms.Label();
			this.tPrintedTimeOut = new System.Windows.Forms.TextBox();
			this.lblPrintedTimeOut = new System.Windows.Forms.Label();
			this.lblPassTimeOutUnit = new System.Windows.Forms.Label();
			this.tPassTimeOut = new System.Windows.Forms.TextBox();
			this.lblPassTimeOut = new System.Windows.Forms.Label();
			this.lblCookingTimeOutUnit = new System.Windows.Forms.Label();
			this.tCookingTimeOut = new System.Windows.Forms.TextBox();
			this.lblCookingTimeOut = new System.Windows.Forms.Label();
			this.lblPrintingTimeOutUnit = new System.Windows.Forms.Label();
			this.tPrintingTimeOut = new System.Windows.Forms.TextBox();
			this.lblPrintingTimeOut = new System.Windows.Forms.Label();
			this.lblSendTimeOutUnit = new System.Windows.Forms.Label();
			this.tSendTimeOut = new System.Windows.Forms.TextBox();
			this.lblSendTimeOut = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.ChkKitchenTrackingDisplay = new System.Windows.Forms.CheckBox();
			this.gbSetting.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.btnClose.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.btnClose.Location = new System.Drawing.Point(599, 23);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(129, 58);
			this.btnClose.TabIndex = 12;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// gbSetting
			// 
			this.gbSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gbSetting.Controls.Add(this.chkAutoConfirm);
			this.gbSetting.Controls.Add(this.chkAutoDelivery);
			this.gbSetting.Controls.Add(this.pnlKey);
			this.gbSetting.Controls.Add(this.lblCookedTimeOutUnit);
			this.gbSetting.Controls.Add(this.tCookedTimeOut);
			this.gbSetting.Controls.Add(this.lblCookedTimeOut);
			this.gbSetting.Controls.Add(this.lblPrintedTimeOutUnit);
			this.gbSetting.Controls.Add(this.tPrintedTimeOut);
			this.gbSetting.Controls.Add(this.lblPrintedTimeOut);
			this.gbSetting.Controls.Add(this.lblPassTimeOutUnit);
			this.gbSetting.Controls.Add(this.tPassTimeOut);
			this.gbSetting.Controls.Add(this.lblPassTimeOut);
			this.gbSetting.Controls.Add(this.lblCookingTimeOutUnit);
			this.gbSetting.Controls.Add(this.tCookingTimeOut);
			this.gbSetting.Controls.Add(this.lblCookingTimeOut);
			this.gbSetting.Controls.Add(this.lblPrintingTimeOutUnit);
			this.gbSetting.Controls.Add(this.tPrintingTimeOut);
			this.gbSetting.Controls.Add(this.lblPrintingTimeOut);
			this.gbSetting.Controls.Add(this.lblSendTimeOutUnit);
			this.gbSetting.Controls.Add(this.tSendTimeOut);
			this.gbSetting.Controls.Add(this.lblSendTimeOut);
			this.gbSetting.Location = new System.Drawing.Point(24, 83);
			this.gbSetting.Name = "gbSetting";
			this.gbSetting.Size = new System.Drawing.Size(704, 464);
			this.gbSetting.TabIndex = 13;
			this.gbSetting.TabStop = false;
			// 
			// chkAutoConfirm
			// 
			this.chkAutoConfirm.AutoSize = true;
			this.chkAutoConfirm.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.chkAutoConfirm.Location = new System.Drawing.Point(368, 387);
			this.chkAutoConfirm.Name = "chkAutoConfirm";
			this.chkAutoConfirm.Size = new System.Drawing.Size(224, 33);
			this.chkAutoConfirm.TabIndex = 25;
			this.chkAutoConfirm.Text = "Auto Confirm";
			this.chkAutoConfirm.UseVisualStyleBackColor = true;
			this.chkAutoConfirm.CheckedChanged += new System.EventHandler(this.chkAutoConfirm_CheckedChanged);
			// 
			// chkAutoDelivery
			// 
			this.chkAutoDelivery.AutoSize = true;
			this.chkAutoDelivery.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.chkAutoDelivery.Location = new System.Drawing.Point(61, 387);
			this.chkAutoDelivery.Name = "chkAutoDelivery";
			this.chkAutoDelivery.Size = new System.Drawing.Size(240, 33);
			this.chkAutoDelivery.TabIndex = 24;
			this.chkAutoDelivery.Text = "Auto Delivery";
			this.chkAutoDelivery.UseVisualStyleBackColor = true;
			this.chkAutoDelivery.CheckedChanged += new System.EventHandler(this.chkAutoDelivery_CheckedChanged);
			// 
			// pnlKey
			// 
			this.pnlKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlKey.Location = new System.Drawing.Point(427, 30);
			this.pnlKey.Name = "pnlKey";
			this.pnlKey.Size = new System.Drawing.Size(252, 306);
			this.pnlKey.TabIndex = 19;
			// 
			// lblCookedTimeOutUnit
			// 
			this.lblCookedTimeOutUnit.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblCookedTimeOutUnit.Location = new System.Drawing.Point(337, 245);
			this.lblCookedTimeOutUnit.Name = "lblCookedTimeOutUnit";
			this.lblCookedTimeOutUnit.Size = new System.Drawing.Size(81, 36);
			this.lblCookedTimeOutUnit.TabIndex = 18;
			this.lblCookedTimeOutUnit.Text = "Minute";
			this.lblCookedTimeOutUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tCookedTimeOut
			// 
			this.tCookedTimeOut.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.tCookedTimeOut.Location = new System.Drawing.Point(260, 243);
			this.tCookedTimeOut.Name = "tCookedTimeOut";
			this.tCookedTimeOut.Size = new System.Drawing.Size(72, 41);
			this.tCookedTimeOut.TabIndex = 17;
			this.tCookedTimeOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblCookedTimeOut
			// 
			this.lblCookedTimeOut.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblCookedTimeOut.Location = new System.Drawing.Point(9, 243);
			this.lblCookedTimeOut.Name = "lblCookedTimeOut";
			this.lblCookedTimeOut.Size = new System.Drawing.Size(250, 36);
			this.lblCookedTimeOut.TabIndex = 16;
			this.lblCookedTimeOut.Text = "Cooked TimeOut:";
			this.lblCookedTimeOut.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPrintedTimeOutUnit
			// 
			this.lblPrintedTimeOutUnit.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblPrintedTimeOutUnit.Location = new System.Drawing.Point(339, 138);
			this.lblPrintedTimeOutUnit.Name = "lblPrintedTimeOutUnit";
			this.lblPrintedTimeOutUnit.Size = new System.Drawing.Size(81, 36);
			this.lblPrintedTimeOutUnit.TabIndex = 15;
			this.lblPrintedTimeOutUnit.Text = "Minute";
			this.lblPrintedTimeOutUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tPrintedTimeOut
			// 
			this.tPrintedTimeOut.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.tPrintedTimeOut.Location = new System.Drawing.Point(261, 135);
			this.tPrintedTimeOut.Name = "tPrintedTimeOut";
			this.tPrintedTimeOut.Size = new System.Drawing.Size(72, 41);
			this.tPrintedTimeOut.TabIndex = 14;
			this.tPrintedTimeOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblPrintedTimeOut
			// 
			this.lblPrintedTimeOut.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblPrintedTimeOut.Location = new System.Drawing.Point(9, 135);
			this.lblPrintedTimeOut.Name = "lblPrintedTimeOut";
			this.lblPrintedTimeOut.Size = new System.Drawing.Size(250, 36);
			this.lblPrintedTimeOut.TabIndex = 13;
			this.lblPrintedTimeOut.Text = "Printed TimeOut:";
			this.lblPrintedTimeOut.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPassTimeOutUnit
			// 
			this.lblPassTimeOutUnit.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblPassTimeOutUnit.Location = new System.Drawing.Point(340, 297);
			this.lblPassTimeOutUnit.Name = "lblPassTimeOutUnit";
			this.lblPassTimeOutUnit.Size = new System.Drawing.Size(81, 36);
			this.lblPassTimeOutUnit.TabIndex = 12;
			this.lblPassTimeOutUnit.Text = "Minute";
			this.lblPassTimeOutUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tPassTimeOut
			// 
			this.tPassTimeOut.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.tPassTimeOut.Location = new System.Drawing.Point(260, 295);
			this.tPassTimeOut.Name = "tPassTimeOut";
			this.tPassTimeOut.Size = new System.Drawing.Size(72, 41);
			this.tPassTimeOut.TabIndex = 11;
			this.tPassTimeOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblPassTimeOut
			// 
			this.lblPassTimeOut.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblPassTimeOut.Location = new System.Drawing.Point(9, 295);
			this.lblPassTimeOut.Name = "lblPassTimeOut";
			this.lblPassTimeOut.Size = new System.Drawing.Size(250, 36);
			this.lblPassTimeOut.TabIndex = 10;
			this.lblPassTimeOut.Text = "Pass-through TimeOut:";
			this.lblPassTimeOut.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCookingTimeOutUnit
			// 
			this.lblCookingTimeOutUnit.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblCookingTimeOutUnit.Location = new System.Drawing.Point(338, 191);
			this.lblCookingTimeOutUnit.Name = "lblCookingTimeOutUnit";
			this.lblCookingTimeOutUnit.Size = new System.Drawing.Size(81, 36);
			this.lblCookingTimeOutUnit.TabIndex = 9;
			this.lblCookingTimeOutUnit.Text = "Minute";
			this.lblCookingTimeOutUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tCookingTimeOut
			// 
			this.tCookingTimeOut.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.tCookingTimeOut.Location = new System.Drawing.Point(261, 189);
			this.tCookingTimeOut.Name = "tCookingTimeOut";
			this.tCookingTimeOut.Size = new System.Drawing.Size(72, 41);
			this.tCookingTimeOut.TabIndex = 8;
			this.tCookingTimeOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblCookingTimeOut
			// 
			this.lblCookingTimeOut.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblCookingTimeOut.Location = new System.Drawing.Point(9, 189);
			this.lblCookingTimeOut.Name = "lblCookingTimeOut";
			this.lblCookingTimeOut.Size = new System.Drawing.Size(250, 36);
			this.lblCookingTimeOut.TabIndex = 7;
			this.lblCookingTimeOut.Text = "Cooking TimeOut:";
			this.lblCookingTimeOut.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPrintingTimeOutUnit
			// 
			this.lblPrintingTimeOutUnit.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblPrintingTimeOutUnit.Location = new System.Drawing.Point(338, 84);
			this.lblPrintingTimeOutUnit.Name = "lblPrintingTimeOutUnit";
			this.lblPrintingTimeOutUnit.Size = new System.Drawing.Size(81, 36);
			this.lblPrintingTimeOutUnit.TabIndex = 6;
			this.lblPrintingTimeOutUnit.Text = "Minute";
			this.lblPrintingTimeOutUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tPrintingTimeOut
			// 
			this.tPrintingTimeOut.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.tPrintingTimeOut.Location = new System.Drawing.Point(261, 82);
			this.tPrintingTimeOut.Name = "tPrintingTimeOut";
			this.tPrintingTimeOut.Size = new System.Drawing.Size(72, 41);
			this.tPrintingTimeOut.TabIndex = 5;
			this.tPrintingTimeOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblPrintingTimeOut
			// 
			this.lblPrintingTimeOut.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblPrintingTimeOut.Location = new System.Drawing.Point(9, 82);
			this.lblPrintingTimeOut.Name = "lblPrintingTimeOut";
			this.lblPrintingTimeOut.Size = new System.Drawing.Size(250, 36);
			this.lblPrintingTimeOut.TabIndex = 4;
			this.lblPrintingTimeOut.Text = "Printing TimeOut:";
			this.lblPrintingTimeOut.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSendTimeOutUnit
			// 
			this.lblSendTimeOutUnit.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblSendTimeOutUnit.Location = new System.Drawing.Point(338, 30);
			this.lblSendTimeOutUnit.Name = "lblSendTimeOutUnit";
			this.lblSendTimeOutUnit.Size = new System.Drawing.Size(81, 36);
			this.lblSendTimeOutUnit.TabIndex = 3;
			this.lblSendTimeOutUnit.Text = "Minute";
			this.lblSendTimeOutUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tSendTimeOut
			// 
			this.tSendTimeOut.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.tSendTimeOut.Location = new System.Drawing.Point(261, 28);
			this.tSendTimeOut.Name = "tSendTimeOut";
			this.tSendTimeOut.Size = new System.Drawing.Size(72, 41);
			this.tSendTimeOut.TabIndex = 2;
			this.tSendTimeOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblSendTimeOut
			// 
			this.lblSendTimeOut.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblSendTimeOut.Location = new System.Drawing.Point(9, 28);
			this.lblSendTimeOut.Name = "lblSendTimeOut";
			this.lblSendTimeOut.Size = new System.Drawing.Size(250, 36);
			this.lblSendTimeOut.TabIndex = 1;
			this.lblSendTimeOut.Text = "Send TimeOut:";
			this.lblSendTimeOut.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblTitle.Location = new System.Drawing.Point(24, 19);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(559, 58);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Kitchen Tracking Setting";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ChkKitchenTrackingDisplay
			// 
			this.ChkKitchenTrackingDisplay.AutoSize = true;
			this.ChkKitchenTrackingDisplay.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.ChkKitchenTrackingDisplay.Location = new System.Drawing.Point(451, 555);
			this.ChkKitchenTrackingDisplay.Name = "ChkKitchenTrackingDisplay";
			this.ChkKitchenTrackingDisplay.Size = new System.Drawing.Size(144, 33);
			this.ChkKitchenTrackingDisplay.TabIndex = 14;
			this.ChkKitchenTrackingDisplay.Text = "Display";
			this.ChkKitchenTrackingDisplay.UseVisualStyleBackColor = true;
			// 
			// FrmKitchenTrackingSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(754, 600);
			this.Controls.Add(this.ChkKitchenTrackingDisplay);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.gbSetting);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FrmKitchenTrackingSetting";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FrmKitchenTracking";
			this.Load += new System.EventHandler(this.FrmKitchenTrackingSetting_Load);
			this.gbSetting.ResumeLayout(false);
			this.gbSetting.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
