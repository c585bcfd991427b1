/*
 * Turns the XML element of a 计价2013 project file into a Document. Qd2008Xml2Document reads the
 * header attributes and the optional sections, copies four settlement sections as XML with their
 * fulllsh and lsh attributes removed, fills in factor defaults, and then builds GcInfo from the
 * Gcxq element. The Append helpers turn XML children into model lists: project items (XmItem, read
 * recursively) together with their fee tables, properties and fee-rate items. Two instance fields
 * carry state between steps. IsOldPrj is set before Qd2008Xml2GcInfo runs and is read later when
 * fee items are read. gcInfoConverted receives Qd2008Xml2GcInfo's out flag on every parse.
 */
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Xml;
using System.Collections;
using Newtonsoft.Json;
namespace RaldaZa.QD2013.QDBusiness.文件类型转换
{
    /// <summary>
    /// 导入计价2013文件
    /// </summary>
    internal partial class 导入计价2013文件 : IFjDzTranf
    {
        /// <summary>
        /// Written through the out parameter of Qd2008Xml2GcInfo each time Qd2008Xml2Document runs,
        /// so it holds the result of the latest parse.
        /// </summary>
        private bool gcInfoConverted;

        /// <summary>
        /// The version attribute is required: if it is missing, Attribute returns null and .Value
        /// throws. Every other section is optional and is skipped, or given a default, when absent.
        /// </summary>
        private Document Qd2008Xml2Document(XElement element)
        {
            Document document = new Document();
            document.Version = element.Attribute("version").Value;
            XElement xmlelement = element.Element("Tzgs");
            if (xmlelement != null)
            {
                XElement xdyp = xmlelement.Element("xdyp");
                if (xdyp != null)
                {
                   
                    // SlTzMesages is created only when xdyp has a version attribute. Without one,
                    // the SlTzinfos children are not read at all.
                    if (xdyp.Attribute("version") != null)
                    {
                        document.SlTzMesages = new SlTzMessages();
                        document.SlTzMesages.Version = xdyp.Attribute("version").Value;
                        XElement SlTzinfo = xdyp.Element("SlTzinfos");
                        List<SlTzInfo> sllist = new List<SlTzInfo>();
                        if (SlTzinfo != null)
                        {
                            foreach (var item in SlTzinfo.Elements())
                            {
                                SlTzInfo sl = new SlTzInfo();
                                sl.XxName = item.Attribute("XxName").Value;
                                sl.BacXxDyfzItem = new BacXxDyfzItem();
                                // Child index 0 is skipped, and each later child adds its MatId
                                // with its Tz. With three children, only the second and third give
                                // entries.
                                for (int i = 0; i < item.Elements().Count(); i++)
                                {
                                    if (i != 0)
                                    {
                                        sl.BacXxDyfzItem.Add(item.Elements().ElementAt(i).Attribute("MatId").Value, item.Elements().ElementAt(i).Attribute("Tz").Value);
                                    }

                                }
                                sl.RemarksItem = new RemarksItem();
                                // Walks the same children again, skipping index 0, and adds each
                                // MatId with its Remarks, so RemarksItem gets the same keys as
                                // BacXxDyfzItem.
                                for (int i = 0; i < item.Elements().Count(); i++)
                                {
                                    if (i != 0)
                                    {
                                        sl.RemarksItem.Add(item.Elements().ElementAt(i).Attribute("MatId").Value, item.Elements().ElementAt(i).Attribute("Remarks").Value);
                                    }

                                }
                                sllist.Add(sl);
                            }
                        }
                        document.SlTzMesages.InfoItem = sllist;
                    }
                }
            }
            // Only the trimmed value "1" sets the flag. This method never sets it back to false,
            // so a true from an earlier parse on this instance stays.
            if (element.Attribute("IsOldPrj") != null)
            {
                var isoldprj = element.Attribute("IsOldPrj").Value;
                if (isoldprj.Trim() == "1")
                {
                    IsOldPrj = true;
                }
            }
            XElement jsoncompatibility = element.Element("JSONCompatibility");
            if (jsoncompatibility != null)
            {
                document.Scbj = jsoncompatibility.Value;
            }
            XElement jssjli = element.Element("JSSJLI");
            if (jssjli != null)
            {
                // The JSSJLI element holds JSON text. B is read off the parsed object, and the
                // document is switched into JSS mode.
                document.JSSJLI = JsonConvert.DeserializeObject(jssjli.Value);
                document.B = document.JSSJLI.B;
                document.IsJSSMode = true;
            }
            XElement flversion = element.Element("FLVersion");
            if (flversion != null)
            {
                document.FlVersion = flversion.Value;
            }
            XNode xmlnode = element.Element("Qzdjs");
            if (xmlnode == null)
            {
                document.Qzdjs = null;
            }
            else
            {
                ((XContainer)xmlnode).DescendantNodes().Select<XNode, XElement>((Func<XNode, XElement>)delegate (XNode u)
                {
                    return u as XElement;
                }).Where<XElement>((Func<XElement, bool>)((XElement u) => u != null && u.Name == "item")).ToList<XElement>().ForEach(delegate (XElement u)
                {
                    if (u.FirstAttribute != null && u.FirstAttribute.Name == "fulllsh")
                    {
                        u.FirstAttribute.Remove();
                    }
                    if (u.LastAttribute != null && u.LastAttribute.Name == "lsh")
                    {
                        u.LastAttribute.Remove();
                    }
                });
                // The edited subtree is handed as text to XmlConvert.GetXmlNodeByString, so the
                // stripped attributes do not reach Qzdjs.
                document.Qzdjs = XmlConvert.GetXmlNodeByString(xmlnode.ToString());
            }

            XNode xmlnode1 = element.Element("FKJs");
            if (xmlnode1 == null)
            {
                document.FKJs = null;
            }
            else
            {
                ((XContainer)xmlnode1).DescendantNodes().Select<XNode, XElement>((Func<XNode, XElement>)delegate (XNode u)
                {
                    return u as XElement;
                }).Where<XElement>((Func<XElement, bool>)((XElement u) => u != null && u.Name == "item")).ToList<XElement>().ForEach(delegate (XElement u)
                {
                    if (u.FirstAttribute != null && u.FirstAttribute.Name == "fulllsh")
                    {
                        u.FirstAttribute.Remove();
                    }
                    if (u.LastAttribute != null && u.LastAttribute.Name == "lsh")
                    {
                        u.LastAttribute.Remove();
                    }
                });
                document.FKJs = XmlConvert.GetXmlNodeByString(xmlnode1.ToString());
            }
            // ActualGcItems is always created, even when the section is absent, so later code gets
            // an empty list rather than null.
            document.ActualGcItems = new ActualGcItems();
            XElement actualGcItems = element.Element("ActualGcItems");
            if (actualGcItems != null)
            {
                document.ActualGcItems.InitLsList(actualGcItems.Value);
            }
            XNode xmlnode2 = element.Element("WbJsJc");
            if (xmlnode2 == null)
            {
                document.WbJsJcXml = null;
            }
            else
            {
                
                ((XContainer)xmlnode2).DescendantNodes().Select<XNode, XElement>((Func<XNode, XElement>)delegate (XNode u)
                {
                    return u as XElement;
                }).Where<XElement>((Func<XElement, bool>)((XElement u) => u != null && (u.Name == "WbJsJc" || u.Name == "item"))).ToList<XElement>().ForEach(delegate (XElement u)
                {
                    if (u.FirstAttribute != null && u.FirstAttribute.Name == "fulllsh")
                    {
                        u.FirstAttribute.Remove();
                    }
                    if (u.LastAttribute != null && u.LastAttribute.Name == "lsh")
                    {
                        u.LastAttribute.Remove();
                    }
                });
                document.WbJsJcXml = XmlConvert.GetXmlNodeByString(xmlnode2.ToString());
            }
            XNode xmlnode3 = element.Element("SwJsJc");
            if (xmlnode3 == null)
            {
                document.SwJsJcXml = null;
            }
            else
            {
                
                ((XContainer)xmlnode3).DescendantNodes().Select<XNode, XElement>((Func<XNode, XElement>)delegate (XNode u)
                {
                    return u as XElement;
                }).Where<XElement>((Func<XElement, bool>)((XElement u) => u != null && (u.Name == "SwJsJc" || u.Name == "item"))).ToList<XElement>().ForEach(delegate (XElement u)
                {
                    if (u.FirstAttribute != null && u.FirstAttribute.Name == "fulllsh")
                    {
                        u.FirstAttribute.Remove();
                    }
                    if (u.LastAttribute != null && u.LastAttribute.Name == "lsh")
                    {
                        u.LastAttribute.Remove();
                    }
                });
                 document.SwJsJcXml = XmlConvert.GetXmlNodeByString(xmlnode3.ToString());
            }
            if (element.Element("QyXsys") != null)
            {
                document.QyXsFactors = new XsyFactors(element.Element("QyXsys").Value);
            }
            // Fallback order: the QyXsys text first, then SuggestXsyFactors, then a fixed
            // semicolon-separated key list in which only ZZZD is preset, to 800.
            if (document.QyXsFactors == null)
            {
                document.QyXsFactors = document.SuggestXsyFactors != null ? document.SuggestXsyFactors : new XsyFactors("BLYS;JZLX;JZZYYS;YTTZYS;SDQYS;SGJSYS;SXDTYS;HZWYS;DTWSYS;DZQSYS;SGPTAQSYS;SGPTZZYS;MZGCYS;XGSB;ZZZD;LCYS;ZGL;SHYSDW;SHYSLX;SHYSHJS;PJYSLDYS;JSZGLDYS;SBCFJJLQJYS;ANGZZCQF", new Dictionary<string, double>
                {
                    { "ZZZD", 800.0 }
                });
            }

            // GcInfo is built last. It receives the document with every field above already set,
            // and IsOldPrj is already known by then.
            document.GcInfo = this.Qd2008Xml2GcInfo(element.Element("Gcxq"), document, out this.gcInfoConverted);
            return document;
        }

        private bool IsOldPrj { get; set; }
        /// <summary>
        /// Public entry point. It only delegates to Qd2008Xml2Document.
        /// </summary>
        public Document GenerateDocument(XElement element)
        {
            return Qd2008Xml2Document(element);
        }


        /// <summary>
        /// Each element becomes one HL that reads itself through FromQd2008Xml. Items are appended
        /// in document order, and hlList is not cleared first.
        /// </summary>
        private void Appendhls(IEnumerable<XElement> elements, HLList hlList)
        {
            foreach (XElement element in elements)
            {
                HL hl = new HL();
                hl.FromQd2008Xml(element);
                hlList.Add(hl);
            }
        }

        /// <summary>
        /// Builds one XmItem per element and recurses into its Xms child, so the whole project tree
        /// is read depth first. Each child list is filled before its parent is added to xmList.
        /// </summary>
        private void AppendXms(IEnumerable<XElement> elements, XmList xmList)
        {
            foreach (XElement element in elements)
            {
                XmItem xm = new XmItem();
                // A missing or blank THRFI gives 0. Any other text goes to double.Parse, which
                // throws if the text is not a number.
                if (element.Element("THRFI") != null)
                {
                    if (element.Element("THRFI").Value.Trim() != "")
                    {
                        xm.Thrfi = double.Parse(element.Element("THRFI").Value);
                    }
                    else
                    {
                        xm.Thrfi = 0;
                    }

                }
                else
                {
                    xm.Thrfi = 0;
                }
                // Missing text fields default to "" rather than null, so later code can compare
                // them without a null check.
                if (element.Element("HUNTZQD") != null)
                {
                    xm.Huntzqd = element.Element("HUNTZQD").Value;
                }
                else
                {
                    xm.Huntzqd = "";
                }
                if (element.Element("QZQMC") != null)
                {
                    xm.Qzqmc = element.Element("QZQMC").Value;
                }
                else
                {
                    xm.Qzqmc = "";
                }
                if (element.Element("QZQBH") != null)
                {
                    xm.Qzqbh = element.Element("QZQBH").Value;
                }
                else
                {
                    xm.Qzqbh = "";
                }
                if (element.Element("Qsxsbh") != null)
                {
                    xm.QSXSBH = element.Element("Qsxsbh").Value;
                }
                else
                {
                    xm.QSXSBH = "";
                }
                if (element.Element("Qsxsmc") != null)
                {
                    xm.QSXSMC = element.Element("Qsxsmc").Value;
                }
                else
                {
                    xm.QSXSMC = "";
                }
                xm.TJXXList = new List<TJXXItem>();
                
                XElement tj = element.Element("tjxxs");
                if (tj != null)
                {
                    // Each tjxxs child must have Name and Value attributes, and Value must parse
                    // as a double. Otherwise an exception stops the import.
                    foreach (XElement element1 in tj.Elements())
                    {
                        TJXXItem tjxxItem = new TJXXItem();
                        tjxxItem.Name = element1.Attribute("Name").Value;
                        tjxxItem.Value = double.Parse(element1.Attribute("Value").Value);
                        xm.TJXXList.Add(tjxxItem);
                    }
                }
                xm.XmItems = new XmList();
                XElement xlm = element.Element("Xms");
                if (xlm != null)
                {
                    AppendXms(xlm.Elements(), xm.XmItems);
                }
                xm.FyTable = new FyTable();
                XElement fyItems = element.Element("FyItems");
                if (fyItems != null)
                {
                    // fyItems.Elements() is an IEnumerable<XElement>, so this calls the list
                    // overload of AppendFyTable. That overload keeps duplicate names, unlike the
                    // single-element overload.
                    AppendFyTable(fyItems.Elements(), xm.FyTable);
                }
                // The order matters here. JssList is taken from the bracketed part of JSS before
                // ReplaceJss removes that part. Fixed items skip the extraction, but their JSS is
                // still shortened.
                foreach (FyItem fyitem in xm.FyTable)
                {
                    if(!fyitem.IsFixed)
                    {
                        fyitem.JssList = ExtractJssList(fyitem.JSS);
                    }
                    fyitem.JSS = ReplaceJss(fyitem.JSS);
                }
                // Runs only when the NOCHANGEBL switch is on and the file has the old-project
                // flag. Any fee whose name contains 税费 then gets the formula [JE], which replaces
                // the one set just above.
                if (ShiYongChaXunCeShi.NOCHANGEBL)
                {
                    if (this.IsOldPrj)
                    {
                        foreach (FyItem ffyi in xm.FyTable)
                        {
                            if (ffyi.Name.Contains("税费") && ffyi.Name.Contains("税"))
                            {

                                ffyi.JSS = "[JE]";
                            }
                        }
                    }

                }
                // For files in this version range, fee items with any of the listed names have
                // their formula forced to [JE]. This runs after the old-project rule, so it wins
                // where both apply.
                if (file_version >= "11.0.1.13" && file_version<="11.0.1.17")
                {
                    foreach (FyItem ffyi in xm.FyTable)
                    {
                        if (ffyi.Name.Contains("管理费")||ffyi.Name.Contains("已完工程")||ffyi.Name.Contains("材料一次性费")|| ffyi.Name.Contains("规费") || ffyi.Name.Contains("工程排污费") || ffyi.Name.Contains("工程定额测定费")|| ffyi.Name.Contains("安全文明施工费")
                            || ffyi.Name.Contains("保障性住房租赁费") || ffyi.Name.Contains("防护、保健、保障性租赁费") || ffyi.Name.Contains("安全生产费"))
                        {

                            ffyi.JSS = "[JE]";
                        }
                    }
                }
                // GcProps and Fls are not created here. The items are appended to the lists the
                // XmItem already holds.
                AppendGcProps(element.Elements("Gcps"), xm.GcProps);
                AppendGcFlTable(element.Elements("Fls"), xm.Fls);
                xmList.Add(xm);
            }
        }

        /// <summary>
        /// For each child: a non-empty Combox goes into ComboxItems, otherwise Value comes from
        /// cov, or else from Je. Any earlier item with the same Fymc is removed before the new one
        /// is added, so the last duplicate wins.
        /// </summary>
        private void AppendFyTable(XElement element, FyTable fyTable)
        {
            foreach (XElement element2 in element.Elements())
            {
                FyItem xmy = new FyItem();
                xmy.ComboxItems = new List<string>();
                if (element2.Element("Combox").Value != "")
                {
                    xmy.ComboxItems.Add(element2.Element("Combox").Value);
                }
                else if (element2.Element("cov") != null && element2.Element("cov").Value != "")
                {
                    xmy.Value = double.Parse(element2.Element("cov").Value);
                }
                else
                {
                    xmy.Value = double.Parse(element2.Element("Je").Value);
                }
                xmy.Name = element2.Element("Fymc").Value;
                xmy.JE = double.Parse(element2.Element("Je").Value);
                xmy.JSS = element2.Element("JSS").Value;
                xmy.IsFixed = bool.Parse(element2.Element("IsFixed").Value);
                // A missing Bl gives "0". Combox, Fymc, Je, JSS, IsFixed and projnames must be
                // present, or .Value throws.
                xmy.BL = (element2.Element("Bl") != null ?element2.Element("Bl").Value :"0");
                xmy.ItemPrjNames = element2.Element("projnames").Value;
                fyTable.RemoveAll((FyItem u) => u.Name == xmy.Name);
                fyTable.Add(xmy);
            }
        }
        private List<string> ExtractJssList(string jss)
        {
            //征地拆迁补偿和安置补助费(1.1.1.1+1.1.1.2+1.1.1.3+1.1.1.4+1.1.1.5)
            if (jss.Contains("(") && jss.Contains(")"))
            {
                int si = jss.IndexOf("(");
                int ei = jss.IndexOf(")");
                string zhbl = jss.Substring(si + 1, ei - si - 1);
                return zhbl.Split('+').ToList();
            }
            else
            {
                return new List<string>();
            }
        }
        /// <summary>
        /// //征地拆迁补偿和安置补助费(1.1.1.1+1.1.1.2+1.1.1.3+1.1.1.4+1.1.1.5) 转为 征地拆迁补偿和安置补助费
        /// </summary>
        private string ReplaceJss(string jss)
        {
            //征地拆迁补偿和安置补助费(1.1.1.1+1.1.1.2+1.1.1.3+1.1.1.4+1.1.1.5)
            if (jss.Contains("(") && jss.Contains(")"))
            {
                int si = jss.IndexOf("(");
                int ei = jss.IndexOf(")");
                string zhbl = jss.Substring(si + 1, ei - si - 1);
                // Replace removes every occurrence of the exact "(...)" text found, not only the
                // first one.
                return jss.Replace("(" + zhbl + ")", "");
            }
            else 
            {
                return jss;
            }
        }

        /// <summary>
        /// Unlike the other overload, this one never sets Value, keeps duplicate names, and adds
        /// Combox text only when it is non-blank after Trim. Here only JSS is optional, and a
        /// missing JSS gives "".
        /// </summary>
        private void AppendFyTable(IEnumerable<XElement> elements, FyTable fyTable)
        {
            foreach (XElement element in elements)
            {
             
                FyItem item = new FyItem();
                item.ComboxItems = new List<string>();
                if (element.Element("Combox").Value.Trim() != "")
                {
                    item.ComboxItems.Add(element.Element("Combox").Value);
                }
              
                item.Name = element.Element("Fymc").Value;
                item.JE = double.Parse(element.Element("Je").Value);
                item.JSS = element.Element("JSS")==null ?"":element.Element("JSS").Value;
                item.IsFixed = bool.Parse(element.Element("IsFixed").Value);
                item.BL = element.Element("Bl").Value;
                item.ItemPrjNames = element.Element("projnames").Value;

                fyTable.Add(item);
            }
        }

        private void AppendGcProps(IEnumerable<XElement> elements, GcPropList propList)
        {
            foreach (XElement element in elements)
            {
                GcProp item = new GcProp();
                item.ProjName = element.Element("Gcmc").Value;
                item.Unit = element.Element("DW").Value;
                // A blank SL, including whitespace only, becomes 0. Other text must parse, or
                // double.Parse throws.
                item.SL = double.Parse(element.Element("SL").Value.Trim() == "" ? "0" : element.Element("SL").Value);
                //实用查询测试
                if (ShiYongChaXunCeShi.ENABLE_SYCXCS)
                {
                    // In test mode, SCDJ text that does not parse leaves Price at its existing
                    // value instead of failing.
                    double v = 0;
                    if (double.TryParse(element.Element("SCDJ").Value, out v))
                    { item.Price = v; }


                }
                else
                {
                    // Outside test mode, a blank SCDJ gives 0 and any other text must parse, or
                    // the import throws.
                    item.Price = double.Parse(element.Element("SCDJ").Value.Trim() == "" ? "0" : element.Element("SCDJ").Value);
                }
                if (element.Element("JSCalFormat") != null)
                {
                    item.JSCalFormat = element.Element("JSCalFormat").Value;
                }
                if (element.Element("IsUseDefaultAljzsf") != null)
                {
                    item.IsUseDefaultAljzsf = bool.Parse(element.Element("IsUseDefaultAljzsf").Value);
                }
                // Aljzsf text that does not parse leaves the property unchanged.
                if (element.Element("Aljzsf") != null)
                {
                    double v = 0;
                    if (double.TryParse(element.Element("Aljzsf").Value, out v))
                    {
                        item.Aljzsf = v;
                    }                  
                }               
                propList.Add(item);
            }
        }

        /// <summary>
        /// The Qflb attribute is matched against QfLb member names, and the matching QfLb_*_Item
        /// subclass reads the rest of the element through FromXml. Elements without Qflb, or with
        /// an unknown value, are skipped without error.
        /// </summary>
        private void AppendGcFlTable(IEnumerable<XElement> elements, FlTable flTable)
        {

            foreach (XElement element in elements)
            {
                XAttribute xa = element.Attribute("Qflb");
                if (xa == null)
                {
                    continue;
                }
                if (xa.Value == QfLb.管理费.ToString())
                {
                    QfLb_GLF_Item glff = new QfLb_GLF_Item();
                    glff.FromXml(element);
                    flTable.Add(glff);
                    continue;
                }
                if (xa.Value == QfLb.措施费.ToString())
                {

                    QfLb_CSF_Item v = new QfLb_CSF_Item();
                    v.FromXml(element);
                    flTable.Add(v);
                    continue;
                }
                if (xa.Value == QfLb.规费.ToString())
                {
                    QfLb_GF_Item v = new QfLb_GF_Item();
                    v.FromXml(element);
                    flTable.Add(v);
                    continue;
                }
                if (xa.Value == QfLb.劳动保险费.ToString())
                {
                    QfLb_LDBXF_Item v = new QfLb_LDBXF_Item();
                    v.FromXml(element);
                    flTable.Add(v);
                    continue;
                }
                if (xa.Value == QfLb.企业管理费.ToString())
                {
                    QfLb_QYGLF_Item v = new QfLb_QYGLF_Item();
                    v.FromXml(element);
                    flTable.Add(v);
                    continue;
                }
                if (xa.Value == QfLb.临时设施费.ToString())
                {
                    QfLb_LSSSF_Item v = new QfLb_LSSSF_Item();
                    v.FromXml(element);
                    flTable.Add(v);
                    continue;
                }
                if (xa.Value == QfLb.税金.ToString())
                {
                    QfLb_SS_Item v = new QfLb_SS_Item();
                    v.FromXml(element);
                    flTable.Add(v);
                    continue;
                }
            }
        }

       

        private void ChangeBlOrJss(FyTableType type, ref string bl, ref string jss)
        {
            if (FyTableType.楼层措施费 == type)
            {
                if ("10402002".Equals(bl))
                {
                    bl = "1.1.4.2";
                }
                else if ("1.1.2.2".Equals(jss))
                {
                    bl = "1.1.2.3";
                }
                else if ("1.1.3.2".Equals(jss))
                {
                    bl = "1.1.3.3";
                }
                else
                {
                    if ("10402003".Equals(bl))
                    {
                        bl = "1.1.4.3";
                    }
                }
            }
        }

        /// <summary>
        /// Splits the JE text on '*'. The parts set, in turn, the 工程量, 单价 and Jj accuracies, and
        /// parts past the third are ignored. For example, "2位*自动*取整" gives 2, 5 and 6. Split always
        /// yields at least one part, and settings with no part keep the AccuracySetting defaults.
        /// </summary>
        private AccuracySetting GetAccuracy(XElement element)
        {
            AccuracySetting accuracy = new AccuracySetting();

            List<string> list = element.Element("JE").Value.Split('*').ToList<string>();
            if (list.Count > 0)
            {
                accuracy.gcl.Accuracy = computationAccuracy(list[0].Trim());

                if (list.Count > 1)
                {

                    accuracy.dj.Accuracy = computationAccuracy(list[1].Trim());



                    if (list.Count > 2)
                    {
                        accuracy.Jj.Accuracy = computationAccuracy(list[2].Trim());
                    }
                    return accuracy;
                }
            }
            return accuracy;
            // 自动 maps to 5 and 取整 maps to 6. Text without 位 gives 0. Otherwise the result is
            // the number written before 位, so "2位" gives 2.
            int computationAccuracy(string str)
            {
                int count;
                if ("自动" == str)
                {

                    count = 5;
                }
                else if ("取整" == str)
                {

                    count = 6;
                }
                else if (!str.Contains("位"))
                {

                    count = 0;
                }
                else
                {

                    // Text before 位 that does not parse, such as "两位", leaves count at 0, the
                    // value TryParse gives on failure.
                    int.TryParse(str.Substring(0, str.IndexOf('位')).Trim(), out count);
                }
                return count;
            }
        }

        private void UpdateAccuracy(XElement gcop, string key, List<string> list)
        {
            XmList xms = new XmList();
            Document gcDoc = this.Qd2008Xml2Document(gcop);
            foreach(XmItem xm in gcDoc.GcInfo.Xms)
            {
                foreach(FyItem fyitem in xm.FyTable)
                {
                    if(!xms.Exists(u=>u.Name==xm.Name))
                    {
                        XmItem newxm = new XmItem();
                        newxm.Name = xm.Name;
                        xms.Add(newxm);
                    }
                    XmItem storedXm = xms.First(u => u.Name == xm.Name);
                    if(storedXm.FyTable.Exists(u=>u.Name==fyitem.Name))
                    {
                        storedXm.FyTable.First(u => u.Name == fyitem.Name).Je += fyitem.JE;
                    }
                    else
                    {
                        FyItem newfyitem = new FyItem();
                        newfyitem.Name = fyitem.Name;
                        newfyitem.JE += fyitem.JE;
                        storedXm.FyTable.Add(newfyitem);
                    }
                }
            }
        }
        /// <summary>
        /// Handles only items named 房修增值税 or 征地拆迁补偿和安置补助费税. In both cases the FyTable must contain
        /// an item of that name, or First throws. Without a Qflb attribute, a new tax fee-rate item
        /// is added. With one, the first existing fee-rate item of that name only has its Qfje
        /// refreshed.
        /// </summary>
        private void CheckAndSetQzzhdjOrDlqf(XmItem xm, XElement element)
        {
            XAttribute flbAttr = element.Attribute("Qflb");
            if (xm.Name == "房修增值税")
            {
                if (flbAttr == null)
                {
                    QfLb_SS_Item ssQfFile = new QfLb_SS_Item();
                    ssQfFile.Qfmc = xm.Name;
                    ssQfFile.Qfje = xm.FyTable.First(x => x.Name == xm.Name).Value.ToString();
                    ssQfFile.Bl = 1.0;
                    QfLb_SS_Item ssQf = ssQfFile as QfLb_SS_Item;
                    if (ssQf != null)
                    {
                        ssQf.Sl = 1.0;
                        ssQf.Ssyj = "0";
                        ssQf.Hsje = ssQfFile.Qfje;
                        ssQf.Ssje = "";
                        ssQf.Ysje = ssQf.Qfje;
                    }

                    xm.Fls.Add(ssQfFile);
                }
                else
                {
                    foreach (FlItem fl in xm.Fls)
                    {
                        if (fl.Qfmc == xm.Name)
                        {
                            fl.Qfje = xm.FyTable.First(x => x.Name == xm.Name).Value.ToString();
                            break;
                        }
                    }
                }
            }
            else if(xm.Name== "征地拆迁补偿和安置补助费税")
            {
                if (flbAttr == null)
                {
                    QfLb_SS_Item ssQfFile = new QfLb_SS_Item();
                    ssQfFile.Qfmc = xm.Name;
                    ssQfFile.Qfje = xm.FyTable.First(x => x.Name == xm.Name).Value.ToString();
                    ssQfFile.Bl = xm.ZhdjLiProp.BL;
                    QfLb_SS_Item ssQf = ssQfFile as QfLb_SS_Item;
                    if (ssQf != null)
                    {
                        // Sl is the Bl of the named VAT fee, and Ssyj is Je(已完工程以外的各项之和) +
                        // Je(建筑安装村民自建住房工程) × Bl. The product binds first, so only the second term
                        // is scaled. For example, 1000 + 200 × 0.5 gives 1100.
                        ssQf.Sl = double.Parse(xm.FyTable.First(x => x.Name == "住宅及相关配套、商业及其他建筑工程增值税").Bl);
                        ssQf.Ssyj = (xm.FyTable.First(y => y.Name == "已完工程以外的各项之和").Je + xm.FyTable.First(y => y.Name == "建筑安装村民自建住房工程").Je * ssQf.Bl).ToString();
                        // Hsje is Ssyj × (1 + Sl) rounded to 2 decimals, and Ssje is the
                        // difference. For example, 1100 with Sl 0.09 gives Hsje 1199 and Ssje 99.
                        ssQf.Hsje = (Math.Round(Convert.ToDecimal(double.Parse(ssQf.Ssyj) * (1 + ssQf.Sl)), 2)).ToString();
                        ssQf.Ssje = (double.Parse(ssQf.Hsje) - double.Parse(ssQf.Ssyj)).ToString();
                        // Ysje uses the regulatory-fee Je × Bl when that product is non-zero. A
                        // product of 0 falls back to Qfje.
                        ssQf.Ysje = xm.FyTable.First(y => y.Name == "防治、保健、环境等政府监督管理性收费").Je*ssQf.Bl==0?ssQfFile.Qfje: (xm.FyTable.First(y => y.Name == "防治、保健、环境等政府监督管理性收费").Je * ssQf.Bl).ToString();
                    }
                    xm.Fls.Add(ssQfFile);
                }
                else
                {
                    foreach (FlItem fl in xm.Fls)
                    {
                        if (fl.Qfmc == xm.Name)
                        {
                            fl.Qfje = xm.FyTable.First(x => x.Name == xm.Name).Value.ToString();
                            break;
                        }
                    }
                }
            }
        }

        private void SingleFlCheck(string key, XmItem xm, XElement element, Fxgc fxgc)
        {
                if (key == aaGcLb.房修工程.ToString() && element.Attribute("Qzmc") != null && element.Attribute("Qzmc").Value == "房修增值税")
                {
                    return;
                }
                if (key == aaGcLb.邻里偿占地工程.ToString() && element.Attribute("Qzmc") != null && element.Attribute("Qzmc").Value == "征地拆迁补偿和安置补助费税")
                {
                    return;
                }

            return;
        }
    }
}
