using System;
using System.DirectoryServices;
using Microsoft.Win32;
namespace Setup
{
	/// <summary>
	/// IIS through its ADSI provider (IIS://localhost/W3SVC): the web site is found by its description
	/// (ServerComment), the virtual directories sit under its ROOT.
	/// </summary>
	public static class IISHelper
	{
		/// <summary>IIS writes its version under HKLM\SOFTWARE\Microsoft\InetStp when it is installed.</summary>
		public static bool IsIISSetup
		{
			get
			{
				RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\InetStp");
				return key != null && key.GetValue("MajorVersion") != null;
			}
		}

		/// <summary>The settings of a new virtual directory: its folder, an application with read and script access.</summary>
		public static System.Data.PropertyCollection GetDefaultVirtualDirSetting(string path, string dirName)
		{
			System.Data.PropertyCollection setting = new System.Data.PropertyCollection();
			setting["Path"] = path;
			setting["AppFriendlyName"] = dirName;
			setting["AccessRead"] = true;
			setting["AccessScript"] = true;
			setting["EnableDefaultDoc"] = true;
			setting["DefaultDoc"] = "login.aspx";
			return setting;
		}

		public static bool GetVirtualDir(string siteName, string dirName)
		{
			return FindVirtualDir(GetSiteRoot(siteName), dirName) != null;
		}

		public static void DeleteVirtualDir(string siteName, string dirName)
		{
			DirectoryEntry root = GetSiteRoot(siteName);
			DirectoryEntry dir = FindVirtualDir(root, dirName);
			if (dir != null)
			{
				root.Children.Remove(dir);
				root.CommitChanges();
			}
		}

		public static void CreateNewVirtualDir(string siteName, string dirName, System.Data.PropertyCollection setting)
		{
			DirectoryEntry root = GetSiteRoot(siteName);
			DirectoryEntry dir = root.Children.Add(dirName, "IIsWebVirtualDir");
			foreach (System.Collections.DictionaryEntry item in setting)
			{
				dir.Properties[(string)item.Key].Value = item.Value;
			}
			dir.CommitChanges();
			dir.Invoke("AppCreate", true);
			dir.CommitChanges();
		}

		/// <summary>The ROOT of the web site with this description, else of the default web site.</summary>
		private static DirectoryEntry GetSiteRoot(string siteName)
		{
			DirectoryEntry service = new DirectoryEntry("IIS://localhost/W3SVC");
			foreach (DirectoryEntry site in service.Children)
			{
				if (site.SchemaClassName == "IIsWebServer" && string.Equals(siteName, Convert.ToString(site.Properties["ServerComment"].Value)))
				{
					return new DirectoryEntry(site.Path + "/ROOT");
				}
			}
			return new DirectoryEntry("IIS://localhost/W3SVC/1/ROOT");
		}

		private static DirectoryEntry FindVirtualDir(DirectoryEntry root, string dirName)
		{
			foreach (DirectoryEntry child in root.Children)
			{
				if (child.SchemaClassName == "IIsWebVirtualDir" && string.Equals(child.Name, dirName, StringComparison.OrdinalIgnoreCase))
				{
					return child;
				}
			}
			return null;
		}
	}
}
