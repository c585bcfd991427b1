/*
 * Gives the resource base libraries the program has open, taken straight from QdDataCenter without
 * filtering.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.DataCenter
{
    /// <summary>
    /// 打开的基础数据库
    /// </summary>
    public static class DataEngine
    {
        /// <summary>
        /// 程序打开的资源类基础数据库（QdDataCenter.ResourceBaseLibrarys）
        /// </summary>
        public static IEnumerable<BaseLibrary> GetOpenedLibraries()
        {
            return QdDataCenter.ResourceBaseLibrarys;
        }
    }
}
