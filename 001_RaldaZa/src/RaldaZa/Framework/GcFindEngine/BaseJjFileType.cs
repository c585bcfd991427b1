using System.IO;

namespace RaldaZa.Framework.GcFindEngine
{
    /// <summary>
    /// 计价文件类型基类
    /// </summary>
    public abstract class BaseJjFileType
    {
        #region func_BaseJjFileType_载入一个工程

        /// <summary>
        /// 从以序列方式访问的数据源加载一个计价工程
        /// </summary>
        /// <param name="input">输入流</param>
        /// <returns></returns>
        public abstract ZjGc Load(Stream input);
        /// <summary>
        /// 从以(src)为路径的数据源加载一个计价工程
        /// </summary>
        /// <param name="file">文件路径</param>
        /// <returns></returns>
        public ZjGc Load(string file)
        {
            // The stream is closed again after loading. The 08 loader has already closed it, and a
            // second Close has no effect.
            var input = File.OpenRead(file);
            var result = this.Load(input);
            input.Close();
            return result;
        }
        #endregion
    }
}
