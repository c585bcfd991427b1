using System.Collections.Generic;
using System.IO;
using System.Linq;
using CxXxjDbLibrary;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDCommon
{
    public partial class InfoPrice
    {
        /// <summary>The file the prices come from.</summary>
        public XxjFileItem FileItem { get; set; }

        /// <summary>The ident of the file the price comes from, and its name.</summary>
        public long Ident { get; set; }
        public string Mc
        {
            get { return Name; }
        }

        /// <summary>Whether the file is on disk (the list greys it).</summary>
        public bool IsReadWork { get; set; }

        /// <summary>Whether the file is of the city and county chosen (the project's, else the user's).</summary>
        public bool IsBinedItem { get; set; }

        /// <summary>The file's facts: 省, 市, 县, 名称, 年, 月, 文件, 调价表.</summary>
        public XxjLoadInfo LoadInfo { get; set; }

        /// <summary>The file's price rows, read by GetRecords.</summary>
        public List<XxjPriceItem> Records { get; private set; }

        /// <summary>Reads the file's price rows; none when it cannot be read.</summary>
        public void GetRecords()
        {
            try
            {
                var db = new CxXxjDbManager(Path);
                Records = db.GetInfoPriceList();
                db.Close();
            }
            catch
            {
                Records = new List<XxjPriceItem>();
            }
        }

        /// <summary>
        /// The information price of a file: its name, region and path; the price-adjustment table is the
        /// first of the list of the file's table year.
        /// </summary>
        public static InfoPrice FromTotalItem(XxjFileItem item, GcClTable table, List<InfoPriceManage> jxtbList)
        {
            string city = table == null ? null : table.ObjValue("GC_CITY");
            string county = table == null ? null : table.ObjValue("GC_COUNTY");
            if (string.IsNullOrEmpty(city))
                city = G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.CityArea);
            if (string.IsNullOrEmpty(county))
                county = G.Param.UserConfig.GetConfigKeyValue(GcTzConfigItem.CountyArea);
            InfoPriceManage jxtb = jxtbList == null ? null : jxtbList.FirstOrDefault(p => p.Year == item.ls_tb_year);
            return new InfoPrice
            {
                FileItem = item,
                Ident = item.Ident,
                Name = item.Name,
                Path = item.LocalPath,
                Dq = item.Area,
                County = item.County,
                IsReadWork = item.IsDownLoad(),
                IsBinedItem = (string.IsNullOrEmpty(city) || item.Area == city) && (string.IsNullOrEmpty(county) || item.County == county),
                LoadInfo = new XxjLoadInfo(item.DeProject, item.Area, item.County, item.Name, item.Year, item.ls_tb_quarter,
                    item.LocalPath, jxtb == null ? string.Empty : jxtb.Name)
            };
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>The facts of an information-price file, in a fixed order.</summary>
    public class XxjLoadInfo
    {
        private static readonly string[] Names = { "省", "市", "县", "名称", "年", "月", "文件", "调价表" };

        public XxjLoadInfo(params string[] values)
        {
            Info = Names.Select((n, i) => new XxjLoadInfoItem { Name = n, Value = i < values.Length ? values[i] ?? string.Empty : string.Empty }).ToList();
        }

        public List<XxjLoadInfoItem> Info { get; private set; }
    }

    public class XxjLoadInfoItem
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
