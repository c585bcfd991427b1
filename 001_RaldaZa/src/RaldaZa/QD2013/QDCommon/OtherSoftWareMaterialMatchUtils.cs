/*
 * Saves and loads code remapping records for materials taken from other software. OutputXml writes
 * each changed record, meaning one whose OldBH differs from NewBH, as an Item under a JjCodeMap
 * root. OutputCsv writes the same records as a GB2312 table. GetXmlDict reads such an XML file
 * back into JjMaterialData objects keyed by their new code. Both writers replace any existing file
 * at the path.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Data;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 处理其它软件 材料 匹配 修改编码为 常用编码
    /// </summary>
    public static class OtherSoftWareMaterialMatchUtils
    {
        public static Dictionary<string, JjMaterialData> GetXmlDict(string xmlFileName)
        {
            Dictionary<string, JjMaterialData> dict = new Dictionary<string, JjMaterialData>();
            // A missing file or a missing JjCodeMap root gives an empty dictionary rather than an
            // error.
            if (File.Exists(xmlFileName))
            {
                XDocument document = XDocument.Load(xmlFileName);
                XElement mainElement = document.Element("JjCodeMap");
                if (mainElement != null)
                {
                    // Every Item must carry all ten attributes: a missing one makes Attribute
                    // return null, reading Value then throws, and the whole load ends.
                    var items = from a in mainElement.Elements("Item")
                                select new { OldBH = a.Attribute("OldBH").Value,
                                    NewBH=a.Attribute("NewBH").Value,
                                    NewDw=a.Attribute("NewDW").Value,
                                    NewGG=a.Attribute("NewGG").Value,
                                    NewLb=a.Attribute("NewLB").Value,
                                    OldDw=a.Attribute("OldDW").Value,
                                    OldGg=a.Attribute("OldGG").Value,
                                    OldLb=a.Attribute("OldLB").Value,
                                    OldMc=a.Attribute("OldMC").Value,
                                    NewMc=a.Attribute("NewMC").Value
                                };
                    foreach(var item in items)
                    {
                        JjMaterialData data = new JjMaterialData();
                        data.OldBH = item.OldBH;
                        data.OldMC = item.OldMc;
                        data.OldDW = item.OldDw;
                        data.OldGG = item.OldGg;
                        data.OldLB = item.OldLb;
                        data.NewBH = item.NewBH;
                        data.NewMC = item.NewMc;
                        data.NewDW = item.NewDw;
                        data.NewGG = item.NewGG;
                        data.NewLB = item.NewLb;
                        // When several items share NewBH, only the first in file order is kept and
                        // later ones are dropped.
                        if (!dict.ContainsKey(item.NewBH))
                        {
                            dict.Add(item.NewBH, data);
                        }
                    }
                }
            }
            return dict;
        }
        public static void OutputXml(string filePath, Dictionary<string, DwZyClSbItemPlus> dict)
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            string root = "<JjCodeMap></JjCodeMap>";
            XDocument document = XDocument.Parse(root);
            XElement firstElement = document.Element("JjCodeMap");
            // The dictionary keys are not written, only each value's fields, and records whose
            // code never changed are left out, so with no changes the root stays empty.
            var dictFilter = dict.Where(x => x.Value.OldBH != x.Value.NewBH);

            foreach (var item in dictFilter)
            {
                XElement temp = new XElement("Item");
                // BH and MC are set as they are, and SetAttributeValue leaves out an attribute
                // whose value is null, whereas the other four fields are written as empty strings
                // when null.
                temp.SetAttributeValue("OldBH", item.Value.OldBH);
                temp.SetAttributeValue("NewBH", item.Value.NewBH);
                temp.SetAttributeValue("OldMC", item.Value.OldMC);
                temp.SetAttributeValue("NewMC", item.Value.NewMC);
                temp.SetAttributeValue("OldDW", item.Value.OldDW ?? string.Empty);
                temp.SetAttributeValue("NewDW", item.Value.NewDW ?? string.Empty);
                temp.SetAttributeValue("OldGG", item.Value.OldGG ?? string.Empty);
                temp.SetAttributeValue("NewGG", item.Value.NewGG ?? string.Empty);
                temp.SetAttributeValue("OldLB", item.Value.OldLB ?? string.Empty);
                temp.SetAttributeValue("NewLB", item.Value.NewLB ?? string.Empty);
                firstElement.Add(temp);
            }
            document.Save(filePath);
        }
        public static void OutputCsv(string filePath, Dictionary<string, DwZyClSbItemPlus> dict)
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            // Same filter as OutputXml, so both outputs list the same records.
            var dictFilter = dict.Where(x => x.Value.OldBH != x.Value.NewBH);

            StringBuilder stb = new StringBuilder();
            stb.Append("旧编号,旧名称,旧规格,旧单位,新编号,新名称,新规格,新单位,物资类别");
            stb.Append("\r\n");
            foreach(var item in dictFilter)
            {
                // The last column carries NewLB alone; there is no column for the old LB value.
                stb.Append(string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8}",item.Value.OldBH
                    ,item.Value.OldMC
                    ,item.Value.OldGG
                    ,item.Value.OldDW
                    ,item.Value.NewBH
                    ,item.Value.NewMC
                    ,item.Value.NewGG
                    ,item.Value.NewDW
                    ,item.Value.NewLB));
                stb.Append("\r\n");
            }

            // Passing false overwrites the file, and GB2312 covers the Chinese header; WriteLine
            // adds one more line break after the last row's own.
            using (StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.GetEncoding("GB2312")))
            {
                sw.WriteLine(stb.ToString());

                sw.Close();
            }
        }
    }
}
