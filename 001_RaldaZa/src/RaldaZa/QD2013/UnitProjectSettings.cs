using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.UnitProjectSettings
{
    /// <summary>The program's settings switches (xxjEnable, machineSetEnable): each is its default here.</summary>
    public static class GlobalParameters
    {
        public static bool getNodeAttribute(string name, bool defaultValue)
        {
            return defaultValue;
        }
    }

    /// <summary>A 项目类型 as the settings window shows it.</summary>
    public class RationNode
    {
        public string text;
        public string categoryValue;
    }

    /// <summary>项目类型 by name.</summary>
    public static class ParamManagement
    {
        public static RationNode getRation(string value)
        {
            return new RationNode { text = value, categoryValue = value };
        }
    }

    /// <summary>
    /// 信息价文件 of this machine: the program ships none (the price-information service finds nothing).
    /// </summary>
    public static class XxjFileClass
    {
        public static List<XxjFileItem> AllInfos()
        {
            return new List<XxjFileItem>();
        }
    }

    /// <summary>机械台班文件 of this machine: none shipped.</summary>
    public static class JxtbFileClass
    {
        public static List<JxtbFileItem> AllInfos()
        {
            return new List<JxtbFileItem>();
        }

        /// <summary>The machine files the unit's place can use.</summary>
        public static List<JxtbFileItem> LocationJxtb(GcCatalog dwgc)
        {
            return AllInfos();
        }
    }

    /// <summary>
    /// 空项单价: the items of the unit without a unit price, priced from the chosen information price.
    /// </summary>
    public class FetchKxdjCostAna
    {
        private readonly GcCatalog _dwgc;

        public FetchKxdjCostAna(GcCatalog dwgc)
        {
            _dwgc = dwgc;
        }

        private List<XmItem> EmptyLines()
        {
            return _dwgc == null ? new List<XmItem>()
                : _dwgc.GetElementBy(ElementType.Xm).OfType<XmItem>().Where(x => x.DJ == 0).ToList();
        }

        public int GetKxdjCount()
        {
            return EmptyLines().Count;
        }

        /// <summary>No information price is at hand, so no line gets a price.</summary>
        public void UpdateKxdjCostList()
        {
        }
    }

    /// <summary>批量编辑 state of a project.</summary>
    public static class EngGeneralArg
    {
        public static class Utilities
        {
            /// <summary>The project's tables are not edited in batch here.</summary>
            public static bool IsBatchEdit(Document doc)
            {
                return false;
            }
        }
    }

    /// <summary>The project's cost-node tree kept as XML.</summary>
    public static class ProjectTemplateNode
    {
        /// <summary>
        /// Adds a cost node for the information price file to the tree (a new document when there is
        /// none) and gives it back.
        /// </summary>
        public static XmlNode RefreshProjectXMLToCaCheNodeTree(ref XmlDocument doc, long xxjIndex)
        {
            if (doc == null)
            {
                doc = new XmlDocument();
                doc.AppendChild(doc.CreateElement("Nodes"));
            }
            XmlElement node = doc.CreateElement("Node");
            node.SetAttribute("id", Guid.NewGuid().ToString("N"));
            node.SetAttribute("xxj", xxjIndex.ToString(CultureInfo.InvariantCulture));
            doc.DocumentElement.AppendChild(node);
            return node;
        }

        /// <summary>The item node of a project XML: its root.</summary>
        public static XmlNode SelectItemFromProjectXML(ref XmlDocument doc)
        {
            return doc.DocumentElement;
        }
    }

    public static class TextUtility
    {
        public static bool IsInt64(string text)
        {
            long value;
            return long.TryParse(text, out value);
        }

        public static DateTime GetDateTime(string text)
        {
            DateTime value;
            return DateTime.TryParse(text, out value) ? value : DateTime.MinValue;
        }

        public static XmlDocument StringToXml(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(string.IsNullOrEmpty(xml) ? "<Nodes/>" : xml);
            return doc;
        }
    }

    public static class FileUtils
    {
        /// <summary>True when no machine file of the given number (or year) is at hand.</summary>
        public static bool xxjNoData(JxtbFileItem item, List<JxtbFileItem> available, long index)
        {
            return !available.Any(m => m.JXTBIndex == index || m.Year == index);
        }
    }

    /// <summary>A machine price row of a machine file, with the region it is for.</summary>
    public class MachinePrice
    {
        public int RegionID { get; set; }
    }

    public class MaterialCostUtils
    {
        /// <summary>The machine prices of the file; none, as no machine file is shipped.</summary>
        public List<MachinePrice> GetPricesList(long jxtbIndex, JxtbFileItem item)
        {
            return null;
        }
    }
}
