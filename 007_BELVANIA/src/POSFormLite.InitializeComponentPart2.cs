/*
 * Finishes the designer layout of POSFormLite. It completes btnPrint, gives every other touch
 * button the same styling apart from position, text, font and Click handler, and then nests the
 * buttons into pnlTotal, pnlOther and gbOrder. Each button is wired to its own handler on the
 * form, so renaming a handler means renaming it here as well. The bottom row of pnlTotal follows
 * the quantity-row grid: btnChangeServer sits at x=1 and btnSplit at x=96, each 96 px wide. btnPay
 * starts at x=190 and spans 192 px to 382, lining up with btnPrint on the row above at y=138.
 */
using System;
using System.Drawing;

using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
using static BELVANIA.Business.Terminal;
using static BELVANIA.Language;
using System.Data.SqlClient;
using BELVANIA.Business.GiftCardService;
namespace BELVANIA
{
    public partial class POSFormLite : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shows "$0.00" until the form writes the order total.
        /// </summary>

        /// <summary>
        /// A label used as a tap target through its Click handler; it starts at "0" until the form
        /// sets it.
        /// </summary>
		/// <summary>
		/// Also clickable through LblCustomer_Click, not only a display field.
		/// </summary>

        /// <summary>
        /// The four 96-px quantity buttons sit at x = 1, 96, 191 and 286, each overlapping its
        /// neighbour by one pixel, so the row ends at 286 + 96 = 382 inside the 383-px pnlTotal.
        /// </summary>

        private System.Windows.Forms.GroupBox gbTransaction;
		/// <summary>
		/// These buttons use the same MyCommandButton type as the configured ones. None of them is
		/// sized, placed or added to a container in InitializeComponentPart2, so each needs that
		/// setup before it can show on the form.
		/// </summary>
		private Namtuk.MyCommandButtonNET.MyCommandButton btnClearQuantity;
		private Namtuk.MyCommandButtonNET.MyCommandButton btnDelItem;
		private Namtuk.MyCommandButtonNET.MyCommandButton btnEditItem;
		private Namtuk.MyCommandButtonNET.MyCommandButton btnItemTax;
		private Namtuk.MyCommandButtonNET.MyCommandButton btnPaySplit;
		private Namtuk.MyCommandButtonNET.MyCommandButton btnNoPay;
		private Namtuk.MyCommandButtonNET.MyCommandButton btnOpenDrawer;
		private Namtuk.MyCommandButtonNET.MyCommandButton btnOrderPreview;
		private Namtuk.MyCommandButtonNET.MyCommandButton btnPaySelect;
		private Namtuk.MyCommandButtonNET.MyCommandButton btnItemAddNew;
        private System.Windows.Forms.GroupBox gbTakeout;
        private Namtuk.MyCommandButtonNET.MyCommandButton btnDriverMe;
        private Namtuk.MyCommandButtonNET.MyCommandButton btnDriverName;
        private Namtuk.MyCommandButtonNET.MyCommandButton btnCall;
        private Namtuk.MyCommandButtonNET.MyCommandButton btnCallTime;
        private Namtuk.MyCommandButtonNET.MyCommandButton btnOutTime;
        private Namtuk.MyCommandButtonNET.MyCommandButton btnFrequent;

        /// <summary>
        /// Assigns properties on controls that must already be constructed, so it has to run after
        /// they are created; a null field throws NullReferenceException here. In each Controls.Add
        /// run, earlier-added controls sit on top in z-order.
        /// </summary>
        private void InitializeComponentPart2()
        {
            this.btnPrint.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnPrint.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnPrint.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnPrint.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnPrint.Image = null;
            this.btnPrint.ImageDisabled = null;
            this.btnPrint.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnPrint.ImageDown = null;
            this.btnPrint.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnPrint.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnPrint.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnPrint.ImageFocus = null;
            this.btnPrint.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnPrint.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnPrint.ImageOver = null;
            this.btnPrint.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnPrint.Location = new System.Drawing.Point(190, 138);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.ShowFocus = false;
            this.btnPrint.Size = new System.Drawing.Size(192, 50);
            this.btnPrint.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnPrint.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnPrint.TabIndex = 26;
            this.btnPrint.Text = "Print";
            this.btnPrint.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnPrint.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnPrint.TextEffectSize = 1F;
            this.btnPrint.TextFadeCycle = -1;
            this.btnPrint.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnPrint.TextFadeSpeed = 10;
            this.btnPrint.TextOffset = new System.Drawing.Point(0, 0);
            this.btnPrint.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnPrint.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnSplit
            // 
            this.btnSplit.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnSplit.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Normal;
            this.btnSplit.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnSplit.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnSplit.BackColorDisabled = System.Drawing.Color.FromArgb(173, 209, 255);
            this.btnSplit.BackColorDown = System.Drawing.Color.FromArgb(152, 209, 239);
            this.btnSplit.BackColorFocus = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnSplit.BackColorOver = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnSplit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSplit.BorderColor = System.Drawing.Color.FromArgb(81, 127, 187);
            this.btnSplit.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnSplit.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnSplit.Depth = 2;
            this.btnSplit.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnSplit.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnSplit.DropDownPicture = null;
            this.btnSplit.DropDownWidth = 18;
            this.btnSplit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnSplit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSplit.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnSplit.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnSplit.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnSplit.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnSplit.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnSplit.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnSplit.Image = null;
            this.btnSplit.ImageDisabled = null;
            this.btnSplit.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnSplit.ImageDown = null;
            this.btnSplit.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnSplit.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnSplit.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnSplit.ImageFocus = null;
            this.btnSplit.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnSplit.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnSplit.ImageOver = null;
            this.btnSplit.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnSplit.Location = new System.Drawing.Point(96, 190);
            this.btnSplit.Name = "btnSplit";
            this.btnSplit.ShowFocus = false;
            this.btnSplit.Size = new System.Drawing.Size(96, 50);
            this.btnSplit.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnSplit.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnSplit.TabIndex = 27;
            this.btnSplit.Text = "Split";
            this.btnSplit.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnSplit.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnSplit.TextEffectSize = 1F;
            this.btnSplit.TextFadeCycle = -1;
            this.btnSplit.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnSplit.TextFadeSpeed = 10;
            this.btnSplit.TextOffset = new System.Drawing.Point(0, 0);
            this.btnSplit.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnSplit.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnSplit.UseVisualStyleBackColor = false;
            this.btnSplit.Click += new System.EventHandler(this.btnSplit_Click);
            // 
            // btnPay
            // 
            this.btnPay.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnPay.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Normal;
            this.btnPay.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnPay.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnPay.BackColorDisabled = System.Drawing.Color.FromArgb(173, 209, 255);
            this.btnPay.BackColorDown = System.Drawing.Color.FromArgb(152, 209, 239);
            this.btnPay.BackColorFocus = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnPay.BackColorOver = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnPay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnPay.BorderColor = System.Drawing.Color.FromArgb(81, 127, 187);
            this.btnPay.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnPay.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnPay.Depth = 2;
            this.btnPay.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnPay.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnPay.DropDownPicture = null;
            this.btnPay.DropDownWidth = 18;
            this.btnPay.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnPay.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPay.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnPay.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnPay.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnPay.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnPay.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnPay.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnPay.Image = null;
            this.btnPay.ImageDisabled = null;
            this.btnPay.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnPay.ImageDown = null;
            this.btnPay.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnPay.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnPay.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnPay.ImageFocus = null;
            this.btnPay.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnPay.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnPay.ImageOver = null;
            this.btnPay.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnPay.Location = new System.Drawing.Point(190, 190);
            this.btnPay.Name = "btnPay";
            this.btnPay.ShowFocus = false;
            this.btnPay.Size = new System.Drawing.Size(192, 50);
            this.btnPay.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnPay.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnPay.TabIndex = 29;
            this.btnPay.Text = "Pay";
            this.btnPay.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnPay.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnPay.TextEffectSize = 1F;
            this.btnPay.TextFadeCycle = -1;
            this.btnPay.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnPay.TextFadeSpeed = 10;
            this.btnPay.TextOffset = new System.Drawing.Point(0, 0);
            this.btnPay.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnPay.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnPay.UseVisualStyleBackColor = false;
            this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
            // 
            // btnExit
            // 
            this.btnExit.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnExit.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Normal;
            this.btnExit.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnExit.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnExit.BackColorDisabled = System.Drawing.Color.FromArgb(173, 209, 255);
            this.btnExit.BackColorDown = System.Drawing.Color.FromArgb(152, 209, 239);
            this.btnExit.BackColorFocus = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnExit.BackColorOver = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnExit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnExit.BorderColor = System.Drawing.Color.FromArgb(81, 127, 187);
            this.btnExit.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnExit.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnExit.Depth = 2;
            this.btnExit.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnExit.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnExit.DropDownPicture = null;
            this.btnExit.DropDownWidth = 18;
            this.btnExit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnExit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnExit.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnExit.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnExit.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnExit.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnExit.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnExit.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnExit.Image = null;
            this.btnExit.ImageDisabled = null;
            this.btnExit.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnExit.ImageDown = null;
            this.btnExit.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnExit.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnExit.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnExit.ImageFocus = null;
            this.btnExit.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnExit.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnExit.ImageOver = null;
            this.btnExit.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnExit.Location = new System.Drawing.Point(940, 9);
            this.btnExit.Name = "btnExit";
            this.btnExit.ShowFocus = false;
            this.btnExit.Size = new System.Drawing.Size(70, 50);
            this.btnExit.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnExit.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnExit.TabIndex = 20;
            this.btnExit.Text = "Exit";
            this.btnExit.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnExit.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnExit.TextEffectSize = 1F;
            this.btnExit.TextFadeCycle = -1;
            this.btnExit.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnExit.TextFadeSpeed = 10;
            this.btnExit.TextOffset = new System.Drawing.Point(0, 0);
            this.btnExit.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnExit.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnOther
            // 
            this.btnOther.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnOther.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Normal;
            this.btnOther.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnOther.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnOther.BackColorDisabled = System.Drawing.Color.FromArgb(173, 209, 255);
            this.btnOther.BackColorDown = System.Drawing.Color.FromArgb(152, 209, 239);
            this.btnOther.BackColorFocus = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnOther.BackColorOver = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnOther.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOther.BorderColor = System.Drawing.Color.FromArgb(81, 127, 187);
            this.btnOther.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnOther.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Silver;
            this.btnOther.Depth = 2;
            this.btnOther.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnOther.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnOther.DropDownPicture = null;
            this.btnOther.DropDownWidth = 18;
            this.btnOther.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnOther.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOther.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnOther.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnOther.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnOther.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnOther.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOther.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnOther.Image = null;
            this.btnOther.ImageDisabled = null;
            this.btnOther.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnOther.ImageDown = null;
            this.btnOther.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnOther.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnOther.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnOther.ImageFocus = null;
            this.btnOther.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnOther.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnOther.ImageOver = null;
            this.btnOther.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnOther.Location = new System.Drawing.Point(391, 9);
            this.btnOther.Name = "btnOther";
            this.btnOther.ShowFocus = false;
            this.btnOther.Size = new System.Drawing.Size(70, 50);
            this.btnOther.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnOther.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnOther.TabIndex = 18;
            this.btnOther.Text = "Other";
            this.btnOther.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnOther.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnOther.TextEffectSize = 1F;
            this.btnOther.TextFadeCycle = -1;
            this.btnOther.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnOther.TextFadeSpeed = 10;
            this.btnOther.TextOffset = new System.Drawing.Point(0, 0);
            this.btnOther.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnOther.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnOther.UseVisualStyleBackColor = false;
            this.btnOther.Click += new System.EventHandler(this.btnOther_Click);
            // 
            // lblTotal
            // 
            this.lblTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblTotal.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            this.lblTotal.Location = new System.Drawing.Point(223, 10);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(157, 35);
            this.lblTotal.TabIndex = 37;
            this.lblTotal.Text = "$0.00";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlTotal
            // 
            this.pnlTotal.BackColor = System.Drawing.Color.LightSalmon;
            this.pnlTotal.Controls.Add(this.lblGust);
            this.pnlTotal.Controls.Add(this.btnChangeServer);
            this.pnlTotal.Controls.Add(this.LblCustomer);
            this.pnlTotal.Controls.Add(this.btnNuims);
            this.pnlTotal.Controls.Add(this.lblTotal);
            this.pnlTotal.Controls.Add(this.btnUp);
            this.pnlTotal.Controls.Add(this.btnDown);
            this.pnlTotal.Controls.Add(this.btnPrint);
            this.pnlTotal.Controls.Add(this.btnAdd);
            this.pnlTotal.Controls.Add(this.btnSplit);
            this.pnlTotal.Controls.Add(this.btnDiscountItem);
            this.pnlTotal.Controls.Add(this.btnDiscountOrder);
            this.pnlTotal.Controls.Add(this.btnPay);
            this.pnlTotal.Location = new System.Drawing.Point(10, 484);
            this.pnlTotal.Name = "pnlTotal";
            this.pnlTotal.Size = new System.Drawing.Size(383, 241);
            this.pnlTotal.TabIndex = 41;
            this.pnlTotal.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTotal_Paint);
            // 
            // lblGust
            // 
            this.lblGust.BackColor = System.Drawing.Color.Transparent;
            this.lblGust.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            this.lblGust.Location = new System.Drawing.Point(147, 10);
            this.lblGust.Name = "lblGust";
            this.lblGust.Size = new System.Drawing.Size(70, 35);
            this.lblGust.TabIndex = 43;
            this.lblGust.Text = "0";
            this.lblGust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblGust.Click += new System.EventHandler(this.lblGust_Click);
            // 
            // btnChangeServer
            // 
            this.btnChangeServer.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnChangeServer.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Normal;
            this.btnChangeServer.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnChangeServer.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnChangeServer.BackColorDisabled = System.Drawing.Color.FromArgb(173, 209, 255);
            this.btnChangeServer.BackColorDown = System.Drawing.Color.FromArgb(152, 209, 239);
            this.btnChangeServer.BackColorFocus = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnChangeServer.BackColorOver = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnChangeServer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnChangeServer.BorderColor = System.Drawing.Color.FromArgb(81, 127, 187);
            this.btnChangeServer.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnChangeServer.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnChangeServer.Depth = 2;
            this.btnChangeServer.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnChangeServer.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnChangeServer.DropDownPicture = null;
            this.btnChangeServer.DropDownWidth = 18;
            this.btnChangeServer.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnChangeServer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnChangeServer.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnChangeServer.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnChangeServer.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnChangeServer.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnChangeServer.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnChangeServer.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnChangeServer.Image = null;
            this.btnChangeServer.ImageDisabled = null;
            this.btnChangeServer.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnChangeServer.ImageDown = null;
            this.btnChangeServer.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnChangeServer.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnChangeServer.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnChangeServer.ImageFocus = null;
            this.btnChangeServer.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnChangeServer.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnChangeServer.ImageOver = null;
            this.btnChangeServer.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnChangeServer.Location = new System.Drawing.Point(1, 190);
            this.btnChangeServer.Name = "btnChangeServer";
            this.btnChangeServer.ShowFocus = false;
            this.btnChangeServer.Size = new System.Drawing.Size(96, 50);
            this.btnChangeServer.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnChangeServer.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnChangeServer.TabIndex = 42;
            this.btnChangeServer.Text = "Change Server";
            this.btnChangeServer.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnChangeServer.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnChangeServer.TextEffectSize = 1F;
            this.btnChangeServer.TextFadeCycle = -1;
            this.btnChangeServer.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnChangeServer.TextFadeSpeed = 10;
            this.btnChangeServer.TextOffset = new System.Drawing.Point(0, 0);
            this.btnChangeServer.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnChangeServer.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnChangeServer.UseVisualStyleBackColor = false;
            this.btnChangeServer.Click += new System.EventHandler(this.btnChangeServer_Click);
            // 
            // LblCustomer
            // 
            this.LblCustomer.BackColor = System.Drawing.Color.Transparent;
            this.LblCustomer.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            this.LblCustomer.Location = new System.Drawing.Point(3, 1);
            this.LblCustomer.Name = "LblCustomer";
            this.LblCustomer.Size = new System.Drawing.Size(143, 55);
            this.LblCustomer.TabIndex = 41;
            this.LblCustomer.Text = "Customer";
            this.LblCustomer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LblCustomer.Click += new System.EventHandler(this.LblCustomer_Click);
            // 
            // btnNuims
            // 
            this.btnNuims.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnNuims.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Normal;
            this.btnNuims.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnNuims.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnNuims.BackColorDisabled = System.Drawing.Color.FromArgb(173, 209, 255);
            this.btnNuims.BackColorDown = System.Drawing.Color.FromArgb(152, 209, 239);
            this.btnNuims.BackColorFocus = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnNuims.BackColorOver = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnNuims.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnNuims.BorderColor = System.Drawing.Color.FromArgb(81, 127, 187);
            this.btnNuims.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnNuims.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnNuims.Depth = 2;
            this.btnNuims.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnNuims.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnNuims.DropDownPicture = null;
            this.btnNuims.DropDownWidth = 18;
            this.btnNuims.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            this.btnNuims.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnNuims.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnNuims.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnNuims.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnNuims.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnNuims.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnNuims.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnNuims.Image = null;
            this.btnNuims.ImageDisabled = null;
            this.btnNuims.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnNuims.ImageDown = null;
            this.btnNuims.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnNuims.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnNuims.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnNuims.ImageFocus = null;
            this.btnNuims.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnNuims.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnNuims.ImageOver = null;
            this.btnNuims.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnNuims.Location = new System.Drawing.Point(96, 58);
            this.btnNuims.Name = "btnNuims";
            this.btnNuims.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnNuims.ShowFocus = false;
            this.btnNuims.Size = new System.Drawing.Size(96, 50);
            this.btnNuims.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnNuims.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnNuims.TabIndex = 37;
            this.btnNuims.Text = "-";
            this.btnNuims.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnNuims.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnNuims.TextEffectSize = 1F;
            this.btnNuims.TextFadeCycle = -1;
            this.btnNuims.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnNuims.TextFadeSpeed = 10;
            this.btnNuims.TextOffset = new System.Drawing.Point(0, 0);
            this.btnNuims.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnNuims.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnNuims.UseVisualStyleBackColor = false;
            this.btnNuims.Click += new System.EventHandler(this.btnNuims_Click);
            // 
            // btnUp
            // 
            this.btnUp.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnUp.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Normal;
            this.btnUp.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnUp.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnUp.BackColorDisabled = System.Drawing.Color.FromArgb(173, 209, 255);
            this.btnUp.BackColorDown = System.Drawing.Color.FromArgb(152, 209, 239);
            this.btnUp.BackColorFocus = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnUp.BackColorOver = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnUp.BorderColor = System.Drawing.Color.FromArgb(81, 127, 187);
            this.btnUp.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnUp.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnUp.Depth = 2;
            this.btnUp.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnUp.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnUp.DropDownPicture = null;
            this.btnUp.DropDownWidth = 18;
            this.btnUp.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            this.btnUp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUp.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnUp.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnUp.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnUp.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnUp.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnUp.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnUp.Image = null;
            this.btnUp.ImageDisabled = null;
            this.btnUp.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnUp.ImageDown = null;
            this.btnUp.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnUp.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnUp.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnUp.ImageFocus = null;
            this.btnUp.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnUp.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnUp.ImageOver = null;
            this.btnUp.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnUp.Location = new System.Drawing.Point(191, 58);
            this.btnUp.Name = "btnUp";
            this.btnUp.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnUp.ShowFocus = false;
            this.btnUp.Size = new System.Drawing.Size(96, 50);
            this.btnUp.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnUp.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnUp.TabIndex = 39;
            this.btnUp.Tag = "";
            this.btnUp.Text = "∧";
            this.btnUp.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnUp.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnUp.TextEffectSize = 1F;
            this.btnUp.TextFadeCycle = -1;
            this.btnUp.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnUp.TextFadeSpeed = 10;
            this.btnUp.TextOffset = new System.Drawing.Point(0, 0);
            this.btnUp.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnUp.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnUp.UseVisualStyleBackColor = false;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnDown.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Normal;
            this.btnDown.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnDown.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnDown.BackColorDisabled = System.Drawing.Color.FromArgb(173, 209, 255);
            this.btnDown.BackColorDown = System.Drawing.Color.FromArgb(152, 209, 239);
            this.btnDown.BackColorFocus = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnDown.BackColorOver = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDown.BorderColor = System.Drawing.Color.FromArgb(81, 127, 187);
            this.btnDown.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnDown.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnDown.Depth = 2;
            this.btnDown.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnDown.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnDown.DropDownPicture = null;
            this.btnDown.DropDownWidth = 18;
            this.btnDown.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            this.btnDown.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDown.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnDown.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnDown.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnDown.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnDown.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnDown.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnDown.Image = null;
            this.btnDown.ImageDisabled = null;
            this.btnDown.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnDown.ImageDown = null;
            this.btnDown.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnDown.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnDown.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnDown.ImageFocus = null;
            this.btnDown.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnDown.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnDown.ImageOver = null;
            this.btnDown.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnDown.Location = new System.Drawing.Point(286, 58);
            this.btnDown.Name = "btnDown";
            this.btnDown.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnDown.ShowFocus = false;
            this.btnDown.Size = new System.Drawing.Size(96, 50);
            this.btnDown.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnDown.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnDown.TabIndex = 38;
            this.btnDown.Text = "∨";
            this.btnDown.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnDown.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnDown.TextEffectSize = 1F;
            this.btnDown.TextFadeCycle = -1;
            this.btnDown.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnDown.TextFadeSpeed = 10;
            this.btnDown.TextOffset = new System.Drawing.Point(0, 0);
            this.btnDown.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnDown.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnDown.UseVisualStyleBackColor = false;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnAdd.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Normal;
            this.btnAdd.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnAdd.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnAdd.BackColorDisabled = System.Drawing.Color.FromArgb(173, 209, 255);
            this.btnAdd.BackColorDown = System.Drawing.Color.FromArgb(152, 209, 239);
            this.btnAdd.BackColorFocus = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnAdd.BackColorOver = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnAdd.BorderColor = System.Drawing.Color.FromArgb(81, 127, 187);
            this.btnAdd.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnAdd.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnAdd.Depth = 2;
            this.btnAdd.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnAdd.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnAdd.DropDownPicture = null;
            this.btnAdd.DropDownWidth = 18;
            this.btnAdd.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            this.btnAdd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAdd.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnAdd.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnAdd.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnAdd.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnAdd.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnAdd.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnAdd.Image = null;
            this.btnAdd.ImageDisabled = null;
            this.btnAdd.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnAdd.ImageDown = null;
            this.btnAdd.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnAdd.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnAdd.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnAdd.ImageFocus = null;
            this.btnAdd.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnAdd.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnAdd.ImageOver = null;
            this.btnAdd.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnAdd.Location = new System.Drawing.Point(1, 58);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnAdd.ShowFocus = false;
            this.btnAdd.Size = new System.Drawing.Size(96, 50);
            this.btnAdd.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnAdd.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnAdd.TabIndex = 40;
            this.btnAdd.Text = "+";
            this.btnAdd.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnAdd.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnAdd.TextEffectSize = 1F;
            this.btnAdd.TextFadeCycle = -1;
            this.btnAdd.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnAdd.TextFadeSpeed = 10;
            this.btnAdd.TextOffset = new System.Drawing.Point(0, 0);
            this.btnAdd.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnAdd.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // pnlOther
            // 
            this.pnlOther.Controls.Add(this.gbOrder);
            this.pnlOther.Controls.Add(this.gbItem);
            this.pnlOther.Location = new System.Drawing.Point(411, 78);
            this.pnlOther.Name = "pnlOther";
            this.pnlOther.Size = new System.Drawing.Size(623, 655);
            this.pnlOther.TabIndex = 42;
            // 
            // gbOrder
            // 
            this.gbOrder.Controls.Add(this.btnChangeSeat);
            this.gbOrder.Controls.Add(this.btnService);
            this.gbOrder.Controls.Add(this.btnOrderGuest);
            this.gbOrder.Controls.Add(this.btnOrderChangeServer);
            this.gbOrder.Controls.Add(this.btnOrderPriority);
            this.gbOrder.Controls.Add(this.btnOrderAddNew);
            this.gbOrder.Controls.Add(this.btnHoldOrder);
            this.gbOrder.Controls.Add(this.BtnCustomers);
            this.gbOrder.Controls.Add(this.BtnOrderPrintList);
            this.gbOrder.Controls.Add(this.btnDelOrder);
            this.gbOrder.Controls.Add(this.btnOrderTips);
            this.gbOrder.Controls.Add(this.btnOrderChangeUser);
            this.gbOrder.Controls.Add(this.btnOrderMarkSent);
            this.gbOrder.Controls.Add(this.btnOrderHoldTime);
            this.gbOrder.Controls.Add(this.btnOrderReprint);
            this.gbOrder.Controls.Add(this.btnOrderRepeat);
            this.gbOrder.Location = new System.Drawing.Point(12, 335);
            this.gbOrder.Name = "gbOrder";
            this.gbOrder.Size = new System.Drawing.Size(600, 310);
            this.gbOrder.TabIndex = 1;
            this.gbOrder.TabStop = false;
            this.gbOrder.Text = "Order Instruction";
            this.gbOrder.Enter += new System.EventHandler(this.gbOrder_Enter);
            // 
            // btnChangeSeat
            // 
            this.btnChangeSeat.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnChangeSeat.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Normal;
            this.btnChangeSeat.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnChangeSeat.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnChangeSeat.BackColorDisabled = System.Drawing.Color.FromArgb(173, 209, 255);
            this.btnChangeSeat.BackColorDown = System.Drawing.Color.FromArgb(152, 209, 239);
            this.btnChangeSeat.BackColorFocus = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnChangeSeat.BackColorOver = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnChangeSeat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnChangeSeat.BorderColor = System.Drawing.Color.FromArgb(81, 127, 187);
            this.btnChangeSeat.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnChangeSeat.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnChangeSeat.Depth = 2;
            this.btnChangeSeat.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnChangeSeat.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnChangeSeat.DropDownPicture = null;
            this.btnChangeSeat.DropDownWidth = 18;
            this.btnChangeSeat.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnChangeSeat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnChangeSeat.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnChangeSeat.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnChangeSeat.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnChangeSeat.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnChangeSeat.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnChangeSeat.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnChangeSeat.Image = null;
            this.btnChangeSeat.ImageDisabled = null;
            this.btnChangeSeat.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnChangeSeat.ImageDown = null;
            this.btnChangeSeat.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnChangeSeat.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnChangeSeat.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnChangeSeat.ImageFocus = null;
            this.btnChangeSeat.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnChangeSeat.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnChangeSeat.ImageOver = null;
            this.btnChangeSeat.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnChangeSeat.Location = new System.Drawing.Point(162, 137);
            this.btnChangeSeat.Name = "btnChangeSeat";
            this.btnChangeSeat.ShowFocus = false;
            this.btnChangeSeat.Size = new System.Drawing.Size(70, 50);
            this.btnChangeSeat.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnChangeSeat.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnChangeSeat.TabIndex = 50;
            this.btnChangeSeat.Text = "Change Seat";
            this.btnChangeSeat.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnChangeSeat.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnChangeSeat.TextEffectSize = 1F;
            this.btnChangeSeat.TextFadeCycle = -1;
            this.btnChangeSeat.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnChangeSeat.TextFadeSpeed = 10;
            this.btnChangeSeat.TextOffset = new System.Drawing.Point(0, 0);
            this.btnChangeSeat.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnChangeSeat.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnChangeSeat.UseVisualStyleBackColor = false;
            this.btnChangeSeat.Click += new System.EventHandler(this.btnChangeSeat_Click);
            // 
            // btnService
            // 
            this.btnService.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnService.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Normal;
            this.btnService.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnService.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnService.BackColorDisabled = System.Drawing.Color.FromArgb(173, 209, 255);
            this.btnService.BackColorDown = System.Drawing.Color.FromArgb(152, 209, 239);
            this.btnService.BackColorFocus = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnService.BackColorOver = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnService.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnService.BorderColor = System.Drawing.Color.FromArgb(81, 127, 187);
            this.btnService.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnService.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnService.Depth = 2;
            this.btnService.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnService.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnService.DropDownPicture = null;
            this.btnService.DropDownWidth = 18;
            this.btnService.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnService.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnService.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnService.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnService.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnService.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnService.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnService.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnService.Image = null;
            this.btnService.ImageDisabled = null;
            this.btnService.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnService.ImageDown = null;
            this.btnService.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnService.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnService.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnService.ImageFocus = null;
            this.btnService.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnService.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnService.ImageOver = null;
            this.btnService.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnService.Location = new System.Drawing.Point(466, 80);
            this.btnService.Name = "btnService";
            this.btnService.ShowFocus = false;
            this.btnService.Size = new System.Drawing.Size(70, 50);
            this.btnService.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnService.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.Default;
            this.btnService.TabIndex = 46;
            this.btnService.Text = "Service";
            this.btnService.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnService.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnService.TextEffectSize = 1F;
            this.btnService.TextFadeCycle = -1;
            this.btnService.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseOver;
            this.btnService.TextFadeSpeed = 10;
            this.btnService.TextOffset = new System.Drawing.Point(0, 0);
            this.btnService.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnService.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnService.UseVisualStyleBackColor = false;
            this.btnService.Click += new System.EventHandler(this.btnService_Click);
            // 
            // btnOrderGuest
            // 
            this.btnOrderGuest.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnOrderGuest.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.Normal;
            this.btnOrderGuest.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.None;
            this.btnOrderGuest.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnOrderGuest.BackColorDisabled = System.Drawing.Color.FromArgb(173, 209, 255);
            this.btnOrderGuest.BackColorDown = System.Drawing.Color.FromArgb(152, 209, 239);
            this.btnOrderGuest.BackColorFocus = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnOrderGuest.BackColorOver = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnOrderGuest.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOrderGuest.BorderColor = System.Drawing.Color.FromArgb(81, 127, 187);
            this.btnOrderGuest.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnOrderGuest.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Blue;
            this.btnOrderGuest.Depth = 2;
            this.btnOrderGuest.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Always;
            this.btnOrderGuest.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Normal;
            this.btnOrderGuest.DropDownPicture = null;
            this.btnOrderGuest.DropDownWidth = 18;
            this.btnOrderGuest.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnOrderGuest.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOrderGuest.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnOrderGuest.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnOrderGuest.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnOrderGuest.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnOrderGuest.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOrderGuest.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.Linear;
            this.btnOrderGuest.Image = null;
            this.btnOrderGuest.ImageDisabled = null;
            this.btnOrderGuest.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
        }
    }
}
