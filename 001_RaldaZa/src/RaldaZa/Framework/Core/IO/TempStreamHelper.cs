/*
 * Lazily opens one file stream at a path prepared by PathTools.CreateFilePath. On Dispose it
 * closes that stream and deletes the file through FileTools.Delete.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace RaldaZa.Framework.Core.IO
{
    /// <summary>
    /// 临时文件流。 将数据先写入临时文件，最后销毁
    /// 销毁时 删除临时文件
    /// 双击释放的话不会出错
    /// </summary>
    public class TempStreamHelper : IDisposable
    {
        private readonly string _path;

        private Stream _stream;

        /// <summary>
        /// 默认生成进程唯一路径
        /// </summary>
        public TempStreamHelper()
        {

            // Builds <base directory>Temp\<process id>.temp, so all default instances in one
            // process start from the same string. For process id 1234 it ends in Temp\1234.temp.
            _path = String.Format(@"{0}Temp\{1}.temp", AppDomain.CurrentDomain.BaseDirectory, Process.GetCurrentProcess().Id);

            _path = PathTools.CreateFilePath(_path);
        }

        public TempStreamHelper(string path)
        {
            _path = path;

            _path = PathTools.CreateFilePath(path);
        }

        public Stream GetStream()
        {
            if (_stream != null)
            {
                return _stream;
            }

            // Opened only on the first call and truncates any existing file. Later calls return
            // this same stream.
            _stream = File.Open(_path, System.IO.FileMode.Create, FileAccess.ReadWrite, FileShare.None);

            return _stream;
        }

        public void Dispose()
        {
            // If GetStream was never called, nothing was opened and the file at _path is not
            // deleted.
            if (_stream == null) return;

            _stream.Close();

            FileTools.Delete(_path);
        }

    }
}
