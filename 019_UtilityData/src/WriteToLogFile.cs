/*
 * Appends a log entry to a file opened by DataAccess._OpenStreamWriterAppend: an optional
 * program-name header, the current time indented, and then the message with its runs of spaces
 * collapsed, after a short mark.
 */
using System;
using System.IO;

namespace Utility.Data
{
    public class WriteToLogFile
    {
        public WriteToLogFile()
        {
        }

        public static void _SaveToLogFile(String _logFilePath, String _logFileName, String _logFileType, String _programName, String _messageToLog, String _messageShortMark)
        {
            String _error;
            StreamWriter _streamWriter;

            _streamWriter = DataAccess._OpenStreamWriterAppend(_logFilePath, _logFileName, _logFileType, out _error);

            // When opening reports an error, the method writes nothing and returns without any
            // signal to the caller.
            if (_error == null)
            {
                // The header, with two blank lines before it, is written only when the name is
                // non-empty and its first character is not whitespace, so "" or " x" suppress it.
                if (_programName.Length > 0 && _programName.Substring(0,1).Trim().Length > 0)
                {
                    _streamWriter.WriteLine("");
                    _streamWriter.WriteLine("");
                    _streamWriter.WriteLine(_programName);
                }

                _streamWriter.WriteLine("   " + DateTime.Now.ToLongTimeString());

                _SplitMessageToLog(_streamWriter, _messageToLog, _messageShortMark);

                _streamWriter.Close();

            }
        }

        /// <summary>
        /// Splitting on single spaces leaves empty pieces where spaces repeat; those pieces are
        /// dropped, and the rest are appended after the mark with one trailing space each. Example:
        /// mark "E1: " and message "disk  full" write "E1: disk full ".
        /// </summary>
        private static void _SplitMessageToLog(StreamWriter _streamWriter, String _string, String _statement)
        {
            String[] _partsOfString = _string.Split(' ');

            foreach(String _parts in _partsOfString)
            {
                if (_parts.Trim().Length > 0)
                {
                    _statement = _statement + _parts + " ";
                }
            }
            
            _streamWriter.WriteLine(_statement);
        }
    }
}
