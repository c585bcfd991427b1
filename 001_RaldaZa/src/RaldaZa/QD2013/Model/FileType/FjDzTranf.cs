/*
 * Base conversion for XML ration files, turning item, converted-quantity, fee, classification,
 * property and summary records into the document model. Shared state steers the source dialect.
 * SoftKind decides which element names hold totals and whether supplement flags are read, and
 * DzVer adds the extra fields of the 17 and 24 formats, so both must be set before AppendXms or
 * Appendhls run. In AppendXms each item gets its resource lists through BaseFileTranfHelper and
 * Appendhls, then its special fees from embedded JSON, and the combined list is stored under the
 * item's Ident. AppendFyTable fills an existing fee tree by id and recurses into FYGZ children.
 * SetZsm builds a range tree and adds sums from SQL queries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using System.Data;
using Project.Common;
using RaldaZa.Framework.Common;
using System.Xml.Linq;
using RaldaZa.Properties;
using System.ComponentModel;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model.FileType.JtgLmx;
using RaldaZa.QD2013.QDCommon.GgkInfo;
using RaldaZa.QD2013.Model.FileType.PdgzRegion;
using RaldaZa.QD2013.WorkSpace.Units;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model.FileType
{
    ///<summary>导入河北定额文件
    ///</summary>
    public partial class FjDzTranf   

    {
        /// <summary>获取或设置 当前定额软件标识: 晨曦 
        /// </summary>
        public string SoftWareIdent { get; set; }

        /// <summary>获取设置软件种类
        /// </summary>
        internal SoftWareKind SoftKind { get; set; }
        /// <summary>
        /// 是否为晨曦定额格式
        /// </summary>
        /// <returns></returns>
        public bool IsCxGc()
        {
            // alnelor is the only kind for which the SFBC and HLSFBC flags are read from the
            // file.
            if (SoftKind == SoftWareKind.晨曦)
                return true;
            return false;
        }
        /// <summary>
        /// Groups the kinds that store the item total and price in TZEDM and XMZJ rather than
        /// TZEDM7 and XMZJ7.
        /// </summary>
        public bool IsHmDsGc()
        {
            if (SoftKind == SoftWareKind.海迈 || SoftKind == SoftWareKind.大盛 || SoftKind == SoftWareKind.五星 || SoftKind == SoftWareKind.广联达 || SoftKind == SoftWareKind.新点)
                return true;
            return false;
        }
        ///<summary>获取导出的定额标识版本
        ///</summary>
        internal DzVersion DzVer { get; set; }

        /// <summary>Gclx 当前导入文件的工程类型
        /// </summary>
        protected string Gclx;


        /// <summary>是否导入对量清单
        /// </summary>
        protected bool IsDlqf;

        /// <summary>获取或设置 定额文件是否是从定额导出子目而成。 
        /// </summary>
        private bool _isFromExportDz { get; set; }
        public bool IsFromExportDz
        {
            get { return _isFromExportDz; }
            set { _isFromExportDz = value; }
        }

        /// <summary>
        /// Each helper is fetched from its singleton Instance on first use through the properties
        /// below and then kept in its field.
        /// </summary>
        private McMatchHelper _mcMatchHelper;
        private VarNameTranfHelper _varNameTranfHelper;
        private ExpTranfHelper _expTranfHelper;

        /// <summary>
        /// Does nothing here, so SoftKind keeps whatever value was assigned to it.
        /// </summary>
        public virtual void IdentSoftWare(XElement root)
        {
            return;
        }
        /// <summary>
        /// Returns alnelor for every root; the argument is not read.
        /// </summary>
        public static SoftWareKind GetIdentSoftWare(XElement root)
        {
            return SoftWareKind.晨曦;
        }
        #region 属性
        private McMatchHelper McHelper
        {
            get
            {
               return _mcMatchHelper ?? (_mcMatchHelper = McMatchHelper.Instance);
            }
        }
        private VarNameTranfHelper VarNameTranfHelper
        {
            get
            {
                return _varNameTranfHelper ?? (_varNameTranfHelper = VarNameTranfHelper.Instance);
            }
        }

        private ExpTranfHelper ExpTranfHelper
        {
            get
            {
               return _expTranfHelper ?? (_expTranfHelper = ExpTranfHelper.Instance);
            }
        }
        #endregion
        #region 方法
        /// <summary>
        /// Maps a category description to its S0155 member and then to its standard code; GetRation
        /// does the same with TypeInfo1.
        /// </summary>
        protected static string GetBzlb(string lb)
        {
            return EnumTypeOperate.GetEnumByDescription<S0155>(lb).ToQdStandard();
        }
        protected static string GetRation(string zylb)
        {
            return EnumTypeOperate.GetEnumByDescription<TypeInfo1>(zylb).ToQdStandard();
        }

        /// <summary>追加换量对象
        /// </summary>
        /// <param name="elements"></param>
        /// <param name="hlList"></param>
        protected virtual void Appendhls(IEnumerable<XElement> elements, HLList hlList, int lv = 0)
        {
            foreach (var dehl in elements)
            {
                var hl = new HLItem(McHelper.GetWzid());
                hl.MC = dehl.StringElement("HLBMC");
                hl.Wzlx = "1";

                if (lv > 0)
                    hl.Wzlx = "0";
                var sjh = dehl.StringElement("YSSJH");
                // An element with YSSJH is kept only when an item already in hlList has that Hlbh,
                // and Hlsjid then points at the first such item. Otherwise the element and its
                // DHXM children are dropped.
                if (sjh.HasValue())
                {
                    if (!hlList.Any(p => p.Hlbh == sjh))
                        continue;
                    hl.Hlsjid = hlList.First(p => p.Hlbh == sjh).ID.ToString();
                }
                // The unit is resolved through DwHelper from the 清单 unit QDDW and the converted
                // unit HSDW.
                hl.Hldwid = DwHelper.Instance.GetDw(dehl.StringElement("QDDW"), dehl.StringElement("HSDW")).Id;
                hl.Hlxs = dehl.DecimalElement("HSXS");
                if (hl.Wzlx == "1")
                {

                    hl.Zc = dehl.DecimalElement("HLZCL");
                    hl.rgf = dehl.DecimalElement("HLRGL");
                    hl.ClSbf = dehl.DecimalElement("HLCLFL");
                    hl.ZzsThf = dehl.DecimalElement("HLJXL");
                    hl.qtf = dehl.DecimalElement("HLQTFL");
                    hl.Zj = dehl.DecimalElement("HLZJ");
                    hl.Jsj = dehl.DecimalElement("HLJSJ");
                    hl.XdbzGlf = dehl.DecimalElement("XDBZGLF");//续定额标准管理费
                    hl.XdmzGlf = dehl.DecimalElement("XDMZGLF");//续定额明折管理费
                    hl.ZbWzzJe = dehl.DecimalElement("ZBWZZJE");//招标外资钢材运费
                }
                else
                {
                    hl.Zc = dehl.DecimalElement("HLZCF");
                    hl.rgf = dehl.DecimalElement("HLRGF");
                    hl.ClSbf = dehl.DecimalElement("HLCLFF");
                    hl.ZzsThf = dehl.DecimalElement("HLJXF");
                    hl.qtf = dehl.DecimalElement("HLQTFF");
                    hl.Zj = dehl.DecimalElement("HLZJ");
                    hl.Jsj = dehl.DecimalElement("HLJSJ");
                }
                hl.CreateDate = dehl.DateTimeElement("HLCKSJ");
                hl.Sfbc = false;
                if (IsCxGc())
                    hl.Sfbc = dehl.BoolElement("HLSFBC");
                hlList.Add(hl);
                if (dehl.Elements().Any(p => p.Name == "DHXM"))
                {
                    // The recursive calls never pass a negative lv, so DHXM children are always
                    // read. They go into a new HLList built from hl, not into hlList. A caller
                    // passing a negative lv skips them.
                    if (lv >= 0)
                    {
                        var subhlList = new HLList(hl);
                        Appendhls(dehl.Elements("DHXM"), subhlList, lv + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Handles only elements named deName, so the top call reads DEXM records and the recursion
        /// reads DHXM children. Sxh is the item's 1-based position in the target list at the time
        /// it is added.
        /// </summary>
        protected void AppendXms(IEnumerable<XElement> elements, XmList xmList, Fxgc fxgc, string deName = "DEXM")
        {
            foreach (var de in elements.Where(p => p.Name == deName))
            {
                var xm = new XmItem();

                xm.Tzedm = de.DecimalElement("TZEDM7");
                if (IsHmDsGc())
                {
                    xm.Tzedm = de.DecimalElement("TZEDM");
                }

                xm.Qdsyxm = de.BoolElement("QDSYXM");
                xm.DeName = "";
                if (DzVer == DzVersion.dz17 || DzVer == DzVersion.dz24)
                {
                    xm.DeName = de.StringElement("DEMC");
                    xm.DeUnit = de.StringElement("DEDW");
                    xm.Dejsjg = de.DecimalElement("DEJSJG");
                    xm.DeMemo = de.StringElement("DEBZ");
                }
                xm.Numbers = de.StringElement("BH");
                xm.Memo = de.StringElement("YHBZ");
                xm.Memo = de.StringElement("BEIZ");
                xm.XmZcf = de.DecimalElement("XMZCF");
                xm.XmRgf = de.DecimalElement("XMRGF");
                xm.XmClSbf = de.DecimalElement("XMCLSBF");
                xm.XmZzsThf = de.DecimalElement("XMJXF");
                xm.XmQtf = de.DecimalElement("XMQTF");
                xm.Zj = de.DecimalElement("XMZJ7");
                if (IsHmDsGc())
                {
                    xm.Zj = de.DecimalElement("XMZJ");
                }
                xm.Xmsfgdsj = de.BoolElement("XMSFGDSJ");
                xm.Xmid = McHelper.GetWzid();
                xm.Sfbc = false;
                if (IsCxGc())
                    xm.Sfbc = de.BoolElement("SFBC");
                xm.Sxh = xmList.Count + 1;
                // An item with DHXM children is a parent (Lv 0), and its children are converted
                // into a sublist first, so their analysis lists reach fxgc.XmFxList before the
                // parent's. A leaf item is Lv 1.
                if (de.Elements().Any(p => p.Name == "DHXM"))
                {
                    xm.Lv = 0;
                    xmList.Add(xm);
                    var subXmList = new XmList(xm);
                    AppendXms(de.Elements("DHXM"), subXmList, fxgc, "DHXM");
                }
                else
                {
                    xm.Lv = 1;
                    xmList.Add(xm);
                }
                // clList2 keeps the auxiliary materials from FCFXJL apart from the main material
                // list. They are added with AddClFx2 and grouped by DzFcArr after all other kinds.
                var rgList = new List<Rg>();
                var clList = new List<Cl>();
                var clList2 = new List<Cl>();   //材料二
                var jxList = new List<Jx>();
                var zcList = new List<Zc>();
                var hlList = new List<HLItem>();
                var qtList = new List<Qt>();
                var fxList = new List<Fxgc>();
                BaseFileTranfHelper.AppendRgFx(de, xm, rgList);
                if (DzVer == DzVersion.dz17 || DzVer == DzVersion.dz24)
                {
                    BaseFileTranfHelper.AppendRgFx(de, xm, rgList, "BCRGJL");
                }
               
                BaseFileTranfHelper.AppendClFx(de, xm, clList);
                //加载辅材数组
                BaseFileTranfHelper.AppendClFx(de, xm, clList2, "FCFXJL");
                BaseFileTranfHelper.AppendJxFx(de, xm, jxList);
                BaseFileTranfHelper.AppendZcFx(de, xm, zcList);
                BaseFileTranfHelper.AppendQtFx(de, xm, qtList);
                // HLXM/HL records are read at the top level here, so they become rate items with
                // Wzlx 1.
                var dehlList = de.XPathSelectElements("HLXM/HL");
                if (dehlList != null)
                {
                    Appendhls(dehlList, hlList);
                }
                SetZsm(null, de, "JGXXJL");

                // The order of fxList is fixed: labor, DzRg extras, materials, machines, main
                // materials, converted items, others, auxiliary materials and their DzFcArr
                // groups, then the DEMXJL special fees.
                foreach (var rg in rgList)
                {
                    fxList.Add(Fxgc.AddRgFx(xm.Ident.ToString(), rg));
                }
                //序列调用不同定额工程人工方法
                fxList.AddRange(new DzRg(rgList, xm.Ident.ToString(), xm.DeName).GainFx());



                foreach (var cl in clList)
                {
                    fxList.Add(Fxgc.AddClFx(xm.Ident.ToString(), cl));
                }
                foreach (var jx in jxList)
                {
                    fxList.Add(Fxgc.AddJxFx(xm.Ident.ToString(), jx));
                }
                foreach (var zc in zcList)
                {
                    fxList.Add(Fxgc.AddZcFx(xm.Ident.ToString(), zc));
                }
                foreach (var hl in hlList)
                {
                    fxList.Add(Fxgc.AddHlFx(xm.Ident.ToString(), hl));
                }
                foreach (var qt in qtList)
                {
                    fxList.Add(Fxgc.AddQtFx(xm.Ident.ToString(), qt));
                }

                //辅材数组添加
                foreach (var cl in clList2)
                {
                    fxList.Add(Fxgc.AddClFx2(xm.Ident.ToString(), cl,1));
                }
                //辅材数组添加
                foreach (var dzClArr in new DzFcArr(clList2, xm.Ident.ToString()).GainArr())
                {
                    fxList.Add(dzClArr);
                }


                //特殊费用处理
                var subdeList = de.Elements("DEMXJL");

                foreach (var xelement in subdeList)
                {
                    var ySzc = xelement.StringElement("ZCSFLJF");
                    var yStr = xelement.StringElement("EJRESULTJL");

                    if (yStr.HasValue())
                    {

                        // EJRESULTJL is JSON text, and a substring test picks the record type. A
                        // text containing both DEBQFMXJL and DESGDJJL is parsed both ways.
                        // Supplement entries are tagged -3, construction records -8, and main
                        // materials from ZCSFLJF -2.
                        if (yStr.Contains("DEBQFMXJL"))
                        {
                            var bqList = yStr.JsonToList<BuQian>();
                            foreach (var bq in bqList)
                            {
                                var fx = new Fxgc(xm.Ident.ToString());
                                fx.Cxzqqdid = "-3";
                                fx.Fxid = McHelper.GetWzid();
                                fx.Grlx = bq.Lbmc;
                                if (bq.Xmlb != enXmlb.未知值)
                                {
                                    fx.Xmlb = bq.Xmlb.ToString();
                                }

                                fx.F4 = bq.Gjbz;
                                fx.Id = bq.Xh;
                                fx.F5 = bq.Sgm3.ToString();
                                fx.Zcf = bq.Zcf;
                                fx.Jgf = bq.Rgf;
                                fx.F3 = bq.Clsbf;
                                fx.F2 = bq.Zzsthf;
                                fx.Qtf = bq.Qt;
                                fx.As1 = bq.Ms;
                                fx.F6 = bq.Blxs.ToString();
                                fx.F8 = bq.Jsjg;
                                fx.Mzf = bq.Mzf;
                                fx.Zhf = fx.Ry;

                                fx.Xsh = bq.Zt;
                                fx.Wzlx = "0";
                                fxList.Add(fx);
                            }
                        }

                        if (yStr.Contains("DESGDJJL"))
                        {
                            var sgdjList = yStr.JsonToList<SgDaJian>();
                            foreach (var sg in sgdjList)
                            {
                                var fx = new Fxgc(xm.Ident.ToString());
                                fx.Cxzqqdid = "-8";
                                fx.Fxid = McHelper.GetWzid();
                                fx.Bzbh = sg.Fymc;
                                fx.Grlx = sg.Ms;
                                fx.F5 = sg.Snxzjg.ToString();
                                fx.SL = sg.Cql;
                                fx.F1 = sg.Djzyb.ToString();
                                fx.F2 = sg.Sgzl.ToString();
                                fx.F3 = sg.Grsl.ToString();
                                fx.F4 = sg.Jctz.ToString();
                                fx.F6 = sg.Clsfcj.ToString();
                                fx.F7 = sg.Jj.ToString();
                                fx.F8 = sg.Je.ToString();
                                fx.F9 = xelement.StringElement("WDMC");
                                fx.F10 = sg.Jz.ToString();
                                fxList.Add(fx);
                            }
                        }
                    }
                    if (ySzc.HasValue())
                    {
                        // ZCSFLJF entries carry only number, quantity, price and name, so the
                        // material, machine and other amounts are set to 0.
                        var deZcList = ySzc.JsonToList<Slzc>();
                        if (deZcList.Any())
                        {
                            foreach (var deZc in deZcList)
                            {
                                var zc = new Fxgc(xm.Ident.ToString());
                                zc.Fxid = McHelper.GetWzid();
                                zc.Cxzqqdid = "-2";
                                zc.Grlx = "分析";
                                zc.Id = deZc.Zcbh;
                                zc.F5 = deZc.Sl.ToString();
                                zc.Zcf = deZc.Pzj.ToString();
                                zc.F3 = "0";
                                zc.F2 = "0";
                                zc.Qtf = "0";
                                zc.As1 = deZc.Mc;

                                zc.Xsh = "-1";
                                zc.Wzlx = "1";
                                fxList.Add(zc);
                            }
                        }
                    }
                }
                // The list is stored under the item's Ident, the same key used for every entry
                // built above.
                fxgc.XmFxList.Add(xm.Ident.ToString(), fxList);
            }
        }
        /// <summary>
        /// 生成河北定额工料树形结构数据
        /// </summary>
        /// <param name="hsjl"></param>
        /// <returns></returns>
        protected static DeHs GenDeHs(string hsjl)
        {
            // enableList holds the enabled F2 codes present in the text, so this filter keeps the
            // same nodes as filtering by GetHsjlList's fixed list; the text is parsed once there
            // and once here.
            var enableList = GetHsjlList(hsjl);
            var hsArr = hsjl.JsonToList<HsNode>().Where(p => enableList.Contains(p.F2)).ToList();
            var oJson = "";
            const string stop = "1";
            var lv = 0;

            for (int i = 0; i < hsArr.Count; i++)
            {
                var node = hsArr[i];
                if (i < hsArr.Count - 1)
                {
                    var nextNode = hsArr[i + 1];

                    if ((node.F1 == stop && nextNode.F1 == stop) || nextNode.F2 == "DEHS.HSFX" || node.F2 == "DEHS.SJ" ||
                        node.F2 == "DEHS.YCLHS")

                    {
                        oJson = oJson + "{";
                    }
                    else
                    {
                        oJson = oJson + "{children:";
                    }
                    oJson = oJson + "text:'" + node.F3 + "'," + "\r\n" + "text1:'" + node.F4 + "'," + "\r\n" + "text2:'" + node.F5 + "'," +
                            "\r\n" + "text3:'" + node.F6 + "'," + "\r\n" + "text4:'" + node.F7 + "'," + "\r\n" + "text5:'" +
                            node.F8 + "'," + "\r\n" + "text6:'" + node.F9 + "'},";
                    // Worked case: for consecutive nodes A and B that both have F1 1, A is written
                    // as {text:'…',…text6:'…'},} because the opening and closing tests both pass
                    // on the same pair.
                    if ((node.F1 == stop && nextNode.F1 == stop) || (nextNode.F2 == "DEHS.HSFX") || node.F2 == "YCLHS" ||
                        node.F2 == "SJ")
                    {
                        oJson = oJson + "}";
                    }
                }
                else
                {
                    oJson = oJson + "{text:'" + node.F3 + "'," + "\r\n" + "text1:'" + node.F4 + "'," + "\r\n" + "text2:'" +
                            node.F5 + "'," + "\r\n" + "text3:'" + node.F6 + "'," + "\r\n" + "text4:'" + node.F7 + "'," + "\r\n" + "text5:'" + node.F8 + "'," + "\r\n" + "text6:'" +
                            node.F9 + "'},";
                }
            }
            var de = new DeHs();
            de.Content = oJson;
            return de;
        }

        /// <summary>
        /// Returns the F2 codes of the matching nodes in document order, with repeats when several
        /// nodes share a code.
        /// </summary>
        private static List<string> GetHsjlList(string hsjl)
        {
            var enableArr = new[]
                                {
                                    "DEHS.YLCL", "DEHS.GZSHF", "DEHS.GZXXF", "DEHS.HS", "YCLSZ", "DEHS.YWZ", "ywz",
                                    "DEHS.YCLHS",
                                    "DEHS.SJ", "DEHS.HSFX"
                                };
            var node = hsjl.JsonToList<HsNode>().Where(p => enableArr.Contains(p.F2)).Select(p => p.F2).ToList();
            return node;
        }

        /// <summary>根据枚举描述获取枚举类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="description"></param>
        /// <returns></returns>
        private static T GetEnumByDescription<T>(string description) where T : Enum
        {
            var type = typeof(T);
            var fields = type.GetFields();
            foreach (var field in fields)
            {
                if (field.FieldType == type)
                {
                    DescriptionAttribute arr =
                        (DescriptionAttribute)field.GetCustomAttributes(typeof(DescriptionAttribute), false).
                            FirstOrDefault();

                    if (arr != null && arr.Description == description)
                    {
                        return (T)field.GetValue(type);
                    }
                }
            }

            return default(T);
        }

        /// <summary>
        /// The manual flag is sticky. Records before the first FYMXJL with PPLX 1 write Gdf from
        /// TZJE; that record and every later one write Flgz from TZQGZSL, and the last write of
        /// each wins. For PPLX 0, 1, 0, Gdf comes from the first record and Flgz from the third.
        /// With assignKzj false, both writes are 0.
        /// </summary>
        protected void ResetFyJe(FyItem fy,XElement xFy,bool assignKzj)
        {
            //查找是否有费用参数修改情况
            var fymxjlList = xFy.XPathSelectElements("FYMXJL");
            var manualMatchJe = false;
            foreach (var fymx in fymxjlList)
            {
                //0  自动匹配金额
                //1  手动匹配金额
                //2  无
                var pplx = fymx.IntElement("PPLX");
                if (pplx == 1)
                    manualMatchJe = true;  //手动金额标志
                //非手动修改价格情况下，先被赋值给固定费。
                if (manualMatchJe == false)
                {
                    fy.Gdf = assignKzj ? fymx.DecimalElement("TZJE") : 0;
                }
                else//否则被修改赋值给法定利润
                {
                    fy.Flgz = assignKzj ? fymx.DecimalElement("TZQGZSL") : 0;
                }
            }
        }
        #region 费用相关
        /// <summary>
        /// Fee-table entry for unit projects: it always assigns amounts and reads the FYMXKZ
        /// controls.
        /// </summary>
        protected void AppendFyTableOfDwgcf(XElement element, FyList fyTable,bool isGetBlAndJss=false)
        {
            AppendFyTable(element, fyTable, isGetBlAndJss, true, true);
        }
        /// <summary>
        /// Passes on only FYGZ and FYMXKZ children whose FYCSZ7 is above 0; an element without such
        /// children changes nothing.
        /// </summary>
        protected void AppendFyTable(XElement element, FyList fyTable, bool isGetBlAndJss=false, bool assignKzj = false, bool isFromDwToFx = false, FyItem selectFyItem = null)
        {
            if (!element.Elements().Any(p => p.Name == "FYGZ" || p.Name=="FYMXKZ"))
                return;
            var rs = element.Elements().Where(p => p.Name == "FYGZ" || p.Name == "FYMXKZ").Where(q => q.DecimalElement("FYCSZ7") > 0);
            AppendFyTable(rs, fyTable, isGetBlAndJss, assignKzj, isFromDwToFx, selectFyItem);
        }

        protected void AppendFyTable(IEnumerable<XElement> elements, FyList fyTable, bool isGetBlAndJss=false, bool assignKzj = false, bool isFromDwToFx = false, FyItem selectFyItem = null) 
        {
            foreach (var xFy in elements)
            {
                var dyqName = "";
                // Before each record, the whole fyTable is renamed. Items are prefixed with
                // TableDepth spacers (one space each when isHNSZRS is set, three otherwise), and
                // -17, -98 and -9919 get the parent's XH and a dot. dyqName carries over from item
                // to item within a pass, and the renaming repeats for every record.
                foreach (FyItem fyName in fyTable)
                {
                    if (isHNSZRS)
                    {
                        if (fyName.Id != "-17")
                        {
                            dyqName = Enumerable.Range(1, fyName.TableDepth).Aggregate(dyqName, (current, i) => current + " ");
                            dyqName = dyqName + fyName.MC;
                            fyName.MC = dyqName;
                        }
                    }
                    else
                    {
                        if (fyName.Id != "-17" && fyName.Id != "-98" && fyName.Id != "-9919")
                        {
                            dyqName = Enumerable.Range(1, fyName.TableDepth).Aggregate(dyqName, (current, i) => current + "   ");
                            dyqName = dyqName + fyName.MC;
                            fyName.MC = dyqName;
                        }
                    }
                    //其他费用项增加序号
                    if (fyName.Id == "-17" || fyName.Id == "-98" || fyName.Id == "-9919")
                        fyName.MC = xFy.Parent.IntElement("XH") + "." + fyName.MC;
                }
                // The target id comes from FYFID. When FYFID is empty the selected item is used,
                // with MR meaning id 0, and the record throws if no item is selected. A FYMRXGJL
                // sibling's SYFYFID replaces a present FYFID, and a non-empty SubFyFID replaces
                // either.
                string primaryId = xFy.StringElement("FYFID");
                if (string.IsNullOrEmpty(primaryId))
                {
                    if (selectFyItem==null)
                        throw new Exception("存在工程项目的项目特征为空！");
                    primaryId = (selectFyItem.Id == "MR") ? "0" : selectFyItem.Id;
                }
                else
                {
                    var fymrxgJl = xFy.Parent.XPathSelectElement("FYMRXGJL");
                    if (fymrxgJl != null)
                        primaryId = fymrxgJl.StringElement("SYFYFID");
                }
                string secondaryId = xFy.StringElement("SubFyFID");
                if (secondaryId.HasValue())
                    primaryId = secondaryId;

                // Single throws when no item, or more than one, in fyTable has the id, so every
                // record must point at exactly one existing fee item.
                var fy = fyTable.Single(p => p.Id == primaryId);
                fy.XlId = McHelper.GetWzid();
                // With assignKzj false, the amount, rate and base are written as 0 rather than
                // left as they were.
                fy.Gcf = assignKzj ? xFy.DecimalElement("FYJE") : 0;
                if (isGetBlAndJss)
                {
                    if (!isFromDwToFx)
                    {
                        BaseFileTranfHelper.AppendFyBlAndJss(xFy, fy);
                    }
                    else
                    {
                        BaseFileTranfHelper.AppendFyBlAndJssFromDwToFx(xFy, fy);
                    }
               }
                else
                {
                    fy.FL = assignKzj ? xFy.DecimalElement("TZSL") : 0;
                    fy.JSS = assignKzj ? xFy.DecimalElement("FYGZ") : 0;
                }

                ResetFyJe(fy, xFy, assignKzj);


                // Unit-level calls read amount controls from FYMXKZ children, other calls from
                // FXMXKZ.
                if (isFromDwToFx)
                {
                    AssignFyTableKzj(xFy.XPathSelectElements("FYMXKZ"), fyTable);
                }
                else
                {
                    AssignFyTableKzj(xFy.XPathSelectElements("FXMXKZ"), fyTable);
                }

                if (xFy.HaveElement("FYGZ"))
                {
                    var fygzelements = xFy.XPathSelectElements("FYGZ");
                    if (fygzelements != null)
                    {
                        // Nested FYGZ records fill the item's own FyList. They are not filtered by
                        // FYCSZ7 and get no selectFyItem, so a nested record without FYFID throws.
                        AppendFyTable(fygzelements, fy.FyList, isGetBlAndJss, assignKzj,
                                      isFromDwToFx);
                    }
                }
            }
        }

        /// <summary>
        /// FYJEKZZLX 1 to 4 selects the fee item whose id is QfZc, QfKz, QfJs or QfBhgz in
        /// Fycs.Instance and copies FYJEKZZ into its Idgz; other values are ignored. The selected
        /// item must exist in this fyTable.
        /// </summary>
        protected void AssignFyTableKzj(IEnumerable<XElement> elements, FyList fyTable)
        {
            foreach (var kz in elements)
            {
                var fixC = kz.IntElement("FYJEKZZLX");
                //取费程序
                if (fixC ==  1)
                {
                    fyTable.SingleOrDefault(p => p.Id == Fycs.Instance.QfZc.Id).Idgz = kz.StringElement("FYJEKZZ");
                }
                else if (fixC ==  2)
                {
                    if (kz.DecimalElement("FYJEKZZLX") != null)
                        fyTable.SingleOrDefault(p => p.Id == Fycs.Instance.QfKz.Id).Idgz = kz.StringElement("FYJEKZZ");
                }
                else if (fixC ==  3)
                {
                    fyTable.SingleOrDefault(p => p.Id == Fycs.Instance.QfJs.Id).Idgz = kz.StringElement("FYJEKZZ");
                }
                else if (fixC ==  4)
                {
                    if (kz.DecimalElement("FYJEKZZLX") != null)
                        fyTable.SingleOrDefault(p => p.Id == Fycs.Instance.QfBhgz.Id).Idgz = kz.StringElement("FYJEKZZ");
                }
            }
        }
        #endregion
        /// <summary>
        /// Builds the classification tree in one pass; action is declared before it is assigned so
        /// the lambda can call itself for FLFL children. Each item is added to flTable and indexed
        /// by FLBM in dictionary, so a repeated FLBM, including a generated bracket code, makes Add
        /// throw.
        /// </summary>
        protected void AppendGcFlTable(IEnumerable<XElement> elements, FlTable flTable)
        {
            if (!elements.Any())
                return;
            var dictionary = new Dictionary<string, FlItem>();
            Action<IEnumerable<XElement>> action = null;
            action = fls =>
                         {
                             foreach (var fl in fls)
                             {
                                 var flItem = new FlItem();
                                 flItem.Sxh = fl.IntElement("SXH");
                                 flItem.Zsfxs = fl.BoolElement("ZSFXS");
                                 flItem.Flbm = fl.StringElement("FLBM");
                                 flItem.Flmc = fl.StringElement("FLMC");
                                 // FLLX must be an integer string, since int.Parse throws on empty
                                 // or other text. The same value names the ration table, e.g. 3
                                 // gives FLDE3.
                                 flItem.Fllx = int.Parse(fl.StringElement("FLLX"));
                                 flItem.Fypbjg = fl.BoolElement("FYPBJG");
                                 flItem.Zysqr = fl.BoolElement("ZYSQR");
                                 flItem.DeTableId = string.Format("FLDE{0}", flItem.Fllx);

                                 // The FWLB values are OR-ed as flags, e.g. 1 and 4 give FlTypes
                                 // 5; a record with no FLFWLB gets None.
                                 var rs = fl.Elements("FLFWLB").Select(q => (FlType)int.Parse(q.StringElement("FWLB")));
                                 if (rs.Count() > 0)
                                 {
                                     foreach (var r in rs)
                                         flItem.FlTypes |= r;
                                 }
                                 else
                                 {
                                     flItem.FlTypes = FlType.None;
                                 }

                                 // A record is top-level when it is one of the given
                                 // elements. Otherwise its parent entry is found in
                                 // dictionary by the FLBM of the parent, or else of the
                                 // grandparent, and that entry must already be added.
                                 if (elements.Contains(fl))
                                     flItem.ParentId = "0";
                                 else
                                 {
                                     var tempelement = fl.Parent.HaveElement("FLBM") ? fl.Parent : fl.Parent.Parent;
                                     flItem.ParentId = dictionary[tempelement.StringElement("FLBM")].Id;
                                 }
                                 // Only items with FLDE children get an id, type, catalog and date
                                 // here. Items without FLDE keep the id FlItem starts with, and
                                 // that id becomes the ParentId of their bracket items.
                                 if (fl.Elements().Any(p => p.Name == "FLDE"))
                                 {
                                     flItem.Id = McHelper.GetWzid();
                                     flItem.FlType = (int)FlType.Other;
                                     flItem.BelongCatId = CatalogItem.DefaultGcCatalogId;
                                     flItem.IsReadOnly = true;
                                     flItem.CreateDate = DateTime.Now;
                                 }

                                 flTable.Add(flItem);
                                 dictionary.Add(flItem.Flbm, flItem);


                                 //递归调用增加括号项目
                                 if (fl.DecimalElement("KHWS") != 0)
                                 {
                                     for (int i = 0; i < fl.DecimalElement("KHWS"); i++)
                                     {
                                         var subFlItem = new FlItem();
                                         subFlItem.Sxh = 99;
                                         subFlItem.Zsfxs = fl.BoolElement("ZSFXS");
                                         subFlItem.Flbm = fl.StringElement("FLBM") + i;
                                         subFlItem.Flmc = "途上暂估单位工程二";
                                         subFlItem.Fllx = 8;
                                         subFlItem.Fypbjg = fl.BoolElement("FYPBJG");
                                         subFlItem.Zysqr = fl.BoolElement("ZYSQR");
                                         subFlItem.DeTableId = "FLDE" + subFlItem.Fllx;

                                         subFlItem.FlTypes = FlType.All;
                                         subFlItem.ParentId = flItem.Id;
                                         subFlItem.Id = McHelper.GetWzid();
                                         subFlItem.FlType = (int)FlType.Other;
                                         subFlItem.BelongCatId = CatalogItem.DefaultGcCatalogId;
                                         subFlItem.IsReadOnly = true;
                                         subFlItem.CreateDate = DateTime.Now;
                                         flTable.Add(subFlItem);
                                         dictionary.Add(subFlItem.Flbm, subFlItem);
                                     }
                                 }
                                 // Children are handled after the item and its bracket items, in
                                 // document order, so nested FLFL levels follow their parent in
                                 // flTable.
                                 if (fl.Elements().Any(p => p.Name == "FLFL"))
                                 {
                                     action(fl.Elements("FLFL"));
                                 }
                             }
                         };
            action(elements);
        }

        /// <summary>
        /// Only elements with FYCSZ7 above 0 become properties, and both the default and the
        /// configured value start as FYTZXS.
        /// </summary>
        protected void AppendGcProps(IEnumerable<XElement> elements, GcPropList propList)
        {
            if (!elements.Any())
                return;
            var rs = elements.Where(q => q.DecimalElement("FYCSZ7") > 0);
            foreach (var element in rs)
            {
                var prop = new GcPropItem();
                prop.Bh = element.IntElement("FYBH");
                prop.Mc = element.StringElement("FYMC");
                prop.Js = element.StringElement("FYJS");
                prop.DefaultVal = element.StringElement("FYTZXS");
                prop.ConfigVal = element.StringElement("FYTZXS");
                propList.Add(prop);
            }
        }
        /// <summary>
        /// Builds the range tree and the summaries from the jgxxjl children of xe, and does nothing
        /// when there are none. The HZJL records of all those children are pooled, and the distinct
        /// (Lx, DbMc) pairs of the non-material records become the component columns.
        /// </summary>
        protected void SetZsm(Document projectDoc, XElement xe, string jgxxjl = "JGXXJL")
            {
                var Firstelements = xe.Elements().Where(p => p.Name == jgxxjl);
                if (Firstelements.Count() <= 0)
                    return;


            //用于记录工程范围下所有人材机汇总数据
            var hzList = new List<Hzjl>();
            foreach (var Firstelement in Firstelements)
            {
                var hzElements = Firstelement.Elements().Where(p => p.Name == "HZJL");
                if (hzElements.Count() > 0)
                    hzList.AddRange(hzElements.Select(hzjl => new Hzjl().SetValue(hzjl)));
            }
            //获取全部范围
            var cols =
                from hz in hzList
                where hz.Sfwl == false
                group hz by new { hz.Lx, hz.DbMc } into m
                select m.Key;
            //生成100%范围
            var quanbuFw = new Range();
            // The root range covers 100% with SqId -2. Only type A columns get a child under it,
            // each built from the root.
            quanbuFw.SqId = "-2";
            quanbuFw.MxmcJe = 0;
            quanbuFw.RangeMc = "整体暂估";
            quanbuFw.RangeHm = "100%";
            quanbuFw.StartIndex = 0;
            quanbuFw.EndIndex = 0;
            quanbuFw.RangeCs = 1.0M;
            quanbuFw.EquijsCs = 1.0M;
            quanbuFw.Sxh = 0;
            quanbuFw.IsNewAutoDz = true;
            quanbuFw.Mxlb = "1";
            quanbuFw.StartPlace = enRangeStartPlace.CurPosition;

            //生成成分 调增调减项
            foreach (var it in cols)
            {
                if (it.Lx == "A")
                {
                    var range = new Range(quanbuFw);
                    range.Mxmc = it.DbMc;
                    range.StartPlace = enRangeStartPlace.FirstRow;
                    quanbuFw.Children.Add(range);
                }
            }
            //生成其他范围
            var index = 2;
            var fwstart = 0;
            int i = 0;
            var elements = xe.Elements(jgxxjl);
            // Each jgxxjl element becomes a range. TriggerName picks Mxlb 3 to 6, XMmcJE is scaled
            // by 100 (0.25 gives 25), and JZWDMS gets a percent sign (50 gives 50%).
            while (i < elements.Count())
            {
                var range = new Range();
                var Twoelement = elements.ElementAt(i);
                range.SqId = Twoelement.StringElement("JSGCWDID");
                if (Twoelement.StringElement("TriggerName") == "人工数量")
                    range.Mxlb = "3";  //人工
                if (Twoelement.StringElement("TriggerName") == "材料数量")
                    range.Mxlb = "4";  //材料
                if (Twoelement.StringElement("TriggerName") == "机械数量")
                    range.Mxlb = "5";   //机械
                if (Twoelement.StringElement("TriggerName") == "组装属量")
                    range.Mxlb = "6";   //组装
                range.MxmcJe = Twoelement.DecimalElement("XMmcJE")*100;
                range.RangeMc = Twoelement.StringElement("JZWDMC");
                range.RangeHm = Twoelement.DecimalElement("JZWDMS") + "%";
                if (range.Mxlb == "0")
                    range.Mxlb = string.Empty;
                //如果级次号小于当前，则
                var matchElement =
                    elements.Where(
                        p =>
                        p.DecimalElement("JCMS") < Twoelement.DecimalElement("JCMS") &&
                        p.DecimalElement("XH") == Twoelement.DecimalElement("XH"));
                var petrent = quanbuFw;
                if (matchElement.Any())
                {
                    var parentElement = matchElement.Last();
                    petrent = quanbuFw.Children.Last(p => p.SqId == parentElement.StringElement("JSGCWDID"));
                }

                //生成范围
                GenRange(range, petrent.DbFlag);
                petrent.Children.Add(range);
                //生成起始范围
                if (i == 0)
                {
                    fwstart = range.EndIndex + 1;
                }
                //生成成分 调增调减项
                foreach (var it in cols)
                {
                    var ch = new Range
                                 {
                                     Mxmc = it.DbMc,
                                     MxmcJe = 0,
                                     RangeMc = range.RangeMc,
                                     RangeHm = range.RangeHm,
                                     RangeCs = range.RangeCs,
                                     EquijsCs = range.EquijsCs,
                                     SqId = range.SqId,
                                     Mxlb = range.Mxlb,
                                     StartIndex = range.StartIndex,
                                     EndIndex = range.EndIndex,
                                     IsNewAutoDz = true,
                                     Sxh = index++,
                                     StartPlace = enRangeStartPlace.FirstRow
                                 };
                    range.Children.Add(ch);
                }
                i++;
            }
            quanbuFw.StartIndex = fwstart;
            GenRange(quanbuFw, projectDoc.DbFlag);

            //生成汇总
            foreach (var hz in hzList)
            {
                // Material records become summary items on projectDoc.Hzs; their Zybh must parse
                // as an integer.
                if (hz.Sfwl)
                {
                    var hzItem = new HzItem();
                    hzItem.Mc = hz.Wlmc;
                    hzItem.Dw = hz.Dw;
                    hzItem.Lb = hz.Lxmc;
                    hzItem.ChangJia = "";
                    hzItem.Xmlb = hz.Dhgf;
                    hzItem.Bfb = hz.Zybfb.ToString();
                    hzItem.Je = hz.Wlzj.ToString();
                    hzItem.Sl = hz.Wlsl.ToString();
                    hzItem.Mc = hz.Wlmc;
                    hzItem.Xh = int.Parse(hz.Zybh);
                    hzItem.Jsj = hz.Wljg.ToString();
                    hzItem.Xs = hz.Xs.ToString();
                    projectDoc.Hzs.Add(hzItem);
                }
                else
                {
                    // Db is concatenated into the SQL as table and column name, so records whose
                    // Db is not made only of word characters are skipped.
                    if (!System.Text.RegularExpressions.Regex.IsMatch(hz.Db ?? string.Empty, @"^\w+$"))
                        continue;
                    //计算各个范围下的数量
                    Sql sql = new Sql();
                    sql.Append("SELect SUM(");
                    sql.Append(hz.Db);
                    sql.Append(")*");
                    sql.Append(hz.Xs.ToString());
                    sql.Append("*");
                    sql.Append(hz.Yoqdl.ToString());
                    sql.Append(" as value,");
                    sql.Append(hz.Db);
                    sql.Append(".scid AS KEY FROM ");
                    sql.Append(hz.Db);
                    sql.Append(" GROUP BY ");
                    sql.Append(hz.Db);
                    sql.Append(".scid");
                    var dt = projectDoc.GetTable(sql);

                    if (dt.Rows.Count == 0)
                        continue;

                    foreach (DataRow row in dt.Rows)
                    {
                        var rangeId = row["KEY"].ToString();
                        var range = projectDoc.GetElementById<Range>(rangeId);
                        // Each value is divided by Xs again before it is added to slot DbFlag-1,
                        // so the net amount is the sum times Yoqdl: a sum of 10 with Xs 2 and
                        // Yoqdl 1 yields 20 and adds 10. Each scid must name a Range in the
                        // document.
                        range.DZJE[hz.DbFlag - 1] += row["value"].ToStringValue().ToDecimal() / hz.Xs;
                    }
                }
            }
        }
    #endregion

        /// <summary>
        /// Format generations of the source file; the zero member dz16 is what an unset DzVer
        /// holds.
        /// </summary>
        internal enum DzVersion
        {
            dz16 = 0,
            dz17 = 1,
            dz24 = 2,
        }

        /// <summary>
        /// Producing software of the source file; 未知 is the zero value and belongs to neither
        /// IsCxGc nor IsHmDsGc.
        /// </summary>
        public enum SoftWareKind
        {
            未知 = 0,
            晨曦 = 1,
            海迈 = 2,
            大盛 = 3,
            五星 = 4,
            广联达 = 5,
            新点 = 6,
        }
}
}
