/*
 * Attribute for classes only, at most one per class and not passed on to subclasses; it holds the
 * single name given to its constructor, read-only from outside.
 */
using System;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 标记一个视图扩展类属于哪一组扩展：Name 与扩展所在文件夹的名字相同（不分大小写），
    /// ViewExpansionsCacheUtils 只载入文件夹名与之相符的扩展。
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ViewExpansionAttribute : Attribute
    {
        public ViewExpansionAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
