using QB.Infrastructure.Modules.QuickBill;

namespace QB.Core.Controllers
{
    /// <summary>
    /// Makes the database structure a tender's (招标) file is loaded into, once per file.
    /// </summary>
    public static class DzDbController
    {
        public static void CreateDbStructure(string path, DbEngine engine)
        {
            if (!engine.Structures.Contains(path))
            {
                engine.Structures.Add(path);
            }
        }
    }
}
