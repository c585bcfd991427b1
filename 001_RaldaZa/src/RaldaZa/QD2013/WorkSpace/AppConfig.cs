using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace
{
    /// <summary>
    /// The fee standards (费用标准) the fee-standard control offers, kept beside the program in
    /// SystemData/SystemConfig/FyBz.xml: one File element (Mc) per fee file holding its Bz items,
    /// and the Xs coefficients; read again at each use, none without the file.
    /// </summary>
    public static class AppConfig
    {
        public static string FyBzFile
        {
            get { return Path.Combine(Application.StartupPath, "SystemData", "SystemConfig", "FyBz.xml"); }
        }

        private static XElement Root
        {
            get { return File.Exists(FyBzFile) ? XDocument.Load(FyBzFile).Root : new XElement("FyBz"); }
        }

        /// <summary>
        /// Every standard item of every fee file, each knowing its file (BZFile).
        /// </summary>
        public static List<BzItem> AllBzs
        {
            get
            {
                return Root.Elements("File").SelectMany(file => file.Elements("Bz").Select(e => new BzItem(e) { BZFile = (string)file.Attribute("Mc") })).ToList();
            }
        }

        /// <summary>
        /// The coefficients (科目系数) the fee expressions use.
        /// </summary>
        public static List<XsItem> XsItems
        {
            get { return Root.Elements("Xs").Select(e => new XsItem(e)).ToList(); }
        }

        private static readonly AppConfigContent _instance = new AppConfigContent();

        /// <summary>
        /// The windows' own settings (what they show and how), kept while the program runs.
        /// </summary>
        public static AppConfigContent Instance
        {
            get { return _instance; }
        }
    }
}
