/*
 * Reads the file at a path through the Qd08 loader into a ZjGc. File.OpenRead throws if the file
 * cannot be opened.
 */
using System.IO;
using System.Windows.Forms;
using System.Linq.Expressions;

namespace RaldaZa.Framework.GcFindEngine
{
    /// <summary>
    /// 工程帮助类
    /// </summary>
    public static class GcUtils
    {
        /// <summary>
        /// 打开计价文件
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static ZjGc OpenQd08GcFile(string file)
        {
            FileStream stream = File.OpenRead(file);
            var type = new Qd08FileType();
            var result = type.Load(stream);
            stream.Close();
            return result;
        }
    }
}
