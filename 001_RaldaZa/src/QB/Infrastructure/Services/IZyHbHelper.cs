using System.Collections.Generic;
using System.IO;
using QB.Model;

namespace QB.Infrastructure
{
    /// <summary>
    /// Merges (合并) the main materials read from an imported workbook (the stream) with the rows
    /// the list holds; the merged rows are returned.
    /// </summary>
    public interface IZyHbHelper
    {
        List<IClItem> Compare(List<IClItem> allClItems, MemoryStream stream);
    }
}
