using System;

namespace RaldaZa.Framework.Extension
{
    public static class ClassExtensions
    {
        /// <summary>
        /// 当这个对象为空时引发 ArgumentNullException
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="text"></param>
        public static void ThrowIfArgumentIsNull<T>(this T obj, string text) where T : class
        {
            // text becomes ArgumentNullException's parameter name, so pass the argument's name.
            if (obj == null) throw new ArgumentNullException(text);
        }
    }
}
