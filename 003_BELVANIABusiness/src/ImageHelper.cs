using System;
using System.Drawing;
using System.IO;

namespace BELVANIA.Common
{
    /// <summary>
    /// Image to and from the bytes kept in image columns and sent to the cloud.
    /// </summary>
    public static class ImageHelper
    {
        public static Image BytesToImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
                return null;
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                return new Bitmap(Image.FromStream(ms));
            }
        }

        public static byte[] ImageToBytes(string fileName)
        {
            return File.ReadAllBytes(fileName);
        }
    }
}
