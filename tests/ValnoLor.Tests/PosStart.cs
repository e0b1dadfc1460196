using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Data;
using Xunit;

namespace ValnoLor.Tests
{
    // The POS's start as Program.Main runs it (without the splash, the process checks and the login loop):
    // the settings file naming the stand-in, the terminal rows, CheckServer (language, EnterPOS), the
    // table list and the UDP engine's start, once for every test of the collection.
    public class PosStart
    {
        public PosStart()
        {
            string file = Cache.GetDataDir("velrebex.dll");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, new[] { "Server=127.0.0.1", "UID=sa", "PWD=Velrebex2026" });
            DatabaseHelper.DataBaseName = "ValnoLor";
            App.loadTerminals();
            Assert.True((bool)Call(typeof(Program), null, "CheckServer"));
            App.Tables = new BELVANIA.Business.Table().GetAll("FlagEnabled=1");
            App.MultipleEngine.StartUDPServer();
        }

        // The administrator logged in and the floor plan open, as Program.Main leaves them after a login
        // (the main form is created once, Program.FrmMain).
        public static BELVANIA.ValnoLor.frmValnoLor FloorPlan()
        {
            App.CurrentUser = BELVANIA.Business.User.GetUserByEmployeeNumber("1");
            App.ServerUser = App.CurrentUser;
            App.GetPermissionInfo(App.CurrentUser);
            if (Program.FrmMain == null) Program.FrmMain = new BELVANIA.ValnoLor.frmValnoLor("0.0.0");
            Program.FrmMain.Show();
            Pump(1000);
            return Program.FrmMain;
        }

        public static object Call(Type type, object target, string name, params object[] args)
        {
            return type.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return (T)f.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        // Presses the login screen's on-screen keys (the keypad buttons, by their Tag) as a user does.
        public static void PressKeys(LoginScreen form, params string[] keys)
        {
            Panel pad = Field<Panel>(form, "pnlKeyPad");
            foreach (string key in keys)
            {
                foreach (Control c in pad.Controls)
                    if (key.Equals(c.Tag as string, StringComparison.CurrentCultureIgnoreCase)) UserInput.Click(c);
                Pump(400);    // the text box reports typed input 300 ms after the last change
            }
        }

        // Runs an action that may open the POS's modal message/confirm dialogs and answers each with OK,
        // touching the dialog's OK key as a user does.
        public static void AnswerOK(Action action)
        {
            Exception failure = null;
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                InfoForm f = Application.OpenForms.OfType<InfoForm>().LastOrDefault(x => x.Modal && x.Visible);
                if (f == null) return;
                t.Stop();
                try { UserInput.Click(Field<Button>(f, "btnOK")); }
                catch (Exception ex) { failure = failure ?? ex; f.DialogResult = DialogResult.Cancel; }
                t.Start();
            };
            t.Start();
            try { action(); }
            finally { t.Stop(); t.Dispose(); }
            if (failure != null) throw new Exception("answering a message", failure);
        }

        public static object Scalar(string database, string sql, params object[] args)
        {
            using (var c = new System.Data.SqlClient.SqlConnection("Data Source=127.0.0.1;Initial Catalog=" + database + ";UID=sa;PWD=Velrebex2026"))
            using (var cmd = new System.Data.SqlClient.SqlCommand(sql, c))
            {
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
                c.Open();
                return cmd.ExecuteScalar();
            }
        }

        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(5); }
        }
    }

    [CollectionDefinition("POS")]
    public class PosCollection : ICollectionFixture<PosStart> { }
}
