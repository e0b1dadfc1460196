/*
 * Shared helpers for the business layer: a logger, an error message box, conversions between Color
 * and six-digit hex codes, a database version check, and image resizing and saving. The logger
 * appends a timestamped line to a per-day file under the user's Documents folder, and error
 * entries also go to Cache.RecordError. SaveImage reads a local file or downloads from an http
 * URL, then writes a 100x75 thumbnail into the target path and, for local files, a resized copy
 * under an "i" subfolder. PingTest pings a list of addresses one by one and scores each success by
 * how much faster it was than the slowest reply.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Windows.Forms;
using BELVANIA.Data;
using System.Drawing.Drawing2D;
using System.Drawing;
using BELVANIA;

namespace BELVANIA.Business
{
    public class Utility
    {
        /// <summary>
        /// Version text placed into every log line; it stays empty until a caller assigns it.
        /// </summary>
        public static string ver = string.Empty;

        public static void ClearLog()
        {
        }

        /// <summary>
        /// The two-argument overloads only pick the entry type: Information here, Error in
        /// WriteErrorLog.
        /// </summary>
        public static void WriteLog(string message, string source)
        {
            WriteLog(message, source, EventLogEntryType.Information);
        }
        public static void WriteErrorLog(string message, string source)
        {
            WriteLog(message, source, EventLogEntryType.Error);
        }
        /// <summary>
        /// Builds one message line and appends it to the day's log file. Any failure while opening
        /// or writing the file is swallowed by the empty catch. Error entries are then passed to
        /// Cache.RecordError, which runs outside that try, so an exception there does reach the
        /// caller.
        /// </summary>
        public static void WriteLog(string message, string source, EventLogEntryType logType)
        {
            String strLog = string.Format("IM {0} Source:{1} Message:{2} ", ver, source, message);

            //WriteLocalLog
            try
            {
                string MyMyDocumentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                // One file per calendar day, named IM_ plus the date in yyyy-MM-dd form.
                // File.AppendText does not create the folder, so without it the write fails and
                // the catch drops the line.
                string fileName = MyMyDocumentsPath + Path.DirectorySeparatorChar + "Velrebex" + Path.DirectorySeparatorChar + "IM_" + DateTime.Now.Date.ToString("yyyy-MM-dd") + ".log";

                StreamWriter log = File.AppendText(fileName);
                log.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " :" + strLog);
                log.Close();
            }
            catch { }

            //WriteErrorLog
            if (EventLogEntryType.Error == logType)
            {
                Cache.RecordError(strLog);
            }
        }

        public static void InfoError(string msg)
        {
            MessageBox.Show(msg, Language.Get("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #region IP
        /// <summary>
        /// Exactly six characters are read as RRGGBB hex, so "FF8000" gives R=255, G=128, B=0. Any
        /// other length is treated as a known color name. Bad hex digits, or a null code (whose
        /// Length throws), land in the catch and give Color.Empty.
        /// </summary>
        public static Color GetColorFromCode(string colorCode)
        {
            try
            {
                if (colorCode.Length == 6)
                {
                    string sR = colorCode.Substring(0, 2);
                    string sG = colorCode.Substring(2, 2);
                    string sB = colorCode.Substring(4, 2);
                    return Color.FromArgb(Convert.ToInt32(sR, 16), Convert.ToInt32(sG, 16), Convert.ToInt32(sB, 16));
                }
                else
                {
                    return Color.FromName(colorCode);
                }
            }
            catch
            {
                return Color.Empty;
            }
        }

        /// <summary>
        /// Reverses GetColorFromCode for the RGB part and drops alpha. Each channel is padded to
        /// two uppercase hex digits, so R=10, G=255, B=0 gives "0AFF00". Color.Empty maps to the
        /// marker "XXXXXX".
        /// </summary>
        public static string ColorDecode(Color color)
        {
            try
            {
                if (color != Color.Empty)
                {
                    return Convert.ToString(color.R, 16).PadLeft(2, '0').ToUpper()
                        + Convert.ToString(color.G, 16).PadLeft(2, '0').ToUpper()
                        + Convert.ToString(color.B, 16).PadLeft(2, '0').ToUpper();
                }
                else
                {
                    return "XXXXXX";
                }
            }
            catch
            {
                return "XXXXXX";
            }
        }

        /// <summary>
        /// Accepts when the stored version equals the expected one, and also whenever
        /// DatabaseHelper.GetDatabaseVersionInfo returns -1.
        /// </summary>
        public static bool DatabaseVersionIsValid(int databaseVersion)
        {
            int ret = DatabaseHelper.GetDatabaseVersionInfo();

            return ret == databaseVersion || ret == -1;
        }


        /// <summary>
        /// Scales the whole source bitmap to fill the new size, stretching it if the aspect ratios
        /// differ. The Graphics is disposed here, but the source is not, and the caller owns the
        /// returned bitmap.
        /// </summary>
        public static Bitmap GetNewBitMap(Bitmap oldBmp, int newWidth, int newHeight)
        {
            Bitmap bmp = new Bitmap(newWidth, newHeight);
            Graphics g = Graphics.FromImage(bmp);

            Rectangle rOld = new Rectangle(0, 0, oldBmp.Width, oldBmp.Height);
            Rectangle rFinal = new Rectangle(0, 0, newWidth, newHeight);
            g.InterpolationMode = InterpolationMode.HighQualityBilinear;
            g.DrawImage(oldBmp, rFinal, rOld, GraphicsUnit.Pixel);
            g.Dispose();
            return bmp;
        }

        
        /// <summary>
        /// Reports problems through a false return and LastError rather than by throwing; any
        /// exception becomes its message plus its stack trace. The extension of tarFileName picks
        /// the encoder, with .jpg and .jpeg both giving JPEG.
        /// </summary>
        public static bool SaveImage(
            string srcFileName,
            string tarFilePath,
            string tarFileName,
            int width,
            int height,
            out string LastError
            )
        {
            DateTime dt = System.DateTime.Now;
            LastError = "";
            try
            {
                string ext = System.IO.Path.GetExtension(tarFileName);
                ext = ext.ToLower();
                System.Drawing.Imaging.ImageFormat imageFormat;
                // The extension is checked before the source name, so an empty srcFileName with a
                // bad extension reports the format error first.
                if (ext == ".gif"
                    || ext == ".jpg"
                    || ext == ".jpeg"
                    || ext == ".png"
                    || ext == ".bmp")
                {
                    switch (ext)
                    {
                        case ".gif":
                            imageFormat = System.Drawing.Imaging.ImageFormat.Gif;
                            break;
                        case ".bmp":
                            imageFormat = System.Drawing.Imaging.ImageFormat.Bmp;
                            break;
                        case ".png":
                            imageFormat = System.Drawing.Imaging.ImageFormat.Png;
                            break;
                        default:
                            imageFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                            break;
                    }
                }
                else
                {
                    LastError = "上传的文件不是有效的图片文件，请上传格式为：.gif.jpg.bmp的文件！";
                    return false;
                }
                
                // Large images go to an "i" folder under tarFilePath, created before srcFileName
                // is even checked. Thumbnails go to tarFilePath + tarFileName joined with no
                // separator, so tarFilePath must carry its own trailing one.
                string tarFilePath1 = tarFilePath + "\\i";
                if (!System.IO.Directory.Exists(tarFilePath1))
                {
                    System.IO.Directory.CreateDirectory(tarFilePath1);
                }
                if (srcFileName == "")
                {
                    LastError = "请选择要上传的文件!";
                    return false;
                }
                //如果传过来的路径信息为http路径
                if (srcFileName.StartsWith("http://", StringComparison.CurrentCultureIgnoreCase))
                {
                    System.Net.WebClient wc = new System.Net.WebClient();
                    // The downloaded file itself stays as the large image without resizing, so
                    // width and height are not used on this branch.
                    wc.DownloadFile(srcFileName, tarFilePath1 + "\\" + tarFileName);
                    if (!System.IO.File.Exists(tarFilePath1 + "\\" + tarFileName))
                    {
                        LastError = "图片文件下载失败!";
                        return false;
                    }
                    Bitmap bt = new Bitmap(tarFilePath1 + "\\" + tarFileName);
                    Image.GetThumbnailImageAbort imgAbort = new Image.GetThumbnailImageAbort(ThumbnailCallback);

                    //缩略图
                    Image timg = bt.GetThumbnailImage(100, 75, imgAbort, IntPtr.Zero);
                    timg.Save(tarFilePath + tarFileName, imageFormat);

                    bt.Dispose();
                    timg.Dispose();
                }
                else
                {
                    if (!System.IO.File.Exists(srcFileName))
                    {
                        LastError = "选择的文件不存在!";
                        return false;
                    }
                    //操作原图片
                    Bitmap bt = new Bitmap(srcFileName);
                    // Resized copy at width x height. The thumbnail below is still cut from the
                    // original bt, not from b.
                    Bitmap b = Utility.GetNewBitMap(bt, width, height);

                    Image.GetThumbnailImageAbort imgAbort = new Image.GetThumbnailImageAbort(ThumbnailCallback);
                    //缩略图
                    Image timg = bt.GetThumbnailImage(100, 75, imgAbort, IntPtr.Zero);
                    timg.Save(tarFilePath + tarFileName, imageFormat);
                    //大图
                    b.Save(tarFilePath1 + "\\" + tarFileName, imageFormat);

                    b.Dispose();
                    bt.Dispose();
                    timg.Dispose();
                }
                return true;
            }
            catch (Exception ex)
            {
                LastError = ex.Message + "\r\n" + ex.StackTrace;
                return false;
            }
        }


        /// <summary>
        /// GetThumbnailImage requires this abort delegate; it always returns false.
        /// </summary>
        private static bool ThumbnailCallback()
        {
            return false;
        }

        #endregion

    }

    /// <summary>
    /// Pings each address given through IPS in turn and keeps per-address scores in Result.
    /// </summary>
    public class PingTest
    {
        private Dictionary<string, long> PingRS = new Dictionary<string, long>();
        private List<string> _Ips = new List<string>();

        public PingTest()
        { 
        
        }

        public List<string> IPS
        {
            set
            {
                // Replaces the list reference outright; the caller's list is used as is, not
                // copied.
                _Ips = value;
            }
        }

        /// <summary>
        /// Sends one ping per address with a 5000 ms timeout each, one after another. A repeated
        /// address makes Dictionary.Add throw. A reply other than Success is stored as -1.
        /// </summary>
        public void Test()
        {
            // Clears earlier results so Test can be run again on the same instance.
            PingRS.Clear();
            System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();

            long sum = 0;
            long longestTime = 0;
            int n = 0;

            foreach (string ip in _Ips)
            {
                string ipAddress = ip;

                System.Net.NetworkInformation.PingReply pingReply = ping.Send(ipAddress, 5000);
                if (pingReply.Status == System.Net.NetworkInformation.IPStatus.Success)
                {
                    long time = pingReply.RoundtripTime;
                    sum += time;
                    if (time > longestTime)
                        longestTime = time;
                    ++n;
                    PingRS.Add(ipAddress, time);
                }
                else
                {
                    PingRS.Add(ipAddress, -1);
                }

            }

            // The keys are copied into a list first, so the loop does not enumerate the dictionary
            // whose values it reassigns.
            foreach (string pingIP in new List<string>(PingRS.Keys))
            {
                string ipAddress = pingIP;
                if (PingRS[ipAddress] >= 0)
                {
                    // The slowest reply scores 0 and faster ones score higher: replies of 10, 40
                    // and 25 ms become 30, 0 and 15. Entries of -1 are left as they are.
                    PingRS[ipAddress] = longestTime - PingRS[ipAddress];
                }
            }
        }

        public Dictionary<string, long> Result
        {
            get
            {
                // Returns the live dictionary, which the next Test call clears and refills.
                return PingRS;
            }
        }
    }
    
}
