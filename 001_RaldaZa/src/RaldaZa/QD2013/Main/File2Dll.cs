using System;
using System.IO;
using System.Linq;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// The list of the program's libraries that were loaded in this run, written when the workspaces
    /// close, to the user's local application data (DllList.txt).
    /// </summary>
    public class File2Dll
    {
        public void SaveDllList()
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string[] dlls = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && !string.IsNullOrEmpty(a.Location)
                    && a.Location.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                .Select(a => Path.GetFileName(a.Location))
                .OrderBy(n => n, StringComparer.OrdinalIgnoreCase)
                .ToArray();
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RaldaZa");
            Directory.CreateDirectory(dir);
            File.WriteAllLines(Path.Combine(dir, "DllList.txt"), dlls);
        }
    }
}
