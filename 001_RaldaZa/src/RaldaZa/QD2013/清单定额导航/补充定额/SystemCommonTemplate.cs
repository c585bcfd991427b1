using System;
using System.IO;

namespace RaldaZa.QD2013.清单定额导航.补充定额
{
    /// <summary>
    /// The folders of the user's templates, kept under the program's SystemData\Template folder.
    /// </summary>
    public static class SystemCommonTemplate
    {
        /// <summary>
        /// The folder the templates of a relative path (parts split by '\') are kept in.
        /// </summary>
        private static string GetTemplatePath(string path)
        {
            string relative = (path ?? string.Empty).Replace('\\', Path.DirectorySeparatorChar).Trim(Path.DirectorySeparatorChar);
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "Template", relative);
        }

        /// <summary>
        /// Makes the folder of the path, for templates of kind T, when it is not there yet.
        /// </summary>
        public static void checkTemplatePathStructure<T>(string path)
        {
            string folder = GetTemplatePath(path);
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);
        }
    }
}
