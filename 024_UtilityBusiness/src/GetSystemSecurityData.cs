/*
 * Gathers machine and user identity into a fresh TableSystemConstants: the first processor's
 * ProcessorId from WMI, the DNS host name, the machine name, a login folder under the user's
 * Personal folder, and the Windows account split into domain and user parts.
 */
using System;
using System.Windows.Forms;
using System.Management;

using Utility.Entity;

namespace Utility.Business
{
public class GetSystemSecurityData
{
  public GetSystemSecurityData()
  {
  }

  public static TableSystemConstants _GetSystemSecurityInformation()
  {
    ManagementObjectSearcher _moSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");

    string _getCPUID = null;
    // Only the first processor returned is read; with no result the CPU ID stays null.
    foreach (ManagementObject _managementObject in _moSearcher.Get())
    {
      _getCPUID = _managementObject["ProcessorId"].ToString();
      break;
    }

    string _dbServerName = System.Net.Dns.GetHostName();
    string _loginDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\Velrebex\";
    string _loginUseWindowsName = System.Security.Principal.WindowsIdentity.GetCurrent().Name.ToString();

    TableSystemConstants _systemConstants = TableSystemConstants._InitializeTableSystemConstants();
    _systemConstants._ServerName = _loginUseWindowsName.Substring(0, _loginUseWindowsName.LastIndexOf(@"\"));
    _systemConstants._LoginUserName = _loginUseWindowsName.Substring(_loginUseWindowsName.LastIndexOf(@"\") + 1);
    _systemConstants._LoginDirectory = _loginDirectory;
    _systemConstants._CPUID = _getCPUID;
    _systemConstants._DBServerName = _dbServerName;
    _systemConstants._SystemName = System.Environment.MachineName;
    return _systemConstants;
  }

  /// <summary>
  /// Numbering starts at 1, so TokenGroups is 2 and each later member is one higher.
  /// </summary>
  public enum _TokenInformationClass
  {
    TokenUser = 1,
    TokenGroups,
    TokenPrivileges,
    TokenOwner,
    TokenPrimaryGroup,
    TokenDefaultDacl,
    TokenSource,
    TokenType,
    TokenImpersonationLevel,
    TokenStatistics,
    TokenRestrictedSids,
    TokenSessionId,
    TokenGroupsAndPrivileges,
    TokenSessionReference,
    TokenSandBoxInert
  }
}
}
