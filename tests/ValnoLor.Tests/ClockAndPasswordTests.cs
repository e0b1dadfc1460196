using System;
using System.Linq;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using Xunit;
using static ValnoLor.Tests.PosStart;

namespace ValnoLor.Tests
{
    [Collection("POS")]
    public class ClockAndPasswordTests
    {
        static bool ClockedIn()
        {
            WorkerTimePunchEntry last = WorkerTimePunchEntry.GetLastestWorkerTimePunchEntry(1, App.ConsoleTerminal.TerminalNumber);
            return last != null && !last.Closed;
        }

        // the login screen's clock key with the employee identified by number and password punches
        // in, and again (later than ClockTimeInterval) punches out; after each punch 数据管理 is greyed with 登录
        // until the employee and password are typed again.
        [Fact]
        public void ClocksInAndOut()
        {
            for (int i = 0; i < 2; i++)
            {
                using (LoginScreen form = new LoginScreen(LoginScreenMode.Login, "0.0.0"))
                {
                    form.Show();
                    // the last punch an hour back, so no "you just clocked" question comes up
                    Scalar("IntelliConsole", "UPDATE dbo.WorkerTimePunchEntry SET StartTime = DATEADD(hour, -1, StartTime), EndTime = DATEADD(hour, -1, EndTime) WHERE UserID = @p0", 1);
                    bool before = ClockedIn();
                    PressKeys(form, "1", "enter", "1", "2", "3", "4");
                    Assert.True(Field<Button>(form, "btnLogin").Enabled && Field<Button>(form, "btnManage").Enabled);
                    Touch.Answering(() => Touch.Press(form, "btnClock"), Touch.OK);
                    Assert.NotEqual(before, ClockedIn());
                    Assert.False(Field<Button>(form, "btnManage").Enabled, "数据管理 is enabled after 打卡");
                }
            }
        }

        // Servers (floor plan → Servers): employee 10, password 2468, typed on the form's own number pad (its 0 and
        // Enter among them) clocks in. The employee and the punch are removed afterwards.
        [Fact]
        public void AServerNumberedTenClocksInOnServers()
        {
            Scalar("ValnoLor", "INSERT INTO dbo.[User] (EmployeeNumber, FirstName, LastName, DepartmentID, UserPassword, EmailAddress, CellarPhone, HomePhone, City, Province, Country, AddressLine1, AddressLine2, PostalCode, SocialSecurityNumber, DriverLicenseNumber, FlagAccessPOS, FlagAccessManagementConsole, FlagDeleted, FlagBeDeleted, CardNumber, EarnCodeID, JoinDate, UserLanguage, PayrollID, FlagDelivery, FlagEmployeeMeal, BackImage) " +
                "VALUES (N'10', N'Ten', N'', 1, N'2468', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', 1, 0, 0, 0, N'', N'', GETDATE(), N'', N'', 0, 0, 0)");
            User ten = User.GetUserByEmployeeNumber("10");
            App.Users.Add(ten.Id, ten);    // as the start reads the employees
            try
            {
                BELVANIA.ValnoLor.frmValnoLor floor = Touch.Floor();
                Touch.Answering(() => Touch.Press(floor, "btn_Servers"), f =>
                {
                    if (!(f is BELVANIA.ValnoLor.Servers)) { Touch.OK(f); return; }
                    Control pad = Field<Control>(f, "loginScreenNumKeyboard1");
                    Touch.Press(f, "tUserId");
                    foreach (string key in new[] { "1", "0" }) Touch.Caption(pad, key);
                    Touch.Press(f, "tPwd");
                    foreach (string key in new[] { "2", "4", "6", "8", "Enter" }) Touch.Caption(pad, key);
                    Touch.Press(f, "buttonCancel");
                });
                WorkerTimePunchEntry last = WorkerTimePunchEntry.GetLastestWorkerTimePunchEntry(ten.Id, App.ConsoleTerminal.TerminalNumber);
                Assert.True(last != null && !last.Closed, "employee 10 is not clocked in");
            }
            finally
            {
                App.Users.Remove(ten.Id);
                Scalar("IntelliConsole", "DELETE FROM dbo.WorkerTimePunchEntry WHERE UserID = @p0", ten.Id);
                Scalar("ValnoLor", "DELETE FROM dbo.[User] WHERE UserID = @p0", ten.Id);
            }
        }

        // The clock screen (the login screen's clock key with nobody logged in): employees 21 and 22 share the password
        // 1357; employee 22, typing his number and that password on the screen's keys, is chosen and clocks in. The
        // employees and the punch are removed afterwards.
        [Fact]
        public void AnEmployeeSharingHisPasswordClocksInOnTheClockScreen()
        {
            User[] staff = new User[2];
            for (int i = 0; i < 2; i++)
            {
                Scalar("ValnoLor", "INSERT INTO dbo.[User] (EmployeeNumber, FirstName, LastName, DepartmentID, UserPassword, EmailAddress, CellarPhone, HomePhone, City, Province, Country, AddressLine1, AddressLine2, PostalCode, SocialSecurityNumber, DriverLicenseNumber, FlagAccessPOS, FlagAccessManagementConsole, FlagDeleted, FlagBeDeleted, CardNumber, EarnCodeID, JoinDate, UserLanguage, PayrollID, FlagDelivery, FlagEmployeeMeal, BackImage) " +
                    "VALUES (@p0, N'Staff', N'', 1, N'1357', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', N'', 1, 0, 0, 0, N'', N'', GETDATE(), N'', N'', 0, 0, 0)", (21 + i).ToString());
                staff[i] = User.GetUserByEmployeeNumber((21 + i).ToString());
                App.Users.Add(staff[i].Id, staff[i]);    // as the start reads the employees
            }
            try
            {
                using (LoginScreen form = new LoginScreen(LoginScreenMode.Login, "0.0.0"))
                {
                    form.Show();
                    Touch.Answering(() => Touch.Press(form, "btnClock"), f =>
                    {
                        if (!(f is ClockInOut)) { Touch.OK(f); return; }
                        Panel pad = Field<Panel>(f, "pnlKeyPad");
                        Touch.Press(f, "tUserID");
                        foreach (string key in new[] { "2", "2" }) { UserInput.Click(pad.Controls.Cast<Control>().First(c => key.Equals(c.Tag))); Pump(400); }
                        Touch.Press(f, "tPwd");
                        foreach (string key in new[] { "1", "3", "5", "7" }) { UserInput.Click(pad.Controls.Cast<Control>().First(c => key.Equals(c.Tag))); Pump(400); }
                        Touch.Press(f, "btnClockIn");
                        Touch.Press(f, "btnCancel");
                    });
                }
                WorkerTimePunchEntry last = WorkerTimePunchEntry.GetLastestWorkerTimePunchEntry(staff[1].Id, App.ConsoleTerminal.TerminalNumber);
                Assert.True(last != null && !last.Closed, "employee 22 is not clocked in");
            }
            finally
            {
                foreach (User u in staff)
                {
                    if (u == null) continue;
                    App.Users.Remove(u.Id);
                    Scalar("IntelliConsole", "DELETE FROM dbo.WorkerTimePunchEntry WHERE UserID = @p0", u.Id);
                    Scalar("ValnoLor", "DELETE FROM dbo.[User] WHERE UserID = @p0", u.Id);
                }
            }
        }

        // the change-password screen (LoginScreen "修改密码") writes the new password, and back.
        [Fact]
        public void ChangesThePassword()
        {
            foreach (string[] pw in new[] { new[] { "1234", "5678" }, new[] { "5678", "1234" } })
            {
                DialogResult result = DialogResult.None;
                Touch.Answering(() => { using (var form = new BELVANIA.ValnoLor.ResetPassWord(null)) result = form.ShowDialog(); }, f =>
                {
                    if (!(f is BELVANIA.ValnoLor.ResetPassWord)) { Touch.OK(f); return; }
                    Touch.Type(f, "tEmployeeNumber", "1");
                    Touch.Type(f, "tOld", pw[0]);
                    Touch.Type(f, "tNew", pw[1]);
                    Touch.Type(f, "tNewRe", pw[1]);
                    Touch.Press(f, "btnOK");
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(pw[1], User.GetUserByEmployeeNumber("1").UserPassword);
            }
        }

        // two new passwords that differ are told in the screen's message, whose label holds the text whole
        // (Mono draws no line that its label cannot hold whole); the password stays.
        [Fact]
        public void TellsThatTheNewPasswordsDiffer()
        {
            string message = null;
            bool fits = false;
            Touch.Answering(() => { using (var form = new BELVANIA.ValnoLor.ResetPassWord(null)) form.ShowDialog(); }, f =>
            {
                Touch.Type(f, "tEmployeeNumber", "1");
                Touch.Type(f, "tOld", "1234");
                Touch.Type(f, "tNew", "5678");
                Touch.Type(f, "tNewRe", "5679");
                Touch.Press(f, "btnOK");
                Label label = Field<Label>(f, "lblMsg");
                message = label.Text;
                fits = Touch.Fits(label);
                Touch.Press(f, "btnCancel");
            });
            Assert.Equal("两次输入的新密码不相同", message);
            Assert.True(fits, "the message does not fit its label");
            Assert.Equal("1234", User.GetUserByEmployeeNumber("1").UserPassword);
        }

        // Modify Clock on an open shift (start equals end): a clock-in moved later is saved, the shift stays open;
        // the disabled clock-out boxes, still holding the old start, do not reject it as a start after the end.
        [Fact]
        public void MovesAnOpenShiftsClockInLater()
        {
            DateTime start = DateTime.Today.AddHours(-12);    // yesterday 12:00
            int id = Convert.ToInt32(Scalar("IntelliConsole", "INSERT INTO dbo.WorkerTimePunchEntry (StartTime, EndTime, UserID, JobID, StoreID, FlagBeDeleted, FlagSyncToServer) VALUES (@p0, @p0, 9901, 0, 1, 0, 0); SELECT SCOPE_IDENTITY()", start));
            try
            {
                DialogResult result = DialogResult.None;
                Touch.Answering(() => { using (var form = new ModifyClockTime(id, "", "", "", start, start)) result = form.ShowDialog(); }, f =>
                {
                    if (!(f is ModifyClockTime)) { Touch.OK(f); return; }
                    Touch.Type(f, "TxtClockinHour", "13");
                    Touch.Press(f, "btnOK");
                    if (f.DialogResult == DialogResult.None) Touch.Press(f, "btnCancel");    // refused: the message was answered
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(start.AddHours(1), (DateTime)Scalar("IntelliConsole", "SELECT StartTime FROM dbo.WorkerTimePunchEntry WHERE WorkerTimePunchEntryID = @p0", id));
                Assert.Equal(start.AddHours(1), (DateTime)Scalar("IntelliConsole", "SELECT EndTime FROM dbo.WorkerTimePunchEntry WHERE WorkerTimePunchEntryID = @p0", id));
            }
            finally { Scalar("IntelliConsole", "DELETE FROM dbo.WorkerTimePunchEntry WHERE WorkerTimePunchEntryID = @p0", id); }
        }
    }
}
