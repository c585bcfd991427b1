using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using RaldaZa.QD2013.Model;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Text fields live in ElementXm extension properties, while the numeric amounts are plain
    /// properties on this line.
    /// </summary>
    [Serializable]
    public class ZpsClItem : ValuationElement
    {
        private string _debh;
        private string _fsNames;
        private string _degcl;
        private string _cc;

        public ZcValueStoreInfo SQ
        {
            // SQ is created on first read and never returns null.
            get { return _sq = _sq ?? new ZcValueStoreInfo(); }
            set { _sq = value; }
        }

        private ZcValueStoreInfo _sq;

        private ElementXm _elementXm;

        /// <summary>
        /// The line's extension store: its code, its text fields and its link data.
        /// </summary>
        public ElementXm ElementXm
        {
            get { return _elementXm = _elementXm ?? new ElementXm(); }
            set { _elementXm = value; }
        }

        /// <summary>
        /// The value stored in the extension store, without the SQ overrides of GetExtPropValue.
        /// </summary>
        private object BaseGetExtPropValue(string name)
        {
            return ElementXm.ExtPropValue(name);
        }

        /// <summary>
        /// As BaseGetExtPropValue; with storedOnly the value is read from the store even where
        /// the element holds a property of that name.
        /// </summary>
        private object BaseGetExtPropValue(string name, bool storedOnly)
        {
            object value = null;
            if (!storedOnly && base.GetExtPropValue(name, ref value))
            {
                return value;
            }
            return ElementXm.ExtPropValue(name);
        }

        private void BaseSetExtPropValue(string name, object value)
        {
            ElementXm.SetExtPropValue(name, value);
        }

        /// <summary>
        /// 删除前处理辅材垫付关系
        /// </summary>
        public override void BeforeDelete()
        {
            // The unit and SQ are cleared before the links are walked, so the deleted line no
            // longer contributes a fixed value.
            DEDW = string.Empty;
            SQ.SQ = 0;

            var xdata = ElementXm.StoreXml ?? string.Empty;
            var zcgx = xdata.FromXEle().Elements(">Ds")
                    .Where(p => p.Attribute("ID").Value == "ZCGX")
                    .FirstOrDefault();
            // With no ZCGX group the sequence is empty and nothing is unlinked.
            var gxList = zcgx == null ? new List<XElement>().AsEnumerable() : zcgx.Elements(">d");
            foreach (var rs in gxList)
            {
                // A link without a numeric ZId attribute throws here, and the links after it are
                // then left uncleared.
                var zid = int.Parse(rs.Attribute("ZId").Value);
                // A ZId that does not resolve to a ZpsClItem is skipped, both for the list cleanup
                // and for the FWDF reset.
                var item = this.Root.GetElementByZid(zid) as ZpsClItem;
                if (item != null)
                {
                    // Only entries flagged 暂估价 that carry neither 工程量 nor 定额直接输入含量 are dropped.
                    // Entries where the quantity was entered, or the content was typed directly,
                    // stay in the list.
                    item.DeSlGxList.RemoveAll(p => ((int)p[2] & (int)DeSlFlag.暂估价) == (int)DeSlFlag.暂估价
                    && ((int)p[2] & (int)DeSlFlag.工程量) != (int)DeSlFlag.工程量
                    && ((int)p[2] & (int)DeSlFlag.定额直接输入含量) != (int)DeSlFlag.定额直接输入含量);
                    // This has to follow RemoveAll, because the quota items are recalculated from
                    // the list as it stands after the removal.
                    item.ChangeZhblDeSl();
                }

                if (item != null)
                {
                    item.SQ.FWDF = 0;
                }
            }
        }

        /// <summary>
        /// 获取子元素中的设计扩展属性值
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override object GetExtPropValue(string name)
        {
            object value = null;
            // Names are matched by prefix, and the first match in this order wins. These overrides
            // apply only while SQ.SQ > 0; otherwise every name falls through to the stored value.
            string[] sdProps = { "ZP_QDSL", "ZP_SL", "ZP_JE", "ZP_SFCXCL", "ZP_GLFCHZBZ", "ZP_DZSB_BZWJ_JE" };
            foreach (string s in sdProps)
            {
                if (name.StartsWith(s))
                {
                    if (SQ.SQ > 0)
                    {
                        if (s == "ZP_QDSL")
                            return 0.0;
                        if (s == "ZP_SL")
                            return GetZcSl(null);
                        if (s == "ZP_JE")
                            return GetZcJE(null);
                        if (s == "ZP_SFCXCL")
                            return GetZcIsBk(null);
                        if (s == "ZP_GLFCHZBZ")
                            return GetZcHz(null);
                        if (s == "ZP_DZSB_BZWJ_JE")
                        {
                            double dzJe = 0;
                            double.TryParse(BaseGetExtPropValue(name, true) + "", out dzJe);
                            // The base value is increased by the rounded gap between the computed
                            // fixed value and SQ. For example, base 10, GetZcDz 105 and SQ 100
                            // give 15. A base value that does not parse counts as 0.
                            dzJe += Math.Round(GetZcDz() - SQ.SQ, 0.07.ToRoundDecs());
                            return dzJe;
                        }

                        return GetZcDz();
                    }
                }
            }

            value = BaseGetExtPropValue(name);
            return value;
        }

        /// <summary>
        /// 定额单位
        /// </summary>
        public string DEDW
        {
            get
            {
                return ElementXm.ExtPropValue("DEDW") + "";
            }
            set
            {
                ElementXm.SetExtPropValue("DEDW", value);
            }
        }

        public void AddDeDw(string dw)
        {
            // Each call appends "- " and the unit. For example, an empty value, then "m", then
            // "kg" gives "- m- kg".
            ElementXm.SetExtPropValue("DEDW", ElementXm.ExtPropValue("DEDW") + "- " + dw);
        }

        public string BH
        {
            get { return ElementXm.BH; }
            set { ElementXm.BH = value; }
        }

        /// <summary>
        /// 定额编号
        /// </summary>
        public string DEBH
        {
            get { return _debh + ""; }
            set { _debh = value; }
        }

        public string DEGCL
        {
            get
            {
                // The stored DEGCL must parse as an integer. An absent value reaches int.Parse as
                // an empty string and throws.
                return ((DeSlFlag)int.Parse(ElementXm.ExtPropValue("DEGCL") + "") & DeSlFlag.工程量) != 0 ? "QD.GCLTAG" : string.Empty;
            }
            set { _degcl = value; }
        }

        /// <summary>
        /// 是否是输入工程量
        /// </summary>
        public bool QZGCL
        {
            get
            {
                return ((DeSlFlag)int.Parse(ElementXm.ExtPropValue("DEGCL") + "")).HasFlag(DeSlFlag.工程量);
            }
            set
            {
                // Only the 定额直接输入含量 bit of the stored flags survives, and 工程量 is set from the
                // value. For example, stored 工程量|定额直接输入含量 with value false leaves just 定额直接输入含量.
                var v = value ? (int)DeSlFlag.工程量 : 0;
                v |= (int)(((DeSlFlag)int.Parse(ElementXm.ExtPropValue("DEGCL") + "")) & DeSlFlag.定额直接输入含量);
                ElementXm.SetExtPropValue("DEGCL", ((int)v));
            }
        }

        /// <summary>
        /// 综合比例
        /// </summary>
        public string ZHBL
        {
            get
            {
                return ElementXm.ExtPropValue("ZHBL") + "";
            }
            set
            {
                ElementXm.SetExtPropValue("ZHBL", value);
            }
        }

        /// <summary>
        /// 材料名称
        /// </summary>
        public string CLMC
        {
            get { return ElementXm.ExtPropValue("CLMC") + ""; }
            set { ElementXm.SetExtPropValue("CLMC", value); }
        }

        /// <summary>
        /// 材料规格
        /// </summary>
        public string CLGG
        {
            get { return ElementXm.ExtPropValue("CLGG") + ""; }
            set { ElementXm.SetExtPropValue("CLGG", value); }
        }

        /// <summary>
        /// 计量单位
        /// </summary>
        public string CLDW
        {
            get { return ElementXm.ExtPropValue("CLDW") + ""; }
            set { ElementXm.SetExtPropValue("CLDW", value); }
        }

        /// <summary>
        /// 外资分类
        /// </summary>
        public string WZFL
        {
            get { return ElementXm.ExtPropValue("WZFL") + ""; }
            set { ElementXm.SetExtPropValue("WZFL", value); }
        }

        /// <summary>
        /// 材料类别
        /// </summary>
        public string ZCLB
        {
            get { return ElementXm.ExtPropValue("ZCLB") + ""; }
            set { ElementXm.SetExtPropValue("ZCLB", value); }
        }

        /// <summary>
        /// 换料ID
        /// </summary>
        public long HlIdent
        {
            get { return int.Parse(ElementXm.ExtPropValue("HlIdent") + ""); }
            set { ElementXm.SetExtPropValue("HlIdent", value.ToString()); }
        }

        /// <summary>
        /// JD总包归集类型
        /// </summary>
        public string GSJD
        {
            get { return ElementXm.ExtPropValue("GSJD") + ""; }
            set { ElementXm.SetExtPropValue("GSJD", value); }
        }

        /// <summary>
        /// 数量
        /// </summary>
        public double SL { get; set; }

        /// <summary>
        /// 扣损量(损耗调整后的量)
        /// </summary>
        public double SHL { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public double DJ { get; set; }

        /// <summary>
        /// 合价
        /// </summary>
        public double HJ
        {
            get;
            set;

        }

        /// <summary>
        /// 定值
        /// </summary>
        public double DZ { get; set; }

        /// <summary>
        /// 消耗百分比
        /// </summary>
        public double BZXS { get; set; }

        /// <summary>
        /// 含值
        /// </summary>
        public double HZ { get; set; }

        /// <summary>
        /// 人员工日
        /// </summary>
        public double RY
        {
            get;
            set;
        }

        /// <summary>
        /// 技工工日
        /// </summary>
        public double QY
        {
            get;
            set;
        }

        /// <summary>
        /// 材料机械工日
        /// </summary>
        public double CY
        {
            get;
            set;
        }

        /// <summary>
        /// 运输类型(1漆GS,2漆HZ)
        /// </summary>
        public string YSLX { get; set; }

        /// <summary>
        /// 供应方式Product_SourceMode
        /// </summary>
        public string GYFS
        {
            // Writes are discarded, and the value always follows WZFL.
            get { return ClFlCz.GetFirstFl(WZFL) + ""; }
            set { }
        }

        /// <summary>
        /// 甲供数量
        /// </summary>
        public double JGSL { get; set; }

        /// <summary>
        /// 甲供比例
        /// </summary>
        public double JGBL
        {
            get
            {
                double jgbl = 0;
                if (JGSL > 0)
                {
                    // With SL at 0 the divisor is 1, so the ratio equals JGSL. For example, JGSL
                    // 30 and SL 120 give 0.25. When JGSL is 0 or less, the ratio is 0.
                    jgbl = Math.Round(JGSL / (SL == 0 ? 1 : SL), CalcConstant.DecsRateSl);
                }
                return jgbl;
            }
            set { }
        }

        /// <summary>
        /// 外资市场(0自营,1自供)
        /// </summary>
        public string WZSX { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string BZ { get; set; }

        /// <summary>
        /// 厂家
        /// </summary>
        public string CC
        {
            get { return _cc + ""; }
            set { _cc = value; }
        }

        /// <summary>
        /// 甲设说明(甲设买断)
        /// </summary>
        public string JSS { get; set; }

        /// <summary>
        /// 损耗总数量
        /// </summary>
        public double SLWLL { get; set; }

        /// <summary>
        /// 正价损耗量
        /// </summary>
        public double YTWLL
        {
            get
            {
                // Only a positive DJ counts as priced loss. A DJ of exactly 0 goes to STWLL, and a
                // negative DJ yields 0 in both.
                return DJ > 0 ? SLWLL : 0;
            }
        }

        /// <summary>
        /// 议价损耗量
        /// </summary>
        public double STWLL
        {
            get
            {
                return DJ == 0 ? SLWLL : 0;
            }
        }

        /// <summary>
        /// 设定单价
        /// </summary>
        public double TLDJ { get; set; }

        /// <summary>
        /// 正价损耗合价
        /// </summary>
        public double YTWLHJ
        { get { return YTWLL * DJ; } }

        /// <summary>
        /// 议价损耗合价(即未完正价材料费)
        /// </summary>
        public double TLBZHJ
        { get { return STWLL * TLDJ; } }

        [XmlIgnore]
        public string SlExp
        {
            get
            {
                // This reads the base store directly, so the SQ-driven override in GetExtPropValue
                // never replaces the expression.
                return BaseGetExtPropValue("ZP_SL") + "";
            }
            set
            {
                BaseSetExtPropValue("ZP_SL", value);
            }
        }

        /// <summary>
        /// 获取子目中各子要素的量合计
        /// </summary>
        /// <returns></returns>
        public override double GetJe()
        {
            var clmc = ElementXm.ExtPropValue("CLMC") + "";
            // This sums SHL times DJ over lines with ClsPsType 1 whose ClmcFs appears in this
            // line's name list.
            return Root.ZpClList.Where(p => p.ClsPsType == 1).Where(p => IsInFsNames(p.ElementXm.ExtPropValue("ClmcFs") + "")).Sum(p => (p as ZpsClItem).SHL * p.DJ);

        }

        public ZpsClItem GetTopXm()
        {
            if (ListType == ZpsClListType.定额及子目)
            {
                return null;
            }

            var topItem = this;
            while (true)
            {
                // The climb stops at the first parent that is not a material line.
                var item = topItem.Parent as ZpsClItem;
                if (item == null)
                    break;
                topItem = item;
            }

            return topItem;
        }

        [XmlIgnore]
        public bool IsTopItem
        {
            //是否是材料的第一级项目
            get
            {
                // A material is top-level when its parent is a quota item.
                return Parent is ZpsDeItem;
            }
        }

        [XmlIgnore]
        public ZpsClListType ListType
        {
            get { return ZpsClListType.材料机械; }
        }

        /// <summary>
        /// 重写，以材料的第一级项目作为排序开始
        /// </summary>
        /// <param name="isNew"></param>
        /// <returns></returns>
        public override IElementList GetChildElementList(bool isNew = false)
        {
            var list = base.GetChildElementList(isNew);
            if (IsTopItem)
            {
                // The children of a top-level material lose their parent, so ordering starts at
                // the material's first level.
                list.Cast<Element>().ForEach(p => p.Parent = null);
            }
            return list;
        }

        public ZpsClList ZpsClItems
        {
            get { return _zpsClItems = _zpsClItems ?? new ZpsClList(); }
            set { _zpsClItems = value; }
        }

        private ZpsClList _zpsClItems;

        /// <summary>
        /// 逐个添加定额编号
        /// </summary>
        /// <param name="bh"></param>
        public void AddDeBh(string bh)
        {
            // Quota numbers are comma-joined, and the first one is taken as is.
            DEBH = DEBH.IsBlank() ? bh : DEBH + "," + bh;
        }

        #region 支持子目的关联选择项计算系数使用
        /// <summary>
        /// 得到相应子目的定价
        /// </summary>
        /// <returns></returns>
        public double GetZcDj()
        {
            return DJ;
        }
        /// <summary>
        /// 得到相应子目的定值
        /// </summary>
        /// <returns></returns>
        public double GetZcDz()
        {
            // The fixed value is computed only while SQ.SQ > 0, and is 0 otherwise.
            if (SQ.SQ > 0)
                return SQ.ClacDz(this);

            return 0;
        }
        #endregion

        public double DZ1 { get; set; }

        public void AddDeSL(string sl)
        {
            var tsl = SlGsManage.GetSlExp(SlExp, sl);
            // Quantities accumulate across calls rather than replace SL.
            SL += tsl;
        }

        [XmlIgnore]
        public List<object[]> DeSlGxList
        {
            get { return _deSlGxList = _deSlGxList ?? new List<object[]>(); }
        }

        private List<object[]> _deSlGxList;

        /// <summary>
        /// 判断当前材料是否是输入工程量
        /// </summary>
        /// <returns></returns>
        public bool IsQZGCL()
        {
            // This is true when any entry carries both 暂估价 and 工程量.
            return DeSlGxList.Any(p => ((int)p[2] & (int)DeSlFlag.暂估价) == (int)DeSlFlag.暂估价
                                                    && ((int)p[2] & (int)DeSlFlag.工程量) == (int)DeSlFlag.工程量);
        }

        /// <summary>
        /// 改变对应定额计算式中暂估价的含量部分重计算其
        /// </summary>
        public void ChangeZhblDeSl()
        {
            // Only quota items that reference this BH in their material or machine lists, and that
            // are provisional-price types, are adjusted.
            Root.GetDeItems().Where(p => p.ZpsClItems.Any(i => i.BH == BH) || p.ZpsJxItems.Any(i => i.BH == BH))
                .Where(p => p.IsYjZgj() || p.IsZdmxZgj() || p.IsZgjHz())
                .ToList().ForEach(p => p.Adjust());
        }

        /// <summary>
        /// 是否是甲供材料
        /// </summary>
        public bool IsJGCL
        {
            get
            {
                // A null WZFL is compared as an empty string, so the comparison itself does not
                // throw.
                return (WZFL + "").Equals(MaterialSource.甲供材料.GetDescription())
                       || (WZFL + "").Equals(MaterialSource.甲供设备.GetDescription());
            }
        }
        /// <summary>/// 是否是甲供设备
        /// </summary>
        public bool IsJGSB
        {
            get
            {
                return (WZFL + "").Equals(MaterialSource.甲供设备.GetDescription());
            }
        }

        /// <summary>/// 是否是甲定设备
        /// </summary>
        public bool IsJDSB
        {
            get
            {
                return (WZFL + "").Equals(MaterialSource.甲定设备.GetDescription());
            }
        }

        /// <summary>
        /// 是否是乙供材料(含暂估价)
        /// </summary>
        public bool IsYGCL
        {
            get
            {
                // 暂估价 counts both as 乙供材料 here and as 乙供设备 in IsYGSB.
                return (WZFL + "").Equals(MaterialSource.乙供材料.GetDescription())
                       || (WZFL + "").Equals(MaterialSource.暂估价.GetDescription());
            }
        }
        /// <summary>/// 是否是乙供设备(含暂估价)
        /// </summary>
        public bool IsYGSB
        {
            get
            {
                return (WZFL + "").Equals(MaterialSource.乙供设备.GetDescription())
                       || (WZFL + "").Equals(MaterialSource.暂估价.GetDescription());
            }
        }

        /// <summary>
        /// 无用列-标识
        /// </summary>
        public string MarkSymbol { get; set; }

        /// <summary>
        /// 无用列-标签
        /// </summary>
        public int MarkColor { get; set; }



        private bool IsInFsNames(string x)
        {
            // The name list must be comma-terminated. For example, "A,B," matches "A" and "B".
            return _fsNames.Contains(x + ",");
        }

        // Plain values the callers read and write; each keeps the value last set.
        public int ChildCount { get; set; }
        public decimal ClSl { get; set; }
        public decimal ClSyl { get; set; }
        public int CurChildCount { get; set; }
        public decimal GrSte { get; set; }
        public bool ISCJPS { get; set; }
        public bool IsGclObj { get; set; }
        public double JgfJe { get; set; }
        public int Kind { get; set; }
        public string Lbbm { get; set; }
        public string LeftClItems { get; set; } = "";
        [XmlIgnore]
        public XmItem[] LinkedXms { get; set; } = new XmItem[0];
        public string LjClmc { get; set; }
        public string Mc { get; set; }
        public double RL { get; set; }
        public double RL1 { get; set; }
        public bool Replaced { get; set; }
        public string SDDM { get; set; }
        public string SH { get; set; }
        public decimal StTzmoney { get; set; }
        public double XZX { get; set; }
        public double XZY { get; set; }
        public double XZZ { get; set; }
        public string XmBh { get; set; }
        public string YSLB { get; set; }
        public double ZDXZJ { get; set; }
        public string ZcFrom { get; set; }
        public string lb { get; set; }
        public string 根据取定价表关联取Period { get; set; }
        public string 根据取定价表关联取Xh2 { get; set; }
        public double JeTotal { get; set; }
        public double Slnum { get; set; }
        public string ClBm { get; set; }
        public string Min { get; set; }
        public string ext { get; set; }
        public double SbfJe { get; set; }
        public double XcjsrgfJe { get; set; }
        public string StampCode { get; set; }
        public string XmName { get; set; }
        public long BkID { get; set; }

        /// <summary>
        /// 材料行所在的整棵树：文档，不在文档中时为最上一级元素
        /// </summary>
        [XmlIgnore]
        public ZpsClRoot Root
        {
            get
            {
                Element top = Document;
                if (top == null)
                {
                    top = this;
                    while (top.Parent != null)
                        top = top.Parent;
                }
                return new ZpsClRoot(top);
            }
        }

        /// <summary>
        /// 配送类型（1 为辅材垫付的配送行，GetJe 合计这些行）
        /// </summary>
        public int ClsPsType
        {
            get { int value; int.TryParse(ElementXm.ExtPropValue("ClsPsType") + "", out value); return value; }
            set { ElementXm.SetExtPropValue("ClsPsType", value.ToString()); }
        }

        // 固定值（SQ.SQ > 0）时 ZP_ 扩展属性的取值：数量、金额（定值）、是否补库材料、含值

        private double GetZcSl(object param)
        {
            return SL;
        }

        private double GetZcJE(object param)
        {
            return GetZcDz();
        }

        private bool GetZcIsBk(object param)
        {
            return BkID > 0;
        }

        private double GetZcHz(object param)
        {
            return HZ;
        }

        /// <summary>
        /// 措施项目中的排序类别
        /// </summary>
        public ZpsClSortType SortOfCsxm { get; set; }

        /// <summary>
        /// 默认可替换的材料：乙供材料、乙供设备（含暂估价）
        /// </summary>
        public static bool IsReplaceableByDefault(ZpsClItem item)
        {
            return item.IsYGCL || item.IsYGSB;
        }

        /// <summary>
        /// 装材汇总的行所在的项目（汇总项或其定额）
        /// </summary>
        [XmlIgnore]
        public XmItem Xm { get; set; }

        /// <summary>
        /// 行显示的装材（项目的主材、设备行）；汇总项的行为空
        /// </summary>
        [XmlIgnore]
        public HLItem CurClItem { get; set; }

        /// <summary>
        /// 装材汇总树中节点的行（节点的 Tag）
        /// </summary>
        public static ZpsClItem FromNode(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            return node == null ? null : node.Tag as ZpsClItem;
        }

        /// <summary>
        /// The row of an installation material line of holder, under the summary item coded xmBh.
        /// </summary>
        public static ZpsClItem OfLine(XmItem holder, HLItem line, string xmBh)
        {
            ZpsClItem row = new ZpsClItem { Xm = holder, CurClItem = line };
            row.XmBh = xmBh;
            row.CurChildCount = 1;
            row.xh = XmItem.NormalizeXh(line.BH);
            row.UpdateClItemInfo();
            return row;
        }

        /// <summary>
        /// 运距(km)：装材行的扩展属性“运距”
        /// </summary>
        [XmlIgnore]
        public double YJ
        {
            get
            {
                double yj;
                return CurClItem != null && double.TryParse(CurClItem.GetExtPropValue("运距") + "", out yj) ? yj : 0;
            }
            set
            {
                if (CurClItem != null)
                    CurClItem.SetExPropValue("运距", value);
            }
        }

        /// <summary>
        /// 按装材行重新取行的编号、名称、规格、单位、数量、单价和标记
        /// </summary>
        public void UpdateClItemInfo()
        {
            if (CurClItem == null)
                return;
            BH = CurClItem.BH;
            CLMC = CurClItem.MC;
            CLGG = CurClItem.GG;
            CLDW = CurClItem.DW;
            SL = CurClItem.SL;
            DJ = CurClItem.DJ;
            MarkSymbol = CurClItem.YXMark;
        }

        /// <summary>
        /// 第 i 个下级行
        /// </summary>
        public ZpsClItem GetChild(int i)
        {
            return ZpsClItems[i];
        }

        /// <summary>
        /// 最后一个下级行；没有时为空
        /// </summary>
        [XmlIgnore]
        public ZpsClItem LastChild
        {
            get { return ZpsClItems.Count == 0 ? null : ZpsClItems[ZpsClItems.Count - 1]; }
        }

        /// <summary>
        /// 行所在的价表（BkID）
        /// </summary>
        [XmlIgnore]
        public long Bkid
        {
            get { return BkID; }
            set { BkID = value; }
        }

        /// <summary>
        /// 行的序号（装材库按它认出与价表关联的行）
        /// </summary>
        public string xh { get; set; }

        /// <summary>
        /// 行的编号（装材库的编号由项目编号的第三位起接上它）
        /// </summary>
        [XmlIgnore]
        public string Bh
        {
            get { return BH; }
        }

        /// <summary>
        /// 行与取定价表的关联；没有关联时无效
        /// </summary>
        [XmlIgnore]
        public ZcPriceLink Link
        {
            get { return _link = _link ?? new ZcPriceLink(); }
            set { _link = value; }
        }

        private ZcPriceLink _link;

        /// <summary>
        /// 可以由装材库取材料：装材行，或下面有装材的汇总行
        /// </summary>
        public bool CanAddMaterial()
        {
            return CurClItem != null || ZpsClItems.Count > 0;
        }

        /// <summary>
        /// 对每个下级行（含更下级）执行 each；一行的下级都做完后对该行执行 after
        /// </summary>
        public void ForEachChildAll(Action<ZpsClItem> each, Action<ZpsClItem> after)
        {
            foreach (ZpsClItem child in ZpsClItems.Cast<ZpsClItem>().ToList())
            {
                each(child);
                child.ForEachChildAll(each, after);
                after(child);
            }
        }

        /// <summary>
        /// 行及其下级按装材重新取信息
        /// </summary>
        public ZpsClItem UpdateMoreClItemInfo()
        {
            UpdateClItemInfo();
            foreach (ZpsClItem child in ZpsClItems)
                child.UpdateMoreClItemInfo();
            return this;
        }

        /// <summary>
        /// 把行的信息写回装材汇总树中它的节点
        /// </summary>
        public void ColumPaste()
        {
            RaldaZa.QD2013.装材汇总.装材汇总Form page = RaldaZa.QD2013.装材汇总.装材汇总Form.Shown;
            DevExpress.XtraTreeList.Nodes.TreeListNode node = page == null || page.IsDisposed ? null : page.Tree.FindNodeByTag(this);
            if (node == null)
                return;
            object[] values = { BH, CLMC, CLGG, CLDW, SL, DJ, MarkSymbol, YJ };
            for (int i = 0; i < values.Length && i < page.Tree.Columns.Count; i++)
                node.SetValue(page.Tree.Columns[i], values[i]);
        }

        /// <summary>
        /// 设定行的价差分析实际金额
        /// </summary>
        public void SetJJfxFactCost(double value)
        {
            JgfJe = value;
        }

        /// <summary>
        /// 行所在的最上一级行（汇总项）的价表单据
        /// </summary>
        public RaldaZa.QD2013.Model.AxZchzBill GetMostZcParentMnt(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            while (node != null && node.ParentNode != null)
                node = node.ParentNode;
            ZpsClItem top = FromNode(node) ?? this;
            return new AxZchzBill(top);
        }

        // 甲供清单的行（编号、名称、数量、单位）
        public string guid { get; set; }
        public string gzmc { get; set; }
        public string sl { get; set; }
        public string dw { get; set; }

        /// <summary>
        /// 套定额: the row's price tables (its own).
        /// </summary>
        [XmlIgnore]
        public long[] Bkids
        {
            get { return new[] { BkID }; }
        }

        /// <summary>
        /// The work the row stands in: its analysis project is the row's item (the unit is its parent).
        /// </summary>
        [XmlIgnore]
        public ZpsRowWork 当前工程
        {
            get { return new ZpsRowWork(Xm); }
        }

        /// <summary>
        /// The row's quantity formula (SlExp).
        /// </summary>
        [XmlIgnore]
        public ZpsSlNum SlNum
        {
            get { return new ZpsSlNum(SlExp); }
        }

        /// <summary>
        /// The row's item priced again.
        /// </summary>
        public void SetFxjj()
        {
            if (Xm != null)
                Xm.UpdateJe();
        }

        /// <summary>
        /// Whether a pricing analysis can be made for the row: it stands for an item.
        /// </summary>
        [XmlIgnore]
        public bool CanQuickGenJjOrIsSq
        {
            get { return Xm != null; }
        }

        /// <summary>
        /// Each item of the row that holds its main material itself, with no ration set on it yet.
        /// </summary>
        public void ForEachNotSetted(Action<XmItem> action)
        {
            if (Xm != null && Xm.XmItems.Count == 0 && Xm.CurClItem != null)
                action(Xm);
        }

        /// <summary>
        /// The kind (人/料/机/主/设) of the item's first line as the pricing analysis names it ("材" is "料").
        /// </summary>
        public string GetJjLbType(XmItem x)
        {
            HLItem line = x.GetJcSamp();
            return line == null ? "" : line.LB == "材" ? "料" : line.LB;
        }

        /// <summary>
        /// After 套定额: the row takes its line's values again; whether the row's item has a ration.
        /// </summary>
        public bool SetAndGetIsYdhItemLbl(int mode = 0)
        {
            UpdateClItemInfo();
            return Xm != null && Xm.XmItems.Count > 0;
        }

        /// <summary>
        /// The row's ration key (its item's).
        /// </summary>
        [XmlIgnore]
        public string YsdeKey
        {
            get { return Xm == null ? null : Xm.YsdeKey; }
        }

        /// <summary>
        /// The row takes the name, kind and amount given, then its line's other values.
        /// </summary>
        public void UpdateClItemInfo(string mc, string gyfs, string lb, double hj)
        {
            UpdateClItemInfo();
            Mc = mc;
            this.lb = lb;
            JeTotal = hj;
        }

        /// <summary>
        /// The catalog of rows the row stands in: a row's list (its parent row), a list itself (the
        /// entry the update's OK hands on).
        /// </summary>
        [XmlIgnore]
        public object DataZpsCatalog
        {
            get { return Parent as ZpsClItem ?? this; }
        }

        /// <summary>
        /// The row's value of a tree column: the property of that name, else the extended value.
        /// </summary>
        public object GetNodeValue(string fieldName)
        {
            System.Reflection.PropertyInfo property = fieldName == null ? null : GetType().GetProperty(fieldName);
            return property != null && property.GetIndexParameters().Length == 0 ? property.GetValue(this, null) : GetExtPropValue(fieldName);
        }

        /// <summary>
        /// Takes the row out of the list that holds it.
        /// </summary>
        public void Delete()
        {
            System.Collections.IList list = Owner as System.Collections.IList;
            if (list != null)
                list.Remove(this);
        }

        /// <summary>
        /// The row's haul values as they are now (运距设置 changes them), to be put back by undo.
        /// </summary>
        public IMemento SaveToMemento()
        {
            return new ZpsClHaulMemento(this);
        }

        private ZpsClHead _zpsClHead;

        /// <summary>
        /// 装材表头（三材类别、甲供主材）
        /// </summary>
        [XmlIgnore]
        public ZpsClHead ZPSClhead
        {
            get { return _zpsClHead ?? (_zpsClHead = new ZpsClHead()); }
            set { _zpsClHead = value; }
        }

        /// <summary>
        /// 审定类别: the row's material attribute (WZSX), empty when it has none.
        /// </summary>
        public string Audittype
        {
            get { return WZSX ?? ""; }
        }

        private static readonly string[] MarkSymbolNames = { "运输单价", "采购保管费", "损耗", "损耗金额", "采保损耗后单价", "运输损耗后单价", "输出框" };

        /// <summary>
        /// 行的字号（标记窗体设定；0 为默认）
        /// </summary>
        public int MarkFontSize { get; set; }

        /// <summary>
        /// Shows the row as the 标记 window asks (the request's symboltype, color, fontsize): a font
        /// request sets the row's font size only; otherwise symbol type 1..7 (运输单价, 采购保管费, 损耗,
        /// 损耗金额, 采保损耗后单价, 运输损耗后单价, 输出框) becomes its MarkSymbol (0: none) and the colour
        /// its MarkColor. The row's state before is added to the request's retList when it has one.
        /// </summary>
        public void AccessNodeType(Fxgc request)
        {
            if (request.retList != null)
                request.retList.Add(new ZpsClMarkMemento(this));
            if (request.fontsize > 0)
            {
                MarkFontSize = request.fontsize;
                return;
            }
            MarkSymbol = request.symboltype > 0 && request.symboltype <= MarkSymbolNames.Length ? MarkSymbolNames[request.symboltype - 1] : null;
            MarkColor = request.color;
        }
    }

    /// <summary>
    /// 装材行与取定价表的关联：有效时为价表的期数
    /// </summary>
    public class ZcPriceLink
    {
        public bool IsValid { get; set; }

        public string period { get; set; }
    }

    /// <summary>
    /// 主材设备在措施项目中的排序类别
    /// </summary>
    public enum ZpsClSortType
    {
        Unknow,
    }

    /// <summary>
    /// 材料分类文本的操作
    /// </summary>
    public static class ClFlCz
    {
        /// <summary>
        /// 分类文本中的第一个分类（以逗号、分号或斜杠分隔，去掉首尾空白）；null 或空文本为空串
        /// </summary>
        public static string GetFirstFl(string fl)
        {
            if (string.IsNullOrEmpty(fl))
                return string.Empty;
            return fl.Split(new[] { ',', '，', ';', '；', '/' })[0].Trim();
        }
    }

    /// <summary>
    /// 计算用的精度常量
    /// </summary>
    public static class CalcConstant
    {
        /// <summary> 比例（数量之比）保留的小数位数 </summary>
        public const int DecsRateSl = 4;
    }
}

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A 装材汇总 row's values before a change (a property change of the row, focused by its element).
    /// </summary>
    public abstract class ZpsClItemMemento : IMemento
    {
        protected ZpsClItemMemento(ZpsClItem item)
        {
            Item = item;
        }

        public ZpsClItem Item { get; private set; }

        public abstract IMemento Undo();

        public abstract void UndoIt();

        public void FocusToElement(Action<object> focusAction)
        {
            if (focusAction != null)
                focusAction(Item);
        }

        public IElement GetElement
        {
            get { return Item; }
        }

        public MementoKind GetKind()
        {
            return MementoKind.PropChange;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The mark (symbol, colour, font size) a 装材汇总 row had before AccessNodeType changed it; undoing puts it back.
    /// </summary>
    public class ZpsClMarkMemento : ZpsClItemMemento
    {
        private readonly string _markSymbol;
        private readonly int _markColor;
        private readonly int _markFontSize;

        public ZpsClMarkMemento(ZpsClItem item) : base(item)
        {
            _markSymbol = item.MarkSymbol;
            _markColor = item.MarkColor;
            _markFontSize = item.MarkFontSize;
        }

        public override IMemento Undo()
        {
            ZpsClMarkMemento redo = new ZpsClMarkMemento(Item);
            UndoIt();
            return redo;
        }

        public override void UndoIt()
        {
            Item.MarkSymbol = _markSymbol;
            Item.MarkColor = _markColor;
            Item.MarkFontSize = _markFontSize;
        }

    }

    /// <summary>
    /// The haul values (YSLB, ISCJPS, RL, XZX, XZY, XZZ, ZDXZJ) a 装材汇总 row had; undoing puts them back.
    /// </summary>
    public class ZpsClHaulMemento : ZpsClItemMemento
    {
        private readonly string _yslb;
        private readonly bool _iscjps;
        private readonly double _rl, _xzx, _xzy, _xzz, _zdxzj;

        public ZpsClHaulMemento(ZpsClItem item) : base(item)
        {
            _yslb = item.YSLB;
            _iscjps = item.ISCJPS;
            _rl = item.RL;
            _xzx = item.XZX;
            _xzy = item.XZY;
            _xzz = item.XZZ;
            _zdxzj = item.ZDXZJ;
        }

        public override IMemento Undo()
        {
            ZpsClHaulMemento redo = new ZpsClHaulMemento(Item);
            UndoIt();
            return redo;
        }

        public override void UndoIt()
        {
            Item.YSLB = _yslb;
            Item.ISCJPS = _iscjps;
            Item.RL = _rl;
            Item.XZX = _xzx;
            Item.XZY = _xzy;
            Item.XZZ = _xzz;
            Item.ZDXZJ = _zdxzj;
        }

    }

    /// <summary>
    /// What the 装材汇总 windows ask of a memento.
    /// </summary>
    public static class ZpsClMementoExtensions
    {
        /// <summary>
        /// Whether the memento keeps the row shown by node (of the tree the owner works on).
        /// </summary>
        public static bool IsOwner(this IMemento memento, object owner, DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            ZpsClMarkMemento mark = memento as ZpsClMarkMemento;
            return mark != null && mark.Item == ZpsClItem.FromNode(node);
        }
    }
}
