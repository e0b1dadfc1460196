/*
 * Wraps MessageBox.Show in fixed button and icon combinations, so callers pass only a program
 * name, which becomes the caption, and the message text.
 */
using System;
using System.Linq;

using System.Windows.Forms;

namespace Utility.Business
{
    public class PopupMessageBox
    {
        public PopupMessageBox() { }



        /// <summary>
        /// Business process to PopupMessageBox when data access function has been ran occur error.
        /// </summary>
        /// <param name="_immersionType">system constants immersion type. ENGLISH | CHINESE</param>
        /// <param name="_programText">program name.</param>
        /// <param name="_errorMessage">error message RetrieveTableFromDataBaseByCommandText function has been ran occur error.</param>
        public static void _PopUpSQLErrorMessageByImmersionType(string _immersionType, string _programText, string _errorMessage)
        {
            // Matches the immersion type case-insensitively. "CHINESE" gives an empty title
            // suffix, so the caption ends in " - ", and any other value than the two listed shows
            // no box. A null type throws NullReferenceException.
            switch (_immersionType.ToUpper())
            {
                case "CHINESE":
                    _PopUpMessageSQLError(_programText, _errorMessage, "");
                    break;
                case "ENGLISH":
                    _PopUpMessageSQLError(_programText, _errorMessage, "Retrieve from dataBase error");
                    break;
            }
        }

        public static void _PopUpMessageSQLError(string _programName, string _errorMessageOfSQL, string _messageBoxTitleText)
        {
            MessageBox.Show(_errorMessageOfSQL, _programName + " - " + _messageBoxTitleText, MessageBoxButtons.OK);
        }

        public static void _PopUpMessageProgressStop(string _programName, string _messageInBox)
        {
            MessageBox.Show(_messageInBox, _programName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        public static void _PopUpMeassageInformation(string _programName, string _messageInBox)
        {
            MessageBox.Show(_messageInBox, _programName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns DialogResult.Yes or DialogResult.No for the caller to branch on.
        /// </summary>
        public static System.Windows.Forms.DialogResult _PopUpMeassageResultYesNo(string _programName, string _messageInBox)
        {
            return MessageBox.Show(_messageInBox, _programName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
