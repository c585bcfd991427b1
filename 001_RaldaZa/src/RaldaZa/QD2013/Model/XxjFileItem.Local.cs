using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// An information-price file of the local folder (G.Param XxjFilePath): province\city\county\file; its
    /// period is read from its name (yyyy年MM月, yyyy-MM, yyyyMM ...).
    /// </summary>
    public partial class XxjFileItem
    {
        /// <summary>The file on disk.</summary>
        [XmlIgnore] public string LocalPath { get; set; }
        [XmlIgnore] public string cou_name { get; set; }
        /// <summary>The year of the price-adjustment table the file goes with (the year before for January to March).</summary>
        [XmlIgnore] public string ls_tb_year { get; set; }
        /// <summary>The month of the period (blank when the name gives none).</summary>
        [XmlIgnore] public string ls_tb_quarter { get; set; }
        /// <summary>First and last day of the period, yyyyMMdd; ls_end_date blank (no end).</summary>
        [XmlIgnore] public string ls_fulldate_en { get; set; }
        [XmlIgnore] public string ls_tb_fulldate_en { get; set; }
        [XmlIgnore] public string ls_end_date { get; set; }

        private static readonly Regex Period = new Regex(@"(20\d{2})\s*(?:年|-|\.|_)?\s*(\d{1,2})?");

        /// <summary>Whether the file is on disk.</summary>
        public bool IsDownLoad()
        {
            return !string.IsNullOrEmpty(LocalPath) && File.Exists(LocalPath);
        }

        /// <summary>
        /// Fetches the file unless it is on disk; the price-file service gives no answer here, so a file
        /// not on disk is not found (false).
        /// </summary>
        public bool Download()
        {
            return IsDownLoad();
        }

        public Task<bool> DownloadAsync(CancellationToken token)
        {
            return Task.Factory.StartNew(() => Download(), token);
        }

        /// <summary>An item for a file of the folder: name, region, county and period.</summary>
        public static XxjFileItem FromFile(string file, string province, string city, string county)
        {
            var item = new XxjFileItem
            {
                Name = Path.GetFileNameWithoutExtension(file),
                FileName = Path.GetFileName(file),
                LocalPath = file,
                Area = city,
                County = county,
                cou_name = county,
                DeProject = province,
                ls_end_date = string.Empty
            };
            Match m = Period.Match(item.Name);
            DateTime first = m.Success ? new DateTime(int.Parse(m.Groups[1].Value), 1, 1) : File.GetLastWriteTime(file).Date;
            int month;
            if (m.Success && int.TryParse(m.Groups[2].Value, out month) && month >= 1 && month <= 12)
                first = first.AddMonths(month - 1);
            else if (m.Success)
                month = 0;
            else
                month = first.Month;
            if (month == 0)
            {
                item.ls_tb_quarter = string.Empty;
                item.ls_tb_fulldate_en = first.AddYears(1).AddDays(-1).ToString("yyyyMMdd");
            }
            else
            {
                first = new DateTime(first.Year, month, 1);
                item.ls_tb_quarter = month.ToString();
                item.ls_tb_fulldate_en = first.AddMonths(1).AddDays(-1).ToString("yyyyMMdd");
            }
            item.Year = first.Year.ToString();
            item.ls_tb_year = (month >= 1 && month <= 3 ? first.Year - 1 : first.Year).ToString();
            item.ls_fulldate_en = first.ToString("yyyyMMdd");
            item.Jd = item.ls_tb_quarter;
            item.PubDate = item.ls_fulldate_en;
            return item;
        }

        /// <summary>The files of the folder, of every province; of one city when city is given.</summary>
        public static List<XxjFileItem> GetLocalFiles(string dir, string city = null)
        {
            var list = new List<XxjFileItem>();
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                return list;
            foreach (string provinceDir in Directory.GetDirectories(dir))
                foreach (string cityDir in Directory.GetDirectories(provinceDir))
                {
                    string cityName = Path.GetFileName(cityDir);
                    if (!string.IsNullOrEmpty(city) && cityName != city)
                        continue;
                    foreach (string countyDir in Directory.GetDirectories(cityDir))
                        foreach (string file in Directory.GetFiles(countyDir).Where(f => Path.GetFileName(f) != "huancun.dll").OrderBy(f => f))
                            list.Add(FromFile(file, Path.GetFileName(provinceDir), cityName, Path.GetFileName(countyDir)));
                }
            return list;
        }

        /// <summary>The information prices of a city's files, each with its price-adjustment table.</summary>
        public static IEnumerable<InfoPrice> GetXxjLoadList(string dir, string city, List<InfoPriceManage> jxtbList)
        {
            return GetLocalFiles(dir, city).Select(p => InfoPrice.FromTotalItem(p, null, jxtbList));
        }

        /// <summary>The file of that name in the folder of the catalogue file given; null when none.</summary>
        public static XxjFileItem GetbyName(string name, string catalogFile)
        {
            return GetLocalFiles(Path.GetDirectoryName(catalogFile)).FirstOrDefault(p => p.Name == name);
        }

        /// <summary>The county folders of a city.</summary>
        public static IEnumerable<string> GetCountyNamesByCityName(string dir, string province, string city)
        {
            string cityDir = Path.Combine(dir ?? string.Empty, province ?? string.Empty, city ?? string.Empty);
            return Directory.Exists(cityDir) ? Directory.GetDirectories(cityDir).Select(Path.GetFileName).OrderBy(p => p) : Enumerable.Empty<string>();
        }

        /// <summary>The folder of a city under the information-price folder: province\city.</summary>
        public static string GetCityDir(string city)
        {
            return Path.Combine(G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.ProvinceName), city ?? string.Empty);
        }

        /// <summary>All files of the folder.</summary>
        public static ElementList<XxjFileItem> GetAll()
        {
            var list = new ElementList<XxjFileItem>();
            GetLocalFiles(G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.XxjFilePath)).ForEach(p => list.Add(p));
            return list;
        }

        /// <summary>The files a county's list (huancun.dll: a file path a line) names that are on disk.</summary>
        public static ElementList<XxjFileItem> GetFromCache(string cacheFile)
        {
            var list = new ElementList<XxjFileItem>();
            if (!File.Exists(cacheFile))
                return list;
            string countyDir = Path.GetDirectoryName(cacheFile);
            string cityDir = Path.GetDirectoryName(countyDir);
            foreach (string file in File.ReadAllLines(cacheFile).Where(File.Exists))
                list.Add(FromFile(file, Path.GetFileName(Path.GetDirectoryName(cityDir)), Path.GetFileName(cityDir), Path.GetFileName(countyDir)));
            return list;
        }

        /// <summary>Writes the county's list of files (huancun.dll) in the county folder under cityDir.</summary>
        public static void SaveAlreadLoadedXxjInfo(string city, string county, string cityDir)
        {
            string countyDir = Path.Combine(G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.XxjFilePath), cityDir ?? string.Empty, county ?? string.Empty);
            if (string.IsNullOrEmpty(county) || !Directory.Exists(countyDir))
                return;
            File.WriteAllLines(Path.Combine(countyDir, "huancun.dll"),
                Directory.GetFiles(countyDir).Where(f => Path.GetFileName(f) != "huancun.dll").OrderBy(f => f).ToArray());
        }

        /// <summary>The same list in the older layout (the city's short name as its folder), where that folder is.</summary>
        public static void SaveAlreadLoadedXxjInfoOld(string city, string county)
        {
            SaveAlreadLoadedXxjInfo(city, county, GetCityDir(city));
        }
    }
}
