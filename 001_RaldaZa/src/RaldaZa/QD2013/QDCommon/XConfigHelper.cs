/*
 * Base for config helpers: keeps a private list of T and requires subclasses to implement Load
 * from a path.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 配置辅助类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class XConfigHelper<T>
    {
        private List<T> _items;
        public abstract void Load(string path);
    }
}
