/*
 * A borderless dialog for entering a 25-character registration code by typing or through an
 * on-screen keypad panel. On load it shows the stored tMacCode and RegCode values, then hooks
 * every control in pnlKeyPad to ctl_Click, which edits whichever control currentControl points at.
 * OK checks the length, asks App.WebService_Register for a type, saves the code with today's date
 * and, if IsReg then reports true, restarts via Program.StopBridaVo and StartBridaVo and closes
 * with OK. btnReReg removes the registration, blanks the store code and closes with Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BELVANIA.Register
{
	public class FrmRegister : Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		private Label lblID;
		private Label lblKey;
		private Button btnOK;
		private TextBox tRegCode;
		private Button btnCancel;
		private Panel pnlKeyPad;
		private Namtuk.MyCommandButtonNET myCommandButtonNET15;
		private Namtuk.MyCommandButtonNET myCommandButtonNET17;
		private Namtuk.MyCommandButtonNET myCommandButtonNET18;
		private Namtuk.MyCommandButtonNET myCommandButtonNET10;
		private Namtuk.MyCommandButtonNET myCommandButtonNET11;
		private Namtuk.MyCommandButtonNET myCommandButtonNET13;
		private Namtuk.MyCommandButtonNET myCommandButtonNET14;
		private Namtuk.MyCommandButtonNET myCommandButtonNET6;
		private Namtuk.MyCommandButtonNET myCommandButtonNET8;
		private Namtuk.MyCommandButtonNET myCommandButtonNET9;
		private Namtuk.MyCommandButtonNET myCommandButtonNET1;
		private Namtuk.MyCommandButtonNET myCommandButtonNET5;
		private Namtuk.MyCommandButtonNET myCommandButtonNET4;
		private Namtuk.MyCommandButtonNET myCommandButtonNET12;
		private Label lblMsg;
		private TextBox tMacCode;
		private Button btnReReg;
		/// <summary>
		/// Target of keypad input; only set to tRegCode on load, so every keypad key edits the
		/// registration code box.
		/// </summary>
		private Control currentControl = null;

		public FrmRegister()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
            string regCode = tRegCode.Text.Trim();
            // Only exactly 25 characters after trimming go on; 24 or 26 characters get the same
            // message as a rejected key.
            if (regCode.Length == 25)
            {
                int regType = App.WebService_Register.GetRegType(regCode);
                // A negative type from GetRegType marks the code as not accepted, and nothing is
                // saved.
                if (regType >= 0)
                {
                    App.WebService_Register.SaveReg(regCode, System.DateTime.Now.Date);
                    // IsReg is read after SaveReg, so it reflects the state after the save.
                    if (App.WebService_Register.IsReg)
                    {
                        // Stop comes before start, so the restart happens with the new
                        // registration already saved.
                        Program.StopBridaVo();
                        Program.StartBridaVo();
                        App.POSInfo(Language.Get("RegisterSuccessfully", "Register successfully!"));
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        App.POSInfo(Language.Get("RegisterFail", "Register fail!"));
                    }

                }
                else
                {
                    lblMsg.Text = Language.Get("LicenseKeyIsNotCorrect", "License key is not correct!");
                }
            }
            else
            {
                lblMsg.Text = Language.Get("LicenseKeyIsNotCorrect", "License key is not correct!");
            }
        }

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void tRegCode_TextChanged(object sender, EventArgs e)
		{
			lblMsg.Text = string.Empty;
			// Every edit clears the previous error; OK is enabled for any non-empty text, and the
			// length is checked only on click.
			btnOK.Enabled = tRegCode.Text.Length > 0;
		}

		private void FrmRegister_Load(object sender, EventArgs e)
		{
			this.currentControl = tRegCode;
			// Disabled before the stored code is written; assigning tRegCode.Text raises
			// TextChanged, which re-enables OK when that code is non-empty.
			btnOK.Enabled = false;

			tMacCode.Text = App.WebService_Register.MacCode;
			tRegCode.Text = App.WebService_Register.RegCode;

			// Every control in the panel gets ctl_Click, so each one needs a non-null Tag.
			foreach (Control c in pnlKeyPad.Controls)
				c.Click += new EventHandler(this.ctl_Click);
		}

		private void ctl_Click(object sender, EventArgs e)
		{
			// The Tag, not the caption, picks the action; the Clr key carries Tag "clear".
			string n = ((Control)sender).Tag.ToString();
			if (n.Equals("←", StringComparison.CurrentCultureIgnoreCase))
			{
				n = this.currentControl.Text.Trim();
				// The text is trimmed before one character is dropped, so "AB " becomes "A".
				if (n.Length < 2)
				{
					this.currentControl.Text = string.Empty;
				}
				else
				{
					this.currentControl.Text = n.Substring(0, n.Length - 1);
				}
			}
			else if (n.Equals("clear", StringComparison.CurrentCultureIgnoreCase))
			{
				this.currentControl.Text = string.Empty;
			}
			else if (n.Equals("enter", StringComparison.CurrentCultureIgnoreCase))
			{
				// Runs the same checks as the OK button, even while OK is disabled.
				btnOK_Click(null, null);
			}
			else
			{
				// Keys append their Tag with no length check; "00" adds two characters.
				this.currentControl.Text += n;
			}
		}

		private void btnReReg_Click(object sender, EventArgs e)
		{
            App.WebService_Register.RemoveReg();
            App.CurrentStore.StoreCode = "";
            // Update is called after clearing StoreCode so the blank code is stored before the
            // dialog closes.
            App.CurrentStore.Update();
            DialogResult = DialogResult.Cancel;
        }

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

		/// <summary>
		/// Gives each keypad button the shared look and sets its position, size, tab index, Tag and
		/// caption; the Tag is the value ctl_Click acts on.
		/// </summary>
		private void InitKeyButton(Namtuk.MyCommandButtonNET button, string name, Point location, Size size, int tabIndex, string tag, string text)
		{
			Control control = button;
			button.Appearance = (Namtuk.MyCommandButtonNET.ecAppearance)10;
			button.BackColor = Color.FromArgb(0, 64, 0);
			button.BackColorDisabled = Color.Green;
			button.BackColorDown = Color.FromArgb(192, 255, 192);
			button.BackColorFocus = Color.FromArgb(128, 255, 128);
			button.BackColorOver = Color.FromArgb(0, 192, 0);
			button.BackgroundImageLayout = ImageLayout.None;
			button.BorderColor = Color.LimeGreen;
			button.Depth = 2;
			button.DepthEvent = (Namtuk.MyCommandButtonNET.ecEvents)1;
			button.DropDownPicture = null;
			button.DropDownWidth = 18;
			control.Font = new Font("Microsoft Sans Serif", 26.25f, FontStyle.Bold);
			button.ForeColor = Color.White;
			button.ForeColorDisabled = SystemColors.GrayText;
			button.ForeColorDown = Color.White;
			button.ForeColorFocus = Color.OrangeRed;
			button.ForeColorOver = Color.Red;
			button.GradientMode = LinearGradientMode.ForwardDiagonal;
			button.Image = null;
			button.ImageDisabled = null;
			button.ImageDown = null;
			button.ImageEffect = (Namtuk.MyCommandButtonNET.ecImageEffect)0;
			button.ImageFocus = null;
			button.ImageOffset = new Point(0, 0);
			button.ImageOver = null;
			control.Location = location;
			control.Name = name;
			button.ShowFocus = false;
			control.Size = size;
			control.TabIndex = tabIndex;
			// Keypad keys are left out of tab order, so Tab moves only between the text boxes and
			// buttons.
			control.TabStop = false;
			control.Tag = tag;
			control.Text = text;
			button.TextEffect = (Namtuk.MyCommandButtonNET.ecTextEffect)0;
			button.TextEffectSize = 1f;
			button.TextFadeCycle = -1;
			button.TextFadeSpeed = 10;
			button.TextOffset = new Point(0, 0);
			button.UseVisualStyleBackColor = false;
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblID = new Label();
			this.lblKey = new Label();
			this.btnOK = new Button();
			this.tRegCode = new TextBox();
			this.btnCancel = new Button();
			this.pnlKeyPad = new Panel();
			this.myCommandButtonNET15 = new Namtuk.MyCommandButtonNET();
			this.myCommandButtonNET17 = new Namtuk.MyCommandButtonNET();
			this.myCommandButtonNET18 = new Namtuk.MyCommandButtonNET();
			this.myCommandButtonNET10 = new Namtuk.MyCommandButtonNET();
			this.myCommandButtonNET11 = new Namtuk.MyCommandButtonNET();
			this.myCommandButtonNET13 = new Namtuk.MyCommandButtonNET();
			this.myCommandButtonNET14 = new Namtuk.MyCommandButtonNET();
			this.myCommandButtonNET6 = new Namtuk.MyCommandButtonNET();
			this.myCommandButtonNET8 = new Namtuk.MyCommandButtonNET();
			this.myCommandButtonNET9 = new Namtuk.MyCommandButtonNET();
			this.myCommandButtonNET1 = new Namtuk.MyCommandButtonNET();
			this.myCommandButtonNET5 = new Namtuk.MyCommandButtonNET();
			this.myCommandButtonNET4 = new Namtuk.MyCommandButtonNET();
			this.myCommandButtonNET12 = new Namtuk.MyCommandButtonNET();
			this.lblMsg = new Label();
			this.tMacCode = new TextBox();
			this.btnReReg = new Button();
			this.pnlKeyPad.SuspendLayout();
			this.SuspendLayout();
			//
			// lblID
			//
			this.lblID.Location = new Point(19, 43);
			this.lblID.Name = "lblID";
			this.lblID.Size = new Size(100, 25);
			this.lblID.TabIndex = 0;
			this.lblID.Text = "序列号：";
			this.lblID.TextAlign = ContentAlignment.MiddleRight;
			//
			// lblKey
			//
			this.lblKey.Location = new Point(19, 89);
			this.lblKey.Name = "lblKey";
			this.lblKey.Size = new Size(100, 25);
			this.lblKey.TabIndex = 2;
			this.lblKey.Text = "注册码：";
			this.lblKey.TextAlign = ContentAlignment.MiddleRight;
			//
			// btnOK
			//
			this.btnOK.Font = new Font("宋体", 15f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.btnOK.Location = new Point(97, 473);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(137, 54);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "注册";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			//
			// tRegCode
			//
			this.tRegCode.Font = new Font("宋体", 15f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.tRegCode.Location = new Point(124, 87);
			this.tRegCode.Name = "tRegCode";
			this.tRegCode.Size = new Size(453, 30);
			this.tRegCode.TabIndex = 1;
			this.tRegCode.TextChanged += new EventHandler(this.tRegCode_TextChanged);
			//
			// btnCancel
			//
			this.btnCancel.Font = new Font("宋体", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.btnCancel.Location = new Point(268, 472);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(133, 55);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			//
			// pnlKeyPad
			//
			this.pnlKeyPad.BackColor = Color.White;
			this.pnlKeyPad.Controls.Add(this.myCommandButtonNET15);
			this.pnlKeyPad.Controls.Add(this.myCommandButtonNET17);
			this.pnlKeyPad.Controls.Add(this.myCommandButtonNET18);
			this.pnlKeyPad.Controls.Add(this.myCommandButtonNET10);
			this.pnlKeyPad.Controls.Add(this.myCommandButtonNET11);
			this.pnlKeyPad.Controls.Add(this.myCommandButtonNET13);
			this.pnlKeyPad.Controls.Add(this.myCommandButtonNET14);
			this.pnlKeyPad.Controls.Add(this.myCommandButtonNET6);
			this.pnlKeyPad.Controls.Add(this.myCommandButtonNET8);
			this.pnlKeyPad.Controls.Add(this.myCommandButtonNET9);
			this.pnlKeyPad.Controls.Add(this.myCommandButtonNET1);
			this.pnlKeyPad.Controls.Add(this.myCommandButtonNET5);
			this.pnlKeyPad.Controls.Add(this.myCommandButtonNET4);
			this.pnlKeyPad.Controls.Add(this.myCommandButtonNET12);
			this.pnlKeyPad.Location = new Point(173, 134);
			this.pnlKeyPad.Name = "pnlKeyPad";
			this.pnlKeyPad.Size = new Size(309, 287);
			this.pnlKeyPad.TabIndex = 10;
			//
			// keypad buttons
			//
			InitKeyButton(this.myCommandButtonNET15, "myCommandButtonNET15", new Point(158, 218), new Size(148, 65), 37, "Enter", "Enter");
			InitKeyButton(this.myCommandButtonNET17, "myCommandButtonNET17", new Point(2, 218), new Size(70, 65), 35, "0", "0");
			InitKeyButton(this.myCommandButtonNET18, "myCommandButtonNET18", new Point(80, 218), new Size(70, 65), 34, "00", "00");
			InitKeyButton(this.myCommandButtonNET10, "myCommandButtonNET10", new Point(158, 146), new Size(70, 65), 33, "3", "3");
			InitKeyButton(this.myCommandButtonNET11, "myCommandButtonNET11", new Point(236, 146), new Size(70, 65), 32, "clear", "Clr");
			InitKeyButton(this.myCommandButtonNET13, "myCommandButtonNET13", new Point(2, 146), new Size(70, 65), 31, "1", "1");
			InitKeyButton(this.myCommandButtonNET14, "myCommandButtonNET14", new Point(80, 146), new Size(70, 65), 30, "2", "2");
			InitKeyButton(this.myCommandButtonNET6, "myCommandButtonNET6", new Point(158, 75), new Size(70, 65), 29, "6", "6");
			InitKeyButton(this.myCommandButtonNET8, "myCommandButtonNET8", new Point(2, 75), new Size(70, 65), 27, "4", "4");
			InitKeyButton(this.myCommandButtonNET9, "myCommandButtonNET9", new Point(80, 75), new Size(70, 65), 26, "5", "5");
			InitKeyButton(this.myCommandButtonNET1, "myCommandButtonNET1", new Point(158, 3), new Size(70, 65), 25, "9", "9");
			InitKeyButton(this.myCommandButtonNET5, "myCommandButtonNET5", new Point(236, 3), new Size(70, 137), 24, "←", "←");
			InitKeyButton(this.myCommandButtonNET4, "myCommandButtonNET4", new Point(2, 3), new Size(70, 65), 23, "7", "7");
			InitKeyButton(this.myCommandButtonNET12, "myCommandButtonNET12", new Point(80, 3), new Size(70, 65), 22, "8", "8");
			//
			// lblMsg
			//
			this.lblMsg.Font = new Font("宋体", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.lblMsg.ForeColor = Color.Red;
			this.lblMsg.Location = new Point(12, 431);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Size = new Size(630, 38);
			this.lblMsg.TabIndex = 11;
			this.lblMsg.TextAlign = ContentAlignment.MiddleCenter;
			//
			// tMacCode
			//
			this.tMacCode.Font = new Font("宋体", 15f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.tMacCode.Location = new Point(125, 43);
			this.tMacCode.Name = "tMacCode";
			this.tMacCode.ReadOnly = true;
			this.tMacCode.Size = new Size(453, 30);
			this.tMacCode.TabIndex = 12;
			//
			// btnReReg
			//
			this.btnReReg.Font = new Font("宋体", 15f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.btnReReg.Location = new Point(427, 472);
			this.btnReReg.Name = "btnReReg";
			this.btnReReg.Size = new Size(137, 54);
			this.btnReReg.TabIndex = 13;
			this.btnReReg.Text = "反注册";
			this.btnReReg.UseVisualStyleBackColor = true;
			this.btnReReg.Click += new EventHandler(this.btnReReg_Click);
			//
			// FrmRegister
			//
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(677, 567);
			this.Controls.Add(this.btnReReg);
			this.Controls.Add(this.tMacCode);
			this.Controls.Add(this.lblMsg);
			this.Controls.Add(this.pnlKeyPad);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.tRegCode);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblKey);
			this.Controls.Add(this.lblID);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "FrmRegister";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "FrmRegister";
			this.Load += new EventHandler(this.FrmRegister_Load);
			this.pnlKeyPad.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
