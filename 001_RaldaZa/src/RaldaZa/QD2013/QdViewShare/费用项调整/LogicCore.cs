using System;
using System.IO;

namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// The program's folders the fee adjustment looks in.
    /// </summary>
    public static class LogicCore
    {
        public static readonly SpecialDirs SpecialDirs = new SpecialDirs();
    }

    /// <summary>
    /// The program's own folders.
    /// </summary>
    public class SpecialDirs
    {
        /// <summary>
        /// The root of the fee profession library (施工取费专业库), in the program's data folder.
        /// </summary>
        public string GetCCgczjLibRootDirPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RaldaZa", "GczjLib");
        }
    }
}
