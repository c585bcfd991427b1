using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// A price-adjustment table (调价表) of the local folder (G.Param LocalJxtbPath): a file each, its year in
    /// its name; the folder's jxtb.json keeps the list.
    /// </summary>
    public partial class InfoPriceManage
    {
        public string Year { get; set; }
        public string FileName { get; set; }

        /// <summary>
        /// Fetches the table unless it is on disk; the price-file service gives no answer here, so a table
        /// not on disk is not found (false).
        /// </summary>
        public bool Download()
        {
            return !string.IsNullOrEmpty(FileName) && File.Exists(Path.Combine(G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.LocalJxtbPath), FileName));
        }

        /// <summary>The tables of the folder given, else of the local table folder (a project database keeps no list here).</summary>
        public static List<InfoPriceManage> GetJxtbList(string path)
        {
            string dir = Directory.Exists(path) ? path : G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.LocalJxtbPath);
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                return new List<InfoPriceManage>();
            return Directory.GetFiles(dir).Where(f => Path.GetFileName(f) != "jxtb.json").OrderBy(f => f).Select(f =>
            {
                Match m = Regex.Match(Path.GetFileName(f), @"20\d{2}");
                return new InfoPriceManage
                {
                    Name = Path.GetFileNameWithoutExtension(f),
                    FileName = Path.GetFileName(f),
                    Year = m.Success ? m.Value : File.GetLastWriteTime(f).Year.ToString()
                };
            }).ToList();
        }

        /// <summary>The tables a jxtb.json lists.</summary>
        public static IEnumerable<InfoPriceManage> GetJxtbResult(string jsonFile)
        {
            return JsonConvert.DeserializeObject<List<InfoPriceManage>>(File.ReadAllText(jsonFile)) ?? new List<InfoPriceManage>();
        }

        /// <summary>Writes the list to the folder's jxtb.json (nothing for no list).</summary>
        public static void SaveJxtbJson(List<InfoPriceManage> list)
        {
            string dir = G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.LocalJxtbPath);
            if (list == null || !Directory.Exists(dir))
                return;
            File.WriteAllText(Path.Combine(dir, "jxtb.json"),
                JsonConvert.SerializeObject(list.Select(p => new { p.Name, p.Year, p.FileName })));
        }
    }
}
