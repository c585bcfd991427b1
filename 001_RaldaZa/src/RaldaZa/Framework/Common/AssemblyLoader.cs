using System.Reflection;

namespace RaldaZa.Framework.Common
{
    /// <summary>
    /// 载入扩展程序集并创建其中的类型实例（视图扩展、文件类型等插件）。
    /// </summary>
    public static class AssemblyLoader
    {
        /// <summary>
        /// 从文件载入程序集；同一文件再次载入时得到已载入的那一个。
        /// </summary>
        public static Assembly CreateAssembly(string fileName)
        {
            return Assembly.LoadFrom(fileName);
        }

        /// <summary>
        /// 用无参构造函数创建 assembly 中名为 typeName 的类型的实例；没有这个类型时为 null。
        /// </summary>
        public static object CreateInstance(Assembly assembly, string typeName)
        {
            return assembly.CreateInstance(typeName);
        }
    }
}
