/*
 * Builds a model Document from an XML description. GenerateDocument loads hl rows from HlList/hl
 * and xm rows from XmList/xm first. The docking/fxgc pass then looks those rows up by Id to fill
 * the matching HlTotal.IKBills with field links, fee indexes and per-item dictionaries. After that
 * it reads TotalList/total_zt into HlTotal, sets template XML paths under the application folder
 * according to QdCalcHelper.RequestViewName and PricingType, and reads the ProgrammeResult
 * settings. Optional attributes fall back to fixed defaults, while required ones such as id and
 * name throw when absent.
 */
using RaldaZa.Framework.Common.Concrete;
using RaldaZa.Framework.Document.Concrete;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Document;
using System.Collections;
using RaldaZa.QD2013;

namespace RaldaZa.Framework.Common
{
    public class FjDz2008Tranf : IFjDzTranf
    {
        /// <summary>
        /// id, name, BillType and prpshow are read with no null check, so an hl element lacking any
        /// of them throws NullReferenceException; BillType must be an enum name or number for
        /// Enum.Parse.
        /// </summary>
        private void Appendhls(IEnumerable<XElement> elements, RaldaZa.QD2013.Model.HLList hlList)
        {
            foreach (var element in elements)
            {
                var hl = new RaldaZa.QD2013.Model.HL();
                //常规属性
                hl.Id = element.Attribute("id").Value.ToInt();
                hl.Name = element.Attribute("name").Value;
                // A missing caption becomes 未知; most other text attributes default to an empty
                // string.
                hl.Caption = element.Attribute("caption") == null ? "未知" : element.Attribute("caption").Value;
                hl.Cid = element.Attribute("cid") == null ? "" : element.Attribute("cid").Value;
                hl.Color = element.Attribute("color") == null ? "" : element.Attribute("color").Value;
                hl.BillType = (BillTypeEnum)Enum.Parse(typeof(BillTypeEnum), element.Attribute("BillType").Value);
                hl.ShbillType = hl.BillType;
                hl.DataType = element.Attribute("fldtyp") == null ? DataTypeEnum.单位生成 : (DataTypeEnum)Enum.Parse(typeof(DataTypeEnum), element.Attribute("fldtyp").Value);
                hl.Memo = element.Attribute("MEMO") == null ? "" : element.Attribute("MEMO").Value;
                hl.Expression = element.Attribute("gs") == null ? "" : element.Attribute("gs").Value;
                // Absent showlist, visibleforedit, CALCMODE and hztype mean true; when present,
                // only "1" means true.
                hl.ShowList = element.Attribute("showlist") == null || element.Attribute("showlist").Value == "1";
                hl.Visible = element.Attribute("visibleforedit") == null || element.Attribute("visibleforedit").Value == "1";
                hl.YhId = element.Attribute("yhid") == null ? "" : element.Attribute("yhid").Value;
                hl.Template = element.Attribute("template") == null ? "" : element.Attribute("template").Value;
                hl.RefHls = element.Attribute("reffes") == null ? "" : element.Attribute("reffes").Value;
                hl.CalcMode = element.Attribute("CALCMODE") == null || element.Attribute("CALCMODE").Value == "1";
                hl.HzType = element.Attribute("hztype") == null || element.Attribute("hztype").Value == "1";
                hl.PrpShow = element.Attribute("prpshow").Value;
                hl.Propertyinito = element.Attribute("property1") == null ? "" : element.Attribute("property1").Value;
                hl.Local = element.Attribute("local") == null ? "" : element.Attribute("local").Value;
                hl.HidValue = (element.Attribute("value") == null ? "" : element.Attribute("value").Value);
                hl.Xms = element.Attribute("xm") == null ? "" : element.Attribute("xm").Value;
                hl.ProjectType = element.Attribute("hltype") == null ? "" : element.Attribute("hltype").Value;
                hl.ResFile = element.Attribute("resfile") == null ? "" : element.Attribute("resfile").Value;
                //处理条件:zglxshb,zglx 
                hl.ShowCondition = element.Attribute("zglxshb") == null ? 0 : int.Parse(element.Attribute("zglxshb").Value);
                //zglx 现在当作计算模式处理
                hl.CalcModeCondtion = element.Attribute("zglxb") == null ? 0 : int.Parse(element.Attribute("zglxb").Value);
                //计算回调
                hl.IsCalBeforeGetModel = element.Attribute("IsCalBeforeGetModel") == null ? false : element.Attribute("IsCalBeforeGetModel").Value == "1";
                // This replaces whatever hltype supplied, so every hl ends with ProjectType "hl".
                hl.ProjectType = "hl";
                hl.IsFeeCalculateToFinallAmount = true;
                // Defaults to 2 decimal places; int.Parse throws on a non-integer value.
                hl.TotalRounding = element.Attribute("TotalRounding") == null ? 2 : int.Parse(element.Attribute("TotalRounding").Value);
                hl.RequestViewName = element.Attribute("RequestViewName") == null ? "" : element.Attribute("RequestViewName").Value;
                // CMP="1" also registers the name in CmpHl.HlName before the hl itself is added.
                if (element.Attribute("CMP") != null && element.Attribute("CMP").Value == "1")
                {
                    hlList.CmpHl.HlName.Add(hl.Name);
                }
                hlList.Add(hl);
            }
        }


        /// <summary>
        /// Reads xm elements in document order; id and name are required.
        /// </summary>
        private void AppendXms(IEnumerable<XElement> elements, RaldaZa.QD2013.Model.XmList xmList)
        {
            foreach (var element in elements)
            {
                var xm = new RaldaZa.QD2013.Model.Xm();
                //常规属性
                xm.Id = element.Attribute("id").Value.ToInt();
                xm.Name = element.Attribute("name").Value;
                xm.Description = element.Attribute("description") == null ? "" : element.Attribute("description").Value;
                xm.Dj = element.Attribute("dj") == null ? "" : element.Attribute("dj").Value;
                xm.CalcResult = element.Attribute("calcresult") == null ? false : element.Attribute("calcresult").Value == "1";
                xm.ReadOnly = element.Attribute("readonly") == null ? false : element.Attribute("readonly").Value == "1";
                // A missing jg means true, while missing calcresult and readonly mean false.
                xm.IsJg = element.Attribute("jg") == null ? true : element.Attribute("jg").Value == "1";
                xm.Dy = element.Attribute("dy") == null ? string.Empty : element.Attribute("dy").Value;
                xm.Gs = element.Attribute("gs") == null ? "" : element.Attribute("gs").Value;
                xm.CalcMode = element.Attribute("calcmode") == null ? "" : element.Attribute("calcmode").Value;
                xm.Shbz = element.Attribute("shbz") == null ? 0 : element.Attribute("shbz").Value.ToInt();
                xmList.Add(xm);
            }
        }

        public RaldaZa.QD2013.Model.Document GenerateDocument(XElement element)
        {
            // StartupPath has no trailing separator, so the fixed paths below start with
            // "\\xml\\". Values appended directly, such as dllname and px, need their own leading
            // separator.
            var CodeBase = Application.StartupPath;
            var doc = new RaldaZa.QD2013.Model.Document();
            // The docking/fxgc elements are selected here but walked only after both lists are
            // loaded.
            var fxgcList = element.XPathSelectElements("docking/fxgc");
            var elements = element.XPathSelectElements("HlList/hl");
            Appendhls(elements, doc.HlList);
            elements = element.XPathSelectElements("XmList/xm");

            AppendXms(elements, doc.XmList);
            //处理分项工程
            foreach (var fxgcElement in fxgcList)
            {
                // Only fxgc elements whose non-empty name matches an IKBill by Name are filled;
                // the others are skipped.
                fxgcElement.Attr<int>("id").HasValue(f =>
                {
                    var fxname = fxgcElement.Attr<string>("name");
                    if (string.IsNullOrEmpty(fxname) == false)
                    {
                        var fxgc = doc.HlTotal.IKBills.FirstOrDefault(p => p.Name == fxname);
                        if (fxgc != null)
                        {
                            //清单类分项工程增加数据条码属性
                            var nameXmElement = fxgcElement.XPathSelectElement("Items/item[@hl=6]");
                            // Items with hl 6, 7 and 8 link NameXm, QuantityXm and PriceXm to the
                            // HlList row whose Id the item carries; no match leaves null.
                            if (nameXmElement != null)
                            {
                                fxgc.NameXm = doc.HlList.FirstOrDefault(p => p.Id == nameXmElement.Id<int>());
                            }
                            var quantityXmElement = fxgcElement.XPathSelectElement("Items/item[@hl=7]");
                            if (quantityXmElement != null)
                            {
                                fxgc.QuantityXm = doc.HlList.FirstOrDefault(p => p.Id == quantityXmElement.Id<int>());
                            }
                            var priceXmElement = fxgcElement.XPathSelectElement("Items/item[@hl=8]");
                            if (priceXmElement != null)
                            {
                                fxgc.PriceXm = doc.HlList.FirstOrDefault(p => p.Id == priceXmElement.Id<int>());
                            }
                            // A desc child is required here; without it, reading Value throws
                            // NullReferenceException.
                            fxgc.Description = fxgcElement.XPathSelectElement("desc").Value;
                            //XmDictionary 用分项工程的名字+XM来存储工程量
                            var fhzyxx = string.Empty;
                            fxgcElement.XPathSelectElements("Items/item").ForEach(xitem =>
                            {
                                //费用项索引集合
                                if (xitem.ExistAttribute("hl"))
                                {
                                    // Items whose hl is 19 or more go into FyDictionary keyed by
                                    // hl; lower values are ignored.
                                    var hl = xitem.Attr<int>("hl");
                                    if (hl >= 19)
                                    {
                                        fxgc.FyDictionary.Add(hl.Value, xitem.Value);
                                    }
                                }
                                else if (xitem.ExistAttribute("fill") && xitem.ExistAttribute("xm"))
                                {
                                    xitem.Attr<string>("fill").HasValue(ff =>
                                        {
                                            // xm is 1-based: xm 3 maps to XmList[2]. A value past
                                            // the end is used as the index itself and fails the
                                            // range check, as does xm 0 (index -1), so both cases
                                            // are only logged.
                                            var xmIndex = xitem.Attr<int>("xm");
                                            var index = xmIndex - 1;
                                            if (xmIndex > doc.HlTotal.XmList.Count)
                                            {
                                                index = xmIndex;
                                            }
                                            if (index > -1 && index < doc.HlTotal.XmList.Count)
                                            {
                                                // fill is split by Separator1. Its first part, with
                                                // "[-1]" turned into "-1", goes to XmDictionary, and
                                                // that part's first Separator2 piece goes to
                                                // SCXmDictionary when non-empty. The second part
                                                // goes to BjDictionary, and BfbDictionary gets
                                                // false. Every key is fxname followed by the xm's
                                                // Name.
                                                var bjContent = ff.Split(RaldaZa.Utility.CString.Separator1);
                                                if (bjContent.Length > 0)
                                                    fxgc.XmDictionary.Add(fxname + doc.HlTotal.XmList[index].Name, bjContent[0].Replace("[-1]", "-1"));

                                                var scContent = bjContent[0].Length > 0 ? bjContent[0].Split(RaldaZa.Utility.CString.Separator2) : new string[1] { "" };
                                                if (scContent.Length > 0 && scContent[0].Length > 0)
                                                    fxgc.SCXmDictionary.Add(fxname + doc.HlTotal.XmList[index].Name, scContent[0].Replace("[-1]", "-1"));

                                                if (bjContent.Length > 1)
                                                    fxgc.BjDictionary.Add(fxname + doc.HlTotal.XmList[index].Name, bjContent[1].Replace("[-1]", "-1"));

                                                fxgc.BfbDictionary.Add(fxname + doc.HlTotal.XmList[index].Name, false);
                                            }
                                            else
                                            {
                                                fhzyxx = " XmItem = {0}";
                                                NlogHelper.Info("特征填充项为-1,{0},文件{1}", fxgcElement.ToString(), fhzyxx);
                                            }
                                        });
                                }
                            });
                            // Runs after all items of this fxgc have been read.
                            fxgc.AddDefaultItem();
                        }
                    }
                });
            }
            //处理取费模型
            var qfmxElement = element.XPathSelectElement("TotalList/total_zt");
            // total_zt must exist; a missing ztresid gives ResId 0 and a missing ztstream a null
            // SkinStream.
            RaldaZa.QD2013.Model.Total total = doc.HlTotal;
            total.ResId = qfmxElement.Attribute("ztresid").IsNull(() => 0, p => p.Value.ToInt());
            total.SkinStream = qfmxElement.Attribute("ztstream").IsNull(() => null, p => DCUtilities.StringToBytes(p.Value));//ztstream
            total.IkIndex = (int)qfmxElement.Attribute("ztname").Attr<int>("value");
            total.IsCostFixed = qfmxElement.Attribute("IsCostFixed") == null ? false : qfmxElement.Attribute("IsCostFixed").Attr<bool>("value");
            total.CostFixFunc = qfmxElement.Attribute("CostFixFunc") == null ? string.Empty : qfmxElement.Attribute("CostFixFunc").Value;
            total.UnitAreaCalcRule = qfmxElement.Attribute("unitAreaCalcRule") == null ? string.Empty : qfmxElement.Attribute("unitAreaCalcRule").Value;

            var calcResultElement = element.XPathSelectElement("CalculateResult");
   
            // CalculateResult supplies optional dllname, classname, defaultxml and fxmxname;
            // dllname is prefixed with the startup path.
            if (calcResultElement != null)
            {
                var calcDllElement = calcResultElement.XPathSelectElement("dllname");
                if (calcDllElement != null)
                {
                    if (calcDllElement.Value != null) total.Dllname = CodeBase + calcDllElement.Value;
                }

                var calcClsElement = calcResultElement.XPathSelectElement("classname");
                if (calcClsElement != null) total.Classname = calcClsElement.Value;
                var calcXmlElement = calcResultElement.XPathSelectElement("defaultxml");
                if (calcXmlElement != null) total.Defaultxml = calcXmlElement.Value;
                var fxNameElement = calcResultElement.XPathSelectElement("fxmxname");
                if (fxNameElement != null) total.Fxmxname = fxNameElement.Value;
                var calcResultxmlElement = calcResultElement.XPathSelectElement("xmlname");
                // Every branch below reads this element's Value, so CalculateResult needs an
                // xmlname child.
                if (QdCalcHelper.RequestViewName == "vw_ProjectBill")
                {
                    // For vw_ProjectBill, CxComp takes CxjPath and Path comes from xmlname. Both
                    // ZgjPath values copy Path, TotalZb and TotalDj point at the 清单计价类 files, and
                    // 订单模式 swaps only TotalZb.
                    total.DscalSubProject.CxComp = total.DscalSubProject.CxjPath;
                    total.DscalSubProject.Path = calcResultxmlElement.Value;
                    total.Zjlymain.ZgjPath = total.DscalSubProject.Path;
                    total.Zjlysub.ZgjPath = total.DscalSubProject.Path;
                    total.Zjlysub.TotalZb = CodeBase + "\\xml\\清单计价类 - 总价措施计算zb.xml";
                    total.Zjlymain.TotalZb = CodeBase + "\\xml\\清单计价类 - 总价措施计算zb.xml";
                    total.Zjlysub.TotalDj = CodeBase + "\\xml\\清单计价类 - 总价措施计算dj.xml";
                    total.Zjlymain.TotalDj = CodeBase + "\\xml\\清单计价类 - 总价措施计算dj.xml";
                    if (QdCalcHelper.PricingType == "订单模式")
                    {
                        total.Zjlysub.TotalZb = CodeBase + "\\xml\\清单计价-总价措施计算zb-订单模式.xml";
                        total.Zjlymain.TotalZb = CodeBase + "\\xml\\清单计价-总价措施计算zb-订单模式.xml";
                    }
                }
                else if (QdCalcHelper.RequestViewName == "vw_Rcj" || QdCalcHelper.RequestViewName == "vw_Rcj_yp" || QdCalcHelper.RequestViewName == "vw_Rcj_yp_jx")
                {
                    total.DscalSubProject.CxComp = calcResultxmlElement.Value;
                    if (doc.QdXm.ExistsTables(QdCalcHelper.RequestViewName + "_res"))
                    {
                        total.DscalSubProject.Path = CodeBase + "\\xml\\人材机 - 场外运费关联主材zb.xml";
                    }
                    else
                    {
                        total.DscalSubProject.Path = CodeBase + "\\xml\\人材机 - 关联主材zb.xml";
                    }
                    total.Zjlymain.ZgjPath = total.DscalSubProject.Path;
                    total.Zjlysub.ZgjPath = total.DscalSubProject.Path;
                    total.Zjlysub.TotalZb = CodeBase + "\\xml\\人材机 - 总价措施计算zb.xml";
                    total.Zjlymain.TotalZb = CodeBase + "\\xml\\人材机 - 总价措施计算zb.xml";
                    total.Zjlysub.TotalDj = CodeBase + "\\xml\\人材机 - 总价措施计算dj.xml";
                    total.Zjlymain.TotalDj = CodeBase + "\\xml\\人材机 - 总价措施计算dj.xml";
                    if (QdCalcHelper.PricingType == "订单模式")
                    {
                        total.Zjlysub.TotalZb = CodeBase + "\\xml\\人材机-总价措施计算zb-订单模式.xml";
                        total.Zjlymain.TotalZb = CodeBase + "\\xml\\人材机-总价措施计算zb-订单模式.xml";
                    }
                }
                else
                {
                    // Any other view takes Path from xmlname and uses the 定额计价类 files, leaving
                    // CxComp as it was.
                    total.DscalSubProject.Path = calcResultxmlElement.Value;
                    total.Zjlymain.ZgjPath = total.DscalSubProject.Path;
                    total.Zjlysub.ZgjPath = total.DscalSubProject.Path;
                    total.Zjlysub.TotalZb = CodeBase + "\\xml\\定额计价类 - 总价措施计算zb.xml";
                    total.Zjlymain.TotalZb = CodeBase + "\\xml\\定额计价类 - 总价措施计算zb.xml";
                    total.Zjlysub.TotalDj = CodeBase + "\\xml\\定额计价类 - 总价措施计算dj.xml";
                    total.Zjlymain.TotalDj = CodeBase + "\\xml\\定额计价类 - 总价措施计算dj.xml";
                }   
            }
            else
            {
                // Without CalculateResult a new DscalSubProject replaces the existing one. vw_Rcj
                // gets the 点击关联主材 file, the two yp views get the 关联主材 one, and the Rcj branch sets
                // no CxComp.
                doc.HlTotal.DscalSubProject = new DscalSubProject();
                if (QdCalcHelper.RequestViewName == "vw_ProjectBill")
                {
                    doc.HlTotal.DscalSubProject.CxComp = CodeBase + "\\xml\\清单计价类 - 子单位工程花篮控件.xml";
                    doc.HlTotal.DscalSubProject.Path = CodeBase + "\\xml\\清单计价类 - ZbJs.xml";
                    total.Zjlymain.ZgjPath = doc.HlTotal.DscalSubProject.Path;
                    total.Zjlysub.ZgjPath = doc.HlTotal.DscalSubProject.Path;
                    total.Zjlysub.TotalZb = CodeBase + "\\xml\\清单计价类 - 总价措施计算zb.xml";
                    total.Zjlymain.TotalZb = CodeBase + "\\xml\\清单计价类 - 总价措施计算zb.xml";
                    total.Zjlysub.TotalDj = CodeBase + "\\xml\\清单计价类 - 总价措施计算dj.xml";
                    total.Zjlymain.TotalDj = CodeBase + "\\xml\\清单计价类 - 总价措施计算dj.xml";
                    if (QdCalcHelper.PricingType == "订单模式")
                    {
                        total.Zjlysub.TotalZb = CodeBase + "\\xml\\清单计价-总价措施计算zb-订单模式.xml";
                        total.Zjlymain.TotalZb = CodeBase + "\\xml\\清单计价-总价措施计算zb-订单模式.xml";
                    }
                }
                else if (QdCalcHelper.RequestViewName == "vw_Rcj" || QdCalcHelper.RequestViewName == "vw_Rcj_yp" || QdCalcHelper.RequestViewName == "vw_Rcj_yp_jx")
                {
                    if (QdCalcHelper.RequestViewName == "vw_Rcj")
                    {
                        doc.HlTotal.DscalSubProject.Path = CodeBase + "\\xml\\人材机 - 点击关联主材zb.xml";
                    }
                    else
                    {
                        doc.HlTotal.DscalSubProject.Path = CodeBase + "\\xml\\人材机 - 关联主材zb.xml";
                    }
                    total.Zjlymain.ZgjPath = doc.HlTotal.DscalSubProject.Path;
                    total.Zjlysub.ZgjPath = doc.HlTotal.DscalSubProject.Path;
                    total.Zjlysub.TotalZb = CodeBase + "\\xml\\人材机 - 总价措施计算zb.xml";
                    total.Zjlymain.TotalZb = CodeBase + "\\xml\\人材机 - 总价措施计算zb.xml";
                    total.Zjlysub.TotalDj = CodeBase + "\\xml\\人材机 - 总价措施计算dj.xml";
                    total.Zjlymain.TotalDj = CodeBase + "\\xml\\人材机 - 总价措施计算dj.xml";
                    if (QdCalcHelper.PricingType == "订单模式")
                    {
                        total.Zjlysub.TotalZb = CodeBase + "\\xml\\人材机-总价措施计算zb-订单模式.xml";
                        total.Zjlymain.TotalZb = CodeBase + "\\xml\\人材机-总价措施计算zb-订单模式.xml";
                    }
                }
                else
                {
                    doc.HlTotal.DscalSubProject.CxComp = CodeBase + "\\xml\\定额计价类 - 子单位工程花篮控件.xml";
                    doc.HlTotal.DscalSubProject.Path = CodeBase + "\\xml\\定额计价类 - ZbJs.xml";
                    total.Zjlymain.ZgjPath = doc.HlTotal.DscalSubProject.Path;
                    total.Zjlysub.ZgjPath = doc.HlTotal.DscalSubProject.Path;
                    total.Zjlysub.TotalZb = CodeBase + "\\xml\\定额计价类 - 总价措施计算zb.xml";
                    total.Zjlymain.TotalZb = CodeBase + "\\xml\\定额计价类 - 总价措施计算zb.xml";
                    total.Zjlysub.TotalDj = CodeBase + "\\xml\\定额计价类 - 总价措施计算dj.xml";
                    total.Zjlymain.TotalDj = CodeBase + "\\xml\\定额计价类 - 总价措施计算dj.xml";
                }
            }

            var calcResult1xmlElement = element.XPathSelectElement("ProgrammeResult");
            // A missing px or cldw falls back to the same defaults used when ProgrammeResult is
            // absent: the generic 方案计算 XML and "cm".
            if (calcResult1xmlElement != null)
            {
                var calcPxxmlElement = calcResult1xmlElement.XPathSelectElement("px");
                if (calcPxxmlElement != null) total.Jctj.ProgrammeDll = CodeBase + calcPxxmlElement.Value;
                else total.Jctj.ProgrammeDll = CodeBase + "\\xml\\单位工程-方案计算-通用.xml";
                var cldwxmlElement = calcResult1xmlElement.XPathSelectElement("cldw");
                if (cldwxmlElement != null) total.Jctj.ProgrammeParameter = cldwxmlElement.Value;
                else total.Jctj.ProgrammeParameter = "cm";
            }
            else
            {
                total.Jctj.ProgrammeDll = CodeBase + "\\xml\\单位工程-方案计算-通用.xml";
                total.Jctj.ProgrammeParameter = "cm";
            }
          

            // Replaces any existing options with these fixed strings.
            doc.DocumentOptions = new DocumentOptionsClass
            {
                Author = "Author",
                Description = "Description",
                DocumentName = "DocumentName",
                DocumentType = "DocumentType"
            };
      
            return doc;
        }
    }
}
