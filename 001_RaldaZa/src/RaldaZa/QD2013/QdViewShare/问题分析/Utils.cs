using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using RaldaZa.Framework.AppManager;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    /// <summary>
    /// What the problem-analysis forms read about the bill standards (清单执行标准): the program's
    /// settings, the standards a kind of file may use and the standard file beside the program.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// 清单执行标准文件: the list of bill standards beside the program.
        /// </summary>
        public static readonly string qdStandard2Path = Application.StartupPath + "/StandardParFiles/StandardParFile32.xls";

        /// <summary>
        /// A setting of the program's System.ini (System section); empty when it is not set.
        /// </summary>
        public static string GetConfigName(string name)
        {
            return SystemIni.GetIni().KeyValue(name) ?? string.Empty;
        }

        /// <summary>
        /// The bill standards a project of this file type may use, as the standard file lists them.
        /// </summary>
        public static List<string> GetQdStandard(string fileType, string language)
        {
            return new QdStandard2(qdStandard2Path).GetNames(fileType);
        }

        /// <summary>
        /// The catalogue of the information-price and machine-shift files in the local store
        /// (DataPath.RootTemp/XxjCatalog.xml): its regions with their counties (City), its
        /// information-price files (Xxj) and machine-shift files (Jxtb); null when there is none.
        /// </summary>
        private static XElement XxjCatalog()
        {
            string file = Path.Combine(DataPath.RootTemp, "XxjCatalog.xml");
            return File.Exists(file) ? XDocument.Load(file).Root : null;
        }

        /// <summary>
        /// The regions of the information-price catalogue, each with its counties.
        /// </summary>
        public static List<XxjCityItem> XxjAreaCity
        {
            get
            {
                XElement catalog = XxjCatalog();
                if (catalog == null)
                    return new List<XxjCityItem>();
                return catalog.Elements("City").Select(city => new XxjCityItem
                {
                    City = (string)city.Attribute("Name"),
                    Countys = city.Elements("County").Select(county => (string)county.Attribute("Name")).ToList()
                }).ToList();
            }
        }

        /// <summary>
        /// The information-price files of the catalogue for a kind of file.
        /// </summary>
        public static List<XxjFileItem> GetAllXxj(string fileType)
        {
            XElement catalog = XxjCatalog();
            if (catalog == null)
                return new List<XxjFileItem>();
            return catalog.Elements("Xxj").Where(x => (string)x.Attribute("FileType") == fileType).Select(x => new XxjFileItem
            {
                FileName = (string)x.Attribute("FileName"),
                Area = (string)x.Attribute("Area"),
                County = (string)x.Attribute("County"),
                Year = (string)x.Attribute("Year"),
                Jd = (string)x.Attribute("Jd"),
                ProjectType = (string)x.Attribute("ProjectType"),
                DeProject = (string)x.Attribute("DeProject"),
                CreateTime = (string)x.Attribute("CreateTime") ?? string.Empty
            }).ToList();
        }

        /// <summary>
        /// The machine-shift files of the catalogue for a kind of file.
        /// </summary>
        public static List<JxtbFileItem> GetAllJxtb(string fileType)
        {
            XElement catalog = XxjCatalog();
            if (catalog == null)
                return new List<JxtbFileItem>();
            return catalog.Elements("Jxtb").Where(x => (string)x.Attribute("FileType") == fileType).Select(x => new JxtbFileItem
            {
                FileName = (string)x.Attribute("FileName"),
                Year = DataConvert.ToInt32((string)x.Attribute("Year")),
                JyqdTime = x.Attribute("JyqdTime") == null ? DateTime.MinValue : DateTime.Parse((string)x.Attribute("JyqdTime")),
                ProjectType = (string)x.Attribute("ProjectType"),
                DeProject = (string)x.Attribute("DeProject")
            }).ToList();
        }

        /// <summary>
        /// Where the zip of the chosen files of a region and county is downloaded: the download
        /// address of System.ini (XxjDownLoadUrl) with the choice as its query; empty when no
        /// address is set.
        /// </summary>
        public static string XxjDownLoadUrl(string area, string county, string machineSet, string infoPrice, bool all)
        {
            string url = GetConfigName("XxjDownLoadUrl");
            if (string.IsNullOrWhiteSpace(url))
                return string.Empty;
            return url + (url.Contains("?") ? "&" : "?") + "area=" + Uri.EscapeDataString(area ?? "") + "&county=" + Uri.EscapeDataString(county ?? "")
                + "&machineSet=" + Uri.EscapeDataString(machineSet ?? "") + "&infoPrice=" + Uri.EscapeDataString(infoPrice ?? "") + "&all=" + (all ? "1" : "0");
        }
        /// <summary>
        /// The templates the program offers (its shared template library) for a kind of file and year; the library
        /// keeps no kind or year with its templates, so all of them are given.
        /// </summary>
        public static List<RaldaZa.QD2013.TemplateCenter.TemplateInfoItem> GetAllTemplates(string fileType, string year)
        {
            return new List<RaldaZa.QD2013.TemplateCenter.TemplateInfoItem>(RaldaZa.QD2013.TemplateCenter.TemplateDataUtils.AllTemplate);
        }
    }
}
