/*
 * Loads the display texts for a form: the rows for the given class name plus the shared 'common'
 * rows, each with its English text and font and, unless the language setting is English, that
 * language's text and font columns. The query is built by text substitution from
 * _systemConstants._ImmersionType and the class name, run through DataAccess, and the model
 * holding the DataSet is returned.
 */
using System;

using Utility.Entity;

namespace Utility.Data
{
    public class TableFormMessageText
    {
        public TableFormMessageText()
        {
        }

        public static Utility.Entity.DataAccess _RetrieveFormMessageByClassName(TableSystemConstants _systemConstants ,String _className)
        {         
            Utility.Entity.DataAccess _dbConnectionField;
            // The "FormMessageText" key chooses the settings for the model. _ClassName then gets a
            // labelled string that contains the caller's class name, not the bare name.
            _dbConnectionField = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants ,"FormMessageText");
            _dbConnectionField._ClassName = "***** Program Name = " + _className;

            // The two language columns are placeholders, so one template serves every language and
            // each row always has languageText and languageFont columns, even for English.
            _dbConnectionField._SqlCommandString = "SELECT               FormMessageText.className, "
                                                 + "                     FormMessageText.fieldName, "
                                                 + "                     FormMessageText.isToolTip, "
                                                 + "                     FormMessageText.englishText, "
                                                 + "                     FormMessageText.englishFont, "
                                                 
                                                 + "                     @languageNameText                 AS languageText, "
                                                 + "                     @languageNameFont                 AS languageFont "

                                                 + "  FROM                 @inventoryDataBase.FormMessageText FormMessageText "  
                                                 + " "
                                                 + " WHERE               (FormMessageText.className = '@className') "
                                                 + "    OR               (FormMessageText.className = 'common' ) "
                                                 + "  "
                                                 + "  ORDER BY             FormMessageText.className, "
                                                 + "                       FormMessageText.fieldName "
                                                 + " ";

           // The comparison upper-cases the setting but does not trim it, while the else branch
           // does trim. So "english" takes this branch, but " English " falls through to the else
           // branch and asks for FormMessageText.EnglishText. This branch puts empty-string
           // literals in the two language columns, so they are '' on every row.
           if (_systemConstants._ImmersionType.ToUpper() == "ENGLISH")
           {
               _dbConnectionField._SqlCommandString = _dbConnectionField._SqlCommandString.Replace("@languageNameText","''");
               _dbConnectionField._SqlCommandString = _dbConnectionField._SqlCommandString.Replace("@languageNameFont", "''");
            }
           else 
           {
             // The setting is used as a column-name prefix: an _ImmersionType of "Spanish" selects
             // FormMessageText.SpanishText and FormMessageText.SpanishFont. The table therefore
             // needs a Text and Font column pair for each language in use.
             _dbConnectionField._SqlCommandString = _dbConnectionField._SqlCommandString.Replace("@languageNameText",  "FormMessageText." + _systemConstants._ImmersionType.ToString().Trim() + "Text");
             _dbConnectionField._SqlCommandString = _dbConnectionField._SqlCommandString.Replace("@languageNameFont",  "FormMessageText." + _systemConstants._ImmersionType.ToString().Trim() + "Font");
            }

            // Apostrophes in the class name are doubled for the quoted literal. A null class name
            // makes Replace delete the placeholder, leaving className = '', so only the 'common'
            // rows match.
            _dbConnectionField._SqlCommandString = _dbConnectionField._SqlCommandString.Replace("@className", _className == null ? null : _className.Replace("'", "''"));
            // Gives the FROM clause a fixed database-and-schema prefix, so the table is named in
            // three parts whatever the connection's default database is.
            _dbConnectionField._SqlCommandString = _dbConnectionField._SqlCommandString.Replace("@inventoryDataBase", "IntelliInventory.Inv" .ToString()); 
            _dbConnectionField._SqlCommandString = _dbConnectionField._SqlCommandString.Replace("@inventorySchema", "Inv" .ToString());

            _dbConnectionField._RetrieveDataSet = DataAccess._RetrieveDataFromTable(_dbConnectionField);

            return _dbConnectionField;
        }
    }
}
