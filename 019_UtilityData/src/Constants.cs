/*
 * Defines string constants for database names, database.schema paths and English message texts;
 * the internal ones are visible only inside this assembly.
 */
namespace Utility.Data
{
    public class Constants
    {

        /// <summary>
        /// BackupDataBase strips the trailing dot to get the database name SystemManager for its
        /// System alias.
        /// </summary>
        internal const string systemManagerDataBasePath = "SystemManager.";

        /// <summary>
        /// Both paths have the form database.schema, and the part after the dot matches
        /// inventorySchema.
        /// </summary>
        public const string cityInformationDataBasePath = "LanleroInventory.Inv";
        public const string inventoryDataBasePath = "LanleroInventory.Inv";
        public const string lanleroConsolData = "LanleroConsole";

        public const string lanleroConsolDataPath = "LanleroConsole.dbo";

        public const string inventorySchema = "Inv";


        internal const string dataSource = ".";

        public const string inventoryDataBase = "LanleroInventory";


        internal const string messageHeadC = "";
        internal const string messageSQLCommandErrorC = "";
        internal const string messageLoginFailureC = "";
        internal const string messageDatabaseNotFoundC = "";


        /// <summary>
        /// Each English text ends in line breaks, three after the header and two after each detail,
        /// so a header followed by a detail leaves blank lines between them.
        /// </summary>
        internal const string messageHeadEng = "Access DataBase error!!" + "\n\n\n";
        internal const string messageSQLCommandErrorEng = "DataBase Command Error!" + "\n\n";
        internal const string messageLoginFailureEng = "Login DataBase Failure!" + "\n\n";
        internal const string messageDatabaseNotFoundEng = "DataBase not exist!" + "\n\n";
 
    }
}
