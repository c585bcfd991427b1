/*
 * Keeps the main material and equipment rows of each 定额主材设备表 table (DwZyClSbItems), one match item
 * per row, and stores them back as a 主材设备表 child of that table. DocumentCheckAndInit first loads
 * the stored rows. Only when some exist does it match the tables that lack the child and whose
 * resource path yields building-type items. MatchDwZycl reads a table's material rows through
 * FillDwZyClSbItems, which looks up each row's MID in ImportContext.ClSbList to choose between
 * plain and ZH-suffixed attributes. LoadFromXElement reads the stored children back in document
 * order.
 */
using RaldaZa.QD2013.Model.材料;
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model.工具类
{
    public partial class ZyclsbMatchHelper
    {
        /// <summary>
        /// 加载进项目树之后，赋为true，正在作为当前工程文件时加载一次，添加为其他工程文件时加载一次
        /// 存在的问题，如果添加为其他工程的临时文件，+又有新的工程图指定其为当前工程的临时文件，则只会加载一次，将会造成已有部分临时文件仍然保持旧的排序
        /// 当编辑模式改为工作前间不匹配再匹配时，添加的临时文件将排序错误  但由于改工作配置如果当前工程文件不在编辑状态将弹窗提示且原上下文中包含暂存的文件将会丢失
        /// 临时文件只出现在模式改变 及导出表格 删除工作等必须保存项目文件才能继续操作的地方（？） 因此只需要将 模式改变 及导出表格 这两个地方加载即可
        /// </summary>
        public static bool Imported;

        /// <summary>
        /// 判断文件是否初始化过匹配表，未初始化则初始化后返回ture，已初始化或没有工程量则返回false
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="xDocument"></param>
        /// <returns></returns>
        public static bool DocumentCheckAndInit(Document doc, XElement xDocument)
        {

            var helper = new ZyclsbMatchHelper();
            helper.LoadFromXElement(xDocument);
            // The rows counted come from 主材设备表 children already stored, so a document that holds
            // none returns false here without matching.
            if (helper.DwZyClSbItems.Count() == 0)//没有主材则不匹配
                return false;
            //排除掉为旧数据的部分
            var items = xDocument.Elements("定额主材设备表")
                .Where(x => x.Elements("主材设备表").Count() == 0);
            if (items.Count() > 0)//判断其匹配表是否为空                                                //state为空则匹配– 出现在临时（暂存）工作-从单价文件列表引入  因此要比较resource才能确保其不是储存的文件
            {
                foreach (var item in items)
                {
                    var list = ZyClMatchItem.CreateDocItem(item.Attribute("RESOURCE_PATH").Value, Enums.InputSourceType.估算指标).
                         Where(x => x.Ptype != "未知" && (x.Ptype.StartsWith("建筑") && x.Ptype != "建筑-房屋维修"));
                    if (list.Count() > 0)
                    {
                        // The helper is local, so only the 主材设备表 child written into the table
                        // remains after this call.
                        helper.MatchDwZycl(item, Global.EditMode);//state为null 将先匹配一次
                        Logger.Info("以初始化文件时自动匹配主材设备情况：" + doc.Name + "  "+ item.Attribute("RESOURCE_PATH").Value);
                    }
                }
                // Returns true once any unmatched table is found, even if none passed the Ptype
                // filter.
                return true;
            }
            return false;
        }
        /// <summary>
        /// 定额主材设备表，ResourcePath也作为匹配表的外键 如果有计价状态时，计价状态下单价被导入的材料同时作为导出的依据
        /// </summary>
        public List<DwZyClSbItem> DwZyClSbItems { get; set; }

        /// <summary>
        /// 主材设备成份表
        /// </summary>
        public List<ZyClMatchItem> ZyClMatchItems{ get; set; }

        public ZyclsbMatchHelper()
        {
            ZyClMatchItems = new List<ZyClMatchItem>();
            DwZyClSbItems = new List<DwZyClSbItem>();
        }

        public ZyclsbMatchHelper(XElement xDwgc) : this() { Imported = true; LoadFromXElement(xDwgc); }

        /// <summary>
        /// 一定要在ClMatch解析结束才行
        /// 取值过程
        /// </summary>
        public void UpdateZycl(ZyClMatchItem matchItem, ZyClMatchItem newItem)
        {
            // Replaces the first entry equal to matchItem by == in place. Nothing changes when
            // there is no such entry.
            var index = ZyClMatchItems.FindIndex(x => x == matchItem);
            if (index >= 0)

                ZyClMatchItems[index] = newItem;
        }
        /// <summary>
        /// 取得、组合主材设备表
        /// </summary>
        /// <param name="List"></param>
        /// <param name="xList"></param>
        /// <param name="lb"></param>
        internal static void FillDwZyClSbItems(List<DwZyClSbItem> List, IEnumerable<XElement> xList, string lb = "")
        {
            foreach (var item in xList)
            {
                var sbItem = new DwZyClSbItem();
                // Index is the list's count before the add, which is the row's zero-based
                // position: with three rows already present the new one gets "3".
                sbItem.Index = List.Count + "";
                sbItem.RID = MathUtils.GetIntNoeof(item.Attribute("RID").Value);
                sbItem.MID = MathUtils.GetIntNoeof(item.Attribute("MID").Value);
                // The row's MID is compared with the ID attribute of each ImportContext.ClSbList
                // entry to find its material.
                var clItem = ImportContext.ClSbList.FirstOrDefault(x => MathUtils.GetIntNoeof(x.Attribute("ID").Value) == sbItem.MID);
                // SOURCEFROM 0 marks a complete material. In that case the ZH-suffixed attributes
                // (SLZH, DJZH, HJZH, BBBZH, AAAZH) are read instead of the plain ones.
                bool isCompleteCl = MathUtils.GetIntNoeof(clItem.Attribute("SOURCEFROM")?.Value, 1) == 0;//是 完备的材料 原始材料属性.1-综合 | 0-完备
                // The text forms SLStr and DJStr fall back to the plain SL and DJ attributes when
                // the ZH one is absent. The numeric fields read the chosen attribute directly.
                var mat = new 材料.DwZyClSbItem
                {
                    Index = sbItem.Index,
                    RID = sbItem.RID,
                    MID = sbItem.MID,
                    LB = lb,
                    BH = item.Attribute("BH").Value,
                    MC = item.Attribute("MC").Value,
                    GG = item.Attribute("GG").Value,
                    DW = item.Attribute("DW").Value,
                    SLStr = item.Attribute("SL"+(isCompleteCl?"ZH":""))?.Value??item.Attribute("SL").Value,
                    SL = MathUtils.GetDoubleNoeof(item.Attribute("SL" + (isCompleteCl ? "ZH" : "")).Value),
                    DJ = MathUtils.GetDoubleNoeof(item.Attribute("DJ" + (isCompleteCl ? "ZH" : "")).Value),
                    DJStr = item.Attribute("DJ" + (isCompleteCl ? "ZH" : ""))?.Value??item.Attribute("DJ").Value,
                    HJ = MathUtils.GetDoubleNoeof(item.Attribute("HJ" + (isCompleteCl ? "ZH" : "")).Value),
                    BBB = MathUtils.GetDoubleNoeof(item.Attribute("BBB" + (isCompleteCl ? "ZH" : "")).Value),
                    AAA = MathUtils.GetDoubleNoeof(item.Attribute("AAA" + (isCompleteCl ? "ZH" : "")).Value)
                };
                List.Add(mat);
            }
        }
        /*内部静态方法不利于多线程扩展*/

        /// <summary>
        /// 匹配一张定额主材设备表：表中的材料行读入主材设备表（DwZyClSbItems），每行一个匹配项，
        /// 再把这些行写为表下的 主材设备表 子元素（有了它，DocumentCheckAndInit 不再重复匹配）。
        /// 计价模式下写入单价（导入时更改的单价），其他模式只写数量。
        /// </summary>
        public void MatchDwZycl(XElement table, EditMode editMode)
        {
            // Material rows are the table's children that have a BH attribute, excluding any
            // existing 主材设备表. ToList fixes the set before the table gets its new child.
            var rows = table.Elements().Where(x => x.Name != "主材设备表" && x.Attribute("BH") != null).ToList();
            // Only rows appended after this count get match items and are written, so rows already
            // in the list from loading stay out of this table's output.
            var start = DwZyClSbItems.Count;
            FillDwZyClSbItems(DwZyClSbItems, rows, table.Attribute("LB")?.Value ?? "");
            var added = DwZyClSbItems.Skip(start).ToList();
            ZyClMatchItems.AddRange(added.Select(x => new ZyClMatchItem { DwZyClSbItem = x, ClHzItems = new List<ClHz.ClHzItem>() }));
            // DJ is written as 0 outside 计价模式. The new child marks the table as matched for
            // DocumentCheckAndInit.
            table.Add(new XElement("主材设备表", added.Select(x => new XElement("ClItem",
                new XAttribute("RID", x.RID), new XAttribute("MID", x.MID),
                new XAttribute("BH", x.BH ?? ""), new XAttribute("MC", x.MC ?? ""),
                new XAttribute("GG", x.GG ?? ""), new XAttribute("DW", x.DW ?? ""),
                new XAttribute("SL", x.SL), new XAttribute("DJ", editMode == EditMode.计价模式 ? x.DJ : 0),
                new XAttribute("HJ", x.HJ), new XAttribute("BBB", x.BBB), new XAttribute("AAA", x.AAA)))));
        }

        /// <summary>
        /// 从现有数据加载：读回 MatchDwZycl 写在各张定额主材设备表下的 主材设备表 行
        /// </summary>
        private void LoadFromXElement(XElement xDwgc)
        {
            // Only tables directly under the given element are read. Unlike the project helper, no
            // repeats are dropped, and Index is renumbered from the list count.
            foreach (var table in xDwgc.Elements("定额主材设备表"))
            {
                var lb = table.Attribute("LB")?.Value ?? "";
                foreach (var row in table.Elements("主材设备表").Elements())
                {
                    var mat = new DwZyClSbItem
                    {
                        Index = DwZyClSbItems.Count + "",
                        RID = MathUtils.GetIntNoeof(row.Attribute("RID")?.Value),
                        MID = MathUtils.GetIntNoeof(row.Attribute("MID")?.Value),
                        LB = lb,
                        BH = row.Attribute("BH")?.Value,
                        MC = row.Attribute("MC")?.Value,
                        GG = row.Attribute("GG")?.Value,
                        DW = row.Attribute("DW")?.Value,
                        SLStr = row.Attribute("SL")?.Value,
                        SL = MathUtils.GetDoubleNoeof(row.Attribute("SL")?.Value),
                        DJStr = row.Attribute("DJ")?.Value,
                        DJ = MathUtils.GetDoubleNoeof(row.Attribute("DJ")?.Value),
                        HJ = MathUtils.GetDoubleNoeof(row.Attribute("HJ")?.Value),
                        BBB = MathUtils.GetDoubleNoeof(row.Attribute("BBB")?.Value),
                        AAA = MathUtils.GetDoubleNoeof(row.Attribute("AAA")?.Value)
                    };
                    DwZyClSbItems.Add(mat);
                    // Each loaded row gets a match item with an empty ClHz list.
                    ZyClMatchItems.Add(new ZyClMatchItem { DwZyClSbItem = mat, ClHzItems = new List<ClHz.ClHzItem>() });
                }
            }
        }
    }
}
