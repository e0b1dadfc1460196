using System.IO;
using BELVANIA;
using BELVANIA.Data;
using Xunit;

namespace BELVANIA.Data.Tests
{
    [Collection("Database")]
    public class DatabaseHelperTests
    {
        // The test run gives the programs a HOME of their own, so Documents\Velrebex is a fresh folder
        // holding the settings file the SQL Server stand-in answers to.
        [Fact]
        public void ConnectionStringComesFromTheSettingsFileAndFallsBackWithoutIt()
        {
            string file = Cache.GetDataDir("velrebex.dll");
            string saved = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                File.WriteAllLines(file, new[] { "Server=127.0.0.1", "UID=sa", "PWD=Velrebex2026" });
                DatabaseHelper.connString = string.Empty;
                DatabaseHelper.DataBaseName = "ValnoLor";
                Assert.Equal("Data Source=127.0.0.1;Database=ValnoLor;Uid=sa;Pwd=Velrebex2026;Connect Timeout=3;Application Name=BELVANIA",
                    DatabaseHelper.GetDatabaseConnectionString());

                // a string that connects is kept, even after the file goes
                File.Delete(file);
                Assert.StartsWith("Data Source=127.0.0.1;", DatabaseHelper.GetDatabaseConnectionString());

                // without the file the fallback is integrated security on .\Velrebex, which the stand-in
                // does not accept: nothing is kept, and the next call probes again
                DatabaseHelper.connString = string.Empty;
                Assert.Equal(string.Empty, DatabaseHelper.GetDatabaseConnectionString());
            }
            finally
            {
                if (saved != null) File.WriteAllText(file, saved);
                DatabaseHelper.connString = string.Empty;
            }
        }
    }
}
