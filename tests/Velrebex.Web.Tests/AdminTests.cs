/*
 * Logs in as the product admin through Browser and walks the admin pages in order. It visits the
 * main menu, adds a category through Exec.aspx's ADDCATE action and a product through
 * ADDNEWPRODUCT. It then uploads a picture to addimg.aspx as a hand-built multipart post. Each
 * step needs the id from the one before: the category id leads to the product, and the product id
 * finds its upload link. Results are checked in page HTML, in dbo.Product and in the image files
 * under the site folder.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Velrebex.Web.Tests
{
    /// <summary>The product admin's job from a phone: a category, a product in it, the product's picture.</summary>
    [Collection("Site")]
    public class AdminTests
    {
        readonly SiteFixture site;
        public AdminTests(SiteFixture site) { this.site = site; }

        [Fact]
        public void AdminAddsACategoryAndAProductWithAPicture()
        {
            var a = new Browser(site);
            a.LogIn("1", "1234");
            // MainMenu shows the product entries only with the console's "Product" permission (Mobile_GetPermission)
            Assert.Contains("AddProductSelectCategroy.aspx?q=AddProduct.aspx", a.Get("Admin/MainMenu.aspx"));

            // The clock suffix keeps the name new across runs, so the page check cannot match an
            // older category.
            string cateName = "Soups" + DateTime.Now.Ticks % 100000;
            // CateID 0 creates a category, and the response is its new id.
            int cate = Convert.ToInt32(a.Exec("ADDCATE", "CateID", "0", "Name", cateName));
            Assert.Contains("value=\"" + cateName + "\"", a.Get("Admin/AddCategroy.aspx"));

            Assert.Contains("p('" + cate + "')", a.Get("Admin/AddProductSelectCategroy.aspx?q=AddProduct.aspx"));
            string name = "Tomato Soup " + cate;
            a.Exec("ADDNEWPRODUCT", "CateID", cate.ToString(), "Name", name, "Price", "6.5");
            // The product id is looked up by name and category, because the ADDNEWPRODUCT response
            // is not used.
            int product = Convert.ToInt32(site.Scalar("select ProductID from dbo.Product where ProductName = @n and ProductCategoryID = @c",
                new SqlParameter("@n", name), new SqlParameter("@c", cate)));
            Assert.Contains("value=\"" + name + "\"", a.Get("Admin/AddProduct.aspx?CateID=" + cate));

            // the picture: addimg.aspx from the product's entry in AddProductImg.aspx, a PNG sent as the upload form does
            string list = a.Get("Admin/AddProductImg.aspx?CateID=" + cate);
            // Takes the addimg link up to the next quote, query string included. An empty match
            // means the product has no entry.
            string url = Regex.Match(list, @"addimg\.aspx\?pid=" + product + "[^']*").Value;
            Assert.NotEqual("", url);
            string form = a.Get("Admin/" + url);
            // The form's __VIEWSTATE is sent back in the post, as a browser would send it on
            // postback.
            string viewState = Regex.Match(form, "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value;
            byte[] png;
            // The picture is a 40 by 30 PNG filled with one colour and built in memory.
            using (var bmp = new Bitmap(40, 30))
            using (var ms = new MemoryStream())
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Tomato);
                bmp.Save(ms, ImageFormat.Png);
                png = ms.ToArray();
            }
            // The boundary must not occur anywhere in the body, and the clock ticks make that
            // unlikely.
            string boundary = "----velrebex" + DateTime.Now.Ticks;
            var body = new MemoryStream();
            Action<string> write = s => { byte[] x = Encoding.UTF8.GetBytes(s); body.Write(x, 0, x.Length); };
            // Each field is a boundary line, its Content-Disposition header, a blank line, the
            // value, and then CRLF.
            Action<string, string> field = (n, v) => write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + n + "\"\r\n\r\n" + v + "\r\n");
            field("__VIEWSTATE", viewState);
            field("pid", product.ToString());
            field("cid", cate.ToString());
            field("typ", "Product");
            // The file part also carries a filename and Content-Type image/png, followed by the
            // raw bytes.
            write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"FileUpload1\"; filename=\"soup.png\"\r\nContent-Type: image/png\r\n\r\n");
            body.Write(png, 0, png.Length);
            write("\r\n");
            // The Upload button's field is posted too, so the page can tell which button was used.
            field("Upload", "上传");
            // The closing boundary ends with two extra dashes.
            write("--" + boundary + "--\r\n");
            string done = a.Send("Admin/" + url, body.ToArray(), "multipart/form-data; boundary=" + boundary);
            // Redirects are not followed, so this is the answer of the upload itself, and it must
            // point back to the category's picture list.
            Assert.Contains("AddProductImg.aspx?CateID=" + cate, done);

            // ImageFile must become "<id>.png", and the file must be written both to img/Product
            // and to img/Product/i.
            Assert.Equal(product + ".png", site.Scalar("select ImageFile from dbo.Product where ProductID = @p", new SqlParameter("@p", product)));
            Assert.True(File.Exists(Path.Combine(site.Site, "img", "Product", product + ".png")));
            Assert.True(File.Exists(Path.Combine(site.Site, "img", "Product", "i", product + ".png")));
        }
    }
}
