/*
 * Data models for the main-material list and for the extension info attached to price-summary
 * (单价汇总) items. HzClExtendInfos keeps one HzClExtendInfo per summary item: SaveListInfo and
 * FindOrAddItem match incoming ClHzBaseItem rows through a finder, then either update the match or
 * append a copy. Each entry records how it last got there in Lifecycle. SaveListInfo marks rows
 * Loaded, FindOrAddItem marks a found row Edited, and AddNewItem marks a new row AddNew.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Model.材料
{
    /// <summary>
    /// 主要材料的数据格式
    /// </summary>
    [Serializable]
    public class ZyClSbItem
    {
        /// <summary>
        /// Backing field for Index, the sort order used when the rows are bound to a UI data
        /// source.
        /// </summary>
        private int _index;

        /// <summary>
        /// 将主要材料模型放到界面数据源时的序号字段。用于排序的字段
        /// </summary>
        public int Index
        {
            get { return this._index; }
            set { this._index = value; }
        }

        public string MC { get; set; }

        public string GG { get; set; }

        public string DW { get; set; }

        public double SL { get; set; }

        public double DJ { get; set; }

        public double HJ { get; set; }

        /// <summary>甲指定价 </summary>
        public double JZDJ { get; set; }

        /// <summary>
        /// 费用承担方
        /// </summary>
        public string FXCBFD { get; set; }

        /// <summary>单位工程中人材机汇总界面页号，用于定位</summary>
        public int PageNumber { get; set; }

        /// <summary>主要材料的一级、二级分类</summary>
        public Guid Categoryoneid { get; set; }
        public Guid Categorytwoid { get; set; }
    }

    /// <summary>
    /// 附录(QD2013_Z_ZyCl)中的主要材料数据模型
    /// </summary>
    [Serializable]
    public class ZyClSbTable : List<ZyClSbItem>
    {
       
        private string _matchField;

        private bool _isExportKZJSL;

        /// <summary>匹配列表中的字段名</summary>
        public string MatchField
        {
            get { return this._matchField; }
            set { this._matchField = value; }
        }

        public bool IsExportKZJSL
        {
            get { return this._isExportKZJSL; }
            set { this._isExportKZJSL = value; }
        }
    }

    /// <summary>
    /// 分析页面对单价汇总的扩展名称或规格
    /// </summary>
    [Serializable]
    public class HzClExtendInfo : ClHzBaseItem
    {
        public HzClExtendInfo()
            : base()
        {
        }
        public HzClExtendInfo(object owner)
            : base(owner)
        {
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string HzSz { get; set; }

        /// <summary>
        /// 扩展信息项当前所处的阶段（新增、载入或修改）
        /// </summary>
        public LifecyclePhase Lifecycle { get; private set; }

        /// <summary>
        /// 记下扩展信息项进入的阶段
        /// </summary>
        public void ControlLifecycle(LifecyclePhase phase)
        {
            // The setter is private, so this method is the only way to change the phase.
            this.Lifecycle = phase;
        }

        /// <summary> 汇总项的键（单位与编码名称） </summary>
        public string HashCode { get; set; }

        /// <summary> 汇总项的汇总标志 </summary>
        public 工具类.ClHz.HzBz HzBz { get; set; }

        /// <summary>
        /// 价格计算用的一行：“编码”“名称”“单位”“综合单价”
        /// </summary>
        public RaldaZa.Framework.Core.QObject ToQObject()
        {
            // The row is created with this item as its constructor argument, and the key strings
            // are the column names the price calculation reads.
            var row = new RaldaZa.Framework.Core.QObject(this);
            row["编码"] = this.BH;
            row["名称"] = this.MC;
            row["单位"] = this.DW;
            // Convert.ToString uses the current culture. A price of 12.5 becomes "12.5", or "12,5"
            // under a comma-decimal culture.
            row["综合单价"] = Convert.ToString(this.DJ);
            return row;
        }

        /// <summary>
        /// 汇总项的扩展信息：键、汇总设置、汇总标志与编码名称规格单位
        /// </summary>
        public static explicit operator HzClExtendInfo(工具类.ClHz.ClHzItem item)
        {
            // Only the key, summary settings, flag, code, name, spec, unit and price are copied.
            // LB, JGBM, JSBT and CtrlContent stay unset, and Lifecycle keeps its default AddNew.
            var info = new HzClExtendInfo();
            info.HashCode = item.HashCode;
            info.HzSz = item.HzSz;
            info.HzBz = item.HzBz;
            info.BH = item.BH;
            info.MC = item.MC;
            info.GG = item.GG;
            info.DW = item.DW;
            info.DJ = item.DJ;
            return info;
        }
    }

    /// <summary>
    /// 扩展信息项的阶段：AddNew 为新加入集合，Loaded 为保存集合信息时载入或找到，Edited 为找到后改了控制内容
    /// </summary>
    public enum LifecyclePhase
    {
        /// <summary>
        /// AddNew is the enum's zero value, so a freshly constructed HzClExtendInfo reports AddNew
        /// before ControlLifecycle is ever called.
        /// </summary>
        AddNew,
        Loaded,
        Edited,
    }


    /// <summary>
    /// 将单价汇总的扩展信息项放到集合中 ，方便查找
    /// </summary>
    [Serializable]
    public class HzClExtendInfos : ElementList<HzClExtendInfo>
    {

        public HzClExtendInfos()
            : base()
        {
        }
        public HzClExtendInfos(object owner)
            : base(owner)
        {
        } 


        // Plain values the callers read and write; each keeps the value last set.
        /// <summary> 登记列表中当前项的序号（取自工程设置） </summary>
        public int RegIndex { get; set; }
        /// <summary> 登记列表（取自工程设置） </summary>
        public List<string> RegList { get; set; }

        #region 快速查找的类


        [NonSerialized()]
        private HzClExtendInfosHelper _findHelper;

        /// <summary>
        /// 集合的快速查找类
        /// </summary>
        public HzClExtendInfosHelper GetFinder()
        {
            // Each call builds a fresh helper over the list as it is at that moment.
            return new HzClExtendInfosHelper(this);
        }
        #endregion

        /// <summary>
        ///添加或查找一个 HZCL---单价汇总- - -扩展信息 类型匹配的元素项
        /// </summary>
        internal ClHzBaseItem FindOrAddItem(ClHzBaseItem clHzItem)
        {
            // 查找是否已经存在HzClExtendInfo列表项
            var hzItem = this.GetFinder().FindClHzItem(clHzItem, false) as HzClExtendInfo;
            // On a match, only the control content is taken from the incoming row. The stored
            // code, name and spec are kept, and the row is marked Edited.
            if (hzItem != null)
            {
                hzItem.CtrlContent = clHzItem.CtrlContent;
                hzItem.ControlLifecycle(LifecyclePhase.Edited);
                return hzItem;
            }

            // With no match, a copy of the incoming row is appended to this list and returned
            // instead of the caller's object.
            return this.AddNewItem(clHzItem);
        }

        internal ClHzBaseItem AddNewItem(ClHzBaseItem clHzItem)
        {
            // DW and DJ are not copied, so a new entry starts with a null unit and a zero price.
            var hzItem = new HzClExtendInfo
            {
                JGBM = clHzItem.JGBM,
                LB = clHzItem.LB,
                BH = clHzItem.BH,
                MC = clHzItem.MC,
                JSBT = clHzItem.JSBT,
                GG = clHzItem.GG,
                CtrlContent = clHzItem.CtrlContent
            };
            this.Add(hzItem);
            // The phase is set after Add, so the item is already in the list when it is marked.
            hzItem.ControlLifecycle(LifecyclePhase.AddNew);
            return hzItem;
        }

        public override void Clear()
        {
            // Cached lookup data is dropped before the items themselves are removed.
            this.ClearCache();
            base.Clear();
        }

        public void ClearCache()
        {
            if (this._findHelper != null)
                this._findHelper.ClearCacheData();
        }

        /// <summary>
        /// 保存集合信息，为了方便查询 定位单项子目时的判断处理
        /// </summary>
        public void SaveListInfo(IEnumerable<ClHzBaseItem> items)
        {
            // A null sequence returns at once, leaving both the list and its cache untouched.
            if (items == null)
                return;

            this.ClearCache();
            // One finder serves the whole loop.
            var finder = this.GetFinder();
            foreach (ClHzBaseItem hzItem in items)
            {
                // Rows whose name and spec are both blank after trimming are skipped. MC "  " with
                // GG "" is skipped, while MC "水泥" with GG "" is kept.
                if (string.IsNullOrEmpty(hzItem.GG.Trim()) && string.IsNullOrEmpty(hzItem.MC.Trim()))
                    continue;

                var existItem = finder.FindClHzItem(hzItem) as HzClExtendInfo;
                // Unlike AddNewItem, a row added here is marked Loaded rather than AddNew.
                // Existing entries that no incoming row matches keep whatever phase they had.
                if (existItem == null)
                {
                    var newItem = new HzClExtendInfo
                    {
                        JGBM = hzItem.JGBM,
                        LB = hzItem.LB,
                        BH = hzItem.BH,
                        MC = hzItem.MC,
                        JSBT = hzItem.JSBT,
                        GG = hzItem.GG,
                        CtrlContent = hzItem.CtrlContent
                    };
                    this.Add(newItem);
                    newItem.ControlLifecycle(LifecyclePhase.Loaded);
                }
                else
                    existItem.ControlLifecycle(LifecyclePhase.Loaded);
            }

        }
    }

}
