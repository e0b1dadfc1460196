/*
 * Builds the IMS main window from connection arguments for each test, then runs the utility's two
 * database backups with the window's system constants. The window is disposed after each test.
 */
using System;
using System.IO;
using IMS.InventoryWin;
using Utility.Entity;
using Xunit;
using static IMS.Tests.InventoryJobsTests;

namespace IMS.Tests
{
    /// <summary>The utility part's data access, on the session the IMS main window builds.</summary>
    [Collection("Database")]
    public class UtilityDataFindsTests : IDisposable
    {
        readonly FrmMain main = new FrmMain(new[] { "127.0.0.1", "sa", "Velrebex2026" });

        public void Dispose()
        {
            main.Dispose();
        }

        [Fact]
        public void ANamedDatabaseIsBackedUp()
        {
            var sc = (TableSystemConstants)Field(main, "_systemConstants");
            // The folder is named by the clock's ticks, so it starts empty and the count below
            // counts only these two backups.
            string folder = Path.Combine(Path.GetTempPath(), "backup" + DateTime.Now.Ticks) + "/";
            Assert.Null(Utility.Data.BackupDataBase._BackupDataBase(folder, "IntelliInventory", sc));
            Assert.Null(Utility.Data.BackupDataBase._BeforeUpdateBackupDataBase(folder, "IntelliInventory", sc));
            Assert.Equal(2, Directory.GetFiles(folder, "*.BCK").Length);
        }
    }
}
