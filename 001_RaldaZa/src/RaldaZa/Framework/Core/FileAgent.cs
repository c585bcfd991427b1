/*
 * Wraps file-system calls so that failures while opening, creating directories, copying or moving
 * come out as FileInUseException carrying the path concerned, and write failures on a stream come
 * out as WriteFileException. Copy and Move take the destination first and the source second. Both
 * create the destination's directory before acting.
 */
using System;
using System.IO;
using RaldaZa.Framework.Core.IO;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 文件操作代理：临时文件、建目录、复制移动。文件被占用(建目录与复制时也包括无权访问)时抛出 FileInUseException
    /// </summary>
    public static class FileAgent
    {
        /// <summary>
        /// 临时文件流，关闭时删除临时文件
        /// </summary>
        public static TempFileStream TempFileStream()
        {
            return new TempFileStream();
        }

        /// <summary>
        /// 在临时目录下建一个以 prefix 开头的临时文件；open 为假时只建空文件，不占用它
        /// </summary>
        public static TempFileStream TempFileStreamOrEmpty(bool open, string prefix)
        {
            // The name is the system temp directory, then prefix, then the 32 hex digits of a new
            // Guid, then .tmp, so repeated calls don't collide.
            string file = Path.Combine(Path.GetTempPath(), prefix + Guid.NewGuid().ToString("N") + ".tmp");
            try
            {
                return new TempFileStream(file, open);
            }
            catch (IOException ex)
            {
                throw new FileInUseException(file, ex);
            }
        }

        /// <summary>
        /// 建立文件所在的目录
        /// </summary>
        public static string CreatedPath(string file)
        {
            try
            {
                return PathTools.CreateFilePath(file);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                throw new FileInUseException(file, ex);
            }
        }

        /// <summary>
        /// 新建(或清空)文件并以读写方式打开
        /// </summary>
        public static FileStream CreateFileStream(string file)
        {
            try
            {
                // FileMode.Create truncates an existing file; FileShare.Read lets others read it
                // while this stream is open, but not write to it.
                return new FileStream(file, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
            }
            catch (IOException ex)
            {
                throw new FileInUseException(file, ex);
            }
        }

        /// <summary>
        /// 对流执行写入动作，完成后刷新；写入出错时抛出 WriteFileException。流不关闭
        /// </summary>
        public static void UsingFileStream(Stream stream, Action<Stream> action)
        {
            try
            {
                // Only IOException is wrapped; other exceptions from action pass through, and
                // Flush runs only if action returned. The name is null for a stream that isn't a
                // FileStream.
                action(stream);
                stream.Flush();
            }
            catch (IOException ex)
            {
                throw new WriteFileException((stream as FileStream)?.Name, ex);
            }
        }

        public static bool IsExist(string file)
        {
            return File.Exists(file);
        }

        public static bool IsFileReadOnly(string file)
        {
            // File.GetAttributes throws FileNotFoundException when the file is missing, so check
            // IsExist first.
            return (File.GetAttributes(file) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
        }

        /// <summary>
        /// 将 source 复制为 dest，覆盖已有的 dest
        /// </summary>
        public static void Copy(string dest, string source)
        {
            try
            {
                PathTools.CreateFilePath(dest);
                File.Copy(source, dest, true);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                throw new FileInUseException(dest, ex);
            }
        }

        /// <summary>
        /// 将 source 移动为 dest，替换已有的 dest
        /// </summary>
        public static void Move(string dest, string source)
        {
            try
            {
                PathTools.CreateFilePath(dest);
                // File.Move fails when dest already exists, so any existing dest is removed first;
                // here only IOException is turned into FileInUseException.
                FileTools.Delete(dest);
                File.Move(source, dest);
            }
            catch (IOException ex)
            {
                throw new FileInUseException(dest, ex);
            }
        }
    }
}
