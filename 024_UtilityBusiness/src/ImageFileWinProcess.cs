/*
 * Moves image files between disk, dialogs and WinForms controls, reading whole files into byte
 * arrays and decoding byte arrays into resized bitmaps shown in PictureBox controls on a Panel.
 * The dialog methods set the caller's dialog Filter and show it. They split the chosen name into
 * folder, base name and extension at the last backslash and last dot, then either re-encode the
 * image or hand the copy to ProcessFilesInDirectory._CopyFileWithOverWrite, whose null result
 * counts as success. The _DrawSingleImageFile overloads position and add a PictureBox, then call
 * _DrawImage to size and show the bytes.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

using Utility.Entity;

namespace Utility.Business
{
    public class ImageFileWinProcess
    {
        // for import , save  image , backup image to disk
        // main proccess for load image file from physical location\drivelocation:Disk file
        public ImageFileWinProcess() { }
        /// <summary>
        /// Reads the whole file in one Read call into an array sized from FileInfo.Length. A
        /// missing file throws from FileInfo.Length before a stream opens, and Convert.ToInt32
        /// throws OverflowException above int.MaxValue bytes. FileShare.Read lets other readers
        /// keep the file open meanwhile.
        /// </summary>
        public static byte[] _LoadingImageFile(string _imageFileName)
        {
            FileInfo _File = new FileInfo(_imageFileName);
            long _imageFileLength = _File.Length;
            FileStream _FileStream = new FileStream(_imageFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] _imageContent = new byte[Convert.ToInt32(_imageFileLength)];
            int _imageRealWidth = _FileStream.Read(_imageContent, 0, Convert.ToInt32(_imageFileLength));
            _FileStream.Close();
            return _imageContent;
        }

        /// <summary>
        /// Same read as above, but also reports the file's length in bytes through _imageRealWidth,
        /// set before the read.
        /// </summary>
        public static byte[] _LoadingImageFile(string _imageFileName, ref int _imageRealWidth)
        {
            FileInfo _File = new FileInfo(_imageFileName);
            long _imageFileLength = _File.Length;
            FileStream _FileStream = new FileStream(_imageFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] _imageContent = new byte[Convert.ToInt32(_imageFileLength)];
            _imageRealWidth = Convert.ToInt32(_imageFileLength);

            int imageWidth = _FileStream.Read(_imageContent, 0, _imageRealWidth);
            _FileStream.Close();
            return _imageContent;
        }

        /// <summary>
        /// Returns null when the dialog is cancelled; otherwise it returns either the error text
        /// from _SaveNewPictureImageFile or a success message holding the chosen path, so both
        /// outcomes are non-null. The bytes are decoded and re-encoded in the format named by the
        /// chosen extension rather than copied.
        /// </summary>
        public static string _SaveImageFileToDiskDialog(string _saveFileFilter, string _currentSetFileName, SaveFileDialog _saveFileDialog)
        {
            string errormessage = null;

            _saveFileDialog.Filter = _saveFileFilter;
            if (_saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                byte[] _imageStream = ImageFileWinProcess._LoadingImageFile(_currentSetFileName);

                // Example: "C:\out\photo.jpg" gives path "C:\out\", base "photo" and type "jpg".
                // The chosen name must contain a dot, or the Substring with length -1 below throws
                // ArgumentOutOfRangeException.
                string _imageFilePath = _saveFileDialog.FileName.Substring(0, _saveFileDialog.FileName.LastIndexOf("\\") + 1);

                string _imageFileAttribute = (_saveFileDialog.FileName.Substring(_saveFileDialog.FileName.LastIndexOf("\\") + 1));
                string _imageFileType = _imageFileAttribute.Substring(_imageFileAttribute.LastIndexOf(".") + 1);

                _imageFileAttribute = _imageFileAttribute.Substring(0, _imageFileAttribute.LastIndexOf("."));

                errormessage = ImageFileWinProcess._SaveNewPictureImageFile(_imageFilePath, _imageFileAttribute, _imageFileType, _imageStream);
                if (errormessage == null)
                {
                    errormessage = "Image File Save To \n\n" + _saveFileDialog.FileName;
                }
            }
            return errormessage;
        }

        /// <summary>
        /// Copies the file byte for byte and forces the destination to keep the source file's
        /// extension, whatever the user typed. Example: source "a.jpg" with chosen "C:\out\pic.png"
        /// gives "C:\out\pic.jpg", and chosen "C:\out\pic" gives the same. Returns null on cancel,
        /// else error text or a success message.
        /// </summary>
        public static string _CopyImageFileToLocalDiskDialog(string _saveFileFilter, string _sourcePath, string _currentSetFileName, SaveFileDialog _saveFileDialog)
        {
            string errormessage = null;

            _saveFileDialog.Filter = _saveFileFilter;
            if (_saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string _destinationFullNameWithPath = "";
                string _imageFileType = _currentSetFileName.Substring(_currentSetFileName.LastIndexOf(".") + 1);

                if (_saveFileDialog.FileName.LastIndexOf(".") > 0)
                {
                    _destinationFullNameWithPath = _saveFileDialog.FileName.Substring(0, _saveFileDialog.FileName.LastIndexOf(".") + 1) + _imageFileType;
                }
                else
                {
                    _destinationFullNameWithPath = _saveFileDialog.FileName + "." + _imageFileType;
                }

                errormessage = ProcessFilesInDirectory._CopyFileWithOverWrite(_currentSetFileName, _destinationFullNameWithPath);
                if (errormessage == null)
                {
                    errormessage = "Image File Save To \n\n" + _destinationFullNameWithPath;
                }
            }
            return errormessage;
        }

        /// <summary>
        /// Copies the picked file into _destinationPath as _currentSetFileName plus the picked
        /// extension, overwriting any existing file. Returns true only when the dialog was accepted
        /// and the copy reported no error. _destinationPath is joined without a separator, so it
        /// must end in one: "C:\pics\", "item01" and a picked "D:\img\cat.gif" give
        /// "C:\pics\item01.gif".
        /// </summary>
        public static bool _ImportImageFileToDirectory(string _destinationPath, string _currentSetFileName, string _openFileFilter, OpenFileDialog _openFileDialog)
        {
            bool result = false;
            _openFileDialog.Filter = _openFileFilter;
            if (_openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string _imageFilePath = _openFileDialog.FileName.Substring(0, _openFileDialog.FileName.LastIndexOf("\\") + 1);

                string _imageFileAttribute = (_openFileDialog.FileName.Substring(_openFileDialog.FileName.LastIndexOf("\\") + 1));
                string _imageFileType = _imageFileAttribute.Substring(_imageFileAttribute.LastIndexOf(".") + 1);

                _imageFileAttribute = _imageFileAttribute.Substring(0, _imageFileAttribute.LastIndexOf("."));

                string errormessage = ProcessFilesInDirectory._CopyFileWithOverWrite(_imageFilePath + _imageFileAttribute + "." + _imageFileType, _destinationPath + _currentSetFileName + "." + _imageFileType);
                if (errormessage == null)
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// Also returns the destination path through the ref argument. It is set before the copy,
        /// so it holds the intended path even when the result is false, and it stays unchanged if
        /// the dialog is cancelled.
        /// </summary>
        public static bool _ImportImageFileToDirectory(string _destinationPath, string _currentSetFileName, string _openFileFilter, OpenFileDialog _openFileDialog, ref string _destinationFullNameWithPath)
        {
            bool result = false;
            _openFileDialog.Filter = _openFileFilter;
            if (_openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string _imageFilePath = _openFileDialog.FileName.Substring(0, _openFileDialog.FileName.LastIndexOf("\\") + 1);

                string _imageFileAttribute = (_openFileDialog.FileName.Substring(_openFileDialog.FileName.LastIndexOf("\\") + 1));
                string _imageFileType = _imageFileAttribute.Substring(_imageFileAttribute.LastIndexOf(".") + 1);

                _imageFileAttribute = _imageFileAttribute.Substring(0, _imageFileAttribute.LastIndexOf("."));

                _destinationFullNameWithPath = _destinationPath + _currentSetFileName + "." + _imageFileType;

                string errormessage = ProcessFilesInDirectory._CopyFileWithOverWrite(_imageFilePath + _imageFileAttribute + "." + _imageFileType, _destinationFullNameWithPath);
                if (errormessage == null)
                {
                    result = true;
                }
            }
            return result;
        }

        // can retrieve actual height
        public static int _DrawImage(PictureBox _pictureBox, byte[] _adImage, decimal _maxBitmapWidth, decimal _ratioBitmapHeightToWidth)
        {
            int imageActualHeight = 0;

            int imageActualWidth = 0;
            // Scales the image down to fit within _maxBitmapWidth by _maxBitmapWidth ×
            // _ratioBitmapHeightToWidth, keeping its aspect ratio and never enlarging a smaller
            // image. It resizes the PictureBox to match and returns the drawn height, or 0 for an
            // empty array. Example: width 200 and ratio 1.5 give a 200×300 box, so a 400×300 image
            // gets factor min(0.5, 1.0) = 0.5 and shows at 200×150, returning 150.
            if (_adImage.Length > 0)
            {
                decimal _maxBitmapContentToHeight = _maxBitmapWidth * _ratioBitmapHeightToWidth;

                MemoryStream _memoryStream = new MemoryStream(_adImage, true);
                _memoryStream.Write(_adImage, 0, _adImage.Length);

                Bitmap _bitMapFactual = new Bitmap(_memoryStream);
                decimal _changeSizeRatio;
                _changeSizeRatio = 0;
                if (_bitMapFactual.Width > _maxBitmapWidth || _bitMapFactual.Height > _maxBitmapContentToHeight)
                {
                    _changeSizeRatio = Math.Min(_maxBitmapWidth / _bitMapFactual.Width, _maxBitmapContentToHeight / _bitMapFactual.Height);
                    // Convert.ToInt16 rounds to nearest, ties to even, and throws
                    // OverflowException above 32767.
                    imageActualWidth = Convert.ToInt16(_bitMapFactual.Width * _changeSizeRatio);
                    imageActualHeight = Convert.ToInt16(_bitMapFactual.Height * _changeSizeRatio);
                }
                else
                {
                    imageActualWidth = _bitMapFactual.Width;
                    imageActualHeight = _bitMapFactual.Height;
                }

                // The resized copy is handed to the PictureBox and stays in use while shown; only
                // the full-size decode is disposed below.
                Bitmap _bitmap2 = new Bitmap(_bitMapFactual, new Size(imageActualWidth, imageActualHeight));
                _pictureBox.Size = new Size(imageActualWidth, imageActualHeight);

                _pictureBox.Image = _bitmap2;
                _memoryStream.Close();
                _bitMapFactual.Dispose();
            }
            return imageActualHeight;
        }

        /// <summary>
        /// Stretches the image to an _imageSize square without keeping its aspect ratio; an empty
        /// array leaves the control untouched.
        /// </summary>
        public static void _DrawImage(PictureBox _pictureBox, byte[] _adImage, int _imageSize)
        {
            if (_adImage.Length > 0)
            {
                MemoryStream _memoryStream = new MemoryStream(_adImage, true);
                _memoryStream.Write(_adImage, 0, _adImage.Length);

                Bitmap _bitmap1 = new Bitmap(_memoryStream);
                Bitmap _bitmap2 = new Bitmap(_bitmap1, new Size(_imageSize, _imageSize));

                _pictureBox.Size = new Size(_imageSize, _imageSize);
                _pictureBox.Image = _bitmap2;
                _memoryStream.Close();
                _bitmap1.Dispose();
            }
        }

        /// <summary>
        /// Creates a new PictureBox at the given point, names it after _currentSetFileName, adds it
        /// to the panel and draws the given bytes; the drawn height is discarded.
        /// </summary>
        public static void _DrawSingleImageFile(byte[] _adImage, string _currentSetFileName, decimal _maxBitmapWidth, decimal _ratioBitmapHeightToWidth, int _xCoordinate, int _yCoordinate, Panel _panelSetImage)
        {
            PictureBox _pictureBox1;
            Point _aPoint = new Point(_xCoordinate, _yCoordinate);

            _pictureBox1 = new PictureBox();
            _pictureBox1.Location = _aPoint;
            _pictureBox1.Name = _currentSetFileName;
            _panelSetImage.Controls.Add(_pictureBox1);

            _DrawImage(_pictureBox1, _adImage, _maxBitmapWidth, _ratioBitmapHeightToWidth);
        }

        /// <summary>
        /// Reads the bytes from _currentSetFileName first, so file errors propagate before any
        /// control is added.
        /// </summary>
        public static void _DrawSingleImageFile(string _currentSetFileName, decimal _maxBitmapWidth, decimal _ratioBitmapHeightToWidth, int _xCoordinate, int _yCoordinate, Panel _panelSetImage)
        {
            byte[] _adImage = _LoadingImageFile(_currentSetFileName);

            PictureBox _pictureBox1;
            Point _aPoint = new Point(_xCoordinate, _yCoordinate);

            _pictureBox1 = new PictureBox();
            _pictureBox1.Location = _aPoint;
            _pictureBox1.Name = _currentSetFileName;
            _panelSetImage.Controls.Add(_pictureBox1);

            _DrawImage(_pictureBox1, _adImage, _maxBitmapWidth, _ratioBitmapHeightToWidth);
        }

        /// <summary>
        /// Uses the caller's PictureBox instead of a new one and returns the drawn height from
        /// _DrawImage.
        /// </summary>
        public static int _DrawSingleImageFile(PictureBox _pictureBox, string _currentSetFileName, decimal _maxBitmapWidth, decimal _ratioBitmapHeightToWidth, int _xCoordinate, int _yCoordinate, Panel _panelSetImage)
        {
            byte[] _adImage = _LoadingImageFile(_currentSetFileName);

            Point _aPoint = new Point(_xCoordinate, _yCoordinate);

            _pictureBox.Location = _aPoint;
            _pictureBox.Name = _currentSetFileName;
            _panelSetImage.Controls.Add(_pictureBox);

            return _DrawImage(_pictureBox, _adImage, _maxBitmapWidth, _ratioBitmapHeightToWidth);
        }

        /// <summary>
        /// Only positions, names and adds the PictureBox; no file is read and its image is left as
        /// is.
        /// </summary>
        public static void _DrawSingleImageFile(PictureBox _pictureBox, string _currentSetFileName, int _xCoordinate, int _yCoordinate, Panel _panelSetImage)
        {
            Point _aPoint = new Point(_xCoordinate, _yCoordinate);

            _pictureBox.Location = _aPoint;
            _pictureBox.Name = _currentSetFileName;
            _panelSetImage.Controls.Add(_pictureBox);
        }

        /// <summary>
        /// Decodes the bytes and re-encodes them in the format matched case-insensitively from the
        /// extension. Only BMP, GIF, JPG and TIF are handled, so "jpeg" or "png" return an error
        /// message and write nothing, while null means success. Save exceptions come back as their
        /// message, but a decode failure in Image.FromStream happens outside the try and
        /// propagates.
        /// </summary>
        private static string _SaveNewPictureImageFile(string _imageFilePath, string _imageFileName, string _imageFileType, byte[] _imageStream)
        {
            string _errorMessage = null;

            // save file
            string _saveImageFileName = _imageFilePath + _imageFileName + "." + _imageFileType;

            MemoryStream _imageRecStream = new MemoryStream(_imageStream);

            System.Drawing.Image _imageCurrent = Image.FromStream(_imageRecStream);
            try
            {
                switch (_imageFileType.ToUpper())
                {
                    case "BMP":
                        _imageCurrent.Save(_saveImageFileName, System.Drawing.Imaging.ImageFormat.Bmp);
                        break;
                    case "GIF":
                        _imageCurrent.Save(_saveImageFileName, System.Drawing.Imaging.ImageFormat.Gif);
                        break;
                    case "JPG":
                        _imageCurrent.Save(_saveImageFileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                        break;
                    case "TIF":
                        _imageCurrent.Save(_saveImageFileName, System.Drawing.Imaging.ImageFormat.Tiff);
                        break;
                    default:
                        _errorMessage = "Image file type " + _imageFileType + " can't be saved";
                        break;
                }
            }
            catch (Exception ex)
            {
                _errorMessage = ex.Message;
            }
            // The image is disposed before its stream because GDI+ needs the source stream open
            // for the image's lifetime.
            _imageCurrent.Dispose();
            _imageRecStream.Dispose();

            return _errorMessage;
        }
    }
}
