/*
 * Modal dialog that collects a head count and a user chosen from FrmSalesUser. Keypad buttons in
 * pnlKeyPad edit tPeople, and clicking the read-only tSalesUser stores the picked user's name and
 * id. OK only sets DialogResult, after which the caller reads People and SalesUserID.
 */
using BELVANIA.Forms.Controls;
using static BELVANIA.Language;
using Namtuk;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BELVANIA.Forms.POS;

public class frmKT : Form
{
	private Label lblTitle;

	private Button btnOK;

	private Label label1;

	private TextBox tPeople;

	private TextBox tSalesUser;

	private Label label2;

	private NumberKeyPad numberKeyPad1;

	private Panel pnlKeyPad;

	private MyCommandButtonNET btn0;

	private MyCommandButtonNET btn3;

	private MyCommandButtonNET btn1;

	private MyCommandButtonNET btn2;

	private MyCommandButtonNET btn6;

	private MyCommandButtonNET btn4;

	private MyCommandButtonNET btn5;

	private MyCommandButtonNET btn9;

	private MyCommandButtonNET btnDel;

	private MyCommandButtonNET btn7;

	private MyCommandButtonNET btn8;

	private IContainer components = null;

	public frmKT(string Title)
	{
		InitializeComponent();
		lblTitle.Text = Title;
	}

	private void frmKT_Load(object sender, EventArgs e)
	{
		// Every control in the panel is wired here, so each must be a MyCommandButtonNET with a
		// non-null Tag, or ctl_Click throws.
		foreach (Control control in pnlKeyPad.Controls)
		{
			control.Click += ctl_Click;
		}
	}

	private void ctl_Click(object sender, EventArgs e)
	{
		string text = ((Control)(MyCommandButtonNET)sender).Tag.ToString();
		if (text.Equals("←", StringComparison.CurrentCultureIgnoreCase))
		{
			text = tPeople.Text.Trim();
			// Backspace drops the last character, so "12" becomes "1" and "1" becomes empty.
			if (text.Length < 2)
			{
				tPeople.Text = string.Empty;
			}
			else
			{
				tPeople.Text = text.Substring(0, text.Length - 1);
			}
		}
		else if (text.Equals("clear", StringComparison.CurrentCultureIgnoreCase))
		{
			tPeople.Text = string.Empty;
		}
		else
		{
			// An "enter" tag adds nothing; any other tag is appended as text.
			if (text.Equals("enter", StringComparison.CurrentCultureIgnoreCase))
			{
				return;
			}
			tPeople.Text += text;
		}
	}

	private void tSalesUser_Click(object sender, EventArgs e)
	{
		FrmSalesUser frmSalesUser = new FrmSalesUser("选择定台人", 0);
		if (frmSalesUser.ShowDialog() == DialogResult.OK)
		{
			tSalesUser.Text = frmSalesUser.SelectedUser.FullName;
			// The id is kept in Tag for SalesUserID to read.
			tSalesUser.Tag = frmSalesUser.SelectedUser.Id;
		}
		frmSalesUser.Dispose();
	}

	private void btnOK_Click(object sender, EventArgs e)
	{
		base.DialogResult = DialogResult.OK;
	}

	/// <summary>
	/// The leading "0" turns empty text into 0; "12" becomes "012", which parses as 12.
	/// </summary>
	public int People => Convert.ToInt32($"0{tPeople.Text.Trim()}");

	/// <summary>
	/// With no user picked, Tag is null and interpolates as empty, so this returns 0.
	/// </summary>
	public int SalesUserID => Convert.ToInt32($"0{tSalesUser.Tag}");

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.lblTitle = new System.Windows.Forms.Label();
		this.btnOK = new System.Windows.Forms.Button();
		this.label1 = new System.Windows.Forms.Label();
		this.tPeople = new System.Windows.Forms.TextBox();
		this.tSalesUser = new System.Windows.Forms.TextBox();
		this.label2 = new System.Windows.Forms.Label();
		this.pnlKeyPad = new System.Windows.Forms.Panel();
		this.btn0 = new Namtuk.MyCommandButtonNET();
		this.btn3 = new Namtuk.MyCommandButtonNET();
		this.btn1 = new Namtuk.MyCommandButtonNET();
		this.btn2 = new Namtuk.MyCommandButtonNET();
		this.btn6 = new Namtuk.MyCommandButtonNET();
		this.btn4 = new Namtuk.MyCommandButtonNET();
		this.btn5 = new Namtuk.MyCommandButtonNET();
		this.btn9 = new Namtuk.MyCommandButtonNET();
		this.btnDel = new Namtuk.MyCommandButtonNET();
		this.btn7 = new Namtuk.MyCommandButtonNET();
		this.btn8 = new Namtuk.MyCommandButtonNET();
		this.pnlKeyPad.SuspendLayout();
		base.SuspendLayout();
		this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.lblTitle.ForeColor = System.Drawing.Color.Red;
		this.lblTitle.Location = new System.Drawing.Point(153, 26);
		this.lblTitle.Name = "lblTitle";
		this.lblTitle.Size = new System.Drawing.Size(290, 45);
		this.lblTitle.TabIndex = 0;
		this.lblTitle.Text = "台号";
		this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.btnOK.Location = new System.Drawing.Point(114, 295);
		this.btnOK.Name = "btnOK";
		this.btnOK.Size = new System.Drawing.Size(164, 57);
		this.btnOK.TabIndex = 1;
		this.btnOK.Text = "开台";
		this.btnOK.UseVisualStyleBackColor = true;
		this.btnOK.Click += new System.EventHandler(btnOK_Click);
		this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.label1.Location = new System.Drawing.Point(45, 116);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(100, 38);
		this.label1.TabIndex = 2;
		this.label1.Text = "人数：";
		this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.tPeople.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.tPeople.Location = new System.Drawing.Point(140, 116);
		this.tPeople.Name = "tPeople";
		this.tPeople.Size = new System.Drawing.Size(138, 38);
		this.tPeople.TabIndex = 3;
		this.tPeople.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		this.tSalesUser.BackColor = System.Drawing.Color.White;
		this.tSalesUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.tSalesUser.Location = new System.Drawing.Point(140, 202);
		this.tSalesUser.Name = "tSalesUser";
		this.tSalesUser.ReadOnly = true;
		this.tSalesUser.Size = new System.Drawing.Size(138, 38);
		this.tSalesUser.TabIndex = 5;
		this.tSalesUser.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		this.tSalesUser.Click += new System.EventHandler(tSalesUser_Click);
		this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.label2.Location = new System.Drawing.Point(18, 202);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(127, 38);
		this.label2.TabIndex = 4;
		this.label2.Text = "定台人：";
		this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.pnlKeyPad.BackColor = System.Drawing.Color.White;
		this.pnlKeyPad.Controls.Add(this.btn0);
		this.pnlKeyPad.Controls.Add(this.btn3);
		this.pnlKeyPad.Controls.Add(this.btn1);
		this.pnlKeyPad.Controls.Add(this.btn2);
		this.pnlKeyPad.Controls.Add(this.btn6);
		this.pnlKeyPad.Controls.Add(this.btn4);
		this.pnlKeyPad.Controls.Add(this.btn5);
		this.pnlKeyPad.Controls.Add(this.btn9);
		this.pnlKeyPad.Controls.Add(this.btnDel);
		this.pnlKeyPad.Controls.Add(this.btn7);
		this.pnlKeyPad.Controls.Add(this.btn8);
		this.pnlKeyPad.Location = new System.Drawing.Point(340, 87);
		this.pnlKeyPad.Name = "pnlKeyPad";
		this.pnlKeyPad.Size = new System.Drawing.Size(252, 275);
		this.pnlKeyPad.TabIndex = 10;
		this.btn0.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecXP;
		this.btn0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.btn0.BackColor = System.Drawing.Color.OrangeRed;
		this.btn0.BackColorDisabled = System.Drawing.Color.Gold;
		this.btn0.BackColorDown = System.Drawing.Color.Red;
		this.btn0.BackColorFocus = System.Drawing.Color.Yellow;
		this.btn0.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
		this.btn0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		this.btn0.BorderColor = System.Drawing.Color.OrangeRed;
		this.btn0.Depth = 2;
		this.btn0.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.ecMouseDown;
		this.btn0.DropDownPicture = null;
		this.btn0.DropDownWidth = 18;
		this.btn0.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25f, System.Drawing.FontStyle.Bold);
		this.btn0.ForeColor = System.Drawing.Color.White;
		this.btn0.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
		this.btn0.ForeColorDown = System.Drawing.Color.White;
		this.btn0.ForeColorFocus = System.Drawing.Color.OrangeRed;
		this.btn0.ForeColorOver = System.Drawing.Color.Red;
		this.btn0.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
		this.btn0.Image = null;
		this.btn0.ImageDisabled = null;
		this.btn0.ImageDown = null;
		this.btn0.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.ecImageEffectNone;
		this.btn0.ImageFocus = null;
		this.btn0.ImageOffset = new System.Drawing.Point(0, 0);
		this.btn0.ImageOver = null;
		this.btn0.Location = new System.Drawing.Point(2, 211);
		this.btn0.Name = "btn0";
		this.btn0.ShowFocus = false;
		this.btn0.Size = new System.Drawing.Size(70, 60);
		this.btn0.TabIndex = 35;
		this.btn0.TabStop = false;
		this.btn0.Tag = "0";
		this.btn0.Text = "0";
		this.btn0.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.ecTextEffNone;
		this.btn0.TextEffectSize = 1f;
		this.btn0.TextFadeCycle = -1;
		this.btn0.TextFadeSpeed = 10;
		this.btn0.TextOffset = new System.Drawing.Point(0, 0);
		this.btn0.UseVisualStyleBackColor = false;
		this.btn3.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecXP;
		this.btn3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.btn3.BackColor = System.Drawing.Color.OrangeRed;
		this.btn3.BackColorDisabled = System.Drawing.Color.Gold;
		this.btn3.BackColorDown = System.Drawing.Color.Red;
		this.btn3.BackColorFocus = System.Drawing.Color.Yellow;
		this.btn3.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
		this.btn3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		this.btn3.BorderColor = System.Drawing.Color.OrangeRed;
		this.btn3.Depth = 2;
		this.btn3.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.ecMouseDown;
		this.btn3.DropDownPicture = null;
		this.btn3.DropDownWidth = 18;
		this.btn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25f, System.Drawing.FontStyle.Bold);
		this.btn3.ForeColor = System.Drawing.Color.White;
		this.btn3.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
		this.btn3.ForeColorDown = System.Drawing.Color.White;
		this.btn3.ForeColorFocus = System.Drawing.Color.OrangeRed;
		this.btn3.ForeColorOver = System.Drawing.Color.Red;
		this.btn3.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
		this.btn3.Image = null;
		this.btn3.ImageDisabled = null;
		this.btn3.ImageDown = null;
		this.btn3.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.ecImageEffectNone;
		this.btn3.ImageFocus = null;
		this.btn3.ImageOffset = new System.Drawing.Point(0, 0);
		this.btn3.ImageOver = null;
		this.btn3.Location = new System.Drawing.Point(178, 142);
		this.btn3.Name = "btn3";
		this.btn3.ShowFocus = false;
		this.btn3.Size = new System.Drawing.Size(70, 60);
		this.btn3.TabIndex = 33;
		this.btn3.TabStop = false;
		this.btn3.Tag = "3";
		this.btn3.Text = "3";
		this.btn3.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.ecTextEffNone;
		this.btn3.TextEffectSize = 1f;
		this.btn3.TextFadeCycle = -1;
		this.btn3.TextFadeSpeed = 10;
		this.btn3.TextOffset = new System.Drawing.Point(0, 0);
		this.btn3.UseVisualStyleBackColor = false;
		this.btn1.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecXP;
		this.btn1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.btn1.BackColor = System.Drawing.Color.OrangeRed;
		this.btn1.BackColorDisabled = System.Drawing.Color.Gold;
		this.btn1.BackColorDown = System.Drawing.Color.Red;
		this.btn1.BackColorFocus = System.Drawing.Color.Yellow;
		this.btn1.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
		this.btn1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		this.btn1.BorderColor = System.Drawing.Color.OrangeRed;
		this.btn1.Depth = 2;
		this.btn1.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.ecMouseDown;
		this.btn1.DropDownPicture = null;
		this.btn1.DropDownWidth = 18;
		this.btn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25f, System.Drawing.FontStyle.Bold);
		this.btn1.ForeColor = System.Drawing.Color.White;
		this.btn1.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
		this.btn1.ForeColorDown = System.Drawing.Color.White;
		this.btn1.ForeColorFocus = System.Drawing.Color.OrangeRed;
		this.btn1.ForeColorOver = System.Drawing.Color.Red;
		this.btn1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
		this.btn1.Image = null;
		this.btn1.ImageDisabled = null;
		this.btn1.ImageDown = null;
		this.btn1.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.ecImageEffectNone;
		this.btn1.ImageFocus = null;
		this.btn1.ImageOffset = new System.Drawing.Point(0, 0);
		this.btn1.ImageOver = null;
		this.btn1.Location = new System.Drawing.Point(2, 142);
		this.btn1.Name = "btn1";
		this.btn1.ShowFocus = false;
		this.btn1.Size = new System.Drawing.Size(70, 60);
		this.btn1.TabIndex = 31;
		this.btn1.TabStop = false;
		this.btn1.Tag = "1";
		this.btn1.Text = "1";
		this.btn1.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.ecTextEffNone;
		this.btn1.TextEffectSize = 1f;
		this.btn1.TextFadeCycle = -1;
		this.btn1.TextFadeSpeed = 10;
		this.btn1.TextOffset = new System.Drawing.Point(0, 0);
		this.btn1.UseVisualStyleBackColor = false;
		this.btn2.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecXP;
		this.btn2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.btn2.BackColor = System.Drawing.Color.OrangeRed;
		this.btn2.BackColorDisabled = System.Drawing.Color.Gold;
		this.btn2.BackColorDown = System.Drawing.Color.Red;
		this.btn2.BackColorFocus = System.Drawing.Color.Yellow;
		this.btn2.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
		this.btn2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		this.btn2.BorderColor = System.Drawing.Color.OrangeRed;
		this.btn2.Depth = 2;
		this.btn2.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.ecMouseDown;
		this.btn2.DropDownPicture = null;
		this.btn2.DropDownWidth = 18;
		this.btn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25f, System.Drawing.FontStyle.Bold);
		this.btn2.ForeColor = System.Drawing.Color.White;
		this.btn2.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
		this.btn2.ForeColorDown = System.Drawing.Color.White;
		this.btn2.ForeColorFocus = System.Drawing.Color.OrangeRed;
		this.btn2.ForeColorOver = System.Drawing.Color.Red;
		this.btn2.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
		this.btn2.Image = null;
		this.btn2.ImageDisabled = null;
		this.btn2.ImageDown = null;
		this.btn2.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.ecImageEffectNone;
		this.btn2.ImageFocus = null;
		this.btn2.ImageOffset = new System.Drawing.Point(0, 0);
		this.btn2.ImageOver = null;
		this.btn2.Location = new System.Drawing.Point(89, 142);
		this.btn2.Name = "btn2";
		this.btn2.ShowFocus = false;
		this.btn2.Size = new System.Drawing.Size(70, 60);
		this.btn2.TabIndex = 30;
		this.btn2.TabStop = false;
		this.btn2.Tag = "2";
		this.btn2.Text = "2";
		this.btn2.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.ecTextEffNone;
		this.btn2.TextEffectSize = 1f;
		this.btn2.TextFadeCycle = -1;
		this.btn2.TextFadeSpeed = 10;
		this.btn2.TextOffset = new System.Drawing.Point(0, 0);
		this.btn2.UseVisualStyleBackColor = false;
		this.btn6.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecXP;
		this.btn6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.btn6.BackColor = System.Drawing.Color.OrangeRed;
		this.btn6.BackColorDisabled = System.Drawing.Color.Gold;
		this.btn6.BackColorDown = System.Drawing.Color.Red;
		this.btn6.BackColorFocus = System.Drawing.Color.Yellow;
		this.btn6.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
		this.btn6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		this.btn6.BorderColor = System.Drawing.Color.OrangeRed;
		this.btn6.Depth = 2;
		this.btn6.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.ecMouseDown;
		this.btn6.DropDownPicture = null;
		this.btn6.DropDownWidth = 18;
		this.btn6.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25f, System.Drawing.FontStyle.Bold);
		this.btn6.ForeColor = System.Drawing.Color.White;
		this.btn6.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
		this.btn6.ForeColorDown = System.Drawing.Color.White;
		this.btn6.ForeColorFocus = System.Drawing.Color.OrangeRed;
		this.btn6.ForeColorOver = System.Drawing.Color.Red;
		this.btn6.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
		this.btn6.Image = null;
		this.btn6.ImageDisabled = null;
		this.btn6.ImageDown = null;
		this.btn6.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.ecImageEffectNone;
		this.btn6.ImageFocus = null;
		this.btn6.ImageOffset = new System.Drawing.Point(0, 0);
		this.btn6.ImageOver = null;
		this.btn6.Location = new System.Drawing.Point(178, 71);
		this.btn6.Name = "btn6";
		this.btn6.ShowFocus = false;
		this.btn6.Size = new System.Drawing.Size(70, 60);
		this.btn6.TabIndex = 29;
		this.btn6.TabStop = false;
		this.btn6.Tag = "6";
		this.btn6.Text = "6";
		this.btn6.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.ecTextEffNone;
		this.btn6.TextEffectSize = 1f;
		this.btn6.TextFadeCycle = -1;
		this.btn6.TextFadeSpeed = 10;
		this.btn6.TextOffset = new System.Drawing.Point(0, 0);
		this.btn6.UseVisualStyleBackColor = false;
		this.btn4.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecXP;
		this.btn4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.btn4.BackColor = System.Drawing.Color.OrangeRed;
		this.btn4.BackColorDisabled = System.Drawing.Color.Gold;
		this.btn4.BackColorDown = System.Drawing.Color.Red;
		this.btn4.BackColorFocus = System.Drawing.Color.Yellow;
		this.btn4.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
		this.btn4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		this.btn4.BorderColor = System.Drawing.Color.OrangeRed;
		this.btn4.Depth = 2;
		this.btn4.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.ecMouseDown;
		this.btn4.DropDownPicture = null;
		this.btn4.DropDownWidth = 18;
		this.btn4.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25f, System.Drawing.FontStyle.Bold);
		this.btn4.ForeColor = System.Drawing.Color.White;
		this.btn4.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
		this.btn4.ForeColorDown = System.Drawing.Color.White;
		this.btn4.ForeColorFocus = System.Drawing.Color.OrangeRed;
		this.btn4.ForeColorOver = System.Drawing.Color.Red;
		this.btn4.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
		this.btn4.Image = null;
		this.btn4.ImageDisabled = null;
		this.btn4.ImageDown = null;
		this.btn4.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.ecImageEffectNone;
		this.btn4.ImageFocus = null;
		this.btn4.ImageOffset = new System.Drawing.Point(0, 0);
		this.btn4.ImageOver = null;
		this.btn4.Location = new System.Drawing.Point(2, 71);
		this.btn4.Name = "btn4";
		this.btn4.ShowFocus = false;
		this.btn4.Size = new System.Drawing.Size(70, 60);
		this.btn4.TabIndex = 27;
		this.btn4.TabStop = false;
		this.btn4.Tag = "4";
		this.btn4.Text = "4";
		this.btn4.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.ecTextEffNone;
		this.btn4.TextEffectSize = 1f;
		this.btn4.TextFadeCycle = -1;
		this.btn4.TextFadeSpeed = 10;
		this.btn4.TextOffset = new System.Drawing.Point(0, 0);
		this.btn4.UseVisualStyleBackColor = false;
		this.btn5.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecXP;
		this.btn5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.btn5.BackColor = System.Drawing.Color.OrangeRed;
		this.btn5.BackColorDisabled = System.Drawing.Color.Gold;
		this.btn5.BackColorDown = System.Drawing.Color.Red;
		this.btn5.BackColorFocus = System.Drawing.Color.Yellow;
		this.btn5.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
		this.btn5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		this.btn5.BorderColor = System.Drawing.Color.OrangeRed;
		this.btn5.Depth = 2;
		this.btn5.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.ecMouseDown;
		this.btn5.DropDownPicture = null;
		this.btn5.DropDownWidth = 18;
		this.btn5.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25f, System.Drawing.FontStyle.Bold);
		this.btn5.ForeColor = System.Drawing.Color.White;
		this.btn5.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
		this.btn5.ForeColorDown = System.Drawing.Color.White;
		this.btn5.ForeColorFocus = System.Drawing.Color.OrangeRed;
		this.btn5.ForeColorOver = System.Drawing.Color.Red;
		this.btn5.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
		this.btn5.Image = null;
		this.btn5.ImageDisabled = null;
		this.btn5.ImageDown = null;
		this.btn5.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.ecImageEffectNone;
		this.btn5.ImageFocus = null;
		this.btn5.ImageOffset = new System.Drawing.Point(0, 0);
		this.btn5.ImageOver = null;
		this.btn5.Location = new System.Drawing.Point(89, 71);
		this.btn5.Name = "btn5";
		this.btn5.ShowFocus = false;
		this.btn5.Size = new System.Drawing.Size(70, 60);
		this.btn5.TabIndex = 26;
		this.btn5.TabStop = false;
		this.btn5.Tag = "5";
		this.btn5.Text = "5";
		this.btn5.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.ecTextEffNone;
		this.btn5.TextEffectSize = 1f;
		this.btn5.TextFadeCycle = -1;
		this.btn5.TextFadeSpeed = 10;
		this.btn5.TextOffset = new System.Drawing.Point(0, 0);
		this.btn5.UseVisualStyleBackColor = false;
		this.btn9.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecXP;
		this.btn9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.btn9.BackColor = System.Drawing.Color.OrangeRed;
		this.btn9.BackColorDisabled = System.Drawing.Color.Gold;
		this.btn9.BackColorDown = System.Drawing.Color.Red;
		this.btn9.BackColorFocus = System.Drawing.Color.Yellow;
		this.btn9.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
		this.btn9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		this.btn9.BorderColor = System.Drawing.Color.OrangeRed;
		this.btn9.Depth = 2;
		this.btn9.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.ecMouseDown;
		this.btn9.DropDownPicture = null;
		this.btn9.DropDownWidth = 18;
		this.btn9.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25f, System.Drawing.FontStyle.Bold);
		this.btn9.ForeColor = System.Drawing.Color.White;
		this.btn9.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
		this.btn9.ForeColorDown = System.Drawing.Color.White;
		this.btn9.ForeColorFocus = System.Drawing.Color.OrangeRed;
		this.btn9.ForeColorOver = System.Drawing.Color.Red;
		this.btn9.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
		this.btn9.Image = null;
		this.btn9.ImageDisabled = null;
		this.btn9.ImageDown = null;
		this.btn9.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.ecImageEffectNone;
		this.btn9.ImageFocus = null;
		this.btn9.ImageOffset = new System.Drawing.Point(0, 0);
		this.btn9.ImageOver = null;
		this.btn9.Location = new System.Drawing.Point(178, 3);
		this.btn9.Name = "btn9";
		this.btn9.ShowFocus = false;
		this.btn9.Size = new System.Drawing.Size(70, 60);
		this.btn9.TabIndex = 25;
		this.btn9.TabStop = false;
		this.btn9.Tag = "9";
		this.btn9.Text = "9";
		this.btn9.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.ecTextEffNone;
		this.btn9.TextEffectSize = 1f;
		this.btn9.TextFadeCycle = -1;
		this.btn9.TextFadeSpeed = 10;
		this.btn9.TextOffset = new System.Drawing.Point(0, 0);
		this.btn9.UseVisualStyleBackColor = false;
		this.btnDel.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecXP;
		this.btnDel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.btnDel.BackColor = System.Drawing.Color.OrangeRed;
		this.btnDel.BackColorDisabled = System.Drawing.Color.Gold;
		this.btnDel.BackColorDown = System.Drawing.Color.Red;
		this.btnDel.BackColorFocus = System.Drawing.Color.Yellow;
		this.btnDel.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
		this.btnDel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		this.btnDel.BorderColor = System.Drawing.Color.OrangeRed;
		this.btnDel.Depth = 2;
		this.btnDel.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.ecMouseDown;
		this.btnDel.DropDownPicture = null;
		this.btnDel.DropDownWidth = 18;
		this.btnDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25f, System.Drawing.FontStyle.Bold);
		this.btnDel.ForeColor = System.Drawing.Color.White;
		this.btnDel.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
		this.btnDel.ForeColorDown = System.Drawing.Color.White;
		this.btnDel.ForeColorFocus = System.Drawing.Color.OrangeRed;
		this.btnDel.ForeColorOver = System.Drawing.Color.Red;
		this.btnDel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
		this.btnDel.Image = null;
		this.btnDel.ImageDisabled = null;
		this.btnDel.ImageDown = null;
		this.btnDel.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.ecImageEffectNone;
		this.btnDel.ImageFocus = null;
		this.btnDel.ImageOffset = new System.Drawing.Point(0, 0);
		this.btnDel.ImageOver = null;
		this.btnDel.Location = new System.Drawing.Point(89, 213);
		this.btnDel.Name = "btnDel";
		this.btnDel.ShowFocus = false;
		this.btnDel.Size = new System.Drawing.Size(159, 57);
		this.btnDel.TabIndex = 24;
		this.btnDel.TabStop = false;
		this.btnDel.Tag = "←";
		this.btnDel.Text = "←";
		this.btnDel.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.ecTextEffNone;
		this.btnDel.TextEffectSize = 1f;
		this.btnDel.TextFadeCycle = -1;
		this.btnDel.TextFadeSpeed = 10;
		this.btnDel.TextOffset = new System.Drawing.Point(0, 0);
		this.btnDel.UseVisualStyleBackColor = false;
		this.btn7.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecXP;
		this.btn7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.btn7.BackColor = System.Drawing.Color.OrangeRed;
		this.btn7.BackColorDisabled = System.Drawing.Color.Gold;
		this.btn7.BackColorDown = System.Drawing.Color.Red;
		this.btn7.BackColorFocus = System.Drawing.Color.Yellow;
		this.btn7.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
		this.btn7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		this.btn7.BorderColor = System.Drawing.Color.OrangeRed;
		this.btn7.Depth = 2;
		this.btn7.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.ecMouseDown;
		this.btn7.DropDownPicture = null;
		this.btn7.DropDownWidth = 18;
		this.btn7.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25f, System.Drawing.FontStyle.Bold);
		this.btn7.ForeColor = System.Drawing.Color.White;
		this.btn7.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
		this.btn7.ForeColorDown = System.Drawing.Color.White;
		this.btn7.ForeColorFocus = System.Drawing.Color.OrangeRed;
		this.btn7.ForeColorOver = System.Drawing.Color.Red;
		this.btn7.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
		this.btn7.Image = null;
		this.btn7.ImageDisabled = null;
		this.btn7.ImageDown = null;
		this.btn7.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.ecImageEffectNone;
		this.btn7.ImageFocus = null;
		this.btn7.ImageOffset = new System.Drawing.Point(0, 0);
		this.btn7.ImageOver = null;
		this.btn7.Location = new System.Drawing.Point(2, 3);
		this.btn7.Name = "btn7";
		this.btn7.ShowFocus = false;
		this.btn7.Size = new System.Drawing.Size(70, 60);
		this.btn7.TabIndex = 23;
		this.btn7.TabStop = false;
		this.btn7.Tag = "7";
		this.btn7.Text = "7";
		this.btn7.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.ecTextEffNone;
		this.btn7.TextEffectSize = 1f;
		this.btn7.TextFadeCycle = -1;
		this.btn7.TextFadeSpeed = 10;
		this.btn7.TextOffset = new System.Drawing.Point(0, 0);
		this.btn7.UseVisualStyleBackColor = false;
		this.btn8.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecXP;
		this.btn8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.btn8.BackColor = System.Drawing.Color.OrangeRed;
		this.btn8.BackColorDisabled = System.Drawing.Color.Gold;
		this.btn8.BackColorDown = System.Drawing.Color.Red;
		this.btn8.BackColorFocus = System.Drawing.Color.Yellow;
		this.btn8.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
		this.btn8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		this.btn8.BorderColor = System.Drawing.Color.OrangeRed;
		this.btn8.Depth = 2;
		this.btn8.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.ecMouseDown;
		this.btn8.DropDownPicture = null;
		this.btn8.DropDownWidth = 18;
		this.btn8.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25f, System.Drawing.FontStyle.Bold);
		this.btn8.ForeColor = System.Drawing.Color.White;
		this.btn8.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
		this.btn8.ForeColorDown = System.Drawing.Color.White;
		this.btn8.ForeColorFocus = System.Drawing.Color.OrangeRed;
		this.btn8.ForeColorOver = System.Drawing.Color.Red;
		this.btn8.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
		this.btn8.Image = null;
		this.btn8.ImageDisabled = null;
		this.btn8.ImageDown = null;
		this.btn8.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.ecImageEffectNone;
		this.btn8.ImageFocus = null;
		this.btn8.ImageOffset = new System.Drawing.Point(0, 0);
		this.btn8.ImageOver = null;
		this.btn8.Location = new System.Drawing.Point(89, 3);
		this.btn8.Name = "btn8";
		this.btn8.ShowFocus = false;
		this.btn8.Size = new System.Drawing.Size(70, 60);
		this.btn8.TabIndex = 22;
		this.btn8.TabStop = false;
		this.btn8.Tag = "8";
		this.btn8.Text = "8";
		this.btn8.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.ecTextEffNone;
		this.btn8.TextEffectSize = 1f;
		this.btn8.TextFadeCycle = -1;
		this.btn8.TextFadeSpeed = 10;
		this.btn8.TextOffset = new System.Drawing.Point(0, 0);
		this.btn8.UseVisualStyleBackColor = false;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(627, 408);
		base.Controls.Add(this.pnlKeyPad);
		base.Controls.Add(this.tSalesUser);
		base.Controls.Add(this.label2);
		base.Controls.Add(this.tPeople);
		base.Controls.Add(this.label1);
		base.Controls.Add(this.btnOK);
		base.Controls.Add(this.lblTitle);
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "frmKT";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		base.Load += new System.EventHandler(frmKT_Load);
		this.pnlKeyPad.ResumeLayout(false);
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
