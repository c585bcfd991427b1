/*
 * Holds material-summary records and the rules for ordering them. HLRec copies an HLItem's
 * material fields when it is built, either from the HLItem with a computed material amount or,
 * through the second constructor, as a bare quota row with no HLItem. Its computed properties then
 * read back through HlItem, DeItem and clXm. These three are not serialized, and they must be set
 * before XmGCL, GetHlSlWithAttXs or the DE* properties are read. ComparisonClHzItem orders
 * ClHzItem values first by whether they have a DeTZ, then by quota sort number or by material
 * item. ClHzStatistics carries a single total.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using RaldaZa.QD2013.Model.工具类.预制构件;
using RaldaZa.Utility;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// A serializable holder for one total, ZJE.
    /// </summary>
    [Serializable]
    public class ClHzStatistics
    {
        public double ZJE;
    }

    /// <summary>
    /// Sorts ClHzItem values. _order reverses only the comparisons that go through CompareValue, so
    /// the DeTZ null checks and the ClItem comparison always run ascending.
    /// </summary>
    public class ComparisonClHzItem : Comparer<ClHzItem>
    {
        CaseInsensitiveComparer _objectCompare;
        ClOrder _order;
        bool _isDoDefaultOrder;
        bool _isDeOrder;
        public ComparisonClHzItem(ClOrder aOrder, bool aIsDoDefaultOrder, bool aIsDeOrder)
            : base()
        {
            _objectCompare = new CaseInsensitiveComparer();
            _order = aOrder;
            _isDoDefaultOrder = aIsDoDefaultOrder;
            _isDeOrder = aIsDeOrder;
        }
        /// <summary>
        /// Gives every item the same constant, so any comparison through it returns 0 and leaves
        /// the items tied.
        /// </summary>
        int GetDefaultOrder(ClHzItem hzItem)
        {
            return CLConst.DEFAULT_ORDERBASE;
        }
        int CompareValue(double value1, double value2)
        {
            // Descending order swaps the arguments: values 3 and 5 compare as negative ascending
            // but positive descending, which puts 5 first.
            if (_order == ClOrder.Order_Desc)
            {
                return _objectCompare.Compare(value2, value1);
            }
            return _objectCompare.Compare(value1, value2);
        }
        public override int Compare(ClHzItem item1, ClHzItem item2)
        {
            // An item that is null is handed to CaseInsensitiveComparer, which ranks null before
            // any item and treats two nulls as equal.
            if (item1 == null || item2 == null)
            {
                return _objectCompare.Compare(item1, item2);
            }
            if (_isDoDefaultOrder)
            {
                return CompareValue(GetDefaultOrder(item1), GetDefaultOrder(item2));
            }
            else
            {
                // Items without DeTZ sort before items that have it, and two items without it tie
                // through the default order.
                if (item1.DeTZ == null)
                {
                    if (item2.DeTZ == null)
                    {
                        return CompareValue(GetDefaultOrder(item1), GetDefaultOrder(item2));
                    }
                    else
                    {
                        return -1;
                    }
                }
                if (item2.DeTZ == null)
                {
                    return 1;
                }
                // XMPx is cast to double so it can share CompareValue, which means _order applies
                // here.
                if (_isDeOrder)
                {
                    return CompareValue((double)item1.DeItem.XMPx, (double)item2.DeItem.XMPx);
                }
                else
                {
                    // ClItem values are compared case-insensitively when both are strings.
                    // Otherwise CaseInsensitiveComparer falls back to the default comparison,
                    // which needs them to implement IComparable.
                    return _objectCompare.Compare(item1.ClHzModel.ClItem, item2.ClHzModel.ClItem);
                }
            }
        }
    }
    [Serializable]
    public class HLRec : Element
    {
        /// <summary>
        /// Binary serialization skips HlItem, so it is null after deserializing. The copied fields
        /// below keep the data, and BH falls back to CLBH.
        /// </summary>
        [NonSerialized]
        public HLItem HlItem;
        /// <summary>
        /// Backing fields of GCL and CLYL. Binary serialization keeps them, while XML serialization
        /// writes neither, because they are private and their properties are XmlIgnore.
        /// </summary>
        double _gcl;
        double _clyl;

        // Values copied from the HLItem when the record is made; each keeps the value last set.
        public bool JzrgzccItem;
        public bool SBJxItem;
        public bool ZccjItem;
        public string CLLXSS;
        public string MXMph;
        public string CLBH;
        public string CLDW;
        public double Sl;
        public double ZGCBDJ;
        public double RGJJ;
        public double Jj;
        public bool JlDwItem;
        public double ZJL;
        public double XSL;
        public string WZ;
        public double PSL;
        public string CLMC;
        public int CLXMPx;
        public string 基价材料BigType;
        public string 基价材料MidType;
        public string 基价材料SmallType;
        /// <summary> 清单标准单位（预制构件配置中按分项名称取得） </summary>
        public string QDBZDW;
        /// <summary> 消耗量所在的定额子目 </summary>
        [NonSerialized]
        public DeItem DeItem;
        /// <summary> 材料所属的清单项目 </summary>
        [NonSerialized]
        public ClXm clXm;
        /// <summary> 标准人工是否按清单工程量匹配 </summary>
        public bool BzrgTypeMatchXmGcl;

        /// <summary>
        /// Copies the HLItem's fields, taking GCL from the item and CLYL from the caller; hlItem
        /// must not be null.
        /// </summary>
        public HLRec(HLItem hlItem, double clyl, string name = null)
        {
            HlItem = hlItem;
            JzrgzccItem = HlItem.JzrgzccItem;
            SBJxItem = HlItem.SbJxItem;
            ZccjItem = HlItem.ZccjItem;

            CLLXSS = HlItem.CLLXSS;
            MXMph = HlItem.MXMph;
            CLBH = HlItem.Clbh;
            CLDW = HlItem.DW;
            Sl = HlItem.SL;
            ZGCBDJ = HlItem.ZGCBDJ;
            RGJJ = HlItem.RGJJ;
            Jj = HlItem.JJ;
            JlDwItem = HlItem.JlDwItem;
            ZJL = HlItem.ZJL;
            XSL = HlItem.XSL;
            WZ = HlItem.WZ;
            PSL = HlItem.PSL;
            CLMC = HlItem.MC;
            CLXMPx = HlItem.CLXMPx;
            基价材料BigType = HlItem.基价材料BigType;
            基价材料MidType = HlItem.基价材料MidType;
            基价材料SmallType = HlItem.基价材料SmallType;

            GCL = HlItem.GCL;
            CLYL = clyl;

            // With a name, FXMC is set and QDBZDW is looked up in Qdzc, whose first read loads the
            // ini file. A name missing from that table throws KeyNotFoundException.
            if (name != null)
            {
                FXMC = name;
                QDBZDW = YzgjHelper.Qdzc[name];
            }
        }

        /// <summary> 税率、风险系数（%）、含税市场价与价格的来源标志（BsSign 的整数文本） </summary>
        public double Shuil;
        public double Fxxs;
        public double Sj_Hsj;
        public string Sign;

        /// <summary> 记录的消耗量 </summary>
        public HLItem GetObject()
        {
            return HlItem;
        }

        /// <summary> 消耗量的记录，材料用量为消耗量的数量（SL，每单位所属项目）乘以所属项目（定额或清单）的数量；不在项目下的取其数量 </summary>
        public static explicit operator HLRec(HLItem hlItem)
        {
            XmItem xmItem = hlItem.GetXmItem();
            // No name is passed, so FXMC and QDBZDW stay null and GetHlSlWithAttXs sums over every
            // quota row.
            return new HLRec(hlItem, xmItem == null ? hlItem.SL : hlItem.SL * xmItem.SL);
        }

        [XmlIgnore]
        public string DEBH { get { return DeItem.DEBH; } }
        [XmlIgnore]
        public string DEMC { get { return DeItem.DEMC; } }
        [XmlIgnore]
        public string DEDW { get { return DeItem.DEDW; } }
        [XmlIgnore]
        public double XmGCL
        {
            get
            {
                // Both branches read clXm, which is not serialized and must be set first.
                if (BzrgTypeMatchXmGcl)
                {
                    var page = clXm.QdItem.Clxx as PageItem;
                    if (page != null)
                    {
                        return page.GCLTZ;
                    }
                    // Excluded rows still count in the divisor: Gcl 10, 20 and an excluded 30
                    // give (10+20)/3 = 10. No rows gives 0/0, which is NaN.
                    return clXm.QdItem.DeItems.Where(p => p.BZRGTYPE != BzrgType.仅作为人工工日汇总).ToList().Sum(p => p.Gcl) / clXm.QdItem.DeItems.Count;
                }
                return clXm.ClXmHzGcl;
            }
        }
        [XmlIgnore]
        public double GCL
        {
            get { return _gcl; }
            set { _gcl = value; }
        }

        [XmlIgnore]
        public double CLYL
        {
            get { return _clyl; }
            set { _clyl = value; }
        }

        [XmlIgnore]
        public string FXMC { get; }

        public double GetHlSlWithAttXs()
        {
            // The list quota's own factor applies only when IsConvertHz is on. If its Extend is
            // not an XmGclAndXs, a fresh XmGclAndXs is used instead, and an empty DeItems list
            // then makes First throw.
            var xmGclSlXs = CxMain.ClHeperConfigInfo.IsConvertHz ? (clXm.QdItem.Extend as YzglDj.ClDjHelper.ClDj_LubDj_GjMxHelper.XmGclAndXs ?? (from p in clXm.QdItem.DeItems select new YzglDj.ClDjHelper.ClDj_LubDj_GjMxHelper.XmGclAndXs()).First()).Xs : 1;
            // The divisor sums Gcl times each quota row's factor. It covers the rows whose Xmmc
            // equals FXMC when FXMC is set, and all rows otherwise. It is computed even when
            // conversion is off.
            var xs = FXMC != null
                ? clXm.QdItem.DeItems.Where(p => p.Xmmc == FXMC).ToList().Sum(p => p.Gcl * (p.Extend as YzglDj.ClDjHelper.ClDj_LubDj_GjMxHelper.XmGclAndXs ?? (from x in clXm.QdItem.DeItems select new YzglDj.ClDjHelper.ClDj_LubDj_GjMxHelper.XmGclAndXs()).First()).Xs)
                : clXm.QdItem.DeItems.Sum(p => p.Gcl * (p.Extend as YzglDj.ClDjHelper.ClDj_LubDj_GjMxHelper.XmGclAndXs ?? (from x in clXm.QdItem.DeItems select new YzglDj.ClDjHelper.ClDj_LubDj_GjMxHelper.XmGclAndXs()).First()).Xs);
            // Worked case with conversion on: HzXs 100, rows with Gcl 10 and 30 and factor 1, list
            // factor 2 and GCL 5 give 5 * 100 / 40 * 2 = 25. A zero divisor gives infinity or NaN.
            // With conversion off the result is just GCL.
            return GCL * (CxMain.ClHeperConfigInfo.IsConvertHz ? CxMain.ClHeperConfigInfo.HzXs / xs : 1) * xmGclSlXs;
        }

        /// <summary> 所记录消耗量的规格 </summary>
        [XmlIgnore]
        public string Gg { get { return HlItem.GG; } }

        /// <summary> 所记录消耗量的类别 </summary>
        [XmlIgnore]
        public string Lb { get { return HlItem.LB; } }

        /// <summary> 所记录消耗量的材料类型（ClLxEnum 的整数） </summary>
        [XmlIgnore]
        public int Lx { get { return HlItem.Lx; } }

        /// <summary>
        /// 名称与规格，如“水泥 P.O42.5”；没有规格时只是名称（列出找不到对应材料的记录时用）
        /// </summary>
        public string GetMCGGString()
        {
            // Reads Gg through HlItem, so records built by the quota-row constructor cannot call
            // it.
            return string.IsNullOrEmpty(Gg) ? CLMC : CLMC + " " + Gg;
        }

        /// <summary> 记录的消耗量的编码 </summary>
        public string HLITEM_CODE
        {
            get { return HlItem == null ? null : HlItem.Code; }
        }

        /// <summary> 记录的消耗量的编码 </summary>
        public string BH
        {
            // Records without an HLItem, whether deserialized or built as quota rows, report the
            // copied CLBH.
            get { return HlItem == null ? CLBH : HlItem.BH; }
        }

        /// <summary> 记录按其消耗量重新取得的编码、名称与单位 </summary>
        public ClhzDynamics Dynamics
        {
            get
            {
                // Each read makes a new ClhzDynamics. Its action, when run, overwrites CLBH, CLMC
                // and CLDW from the current HlItem, and does nothing when there is none.
                return new ClhzDynamics(() =>
                {
                    if (HlItem == null)
                        return;
                    CLBH = HlItem.BH;
                    CLMC = HlItem.MC;
                    CLDW = HlItem.DW;
                });
            }
        }

        /// <summary> 记录的消耗量 </summary>
        public static implicit operator HLItem(HLRec rec)
        {
            return rec == null ? null : rec.HlItem;
        }

        /// <summary> 一条相关定额的记录：定额编号、名称、单位，工程量、材料用量与分项名称（没有所记录的消耗量） </summary>
        public HLRec(string debh, string demc, string dedw, double gcl, double clyl, string fxmc)
        {
            // HlItem stays null, so BH, HLITEM_CODE and GetObject return null, while Gg, Lb and Lx
            // cannot be read.
            DeItem = new DeItem { BH = debh, MC = demc, DW = dedw };
            GCL = gcl;
            CLYL = clyl;
            FXMC = fxmc;
        }
    }
}
