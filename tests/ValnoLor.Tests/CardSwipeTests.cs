using System;
using System.IO;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using Xunit;
using static ValnoLor.Tests.PosStart;
using static ValnoLor.Tests.CustomerJobsTests;

namespace ValnoLor.Tests
{
    [Collection("POS")]
    public class CardSwipeTests
    {
        // login by card: with CardReadEnabled the login screen's box opens the OPOS reader (the stand-in reads
        // swipes from the file MSR_SWIPE_FILE names) and a swiped employee card logs its holder in.
        [Fact]
        public void LogsInByACardSwipe()
        {
            string swipes = Path.Combine(Path.GetTempPath(), "pos-swipes-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(swipes, "");
            Environment.SetEnvironmentVariable("MSR_SWIPE_FILE", swipes);
            Scalar("ValnoLor", "UPDATE dbo.[User] SET CardNumber = @p0 WHERE EmployeeNumber = @p1", "88886666", "1");
            new Configuration().SaveConfig("CardReadEnabled", "True", ConfigValueType.JustForOneTerminal, App.LocalTerminal.TerminalNumber, 1);   // as the management panel saves a setting
            try
            {
                App.Users.Clear();
                foreach (User u in User.GetAll())
                {
                    u.CardNumber = BELVANIA.Business.GiftCard.Function.Format(u.CardNumber);
                    App.Users.Add(u.Id, u);
                }
                using (LoginScreen form = new LoginScreen(LoginScreenMode.Login, "0.0.0"))
                {
                    form.Show();
                    Pump(300);
                    Press(form, "tUserID");    // the employee box, touched, takes the reader's input
                    File.AppendAllText(swipes, ";88886666?\n");
                    for (int i = 0; i < 20 && form.DialogResult != DialogResult.OK; i++) Pump(200);
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    Assert.Equal("1", form.LoginUser.EmployeeNumber);
                }
            }
            finally
            {
                new Configuration().SaveConfig("CardReadEnabled", "False", ConfigValueType.JustForOneTerminal, App.LocalTerminal.TerminalNumber, 1);
                Environment.SetEnvironmentVariable("MSR_SWIPE_FILE", null);
                File.Delete(swipes);
            }
        }
    }
}
