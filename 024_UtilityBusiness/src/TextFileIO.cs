using System;
using System.IO;

namespace Utility.Business
{
    /// <summary>
    /// Text files named by folder, name and type, in the code page the data layer's logs use.
    /// </summary>
    public class TextFileIO
    {
        public static StreamWriter _OpenStreamWriter(string _filePath, string _fileName, string _fileType, bool _append, out string _message)
        {
            if (_append)
            {
                return Utility.Data.DataAccess._OpenStreamWriterAppend(_filePath, _fileName, _fileType, out _message);
            }
            return Utility.Data.DataAccess._OpenStreamWriterWithoutAppend(_filePath, _fileName, _fileType, out _message);
        }

        /// <summary>
        /// A writer that failed to open is null and is left alone.
        /// </summary>
        public static void _CloseStreamWriter(StreamWriter _streamWriter)
        {
            if (_streamWriter != null) _streamWriter.Close();
        }
    }
}
