/*
 * Manages the project package as a SharpZipLib ZipFile held in _zipFile, which every entry
 * operation shares. OpenZip sets that field and records the path in the recent list.
 * SaveEntryStream, DeleteFileZip and GetEntryStream then act on the package that OpenZip opened.
 * CloseZip commits any pending update and clears the field. Alongside this, the controller reads
 * and writes UTF-16 text in files and streams and creates folders. The recent list it edits is the
 * one held by the AppSettings object obtained at construction.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.ComponentModel.Composition;
using QB.Fx.Applications.Services;
using QB.Infrastructure.Interfaces.Applications;
using QB.Infrastructure.Modules.Applications.Services;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography;
using QB.Fx.Applications;

namespace QB.Infrastructure.Modules.Applications.Controllers
{
    /// <summary>
    /// 專案檔案控制器，負責處理專案檔案的讀取與儲存
    /// </summary>
    [Export(typeof(IFileService))]
    class FileController : IFileService
    {
        /// <summary>儲存專案的壓縮檔</summary>
        private ZipFile _zipFile;

        /// <summary>
        /// Used only in the constructor, to fetch the AppSettings instance.
        /// </summary>
        private readonly ISettingsService _settingsService;

        private readonly ShellService _shellService;
        /// <summary>
        /// Shows the notices for a failed save-as copy and for an unreadable text file.
        /// </summary>
        private readonly IMessageService _messageService;

        readonly string passWord = "YOUR_PASSWORD";


        //寫入時沒有使用，但初始化有用到
        private AppSettings _appSettings;
        /// <summary>
        /// This is the same object as _appSettings.RecentFileList, so every Insert or Remove here
        /// changes the settings object itself.
        /// </summary>
        private readonly RecentFileList _recentFileList;

        /// <summary>透過 MEF 的方式來匯入類別 FileController 的建構函式</summary>
        /// <param name="shellService"></param>
        /// <param name="messageService"></param>
        /// <param name="settingsService"></param>
        [ImportingConstructor]
        public FileController(ShellService shellService, IMessageService messageService, ISettingsService settingsService)
        {
            _messageService = messageService;
            _shellService = shellService;
            _settingsService = settingsService;

            // Read once, so the controller keeps whatever settings instance existed when it was
            // built.
            _appSettings = _settingsService.Get<AppSettings>();
            _recentFileList = _appSettings.RecentFileList;
        }

        /// <summary>取得最近開啟的檔案清單</summary>
        public RecentFileList RecentFileList
        {
            get { return _recentFileList; }
        }

        /// <summary>取得專案檔案名稱</summary>
        public string FileName
        {
            get 
            {
                // The field is null before the first OpenZip and again after CloseZip.
                if (_zipFile == null)
                {
                    return null;
                }
                else
                {
                    return _zipFile.Name;
                }
            }
        }

        public void Initialize()
        {
        }

        public void Shutdown()
        {
        }

        /// <summary>開啟專案檔案</summary>
        /// <param name="fileName">專案檔名，以完整路徑表示</param>
        /// <returns>無法用此檔名開啟檔案時傳回 false，否則傳回 true。</returns>
        public bool OpenZip(string fileName, string deadline)
        {
            try
            {
                // When deadline is "否", every ".xje" in the path becomes ".zip" before opening, so
                // "proj.xje" opens "proj.zip".
                if (deadline == "否")
                {
                    fileName = fileName.Replace(".xje", ".zip");
                }
                // The SharpZipLib constructor throws if the file can't be opened as a zip archive,
                // and the catch below turns that into false.
                _zipFile = new ZipFile(fileName);

                // Entries are matched by exact string equality on the path after the rename, so
                // two spellings of one path count as two entries.
                RecentFile file = this._recentFileList.FirstOrDefault(x => x.FileName == fileName);
                if (file == null)
                {
                    this._recentFileList.Insert(new RecentFile() { FileName = fileName });
                }
                else
                {
                    // Removing the existing entry and inserting it again keeps one entry per path
                    // and places it wherever Insert puts new items.
                    this._recentFileList.Remove(file);
                    this._recentFileList.Insert(file);
                }
            }
            catch (Exception ex)
            {
                // Any exception gives false, including one raised by the recent list after
                // _zipFile was already replaced.
                return false;
            }
            return true;
        }

        /// <summary>關閉專案檔案</summary>
        public void CloseZip()
        {
            // With no package open, the only effect is clearing the field.
            if (this._zipFile != null)
            {
                // An update begun but not yet committed is written out before Close, so pending
                // changes are kept.
                if (this._zipFile.IsUpdating)
                {
                    this._zipFile.CommitUpdate();
                }
                this._zipFile.Close();
            }
            this._zipFile = null;
           
        }

        /// <summary>寫入專案檔案</summary>
        /// <param name="entryStream">寫入專案暫存檔的檔案資料流</param>
        /// <param name="entryName">專案暫存檔的檔名</param>
        public void SaveEntryStream(Stream entryStream, string passWord, string entryName, string fileName)
        {
            // 壓縮打包前先對壓縮包進行加密
            string encryptFileName = encrypt(fileName);
            // OpenZip is called with "否" so that a .xje path is opened as its .zip name, and the
            // path is also added to the recent list.
            this.OpenZip(fileName, "否");

            try
            {
                CustomStaticDataSource fi = new CustomStaticDataSource();
                // The data source returns the caller's stream as it is, so entryStream must stay
                // open and positioned at its data until CommitUpdate has read it.
                fi.SetStream(entryStream);
                this._zipFile.BeginUpdate();
                this._zipFile.Add(fi, entryName);
                this._zipFile.CommitUpdate();
                // _zipFile is closed but not cleared, so FileName still reports this path
                // afterwards.
                _zipFile.Close();
            }
            catch (Exception ex)
            {
                // Abort runs only while an update is in progress, so no abort is attempted when
                // the failure came from opening the package or after the commit.
                if ((this._zipFile != null) && (this._zipFile.IsUpdating))
                {
                    this._zipFile.AbortUpdate();
                }               

                string str = "文件结构可能发生损坏。";
                // The original exception is kept as the inner exception of the IOException.
                throw new IOException(str, ex);
            }

        }

        /// <summary>將檔案存到另存的方法</summary>
        /// <param name="fileName"></param>
        public void SaveFile(string fileName)
        {
            // Save-as does nothing when no package is open.
            if (this._zipFile != null)
            {
                string encryptFileName = encrypt(_zipFile.Name);
                string sourceFileName = _zipFile.Name;
                // The package is closed before File.Copy so that its file handle no longer holds
                // the source.
                _zipFile.Close();
                try
                {
                    // The copy overwrites any existing target. The reopen passes "否", so the
                    // .xje-to-.zip rename applies to the new path as well.
                    File.Copy(sourceFileName, fileName, true);
                    this.OpenZip(fileName, "否");
                }
                catch(Exception ex)
                {
                    string str = "问题原因：\r当前专案保存方式为复制专案，\r为了安全起见，此步骤需要我们做一个备份。\r点确定后系统将备份旧档保存，\r然后系统会选择您刚刚保存时的路径，\r请放心操作。";
                    // A failed copy only shows this notice and rethrows nothing.
                    _messageService.ShowInformation(null, str);
                }
            }
        }

        /// <summary>刪除專案中的記錄檔</summary>
        /// <param name="filename">記錄檔的路徑</param>
        public void DeleteFileZip(string filename)
        {
            try
            {
                this._zipFile.BeginUpdate();
                // The lookup ignores case, and the delete runs only for an existing entry. When
                // nothing matches, an update with no changes is committed.
                if (this._zipFile.FindEntry(filename, true) >= 0)
                {
                    this._zipFile.Delete(filename);
                }
                this._zipFile.CommitUpdate();
            }
            catch(Exception ex)
            {
                if ((this._zipFile != null) && (this._zipFile.IsUpdating))
                {
                    // Errors are swallowed. When an update was in progress it is aborted and the
                    // package closed.
                    this._zipFile.AbortUpdate();
                    this._zipFile.Close();
                }
            }
        }

        /// <summary>依指定的名稱，取得檔案資料流</summary>
        /// <param name="entryName">檔案名稱</param>
        /// <returns>檔案的資料流</returns>
        public Stream GetEntryStream(string entryName)
        {
            // The lookup ignores case, and a missing entry yields null rather than an exception.
            int num = this._zipFile.FindEntry(entryName, true);
            if (num < 0)
            {
                return null;
            }
            // The caller owns the returned entry stream.
            return this._zipFile.GetInputStream(num);
        }

        /// <summary>讀取文字檔內容</summary>
        /// <param name="fileName">檔名</param>
        /// <returns>該檔案的文字內容</returns>
        public string ReadText(string fileName)
        {
            try
            {
                var bytes = File.ReadAllBytes(fileName);
                // The "unicode" encoding name means UTF-16 little-endian, the same encoding
                // WriteText produces.
                var Encoolder = (UnicodeEncoding)Encoding.GetEncoding("unicode");
                var text = Encoolder.GetString(bytes);
                return text;
            }
            catch
            {
                // Every failure returns "" after the notice, so callers can't tell a missing file
                // from an empty one.
                _messageService.ShowInformation(null, "文档可能已经更改过名字或从专案包中移除！");
                return "";
            }
        }

        /// <summary>讀取資料流中的文字檔內容</summary>
        /// <param name="stream">包含文字檔的資料流</param>
        /// <returns>該檔案的文字內容</returns>
        public string ReadText(Stream stream)
        {
            // The buffer is sized from stream.Length, so the stream must report a length. The loop
            // reads until the buffer is full or Read returns 0.
            var bytes = new byte[stream.Length];
            int offset = 0;
            int read;
            while (offset < bytes.Length && (read = stream.Read(bytes, offset, bytes.Length - offset)) > 0)
            {
                offset += read;
            }
            var Encoolder = (UnicodeEncoding)Encoding.GetEncoding("unicode");
            // Only the offset bytes actually read are decoded: if Length is 10 but the stream ends
            // after 6 bytes, the result is 3 characters with no trailing zeros.
            var text = Encoolder.GetString(bytes, 0, offset);
            // The stream is closed here, so callers can't reuse it afterwards.
            stream.Close();

            return text;
        }

        // 加密方法
        public string encrypt(string str)
        {
            // Produces the MD5 hash of the UTF-8 bytes as text. BitConverter gives pairs like
            // "0A-1B-…", and stripping the dashes leaves 32 uppercase hex characters.
            MD5 md5 = MD5.Create();
            byte[] data = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
            string strValue = BitConverter.ToString(data);
            return strValue.Replace("-", string.Empty);
        }

        /// <summary>寫入文字檔內容</summary>
        /// <param name="text">該檔案的文字內容</param>
        /// <param name="fileName">檔名</param>
        public void WriteText(string text, string fileName)
        {
            // Encoding.GetBytes adds no byte-order mark, and WriteAllBytes replaces any existing
            // file.
            var bytes = System.Text.Encoding.Unicode.GetBytes(text);
            File.WriteAllBytes(fileName, bytes);
        }

        /// <summary>寫入資料流中的文字檔內容</summary>
        /// <param name="text">該檔案的文字內容</param>
        /// <param name="stream">資料流</param>
        public void WriteText(string text, Stream stream)
        {
            var bytes = System.Text.Encoding.Unicode.GetBytes(text);
            // Writes at the stream's current position and neither flushes nor closes it.
            stream.Write(bytes, 0, bytes.Length);
        }
        /// <summary>建立資料夾（已有則不動）</summary>
        public void CreateDir(string path)
        {
            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Adapts an existing stream to the IStaticDataSource form that ZipFile.Add accepts, and
        /// GetSource hands back that same stream object.
        /// </summary>
        public class CustomStaticDataSource : IStaticDataSource
        {
            private Stream _stream;
            public Stream GetSource()
            {
                return _stream;
            }
            public void SetStream(Stream inputStream)
            {
                this._stream = inputStream;
            }
        }
    }

}
