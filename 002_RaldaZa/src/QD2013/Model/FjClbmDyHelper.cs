/*
 * Keeps a static field of its own type, plus a current key string and a string-to-string
 * dictionary per instance.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    ///    材料编码对应帮助类。
    /// </summary>
    public class FjClbmDyHelper
    {
        /// <summary>
        /// 实例。
        /// </summary>
        private static FjClbmDyHelper instance;

        private string currentKey;

        /// <summary>
        /// Starts empty, and the readonly field is never replaced, though its entries can still be
        /// added or removed.
        /// </summary>
        private readonly Dictionary<string, string> mapping = new Dictionary<string, string>();
    }
   
}
