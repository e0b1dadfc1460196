/*
 * Builds a row of clickable menu entries from a fixed list and reports which one the user picked.
 * On Load, init fills BtnInfo with caption and image-file pairs, and showMenu turns each pair into
 * an image Button with a caption Label beneath it. Both controls of a pair carry the pair's list
 * position as TabIndex and the image name without extension as Tag. A click on either control goes
 * to btn_Click, which uses the shared TabIndex to disable that pair, re-enable every other
 * control, and raise Button_Click with the Tag and the label text.
 */
using System;
using System.Windows.Forms; 
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace IMS.Inv.Control
{
    /// <summary>
    /// 功能选单 UserControl for Winform
    /// </summary>
    public class Menu : UserControl
    {
        #region Fields
        private IContainer components = null;                         //設計器必須的定義 
        /// <summary>
        /// List order sets both the left-to-right position and the TabIndex that later pairs a
        /// button with its label.
        /// </summary>
        private List<string[]> BtnInfo = new List<string[]>();        //按鍵資訊 string[] 0:名稱 1:背景圖 
        private Size ImgSize = new Size(60, 50);                      //功能按鍵大小
        #endregion

        #region Constructors
        /// <summary>
        /// 功能選單建構
        /// </summary>
        public Menu()
        {
            InitializeComponent();
            // Fill docking makes the control take its parent's whole client area, overriding the
            // designer size of 1059 by 90.
            this.Dock = DockStyle.Fill;
        }
        #endregion

        #region Windows Form 設計工具產生的程式碼
        /// <summary>
        /// 所有使用中的資源清除
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Menu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "Menu";
            this.Size = new System.Drawing.Size(1059, 90);
            this.Load += new System.EventHandler(this.Menu_Load);
            this.ResumeLayout(false);
        }
        #endregion Windows Form 設計工具產生的程式碼

        #region 自訂代碼
        #region Events

        /// <summary>
        /// 按鍵事件委派
        /// </summary>
        public delegate void Menu_Click(string Value, string Title);

        /// <summary>
        /// 按鍵事件
        /// <para>Value  背景圖檔名(不含副檔名)</para>
        /// <para>Title  按鍵文字</para>
        /// </summary>
        public event Menu_Click Button_Click;

        #endregion

        #region Load & Show Methoder

        /// <summary>
        /// 首次進入功能
        /// </summary>
        private void Menu_Load(object sender, EventArgs e)
        {
            // init must run before showMenu, which creates one button and label for each entry
            // already in BtnInfo.
            init();
            showMenu();
        }

        /// <summary>
        /// 功能寫在這
        /// </summary>
        private void init()
        {
            BtnInfo.Add(new string[] { "Invoice Entry", "InvoiceEntry.png" });              //進/發貨單
            BtnInfo.Add(new string[] { "Inventory Adjustment", "Adjustment.png" });              //庫存調整         
            BtnInfo.Add(new string[] { "Inventory Items", "InventoryItem.png" });                 //庫存資料        
            BtnInfo.Add(new string[] { "Recipes", "Recipe.png" });             //配方(輸入配方) / 原料配比
            BtnInfo.Add(new string[] { "Inventory Counting", "Counting.png" });                  //盤点
            BtnInfo.Add(new string[] { "Vendor", "Vendor.png" });                  //供應商
            BtnInfo.Add(new string[] { "Reports", "Report.png" });                  //報表
        }

        /// <summary>
        /// 秀功能選單出來
        /// </summary>
        private void showMenu()
        {
            int Space = 20;                                                   //前後空間
            // With the 60-pixel image and 20 pixels on each side, every column is 100 pixels wide.
            int BtnW = ImgSize.Width + Space + Space;                     //按鍵寬度
            Size TxtSize = new Size(BtnW, 30);                            //按鍵文字大小
            int X = 0;                                                    //x座標
            int Y = 0;                                                    //y座標
            int TxtY = ImgSize.Height + 1;                                //文字 y座標

            for (int I = 0; I < BtnInfo.Count; I++)
            {
                // Strips the last four characters, the extension, so "Recipe.png" becomes
                // "Recipe"; a file name shorter than four characters would make Remove throw.
                string Value = BtnInfo[I][1].Remove(BtnInfo[I][1].Length - 4);

                //Make Button
                Button btnImg = new Button();
                this.Controls.Add(btnImg);

                btnImg.Size = ImgSize;
                // The image is offset by Space inside its column, so for the second entry (X =
                // 102) it sits at x = 122, centred over the 100-wide label at x = 102.
                btnImg.Location = new Point(X + Space, Y);
                // Button and label get the same TabIndex; btn_Click relies on that to treat them
                // as one item.
                btnImg.TabIndex = I;
                btnImg.Name = Guid.NewGuid().ToString();
                btnImg.Tag = Value;

                string ImgUrl = string.Format(@"{0}\Image\Inv\{1}", Application.StartupPath, BtnInfo[I][1]);
                // A missing file only leaves the button without a background image; the entry is
                // still created and clickable.
                if (File.Exists(ImgUrl))
                {
                    btnImg.BackgroundImage = Image.FromFile(ImgUrl.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    btnImg.BackgroundImageLayout = ImageLayout.Stretch;
                    
                }

                //Make Label
                Label lblTxt = new Label();
                this.Controls.Add(lblTxt);

                lblTxt.Size = TxtSize;
                lblTxt.Location = new Point(X, TxtY);
                lblTxt.TabIndex = I;
                lblTxt.Name = Guid.NewGuid().ToString();
                lblTxt.Tag = Value;
                lblTxt.Text = BtnInfo[I][0];
                lblTxt.TextAlign = ContentAlignment.MiddleCenter;
                lblTxt.Font = new Font(this.Font.FontFamily, 10.5F, FontStyle.Bold);

                // Columns are 102 pixels apart (100 wide plus a 2-pixel gap), so the seventh entry
                // starts at x = 612.
                X += BtnW + 2;

                btnImg.Click += new EventHandler(btn_Click);
                lblTxt.Click += new EventHandler(btn_Click);
            }
        }
        #endregion

        #region Button's Method

        /// <summary>
        /// Call Click Event
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Control ctrl = (System.Windows.Forms.Control)sender;
            foreach (System.Windows.Forms.Control Ctrl in this.Controls)
            {
                // Controls of other items are re-enabled, so only the chosen item stays disabled
                // and cannot be clicked again until another one is picked.
                if (Ctrl.TabIndex != ctrl.TabIndex)
                {
                    if (!Ctrl.Enabled) Ctrl.Enabled = true;
                    continue;
                }
                Ctrl.Enabled = false;
                // The event is raised once per click, when the loop reaches the label of the
                // chosen pair, whose Text supplies the title while the Tag comes from the sender.
                if (Ctrl.GetType().Equals(typeof(Label)))
                {
                    Button_Click((string)ctrl.Tag,Ctrl.Text);
                }
            }
        }
        #endregion
        #endregion
    }
}
