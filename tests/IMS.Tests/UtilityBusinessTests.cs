/*
 * Checks two utility helpers on fixed inputs: the image drawer that fits a PNG into a PictureBox
 * within a size limit, and the integer formatter that pads a number to a width. Results that
 * depend on culture are checked inside en-US, so the separators and the currency sign don't vary
 * with the machine.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Utility.Business;
using Utility.Entity;
using Xunit;

namespace IMS.Tests
{
    /// <summary>The image and number helpers of the utility part that the IMS forms draw and list with.</summary>
    public class UtilityBusinessTests
    {
        [Fact]
        public void TallNarrowImageIsShrunkToTheHeightLimit()
        {
            // The picture is a blank 50 by 300 PNG built in memory, so no file is needed.
            byte[] png;
            using (var bitmap = new Bitmap(50, 300))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }
            using (var box = new PictureBox())
            {
                // At most 100 wide and 100 high (ratio 1).
                int height = ImageFileWinProcess._DrawImage(box, png, 100m, 1m);
                Assert.Equal(100, height);
                // Scaling the height from 300 to 100 takes the width from 50 to about 16.7, and
                // the box is expected at 17 wide.
                Assert.Equal(new Size(17, 100), box.Size);
            }
        }

        [Fact]
        public void IntegerInWidthKeepsTheGivenPrecision()
        {
            // "$12,345.00" is 10 characters long, so a width of 12 pads it with two spaces on the
            // left.
            InCulture("en-US", () => Assert.Equal("  $12,345.00",
                NumericFormatSpecifiers._FormatForIntegerToString(12345, NumericFormatSpecifier._integerFormatSpecifier.Currency, 2, 12)));
        }

        [Fact]
        public void IntegerWiderThanItsWidthKeepsItsLeadingDigits()
        {
            // The text is 12 characters long against a width of 10, and no digit is cut off.
            InCulture("en-US", () => Assert.Equal("1,234,567.00",
                NumericFormatSpecifiers._FormatForIntegerToString(1234567, NumericFormatSpecifier._integerFormatSpecifier.NumberThousand, 0, 10)));
        }

        static void InCulture(string name, System.Action action)
        {
            // The old culture is put back in finally, even when the assertion throws, so later
            // tests on this thread see the culture they started with.
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
            try { action(); }
            finally { Thread.CurrentThread.CurrentCulture = old; }
        }
    }
}
