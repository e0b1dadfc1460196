/*
 * Lets a logged-in user replace the image of a product or category. The page copies the target ids
 * and type from the query string into hidden fields. The upload button builds a file name from the
 * id and keeps the raw upload briefly under /img/. It then writes a thumbnail and a resized copy
 * into the type's folder, deletes the raw file and records the name through a stored procedure.
 * The hidden fields must hold the query values before Upload_Click runs, and back_Click then sends
 * the browser back to the matching list page.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Drawing;
using System.IO;
using System.Data.SqlClient;
using System.Drawing.Imaging;

namespace Velrebex.Admin
{
    public class AddImg : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected HiddenField pid;
        protected HiddenField cid;
        protected HiddenField typ;
        protected HtmlGenericControl title;
        protected FileUpload FileUpload1;
        protected Button Upload;
        protected Button Button1;

        /// <summary>
        /// Set on every request by Page_Load; a missing user or a user id below 1 counts as not
        /// logged in.
        /// </summary>
        private UserInfo u = null;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
                Response.Redirect("/Login.aspx");

            // Runs on postbacks too, so pid, cid and typ are refilled from the query string on
            // each request and an upload always uses the ids in the URL; pn is HTML-encoded before
            // it goes into the title and heading.
            Title = string.Format("修改{0}图片", HttpUtility.HtmlEncode(Request["pn"]));
            title.InnerHtml=string.Format("修改<font Color='red'>{0}</font>图片",HttpUtility.HtmlEncode(Request["pn"]));
            pid.Value = Request["pid"].ToString();
            cid.Value = Request["cid"].ToString();
            typ.Value = Request["typ"].ToString();
        }

        protected void Upload_Click(object sender, EventArgs e)
        {
            // Products, matched ignoring case, are keyed by pid and every other type by cid; the
            // chosen id also becomes the base of the stored file name.
            string pro_cat_id = typ.Value.Equals("Product", StringComparison.CurrentCultureIgnoreCase) ? pid.Value : cid.Value;

            string strErr;
            HttpPostedFile file = FileUpload1.PostedFile;
            // The name is the id plus the uploaded extension, e.g. pid 42 and photo.PNG give
            // 42.PNG, so a later upload for the same id and extension overwrites the earlier
            // files.
            string strImgName = pro_cat_id + Path.GetExtension(file.FileName);
            // Rejects names with invalid characters, with any directory part, or with an extension
            // outside the five image types; on rejection nothing is written and no message is
            // shown.
            if (strImgName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0
                || strImgName != Path.GetFileName(strImgName)
                || !IsImageExtension(Path.GetExtension(strImgName)))
            {
                return;
            }

            string imgRoot = Server.MapPath("/img/");
            string path = Server.MapPath("/img/" + strImgName);
            string tarFolder = Server.MapPath(string.Format("/img/{0}/", typ.Value));
            // Every resolved path must stay under /img/, and the target folder must contain the
            // target file, before anything is written to disk.
            if (!IsInsideFolder(imgRoot, path) || !IsInsideFolder(imgRoot, tarFolder)
                || !IsInsideFolder(tarFolder, tarFolder + strImgName))
            {
                return;
            }
            // The raw upload is only the source for SaveImage and is deleted on both the failure
            // and the success path below.
            file.SaveAs(path);

            // Target size is 800 by 600; on false, strErr holds the reason, but this method does
            // not show it.
            if (!SaveImage(path,
                tarFolder,
                strImgName, 800, 600, out strErr))
            {
                File.Delete(path);
                return;
            }
            
            File.Delete(path);

            // The database row is written only after both image files exist, so a failed resize
            // never records a name.
            string connectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandText = "[dbo].[Mobile_AddImage]";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add(new SqlParameter("@ID", pro_cat_id));
                cmd.Parameters.Add(new SqlParameter("@Type", typ.Value));
                cmd.Parameters.Add(new SqlParameter("@ImageFile", strImgName));
                conn.Open();
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                conn.Close();
                conn.Dispose();
            }

                // Emits the client-side redirect, the same as pressing the back button.
                back_Click(null, null);
        }

        private static bool IsImageExtension(string ext)
        {
            // A null extension becomes empty and fails the test; lowering the case makes .JPG and
            // .jpg equal.
            string e = (ext ?? string.Empty).ToLower();
            return e == ".gif" || e == ".jpg" || e == ".jpeg" || e == ".png" || e == ".bmp";
        }

        private static bool IsInsideFolder(string baseFolder, string fullPath)
        {
            // The trailing separator on the root keeps a sibling such as /img2 from matching /img
            // by prefix.
            string root = Path.GetFullPath(baseFolder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            string target = Path.GetFullPath(fullPath);
            // A target equal to the root minus its separator gets one added, so the root folder
            // itself counts as inside; the prefix test ignores case.
            if (!target.EndsWith(Path.DirectorySeparatorChar.ToString()) && target.Length + 1 == root.Length)
                target += Path.DirectorySeparatorChar;
            return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Writes two files from srcFileName: a 100 by 75 thumbnail at tarFilePath + tarFileName
        /// and a copy scaled to width by height in the i subfolder, both in the format named by the
        /// extension. It returns false with LastError set on a bad extension, an empty or missing
        /// source, or any exception.
        /// </summary>
        private static bool SaveImage(string srcFileName, string tarFilePath, string tarFileName,int width,int height, out string LastError)
        {
            DateTime beforTime = DateTime.Now;
            LastError = "";


            string tmpname;
            System.Drawing.Bitmap bitmap;
            System.Drawing.Imaging.ImageFormat iFormat;
            try
            {

                tmpname = Path.GetExtension(tarFileName);
                tmpname = tmpname.ToLower();
                if (tmpname == ".gif" || tmpname == ".jpg" || tmpname == ".jpeg" || tmpname == ".png" || tmpname == ".bmp")
                {
                    // .jpg and .jpeg both fall to the default branch and are saved as JPEG.
                    switch (tmpname)
                    {
                        case ".gif":
                            iFormat = System.Drawing.Imaging.ImageFormat.Gif;
                            break;
                        case ".bmp":
                            iFormat = System.Drawing.Imaging.ImageFormat.Bmp;
                            break;
                        case ".png":
                            iFormat = System.Drawing.Imaging.ImageFormat.Png;
                            break;
                        default:
                            iFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                            break;
                    }
                }
                else
                {
                    LastError = "上传的文件不是有效的图片文件，请上传格式为：.gif.jpg.bmp的文件！";
                    return false;
                }

                // The i subfolder is created before the source checks, so it can exist even when
                // no image is written.
                string tarFilePath2 = Path.Combine(tarFilePath, "i");
                if (!Directory.Exists(tarFilePath2))
                {
                    Directory.CreateDirectory(tarFilePath2);
                }

                if (srcFileName == "")
                {
                    LastError = "请选择要上传的文件!";
                    return false;
                }
                if (!File.Exists(srcFileName))
                {
                    LastError = "选择的文件不存在!";
                    return false;
                }

                bitmap = new Bitmap(srcFileName);

                System.Drawing.Image newBitmap = GetNewBitMap(bitmap, width, height);

                //缩略图
                System.Drawing.Image.GetThumbnailImageAbort callback = new System.Drawing.Image.GetThumbnailImageAbort(ThumbnailCallback);
                System.Drawing.Image tBitmap = bitmap.GetThumbnailImage(100, 75, callback, IntPtr.Zero);

                // The path is joined by plain concatenation, so tarFilePath must end with a
                // separator for the thumbnail to land inside it.
                tBitmap.Save(tarFilePath + tarFileName, iFormat);
                newBitmap.Save(Path.Combine(tarFilePath2, tarFileName), iFormat);

                newBitmap.Dispose();
                bitmap.Dispose();
                tBitmap.Dispose();
                
                return true;
            }
            catch (Exception e)
            {
                LastError = e.Message + "\r\n" + e.StackTrace;
                return false;
            }
        }

        /// <summary>
        /// Draws the whole source onto a new canvas of exactly newWidth by newHeight without
        /// keeping the aspect ratio: a 1600 by 900 photo going to 800 by 600 is scaled by 0.5
        /// across but about 0.67 down. The caller owns and disposes the result.
        /// </summary>
        private static Bitmap GetNewBitMap(Bitmap oldBmp, int newWidth, int newHeight)
        {
            Bitmap newBmp = new Bitmap(newWidth, newHeight);

            Graphics g = System.Drawing.Graphics.FromImage(newBmp);
            System.Drawing.Rectangle Rectangle1 = new Rectangle(0, 0, oldBmp.Width, oldBmp.Height);
            System.Drawing.Rectangle Rectangle2 = new Rectangle(0, 0, newWidth, newHeight);
          
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            g.DrawImage(oldBmp, Rectangle2, Rectangle1, GraphicsUnit.Pixel);
            g.Dispose();

            return newBmp;
        }
     
        //缩略图回调方法，必须有，但是内容可以为空
        private static bool ThumbnailCallback()
        {
            // 缩略图回调  
            return false;
        }

        /// <summary>
        /// Writes a script that replaces the current history entry, so Back does not return to the
        /// upload form; products go to their category's list using cid, every other type to the
        /// category image page.
        /// </summary>
        protected void back_Click(object sender, EventArgs e)
        {
            if (typ.Value.Equals("Product",StringComparison.CurrentCultureIgnoreCase))
            {
                Response.Write("<script language=\"javascript\" type=\"text/javascript\">location.replace(\"AddProductImg.aspx?CateID=" + HttpUtility.UrlEncode(cid.Value) + "\");</script>");
            }
            else
            {
                Response.Write("<script language=\"javascript\" type=\"text/javascript\">location.replace(\"AddCategroyImg.aspx\");</script>");
            }
        }
    }
}
