using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// The columns (bands) of the reviewed main material import grid, read from its config file: a line per column,
    /// "caption,field,width"; HJ is the field of the row total.
    /// </summary>
    public class PsZyClBandHelp
    {
        public static PsZyClBandHelp Instance { get; } = new PsZyClBandHelp();

        public string ConfigFile { get; set; }

        public string HJ { get; } = "HJ";

        public List<string[]> TreeListBands { get; private set; } = new List<string[]>();

        /// <summary>
        /// Reads the columns from the config file; false when it is not there.
        /// </summary>
        public bool Initlize(string configFile)
        {
            this.ConfigFile = configFile;
            if (string.IsNullOrEmpty(configFile) || !File.Exists(configFile))
                return false;
            this.TreeListBands = File.ReadAllLines(configFile)
                .Where(line => line.Trim().Length > 0)
                .Select(line => line.Split(','))
                .ToList();
            return true;
        }
    }
}
