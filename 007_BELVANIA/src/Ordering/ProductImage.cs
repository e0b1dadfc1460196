using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BELVANIA.Forms.Controls
{
    /// <summary>
    /// A picture tile of POSFormBakery's category and product pages: the image file, the name under it, the
    /// category or product ID, and Product_Click (sender: this tile) when the tile is touched.
    /// </summary>
    public partial class ProductImage : UserControl
    {
        private string imageFile = string.Empty;

        public event EventHandler Product_Click;

        public ProductImage()
        {
            InitializeComponent();
        }

        public int ID { get; set; }

        /// <summary>
        /// The name is also the caption under the picture.
        /// </summary>
        public new string Name
        {
            get { return base.Name; }
            set
            {
                base.Name = value;
                lblName.Text = value;
            }
        }

        /// <summary>
        /// A missing or unreadable file leaves the tile without a picture. The file is read into memory so it
        /// is not kept locked.
        /// </summary>
        public string ImageFile
        {
            get { return imageFile; }
            set
            {
                imageFile = value;
                Image old = picImage.Image;
                picImage.Image = null;
                if (old != null) old.Dispose();
                try
                {
                    if (File.Exists(value))
                    {
                        using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(value)))
                        using (Image img = Image.FromStream(ms))
                        {
                            picImage.Image = new Bitmap(img);
                        }
                    }
                }
                catch (Exception ex)
                {
                    BELVANIA.Business.Utility.WriteErrorLog(ex.Message, "ProductImage.ImageFile");
                }
            }
        }

        private void tile_Click(object sender, EventArgs e)
        {
            if (Product_Click != null)
            {
                Product_Click(this, e);
            }
        }
    }
}
