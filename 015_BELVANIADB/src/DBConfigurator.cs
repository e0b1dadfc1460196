/*
 * Runs the database setup dialogs for a named target application. The constructor stores that
 * name, and the config file name built from it, in static fields. DBConfiguration reads those
 * fields when it loads, so the most recently constructed instance sets them for every dialog.
 * Do(bool) shows a Configure or Update dialog and, when it closes with OK, writes the resulting
 * connection string into the target's .exe.config file.
 */
using System.Windows.Forms;
using BELVANIA.Data;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Data.Sql;
using System.Data.SqlClient;

namespace BELVANIA.DB
{
    /// <summary>
    /// Database configuration entry point for the target application
    /// </summary>
    public class DBConfigurator
    {
        #region consturct function

        /// <summary>
        /// Static and shared with DBConfiguration, which shows it in the status bar and uses it as
        /// the default database name.
        /// </summary>
        internal static string TargetApplicationName = "IntelliConsole";//default target application name
        internal static string TargetAppConfigFileName = string.Empty;  //config file name
        public DBConfigurator(string targetAppName)
        {
            TargetApplicationName = targetAppName;

            // Example: "App" gives "App.exe.config", the file Do(bool) writes the connection
            // string into.
            TargetAppConfigFileName = targetAppName + ".exe.config";
        }
        #endregion

        #region Method
        /// <summary>
        /// Configure database information for target application(default:IntelliConsole
        /// </summary>
        /// <returns></returns>
        public bool Do()
        {
            try {
                // Reads the DialogResult of the new ModeSelection right after construction; any
                // exception returns false.
                ModeSelection modeSelection = new ModeSelection();
                if (modeSelection.DialogResult == DialogResult.OK) { 
                        return true;
                     }
                return false; }
            catch {
                return false;
            }
           
        }
        /// <summary>
        /// Configure db
        /// </summary>
        /// <param name="configOnly">if true, invoke configure window directly;else invoke update window</param>
        /// <returns></returns>
        public bool Do(bool configOnly)
        {
            DBConfiguration dbConfiguration;
            if (configOnly)
                dbConfiguration = new DBConfiguration(ActionMode.Configure);
            else
                dbConfiguration = new DBConfiguration(ActionMode.Update);
            if (dbConfiguration.ShowDialog() == DialogResult.OK)
            {
                string connString = dbConfiguration.ConnString;
                // The config file is written only when the dialog closes with OK, and ConnString
                // then holds the string the successful action used.
                ModeSelection.WriteConnStringIntoConfigFile(connString, TargetAppConfigFileName);
                MessageBox.Show(Properties.Resources.UM_ConfigIsComplete, Properties.Resources.UM_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Get the latest DB version int value
        /// </summary>
        public static int ReleaseDBVersion
        {
            get
            {
                // Loads the embedded UpgradeScript XML and returns the largest integer ver
                // attribute among the /sqlscript/version elements: versions 3, 5 and 4 give 5, and
                // no such element gives 0. A non-integer ver makes ValueAsInt throw.
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(Properties.Resources.UpgradeScript);
                XPathNavigator navigator = doc.CreateNavigator();

                XPathNodeIterator versionIterator = navigator.Select("/sqlscript/version");

                int version = 0;

                while (versionIterator.MoveNext())
                {
                    XPathNavigator curNavigator = versionIterator.Current;
                    if (curNavigator.MoveToAttribute("ver", string.Empty))
                    {
                        if (curNavigator.ValueAsInt > version)
                            version = curNavigator.ValueAsInt;
                    }
                }

                return version;

            }
        }
    }
}
