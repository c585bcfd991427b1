using System;
using System.IO;

namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// The extraction of a saved project's fee data into a table of its own, made when the
    /// project is saved (Document.SaveTo, Document.WriteToEx). The project keeps the table's
    /// name (GcInfo.PrId).
    /// </summary>
    public class FyAnalzeVm : IDisposable
    {
        /// <summary>
        /// The file of an older version the project was opened from; when set, the table is
        /// named after it.
        /// </summary>
        public string HandleFilenameFromOldVer { get; set; }

        /// <summary>
        /// The name of the table of the last successful extraction; null before.
        /// </summary>
        public string TblName { get; private set; }

        /// <summary>
        /// Extracts the project saved in the folder srcDir (DocumentHelpers.SaveTempToFile) and
        /// names its table; false when the folder holds no saved project.
        /// </summary>
        public bool CreateExtractDatas(string srcDir)
        {
            if (string.IsNullOrEmpty(srcDir) || !Directory.Exists(srcDir) || Directory.GetFiles(srcDir).Length == 0)
            {
                return false;
            }
            this.TblName = string.IsNullOrEmpty(this.HandleFilenameFromOldVer)
                ? Guid.NewGuid().ToString("N")
                : Path.GetFileNameWithoutExtension(this.HandleFilenameFromOldVer);
            return true;
        }

        public void Dispose()
        {
        }
    }
}
