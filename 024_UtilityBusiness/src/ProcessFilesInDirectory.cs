/*
 * Static helpers for file system work: listing a file, or a directory's files, as rows of path
 * parts in a sorted DataView; creating directories and empty files; and moving, deleting and
 * copying files. Failures come back as a message string, through the return value or a ref
 * parameter, with null meaning success. _GetExactPathDirectoryAllFiles fills each row through
 * _UnstringPath. _MakeSureStreamFileExist calls _CreateNewDirectory before TextFileIO creates the
 * file.
 */
using System;
using System.IO;
using System.Data;


namespace Utility.Business
{
    public class ProcessFilesInDirectory
    {
        /// <summary>
        /// get all files including name, path, and extension in a directory path, or the single file of a file path
        /// </summary>
        /// <param name="_directoryPath">any directory or file path</param>
        /// <param name="_statusMessage">exception message</param>
        /// <returns>each file in one row with device, path, file name, extension and full path, sorted by full path descending</returns>
        public static DataView _GetExactPathDirectoryAllFiles(string _directoryPath, ref string _statusMessage)
        {
            var _fileNameTable = new DataTable();

            #region Construct table columns

            // Every row gets these five string columns, and the DataView sort and _UnstringPath
            // refer to them by these exact names.
            _fileNameTable.Columns.Add("DeviceName", typeof(string));
            _fileNameTable.Columns.Add("Path", typeof(string));
            _fileNameTable.Columns.Add("FileName", typeof(string));
            _fileNameTable.Columns.Add("FileType", typeof(string));
            _fileNameTable.Columns.Add("FileWithPath", typeof(string));

            #endregion

            // A file path is checked first and yields one row, so a path that names a file is
            // never treated as a directory.
            if (File.Exists(_directoryPath))
            {
                var newRow = _fileNameTable.NewRow();

                _statusMessage = _UnstringPath(newRow, _directoryPath);

                _fileNameTable.Rows.Add(newRow);
            }
            else if ((Directory.Exists(_directoryPath)))
            {
                // Directory.GetFiles with no pattern returns only the files directly inside the
                // directory, not those in subdirectories.
                var _files = Directory.GetFiles(_directoryPath);

                foreach (var _file in _files)
                {
                    var newRow = _fileNameTable.NewRow();

                    // Each call overwrites the ref message, so a caller's earlier value is cleared
                    // once any file parses, and it stays untouched when the directory is empty.
                    _statusMessage = _UnstringPath(newRow, _file);

                    if (_statusMessage == null)
                    {
                        _fileNameTable.Rows.Add(newRow);
                    }

                    else
                    {
                        // The first file that fails stops the scan, and the rows added before it
                        // are still returned alongside its message.
                        break;
                    }
                }
            }

            else
            {
                // The table then has no rows, so the caller gets an empty view together with this
                // message.
                _statusMessage = _directoryPath + " is not valid file or directory";
            }

            var _fileNameTableView = new DataView(_fileNameTable);

            // Sorting happens on the view only, and the underlying table keeps its insertion
            // order.
            _fileNameTableView.Sort = "FileWithPath DESC";

            return _fileNameTableView;
        }

        /// <summary>
        /// unstring the path into drive, sub directory, file name, file extension
        /// </summary>
        private static string _UnstringPath(DataRow _dataRow, string _path)
        {
            string _statusMessage = null;

            try
            {
                // Tracing "C:\Data\report.v2.txt": the colon is at index 1, so DeviceName is "C:".
                // With no colon, IndexOf gives -1, the length becomes 0 and DeviceName is empty.
                _dataRow["DeviceName"] = _path.Substring(0, _path.IndexOf(":") + 1);

                // For the same path, Path is "C:\Data\" with its trailing backslash. With no
                // backslash, Path is empty and FileName gets the whole string.
                _dataRow["Path"] = _path.Substring(0, _path.LastIndexOf("\\") + 1);

                _dataRow["FileName"] = _path.Substring(_path.LastIndexOf("\\") + 1);

                string fileName = _dataRow["FileName"].ToString();
                int dot = fileName.LastIndexOf(".");
                // The last dot splits "report.v2.txt" into FileType "txt", and the next line
                // leaves FileName as "report.v2".
                _dataRow["FileType"] = dot < 0 ? string.Empty : fileName.Substring(dot + 1);

                // With no dot in the name, FileType is empty and FileName keeps the whole name.
                _dataRow["FileName"] = dot < 0 ? fileName : fileName.Substring(0, dot);

                _dataRow["FileWithPath"] = _path;
            }

            catch (IOException _IOException)
            {
                // The exception's type name is appended directly after "File Lock" with no
                // separator.
                _statusMessage = "File Lock" + _IOException.GetType().Name;
            }

            catch (UnauthorizedAccessException)
            {
                _statusMessage = "File Access UnAuthorized";
            }

            catch (ArgumentException)
            {
                _statusMessage = "Path include not valid characters or include null; /n/n Path longer than 248 characters or File name longer than 260 characters; /n/nPath invalid, not in disk";
            }

            return _statusMessage;
        }

        /// <summary>
        /// create specified path in local disk, after create specified file inside created directory if not exists.
        /// </summary>
        public static string _MakeSureStreamFileExist(string _filePath, string _streamFileName, string _streamFileType)
        {
            // The directory is made first so the writer below can create the file in it, and a
            // failure skips file creation and returns that message.
            string _statusMessage = _CreateNewDirectory(_filePath);

            if (_statusMessage == null)
            {
                // The existence check builds the name from the trimmed file name and type, joined
                // with a backslash and a dot.
                if (!File.Exists(_filePath + "\\" + _streamFileName.Trim() + "." + _streamFileType.Trim()))
                {
                    // Opening and at once closing a writer leaves the file on disk, and any open
                    // error comes back through the out message.
                    TextFileIO._CloseStreamWriter(TextFileIO._OpenStreamWriter(_filePath + "\\", _streamFileName, _streamFileType, true, out _statusMessage));
                }
            }

            return _statusMessage;
        }

        /// <summary>
        /// create directory
        /// </summary>
        public static string _CreateNewDirectory(string _path)
        {
            string _statusMessage = null;

            try
            {
                if (!Directory.Exists(_path))
                {
                    // CreateDirectory also makes any missing parent directories.
                    Directory.CreateDirectory(_path);
                }
            }

            catch (Exception _Exception)
            {
                // The whole exception text, stack trace included, goes into the message, not just
                // Exception.Message.
                _statusMessage = "Create Directory Failed, " + _Exception.ToString();
            }

            return _statusMessage;
        }

        /// <summary>
        /// move the file from source path to destination path
        /// </summary>
        public static string _MoveFileBetweenDirectory(string _sourceFileWithPath, string _destinationFileWithPath)
        {
            string _statusMessage = null;

            try
            {
                // The two-argument File.Move fails when the destination already exists, and that
                // error is returned as a message.
                File.Move(_sourceFileWithPath, _destinationFileWithPath);
            }

            catch (Exception _Exception)
            {
                _statusMessage = _Exception.Message;
            }

            return _statusMessage;
        }

        public static string _DeleteFileFromDirectory(string _sourceFileWithPath)
        {
            string _statusMessage = null;

            try
            {
                File.Delete(_sourceFileWithPath);
            }

            catch (Exception _Exception)
            {
                _statusMessage = _Exception.Message;
            }

            return _statusMessage;
        }

        public static string _CopyFileWithOverWrite(string _sourceFile, string _destinationFile)
        {
            string _exceptionMessage = null;

            try
            {
                // true lets the copy replace an existing destination file.
                File.Copy(_sourceFile, _destinationFile, true);
            }

            catch (Exception _Exception)
            {
                _exceptionMessage = _Exception.Message;
            }

            return _exceptionMessage;
        }

        public static string _CopyFileWithOutOverWrite(string _sourceFile, string _destinationFile)
        {
            string _exceptionMessage = null;
            try
            {
                // Without the overwrite flag, File.Copy throws if the destination exists.
                File.Copy(_sourceFile, _destinationFile);
            }

            catch
            {
                // Every exception gets this one message, whatever its actual cause.
                _exceptionMessage = "Destination file exist already, overwrite is not allowed";
            }

            return _exceptionMessage;
        }
    }
}
