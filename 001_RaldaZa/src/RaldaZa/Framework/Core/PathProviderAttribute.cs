/*
 * Attribute naming the subdirectory that a class's saved files go into, chosen by file name or
 * extension; a class may carry several.
 */
using System;
using System.IO;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 指定对象保存时所用的子目录：文件名为 FileName，或扩展名在 ExtName 中(且没有 Pros)的文件，保存到 Path 子目录
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class PathProviderAttribute : Attribute
    {
        public PathProviderAttribute(string path, string fileName, params string[] extName)
        {
            Path = path;
            FileName = fileName;
            // An explicit null for the extensions becomes an empty array, so callers can loop
            // without a null check.
            ExtName = extName ?? new string[0];
            Pros = new string[0];
        }

        /// <summary>子目录(相对保存目录)</summary>
        public string Path { get; private set; }

        public string FileName { get; private set; }

        /// <summary>扩展名，带点，如 ".xml"</summary>
        public string[] ExtName { get; private set; }

        /// <summary>决定路径的属性名</summary>
        public string[] Pros { get; set; }

        /// <summary>
        /// 在 directory 下建立子目录，返回子目录名
        /// </summary>
        public string TryCreatePath(string directory)
        {
            // System.IO.Path is spelled out because the Path property hides it here; with
            // directory C:\Save and Path Maps, C:\Save\Maps is created when absent and Maps is
            // returned.
            string full = System.IO.Path.Combine(directory, Path);
            if (!Directory.Exists(full))
                Directory.CreateDirectory(full);
            return Path;
        }
    }
}
