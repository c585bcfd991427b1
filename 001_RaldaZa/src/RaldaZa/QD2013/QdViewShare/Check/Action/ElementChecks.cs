/*
 * Implements element-level data checks, each a subclass of ElementCheck labelled by an
 * ElementCheckAttribute, whose Check returns true when its problem is present. Most checks act at
 * a single element.Level and return false at any other level. Level 1 checks scan the whole
 * project held in element.Memorandum (material summaries, unit-project attributes, XML rule
 * files). Level 2 and 3 checks first find the one item whose INDEX equals element.ElementIndex
 * through XmCatalogControllerSuport, then compare its prices, quantities, codes or feature text.
 * Some checks override DefaultFixProblem: they either change the data directly, or store Do/Undo
 * actions on the item's Undo object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    /// <summary>
    /// 要求材料标记为影响质量安全的主要项目,清单材料勾选必须勾选影响质量安全的主要项目的所有材料
    /// </summary>
    [ElementCheckAttribute("影响质量安全的材料")]
    public class 主要材料勾选异常 : ElementCheck
    {
        /// <summary>
        /// Flags a level 3 material when its parent in the material list carries any HzExtendInfor
        /// entry with ImportMain26 set. First throws if no row has the element's index.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 3)
            {
                var list = XmCatalogControllerSuport.GetMaterialListAll26(element.Memorandum);

                // The parent is cast with as, so a parent that is not an HLItem becomes null here.
                HLItem parent = list.First(x => x.INDEX == element.ElementIndex).Parent as HLItem;

                return parent.HzExtendInfor.Exists(x => x.ImportMain26);
            }
            return false;
        }
    }
    /// <summary>
    /// 要求信息价引用地区与人工费调整区域、定额基价使用物价区域保持一致
    /// （限同等条件下选择地名包含在内的地区）
    /// </summary>
    [ElementCheckAttribute("计价依据异常")]
    public class 信息价使用地区和人工系数调整区域是否一致 : ElementCheck
    {
        /// <summary>
        /// 有相同地区指标时，先由地区指标逐级向下寻找 o/x(逻辑上的意义）
        /// </summary>
        public List<string> GetContryKeyList(string cityName)
        {
            // Reads the key list fresh from the XML rule file on every call. Any exception, such
            // as a missing file, a missing City RuleType or a missing attribute, is swallowed and
            // gives null.
            try
            {
                #region XML

                var list = new List<string>();

                var xFiledata = XDocument.Load("Xml/defiledata.xmlx").Element("EWRuleInfo");

                // Finds the Param under the City RuleType whose key equals the city name. When no
                // Param matches, the method returns an empty list rather than null.
                var xCityName = xFiledata.Elements("RuleType").FirstOrDefault(p => p.Attribute("name").Value == "City").Elements("Param").FirstOrDefault(p => p.Attribute("key").Value == cityName);

                if (xCityName != null)
                {
                    var xCountyKeyList = xCityName.Elements("Rule");

                    foreach (var item in xCountyKeyList)
                    {
                        list.Add(item.Attribute("value").Value);
                    }
                }

                #endregion

                return list;
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Only level 1 elements are checked. The project's location selects a key list, and that
        /// list must agree with two stored settings: the labour adjustment area and the base-price
        /// area. The first mismatch returns true.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 1)
            {
                #region XML

                // The dictionary indexer throws when 工程所在地 is absent; it does not return null.
                string cityName = element.Memorandum.DicGcsxs["工程所在地"];

                //工程所在地
                var keyList = GetContryKeyList(cityName);

                // A null list means the rule file could not be read, and the check then passes. An
                // empty list also passes, because neither of the searches below can find a
                // matching Param.
                if (keyList == null)
                {
                    return false;
                }
                // The file is loaded a second time here, outside any try block, so a read failure
                // at this point propagates to the caller.
                var xFiledata = XDocument.Load("Xml/defiledata.xmlx").Element("EWRuleInfo");

                //人工费调整区域
                var xContryName =
                    xFiledata.Elements("RuleType")
                        .FirstOrDefault(p => p.Attribute("name").Value == "Contry")
                        .Elements("Param")
                        .FirstOrDefault(p => keyList.Contains(p.Attribute("key").Value));

                // The first Contry Param whose key is in the list is the expected 调增系数地区. If no
                // Param matches, this half of the check is skipped.
                if (xContryName != null)
                {
                    if (element.Memorandum.DicGcsxs["调增系数地区"] != xContryName.Attribute("key").Value)
                    {
                        return true;
                    }
                }

                //定额基价使用物价区域
                var xCountyName =
                    xFiledata.Elements("RuleType")
                        .FirstOrDefault(p => p.Attribute("name").Value == "County")
                        .Elements("Param")
                        .FirstOrDefault(p => keyList.Contains(p.Attribute("key").Value));

                // The same rule applies to the County RuleType and 基价物价水平. This half is reached
                // only when the Contry comparison did not already return true.
                if (xCountyName != null)
                {
                    if (element.Memorandum.DicGcsxs["基价物价水平"] != xCountyName.Attribute("key").Value)
                    {
                        return true;
                    }
                }

                #endregion
            }
            return false;
        }
    }
    /// <summary>
    /// 检查点要求：主要材料单价不得大于控制价
    /// </summary>
    [ElementCheckAttribute("主要材料单价大于控制价")]
    public class 主要材料单价大于控制价 : ElementCheck
    {
        /// <summary>
        /// Compares the bid unit price ZbDj with the information price XinXiJaGeDj, both converted
        /// by DecimalValue. Equal prices pass. A material without UnitConvert is never flagged.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 2)
            {
                var clElement = XmCatalogControllerSuport.GetMaterialListAll26(element.Memorandum).First(x => x.INDEX == element.ElementIndex);

                if (clElement.UnitConvert != null)
                {
                    return clElement.DecimalValue(clElement.UnitConvert.ZbDj) > clElement.DecimalValue(clElement.UnitConvert.XinXiJaGeDj);
                }
            }
            return false;
        }
    }
    /// <summary>
    /// 检查点要求：主要材料单价不得小于控制价的85%
    /// </summary>
    [ElementCheckAttribute("主要材料单价小于控制价15%")]
    public class 主要材料单价小于控制价百分之15 : ElementCheck
    {
        /// <summary>
        /// Flags a price strictly below 85% of the information price. For example, with an
        /// information price of 100, a ZbDj of 80 is under 85 and is flagged, while 85 exactly
        /// passes.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 2)
            {
                var list = XmCatalogControllerSuport.GetMaterialListAll26(element.Memorandum).First(x => x.INDEX == element.ElementIndex);

                if (list.UnitConvert != null)
                {
                    return list.DecimalValue(list.UnitConvert.ZbDj) < list.DecimalValue(list.UnitConvert.XinXiJaGeDj)*(decimal) 0.85;
                }
            }
            return false;
        }
    }
    /// <summary>
    /// Flags a level 3 item whose template row in Memorandum.Fbfxes exists but has no Xmmb.
    /// </summary>
    [ElementCheckAttribute("造价模板为空")]
    public class 分部分项造价模板为空 : ElementCheck
    {
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 3)
            {
                // Scans the item list for the element's item and records the INDEX of its top
                // parent. A zero in either index is read as "not found", so an item whose top
                // parent has INDEX 0 is also treated as not found.
                var xms = XmCatalogControllerSuport.GetXmlist(element.Memorandum);
                int dwgcindex = 0;
                int fbfxindex = 0;
                foreach (var xm in xms)
                {
                    if (xm.ElementIndex == element.ElementIndex)
                    {
                        dwgcindex = CommonTreeHelper.GetTopParent(xm).INDEX;
                        fbfxindex = (int)element.ElementIndex;
                        break;
                    }
                }
                if (dwgcindex == 0 || fbfxindex == 0)
                    return false;
                // Only template rows belonging to this project, where Hash equals Memorandum.Guid,
                // are considered. If no row matches, the check passes.
                var 造价模板分部表s = element.Memorandum.Fbfxes.Where(p => p.INDEX == fbfxindex && p.Hash == element.Memorandum.Guid);
                return 造价模板分部表s.Any() && 造价模板分部表s.FirstOrDefault().Xmmb == null;
            }
            return false;
        }
    }
    /// <summary>
    /// Flags a fee amount that carries more than two decimal places, but only for the fee row types
    /// listed.
    /// </summary>
    [ElementCheckAttribute("单位取整异常")]
    public class 单位取整异常 : ElementCheck
    {
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 2)
            {
                // Convert.ToDecimal turns a null string into 0, so a missing value is never
                // flagged. A non-numeric string throws.
                decimal qmzj = Convert.ToDecimal(element.元素集 as string);
                // Convert.ToString of a null OtherArg gives an empty string, so the type test is
                // skipped when there is no fee row.
                if (!string.IsNullOrEmpty(Convert.ToString(element.OtherArg)))
                {
                    string fy = (element.OtherArg as Qingdan.ModelSharp.Widgets.TreeListModel.Fee).Item.GetType().Name;
                    // decimal.Round uses banker's rounding. For example, 12.345 rounds to 12.34,
                    // differs from the original, and is flagged; 12.30 is unchanged and passes.
                    if (fy == "FbfxItem" || fy == "CsxmItem" || fy == "FjfxItem" || fy == "FyItem" || fy == "HzItemBase" || fy == "CsxmItem" || fy == "CsxmxmItem" || fy == "XjhzItem" || fy == "AqwmItem" || fy == "JhcsfItem")
                        return qmzj != decimal.Round(qmzj, 2);
                }
            }
            return false;
        }
    }
    /// <summary>
    /// 相同施工材料保证相同的市场价
    /// </summary>
    [ElementCheckAttribute("同材不同价")]
    public class 同材不同价 : ElementCheck
    {
        /// <summary>
        /// Compares the summary row's MarketPrice for this label with the price of every other
        /// construction material that has the same label.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            var label = element.元素集 as string;
            if (element.Level == 2 && !string.IsNullOrEmpty(label))
            {
                var clhzItem =
                    element.Memorandum.ClHzs.FirstOrDefault(x => x.Label == label);
                if (clhzItem != null)
                {
                    // Skips materials with ZgysNotHz set, and skips the material whose ZgysAutoId
                    // equals the element's index. Any remaining material with a different price
                    // flags the check.
                    return clHzHelper.全部施工材料.FindAll(x => x.Label == label && x.ZgysNotHz==false && x.ZgysAutoId!=(element.ElementIndex as int?)).Exists(x => x.MarketPrice != clhzItem.MarketPrice);
                }
            }
            return false;
        }

        /// <summary>
        /// Copies the summary row's MarketPrice onto every CsxmtzItem with the same label, except
        /// the one at the element's index. Returns true whether or not anything changed.
        /// </summary>
        public override bool DefaultFixProblem(Model.Element element)
        {
            //修复逻辑 材料Tab里面施工材料Tab里和汇总table1里
            var label = element.元素集 as string;
            if (!string.IsNullOrEmpty(label))
            {
                var clhzItem =
                    element.Memorandum.ClHzs.FirstOrDefault(x => x.Label == label);
                if (clhzItem != null)
                {
                    decimal price = clhzItem.MarketPrice;
                    var xm = XmCatalogControllerSuport.GetXmlist(element.Memorandum);
                    // When the converted list is not a List<CsxmtzItem>, the cast gives null and
                    // nothing is written.
                    var tz = CommonTreeHelper.ConvertListToLinked_List60(xm) as List<CsxmtzItem>;
                    if (tz != null)
                    {
                        var defe = tz.Where(x => x.Label.Equals(label) && x.INDEX != (element.ElementIndex as int?));
                        // ToList materializes the matches before any item is modified, so the
                        // Where filter is not re-evaluated while prices change.
                        foreach (var i in defe.ToList())
                        {
                            // The text and numeric backup prices are both set before SetMemento
                            // records the item's new state.
                            i.MarketPriceBeforeConvert = price.ToString();
                            i.MarketPrice_Bak = price;
                            i.SetMemento();
                        }
                    }
                }
            }
            return true;
        }
    }
    /// <summary>
    /// 同清单不同价
    /// </summary>
    [ElementCheckAttribute("同清单不同价")]
    public class 同清单不同价 : ElementCheck
    {
        /// <summary>
        /// Flags a level 2 item when another CsxmtzItem with the same label, under a different
        /// top-level parent, has a different ZHDJ. Items sharing the same top parent are never
        /// compared with each other.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            var label = element.元素集 as string;
            if (element.Level == 2)//将材料的索引改为拿对应清单的索引
            {
                var list = XmCatalogControllerSuport.GetXmlist(element.Memorandum);
                var item = list.First(x => x.INDEX == element.ElementIndex);
                var xm = CommonTreeHelper.GetTopParent(item);
                return list.FindAll(x => x is CsxmtzItem &&
                    (x as CsxmtzItem).Label == label
                    ).Exists(x => CommonTreeHelper.GetTopParent(x) != xm && x.ZHDJ != item.ZHDJ);
            }
            return false;
        }
    }
    /// <summary>
    /// 定额工程量＜0
    /// </summary>
    [ElementCheckAttribute("定额工程量＜0")]
    public class 定额工程量为负 : ElementCheck
    {
        /// <summary>
        /// Flags a level 2 item whose quantity Sl is negative; zero passes.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 2)
            {
                var deItem = XmCatalogControllerSuport.GetXmlist(element.Memorandum).First(x => x.INDEX == element.ElementIndex);

                return deItem.Sl < 0;
            }
            return false;
        }
    }

    /// <summary>
    /// 定额单价＜0
    /// </summary>
    [ElementCheckAttribute("定额单价＜0")]
    public class 定额负单价 : ElementCheck
    {
        /// <summary>
        /// Flags a level 2 item whose unit price Dj is negative; zero passes.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 2)
            {
                var deItem = XmCatalogControllerSuport.GetXmlist(element.Memorandum).First(x => x.INDEX == element.ElementIndex);

                return deItem.Dj < 0;
            }
            return false;
        }
    }

    /// <summary>
    /// Flags the project when any tax item in the cover information holds two or more fee rates.
    /// </summary>
    [ElementCheckAttribute("工程存在多个税金费率")]
    public class 工程存在多个税金费率 : ElementCheck
    {
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 1)
            {
                bool Ret = false;
                // Ret is read right after this call returns, so only matches found by a callback
                // that runs before the return are counted.
                xmservice.获取封面信息(element.Memorandum.Guid, p=>
                        {
                            foreach (FlItem sjitem in p.FxgcInfo.Catalog.FlskSource)
                            {
                                // The loop stops at the first tax item with two or more rates,
                                // since one such item is enough.
                                if (sjitem.FeeRates.Count >= 2)
                                {
                                    Ret = true;
                                    break;
                                }
                            }
                        });
                return Ret;
            }
            return false;
        }
    }

    /// <summary>
    /// 数量为0
    /// </summary>
    [ElementCheckAttribute("材料汇总数量=0")]
    public class 数量为零 : ElementCheck
    {
        /// <summary>
        /// At level 1, flags any material summary whose total consumed quantity is zero or
        /// negative.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 1)
            {
                return element.Memorandum.ClHzs.Exists(x => x.AllConsumeQuantity <= 0);
            }
            return false;
        }
    }

    /// <summary>
    /// Flags the project when materials in the tax-adjusted categories for the bidder's region have
    /// prices that differ from their starting values.
    /// </summary>
    [ElementCheckAttribute("材料增值税税率调整错误")]
    public class 材料增值税税率调整错误 : ElementCheck
    {
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level != 1)
            {
                return false;
            }

            string cityName = element.Memorandum.DicGcsxs["投标人所在行政区"];

            // Looks up the Region Param whose value equals the bidder's region name. An unknown
            // region passes the check.
            var province =
                (from p in XDocument.Load("Xml/ZGGM13/defiledata.xmlx").Elements("EWRuleInfo")
                    from r in p.Descendants("RuleType")
                    from pa in r.Descendants("Param")
                    where r.Attribute("name").Value == "Region" && pa.Attribute("value").Value == cityName
                    select pa).FirstOrDefault();

            if (province == null)
            {
                return false;
            }

            var xx = XDocument.Load("Xml/ZGGM13/Times_Material_CompanyTaxRevision.xml").Element("Root");

            // The Param's key is parsed into Times_Material_CompanyTaxRevision29 and turned back
            // into a name. A key written as a number therefore matches the member's name, while a
            // key that is not a member makes Enum.Parse throw.
            var xCityName = xx.Elements("Region").FirstOrDefault(p => p.Attribute("name").Value == Enum.GetName(typeof(Times_Material_CompanyTaxRevision29), Enum.Parse(typeof(Times_Material_CompanyTaxRevision29), province.Attribute("key").Value)));

            if (xCityName == null)
            {
                return false;
            }

            // A summary material counts when its Flbh is one of the region's 比例分类 values and its
            // market price differs from the initial price once both are formatted to two decimals.
            // For example, 3.001 and 3.004 both format as "3.00" and are treated as equal.
            var clsx =
                element.Memorandum.ClHzs.Any(
                    x =>
                        xCityName.Elements("比例分类").Select(y => y.Attribute("value").Value).Contains(x.Flbh) &&
                        x.MarketPrice.ToString("f2") != x.InitialMarketPrice.ToString("f2"));

            if (clsx)
            {
                return true;
            }

            // Applies the same category filter to the ZgysRecord rows, comparing MarketPrice with
            // MarketPrice_Bak through DecimalValue.
            var zysb = element.Memorandum.ZgysRecord.Any(
                    x =>
                        xCityName.Elements("比例分类").Select(y => y.Attribute("value").Value).Contains(x.Flbh) &&
                        x.DecimalValue(x.MarketPrice)   !=x.DecimalValue( x.MarketPrice_Bak));

            return zysb;
        }
    }
    /// <summary>
    /// At level 1, flags any material summary with a market price of zero or less.
    /// </summary>
    [ElementCheckAttribute("消耗量单价≤0")]
    public class 消耗量单价小于等于0 : ElementCheck
    {
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 1)
                return element.Memorandum.ClHzs.Exists(x => x.MarketPrice <=0);
            return false;
        }
    }
    /// <summary>
    /// At level 1, flags any material summary whose total consumed quantity is zero or negative.
    /// </summary>
    [ElementCheckAttribute("消耗量数量≤0")]
    public class 消耗量数量小于等于0 : ElementCheck
    {
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 1)
            {
                return element.Memorandum.ClHzs.Exists(x => x.AllConsumeQuantity <= 0);
            }
            return false;
        }
    }
    /// <summary>
    /// Runs only for elements whose Value is "PC", and reads its filter results from OtherArg.
    /// </summary>
    [ElementCheckAttribute("混凝土规格")]
    public class 混凝土规格 : ElementCheck
    {
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Value == "PC")
            {
                var result = element.OtherArg as AutoHsFilterInfo;
                // Flags when any reference value appears inside any result's BxElementName, or
                // inside the last result's name cut before its first '('. Split returns the whole
                // name when it contains no '('.
                return element.Reference.Any(
                    p =>
                    result.Info.Any(x => x.BxElementName.Contains(p.Value)) ||
                    result.Info.Last().BxElementName.Split('(')[0].Contains(p.Value));
            }
            return false;
        }
    }
    [ElementCheckAttribute("清单定额单位一致时定额工程量检查")]
    public class 清单定额单位一致时定额工程量检查 : ElementCheck
    {
        /// <summary>
        /// Flags a level 2 template item whose unit Dw equals its parent's unit but whose quantity
        /// Sl differs from the parent's.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 2)
            {
                var deItem = XmCatalogControllerSuport.GetXmlist(element.Memorandum).First(x => x.INDEX == element.ElementIndex)
                    as TemplateDeItem;
                return
                    element.Memorandum.Parent<XmItem>(deItem).Dw == deItem.Dw && element.Memorandum.Parent<XmItem>(deItem).Sl != deItem.Sl;
            }
            return false;
        }

        /// <summary>
        /// Only stores the actions: Do copies the parent's quantity onto the item, and Undo
        /// restores HzNum from the HLItem_26 held in OtherArg. Nothing here runs Do.
        /// </summary>
        public override bool DefaultFixProblem(Model.Element element)
        {
            var deItem = XmCatalogControllerSuport.GetXmlist(element.Memorandum).First(x => x.INDEX == element.ElementIndex)
                as TemplateDeItem;
            deItem.Undo.Do = () => { deItem.Sl = element.Memorandum.Parent<XmItem>(deItem).Sl; };
            deItem.Undo.Undo = () => { deItem.Sl = (element.OtherArg as HLItem_26).HzNum; };
            return true;
        }
    }
    [ElementCheckAttribute("名称")]
    public class 清单名称为空 : ElementCheck
    {
        /// <summary>
        /// The as cast makes any item that is not a QdItem null, so only list items with a blank
        /// name Mc are flagged.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 2)
            {
                var deItem = XmCatalogControllerSuport.GetXmlist(element.Memorandum).First(x => x.INDEX == element.ElementIndex)
              as QdItem;
                return deItem != null && string.IsNullOrWhiteSpace(deItem.Mc);
            }
            return false;
        }
    }
    /// <summary>
    /// 清单编码超出12位
    /// </summary>
    [ElementCheckAttribute("超出12位")]
    public class 清单编码超出12位 : ElementCheck
    {
        /// <summary>
        /// Counts bytes in the system default encoding, so a character that takes two bytes counts
        /// twice. A null code counts as empty. For example, a 12-digit code passes; the same code
        /// with "_2" appended by the duplicate-code fix becomes 14 bytes and is flagged.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 2)
            {
                var deItem = XmCatalogControllerSuport.GetXmlist(element.Memorandum).First(x => x.INDEX == element.ElementIndex)
              as QdItem;
                return deItem != null && Encoding.Default.GetByteCount(deItem.Zfm ?? string.Empty) > 12;
            }
            return false;
        }
    }
    /// <summary>
    /// 清单特征不明确
    /// </summary>
    [ElementCheckAttribute("不明确")]
    public class 清单特征不明确 : ElementCheck
    {
        /// <summary>
        /// For a QdItem, flags feature text that is empty once trailing whitespace is removed, or
        /// once trailing '；', then '。', then ';' runs are removed in that order.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 2)
            {
                var xm = XmCatalogControllerSuport.GetXmlist(element.Memorandum).First(x => x.INDEX == element.ElementIndex);
                if (xm is QdItem)
                {
                    // For example, "。；" loses the '；', then the '。', and ends empty, so it is
                    // flagged. "；。" loses only the '。', leaving "；", which the final ';' trim does
                    // not remove, so it passes.
                    return string.IsNullOrEmpty(xm.ZYTZNR4xms.TrimEnd()) ||
                           string.IsNullOrEmpty(xm.ZYTZNR4xms.TrimEnd('；').TrimEnd('。').TrimEnd(';'));
                }
                else
                {
                    // Items that are not QdItem keep their feature text in the extended properties
                    // under the key 10002560Value.
                    var ExtendProp = qd13service.GetExtendProperties26(element.Memorandum, xm.ElementIndex);

                    return string.IsNullOrWhiteSpace(ExtendProp.valCsxmtzs.FirstOrDefault(x => x.Key == "10002560Value").Value);
                }
            }
            return false;
        }
    }
    /// <summary>
    /// 特征存在不兼容的字符
    /// </summary>
    [ElementCheckAttribute("特征存在不兼容的字符")]
    public class 特征存在不兼容的字符 : ElementCheck
    {
        /// <summary>
        /// For a QdItem, flags when its feature text, after the replacement, differs from the text
        /// stored in element.元素集.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 2)
            {
                var xm = XmCatalogControllerSuport.GetXmlist(element.Memorandum)
                    .First(x => x.INDEX == element.ElementIndex);
                if (xm is QdItem)
                {
                    return xm.ZYTZNR4xms.Replace((char) 0x20, ' ') !=
                           element.元素集 as string;
                }
                else
                {
                    var extendProp = qd13service.GetExtendProperties26(element.Memorandum,xm.ElementIndex);
                    XmTzItem xmTzItem = extendProp.valCsxmtzs.FirstOrDefault(q => q.Name == "10002560");
                    // A missing 10002560 feature item passes the check.
                    if (xmTzItem == null) return false;
                    var tz = xmTzItem.Value;
                    // The text is flagged when any replacement changes it. One replacement uses
                    // the first character of the first entry in xxlist.
                    var tz1 = tz.Replace((char)0x20, ' ').Replace((char)xxlist.First().Replace((char)0x20, ' ').ToCharArray().First(), ' ');
                    return tz !=  tz1;
                }
            }
            return false;
        }

        /// <summary>
        /// Reports success without changing the item.
        /// </summary>
        public override bool DefaultFixProblem(Model.Element element)
        {
            return true;
        }
    }
    /// <summary>
    /// 清单综合单价小于控制价85%
    /// </summary>
    [ElementCheckAttribute("清单综合单价小于控制价15%")]
    public class 清单综合单价小于控制价百分之15 : ElementCheck
    {
        /// <summary>
        /// Compares the item's ZHDJ, scaled by its share of the top parent's quantity, with 85% of
        /// the information price. Items without feature text are skipped.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 2)
            {
                var xm = XmCatalogControllerSuport.GetXmlist(element.Memorandum).First(x => x.INDEX == element.ElementIndex);
                if (string.IsNullOrWhiteSpace(xm.ZYTZNR4xms))
                {
                    return false;
                }
                else
                {
                    var xmp = CommonTreeHelper.GetTopParent(xm);

                    // Dividing by sl2/sl equals multiplying by sl/sl2. For example, ZHDJ 50, sl 2
                    // and a parent quantity of 4 give 25; against an information price of 40,
                    // whose 85% is 34, the item is flagged.
                    decimal sl = xm.Sl, sl2 = xmp.Sl;

                    // A zero information price or a zero item quantity ends the check early, which
                    // also prevents dividing by zero below.
                    if (xm.DecimalValue(xm.XinXiJaGeDj) == 0)
                    {
                        return false;
                    }

                    if (sl == 0)
                    {
                        return false;
                    }

                    // A parent quantity of zero is treated as 1, so the scale becomes 1/sl instead
                    // of an undefined ratio.
                    if (sl2 == 0)
                    {
                        sl2 = 1M;
                    }

                    return xm.DecimalValue(xm.ZHDJ)/(sl2/sl) < xm.DecimalValue(xm.XinXiJaGeDj)*(decimal) 0.85;
                }
            }
            return false;
        }
    }
    /// <summary>
    /// 安全文明费不低于控制价
    /// </summary>
    [ElementCheckAttribute("安全文明施工费不低于控制价")]
    public class 安全文明施工费不低于控制价 : ElementCheck
    {
        /// <summary>
        /// Takes entry 8 of the cover information and its 安全文明施工费 fee row, then flags a bid rate
        /// below the information rate. First throws if that row is missing.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 2)
            {
                var fyItem = qd13service.获取封面信息26(element.Memorandum)[8].FyItems.First(x => x.Name == "安全文明施工费");

                return fyItem.DecimalValue(fyItem.BidRate) < fyItem.DecimalValue(fyItem.InfoRate);
            }
            return false;
        }
    }
    /// <summary>
    /// 安全文明施工费异常
    /// </summary>
    [ElementCheckAttribute("安全文明施工费异常")]
    public class 安全文明施工费低于建筑面积对应的最低值 : ElementCheck
    {
        /// <summary>
        /// Compares the stored safety fee Bzje with a minimum derived from the building area,
        /// flagging when the minimum is larger.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 2)
            {
                var dwgc = qd13service.获取封面信息26(element.Memorandum)[0];

                // CallDbxs runs before DbxsItems is read.
                dwgc.DbxsItems.CallDbxs();

                var xs = dwgc.DbxsItems.FirstOrDefault(x => x.Name == "安全文明施工费");

                DecimalVlidateResult decimalResult = dwgc.DecimalValue(xs.Proportion);//原“比例”

                double ret;
                // A numeric proportion is accepted. The letter "J" maps to 2.5 per thousand. Any
                // other non-numeric value flags the check at once.
                if (decimalResult.Valid)
                {
                    ret = decimalResult.Value;
                }
                else if (xs.Proportion == "J")
                {
                    ret = 2.5 / 1000;
                }
                else
                {
                    return true;
                }

                // bzje stays 0 when conversion throws, so any positive minimum then flags the
                // check.
                decimal bzje = 0;
                try
                {
                    //这里取出来的dwgc.Bzje有可能是Text也有可能是0的，做个判断,判断是Text就替换成0
                    if (string.IsNullOrEmpty(dwgc.Bzje))
                    {
                        // An empty Bzje is written back as "0" on the unit project itself, so this
                        // check changes the stored value.
                        dwgc.Bzje = "0";
                    }
                    bzje = dwgc.DecimalValue(dwgc.Bzje);
                }
                catch (Exception e)
                {
                    Model.工具类.日志辅助类.WriteException("分析工程类：单位工程.取得contractendsum指标, 未正确转换 safety.bzje", e);
                }

                var decEedpms = dwgc.DecimalValue(dwgc.Jzmj);//原“RiseFloorArea”

                // The minimum is Formula divided by 10000, times the area Jzmj. For example,
                // Formula 25 and area 2000 give 5, so a Bzje of 4 is flagged.
                return dwgc.DecimalValue(xs.Formula)/10000*decEedpms > bzje;
            }
            return false;
        }
    }
    /// <summary>
    /// 检验定额运算规则
    /// </summary>
    [ElementCheckAttribute("定额综合单价检查")]
    public class 定额综合单价检查 : ElementCheck
    {
        /// <summary>
        /// Rebuilds each list item's total from its child quota items and the calculation rules,
        /// and flags the first list item whose total differs. The whole project is scanned
        /// regardless of which element is passed in.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level != 2) return false;

            var modelXmFbfx = element.Memorandum; //工程结构
            List<XmItem> LinkedXmlist = modelXmFbfx.Xmlist;

            // Xmlbbm "60" marks quota items and "40" marks list items. Quota items are matched to
            // a list item when their ParentLabel equals its ZJM.
            List<DeItem> deList = LinkedXmlist.FindAll(p => p.Xmlbbm == "60").OfType<DeItem>().ToList();
            List<XmItem> qdList = LinkedXmlist.FindAll(p => p.Xmlbbm == "40");
            //开始比对运算
            object itemObj;
            var scource = qd26service.获取定额计算规则26(modelXmFbfx)[0] as List<ComSourceVm>;
            foreach (XmItem xm in qdList)
            {
                double count = 0;
                //定额运算式
                foreach (DeItem item in deList.FindAll(p => p.ParentLabel == xm.ZJM))
                {
                    //规则与计算程序
                    itemObj = scource.Find(p => p.Id == item.IntRGF);

                    // The matched rule is multiplied by item.Value only when it is an int or a
                    // double. Any other result is logged and adds nothing to the count.
                    if (itemObj is int)
                    {
                        count += item.Value * (int)itemObj;
                    }
                    else if (itemObj is double)
                    {
                        count += item.Value * (double)itemObj;
                    }
                    else
                    {
                        //规则与计算程序没找到 
                        Model.工具类.日志辅助类.WriteTraceMessage("定额综合单价检查", "规则与计算程序没找到");
                    }
                }
                // Both sides are rounded to two places with Math.Round's default banker's rounding
                // before being compared with the sum of the five cost parts.
                if (Math.Round(count, 2) != Math.Round(xm.Clf + xm.rgf + xm.JXF + xm.Glf + xm.qtf, 2))
                {
                    //费用总和与综合单价不相等为有误
                    return true;
                }
            }
            return false;
        }
    }
    /// <summary>
    /// 工程单位节点属性相关检查
    /// </summary>
    [ElementCheckAttribute("未设置属性")]
    public class 工程单位节点存在属性为空 : ElementCheck
    {
        /// <summary>
        /// Gathers, across every unit project, the attribute keys whose values are blank in either
        /// DicGcsx or DicGcsxs, and flags when there is at least one.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelpert)
        {
            if (element.Level == 1)
            {
                // The HashSet keeps each key once even when several unit projects leave it blank;
                // only whether it is empty matters.
                var hashs = new HashSet<string>();
                qd13service.获取单位工程节点(element.Memorandum).EachC(p =>
                {
                    p.DicGcsx.EachC(x =>
                    {
                        if (string.IsNullOrWhiteSpace(x.Value))
                        {
                            hashs.Add(x.Key);
                        }
                    });
                    p.DicGcsxs.EachC(x =>
                    {
                        if (string.IsNullOrWhiteSpace(x.Value))
                        {
                            hashs.Add(x.Key);
                        }
                    });
                });

                return hashs.Count > 0;
            }
            return false;
        }
    }
    /// <summary>
    /// 工程中同一项共存在多个信息价
    /// </summary>
    [ElementCheckAttribute("工程存在多个信息价")]
    public class 工程存在多个信息价 : ElementCheck
    {
        /// <summary>
        /// Flags the project when any unit project has its 信息价 setting equal to 1.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 1)
            {
                long xxj = 0;

                bool ret = false;

                qd13service.获取单位工程节点(element.Memorandum).EachC(catalog =>
                {
                    string sxxj;
                    // DicGcsxs takes precedence. DicGcsx is read only when the key is missing
                    // there, and may itself leave the value null.
                    if (!catalog.DicGcsxs.TryGetValue("信息价", out sxxj))
                    {
                        string ll;

                        catalog.DicGcsx.TryGetValue("信息价", out ll);

                        sxxj = ll;
                    }

                    // TryParse sets xxj to 0 on failure, so a missing or non-numeric value never
                    // carries over from the previous unit project.
                    long.TryParse(sxxj, out xxj);

                    if (xxj == 1)
                    {
                        ret = true;
                    }
                });
                return ret;
            }
            return false;
        }
    }
    /// <summary>
    /// 检查点要求：市场价/中标价不合理
    /// </summary>
    [ElementCheckAttribute("价格不合理")]
    public class 价格不合理 : ElementCheck
    {
        /// <summary>
        /// Has no level test. It flags any material with a ZgysAutoId whose initial price and
        /// market price both differ from the information price, compared as "n"-formatted strings
        /// so differences below the displayed precision are ignored.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            return element.Memorandum.ClHzs.Any(
                x => x.ZgysAutoId != null &&
                     (x.InitialMarketPrice.ToString("n") != x.XxjPrice.ToString("n") &&
                      x.MarketPrice.ToString("n") != x.XxjPrice.ToString("n")));
        }
    }
    /// <summary>
    /// 特征未编辑
    /// </summary>
    [ElementCheckAttribute("特征")]
    public class 清单特征为空 : ElementCheck
    {
        /// <summary>
        /// A QdItem is flagged when its feature text is blank. Other items are flagged when the
        /// 10002560Value extended property is blank.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 2)
            {
                var xm = XmCatalogControllerSuport.GetXmlist(element.Memorandum).First(x => x.INDEX == element.ElementIndex);
                if (xm is QdItem)
                {
                    return string.IsNullOrWhiteSpace(xm.ZYTZNR4xms);
                }
                else
                {
                    var ExtendProp = qd13service.GetExtendProperties26(element.Memorandum, xm.ElementIndex);

                    return string.IsNullOrWhiteSpace(ExtendProp.valCsxmtzs.FirstOrDefault(x => x.Key == "10002560Value").Value);
                }
            }
            return false;
        }
    }
    /// <summary>
    /// 清单综合单价大于控制价
    /// </summary>
    [ElementCheckAttribute("清单综合单价大于控制价")]
    public class 清单综合单价大于控制价 : ElementCheck
    {
        /// <summary>
        /// Compares the list item's price with its information price, using the bid comprehensive
        /// fee ZbZhf when IS_ZBBJ is true and ZbZhf is set, and ZHDJ otherwise.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 2)
            {
                var xm = XmCatalogControllerSuport.GetXmlist(element.Memorandum).First(x => x.INDEX == element.ElementIndex);
                // Items without feature text or with zero quantity are skipped.
                if (string.IsNullOrWhiteSpace(xm.ZYTZNR4xms)|| xm.Sl == 0)
                {
                    return false;
                }
                else
                {
                    // Flag is held at 1 only while the prices are read, and the finally block
                    // resets it to 0 even when reading throws.
                    xm.Flag = 1;
                    try
                    {
                        // A missing IS_ZBBJ key or a value Convert.ToBoolean cannot parse throws.
                        // The catch below logs it and lets the item pass.
                        var isZbbj = Convert.ToBoolean(element.Memorandum.DicGcsxs["IS_ZBBJ"]) &&
                                     !string.IsNullOrEmpty(xm.ZbZhf);

                        return xm.DecimalValue(isZbbj ? xm.ZbZhf : xm.ZHDJ) > xm.DecimalValue(xm.XinXiJaGeDj);
                    }
                    catch (Exception e)
                    {
                        Model.工具类.日志辅助类.WriteWarn("检查出错:清单综合单价大于控制价,ShowMessage:" + e.Message);
                        return false;
                    }
                    finally
                    {
                        xm.Flag = 0;
                    }
                }
            }
            return false;
        }
    }
    /// <summary>
    /// 检查点要求：清单编码重复
    /// </summary>
    [ElementCheckAttribute("重复")]
    public class 清单编码重复 : ElementCheck
    {
        /// <summary>
        /// Counts QdItem and TemplateQdItem entries sharing this item's Flbm and Xmlbbm. The item
        /// counts itself, so a count above 1 means a duplicate.
        /// </summary>
        public override bool Check(Model.Element element, Model.工具类.ClHz.ClHzHelper clHzHelper)
        {
            if (element.Level == 2)
            {
                var xm = XmCatalogControllerSuport.GetXmlist(element.Memorandum).First(x => x.INDEX == element.ElementIndex);
                int count = 0;
                XmCatalogControllerSuport.GetXmlist(element.Memorandum).EachC(u =>
                {
                    if (((u is QdItem) || (u is TemplateQdItem)) && u.Flbm == xm.Flbm && u.Xmlbbm == xm.Xmlbbm)
                        ++count;
                });

                return count > 1;
            }
            return false;
        }

        /// <summary>
        /// Makes the code unique by appending "_" and the duplicate count to Zfm. For example,
        /// "010101001001" with count 2 becomes "010101001001_2".
        /// </summary>
        public override bool DefaultFixProblem(Model.Element element)
        {
            var xm = XmCatalogControllerSuport.GetXmlist(element.Memorandum).First(x => x.INDEX == element.ElementIndex);
            int count = 0;
            XmCatalogControllerSuport.GetXmlist(element.Memorandum).EachC(u =>
            {
                if (((u is QdItem) || (u is TemplateQdItem)) && u.Flbm == xm.Flbm && u.Xmlbbm == xm.Xmlbbm)
                    ++count;
            });
            // memento1 captures the item before the change and memento2 the item after it. Undo
            // swaps between them, and each swap is followed by AfterEdit with the code-edit
            // action.
            var memento1 = (xm as IMementoCaretaker<QdItem>).CreateMemento();
            var memento2 = (xm as IMementoCaretaker<QdItem>).CreateMemento(p => { p.Zfm = p.Zfm + "_" + count; });
            Model.工具类.日志辅助类.WriteInfo("修复数据：" + memento2.FileName);
            xm.Undo.Do = () =>
            {
                (xm as IMementoCaretaker<QdItem>).SetMemento(memento2);
                xm.AfterEdit((int) EditActionType.EDIT_ACTION_BIANMA);
            };
            xm.Undo.Undo = () =>
            {
                (xm as IMementoCaretaker<QdItem>).SetMemento(memento1);
                xm.AfterEdit((int) EditActionType.EDIT_ACTION_BIANMA);
            };
            // Unlike the stored-only actions of the quantity fix, the change is applied
            // immediately here.
            xm.Undo.Do();
            return true;
        }
    }
}
