namespace BELVANIA.QuickMeal
{
	partial class POSFormCustomer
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

		#region 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(POSFormCustomer));
			this.pnlCategory = new System.Windows.Forms.Panel();
			this.pnlProduct = new System.Windows.Forms.Panel();
			this.pnlOrder = new System.Windows.Forms.Panel();
			this.lblTime = new System.Windows.Forms.Label();
			this.lblOrderTime = new System.Windows.Forms.Label();
			this.lblTerminalName = new System.Windows.Forms.Label();
			this.lblNowTime = new System.Windows.Forms.Label();
			this.myCommandButtonNET1 = new Namtuk.MyCommandButtonNET();
			this.btnEditItemQty = new Namtuk.MyCommandButtonNET();
			this.btnSendOrder = new Namtuk.MyCommandButtonNET();
			this.btnDeleteItem = new Namtuk.MyCommandButtonNET();
			this.lblTotal = new System.Windows.Forms.Label();
			this.pnlTotal = new System.Windows.Forms.Panel();
			this.lblGiftCard = new System.Windows.Forms.Label();
			this.LblCustomer = new System.Windows.Forms.Label();
			this.btnQuickOrder = new Namtuk.MyCommandButtonNET();
			this.btnTakeOut = new Namtuk.MyCommandButtonNET();
			this.pnlQO = new System.Windows.Forms.Panel();
			this.btnOption = new Namtuk.MyCommandButtonNET();
			this.btnBarExit = new Namtuk.MyCommandButtonNET();
			this.pnlTotal.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlCategory
			// 
			this.pnlCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlCategory.BackColor = System.Drawing.Color.Transparent;
			this.pnlCategory.Location = new System.Drawing.Point(399, 440);
			this.pnlCategory.Name = "pnlCategory";
			this.pnlCategory.Size = new System.Drawing.Size(613, 310);
			this.pnlCategory.TabIndex = 5;
			// 
			// pnlProduct
			// 
			this.pnlProduct.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlProduct.BackColor = System.Drawing.Color.Transparent;
			this.pnlProduct.Location = new System.Drawing.Point(398, 70);
			this.pnlProduct.Name = "pnlProduct";
			this.pnlProduct.Size = new System.Drawing.Size(614, 370);
			this.pnlProduct.TabIndex = 3;
			// 
			// pnlOrder
			// 
			this.pnlOrder.BackColor = System.Drawing.Color.White;
			this.pnlOrder.Location = new System.Drawing.Point(9, 70);
			this.pnlOrder.Name = "pnlOrder";
			this.pnlOrder.Size = new System.Drawing.Size(385, 584);
			this.pnlOrder.TabIndex = 1;
			// 
			// lblTime
			// 
			this.lblTime.BackColor = System.Drawing.Color.Transparent;
			this.lblTime.Location = new System.Drawing.Point(974, 752);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(35, 12);
			this.lblTime.TabIndex = 7;
			this.lblTime.Visible = false;
			// 
			// lblOrderTime
			// 
			this.lblOrderTime.AutoSize = true;
			this.lblOrderTime.BackColor = System.Drawing.Color.Transparent;
			this.lblOrderTime.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblOrderTime.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblOrderTime.Location = new System.Drawing.Point(7, 751);
			this.lblOrderTime.Name = "lblOrderTime";
			this.lblOrderTime.Size = new System.Drawing.Size(96, 12);
			this.lblOrderTime.TabIndex = 9;
			this.lblOrderTime.Text = "item:10:26 AM";
			// 
			// lblTerminalName
			// 
			this.lblTerminalName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTerminalName.AutoSize = true;
			this.lblTerminalName.BackColor = System.Drawing.Color.Transparent;
			this.lblTerminalName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
			this.lblTerminalName.ForeColor = System.Drawing.SystemColors.Window;
			this.lblTerminalName.Location = new System.Drawing.Point(867, 852);
			this.lblTerminalName.Name = "lblTerminalName";
			this.lblTerminalName.Size = new System.Drawing.Size(0, 12);
			this.lblTerminalName.TabIndex = 14;
			// 
			// lblNowTime
			// 
			this.lblNowTime.BackColor = System.Drawing.Color.Transparent;
			this.lblNowTime.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblNowTime.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblNowTime.Location = new System.Drawing.Point(848, 750);
			this.lblNowTime.Name = "lblNowTime";
			this.lblNowTime.Size = new System.Drawing.Size(161, 12);
			this.lblNowTime.TabIndex = 15;
			this.lblNowTime.Text = "item:10:26 AM";
			this.lblNowTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// myCommandButtonNET1
			// 
			this.myCommandButtonNET1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.myCommandButtonNET1.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
			this.myCommandButtonNET1.BackColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(209)))), ((int)(((byte)(239)))));
			this.myCommandButtonNET1.BackColorFocus = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.myCommandButtonNET1.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
			this.myCommandButtonNET1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.myCommandButtonNET1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
			this.myCommandButtonNET1.Depth = ((short)(2));
			this.myCommandButtonNET1.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Enter_Press_Click;
			this.myCommandButtonNET1.DropDownPicture = null;
			this.myCommandButtonNET1.DropDownWidth = ((short)(18));
			this.myCommandButtonNET1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.myCommandButtonNET1.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
			this.myCommandButtonNET1.ForeColorDown = System.Drawing.SystemColors.ControlText;
			this.myCommandButtonNET1.ForeColorFocus = System.Drawing.SystemColors.ControlText;
			this.myCommandButtonNET1.ForeColorOver = System.Drawing.SystemColors.HotTrack;
			this.myCommandButtonNET1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			this.myCommandButtonNET1.Image = null;
			this.myCommandButtonNET1.ImageDisabled = null;
			this.myCommandButtonNET1.ImageDown = null;
			this.myCommandButtonNET1.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
			this.myCommandButtonNET1.ImageFocus = null;
			this.myCommandButtonNET1.ImageOffset = new System.Drawing.Point(0, 0);
			this.myCommandButtonNET1.ImageOver = null;
			this.myCommandButtonNET1.Location = new System.Drawing.Point(0, 0);
			this.myCommandButtonNET1.Name = "myCommandButtonNET1";
			this.myCommandButtonNET1.Size = new System.Drawing.Size(115, 27);
			this.myCommandButtonNET1.TabIndex = 0;
			this.myCommandButtonNET1.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
			this.myCommandButtonNET1.TextEffectSize = 1F;
			this.myCommandButtonNET1.TextFadeCycle = ((short)(-1));
			this.myCommandButtonNET1.TextFadeSpeed = ((short)(10));
			this.myCommandButtonNET1.TextOffset = new System.Drawing.Point(0, 0);
			this.myCommandButtonNET1.UseVisualStyleBackColor = false;
			// 
			// btnEditItemQty
			// 
			this.btnEditItemQty.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VisualStudio2005;
			this.btnEditItemQty.BackColor = System.Drawing.Color.DarkKhaki;
			this.btnEditItemQty.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(209)))), ((int)(((byte)(255)))));
			this.btnEditItemQty.BackColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(209)))), ((int)(((byte)(239)))));
			this.btnEditItemQty.BackColorFocus = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
			this.btnEditItemQty.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
			this.btnEditItemQty.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnEditItemQty.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(127)))), ((int)(((byte)(187)))));
			this.btnEditItemQty.Depth = ((short)(2));
			this.btnEditItemQty.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Enter_Press_Click;
			this.btnEditItemQty.DropDownPicture = null;
			this.btnEditItemQty.DropDownWidth = ((short)(18));
			this.btnEditItemQty.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold);
			this.btnEditItemQty.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnEditItemQty.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
			this.btnEditItemQty.ForeColorDown = System.Drawing.SystemColors.ControlText;
			this.btnEditItemQty.ForeColorFocus = System.Drawing.SystemColors.ControlText;
			this.btnEditItemQty.ForeColorOver = System.Drawing.SystemColors.ControlText;
			this.btnEditItemQty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			this.btnEditItemQty.Image = null;
			this.btnEditItemQty.ImageDisabled = null;
			this.btnEditItemQty.ImageDown = null;
			this.btnEditItemQty.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
			this.btnEditItemQty.ImageFocus = null;
			this.btnEditItemQty.ImageOffset = new System.Drawing.Point(0, 0);
			this.btnEditItemQty.ImageOver = null;
			this.btnEditItemQty.Location = new System.Drawing.Point(272, 9);
			this.btnEditItemQty.Name = "btnEditItemQty";
			this.btnEditItemQty.ShowFocus = false;
			this.btnEditItemQty.Size = new System.Drawing.Size(130, 50);
			this.btnEditItemQty.TabIndex = 16;
			this.btnEditItemQty.Text = "修改数量";
			this.btnEditItemQty.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
			this.btnEditItemQty.TextEffectSize = 1F;
			this.btnEditItemQty.TextFadeCycle = ((short)(-1));
			this.btnEditItemQty.TextFadeSpeed = ((short)(10));
			this.btnEditItemQty.TextOffset = new System.Drawing.Point(0, 0);
			this.btnEditItemQty.UseVisualStyleBackColor = false;
			this.btnEditItemQty.Click += new System.EventHandler(this.btnEditItemQty_Click);
			// 
			// btnSendOrder
			// 
			this.btnSendOrder.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VisualStudio2005;
			this.btnSendOrder.BackColor = System.Drawing.Color.YellowGreen;
			this.btnSendOrder.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.btnSendOrder.BackColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(209)))), ((int)(((byte)(239)))));
			this.btnSendOrder.BackColorFocus = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
			this.btnSendOrder.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
			this.btnSendOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnSendOrder.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(127)))), ((int)(((byte)(187)))));
			this.btnSendOrder.Depth = ((short)(2));
			this.btnSendOrder.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Enter_Press_Click;
			this.btnSendOrder.DropDownPicture = null;
			this.btnSendOrder.DropDownWidth = ((short)(18));
			this.btnSendOrder.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnSendOrder.ForeColor = System.Drawing.Color.Black;
			this.btnSendOrder.ForeColorDisabled = System.Drawing.Color.Silver;
			this.btnSendOrder.ForeColorDown = System.Drawing.Color.DimGray;
			this.btnSendOrder.ForeColorFocus = System.Drawing.Color.DimGray;
			this.btnSendOrder.ForeColorOver = System.Drawing.Color.LightGray;
			this.btnSendOrder.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			this.btnSendOrder.Image = null;
			this.btnSendOrder.ImageDisabled = null;
			this.btnSendOrder.ImageDown = null;
			this.btnSendOrder.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
			this.btnSendOrder.ImageFocus = null;
			this.btnSendOrder.ImageOffset = new System.Drawing.Point(0, 0);
			this.btnSendOrder.ImageOver = null;
			this.btnSendOrder.Location = new System.Drawing.Point(701, 9);
			this.btnSendOrder.Name = "btnSendOrder";
			this.btnSendOrder.ShowFocus = false;
			this.btnSendOrder.Size = new System.Drawing.Size(190, 50);
			this.btnSendOrder.TabIndex = 17;
			this.btnSendOrder.Text = "确认下单";
			this.btnSendOrder.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
			this.btnSendOrder.TextEffectSize = 1F;
			this.btnSendOrder.TextFadeCycle = ((short)(-1));
			this.btnSendOrder.TextFadeSpeed = ((short)(10));
			this.btnSendOrder.TextOffset = new System.Drawing.Point(0, 0);
			this.btnSendOrder.UseVisualStyleBackColor = false;
			this.btnSendOrder.Click += new System.EventHandler(this.btnSendOrder_Click);
			// 
			// btnDeleteItem
			// 
			this.btnDeleteItem.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VisualStudio2005;
			this.btnDeleteItem.BackColor = System.Drawing.Color.DarkKhaki;
			this.btnDeleteItem.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(209)))), ((int)(((byte)(255)))));
			this.btnDeleteItem.BackColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(209)))), ((int)(((byte)(239)))));
			this.btnDeleteItem.BackColorFocus = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
			this.btnDeleteItem.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
			this.btnDeleteItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnDeleteItem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(127)))), ((int)(((byte)(187)))));
			this.btnDeleteItem.Depth = ((short)(2));
			this.btnDeleteItem.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Enter_Press_Click;
			this.btnDeleteItem.DropDownPicture = null;
			this.btnDeleteItem.DropDownWidth = ((short)(18));
			this.btnDeleteItem.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold);
			this.btnDeleteItem.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnDeleteItem.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
			this.btnDeleteItem.ForeColorDown = System.Drawing.SystemColors.ControlText;
			this.btnDeleteItem.ForeColorFocus = System.Drawing.SystemColors.ControlText;
			this.btnDeleteItem.ForeColorOver = System.Drawing.SystemColors.ControlText;
			this.btnDeleteItem.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			this.btnDeleteItem.Image = null;
			this.btnDeleteItem.ImageDisabled = null;
			this.btnDeleteItem.ImageDown = null;
			this.btnDeleteItem.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
			this.btnDeleteItem.ImageFocus = null;
			this.btnDeleteItem.ImageOffset = new System.Drawing.Point(0, 0);
			this.btnDeleteItem.ImageOver = null;
			this.btnDeleteItem.Location = new System.Drawing.Point(9, 9);
			this.btnDeleteItem.Name = "btnDeleteItem";
			this.btnDeleteItem.ShowFocus = false;
			this.btnDeleteItem.Size = new System.Drawing.Size(130, 50);
			this.btnDeleteItem.TabIndex = 24;
			this.btnDeleteItem.Text = "取消产品";
			this.btnDeleteItem.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
			this.btnDeleteItem.TextEffectSize = 1F;
			this.btnDeleteItem.TextFadeCycle = ((short)(-1));
			this.btnDeleteItem.TextFadeSpeed = ((short)(10));
			this.btnDeleteItem.TextOffset = new System.Drawing.Point(0, 0);
			this.btnDeleteItem.UseVisualStyleBackColor = false;
			this.btnDeleteItem.Click += new System.EventHandler(this.btnDeleteItem_Click);
			// 
			// lblTotal
			// 
			this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTotal.BackColor = System.Drawing.Color.Transparent;
			this.lblTotal.Font = new System.Drawing.Font("宋体", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblTotal.Location = new System.Drawing.Point(221, 14);
			this.lblTotal.Name = "lblTotal";
			this.lblTotal.Size = new System.Drawing.Size(161, 35);
			this.lblTotal.TabIndex = 37;
			this.lblTotal.Text = "$9999.99";
			this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pnlTotal
			// 
			this.pnlTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlTotal.BackColor = System.Drawing.Color.Firebrick;
			this.pnlTotal.Controls.Add(this.lblGiftCard);
			this.pnlTotal.Controls.Add(this.LblCustomer);
			this.pnlTotal.Controls.Add(this.lblTotal);
			this.pnlTotal.Location = new System.Drawing.Point(8, 660);
			this.pnlTotal.Name = "pnlTotal";
			this.pnlTotal.Size = new System.Drawing.Size(385, 65);
			this.pnlTotal.TabIndex = 41;
			// 
			// lblGiftCard
			// 
			this.lblGiftCard.BackColor = System.Drawing.Color.Transparent;
			this.lblGiftCard.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblGiftCard.Location = new System.Drawing.Point(101, 14);
			this.lblGiftCard.Name = "lblGuest";
			this.lblGiftCard.Size = new System.Drawing.Size(114, 35);
			this.lblGiftCard.TabIndex = 43;
			this.lblGiftCard.Text = "￥9999";
			this.lblGiftCard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LblCustomer
			// 
			this.LblCustomer.BackColor = System.Drawing.Color.Transparent;
			this.LblCustomer.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.LblCustomer.Location = new System.Drawing.Point(0, 14);
			this.LblCustomer.Name = "LblCustomer";
			this.LblCustomer.Size = new System.Drawing.Size(103, 35);
			this.LblCustomer.TabIndex = 41;
			this.LblCustomer.Text = "客户客户";
			this.LblCustomer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnQuickOrder
			// 
			this.btnQuickOrder.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VisualStudio2005;
			this.btnQuickOrder.BackColor = System.Drawing.Color.DarkKhaki;
			this.btnQuickOrder.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(209)))), ((int)(((byte)(255)))));
			this.btnQuickOrder.BackColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(209)))), ((int)(((byte)(239)))));
			this.btnQuickOrder.BackColorFocus = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
			this.btnQuickOrder.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
			this.btnQuickOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnQuickOrder.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(127)))), ((int)(((byte)(187)))));
			this.btnQuickOrder.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Visual_Studio_2008_Scenic_Ribbon;
			this.btnQuickOrder.Depth = ((short)(2));
			this.btnQuickOrder.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Enter_Press_Click;
			this.btnQuickOrder.DropDownPicture = null;
			this.btnQuickOrder.DropDownWidth = ((short)(18));
			this.btnQuickOrder.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold);
			this.btnQuickOrder.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnQuickOrder.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
			this.btnQuickOrder.ForeColorDown = System.Drawing.SystemColors.ControlText;
			this.btnQuickOrder.ForeColorFocus = System.Drawing.SystemColors.ControlText;
			this.btnQuickOrder.ForeColorOver = System.Drawing.SystemColors.ControlText;
			this.btnQuickOrder.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			this.btnQuickOrder.Image = null;
			this.btnQuickOrder.ImageDisabled = null;
			this.btnQuickOrder.ImageDown = null;
			this.btnQuickOrder.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
			this.btnQuickOrder.ImageFocus = null;
			this.btnQuickOrder.ImageOffset = new System.Drawing.Point(0, 0);
			this.btnQuickOrder.ImageOver = null;
			this.btnQuickOrder.Location = new System.Drawing.Point(536, 9);
			this.btnQuickOrder.Name = "btnQuickOrder";
			this.btnQuickOrder.ShowFocus = false;
			this.btnQuickOrder.Size = new System.Drawing.Size(130, 50);
			this.btnQuickOrder.TabIndex = 57;
			this.btnQuickOrder.Text = "拼音下单";
			this.btnQuickOrder.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
			this.btnQuickOrder.TextEffectSize = 1F;
			this.btnQuickOrder.TextFadeCycle = ((short)(-1));
			this.btnQuickOrder.TextFadeSpeed = ((short)(10));
			this.btnQuickOrder.TextOffset = new System.Drawing.Point(0, 0);
			this.btnQuickOrder.UseVisualStyleBackColor = false;
			this.btnQuickOrder.Click += new System.EventHandler(this.btnQuickOrder_Click);
			// 
			// btnTakeOut
			// 
			this.btnTakeOut.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VisualStudio2005;
			this.btnTakeOut.BackColor = System.Drawing.Color.DarkKhaki;
			this.btnTakeOut.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(209)))), ((int)(((byte)(255)))));
			this.btnTakeOut.BackColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(209)))), ((int)(((byte)(239)))));
			this.btnTakeOut.BackColorFocus = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
			this.btnTakeOut.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
			this.btnTakeOut.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnTakeOut.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(127)))), ((int)(((byte)(187)))));
			this.btnTakeOut.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Visual_Studio_2008_Scenic_Ribbon;
			this.btnTakeOut.Depth = ((short)(2));
			this.btnTakeOut.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Enter_Press_Click;
			this.btnTakeOut.DropDownPicture = null;
			this.btnTakeOut.DropDownWidth = ((short)(18));
			this.btnTakeOut.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold);
			this.btnTakeOut.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnTakeOut.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
			this.btnTakeOut.ForeColorDown = System.Drawing.SystemColors.ControlText;
			this.btnTakeOut.ForeColorFocus = System.Drawing.SystemColors.ControlText;
			this.btnTakeOut.ForeColorOver = System.Drawing.SystemColors.ControlText;
			this.btnTakeOut.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			this.btnTakeOut.Image = null;
			this.btnTakeOut.ImageDisabled = null;
			this.btnTakeOut.ImageDown = null;
			this.btnTakeOut.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
			this.btnTakeOut.ImageFocus = null;
			this.btnTakeOut.ImageOffset = new System.Drawing.Point(0, 0);
			this.btnTakeOut.ImageOver = null;
			this.btnTakeOut.Location = new System.Drawing.Point(404, 9);
			this.btnTakeOut.Name = "btnTakeOut";
			this.btnTakeOut.ShowFocus = false;
			this.btnTakeOut.Size = new System.Drawing.Size(130, 50);
			this.btnTakeOut.TabIndex = 59;
			this.btnTakeOut.Text = "打包带走";
			this.btnTakeOut.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
			this.btnTakeOut.TextEffectSize = 1F;
			this.btnTakeOut.TextFadeCycle = ((short)(-1));
			this.btnTakeOut.TextFadeSpeed = ((short)(10));
			this.btnTakeOut.TextOffset = new System.Drawing.Point(0, 0);
			this.btnTakeOut.UseVisualStyleBackColor = false;
			// 
			// pnlQO
			// 
			this.pnlQO.Location = new System.Drawing.Point(971, 151);
			this.pnlQO.Name = "pnlQO";
			this.pnlQO.Size = new System.Drawing.Size(623, 655);
			this.pnlQO.TabIndex = 61;
			// 
			// btnOption
			// 
			this.btnOption.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VisualStudio2005;
			this.btnOption.BackColor = System.Drawing.Color.DarkKhaki;
			this.btnOption.BackColorDisabled = System.Drawing.Color.PaleGoldenrod;
			this.btnOption.BackColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(209)))), ((int)(((byte)(239)))));
			this.btnOption.BackColorFocus = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
			this.btnOption.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
			this.btnOption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnOption.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(127)))), ((int)(((byte)(187)))));
			this.btnOption.Depth = ((short)(2));
			this.btnOption.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Enter_Press_Click;
			this.btnOption.DropDownPicture = null;
			this.btnOption.DropDownWidth = ((short)(18));
			this.btnOption.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold);
			this.btnOption.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnOption.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
			this.btnOption.ForeColorDown = System.Drawing.SystemColors.ControlText;
			this.btnOption.ForeColorFocus = System.Drawing.SystemColors.ControlText;
			this.btnOption.ForeColorOver = System.Drawing.SystemColors.ControlText;
			this.btnOption.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			this.btnOption.Image = null;
			this.btnOption.ImageDisabled = null;
			this.btnOption.ImageDown = null;
			this.btnOption.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
			this.btnOption.ImageFocus = null;
			this.btnOption.ImageOffset = new System.Drawing.Point(0, 0);
			this.btnOption.ImageOver = null;
			this.btnOption.Location = new System.Drawing.Point(140, 9);
			this.btnOption.Name = "btnOption";
			this.btnOption.ShowFocus = false;
			this.btnOption.Size = new System.Drawing.Size(130, 50);
			this.btnOption.TabIndex = 62;
			this.btnOption.Text = "口味调整";
			this.btnOption.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
			this.btnOption.TextEffectSize = 1F;
			this.btnOption.TextFadeCycle = ((short)(-1));
			this.btnOption.TextFadeSpeed = ((short)(10));
			this.btnOption.TextOffset = new System.Drawing.Point(0, 0);
			this.btnOption.UseVisualStyleBackColor = false;
			this.btnOption.Click += new System.EventHandler(this.btnOption_Click);
			// 
			// btnBarExit
			// 
			this.btnBarExit.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VisualStudio2005;
			this.btnBarExit.BackColor = System.Drawing.Color.DarkKhaki;
			this.btnBarExit.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(209)))), ((int)(((byte)(255)))));
			this.btnBarExit.BackColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(209)))), ((int)(((byte)(239)))));
			this.btnBarExit.BackColorFocus = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
			this.btnBarExit.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
			this.btnBarExit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnBarExit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(127)))), ((int)(((byte)(187)))));
			this.btnBarExit.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Visual_Studio_2008_Scenic_Ribbon;
			this.btnBarExit.Depth = ((short)(2));
			this.btnBarExit.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Enter_Press_Click;
			this.btnBarExit.DropDownPicture = null;
			this.btnBarExit.DropDownWidth = ((short)(18));
			this.btnBarExit.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold);
			this.btnBarExit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnBarExit.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
			this.btnBarExit.ForeColorDown = System.Drawing.SystemColors.ControlText;
			this.btnBarExit.ForeColorFocus = System.Drawing.SystemColors.ControlText;
			this.btnBarExit.ForeColorOver = System.Drawing.SystemColors.ControlText;
			this.btnBarExit.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			this.btnBarExit.Image = null;
			this.btnBarExit.ImageDisabled = null;
			this.btnBarExit.ImageDown = null;
			this.btnBarExit.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
			this.btnBarExit.ImageFocus = null;
			this.btnBarExit.ImageOffset = new System.Drawing.Point(0, 0);
			this.btnBarExit.ImageOver = null;
			this.btnBarExit.Location = new System.Drawing.Point(934, 9);
			this.btnBarExit.Name = "btnBarExit";
			this.btnBarExit.ShowFocus = false;
			this.btnBarExit.Size = new System.Drawing.Size(78, 50);
			this.btnBarExit.TabIndex = 72;
			this.btnBarExit.Text = "退出";
			this.btnBarExit.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
			this.btnBarExit.TextEffectSize = 1F;
			this.btnBarExit.TextFadeCycle = ((short)(-1));
			this.btnBarExit.TextFadeSpeed = ((short)(10));
			this.btnBarExit.TextOffset = new System.Drawing.Point(0, 0);
			this.btnBarExit.UseVisualStyleBackColor = false;
			this.btnBarExit.Click += new System.EventHandler(this.btnBarExit_Click);
			// 
			// POSFormCustomer
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(1024, 768);
			this.ControlBox = false;
			this.Controls.Add(this.btnBarExit);
			this.Controls.Add(this.btnOption);
			this.Controls.Add(this.pnlQO);
			this.Controls.Add(this.btnTakeOut);
			this.Controls.Add(this.btnQuickOrder);
			this.Controls.Add(this.btnEditItemQty);
			this.Controls.Add(this.pnlTotal);
			this.Controls.Add(this.lblNowTime);
			this.Controls.Add(this.lblOrderTime);
			this.Controls.Add(this.btnSendOrder);
			this.Controls.Add(this.btnDeleteItem);
			this.Controls.Add(this.lblTerminalName);
			this.Controls.Add(this.lblTime);
			this.Controls.Add(this.pnlOrder);
			this.Controls.Add(this.pnlProduct);
			this.Controls.Add(this.pnlCategory);
			this.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "POSFormCustomer";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.POS_Load);
			this.pnlTotal.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Panel pnlCategory;
		private System.Windows.Forms.Panel pnlProduct;
		private System.Windows.Forms.Panel pnlOrder;
		private System.Windows.Forms.Label lblTime;
		private System.Windows.Forms.Label lblOrderTime;
		private System.Windows.Forms.Label lblTerminalName;
		private System.Windows.Forms.Label lblNowTime;
		private Namtuk.MyCommandButtonNET myCommandButtonNET1;
		private Namtuk.MyCommandButtonNET btnEditItemQty;
		private Namtuk.MyCommandButtonNET btnSendOrder;
		private Namtuk.MyCommandButtonNET btnDeleteItem;
		private System.Windows.Forms.Label lblTotal;
		private System.Windows.Forms.Panel pnlTotal;
		private System.Windows.Forms.Label LblCustomer;
		private System.Windows.Forms.Label lblGiftCard;
		private Namtuk.MyCommandButtonNET btnQuickOrder;
		private Namtuk.MyCommandButtonNET btnTakeOut;
		private System.Windows.Forms.Panel pnlQO;
		private Namtuk.MyCommandButtonNET btnOption;
		private Namtuk.MyCommandButtonNET btnBarExit;
	}
}
