/*
 * Registers document files and SQL statements with a DbEngine and reloads a document in place from
 * its own file. Locate and Generate only append to the engine's lists. Retrieve parses _path,
 * copies the parsed document's properties onto the held document, puts its project back and may
 * flag that project from the engine's structures.
 */
using System.IO;
using System.Reflection;
using QB.Infrastructure.Modules.QuickBill;
using QB.Model;

namespace QB.Core.Controllers
{
    /// <summary>
    /// Places a document's file in the database (Locate), runs the template statements
    /// (Generate) and reads the document from it (Retrieve: the file parsed, its values set on
    /// the document being loaded).
    /// </summary>
    public class DbObjectLocator
    {
        private readonly Document _document;
        private readonly string _path;

        public DbObjectLocator(Document document, string path)
        {
            _document = document;
            _path = path;
        }

        public void Locate(string path, DbEngine engine)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("找不到文件", path);
            }
            // Each path is listed once, while Generate appends every statement, duplicates
            // included.
            if (!engine.Files.Contains(path))
            {
                engine.Files.Add(path);
            }
        }

        public void Generate(string sql, DbEngine engine)
        {
            engine.Statements.Add(sql);
        }

        public void Retrieve(DbEngine engine)
        {
            Document parsed = new QB.Model.FJ.ParseService().Parse(_path, null, false);
            if (parsed == null)
            {
                throw new InvalidDataException("无法读取文件：" + _path);
            }
            // Saved before the copy below so the loaded document keeps its own project, which is
            // put back at the end.
            DocumentProject project = _document.Project;
            foreach (PropertyInfo property in typeof(Document).GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                // Only public instance properties with both accessors and no index parameters are
                // copied, so read-only and indexer properties keep their values.
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    property.SetValue(_document, property.GetValue(parsed, null), null);
                }
            }
            // Once set, the flag stays set: the path being among the engine's structures can only
            // turn it on.
            project.IsZBProject = project.IsZBProject || engine.Structures.Contains(_path);
            _document.Project = project;
        }
    }
}
