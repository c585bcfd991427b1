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
    public class FlItem : FlBaseItem<FlList>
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
    }
}
