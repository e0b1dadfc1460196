// Stand-in for IWshRuntimeLibrary, the COM interop assembly of Windows Script Host's WScript.Shell,
// which exists only on Windows. It keeps the shortcut members the POS calls at start; a saved
// shortcut is written as a plain freedesktop .desktop entry (text) at the path given, starting
// the target with mono. Mono has no Startup folder (its path is ""), so a shortcut given without a
// folder goes to the freedesktop autostart folder, which starts it at logon as Startup does.
using System;
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        void Save();
    }

    public class IWshShell_Class
    {
        /// <summary>A shortcut to be saved at that path; nothing is written until Save.</summary>
        public object CreateShortcut(string PathLink) { return new Shortcut(PathLink); }

        class Shortcut : IWshShortcut
        {
            readonly string path;
            public Shortcut(string path) { this.path = path; }
            public string TargetPath { get; set; } = "";

            public void Save()
            {
                string file = Path.GetDirectoryName(path) != "" ? path
                    : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "autostart", Path.ChangeExtension(path, ".desktop"));
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, "[Desktop Entry]\nType=Application\nName=" + Path.GetFileNameWithoutExtension(path)
                    + "\nExec=mono \"" + TargetPath + "\"\nPath=" + Path.GetDirectoryName(TargetPath) + "\n");
            }
        }
    }
}
