/*
 * Empties a StringBuilder in place by removing every character from index zero; wherever
 * StringBuilder has its own Clear method, C# resolves sb.Clear() to that method ahead of this
 * extension.
 */
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// 字符串构建器拓展
    /// </summary>
    public static class StringBuilderExtension
    {
        /// <summary>
        /// 清理
        /// </summary>
        /// <param name="value"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Clear(this StringBuilder value)
        {
            value.Remove(0, value.Length);
        }
    }
}
