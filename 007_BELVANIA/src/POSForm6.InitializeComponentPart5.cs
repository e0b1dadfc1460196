using System;
using System.ComponentModel;
using System.Windows.Forms;
using BELVANIA.Data;


namespace BELVANIA
{
    partial class POSForm6
    {
        
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(POSForm6));
            this.btnItemRepeat.Size = new System.Drawing.Size(70, 50);
            this.btnItemRepeat.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.ecEvents_Always;
            this.btnItemRepeat.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.ecSoundSystem_WAVE;
            this.btnItemRepeat.TabIndex = 31;
            this.btnItemRepeat.Text = "Repeat";
            this.btnItemRepeat.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.ecNoEffect;
            this.btnItemRepeat.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.ecEvents_Always;
            this.btnItemRepeat.TextEffectSize = 1F;
            this.btnItemRepeat.TextFadeCycle = ((short)(-1));
            this.btnItemRepeat.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.ecEvents_Always;
            this.btnItemRepeat.TextFadeSpeed = ((short)(10));
            this.btnItemRepeat.TextOffset = new System.Drawing.Point(0, 0);
            this.btnItemRepeat.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnItemRepeat.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.emAMaterialTooltip;
            this.btnItemRepeat.UseVisualStyleBackColor = false;
            this.btnItemRepeat.Click += new System.EventHandler(this.btnItemRepeat_Click);
            // 
            // btnLanguage
            // 
            this.btnLanguage.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecDOWN;
            this.btnLanguage.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.emEXPRESS;
            this.btnLanguage.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.emClassicMS;
            this.btnLanguage.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnLanguage.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(209)))), ((int)(((byte)(255)))));
            this.btnLanguage.BackColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(209)))), ((int)(((byte)(239)))));
            this.btnLanguage.BackColorFocus = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
            this.btnLanguage.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
            this.btnLanguage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnLanguage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(127)))), ((int)(((byte)(187)))));
            this.btnLanguage.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.ecEvents_None;
            this.btnLanguage.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.ecAppearanceThemesDefault_Themes2003;
            this.btnLanguage.Depth = ((short)(2));
            this.btnLanguage.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.ecEvents_MouseDown;
            this.btnLanguage.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.ecDepthMode_xpPanel;
            this.btnLanguage.DropDownPicture = null;
            this.btnLanguage.DropDownWidth = ((short)(18));
            this.btnLanguage.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLanguage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnLanguage.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnLanguage.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnLanguage.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnLanguage.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnLanguage.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnLanguage.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.ecGradientType_TopBottom;
            this.btnLanguage.Image = null;
            this.btnLanguage.ImageDisabled = null;
            this.btnLanguage.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.ecImageFilter_None;
            this.btnLanguage.ImageDown = null;
            this.btnLanguage.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.ecImageFilter_None;
            this.btnLanguage.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.ecNoEffect;
            this.btnLanguage.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.ecEvents_Always;
            this.btnLanguage.ImageFocus = null;
            this.btnLanguage.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.ecImageFilter_None;
            this.btnLanguage.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnLanguage.ImageOver = null;
            this.btnLanguage.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.ecImageFilter_None;
            this.btnLanguage.Location = new System.Drawing.Point(620, 9);
            this.btnLanguage.Name = "btnLanguage";
            this.btnLanguage.ShowFocus = false;
            this.btnLanguage.Size = new System.Drawing.Size(70, 50);
            this.btnLanguage.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.ecEvents_Always;
            this.btnLanguage.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.ecSoundSystem_WAVE;
            this.btnLanguage.TabIndex = 43;
            this.btnLanguage.Text = "Language";
            this.btnLanguage.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.ecNoEffect;
            this.btnLanguage.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.ecEvents_Always;
            this.btnLanguage.TextEffectSize = 1F;
            this.btnLanguage.TextFadeCycle = ((short)(-1));
            this.btnLanguage.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.ecEvents_Always;
            this.btnLanguage.TextFadeSpeed = ((short)(10));
            this.btnLanguage.TextOffset = new System.Drawing.Point(0, 0);
            this.btnLanguage.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnLanguage.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.emAMaterialTooltip;
            this.btnLanguage.UseVisualStyleBackColor = false;
            this.btnLanguage.Click += new System.EventHandler(this.btnLanguage_Click);
            // 
            // btnQuickOrder
            // 
            this.btnQuickOrder.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecDOWN;
            this.btnQuickOrder.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.emEXPRESS;
            this.btnQuickOrder.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.emClassicMS;
            this.btnQuickOrder.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnQuickOrder.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(209)))), ((int)(((byte)(255)))));
            this.btnQuickOrder.BackColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(209)))), ((int)(((byte)(239)))));
            this.btnQuickOrder.BackColorFocus = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
            this.btnQuickOrder.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
            this.btnQuickOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnQuickOrder.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(127)))), ((int)(((byte)(187)))));
            this.btnQuickOrder.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.ecEvents_None;
            this.btnQuickOrder.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.ecAppearanceThemesDefault_Themes2003;
            this.btnQuickOrder.Depth = ((short)(2));
            this.btnQuickOrder.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.ecEvents_MouseDown;
            this.btnQuickOrder.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.ecDepthMode_xpPanel;
            this.btnQuickOrder.DropDownPicture = null;
            this.btnQuickOrder.DropDownWidth = ((short)(18));
            this.btnQuickOrder.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuickOrder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnQuickOrder.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnQuickOrder.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnQuickOrder.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnQuickOrder.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnQuickOrder.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnQuickOrder.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.ecGradientType_TopBottom;
            this.btnQuickOrder.Image = null;
            this.btnQuickOrder.ImageDisabled = null;
            this.btnQuickOrder.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.ecImageFilter_None;
            this.btnQuickOrder.ImageDown = null;
            this.btnQuickOrder.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.ecImageFilter_None;
            this.btnQuickOrder.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.ecNoEffect;
            this.btnQuickOrder.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.ecEvents_Always;
            this.btnQuickOrder.ImageFocus = null;
            this.btnQuickOrder.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.ecImageFilter_None;
            this.btnQuickOrder.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnQuickOrder.ImageOver = null;
            this.btnQuickOrder.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.ecImageFilter_None;
            this.btnQuickOrder.Location = new System.Drawing.Point(697, 9);
            this.btnQuickOrder.Name = "btnQuickOrder";
            this.btnQuickOrder.ShowFocus = false;
            this.btnQuickOrder.Size = new System.Drawing.Size(70, 50);
            this.btnQuickOrder.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.ecEvents_Always;
            this.btnQuickOrder.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.ecSoundSystem_WAVE;
            this.btnQuickOrder.TabIndex = 44;
            this.btnQuickOrder.Text = "Quick Order";
            this.btnQuickOrder.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.ecNoEffect;
            this.btnQuickOrder.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.ecEvents_Always;
            this.btnQuickOrder.TextEffectSize = 1F;
            this.btnQuickOrder.TextFadeCycle = ((short)(-1));
            this.btnQuickOrder.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.ecEvents_Always;
            this.btnQuickOrder.TextFadeSpeed = ((short)(10));
            this.btnQuickOrder.TextOffset = new System.Drawing.Point(0, 0);
            this.btnQuickOrder.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnQuickOrder.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.emAMaterialTooltip;
            this.btnQuickOrder.UseVisualStyleBackColor = false;
            this.btnQuickOrder.Click += new System.EventHandler(this.btnQuickOrder_Click);
            // 
            // posNumberPad
            // 
            this.posNumberPad.Location = new System.Drawing.Point(941, 85);
            this.posNumberPad.Name = "posNumberPad";
            this.posNumberPad.Size = new System.Drawing.Size(70, 632);
            this.posNumberPad.TabIndex = 40;
            // 
            // pnlQO
            // 
            this.pnlQO.Controls.Add(this.QuickOrder);
            this.pnlQO.Location = new System.Drawing.Point(1014, 62);
            this.pnlQO.Name = "pnlQO";
            this.pnlQO.Size = new System.Drawing.Size(623, 655);
            this.pnlQO.TabIndex = 45;
            // 
            // QuickOrder
            // 
            this.QuickOrder.BackColor = System.Drawing.Color.LightGray;
            this.QuickOrder.Location = new System.Drawing.Point(3, 4);
            this.QuickOrder.Name = "QuickOrder";
            this.QuickOrder.Size = new System.Drawing.Size(620, 650);
            this.QuickOrder.TabIndex = 0;
            // 
            // lblGust
            // 
            this.lblGust.BackColor = System.Drawing.Color.Transparent;
            this.lblGust.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblGust.Location = new System.Drawing.Point(157, 2);
            this.lblGust.Name = "lblGust";
            this.lblGust.Size = new System.Drawing.Size(53, 35);
            this.lblGust.TabIndex = 46;
            this.lblGust.Text = "0";
            this.lblGust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblGust.Click += new System.EventHandler(this.lblGust_Click);
            // 
            // POSForm6
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.pnlQO);
            this.Controls.Add(this.btnQuickOrder);
            this.Controls.Add(this.btnLanguage);
            this.Controls.Add(this.pnlOther);
            this.Controls.Add(this.pnlTotal);
            this.Controls.Add(this.lblNowTime);
            this.Controls.Add(this.lblOrderTime);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnDelOrder);
            this.Controls.Add(this.btnOther);
            this.Controls.Add(this.btnModifier);
            this.Controls.Add(this.btnSendOrder);
            this.Controls.Add(this.btnEditItemQty);
            this.Controls.Add(this.btnToGo);
            this.Controls.Add(this.btnOption);
            this.Controls.Add(this.btnDeleteItem);
            this.Controls.Add(this.btnHold);
            this.Controls.Add(this.lblTerminalName);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.pnlOrder);
            this.Controls.Add(this.pnlProduct);
            this.Controls.Add(this.pnlCategory);
            this.Controls.Add(this.pnlTable);
            this.Controls.Add(this.posNumberPad);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "POSForm6";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.POS_Load);
            this.pnlTotal.ResumeLayout(false);
            this.pnlOther.ResumeLayout(false);
            this.gbOrder.ResumeLayout(false);
            this.gbItem.ResumeLayout(false);
            this.pnlQO.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
