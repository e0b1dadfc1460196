/*
 * Appends timestamped or raw text lines to log files in a subfolder of the user's Personal folder,
 * and swallows any I/O error so logging never throws to the caller. Callers such as OrderTaxDetail
 * build a record from fields joined with Separator and pass it to WriteFile.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace BELVANIA.Business
{
    public class ErrorData
    {
        private string _FileName = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Velrebex\IM_MTError.log";
        private string _Separator = ",";

        public List<string> Ters = new List<string>();
        private DateTime _ForeTime = DateTime.Now;
        private bool _IsDoing = false;

        public ErrorData()
        {

        }

        public string Separator
        {
            get { return _Separator; }
        }

        public void WriteFile(string Msg)
        {
            try
            {
                StreamWriter writer = File.AppendText(_FileName);
                // Each line holds the local time as yyyy-MM-dd HH:mm:ss, then " :", the separator
                // and the message, so the time becomes the first comma-separated field.
                writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " :" + _Separator + Msg);
                writer.Close();
            }
            catch
            { }
        }

        public void WriteDone(string Msg)
        {
            try
            {
                // Done entries go to a separate file and are written as given, with no timestamp.
                StreamWriter writer = File.AppendText(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Velrebex\IM_Error_Done.log");
                writer.WriteLine(Msg);
                writer.Close();
            }
            catch
            { }
        }

        private void UpdateFile(List<string> s)
        {
            if (File.Exists(_FileName))
            {
                // Deleting first and then appending means the file ends up holding exactly the
                // given lines, and an empty list leaves no file at all.
                File.Delete(_FileName);
            }

            if (s.Count > 0)
            {
                StreamWriter writer = File.AppendText(_FileName);
                for (int i = 0; i < s.Count; i++)
                {
                    try
                    {
                        writer.WriteLine(s[i]);
                    }
                    catch
                    { }
                }
                writer.Close();
            }
        }
    }
}
