namespace BELVANIA
{
    partial class POSFormLite
    {
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(POSFormLite));
            // 
            // btnSetup
            // 
            this.btnSetup.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnSetup.ImageDown = ((System.Drawing.Image)(null));
            this.btnSetup.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnSetup.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnSetup.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDown;
            this.btnSetup.ImageFocus = ((System.Drawing.Image)(null));
            this.btnSetup.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnSetup.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnSetup.ImageOver = ((System.Drawing.Image)(null));
            this.btnSetup.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnSetup.Location = new System.Drawing.Point(620, 9);
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.ShowFocus = false;
            this.btnSetup.Size = new System.Drawing.Size(70, 50);
            this.btnSetup.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDown;
            this.btnSetup.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.PlaySoundAsync;
            this.btnSetup.TabIndex = 43;
            this.btnSetup.Text = "Setup";
            this.btnSetup.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnSetup.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDown;
            this.btnSetup.TextEffectSize = 1F;
            this.btnSetup.TextFadeCycle = ((short)(-1));
            this.btnSetup.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDown;
            this.btnSetup.TextFadeSpeed = ((short)(10));
            this.btnSetup.TextOffset = new System.Drawing.Point(0, 0);
            this.btnSetup.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnSetup.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.System;
            this.btnSetup.UseVisualStyleBackColor = false;
            this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
            // 
            // btnQuickOrder
            // 
            this.btnQuickOrder.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VistaTheme;
            this.btnQuickOrder.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.ChangeByThemes;
            this.btnQuickOrder.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.Olive;
            this.btnQuickOrder.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnQuickOrder.BackColorDisabled = System.Drawing.Color.FromArgb(173, 209, 255);
            this.btnQuickOrder.BackColorDown = System.Drawing.Color.FromArgb(152, 209, 239);
            this.btnQuickOrder.BackColorFocus = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnQuickOrder.BackColorOver = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnQuickOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnQuickOrder.BorderColor = System.Drawing.Color.FromArgb(81, 127, 187);
            this.btnQuickOrder.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnQuickOrder.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Olive;
            this.btnQuickOrder.Depth = ((short)(2));
            this.btnQuickOrder.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Any;
            this.btnQuickOrder.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Default;
            this.btnQuickOrder.DropDownPicture = ((System.Drawing.Image)(null));
            this.btnQuickOrder.DropDownWidth = ((short)(18));
            this.btnQuickOrder.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuickOrder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnQuickOrder.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnQuickOrder.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnQuickOrder.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnQuickOrder.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnQuickOrder.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnQuickOrder.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.None;
            this.btnQuickOrder.Image = ((System.Drawing.Image)(null));
            this.btnQuickOrder.ImageDisabled = ((System.Drawing.Image)(null));
            this.btnQuickOrder.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnQuickOrder.ImageDown = ((System.Drawing.Image)(null));
            this.btnQuickOrder.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnQuickOrder.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnQuickOrder.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDown;
            this.btnQuickOrder.ImageFocus = ((System.Drawing.Image)(null));
            this.btnQuickOrder.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnQuickOrder.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnQuickOrder.ImageOver = ((System.Drawing.Image)(null));
            this.btnQuickOrder.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnQuickOrder.Location = new System.Drawing.Point(696, 9);
            this.btnQuickOrder.Name = "btnQuickOrder";
            this.btnQuickOrder.ShowFocus = false;
            this.btnQuickOrder.Size = new System.Drawing.Size(70, 50);
            this.btnQuickOrder.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDown;
            this.btnQuickOrder.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.PlaySoundAsync;
            this.btnQuickOrder.TabIndex = 45;
            this.btnQuickOrder.Text = "Quick Order";
            this.btnQuickOrder.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnQuickOrder.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDown;
            this.btnQuickOrder.TextEffectSize = 1F;
            this.btnQuickOrder.TextFadeCycle = ((short)(-1));
            this.btnQuickOrder.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDown;
            this.btnQuickOrder.TextFadeSpeed = ((short)(10));
            this.btnQuickOrder.TextOffset = new System.Drawing.Point(0, 0);
            this.btnQuickOrder.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnQuickOrder.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.System;
            this.btnQuickOrder.UseVisualStyleBackColor = false;
            this.btnQuickOrder.Click += new System.EventHandler(this.btnQuickOrder_Click);
            // 
            // pnlQO
            // 
            this.pnlQO.Controls.Add(this.QuickOrder);
            this.pnlQO.Location = new System.Drawing.Point(664, 135);
            this.pnlQO.Name = "pnlQO";
            this.pnlQO.Size = new System.Drawing.Size(623, 655);
            this.pnlQO.TabIndex = 46;
            // 
            // QuickOrder
            // 
            this.QuickOrder.BackColor = System.Drawing.Color.LightGray;
            this.QuickOrder.Location = new System.Drawing.Point(3, 4);
            this.QuickOrder.Name = "QuickOrder";
            this.QuickOrder.Size = new System.Drawing.Size(620, 650);
            this.QuickOrder.TabIndex = 0;
            // 
            // btnTakeOut
            // 
            this.btnTakeOut.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VistaTheme;
            this.btnTakeOut.AppearanceMode = Namtuk.MyCommandButtonNET.ecAppearanceMode.ChangeByThemes;
            this.btnTakeOut.AppearanceTheme = Namtuk.MyCommandButtonNET.ecAppearanceThemes.Olive;
            this.btnTakeOut.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnTakeOut.BackColorDisabled = System.Drawing.Color.FromArgb(173, 209, 255);
            this.btnTakeOut.BackColorDown = System.Drawing.Color.FromArgb(152, 209, 239);
            this.btnTakeOut.BackColorFocus = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnTakeOut.BackColorOver = System.Drawing.Color.FromArgb(190, 230, 253);
            this.btnTakeOut.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnTakeOut.BorderColor = System.Drawing.Color.FromArgb(81, 127, 187);
            this.btnTakeOut.BorderDrawEvent = Namtuk.MyCommandButtonNET.ecEvents.None;
            this.btnTakeOut.DefaultThemes = Namtuk.MyCommandButtonNET.ecAppearanceThemesDefault.Olive;
            this.btnTakeOut.Depth = ((short)(2));
            this.btnTakeOut.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Any;
            this.btnTakeOut.DepthMode = Namtuk.MyCommandButtonNET.ecDepthMode.Default;
            this.btnTakeOut.DropDownPicture = ((System.Drawing.Image)(null));
            this.btnTakeOut.DropDownWidth = ((short)(18));
            this.btnTakeOut.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTakeOut.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnTakeOut.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnTakeOut.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnTakeOut.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnTakeOut.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnTakeOut.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnTakeOut.GradientType = Namtuk.MyCommandButtonNET.ecGradientType.None;
            this.btnTakeOut.Image = ((System.Drawing.Image)(null));
            this.btnTakeOut.ImageDisabled = ((System.Drawing.Image)(null));
            this.btnTakeOut.ImageDisabledFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnTakeOut.ImageDown = ((System.Drawing.Image)(null));
            this.btnTakeOut.ImageDownFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnTakeOut.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnTakeOut.ImageEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDown;
            this.btnTakeOut.ImageFocus = ((System.Drawing.Image)(null));
            this.btnTakeOut.ImageFocusFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnTakeOut.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnTakeOut.ImageOver = ((System.Drawing.Image)(null));
            this.btnTakeOut.ImageOverFilter = Namtuk.MyCommandButtonNET.ecImageFilter.None;
            this.btnTakeOut.Location = new System.Drawing.Point(467, 9);
            this.btnTakeOut.Name = "btnTakeOut";
            this.btnTakeOut.ShowFocus = false;
            this.btnTakeOut.Size = new System.Drawing.Size(70, 50);
            this.btnTakeOut.SoundEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDown;
            this.btnTakeOut.SoundSystem = Namtuk.MyCommandButtonNET.ecSoundSystem.PlaySoundAsync;
            this.btnTakeOut.TabIndex = 47;
            this.btnTakeOut.Text = "Take Out";
            this.btnTakeOut.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnTakeOut.TextEffectEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDown;
            this.btnTakeOut.TextEffectSize = 1F;
            this.btnTakeOut.TextFadeCycle = ((short)(-1));
            this.btnTakeOut.TextFadeEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDown;
            this.btnTakeOut.TextFadeSpeed = ((short)(10));
            this.btnTakeOut.TextOffset = new System.Drawing.Point(0, 0);
            this.btnTakeOut.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.btnTakeOut.ToolTipStyle = Namtuk.MyCommandButtonNET.emTooltipStyle.System;
            this.btnTakeOut.UseVisualStyleBackColor = false;
            this.btnTakeOut.Click += new System.EventHandler(this.btnTakeOut_Click);
            // 
            // POSFormLite
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.btnTakeOut);
            this.Controls.Add(this.pnlQO);
            this.Controls.Add(this.btnQuickOrder);
            this.Controls.Add(this.btnManage);
            this.Controls.Add(this.btnSetup);
            this.Controls.Add(this.pnlOther);
            this.Controls.Add(this.pnlTotal);
            this.Controls.Add(this.posNumberPad);
            this.Controls.Add(this.lblNowTime);
            this.Controls.Add(this.lblOrderTime);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnOther);
            this.Controls.Add(this.btnModifier);
            this.Controls.Add(this.btnSendOrder);
            this.Controls.Add(this.btnEditItemQty);
            this.Controls.Add(this.btnToGo);
            this.Controls.Add(this.btnOption);
            this.Controls.Add(this.btnDeleteItem);
            this.Controls.Add(this.lblTerminalName);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.pnlOrder);
            this.Controls.Add(this.pnlProduct);
            this.Controls.Add(this.pnlCategory);
            this.Controls.Add(this.pnlTable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "POSFormLite";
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
