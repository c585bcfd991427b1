using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// The library of fee professions (施工取费专业) and of their folders the fee adjustment sets a
    /// project's profession from. The program ships no such library, so it is empty: every look-up
    /// finds nothing.
    /// </summary>
    public class ProjectCostService
    {
        public static readonly ProjectCostService Instance = new ProjectCostService();

        private readonly List<GcSgzj> _professions = new List<GcSgzj>();
        private readonly List<GcSgzjDirectory> _directories = new List<GcSgzjDirectory>();

        public GcSgzj GetGcSgzjById(int id)
        {
            return _professions.FirstOrDefault(p => p.Id == id);
        }

        public GcSgzj GetGcSgzjByName(string name)
        {
            return _professions.FirstOrDefault(p => p.DmName == name);
        }

        public GcSgzjDirectory GetDirectoryByPath(string path)
        {
            return _directories.FirstOrDefault(d => d.Path == path);
        }

        public GcSgzj GetGcSgzjOfDirById(int directoryId)
        {
            return _professions.FirstOrDefault(p => p.DirectoryId == directoryId);
        }
    }

    /// <summary>
    /// A fee profession (施工取费专业): its id, its name and the folder it stands in.
    /// </summary>
    public class GcSgzj
    {
        public int Id { get; set; }
        public string DmName { get; set; }
        public int DirectoryId { get; set; }
    }

    /// <summary>
    /// A folder of the fee profession library.
    /// </summary>
    public class GcSgzjDirectory
    {
        public int Id { get; set; }
        public string Path { get; set; }
    }

    /// <summary>
    /// Keeps the fee professions a check set on projects, so the panels showing them can follow.
    /// </summary>
    public class GcsgzjCcPhasePanelStateProviderManager
    {
        public List<GcSgzj> Changed { get; } = new List<GcSgzj>();
    }

    /// <summary>
    /// The fee table a project's profession was set from (施工取费原表), kept when the profession changes.
    /// </summary>
    public class OriginalProjection
    {
        public object Value { get; set; }
    }
}
