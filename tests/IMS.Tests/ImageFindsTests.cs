/*
 * Builds an 8 by 8 bitmap in memory, encodes it as BMP bytes and passes them by reflection to the
 * image helper's non-public static save method. The tests then check that saving to a type the
 * helper cannot write, or into a folder that does not exist, returns a non-null message instead of
 * throwing.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using Utility.Business;
using Xunit;

namespace IMS.Tests
{
    /// <summary>Saving an image to disk through the utility part's image helper.</summary>
    public class ImageFindsTests
    {
        static string Save(string folder, string type)
        {
            byte[] bmp;
            using (var bitmap = new Bitmap(8, 8))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Bmp);
                bmp = stream.ToArray();
            }
            // The save method is private, so it is looked up by name with static and non-public
            // binding flags; if it is renamed, GetMethod returns null and Invoke throws.
            MethodInfo save = typeof(ImageFileWinProcess).GetMethod("_SaveNewPictureImageFile", BindingFlags.Static | BindingFlags.NonPublic);
            return (string)save.Invoke(null, new object[] { folder, "logo", type, bmp });
        }

        [Fact]
        public void AnImageSavedAsAPngItCannotWriteSaysSo()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ImageFindsTests") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            Assert.NotNull(Save(folder, "png"));
            // The returned message must come with no logo.png left behind in the folder.
            Assert.False(File.Exists(folder + "logo.png"));
        }

        [Fact]
        public void AnImageSavedIntoAMissingFolderSaysSo()
        {
            Assert.NotNull(Save(Path.Combine(Path.GetTempPath(), "ImageFindsTests", "missing") + Path.DirectorySeparatorChar, "bmp"));
        }
    }
}
