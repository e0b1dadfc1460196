/*
 * Runs database backups through the data-layer backup routines and shows any returned error text
 * in an SQL error popup. A null return means success, and nothing goes back to the caller. One
 * overload fixes the database list itself and ticks entries in a checked list box as it goes,
 * while the others take the database name from the caller. The last method asks the data layer to
 * create an auto-backup stored procedure and reports failure according to the system constants'
 * immersion type.
 */
using System.Windows.Forms;
using System.Management;

using Utility.Entity;
using Utility.Business;

namespace Utility.Business
{
public class BackupDataBase
{
  public BackupDataBase()
  {
  }

  public static void _WindowsBackupDataBase(TableSystemConstants _systemConstants, string _dataBaseName, string _programName, string _programTitle, string _backupFileFolder)
  {
    string _backupErrorMessage;

    _backupErrorMessage = Utility.Data.BackupDataBase._BackupDataBase(_systemConstants, _dataBaseName, _backupFileFolder);

    if (_backupErrorMessage != null)
    {
      PopupMessageBox._PopUpMessageSQLError(_programName, _backupErrorMessage, _programTitle);
    }

    return;
  }

  /// <summary>
  /// The loop covers index 0 only, which maps to the database named System. Each pass ticks the
  /// list box item at the same index before its backup starts, so the list box needs at least one
  /// item or SetItemChecked throws.
  /// </summary>
  public static void _WindowsBackupDataBase(string _programName, string _programTitle, string _backupFileFolder, TableSystemConstants _systemConstants, CheckedListBox _checkedListBox)
  {
    string _dataBaseName = "";
    string _backupErrorMessage;
    for (int _index = 0; _index < 1; _index++)
    {
      _backupErrorMessage = null;
      switch (_index)
      {
        case 0:
          _dataBaseName = "System";
          break;
      }
      _checkedListBox.SetItemChecked(_index, true);
      _backupErrorMessage = Utility.Data.BackupDataBase._BackupDataBase(_backupFileFolder, _dataBaseName, _systemConstants);
      if (_backupErrorMessage != null)
      {
        PopupMessageBox._PopUpMessageSQLError(_programName, _backupErrorMessage, _programTitle);
      }
    }
    return;
  }

  public static void _WindowsBeforeUpdateBackupDataBase(string _programName, string _programTitle, string _dataBaseName, string _backupFileFolder, TableSystemConstants _systemConstants)
  {
    string _backupErrorMessage = null;

    _backupErrorMessage = Utility.Data.BackupDataBase._BackupDataBase(_backupFileFolder, _dataBaseName, _systemConstants);
    if (_backupErrorMessage != null)
    {
      PopupMessageBox._PopUpMessageSQLError(_programName, _backupErrorMessage, _programTitle);
    }
    return;
  }

  public static void _CreateAutoBackupStoredProcedure(TableSystemConstants _systemConstants, string _programText)
  {
    string _backupErrorMessage = Utility.Data.BackupDataBase._CreateAutoBackupStoreProcedure(_systemConstants);
    if (_backupErrorMessage != null)
    {
      PopupMessageBox._PopUpSQLErrorMessageByImmersionType(_systemConstants._ImmersionType, _programText, _backupErrorMessage);
    }
    return;
  }
}
}
