/*
 * Finds a data access implementation by naming convention and builds it with the library path and
 * password.
 */
using System;

namespace RaldaZa.QD2013.Data.Core
{
    /// <summary>
    /// 数据访问对象工厂：按接口名找实现类（接口 X.Interface.IName 的实现为 X.Name），
    /// 以库路径和密码构造
    /// </summary>
    public static class CommonIoc
    {
        public static T CreateInstance<T>(string path, string pwd) where T : class
        {
            var face = typeof(T);
            // Example: A.Data.Interface.IRationDao maps to A.Data.RationDao. Substring(1) drops
            // the first character, whatever it is.
            var ns = face.Namespace.EndsWith(".Interface") ? face.Namespace.Substring(0, face.Namespace.Length - ".Interface".Length) : face.Namespace;
            var name = ns + "." + face.Name.Substring(1);
            var type = face.Assembly.GetType(name);
            if (type == null || !face.IsAssignableFrom(type))
                throw new InvalidOperationException("没有 " + face.FullName + " 的实现类 " + name);
            // The implementation needs a public (string, string) constructor; otherwise Activator
            // throws MissingMethodException.
            return (T)Activator.CreateInstance(type, path, pwd);
        }
    }
}
