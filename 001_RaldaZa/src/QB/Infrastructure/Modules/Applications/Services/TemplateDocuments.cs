using System.IO;
using System.Text;

namespace QB.Infrastructure.Modules.Applications.Services
{
    /// <summary>
    /// The template documents kept under the environment's template folder.
    /// </summary>
    public static class TemplateDocuments
    {
        /// <summary>
        /// Writes the text (UTF-8) to the template folder's file at the relative path, making its folder.
        /// </summary>
        public static void SaveTemplateDocument(this IEnvironmentService service, string relativePath, string text)
        {
            string path = Path.Combine(service.TemplateDirectory, relativePath.Replace('\\', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text, Encoding.UTF8);
        }

        /// <summary>
        /// The text of the template folder's file at the relative path.
        /// </summary>
        public static string GetTemplateDocument(this IEnvironmentService service, string relativePath)
        {
            return File.ReadAllText(Path.Combine(service.TemplateDirectory, relativePath.Replace('\\', Path.DirectorySeparatorChar)), Encoding.UTF8);
        }
    }
}
