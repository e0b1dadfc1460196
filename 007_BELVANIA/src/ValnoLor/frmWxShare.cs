/*
 * Loads the store's share-page and scan-to-order settings from App.BridaVo into text boxes and
 * five picture boxes, lets the user replace any image by uploading a local file or clear it, and
 * writes the text settings back when OK is pressed. The five string fields hold the current image
 * URLs. Load fills them from the settings dictionary, each picture-box click replaces one after a
 * successful upload, and the matching Show method then starts an asynchronous load into its box.
 * Saving and server-side deletion both first require a nine-character store code starting with "9"
 * and a registration code of exactly 25 characters. Save sends only the text fields and the show
 * time; the image URLs are not part of the saved tables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace BELVANIA.ValnoLor
{
    public class frmWxShare : System.Windows.Forms.Form
    {
        /// <summary>
        /// Image URLs for the five picture boxes; an empty string means nothing is loaded, and each
        /// Show method reads Length on its field before loading.
        /// </summary>
        private string LogoImg = string.Empty;
        private string HeadImg = string.Empty;
        private string MainImg = string.Empty;
        private string QrImg = string.Empty;
        private string MobileImg = string.Empty;
        private PictureBox pHeadimg;
        private GroupBox groupBox1;
        private TextBox tFootText;
        private PictureBox pMainImg;
        private TextBox tHeadText;
        private TextBox tTitle;
        private Button btnOK;
        private Button btnHeadImgDel;
        private Button btnMainImgDel;
        private PictureBox pLogo;
        private ToolTip toolTip1;
        private GroupBox groupBox2;
        private Button btnDelMobileAdPic;
        private Button btnDelQrPic;
        private PictureBox MobileAdPic;
        private TextBox tAppID;
        private PictureBox QrAdPic;
        private Label label2;
        private TextBox tAppSecret;
        private Label label1;
        private Label label4;
        private ComboBox CmbAdShowTime;
        private Label label3;
        private Label label6;
        private Label label5;
        private Label label7;
        private TextBox tQrNote;
        private TextBox textBox1;
        private Button btnWxMenu;
        /// <summary>
        /// Holds toolTip1, which is created with this container so that Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public frmWxShare()
        {
            // Only builds the controls; settings are read later, when the Load event fires.
            InitializeComponent();
        }

        private void frmWxShare_Load(object sender, EventArgs e)
        {
            try
            {
                // A null or empty dictionary closes the form at once, and the return also skips
                // the button check below. If any key read by the indexers is missing, a
                // KeyNotFoundException lands in the catch. Fields set before that key keep their
                // values and later ones stay as they were. For example, a missing "Title" leaves
                // AppID, AppSecret, QrNote and the show time filled, but no image is loaded.
                Dictionary<string,string> param = App.BridaVo.GetWxShareSetting();
                if (param == null || param.Count < 1)
                {
                    Close();
                    return;
                }

                tAppID.Text = param["AppID"];
                tAppSecret.Text = param["AppSecret"];
                tQrNote.Text = param["QrNote"];
                // The combo box is not a drop-down list, so any stored string is shown as is, not
                // only the listed 0 to 10.
                CmbAdShowTime.Text = param["ADShowTime"];
                tTitle.Text = param["Title"];
                tHeadText.Text = param["HeadText"];
                tFootText.Text = param["FootText"];

                QrImg = param["QrPicUrl"];
                MobileImg = param["MobileAdPicUrl"];
                LogoImg = param["Logo"];
                HeadImg = param["HeadImg"];
                MainImg = param["MainImg"];

                // These run only after all five URL fields are assigned; an exception above skips
                // every image load.
                ShowQrImg();
                ShowMobileImg();
                ShowLogoImg();
                ShowHeadImg();
                ShowMainImg();                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Runs after the catch as well, so a partial load still decides the button state. For
            // example, an empty AppSecret leaves the menu button disabled. It is evaluated only
            // here; later edits to either box do not change it.
            btnWxMenu.Enabled = tAppID.Text.Length > 0 && tAppSecret.Text.Length > 0;
        }

        /// <summary>
        /// LoadAsync only starts the download; failures during the download are reported
        /// asynchronously rather than to this catch. Refresh repaints now, and the image appears
        /// when loading completes. The other four Show methods follow the same pattern for their
        /// own field and box.
        /// </summary>
        private void ShowQrImg()
        {
            try
            {
                if (QrImg.Length > 0)
                {
                    QrAdPic.LoadAsync(QrImg);
                    QrAdPic.SizeMode = PictureBoxSizeMode.StretchImage;
                    QrAdPic.Refresh();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ShowMobileImg()
        {
            try
            {
                if (MobileImg.Length > 0)
                {
                    MobileAdPic.LoadAsync(MobileImg);
                    MobileAdPic.SizeMode = PictureBoxSizeMode.StretchImage;
                    MobileAdPic.Refresh();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ShowMainImg()
        {
            try
            {                
                if(MainImg.Length > 0)
                {
                    pMainImg.LoadAsync(MainImg);
                    pMainImg.SizeMode = PictureBoxSizeMode.StretchImage;
                    pMainImg.Refresh();
                }               
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ShowHeadImg()
        {
            try
            {                
                if (HeadImg.Length > 0)
                {                    
                    pHeadimg.LoadAsync(HeadImg);
                    pHeadimg.SizeMode = PictureBoxSizeMode.StretchImage;
                    pHeadimg.Refresh();
                }                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ShowLogoImg()
        {
            try
            {                
                if (LogoImg.Length > 0)
                {                    
                    pLogo.LoadAsync(LogoImg);
                    pLogo.SizeMode = PictureBoxSizeMode.StretchImage;
                    pLogo.Refresh();
                }               
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The dialog allows one existing file. UploadWxShareImg receives a group name and a
        /// setting key. When it returns true, ImgPath, passed by ref, holds the new URL, which
        /// replaces QrImg and is displayed. A cancelled dialog or a false return leaves both the
        /// field and the picture unchanged.
        /// </summary>
        private void QrAdPic_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.CheckFileExists = true;
            openDlg.CheckPathExists = true;
            openDlg.Multiselect = false;

            String ImgPath = null;
            if (openDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (App.BridaVo.UploadWxShareImg("MobileOrderAd", "QrPicUrl", openDlg.FileName, ref ImgPath))
                {
                    QrImg = ImgPath;
                    ShowQrImg();
                }
            }
        }

        /// <summary>
        /// Same upload flow as the QR picture, under the same group but with the mobile ad key,
        /// updating MobileImg.
        /// </summary>
        private void MobileAdPic_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.CheckFileExists = true;
            openDlg.CheckPathExists = true;
            openDlg.Multiselect = false;

            String ImgPath = null;
            if (openDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (App.BridaVo.UploadWxShareImg("MobileOrderAd", "MobileAdPicUrl", openDlg.FileName, ref ImgPath))
                {
                    MobileImg = ImgPath;
                    ShowMobileImg();
                }
            }
        }

        /// <summary>
        /// Uploads under the "WxShare" group with the "Logo" key and shows the result in pLogo.
        /// </summary>
        private void pLogo_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.CheckFileExists = true;
            openDlg.CheckPathExists = true;
            openDlg.Multiselect = false;

            String ImgPath = null;
            if (openDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if(App.BridaVo.UploadWxShareImg("WxShare", "Logo", openDlg.FileName, ref ImgPath))
                {
                    LogoImg = ImgPath;
                    ShowLogoImg();
                }
            }
        }

        /// <summary>
        /// Same flow for the head image; on success HeadImg takes the returned URL.
        /// </summary>
        private void pHeadimg_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.CheckFileExists = true;
            openDlg.CheckPathExists = true;
            openDlg.Multiselect = false;
            String ImgPath = null;
            if (openDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (App.BridaVo.UploadWxShareImg("WxShare", "Headimg", openDlg.FileName, ref ImgPath))
                {
                    HeadImg = ImgPath;
                    ShowHeadImg();
                }
            }
        }

        /// <summary>
        /// Same flow for the main image; on success MainImg takes the returned URL.
        /// </summary>
        private void pMainImg_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.CheckFileExists = true;
            openDlg.CheckPathExists = true;
            openDlg.Multiselect = false;
            String ImgPath = null;
            if (openDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (App.BridaVo.UploadWxShareImg("WxShare", "MainImg", openDlg.FileName, ref ImgPath))
                {
                    MainImg = ImgPath;
                    ShowMainImg();
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Disabled first so that repeated clicks cannot start a second save; only a failed
            // Save turns it back on.
            btnOK.Enabled = false;
            // A store code passes only if it is exactly 9 characters and starts with "9". For
            // example, "912345678" passes, while "91234567" and "812345678" fail.
            if (App.CurrentStore.StoreCode.Length !=9 || !App.CurrentStore.StoreCode.StartsWith("9"))            
            {
                MessageBox.Show("店编码错误!");                
            }
            else if (!App.WebService_Register.IsReg || App.WebService_Register.RegCode.Length != 25)            
            {
                MessageBox.Show("请先注册!");                
            }
            else                  
            {
                // Setting DialogResult closes the form when it was shown modally and reports OK to
                // the caller.
                if (Save())
                    DialogResult = DialogResult.OK;
                else
                    btnOK.Enabled = true;
            }
        }

        /// <summary>
        /// After confirmation, a URL with the fixed server prefix is deleted on the server, guarded
        /// by the same store and registration checks as saving. The picture is cleared only if
        /// DelImg succeeds. Any other URL is cleared locally with no server call. HeadImg itself
        /// keeps its value in both branches.
        /// </summary>
        private void btnHeadImgDel_Click(object sender, EventArgs e)
        {
            if (!App.POSConfirm("确定要删除吗？")) return;

            if (HeadImg.StartsWith("http://wx.shop.example"))
            {
                if (App.CurrentStore.StoreCode.Length !=9 || !App.CurrentStore.StoreCode.StartsWith("9"))
                {
                    MessageBox.Show("店编码错误!");
                    return;
                }
                if (!App.WebService_Register.IsReg || App.WebService_Register.RegCode.Length != 25)
                {
                    MessageBox.Show("请先注册!");
                    return;
                }
                // The file name is the text after the last '/'. For example, ".../img/a1.jpg"
                // gives "a1.jpg". With no '/', LastIndexOf returns -1 and the whole string is
                // sent.
                if (App.BridaVo.DelImg("WxShare", "HeadImg", HeadImg.Substring(HeadImg.LastIndexOf('/') + 1)))
                {
                    if (pHeadimg.Image != null)
                    {
                        // The bitmap is disposed before the reference is dropped so that its GDI
                        // resources are freed now rather than at finalization.
                        pHeadimg.Image.Dispose();
                        pHeadimg.Image = null;
                    }
                }
                else
                {
                    App.POSError("删除失败了！");
                }
            }
            else
            {
                if (pHeadimg.Image != null)
                {
                    pHeadimg.Image.Dispose();
                    pHeadimg.Image = null;
                }
            }
        }

        /// <summary>
        /// Same delete flow as the head image, applied to MainImg and pMainImg with the "MainImg"
        /// key.
        /// </summary>
        private void btnMainImgDel_Click(object sender, EventArgs e)
        {
            if (!App.POSConfirm("确定要删除吗？")) return;

            if (MainImg.StartsWith("http://wx.shop.example"))
            {
                if (App.CurrentStore.StoreCode.Length != 9 || !App.CurrentStore.StoreCode.StartsWith("9"))
                {
                    MessageBox.Show("店编码错误!");
                    return;
                }
                if (!App.WebService_Register.IsReg || App.WebService_Register.RegCode.Length != 25)
                {
                    MessageBox.Show("请先注册!");
                    return;
                }
                if (App.BridaVo.DelImg("WxShare", "MainImg", MainImg.Substring(MainImg.LastIndexOf('/') + 1)))
                {
                    if (pMainImg.Image != null)
                    {
                        pMainImg.Image.Dispose();
                        pMainImg.Image = null;
                    }
                }
                else
                {
                    App.POSError("删除失败了！");
                }
            }
            else
            {
                if (pMainImg.Image != null)
                {
                    pMainImg.Image.Dispose();
                    pMainImg.Image = null;
                }
            }
        }

        /// <summary>
        /// Same delete flow for the QR picture, sent under the "MobileOrderAD" group with the
        /// "QrPicUrl" key.
        /// </summary>
        private void btnDelQrPic_Click(object sender, EventArgs e)
        {
            if (!App.POSConfirm("确定要删除吗？")) return;

            if (QrImg.StartsWith("http://wx.shop.example"))
            {
                if (App.CurrentStore.StoreCode.Length !=9 || !App.CurrentStore.StoreCode.StartsWith("9"))
                {
                    MessageBox.Show("店编码错误!");
                    return;
                }
                if (!App.WebService_Register.IsReg || App.WebService_Register.RegCode.Length != 25)
                {
                    MessageBox.Show("请先注册!");
                    return;
                }
                if (App.BridaVo.DelImg("MobileOrderAD", "QrPicUrl", QrImg.Substring(QrImg.LastIndexOf('/') + 1)))
                {
                    if (QrAdPic.Image != null)
                    {
                        QrAdPic.Image.Dispose();
                        QrAdPic.Image = null;
                    }
                }
                else
                {
                    App.POSError("删除失败了！");
                }
            }
            else
            {
                if (QrAdPic.Image != null)
                {
                    QrAdPic.Image.Dispose();
                    QrAdPic.Image = null;
                }
            }
        }

        /// <summary>
        /// Same delete flow for the mobile ad picture, using the "MobileAdPicUrl" key.
        /// </summary>
        private void btnDelMobileAdPic_Click(object sender, EventArgs e)
        {
            if (!App.POSConfirm("确定要删除吗？")) return;

            if (MobileImg.StartsWith("http://wx.shop.example"))
            {
                if (App.CurrentStore.StoreCode.Length != 9 || !App.CurrentStore.StoreCode.StartsWith("9"))
                {
                    MessageBox.Show("店编码错误!");
                    return;
                }
                if (!App.WebService_Register.IsReg || App.WebService_Register.RegCode.Length != 25)
                {
                    MessageBox.Show("请先注册!");
                    return;
                }
                if (App.BridaVo.DelImg("MobileOrderAD", "MobileAdPicUrl", MobileImg.Substring(MobileImg.LastIndexOf('/') + 1)))
                {
                    if (MobileAdPic.Image != null)
                    {
                        MobileAdPic.Image.Dispose();
                        MobileAdPic.Image = null;
                    }
                }
                else
                {
                    App.POSError("删除失败了！");
                }
            }
            else
            {
                if (MobileAdPic.Image != null)
                {
                    MobileAdPic.Image.Dispose();
                    MobileAdPic.Image = null;
                }
            }
        }

        /// <summary>
        /// Builds two one-row tables, one for share-page text and one for app settings, each keyed
        /// by the current store code. Both go into one DataSet that SaveDataSet sends in a single
        /// call. Text fields are trimmed, and every '@' becomes a space, so no saved text contains
        /// '@'. The show time is sent untrimmed, exactly as typed. An empty error string means
        /// success; anything else is shown and reported as failure.
        /// </summary>
        private bool Save()
        {
            DataTable Param = new DataTable();
            Param.Columns.Add("StoreCode");
            Param.Columns.Add("Title");
            Param.Columns.Add("HeadText");
            Param.Columns.Add("FootText");

            DataRow Row = Param.NewRow();
            Row["StoreCode"] = App.CurrentStore.StoreCode;
            Row["Title"] = tTitle.Text.Trim().Replace("@", " ");
            Row["HeadText"] = tHeadText.Text.Trim().Replace("@", " ");
            Row["FootText"] = tFootText.Text.Trim().Replace("@", " ");
            Param.Rows.Add(Row);
            
            DataTable ParamWxApp = new DataTable();
            ParamWxApp.Columns.Add("StoreCode");
            ParamWxApp.Columns.Add("AppID");
            ParamWxApp.Columns.Add("AppSecret");
            ParamWxApp.Columns.Add("QrNote");
            ParamWxApp.Columns.Add("ADShowTime");

            DataRow WxAppRow = ParamWxApp.NewRow();
            WxAppRow["StoreCode"] = App.CurrentStore.StoreCode;
            WxAppRow["AppID"] = tAppID.Text.Trim().Replace("@", " ");
            WxAppRow["AppSecret"] = tAppSecret.Text.Trim().Replace("@", " ");
            WxAppRow["QrNote"] = tQrNote.Text.Trim().Replace("@", " ");
            WxAppRow["ADShowTime"] = CmbAdShowTime.Text;
            ParamWxApp.Rows.Add(WxAppRow);
            
            // The app-settings table is added before the share-text table, so it comes first in
            // the set's table order.
            DataSet DataToEdit = new DataSet();
            DataToEdit.Tables.Add(ParamWxApp);
            DataToEdit.Tables.Add(Param);
            
            // Each table name combines two parts with '~', for example
            // "IntelliSales~SaveShareSetting". This is the table name the DataSet carries to
            // SaveDataSet.
            Param.TableName = string.Format("{0}~{1}", "IntelliSales", "SaveShareSetting");
            ParamWxApp.TableName = string.Format("{0}~{1}", "IntelliSales", "SaveWxAppSetting");

            string ErrDesc = App.BridaVo.SaveDataSet(DataToEdit);
            if (ErrDesc.Length > 0)
            {
                App.POSError(ErrDesc);
                return false;
            }
            return true;
        }

        private void btnWxMenu_Click(object sender, EventArgs e)
        {
            // Opens the menu settings page in that browser executable, passing the store code as a
            // query value. EscapeDataString percent-encodes reserved characters, and a null store
            // code is sent as an empty value.
            Process.Start("IEXPLORE.EXE", "http://wx.shop.example/wxmenu.aspx?StoreCode=" + Uri.EscapeDataString(BELVANIA.App.CurrentStore.StoreCode ?? string.Empty));
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the base Form disposes the controls
            // in its Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Builds two group boxes. groupBox2, on the left, holds the credentials, scan-to-order
        /// images, note and show time; groupBox1, on the right, holds the logo, title, head and
        /// main images and footer text. Picture-box clicks are wired to the upload handlers, the
        /// delete buttons to the delete handlers, and Load to frmWxShare_Load. The show-time combo
        /// offers 0 to 10 and starts at "3" until Load overwrites it. BeginInit and SuspendLayout
        /// defer initialization and layout until all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pHeadimg = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pLogo = new System.Windows.Forms.PictureBox();
            this.btnMainImgDel = new System.Windows.Forms.Button();
            this.tFootText = new System.Windows.Forms.TextBox();
            this.btnHeadImgDel = new System.Windows.Forms.Button();
            this.pMainImg = new System.Windows.Forms.PictureBox();
            this.tHeadText = new System.Windows.Forms.TextBox();
            this.tTitle = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.MobileAdPic = new System.Windows.Forms.PictureBox();
            this.tAppID = new System.Windows.Forms.TextBox();
            this.QrAdPic = new System.Windows.Forms.PictureBox();
            this.tAppSecret = new System.Windows.Forms.TextBox();
            this.tQrNote = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.CmbAdShowTime = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDelMobileAdPic = new System.Windows.Forms.Button();
            this.btnDelQrPic = new System.Windows.Forms.Button();
            this.btnWxMenu = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pHeadimg)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pMainImg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileAdPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.QrAdPic)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pHeadimg
            // 
            this.pHeadimg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pHeadimg.BackColor = System.Drawing.Color.White;
            this.pHeadimg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pHeadimg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pHeadimg.Location = new System.Drawing.Point(10, 91);
            this.pHeadimg.Name = "pHeadimg";
            this.pHeadimg.Size = new System.Drawing.Size(405, 73);
            this.pHeadimg.TabIndex = 1;
            this.pHeadimg.TabStop = false;
            this.toolTip1.SetToolTip(this.pHeadimg, "公司图标 或 分享的活动简介或广告信息 图片");
            this.pHeadimg.Click += new System.EventHandler(this.pHeadimg_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pLogo);
            this.groupBox1.Controls.Add(this.btnMainImgDel);
            this.groupBox1.Controls.Add(this.tFootText);
            this.groupBox1.Controls.Add(this.btnHeadImgDel);
            this.groupBox1.Controls.Add(this.pMainImg);
            this.groupBox1.Controls.Add(this.tHeadText);
            this.groupBox1.Controls.Add(this.tTitle);
            this.groupBox1.Controls.Add(this.pHeadimg);
            this.groupBox1.Location = new System.Drawing.Point(492, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(430, 571);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "微信分享页面设置";
            // 
            // pLogo
            // 
            this.pLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pLogo.BackColor = System.Drawing.Color.White;
            this.pLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pLogo.Location = new System.Drawing.Point(10, 20);
            this.pLogo.Name = "pLogo";
            this.pLogo.Size = new System.Drawing.Size(71, 65);
            this.pLogo.TabIndex = 6;
            this.pLogo.TabStop = false;
            this.toolTip1.SetToolTip(this.pLogo, "公司或店面标识图标，显示在分享的朋友圈中，大小：100*100 px");
            this.pLogo.Click += new System.EventHandler(this.pLogo_Click);
            // 
            // btnMainImgDel
            // 
            this.btnMainImgDel.Location = new System.Drawing.Point(358, 368);
            this.btnMainImgDel.Name = "btnMainImgDel";
            this.btnMainImgDel.Size = new System.Drawing.Size(55, 28);
            this.btnMainImgDel.TabIndex = 5;
            this.btnMainImgDel.Text = "删除";
            this.btnMainImgDel.UseVisualStyleBackColor = true;
            this.btnMainImgDel.Click += new System.EventHandler(this.btnMainImgDel_Click);
            // 
            // tFootText
            // 
            this.tFootText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tFootText.Location = new System.Drawing.Point(10, 407);
            this.tFootText.Multiline = true;
            this.tFootText.Name = "tFootText";
            this.tFootText.Size = new System.Drawing.Size(405, 150);
            this.tFootText.TabIndex = 5;
            this.toolTip1.SetToolTip(this.tFootText, "商家信息 如地址 路线 电话 等");
            // 
            // btnHeadImgDel
            // 
            this.btnHeadImgDel.Location = new System.Drawing.Point(363, 129);
            this.btnHeadImgDel.Name = "btnHeadImgDel";
            this.btnHeadImgDel.Size = new System.Drawing.Size(50, 28);
            this.btnHeadImgDel.TabIndex = 4;
            this.btnHeadImgDel.Text = "删除";
            this.btnHeadImgDel.UseVisualStyleBackColor = true;
            this.btnHeadImgDel.Click += new System.EventHandler(this.btnHeadImgDel_Click);
            // 
            // pMainImg
            // 
            this.pMainImg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pMainImg.BackColor = System.Drawing.Color.White;
            this.pMainImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pMainImg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pMainImg.Location = new System.Drawing.Point(10, 285);
            this.pMainImg.Name = "pMainImg";
            this.pMainImg.Size = new System.Drawing.Size(405, 117);
            this.pMainImg.TabIndex = 4;
            this.pMainImg.TabStop = false;
            this.toolTip1.SetToolTip(this.pMainImg, "广告图片");
            this.pMainImg.Click += new System.EventHandler(this.pMainImg_Click);
            // 
            // tHeadText
            // 
            this.tHeadText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tHeadText.Location = new System.Drawing.Point(10, 167);
            this.tHeadText.Multiline = true;
            this.tHeadText.Name = "tHeadText";
            this.tHeadText.Size = new System.Drawing.Size(405, 115);
            this.tHeadText.TabIndex = 3;
            this.toolTip1.SetToolTip(this.tHeadText, "分享活动说明文字 或 促销广告活动");
            // 
            // tTitle
            // 
            this.tTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tTitle.Location = new System.Drawing.Point(87, 20);
            this.tTitle.Multiline = true;
            this.tTitle.Name = "tTitle";
            this.tTitle.Size = new System.Drawing.Size(328, 65);
            this.tTitle.TabIndex = 2;
            this.toolTip1.SetToolTip(this.tTitle, "分享显示的标题信息，如需要显示产品请加上 {产品}");
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(358, 583);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(215, 46);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // MobileAdPic
            // 
            this.MobileAdPic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.MobileAdPic.BackColor = System.Drawing.Color.White;
            this.MobileAdPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.MobileAdPic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MobileAdPic.Location = new System.Drawing.Point(10, 405);
            this.MobileAdPic.Name = "MobileAdPic";
            this.MobileAdPic.Size = new System.Drawing.Size(405, 151);
            this.MobileAdPic.TabIndex = 4;
            this.MobileAdPic.TabStop = false;
            this.toolTip1.SetToolTip(this.MobileAdPic, "广告图片");
            this.MobileAdPic.Click += new System.EventHandler(this.MobileAdPic_Click);
            // 
            // tAppID
            // 
            this.tAppID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tAppID.Location = new System.Drawing.Point(10, 40);
            this.tAppID.Multiline = true;
            this.tAppID.Name = "tAppID";
            this.tAppID.Size = new System.Drawing.Size(405, 29);
            this.tAppID.TabIndex = 2;
            this.toolTip1.SetToolTip(this.tAppID, "分享显示的标题信息，如需要显示产品请加上 {产品}");
            // 
            // QrAdPic
            // 
            this.QrAdPic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.QrAdPic.BackColor = System.Drawing.Color.White;
            this.QrAdPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.QrAdPic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.QrAdPic.Location = new System.Drawing.Point(12, 186);
            this.QrAdPic.Name = "QrAdPic";
            this.QrAdPic.Size = new System.Drawing.Size(405, 81);
            this.QrAdPic.TabIndex = 1;
            this.QrAdPic.TabStop = false;
            this.toolTip1.SetToolTip(this.QrAdPic, "公司图标 或 分享的活动简介或广告信息 图片");
            this.QrAdPic.Click += new System.EventHandler(this.QrAdPic_Click);
            // 
            // tAppSecret
            // 
            this.tAppSecret.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tAppSecret.Location = new System.Drawing.Point(11, 91);
            this.tAppSecret.Multiline = true;
            this.tAppSecret.Name = "tAppSecret";
            this.tAppSecret.Size = new System.Drawing.Size(405, 29);
            this.tAppSecret.TabIndex = 7;
            this.tAppSecret.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tQrNote
            // 
            this.tQrNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tQrNote.Location = new System.Drawing.Point(13, 294);
            this.tQrNote.Multiline = true;
            this.tQrNote.Name = "tQrNote";
            this.tQrNote.Size = new System.Drawing.Size(405, 75);
            this.tQrNote.TabIndex = 15;
            this.toolTip1.SetToolTip(this.tQrNote, "分享活动说明文字 或 促销广告活动");
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(10, 127);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(287, 23);
            this.textBox1.TabIndex = 17;
            this.textBox1.Text = "服务器配置      http://wx.shop.example/wx.aspx";
            this.toolTip1.SetToolTip(this.textBox1, "分享显示的标题信息，如需要显示产品请加上 {产品}");
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnWxMenu);
            this.groupBox2.Controls.Add(this.textBox1);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.tQrNote);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.CmbAdShowTime);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.tAppSecret);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.btnDelMobileAdPic);
            this.groupBox2.Controls.Add(this.btnDelQrPic);
            this.groupBox2.Controls.Add(this.MobileAdPic);
            this.groupBox2.Controls.Add(this.tAppID);
            this.groupBox2.Controls.Add(this.QrAdPic);
            this.groupBox2.Location = new System.Drawing.Point(23, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(430, 571);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "扫码点餐设置";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 272);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(151, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "微信专用扫码文字说明信息";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 386);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(103, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "扫码点餐广告图片";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 163);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(154, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "微信专用扫码信息图片广告 ";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(390, 384);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(19, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "秒";
            // 
            // CmbAdShowTime
            // 
            this.CmbAdShowTime.FormattingEnabled = true;
            this.CmbAdShowTime.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.CmbAdShowTime.Location = new System.Drawing.Point(330, 381);
            this.CmbAdShowTime.Name = "CmbAdShowTime";
            this.CmbAdShowTime.Size = new System.Drawing.Size(54, 21);
            this.CmbAdShowTime.TabIndex = 11;
            this.CmbAdShowTime.Text = "3";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(244, 384);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "广告显示时间 ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(147, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "微信公众服务号  AppSecret";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "微信公众服务号  AppID";
            // 
            // btnDelMobileAdPic
            // 
            this.btnDelMobileAdPic.Location = new System.Drawing.Point(358, 526);
            this.btnDelMobileAdPic.Name = "btnDelMobileAdPic";
            this.btnDelMobileAdPic.Size = new System.Drawing.Size(55, 28);
            this.btnDelMobileAdPic.TabIndex = 5;
            this.btnDelMobileAdPic.Text = "删除";
            this.btnDelMobileAdPic.UseVisualStyleBackColor = true;
            this.btnDelMobileAdPic.Click += new System.EventHandler(this.btnDelMobileAdPic_Click);
            // 
            // btnDelQrPic
            // 
            this.btnDelQrPic.Location = new System.Drawing.Point(364, 236);
            this.btnDelQrPic.Name = "btnDelQrPic";
            this.btnDelQrPic.Size = new System.Drawing.Size(50, 28);
            this.btnDelQrPic.TabIndex = 4;
            this.btnDelQrPic.Text = "删除";
            this.btnDelQrPic.UseVisualStyleBackColor = true;
            this.btnDelQrPic.Click += new System.EventHandler(this.btnDelQrPic_Click);
            // 
            // btnWxMenu
            // 
            this.btnWxMenu.Location = new System.Drawing.Point(303, 124);
            this.btnWxMenu.Name = "btnWxMenu";
            this.btnWxMenu.Size = new System.Drawing.Size(114, 28);
            this.btnWxMenu.TabIndex = 18;
            this.btnWxMenu.Text = "公众号菜单设置";
            this.btnWxMenu.UseVisualStyleBackColor = true;
            this.btnWxMenu.Click += new System.EventHandler(this.btnWxMenu_Click);
            // 
            // frmWxShare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(934, 631);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWxShare";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "`";
            this.Load += new System.EventHandler(this.frmWxShare_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pHeadimg)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pMainImg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobileAdPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.QrAdPic)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
