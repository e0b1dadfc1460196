using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BELVANIA;
using Xunit;
using static ValnoLor.Tests.PosStart;
using static ValnoLor.Tests.CustomerJobsTests;

namespace ValnoLor.Tests
{
    // The third-party stand-ins (stubs/) through the POS's own callers.
    [Collection("POS")]
    public class StubCallerTests
    {
        // The pickup date of a take-out (ReservationDate, on the MonthCalendarAdv stand-in): a day tapped on the
        // calendar shows the month buttons, the next-month button moves the selection, the hour and minute tiles
        // give the time (each touched as a user does).
        [Fact]
        public void PickupDateFollowsTheCalendarAndTheTimeTiles()
        {
            using (ReservationDate form = new ReservationDate())
            {
                form.Show();
                Pump(300);
                MonthCalendar calendar = Field<MonthCalendar>(form, "CalenderDate");
                Point day = Enumerable.Range(0, calendar.Width * calendar.Height).Select(i => new Point(i % calendar.Width, i / calendar.Width))
                    .First(p => { var hit = calendar.HitTest(p); return hit.HitArea == MonthCalendar.HitArea.Date && hit.Time.Date == DateTime.Today; });
                Click(calendar, new Point(day.X + 4, day.Y + 4));    // inside today's cell
                Label next = Field<Label>(form, "lblNext");
                Assert.Equal(DateTime.Today.AddMonths(1).ToString("yyyy-MM"), next.Text);

                Click(next);
                Press(form, "Hour14");
                Touch(Field<GroupBox>(form, "gbMinutes"), "30");
                Press(form, "btnOK");

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(DateTime.Today.AddMonths(1).AddHours(14).AddMinutes(30), form.PickupDate);
            }
        }

        // The payment QR code (Pay.QrCode, on the ThoughtWorks.QRCode stand-in) reads back as its URL with a
        // phone's scanner (zbarimg, Debian's zbar-tools), once the quiet zone a screen or ticket gives it is around it.
        [Fact]
        public void PaymentQrCodeScansBackToItsUrl()
        {
            string url = "https://pay.example/qr?order=20261213001&amount=58.50";
            string png = Path.Combine(Path.GetTempPath(), "pos-qr-" + Guid.NewGuid().ToString("N") + ".png");
            using (Bitmap code = new Pay().QrCode(url))
            using (Bitmap ticket = new Bitmap(code.Width + 40, code.Height + 40))
            {
                using (Graphics g = Graphics.FromImage(ticket)) { g.Clear(Color.White); g.DrawImage(code, 20, 20, code.Width, code.Height); }
                ticket.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            }
            using (Process scan = Process.Start(new ProcessStartInfo("zbarimg", "--raw -q " + png) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                Assert.Equal(url, scan.StandardOutput.ReadToEnd().Trim());
            }
            File.Delete(png);
        }

        // The store's shortcuts the POS makes at start (Program.CreateShortcut, on the IWshRuntimeLibrary stand-in):
        // a desktop entry on the Desktop, and one in the autostart folder for the Windows Startup folder.
        [Fact]
        public void StartMakesTheStoreShortcutsThatStartThePos()
        {
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            string name = App.CurrentStore.StoreName;
            string onDesktop = Path.Combine(desktop, name + ".lnk");
            string autostart = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "autostart", name + ".desktop");
            File.Delete(onDesktop);
            File.Delete(autostart);

            Call(typeof(Program), null, "CreateShortcut");

            foreach (string file in new[] { onDesktop, autostart })
                Assert.Contains("Exec=mono \"" + Application.ExecutablePath + "\"", File.ReadAllText(file));
        }
    }
}
