using System.Windows.Forms;

namespace RaldaZa.Framework.GcFindEngine
{
    /// <summary>
    /// 计价文件类型工厂类
    /// </summary>
    public static class JjFileTypeFactory
    {
        /// <summary>
        /// 根据文件类型创建文件
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static ZjGc GenByFile(string file)
        {
            // Every file is opened as an 08 bill file, whatever its extension.
            return GcUtils.OpenQd08GcFile(file);
        }

    }
}
