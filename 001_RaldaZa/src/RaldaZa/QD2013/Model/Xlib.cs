using System;
using System.IO;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The price-library files the catalogs' price lookups open (JgArgs), in the program's Xlib
    /// folder.
    /// </summary>
    public static class Xlib
    {
        /// <summary>
        /// 信息价 price library.
        /// </summary>
        public static string JgXxjDbFilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Xlib", "xxj.db"); }
        }

        /// <summary>
        /// 机械台班 price library.
        /// </summary>
        public static string JgJxTbDbFilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Xlib", "jxtb.db"); }
        }
    }
}
