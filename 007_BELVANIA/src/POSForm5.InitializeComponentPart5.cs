/*
 * Finishes form setup: styles three buttons, nests QuickOrder in its panel, then resumes layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace BELVANIA
{
    public partial class POSForm5 : Form
    {
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(POSForm5));
            this.btnFunc.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.ecNoFilter;
            this.btnFunc.ImageDown = null;
            this.btnFunc.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.ecNoFilter;
            this.btnFunc.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.ecNoEffect;
            this.btnFunc.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.ecOnMouseOverOut;
            this.btnFunc.ImageFocus = null;
            this.btnFunc.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.ecNoFilter;
            this.btnFunc.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnFunc.ImageOver = null;
            this.btnFunc.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.ecNoFilter;
            this.btnFunc.Location = new System.Drawing.Point(548, 1);
            this.btnFunc.Name = "btnFunc";
            this.btnFunc.ShowFocus = false;
            this.btnFunc.Size = new System.Drawing.Size(70, 60);
            this.btnFunc.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.ecOnMouseOverOut;
            this.btnFunc.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.ecAPI;
            this.btnFunc.TabIndex = 45;
            this.btnFunc.Text = "Function";
            this.btnFunc.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.ecNoEffect;
            this.btnFunc.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.ecOnMouseOverOut;
            this.btnFunc.TextEffectSize = 1F;
            this.btnFunc.TextFadeCycle = -1;
            this.btnFunc.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.ecOnMouseOverOut;
            this.btnFunc.TextFadeSpeed = ((short)(10));
            this.btnFunc.TextOffset = new System.Drawing.Point(0, 0);
            this.btnFunc.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnFunc.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnFunc.UseVisualStyleBackColor = false;
            this.btnFunc.Click += new System.EventHandler(this.btnFunc_Click);
            // 
            // btnOpenItem
            // 
            this.btnOpenItem.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecBoxXP;
            this.btnOpenItem.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.ecElement;
            this.btnOpenItem.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.ecStandard;
            this.btnOpenItem.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnOpenItem.BackColorDisabled = System.Drawing.Color.FromArgb(173, 209, 255);
            this.btnOpenItem.BackColorDown = System.Drawing.Color.FromArgb(152, 209, 239);
            this.btnOpenItem.BackColorFocus = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnOpenItem.BackColorOver = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnOpenItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOpenItem.BorderColor = System.Drawing.Color.FromArgb(81, 127, 187);
            this.btnOpenItem.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.ecNoEvent;
            this.btnOpenItem.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.ecDefaultOffice2007;
            this.btnOpenItem.Depth = ((short)(2));
            this.btnOpenItem.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.ecOnMouseDownUp;
            this.btnOpenItem.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.ec3DOffsetFill;
            this.btnOpenItem.DropDownPicture = null;
            this.btnOpenItem.DropDownWidth = ((short)(18));
            this.btnOpenItem.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOpenItem.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnOpenItem.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnOpenItem.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnOpenItem.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnOpenItem.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOpenItem.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.ecSolid;
            this.btnOpenItem.Image = null;
            this.btnOpenItem.ImageDisabled = null;
            this.btnOpenItem.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.ecNoFilter;
            this.btnOpenItem.ImageDown = null;
            this.btnOpenItem.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.ecNoFilter;
            this.btnOpenItem.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.ecNoEffect;
            this.btnOpenItem.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.ecOnMouseOverOut;
            this.btnOpenItem.ImageFocus = null;
            this.btnOpenItem.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.ecNoFilter;
            this.btnOpenItem.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnOpenItem.ImageOver = null;
            this.btnOpenItem.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.ecNoFilter;
            this.btnOpenItem.Location = new System.Drawing.Point(470, 1);
            this.btnOpenItem.Name = "btnOpenItem";
            this.btnOpenItem.ShowFocus = false;
            this.btnOpenItem.Size = new System.Drawing.Size(70, 60);
            this.btnOpenItem.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.ecOnMouseOverOut;
            this.btnOpenItem.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.ecAPI;
            this.btnOpenItem.TabIndex = 46;
            this.btnOpenItem.Text = "Open Item";
            this.btnOpenItem.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.ecNoEffect;
            this.btnOpenItem.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.ecOnMouseOverOut;
            this.btnOpenItem.TextEffectSize = 1F;
            this.btnOpenItem.TextFadeCycle = -1;
            this.btnOpenItem.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.ecOnMouseOverOut;
            this.btnOpenItem.TextFadeSpeed = ((short)(10));
            this.btnOpenItem.TextOffset = new System.Drawing.Point(0, 0);
            this.btnOpenItem.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnOpenItem.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnOpenItem.UseVisualStyleBackColor = false;
            this.btnOpenItem.Click += new System.EventHandler(this.btnOpenItem_Click);
            // 
            // btnQuickOrder
            // 
            this.btnQuickOrder.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecBoxXP;
            this.btnQuickOrder.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.ecElement;
            this.btnQuickOrder.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.ecStandard;
            this.btnQuickOrder.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnQuickOrder.BackColorDisabled = System.Drawing.Color.FromArgb(173, 209, 255);
            this.btnQuickOrder.BackColorDown = System.Drawing.Color.FromArgb(152, 209, 239);
            this.btnQuickOrder.BackColorFocus = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnQuickOrder.BackColorOver = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnQuickOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnQuickOrder.BorderColor = System.Drawing.Color.FromArgb(81, 127, 187);
            this.btnQuickOrder.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.ecNoEvent;
            this.btnQuickOrder.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.ecDefaultOffice2007;
            this.btnQuickOrder.Depth = ((short)(2));
            this.btnQuickOrder.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.ecOnMouseDownUp;
            this.btnQuickOrder.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.ec3DOffsetFill;
            this.btnQuickOrder.DropDownPicture = null;
            this.btnQuickOrder.DropDownWidth = ((short)(18));
            this.btnQuickOrder.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuickOrder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnQuickOrder.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnQuickOrder.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnQuickOrder.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnQuickOrder.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnQuickOrder.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnQuickOrder.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.ecSolid;
            this.btnQuickOrder.Image = null;
            this.btnQuickOrder.ImageDisabled = null;
            this.btnQuickOrder.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.ecNoFilter;
            this.btnQuickOrder.ImageDown = null;
            this.btnQuickOrder.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.ecNoFilter;
            this.btnQuickOrder.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.ecNoEffect;
            this.btnQuickOrder.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.ecOnMouseOverOut;
            this.btnQuickOrder.ImageFocus = null;
            this.btnQuickOrder.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.ecNoFilter;
            this.btnQuickOrder.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnQuickOrder.ImageOver = null;
            this.btnQuickOrder.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.ecNoFilter;
            this.btnQuickOrder.Location = new System.Drawing.Point(704, 1);
            this.btnQuickOrder.Name = "btnQuickOrder";
            this.btnQuickOrder.ShowFocus = false;
            this.btnQuickOrder.Size = new System.Drawing.Size(70, 59);
            this.btnQuickOrder.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.ecOnMouseOverOut;
            this.btnQuickOrder.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.ecAPI;
            this.btnQuickOrder.TabIndex = 47;
            this.btnQuickOrder.Text = "Quick Order";
            this.btnQuickOrder.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.ecNoEffect;
            this.btnQuickOrder.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.ecOnMouseOverOut;
            this.btnQuickOrder.TextEffectSize = 1F;
            this.btnQuickOrder.TextFadeCycle = -1;
            this.btnQuickOrder.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.ecOnMouseOverOut;
            this.btnQuickOrder.TextFadeSpeed = ((short)(10));
            this.btnQuickOrder.TextOffset = new System.Drawing.Point(0, 0);
            this.btnQuickOrder.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnQuickOrder.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.Balloon;
            this.btnQuickOrder.UseVisualStyleBackColor = false;
            this.btnQuickOrder.Click += new System.EventHandler(this.btnQuickOrder_Click);
            // 
            // pnlQO
            // 
            this.pnlQO.Controls.Add(this.QuickOrder);
            this.pnlQO.Location = new System.Drawing.Point(260, 21);
            this.pnlQO.Name = "pnlQO";
            this.pnlQO.Size = new System.Drawing.Size(623, 655);
            this.pnlQO.TabIndex = 48;
            // 
            // QuickOrder
            // 
            this.QuickOrder.BackColor = System.Drawing.Color.LightGray;
            this.QuickOrder.Location = new System.Drawing.Point(5, 5);
            this.QuickOrder.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.QuickOrder.Name = "QuickOrder";
            this.QuickOrder.Size = new System.Drawing.Size(620, 650);
            this.QuickOrder.TabIndex = 0;
            // 
            // POSForm5
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1020, 750);
            this.Controls.Add(this.pnlQO);
            this.Controls.Add(this.btnQuickOrder);
            this.Controls.Add(this.btnOpenItem);
            this.Controls.Add(this.btnFunc);
            this.Controls.Add(this.lblBarTabName);
            this.Controls.Add(this.btnLanguage);
            this.Controls.Add(this.pnlOther);
            this.Controls.Add(this.pnlTotal);
            this.Controls.Add(this.lblNowTime);
            this.Controls.Add(this.lblOrderTime);
            this.Controls.Add(this.btnOther);
            this.Controls.Add(this.btnModifier);
            this.Controls.Add(this.btnSendOrder);
            this.Controls.Add(this.btnRecipes);
            this.Controls.Add(this.btnOption);
            this.Controls.Add(this.btnDeleteItem);
            this.Controls.Add(this.btnHold);
            this.Controls.Add(this.lblTerminalName);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.pnlOrder);
            this.Controls.Add(this.pnlProduct);
            this.Controls.Add(this.pnlCategory);
            this.Controls.Add(this.pnlTable);
            this.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "POSForm5";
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
