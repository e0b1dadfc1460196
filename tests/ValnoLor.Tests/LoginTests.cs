/*
 * Drives the LoginScreen form by its on-screen keypad, using the PosStart helpers PressKeys and
 * Field through a static import. The first two tests type employee 1 and then a password, and
 * check the dialog result and the logged-in user. The third test checks that a keypad button
 * renders and that clicking it types into the user id box.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BELVANIA;
using Xunit;
using static ValnoLor.Tests.PosStart;

namespace ValnoLor.Tests
{
    // The login screen against the stand-in's seeded administrator, employee 1 with password 1234.
    [Collection("POS")]
    public class LoginTests
    {
        [Fact]
        public void LogsInByTheOnScreenKeys()
        {
            using (LoginScreen form = new LoginScreen(LoginScreenMode.Login, "0.0.0"))
            {
                form.Show();
                // The keys go in the screen's order: employee number, enter, then the four
                // password digits and enter.
                PressKeys(form, "1", "enter", "1", "2", "3", "4", "enter");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("1", form.LoginUser.EmployeeNumber);
            }
        }

        [Fact]
        public void AWrongPasswordDoesNotLogIn()
        {
            using (LoginScreen form = new LoginScreen(LoginScreenMode.Login, "0.0.0"))
            {
                form.Show();
                // 999 is not the password, so the result stays short of OK and btnLogin is left
                // disabled.
                PressKeys(form, "1", "enter", "9", "9", "9", "enter");
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.False(Field<Button>(form, "btnLogin").Enabled);
            }
        }

        // a MyCommandButtonNET of a real POS screen draws and clicks.
        [Fact]
        public void AKeypadButtonDrawsAndClicks()
        {
            using (LoginScreen form = new LoginScreen(LoginScreenMode.Login, "0.0.0"))
            {
                form.Show();
                // The key is found by its Tag "7" among pnlKeyPad's buttons. First throws if no
                // button has that tag.
                Namtuk.MyCommandButtonNET key = Field<Panel>(form, "pnlKeyPad").Controls.OfType<Namtuk.MyCommandButtonNET>().First(b => "7".Equals(b.Tag));
                using (Bitmap bmp = new Bitmap(key.Width, key.Height))
                {
                    // The button is drawn into a bitmap, which is then scanned for any pixel that
                    // differs from the top-left one. A blank, single-colour button would leave
                    // drawn false.
                    key.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                    Color first = bmp.GetPixel(0, 0);
                    bool drawn = false;
                    // Both loops stop at the first differing pixel.
                    for (int x = 0; x < bmp.Width && !drawn; x++)
                        for (int y = 0; y < bmp.Height && !drawn; y++)
                            drawn = bmp.GetPixel(x, y) != first;
                    Assert.True(drawn);
                }
                UserInput.Click(key);
                // The click must reach the user id field tUserID, which then holds 7.
                Assert.Equal("7", Field<Control>(form, "tUserID").Text);
            }
        }
    }
}
