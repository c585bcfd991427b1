using RaldaZa.Framework.Core;
using System;
using System.Linq;
using RaldaZa.Framework.Extension;
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 预算费率
    /// </summary>
    [Serializable]
    public partial class FlItem : FlBaseItem<FlList>
    {
        private bool _isDef;
        /// <summary>
        /// 默认的费率分类
        /// </summary>
        public bool IsDef
        {
            get { return _isDef; }
            set
            {
                _isDef = value;
            }
        }


        private bool _isShow = false;
        /// <summary>
        /// 是否显示在前台界面中
        /// </summary>
        public bool IsShow
        {
            get { return _isShow; }
            set
            {
                _isShow = value;
            }
        }

        string _ascription;
        /// <summary>
        /// 专业
        /// </summary>
        public string Ascription
        {
            get { return _ascription; }
            set { _ascription = value; }
        }

        string _gclb;
        /// <summary>
        /// 工程类别
        /// </summary>
        public string Gclb
        {
            get { return _gclb; }
            set { _gclb = value; }
        }

        /// <summary>
        /// 同步专业费率系数
        /// </summary>
        public void SynQtSpecialtyFl()
        {
            // Only rates that differ from 1 are pushed to QtList. A rate of 1 leaves the matching
            // entry unchanged.
            if (!Fl.ApproxEquals(1))
            {
                var zyName = "";
                // Only these three design-fee names map to a QtList entry. Any other name does
                // nothing.
                switch (Mc)
                {
                    case "电气专业设计稿费":
                        zyName = Str.dq;
                        break;
                    case "给排水专业设计稿费":
                        zyName = Str.gps;
                        break;
                    case "通风空调专业设计稿费":
                        zyName = Str.kt;
                        break;
                    default:
                        break;
                }
                if (!String.IsNullOrEmpty(zyName))
                {
                    // Global.CurrentProject must be set. The first entry with a matching Name is
                    // used.
                    var qt = Global.CurrentProject.OK.QtList.FirstOrDefault(x => x.Name == zyName);
                    // Skipped when the rate already matches, so the flag is not toggled
                    // needlessly.
                    if (qt != null && !qt.FeeRate.ApproxEquals(Fl))
                    {
                        // The flag is off only while FeeRate is written. It is then set to true
                        // regardless of its earlier value.
                        qt.ChangeFeeRateByFlmc = false;
                        qt.FeeRate = Fl;
                        qt.ChangeFeeRateByFlmc = true;
                    }
                }
            }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public System.DateTime CreateDate { get; set; }
        public string DeTableId { get; set; }
        public double Dwsl { get; set; }
        public string FL_LB { get; set; }
        public int FlType { get; set; }
        public string Flbm { get; set; }
        public string Flmc { get; set; }
        public bool IsReadOnly { get; set; }
        public string Ltype { get; set; }
        public string ParentId { get; set; }
        public string QFLB { get; set; }
        public string Qfmc { get; set; }
        public int Sxh { get; set; }
        public string Zwmc { get; set; }
        public static string FlItem_XTFLZGC { get; set; }
        public string Id { get; set; }

        /// <summary>
        /// 安全文明施工费的取费口径（套用后费率随之）
        /// </summary>
        public bool AqwmQym { get; set; }

        /// <summary>
        /// 费率只读、不随模板更新
        /// </summary>
        public bool Rdbwb { get; set; }

        /// <summary>
        /// 用户自定的费率项：名称为 mc，费率 0
        /// </summary>
        public static FlItem CreateCustom(string mc)
        {
            var item = new FlItem();
            item.Mc = mc;
            item.Id = Guid.NewGuid().ToString();
            return item;
        }

        /// <summary>
        /// 按本费率生成的费用项：名称与费率取自本项
        /// </summary>
        public FyItem CreateFyItem()
        {
            var fyItem = new FyItem();
            fyItem.Name = Mc;
            fyItem.ZFl = Id;
            fyItem.FL = Fl;
            return fyItem;
        }

        /// <summary>
        /// 子费率项（Items），没有时为空
        /// </summary>
        public System.Collections.Generic.IEnumerable<FlItem> ChildElements
        {
            get { return (System.Collections.Generic.IEnumerable<FlItem>)Items ?? new FlItem[0]; }
        }

        /// <summary>
        /// 有子费率项时为 true
        /// </summary>
        public bool TryRestoreElements()
        {
            return Items != null && Items.Count > 0;
        }

        [NonSerialized]
        private Func<FlMemento> _getMemento;

        /// <summary>
        /// 取本项的记录；默认记下本项此刻的费率，调用者可换上加了内容的
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Func<FlMemento> GetMemento
        {
            get { return _getMemento ?? (() => new FlMemento(this)); }
            set { _getMemento = value; }
        }

        #region 取费设置（费率行）
        /// <summary>
        /// 费率行下的明细行（按清单分列的费率行），第一次取用时为空表
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.Generic.List<FlItem> DataList
        {
            get { return _dataList ?? (_dataList = new System.Collections.Generic.List<FlItem>()); }
        }

        [NonSerialized]
        private System.Collections.Generic.List<FlItem> _dataList;

        /// <summary>
        /// 费率行的金额（数或其文字）
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public object Je { get; set; }

        /// <summary>
        /// 计费的单价（基数单价时为清单的人工费）
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal UnitPrice { get; set; }

        /// <summary>
        /// 单价的文字（清空时重取单价）
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string sUnitPrice { get; set; }

        /// <summary>
        /// 金额的出处（表格中的单元格位置）
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string JeFrom { get; set; }

        /// <summary>
        /// 费率的文字："0" 为不计费率（金额即单价）
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string sfl { get; set; }

        /// <summary>
        /// 费率行所对的清单
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public XmItem QdItem { get; set; }

        /// <summary>
        /// 固定下来的综合单价
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal 综合单价 { get; set; }

        /// <summary>
        /// 费率行所对的定额编号
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string 定额编号 { get; set; }

        /// <summary>
        /// 取费设置页所示的名称
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string sName { get; set; }

        /// <summary>
        /// 费率取自的列名
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string RateColum { get; set; }

        /// <summary>
        /// 费用分类（一 至 七）
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string 费用分类 { get; set; }

        /// <summary>
        /// 费率行适用的条件（计税方式等）；空表为不限
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.Generic.List<string> TjList
        {
            get { return _tjList ?? (_tjList = new System.Collections.Generic.List<string>()); }
        }

        [NonSerialized]
        private System.Collections.Generic.List<string> _tjList;

        /// <summary>
        /// 费率文字所表的费率（百分数）；不是数时为 0
        /// </summary>
        public decimal ConvertFl(string fl)
        {
            decimal value;
            return decimal.TryParse((fl ?? "").Trim().TrimEnd('%'), out value) ? value : 0m;
        }

        /// <summary>
        /// 金额（数或文字）作数；不是数时为 0
        /// </summary>
        public static double ToNumber(object je)
        {
            double value;
            return je == null ? 0 : double.TryParse(je.ToString(), out value) ? value : 0;
        }

        /// <summary>
        /// 复制一行：名称、费率与取费设置页的各值，不带明细行
        /// </summary>
        public FlItem CloneData()
        {
            return new FlItem
            {
                Mc = Mc, Zwmc = Zwmc, Fl = Fl, XtFl = XtFl, QFLB = QFLB, FL_LB = FL_LB,
                Je = Je, UnitPrice = UnitPrice, sUnitPrice = sUnitPrice, sfl = sfl, QdItem = QdItem,
                综合单价 = 综合单价, 定额编号 = 定额编号, sName = sName, RateColum = RateColum, 费用分类 = 费用分类,
            };
        }
        #endregion

        #region 集中组价 (centralized pricing)

        /// <summary>
        /// The row's fee code (its Flbm).
        /// </summary>
        public string Bh
        {
            get { return Flbm; }
            set { Flbm = value; }
        }

        /// <summary>
        /// The row's mark shown before its name (its category, Lb).
        /// </summary>
        public string Logo
        {
            get { return Lb; }
        }

        /// <summary>
        /// The expression of the row's amount (its base, FlJss).
        /// </summary>
        public string Calculation
        {
            get { return FlJss; }
        }

        /// <summary>
        /// The row's values by short name: Qf its fee kind (QFLB), Bh its code.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> MO
        {
            get
            {
                return new System.Collections.Generic.Dictionary<string, string>
                {
                    { "Qf", QFLB },
                    { "Bh", Flbm },
                };
            }
        }

        #endregion
    
        /// <summary>
        /// The rate (Fl) as text; setting a number sets the rate.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Value
        {
            get { return this.Fl.ToString(); }
            set
            {
                double fl;
                if (double.TryParse(value, out fl)) this.Fl = fl;
            }
        }

        /// <summary>
        /// Puts the rate back to the system rate (XtFl); the safe and civilised construction rate (aqwmf) stays when it is locked.
        /// </summary>
        public void ResetDefValue(bool isLockAqwmsgf)
        {
            if (isLockAqwmsgf && this.Name == "aqwmf") return;
            this.Fl = this.XtFl;
        }

        /// <summary>
        /// The record of the rate as it is now.
        /// </summary>
        public IMemento createMemento()
        {
            return new ElementValueMemento(this, () => this.Fl, v => this.Fl = (double)v);
        }
        /// <summary>
        /// The fee-setting name the rate is shown under (set for the contracted-work rate).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string LtypeAlias { get; set; }

        /// <summary>
        /// Whether special Chinese names are passed by when the rate is applied.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool ByPassSpecialChNamesForce { get; set; }

        /// <summary>
        /// Takes the rate of the given item.
        /// </summary>
        public void ResetTo(FlItem from)
        {
            if (from != null) this.Fl = from.Fl;
        }

        /// <summary>
        /// Gives this rate to the given item.
        /// </summary>
        public void ApplyTo(FlItem to)
        {
            if (to != null) to.Fl = this.Fl;
        }

        /// <summary>
        /// Takes the rate of the item the memento was made for.
        /// </summary>
        public void fromMemento(IMemento memento)
        {
            var from = memento?.GetElement as FlItem;
            if (from != null) this.Fl = from.Fl;
        }

        /// <summary>
        /// The system rate as the expression the rate resets to.
        /// </summary>
        public string ResetExpression()
        {
            return this.XtFl.ToString();
        }

        /// <summary>
        /// The item of the same list with that rate type (null when there is none).
        /// </summary>
        public FlItem FindItemByLtype(string ltype)
        {
            var list = this.Owner as FlList;
            return list?.FirstOrDefault(p => p.Ltype == ltype);
        }
    }
}
