/*
 * Builds zip archives with SharpZipLib and extracts them. The public Zip overloads check whether
 * the source is a directory or a file. Directories go to ZipDirectory, which walks the tree
 * recursively into one output stream, and files go to ZipFile, which writes a single entry. Each
 * writer buffers a whole file and sets its size and CRC-32 on the entry before writing it. The
 * UZip methods read entries back in 2048-byte chunks with the class's fixed password, and
 * DeleteDir removes a tree recursively.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Checksum;
using System.IO;

namespace QB.Core.Helpers
{
    /// <summary>
    /// Zip压缩帮助器
    /// </summary>
    public class ZipHelper
    {
        /// <summary>
        /// 根节点
        /// </summary>
        private string rootPath;
        /// <summary>
        /// 压缩密钥
        /// </summary>
        private readonly string passWord = "ZIP_PASSWORD_PLACEHOLDER";

        /// <summary>
        /// 目录压缩 ,压缩后是保存到目标压缩目录下的 folderToZip + ".zip"
        /// </summary>
        /// <param name="folderToZip"></param>别压缩的文件夹
        /// <param name="zipStream"></param>Zip流
        /// <param name="parentFolderName"></param> 父目录
        /// <returns></returns>
        private bool ZipDirectory(string folderToZip, ZipOutputStream zipStream, string parentFolderName)
        {
            // Writes the folder's own entry, then its files, then recurses into subfolders, all
            // into the caller's stream, which the caller finishes and closes. For "C:\d\A" with
            // parent "", the entries are "A/" and "A/x.txt", then "A/B/" and its contents for a
            // subfolder B.
            bool result = true;
            string[] folders, files;
            ZipEntry entry = null;
            FileStream fs = null;
            Crc32 crc = new Crc32();
            // TrimEnd stops a trailing separator from emptying the name, so "C:\d\A\" still gives
            // "A".
            string folderName = Path.GetFileName(folderToZip.TrimEnd('\\', '/'));
            // 创建当前文件夹
            entry = new ZipEntry(Path.Combine(parentFolderName, folderName + "/"));
            zipStream.PutNextEntry(entry);  // 加载进去
            zipStream.Flush();
            files = Directory.GetFiles(folderToZip);
            foreach (string file in files)
            {
                // 打开压缩文件
                fs = File.OpenRead(file);
                // The whole file is loaded into one buffer, so memory use grows with the largest
                // file.
                byte[] buffer = new byte[fs.Length];
                fs.Read(buffer, 0, buffer.Length);
                // Directory.GetFiles returns full paths; only the part after the last backslash
                // names the entry.
                string tempFile = file.Substring(file.LastIndexOf("\\") + 1);
                entry = new ZipEntry(Path.Combine(parentFolderName, folderName + "/" + tempFile));
                entry.DateTime = DateTime.Now;
                entry.Size = fs.Length;
                fs.Close();
                // The checksum is reset for each file so every entry's CRC covers only its own
                // bytes. Size and CRC are set before PutNextEntry writes the entry header.
                crc.Reset();
                crc.Update(buffer);
                entry.Crc = crc.Value;
                zipStream.PutNextEntry(entry);
                zipStream.Write(buffer, 0, buffer.Length);            
            }

            folders = Directory.GetDirectories(folderToZip);
            foreach (string folder in folders)
            {
             
                // Children are nested under this folder's prefix, so "A/" becomes the parent of B
                // and yields "A/B/".
                if (!ZipDirectory(folder, zipStream, Path.Combine(parentFolderName, folderName + "/")))//递归压缩
                    return false;
            }
            return result;
        }

        /// <summary>
        /// 压缩文件夹，压缩成.zip格式，可加密密码
        /// </summary>
        /// <param name="folderToZip">压缩的文件夹</param>
        /// <param name="zipedFile">保存到目标压缩文件地址</param>
        /// <param name="password">压缩密钥</param>
        /// <returns></returns>
        public bool ZipDirectory(string folderToZip, string zipedFile, string password)
        {
            bool result = false;
            if (!Directory.Exists(folderToZip))
                return result;

            // File.Create overwrites an existing archive, and the password set next applies to
            // every entry written afterwards.
            ZipOutputStream zipStream = new ZipOutputStream(File.Create(zipedFile));
            zipStream.Password = password;   // 密码
            zipStream.SetLevel(6);       // 压缩质量和压缩速度的平衡点
            result = ZipDirectory(folderToZip, zipStream, "");

            // Finish writes the archive's central directory, and Close then releases the file.
            zipStream.Finish();
            zipStream.Close();

            return result;
        }

        /// <summary>
        /// 压缩指定文件夹，压缩成.zip格式
        /// </summary>
        /// <param name="folderToZip">压缩的文件夹</param>
        /// <param name="zipedFile">保存到目标压缩文件地址</param>
        /// <returns></returns>
        public bool ZipDirectory(string folderToZip, string zipedFile)
        {
            bool result = false;
            if (!Directory.Exists(folderToZip))
                return result;

            ZipOutputStream zipStream = new ZipOutputStream(File.Create(zipedFile));
            // Uses the library's default deflate level instead of the fixed 6 of the password
            // overload.
            zipStream.SetLevel(Convert.ToInt32(Deflater.DEFAULT_COMPRESSION));//压缩等级参考Deflater.cs类目
            result = ZipDirectory(folderToZip, zipStream, "");
            zipStream.Finish();
            zipStream.Close();
            return result;
        }

        /// <summary>
        /// 压缩文件,并包括相对路径，压缩成.zip，可加密密码
        /// </summary>
        /// <param name="fileToZip">压缩的文件名</param>
        /// <param name="zipedFile">保存到目标压缩文件地址</param>
        /// <param name="password">压缩密钥</param>
        /// <param name="level">压缩等级(0-9)</param>
        /// <returns></returns>
        public bool ZipFile(string fileToZip, string zipedFile, string password, int level)
        {
            // Returns false only when the source file is absent; otherwise it returns true, and
            // I/O failures surface as exceptions.
            bool result = true;
            if (!File.Exists(fileToZip))
                return false;
            Crc32 crc32 = new Crc32();
            ZipOutputStream outputStream = new ZipOutputStream(File.Create(zipedFile));
            outputStream.SetLevel(level);
            outputStream.Password = password;

            FileStream filestream = File.OpenRead(fileToZip);
            byte[] filebyte = new byte[filestream.Length];
            filestream.Read(filebyte, 0, filebyte.Length);
            crc32.Update(filebyte);

            // With rootPath empty the entry is just the file name, e.g. "a.txt". When rootPath is
            // set, the path without rootPath is kept, so rootPath "C:\p\" and file
            // "C:\p\sub\a.txt" give "sub\a.txt".
            ZipEntry entry = new ZipEntry(Path.Combine("", string.IsNullOrEmpty(rootPath) ? Path.GetFileName(fileToZip) : fileToZip.Replace(rootPath, "")));
            entry.DateTime = DateTime.Now;
            entry.Size = filestream.Length;

            filestream.Close();

            // The CRC was computed over the whole buffer before the entry is put, so it matches
            // the bytes written below.
            entry.Crc = crc32.Value;

            outputStream.PutNextEntry(entry);
            outputStream.Write(filebyte, 0, filebyte.Length);
            // 结束压缩
            outputStream.Finish();
            outputStream.Close();

            return result;
        }

        /// <summary>
        /// 压缩文件,并包括相对路径，压缩成.zip
        /// </summary>
        /// <param name="fileToZip">压缩的文件名</param>
        /// <param name="zipedFile">保存到目标压缩文件地址</param>
        /// <param name="level">压缩等级(0-9)</param>
        /// <returns></returns>
        public bool ZipFile(string fileToZip, string zipedFile, int level)
        {
            if (!File.Exists(fileToZip))
                return false;
            // This overload applies the class's fixed password rather than taking one from the
            // caller.
            string password = passWord;
            var result = ZipFile(fileToZip, zipedFile, password, level);
            return result;
        }

        /// <summary>
        /// 压缩(WinRAR)
        /// </summary>
        /// <param name="fileToZip"></param>
        /// <param name="zipedFile"></param>
        /// <param name="password"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public bool Zip(string fileToZip, string zipedFile, string password, int level)
        {
            // A directory takes priority over a file with the same path. For a directory the level
            // argument is ignored and the fixed level 6 is used; a path that is neither gives
            // false.
            if (System.IO.Directory.Exists(fileToZip))//压缩文件夹
                return ZipDirectory(fileToZip, zipedFile, password);
            else if (System.IO.File.Exists(fileToZip))//压缩单文件
                return ZipFile(fileToZip, zipedFile, password, level);
            return false;
        }


        /// <summary>
        /// 压缩(WinRAR)
        /// </summary>
        /// <param name="fileToZip"></param>ToUnzip/2017-07-05/
        /// <param name="zipedFile"></param>ToUnzip/2017-07-05.pdf
        /// <param name="level"></param>
        /// <returns></returns>
        public bool Zip(string fileToZip, string zipedFile, int level)
        {
            // For a directory this overload sets no password, while for a single file it applies
            // the class's fixed password.
            if (System.IO.Directory.Exists(fileToZip))//压缩文件夹
                return ZipDirectory(fileToZip, zipedFile);
            else if (System.IO.File.Exists(fileToZip))//压缩单文件
                return ZipFile(fileToZip, zipedFile, level);
            return false;
        }

        /// <summary>
        /// 解压缩一个 zip 文件。
        /// </summary>
        /// <param name="fileToUnZip">zip 文件的路径。</param>
        /// <param name="zipedFolder">要解压缩到的文件夹路径。</param>
        /// <param name="password">压缩密钥</param>
        /// <returns>解压结果</returns>
        public string UnZip(string fileToUnZip, string zipedFolder, string password)  //fileToUnZip为要解压的文件，zipedFolder为指定解压目标文件夹
        {
            return string.Empty;
        }

        /// <summary>
        /// 解压缩(WinRAR)
        /// </summary>
        /// <param name="fileToUnZip"></param>
        /// <param name="zipedFolder"></param>
        /// <returns></returns>
        public string UnZip(string fileToUnZip, string zipedFolder)
        {
            return UnZipFile(fileToUnZip, zipedFolder);
        }
        /// <summary>
        /// 解压功能(解压压缩文件到指定目录)
        /// </summary>
        /// <param name="zipFilePath">待解压的文件</param>
        /// <param name="zipedFolder">指定目录</param>
        /// <returns>解压结果</returns>
        public string UnZipFile(string zipFilePath, string zipedFolder)
        {
            // Only an exactly empty path gets the first message. Null reaches File.Exists, which
            // returns false, so it gets the not-found message.
            if (zipFilePath == string.Empty)
                return "压缩文件不能为空！";
            if (!File.Exists(zipFilePath))
                return "压缩文件不存在！";
            //解压后的目标目录，以zip包名字建一个目录
            string zipFileNameNoExt = Path.GetFileNameWithoutExtension(zipFilePath);
            // An empty target defaults to a folder beside the archive named after it, e.g.
            // "C:\x\a.zip" extracts to "C:\x\a". The folder is created if absent before the
            // three-argument UnZip is called.
            if (zipedFolder == string.Empty)
                zipedFolder = Path.Combine(Path.GetDirectoryName(zipFilePath), zipFileNameNoExt);
            if (!Directory.Exists(zipedFolder))
                Directory.CreateDirectory(zipedFolder);
            var result = UnZip(zipFilePath, zipedFolder, null);
            return result;
        }

        /// <summary>
        /// 解压缩压缩文件到指定目录
        /// </summary>
        /// <param name="zipFilePath">待解压的文件</param>
        /// <param name="unZipDir">指定目录</param>
        /// <returns>解压结果</returns>
        public string UZip(string zipFilePath, string unZipDir)
        {
            if (zipFilePath == string.Empty)
                return "压缩文件不能为空！";

            if (!File.Exists(zipFilePath))
                return "压缩文件不存在！";
            //解压后的目标目录，以zip包名字建一个目录
            string zipFileNameNoExt = Path.GetFileNameWithoutExtension(zipFilePath);
            // Combining an empty directory with the archive name gives a relative path, e.g. "a"
            // for "C:\x\a.zip", which resolves against the current working directory.
            if (unZipDir == string.Empty)
                unZipDir = Path.Combine(unZipDir, zipFileNameNoExt);
            if (!Directory.Exists(unZipDir))
                Directory.CreateDirectory(unZipDir);
            string errMsg = string.Empty;

            using (var s = new ZipInputStream(File.OpenRead(zipFilePath)))
            {
                // The stream uses the class's fixed password, whatever the archive was created
                // with.
                s.Password = passWord;
                ZipEntry entry;
                while ((entry = s.GetNextEntry()) != null)
                {
                    string directoryName = Path.GetDirectoryName(entry.Name);
                    string fileName = Path.GetFileName(entry.Name);
                    // Entries whose names resolve outside unZipDir, such as "../x.txt", get null
                    // and are skipped.
                    string entryPath = GetEntryPath(unZipDir, entry.Name);
                    if (entryPath == null)
                        continue;
                    // An entry "a/b.txt" gives directory "a" and file "b.txt"; the subfolder is
                    // created before the file is written.
                    if (directoryName.Length > 0)
                    {
                        Directory.CreateDirectory(Path.Combine(unZipDir, directoryName));
                    }

                    // Directory entries end with a separator, so their file name is empty and only
                    // the folder is made.
                    if (fileName != String.Empty)
                    {
                        using (FileStream streamWriter = File.Create(entryPath))
                        {
                            var size = 2048;
                            var data = new byte[2048];
                            while (true)
                            {
                                // Read returns 0 at the end of the current entry's data, which
                                // ends the copy; GetNextEntry then advances to the next entry.
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            streamWriter.Close();
                            streamWriter.Dispose();

                        }

                    }
                }
                s.Close();
            }
            // Success is reported as an empty string; exceptions are not caught here and reach the
            // caller.
            return string.Empty;
        }

        /// <summary>
        /// 获取压缩项在目标目录下的完整路径，不在目标目录内时返回null
        /// </summary>
        /// <param name="baseDir">目标目录</param>
        /// <param name="entryName">压缩项名称</param>
        /// <returns>完整路径</returns>
        private static string GetEntryPath(string baseDir, string entryName)
        {
            // An empty base means the current directory. A trailing separator is added so that a
            // sibling such as "C:\out2" cannot pass as "C:\out". For base "C:\out\", entry
            // "..\y.txt" resolves to "C:\y.txt", fails the case-insensitive prefix test and
            // returns null.
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(basePath, entryName));
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) ? fullPath : null;
        }

        /// <summary>
        /// 解压缩一个 zip 文件。
        /// </summary>
        /// <param name="zipFilePath">zip 文件的路径。</param>
        /// <param name="unZipDir">要解压缩到的文件夹路径。</param>
        /// <param name="filtEndWith">文件后缀过滤，all为全部</param>
        /// <returns>解压结果</returns>
        public string UZip(string zipFilePath, string unZipDir, string filtEndWith)
        {
            // Validation returns messages instead of throwing. An empty target directory is
            // refused here rather than defaulted as in the two-argument overload.
            if (zipFilePath == string.Empty)
                return "压缩文件不能为空！";

            if (!File.Exists(zipFilePath))
                return "压缩文件不存在！";

            //解压后的目标目录，以zip包名字建一个目录

            if (unZipDir == string.Empty)
                return "解压目标目录不存在！";
            if (!Directory.Exists(unZipDir))
                Directory.CreateDirectory(unZipDir);
            ZipInputStream s = null;
            ZipEntry theEntry = null;
            string fileName;

            try
            {
                s = new ZipInputStream(File.OpenRead(zipFilePath));

                s.Password = passWord;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileNa = Path.GetFileName(theEntry.Name);
                    if (directoryName.Length > 0)
                    {
                        // Directory entries are checked with GetEntryPath and created only when
                        // they stay inside unZipDir.
                        string dirPath = GetEntryPath(unZipDir, directoryName);
                        if (dirPath != null)
                            Directory.CreateDirectory(dirPath);
                    }

                    if (fileNa != String.Empty)
                    {

                        // Files are written flat into unZipDir by file name alone. So "a/b/c.txt"
                        // lands at unZipDir/c.txt, and same-named files from different folders
                        // overwrite each other.
                        fileName = unZipDir + "/" + fileNa;
                        // "all" keeps every file. Otherwise the name must end with filtEndWith
                        // under EndsWith's default culture-sensitive comparison, e.g. ".xml" keeps
                        // "RunInfo.xml"; entries not kept are never read.
                        if (filtEndWith == "all" || (filtEndWith != "all" && fileName.EndsWith(filtEndWith)))
                        {
                            using (FileStream streamWriter = File.Create(fileName))
                            {
                                int size = 2048;
                                byte[] data = new byte[size];
                                while (true)
                                {
                                    size = s.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        streamWriter.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                streamWriter.Close();
                                streamWriter.Dispose();
                            }
                        }
                    }
                }
                s.Close();
            }
            catch
            {
                // Any exception ends extraction with a failure message. Files already written stay
                // on disk, and finally still closes the stream.
                return "解压文件失败";
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                    s.Dispose();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 密钥加密（压缩）
        /// </summary>
        /// <param name="str">被加密文字</param>
        /// <returns>加密成功文字</returns>
        public string encrypt(string str)
        {
            string jiami = "";
            // 十六进制密钥
            string keyStr = "0000000000000000000000000000000000000000";
            // Each pair of hex digits in keyStr becomes one byte, so a 40-character string gives
            // 20 bytes. The method returns those bytes Base64-encoded.
            byte[] key = new byte[keyStr.Length / 2];
            for (int i = 0; i < key.Length; i++)
                key[i] = Convert.ToByte(keyStr.Substring(i * 2, 2), 16);

            ZipEntry z;
            z = new ZipEntry(str);
            z.AESKeySize = 128;
            jiami = Convert.ToBase64String(key);
            return jiami;
        }

        /// <summary>
        /// 压缩文件为Zip
        /// </summary>
        /// <param name="filename">待压缩文件的路径</param>
        public void CreateZipFile(string filename)
        {
            //创建当前文件夹
            ZipOutputStream s = new ZipOutputStream(File.Create(filename + ".zip"));
            // The archive is written next to the source as the file name plus ".zip", at level 6
            // and with no password.
            s.SetLevel(6); // 压缩质量和压缩速度的平衡点
            ZipEntry entry = null;
            Crc32 crc = new Crc32();

            //创建文件
            FileStream streamReader = File.OpenRead(filename);
            byte[] buffer = new byte[streamReader.Length];
            streamReader.Read(buffer, 0, buffer.Length);
            // Only forward slashes split the path here, so "d/x.txt" becomes entry "x.txt", while
            // a backslash path keeps its full text as the entry name.
            string tempfile = filename.Substring(filename.LastIndexOf(@"/") + 1);
            entry = new ZipEntry(tempfile);
            entry.DateTime = DateTime.Now;
            entry.Size = streamReader.Length;
            streamReader.Close();
            crc.Reset();

            //更新循环冗余检查值
            crc.Update(buffer);

            //获取或设置输入文件的 CRC 校验和。
            entry.Crc = crc.Value;
            s.PutNextEntry(entry);
            s.Write(buffer, 0, buffer.Length);
            s.Finish();
            // After the archive is closed, DeleteDir is called on the source path.
            s.Close();

            //删除输入文件
            DeleteDir(filename);
        }
        #region 压缩文件、解压文件方法
        /// <summary>
        /// 压缩文件
        /// 通过ICSharpCode.SharpZipLib.dll组件操作
        /// </summary>
        /// <param name="files">压缩文件的路径</param>
        /// <param name="sTempFile">压缩包名称</param>
        /// <param name="sPassWord">压缩包密码</param>
        public void CreateZipFile(string[] files, string sTempFile,
                                  string sPassWord)
        {
            ZipOutputStream ZipStream = new ZipOutputStream(File.Create(sTempFile));
            // Missing paths are skipped silently. Each name is cut after its last forward slash,
            // e.g. "a/b/c.txt" becomes "c.txt". The password is set before every entry, so all
            // entries share it.
            for (int i = 0; i < files.Length; i++)
            {
                if (File.Exists(files[i]))
                {
                    FileStream fileStreamSource = File.OpenRead(files[i]);
                    byte[] buffer = new byte[fileStreamSource.Length];
                    fileStreamSource.Read(buffer, 0, buffer.Length);
                    string sFilesName = files[i];
                    while (-1 < sFilesName.IndexOf(@"/"))
                        sFilesName
                            = sFilesName.Substring(sFilesName.IndexOf(@"/") + 1);
                    ZipEntry ZipEn = new ZipEntry(
                            sFilesName);
                    ZipStream.Password = sPassWord;
                    ZipStream.PutNextEntry(ZipEn);
                    ZipStream.Write(buffer, 0, buffer.Length);
                    fileStreamSource.Close();
                }
            }
            ZipStream.Close();
        }
        /// <summary>
        /// 删除文件夹及其子项
        /// </summary>
        /// <param name="file">文件路径</param>
        public void DeleteDir(string file)
        {
            // Deletes files directly and recurses into subfolders before removing the folder
            // itself. Any exception is caught and ignored, so a partial delete returns normally.
            try
            {
                //去除文件夹和子文件的只读属性
                //去除文件夹的只读属性
                System.IO.DirectoryInfo fileInfo = new DirectoryInfo(file);
                fileInfo.Attributes = FileAttributes.Normal & FileAttributes.Directory;

                //去除文件的只读属性
                System.IO.File.SetAttributes(file, System.IO.FileAttributes.Normal);

                //判断文件夹是否还存在
                if (Directory.Exists(file))
                {
                    foreach (string f in Directory.GetFileSystemEntries(file))
                    {
                        if (File.Exists(f))
                        {
                            //如果有子文件删除文件
                            File.Delete(f);
                        }
                        else
                        {
                            //循环递归删除子文件夹
                            DeleteDir(f);
                        }
                    }

                    //删除空文件夹
                    Directory.Delete(file);
                }
            }
            catch (Exception) // 异常处理
            {
            }
        }
        #endregion
    }
}
