using RaldaZa.QD2013.Model.预制构件;
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RaldaZa.QD2013.Model.土方计算;
using RaldaZa.QD2013.Model.地形系数;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 分项工程
    /// </summary>
    [Serializable, Category(BuiltInCategory.OST_GcCategory, ElementType.Fx)]
    public class Fxgc : GcCatalog<ZFxgc>
    {
        public Fxgc()
        {

        }

        /// <summary>The single project (单项工程) the sub-project lies under; null when none.</summary>
        [XmlIgnore]
        public Dxgc Dxgc
        {
            get { return this.ReversalParent<Dxgc>(false); }
        }
    
        #region Propertys
        /// <summary>
        /// 预制构件
        /// </summary>
        public Yzgj Yzgj
        {
            get; set;
        }

        public TfjsList TfjsList
        {
            get; set;
        }

        public DxXsList DxXsList
        {
            get; set;
        }

        public ZpsClList ZpsSbItems
        {
            get; set;
        }

        public ZpsClList ZpsZcItems
        {
            get; set;
        }

        public int ZjhzFymbId
        {
            get; set;
        }

        /// <summary>
        /// The sequence id the sub-item work had when it was read (keys its price-change steps).
        /// </summary>
        [XmlIgnore]
        public string OldSequenceId
        {
            get; set;
        }

        /// <summary>
        /// The item's node in the price tree as last built (null when none was built).
        /// </summary>
        public HlTreeNode GetTreeNode(HLItem item)
        {
            return item == null ? null : item.TreeNode;
        }

        /// <summary>
        /// 分项的费用项 (GetFyItems picks them by their Type flags)
        /// </summary>
        public FyList FyItems
        {
            get; set;
        }

        #endregion

        public override XmList GetXmItems()
        {
            return GetXmItems(XmListType.All);
        }

        /// <summary>
        /// Builds a new list on each call. All adds the sub-item work's own bill items (those its bill
        /// page holds) and CA and device items, Jg leaves them out, and NonCaDevice also leaves out
        /// LxItems. Any other type gives an empty list. The AddRange order sets the item order in the result.
        /// </summary>
        public override XmList GetXmItems(XmListType type)
        {
            // The list is of the kind of the work's own list, whose items keep their kind (分部分项 or 技术措施) in it.
            var result = new XmList(this) { XmType = XmItems.XmType };

            switch (type)
            {
                case XmListType.All:
                    result.AddRange(XmItems);
                    result.AddRange(RgfList);
                    result.AddRange(CsItems);
                    result.AddRange(SbList);
                    result.AddRange(QtList);
                    result.AddRange(CAList);
                    result.AddRange(DeviceList);
                    result.AddRange(LxItems);
                    break;
                case XmListType.Jg:
                    result.AddRange(RgfList);
                    result.AddRange(CsItems);
                    result.AddRange(SbList);
                    result.AddRange(QtList);
                    result.AddRange(LxItems);
                    break;
                case XmListType.NonCaDevice:
                    result.AddRange(RgfList);
                    result.AddRange(CsItems);
                    result.AddRange(SbList);
                    result.AddRange(QtList);
                    break;
            }
            

            return result;
        }

        public override string GetRealRation()
        {
            return base.GetRealRation();
        }

        /// <summary>
        /// Matching is by bit flags: an item is kept when its Type shares any bit with the
        /// requested type, so a combined flag gathers several kinds. An unset FyItems gives an
        /// empty list, not null.
        /// </summary>
        public override FyList GetFyItems(FyListType type)
        {
            var result = new FyList();
            if (FyItems == null)
            {
                return result;
            }
            var searchType = type;

            FyItems.FindAll(x => (x.Type & searchType) != 0)
                .ForEach(x => result.Add(x));

            return result;
        }

        /// <summary>
        /// 措施项
        /// </summary>
        public XmList CsItems
        {
            get; set;
        }

        /// <summary>
        /// 或施工点
        /// </summary>
        public XmList LxItems
        {
            get; set;
        }

        /// <summary>
        /// 人工费项 (the labour items)
        /// </summary>
        public XmList RgfList
        {
            get; set;
        }

        /// <summary>
        /// 设备项 (the equipment items)
        /// </summary>
        public XmList SbList
        {
            get; set;
        }

        /// <summary>
        /// 其他项 (the other items)
        /// </summary>
        public XmList QtList
        {
            get; set;
        }

        /// <summary>
        /// CA 项 (the items GetXmItems leaves out for Jg and NonCaDevice)
        /// </summary>
        public XmList CAList
        {
            get; set;
        }

        /// <summary>
        /// 设备清单项 (the device items GetXmItems leaves out for Jg and NonCaDevice)
        /// </summary>
        public XmList DeviceList
        {
            get; set;
        }

        /// <summary>
        /// Null sub-lists are skipped, so the result is never null. An unknown type throws instead
        /// of returning an empty list.
        /// </summary>
        public override ZpsClList GetDlzcItems(ZcListType dlzcType)
        {
            ZpsClList result;
            switch (dlzcType)
            {
                case ZcListType.All:
                    result = new ZpsClList();
                    if (ZpsSbItems != null)
                    {
                        result.AddRange(ZpsSbItems);
                    }
                    if (ZpsZcItems !=  null)
                    {
                        result.AddRange(ZpsZcItems);
                    }
                    break;
                case ZcListType.SbOnly:
                    result = new ZpsClList();
                    if (ZpsSbItems != null)
                    {
                        result.AddRange(ZpsSbItems);
                    }
                    break;
                case ZcListType.ZcOnly:
                    result = new ZpsClList();
                    if (ZpsZcItems != null)
                    {
                        result.AddRange(ZpsZcItems);
                    }
                    break;
                default:
                    throw new InvalidOperationException("不支持此系数对应集合");
            }
            return result;
        }

        /// <summary>
        /// 实际指标
        /// </summary>
        public ClValueStoreInfoList SqcInfoList { get; set; }


        public override void UpdateJe()
        {
            base.UpdateJe();
        }

        /// <summary>
        /// Hands SqcInfoList and the current Gclx to ClValueStoreInfoList.UpdateZgFactor after each
        /// added item.
        /// </summary>
        public override void OnItemAdded()
        {
            ClValueStoreInfoList.UpdateZgFactor(SqcInfoList, Gclx);
        }

        /// <summary>
        /// Picks the analysis mode from the project setup. Tj mode is checked first and wins over
        /// Jj when both hold, then Jj, then Mx Tj; anything else gives 体系1.
        /// </summary>
        public override AnalzeElementType GetAnalzeElementType()
        {
            var isTj = QdOption.IsTjMode(this);
            var isJj = QdOption.IsJjMode(this);
            var modeStr = QdOption.Data2016FxgcTypeSelectPageName;
            // Enum.Parse is case-sensitive and throws when the stored page name is not a
            // Data2016FxgcTypeSelect member. This runs before any mode check, so it can throw even
            // when neither Tj nor Jj applies.
            var mode = (Data2016FxgcTypeSelect)Enum.Parse(typeof(Data2016FxgcTypeSelect), modeStr);

            // BF under Tj mode always maps to 体系9.
            if (mode == Data2016FxgcTypeSelect.BF && isTj)
            {
                if (!(this.GetZgQdMode() == QdMode.Region3) || !(this.Version == GcTemplet.TJ2016Tmpl || this.Version == GcTemplet.TY2016Tmpl_SP))
                {
                    return AnalzeElementType.体系9;
                }
                else
                {
                    return AnalzeElementType.体系9;
                }
            }

            if (isTj)
            {
                switch (mode)
                {
                    case Data2016FxgcTypeSelect.BF:
                        return AnalzeElementType.体系9;
                    case Data2016FxgcTypeSelect.Spj:
                        return AnalzeElementType.体系7;
                    case Data2016FxgcTypeSelect.ShtjSpj:
                        return AnalzeElementType.体系8;
                    default:
                        return AnalzeElementType.体系6;
                }
            }

            if (isJj)
            {
                switch (mode)
                {
                    case Data2016FxgcTypeSelect.Spj:
                        return AnalzeElementType.体系7;
                    case Data2016FxgcTypeSelect.ShtjSpj:
                        return AnalzeElementType.体系8;
                    case Data2016FxgcTypeSelect.Eqzf:
                        return AnalzeElementType.体系2;
                    default:
                        // In Jj mode with no listed selection, these three template ids use 体系3
                        // and every other template uses 体系4.
                        if (ReversalMbid() == "30001W01" || ReversalMbid() == "30001W02" || ReversalMbid() == "30001W03")
                        {
                            return AnalzeElementType.体系3;
                        }
                        else
                        {
                            return AnalzeElementType.体系4;
                        }
                }
                
            }

            if (QdOption.IsMxTjqd(this))
            {
                return AnalzeElementType.体系5;
            }

            return AnalzeElementType.体系1;
        }
        public bool IsForceKeepAqwmsgf
        {
            get; set;
        }

        /// <summary>
        /// 工程类型；未定时为 null
        /// </summary>
        public GclxInt? Gclx { get; set; }

        /// <summary>
        /// 工程模板的版本
        /// </summary>
        public GcTemplet Version { get; set; }

        /// <summary>
        /// 暂估清单的地区模式（默认 Region1）
        /// </summary>
        public QdMode ZgQdMode { get; set; }

        public QdMode GetZgQdMode()
        {
            return ZgQdMode;
        }

        public void SetForceKeepAqwmsgf()
        {
            IsForceKeepAqwmsgf = true;
        }
        public void UnsetForceKeepAqwmsgf()
        {
            IsForceKeepAqwmsgf = false;
        }

        /// <summary>
        /// With isNew, a fresh ShggList is parented to CsItems, appended to it and returned, so
        /// CsItems must be non-null. Otherwise a flat view of the child items is built.
        /// </summary>
        public override IElementList GetChildElementList(bool isNew = false)
        {
            if (isNew)
            {
                var shgg = new ShggList();
                shgg.Parent = CsItems;
                CsItems.Add(shgg);
                return shgg;
            }
            var result = new FxgcElementList();
            result.AddRange(RgfList);
            result.AddRange(SbList);
            result.AddRange(QtList);
            // GLF fee items are listed unless the work is a ZFxgc flagged IsZBFx.
            if (!(this is ZFxgc) || !((ZFxgc)this).IsZBFx)
            {
                result.AddRange(GetFyItems(FyListType.GLF));
            }
            result.AddRange(CsItems);
            result.AddRange(LxItems);

            return result;
        }

        [System.NonSerialized]
        private Fxgc _parentFxgcSet;

        /// <summary>
        /// The nearest Fxgc above this element, unless one was set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Fxgc ParentFxgc
        {
            get { return this._parentFxgcSet ?? this.ReversalParent<Fxgc>(false); }
            set { this._parentFxgcSet = value; }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string Cxzqqdid { get; set; }
        public string F2 { get; set; }
        public string F3 { get; set; }
        public string Fxid { get; set; }
        public string Grlx { get; set; }
        public string NodeName { get; set; }
        public string ProjectFileExt { get; set; }
        public string Qtf { get; set; }
        public bool Sfyjcd { get; set; }
        public string Wzlx { get; set; }
        public string XmName { get; set; }
        public string Xsh { get; set; }
        public bool Isaddtzs { get; set; }
        public string F1 { get; set; }
        public string F4 { get; set; }
        public string F5 { get; set; }
        public string F6 { get; set; }
        public string F7 { get; set; }
        public string F8 { get; set; }
        public string F9 { get; set; }
        public string F10 { get; set; }
        public string As1 { get; set; }
        public string Bzbh { get; set; }
        public string Xmlb { get; set; }
        public string Zcf { get; set; }
        public string Jgf { get; set; }
        public string Mzf { get; set; }
        public string Zhf { get; set; }
        public string Ry { get; set; }
        public string SL { get; set; }
        public string LocateID { get; set; }
        public string LocationName { get; set; }
        public string FxgcGuid { get; set; }
        public Dictionary<string, List<Fxgc>> XmFxList { get; } = new Dictionary<string, List<Fxgc>>();

        /// <summary>
        /// 安全文明施工费表: the fee table whose template name names 安全文明; else the catalog's
        /// quota fee table (Mbfy), where the 安全文明施工费 items stand; null when it has neither.
        /// </summary>
        [XmlIgnore]
        public FyTable AqwmTable
        {
            get
            {
                return FyTables?.FirstOrDefault(p => p.MBMC != null && p.MBMC.Contains("安全文明"))
                    ?? FyTables?.FirstOrDefault(p => p.FyType == FyTableType.Mbfy);
            }
        }

        #region 材料汇总
        [NonSerialized]
        private 工具类.ClHz.FxgcExts _hzExt;
        [NonSerialized]
        private 材料.HzClExtendInfos _hzClExtendState = new 材料.HzClExtendInfos();

        /// <summary> 汇总扩展信息（第一次读取时建立） </summary>
        public 工具类.ClHz.FxgcExts getExt()
        {
            return _hzExt ?? (_hzExt = new 工具类.ClHz.FxgcExts());
        }

        /// <summary> 分项工程的规格 </summary>
        public IEnumerable<工具类.ClHz.Fxgg> GetChildren()
        {
            return this.OfClass<工具类.ClHz.Fxgg>(false);
        }

        /// <summary> 激活的清单规格：第一个有激活规格的规格给出的；没有时为 null </summary>
        public 工具类.ClHz.Xmgg getActiveGG()
        {
            return this.GetChildren().Select(p => p.getActiveGG()).FirstOrDefault(p => p != null);
        }

        /// <summary> 分项工程的专题 </summary>
        public IEnumerable<工具类.ClHz.FxgcZt> GetZtChildren()
        {
            return this.OfClass<工具类.ClHz.FxgcZt>(false);
        }

        /// <summary> 分项工程的切换行 </summary>
        public IEnumerable<工具类.ClHz.FxgcSwitch> getSwitchChildren()
        {
            return this.OfClass<工具类.ClHz.FxgcSwitch>(false);
        }

        /// <summary> 保存的汇总项扩展状态 </summary>
        [XmlIgnore]
        public 材料.HzClExtendInfos ClExtendState { get; set; } = new 材料.HzClExtendInfos();

        /// <summary> 上一次汇总写下的汇总项扩展状态（WirteHzClMarkJg） </summary>
        public 材料.HzClExtendInfos GetHzClExtendState()
        {
            return _hzClExtendState ?? (_hzClExtendState = new 材料.HzClExtendInfos());
        }

        /// <summary>
        /// 写下汇总项的扩展状态：items 的每一项记为一条（HashCode、HzSz、HzBz），marks 中键相同的项带上保存的 HzSz 与 HzBz
        /// </summary>
        public void WirteHzClMarkJg(IEnumerable<工具类.ClHz.ClHzItem> items, IEnumerable<材料.HzClExtendInfo> marks)
        {
            var state = new 材料.HzClExtendInfos();
            foreach (var item in items)
            {
                var info = (材料.HzClExtendInfo)item;
                var mark = marks.FirstOrDefault(m => m.HashCode == item.HashCode);
                if (mark != null)
                {
                    info.HzSz = mark.HzSz;
                    info.HzBz = mark.HzBz;
                }
                state.Add(info);
            }
            _hzClExtendState = state;
        }
        #endregion


        #region 安全文明施工费调整 (AqwmsgfAdjustHelper)
        /// <summary>
        /// This sub-part work and those below it, in tree order.
        /// </summary>
        public List<Fxgc> GetAllSubItems()
        {
            return this.Fxgcs;
        }

        /// <summary>
        /// The safety-fee rows of the work's own fee tables.
        /// </summary>
        [XmlIgnore]
        public List<FyItem> jxfyItems
        {
            get { return this.GetJxfyItems().Select(p => p.aqf).ToList(); }
        }

        /// <summary>
        /// Every row of the work's own fee tables.
        /// </summary>
        [XmlIgnore]
        public List<FyItem> fxfyList
        {
            get { return this.GetOwnFyRows(true).ToList(); }
        }

        /// <summary>
        /// The rows of the work's cost (the rows of its own fee tables, as fxfyList).
        /// </summary>
        [XmlIgnore]
        public List<FyItem> wcfyList
        {
            get { return fxfyList; }
        }

        /// <summary>
        /// 特殊费用: the sum of the amounts (HJ) of the work's safety-fee rows.
        /// </summary>
        [XmlIgnore]
        public double TSFY
        {
            get { return jxfyItems.Sum(p => p.HJ); }
        }

        /// <summary>
        /// 费用: the sum of the amounts (HJ) of the work's top fee rows.
        /// </summary>
        [XmlIgnore]
        public double FEE
        {
            get { return this.GetOwnFyRows(false).Sum(p => p.HJ); }
        }

        /// <summary>
        /// 含税计项合计: the work's amount (HJ) the safety fee's percentage K is taken of.
        /// </summary>
        [XmlIgnore]
        public double HSJXHJ
        {
            get { return this.HJ; }
        }

        /// <summary>
        /// The number of the complex (group of works of one name) the work belongs to.
        /// </summary>
        public int ComplexIdNumber { get; set; }

        /// <summary>
        /// The work's name.
        /// </summary>
        [XmlIgnore]
        public string NAME
        {
            get { return this.Name; }
        }
        #endregion

        #region 措施费调整 (ZjcsAdjustHelper)
        /// <summary>
        /// The civil specialty (土建) of the work.
        /// </summary>
        [XmlIgnore]
        public FxgcZyInfo TJ
        {
            get { return new FxgcZyInfo("土建"); }
        }

        /// <summary>
        /// The installation specialty (安装) of the work.
        /// </summary>
        [XmlIgnore]
        public FxgcZyInfo WA
        {
            get { return new FxgcZyInfo("安装"); }
        }

        /// <summary>
        /// 项目类别名称 (Xmlb).
        /// </summary>
        [XmlIgnore]
        public string XMLBMC
        {
            get { return this.Xmlb; }
        }

        [NonSerialized]
        private FxgcMainCatalog _maineCatalog;

        /// <summary>
        /// The work's main catalog (the rate standard chosen for it).
        /// </summary>
        [XmlIgnore]
        public FxgcMainCatalog MaineCatalog
        {
            get { return _maineCatalog ?? (_maineCatalog = new FxgcMainCatalog()); }
        }

        /// <summary>
        /// The measure-fee row (措施费) of the work's own fee tables: the first row whose name holds 措施; null when
        /// none does. With allLevels the rows under the tables' rows are looked at too.
        /// </summary>
        public FyItem GetJjgCsfyFyItem(bool allLevels)
        {
            return this.GetOwnFyRows(allLevels).FirstOrDefault(fy => fy.NAME != null && fy.NAME.Contains("措施"));
        }

        /// <summary>
        /// Hands the work and each work below it to the action.
        /// </summary>
        public void ForeachNormalGc(Action<GcCatalog> action)
        {
            foreach (var fxgc in this.Fxgcs)
                action(fxgc);
        }
        #endregion

        /// <summary>
        /// The rations of the work (its items and their child items).
        /// </summary>
        public List<XmItem> Flag_FxgcDes
        {
            get { return this.GetXmItems(true, true); }
        }

        /// <summary>
        /// The sub-project's client-supplied (甲供) price lists: materials and machines by group,
        /// labour and main materials, and its other direct fees (其他直接费). 锁定控制价 locks them.
        /// </summary>
        [XmlIgnore]
        public JgPriceLists Jgcl { get; } = new JgPriceLists();
        [XmlIgnore]
        public JgPriceLists Jgjx { get; } = new JgPriceLists();
        [XmlIgnore]
        public JgPriceList Jgrg { get; } = new JgPriceList();
        [XmlIgnore]
        public JgPriceList Jgzz { get; } = new JgPriceList();
        [XmlIgnore]
        public FyList QtZjfItems { get; } = new FyList();

        /// <summary>
        /// 分项的项目（汇总项）
        /// </summary>
        [XmlIgnore]
        public XmList XmList
        {
            get { return XmItems; }
        }

        /// <summary>
        /// 分项在计价依据中的记忆：分项本身
        /// </summary>
        [XmlIgnore]
        public object GetMemory
        {
            get { return this; }
        }

        /// <summary>
        /// 项目的下级（定额）取项目的序号
        /// </summary>
        public void SetChildSameXh()
        {
            foreach (XmItem xm in XmItems)
                foreach (XmItem child in xm.XmItems)
                    child.Xh = xm.Xh;
        }

        /// <summary>
        /// 重算分项的金额；不记下撤销的记录（为空）
        /// </summary>
        public IMemento CalcAllGojAndCalcAllSaveFxJjsl()
        {
            UpdateJe();
            return null;
        }

        /// <summary>
        /// 重算分项的金额（三个开关不改变重算的做法）
        /// </summary>
        public void CalcAllSaveFx2(bool all, bool onlyZc, bool keepSl)
        {
            UpdateJe();
        }

        /// <summary>
        /// 换了价格之后更新分项的市场金额：重算
        /// </summary>
        public void 更新工程市场()
        {
            UpdateJe();
        }

        /// <summary>
        /// 按计价依据的设置刷新地材：重算
        /// </summary>
        public void 套计价依据设置地材刷新()
        {
            UpdateJe();
        }

        /// <summary>
        /// 分项保留的价表（装材行的 BkID）
        /// </summary>
        [XmlIgnore]
        public HashSet<long> ReservedBkids { get; } = new HashSet<long>();

        /// <summary>
        /// 套子墙：按套子墙的规则给分项加墙的项目；这里没有规则（HLItem.CanTzc 都为假），不加
        /// </summary>
        public void 创建套子墙(object selectParams, object genFx, GenAndSetMementoMonitor monitor)
        {
        }

        /// <summary>
        /// 分项的装材预算表
        /// </summary>
        [XmlIgnore]
        public ZcZlsTable Zls表 { get; } = new ZcZlsTable();

        /// <summary>
        /// 分项所在的单位工程（当前工程）；不在单位工程下时为它本身
        /// </summary>
        [XmlIgnore]
        public GcCatalog 当前工程
        {
            get
            {
                Element p = Parent;
                while (p != null && !(p is Dwgc))
                    p = p.Parent;
                return p as GcCatalog ?? this;
            }
        }

        /// <summary>
        /// 分项中名称含 name 的项目的价表；没有为 -1
        /// </summary>
        public long GetZpsClItemBkid(string name)
        {
            XmItem xm = XmItems.Cast<XmItem>().FirstOrDefault(p => (p.MC ?? string.Empty).Contains(name));
            return xm == null ? -1 : xm.BkID;
        }

        /// <summary>
        /// 按批量设置表的一行填写分项中项目 xm 的装材（三材费表的设置）：bhbh 为“是”时装材为甲供，为“否”时
        /// 去掉甲供；gljnumjg 为“是”时装材记为三材（扩展值“三材”）。给出装材的价表；没有预算定额（de 为空）。
        /// xm 不在这个分项中时不填写。
        /// </summary>
        public IEnumerable<long> 获取填写三材费表刷新ClItem3(XmItem xm, System.Data.DataRow drow, bool flag1, bool flag2, int wfsh, out ZcYsDe de)
        {
            de = null;
            List<long> bkids = new List<long>();
            if (!GetXmItems(true).Contains(xm))
                return bkids;
            foreach (HLItem line in xm.LocalClItems)
            {
                line.ClTsbz = flag1 ? "甲供" : null;
                line.SetExPropValue("三材", flag2);
                XmItem holder = line.GetXmItem();
                if (holder != null && holder.BkID > 0)
                    bkids.Add(holder.BkID);
            }
            return bkids;
        }

        /// <summary>
        /// As the six-argument form; the market-data switches, the other projects, the caches and the
        /// filter name where the values come from, which the settings written do not depend on.
        /// </summary>
        public IEnumerable<long> 获取填写三材费表刷新ClItem3(bool marketSwitch, XmItem xm, System.Data.DataRow drow, bool flag1, bool flag2,
            bool isAdd3zc, IEnumerable<Fxgc> fxgcs, object next, object marketFxgcs, System.Collections.Hashtable ht1,
            System.Collections.Hashtable ht2, object wgSaveFx3, Func<object, bool> filter, out ZcYsDe de)
        {
            return 获取填写三材费表刷新ClItem3(xm, drow, flag1, flag2, 0, out de);
        }

        /// <summary>
        /// 记下分项装材行所在的价表为保留的价表
        /// </summary>
        public void AddReservedBkidsProcessInf()
        {
            if (ZpsZcItems != null)
                foreach (ZpsClItem item in ZpsZcItems)
                    if (item.BkID > 0)
                        ReservedBkids.Add(item.BkID);
        }

        #region 集中组价 (centralized pricing)

        private YhlsItemCollection yhlsItemCollection;

        /// <summary>
        /// The fee rows the sub-part work takes from its fee table.
        /// </summary>
        [XmlIgnore]
        public YhlsItemCollection YhlsItemCollection
        {
            get { return yhlsItemCollection ?? (yhlsItemCollection = new YhlsItemCollection()); }
        }

        /// <summary>
        /// The expression of the sub-part work's amount (its first fee row's).
        /// </summary>
        public string JeCalculation { get; set; }

        /// <summary>
        /// The calculation of the sub-part work's fees.
        /// </summary>
        [XmlIgnore]
        public JisuanCalculation JisuanCalculation { get; set; }

        /// <summary>
        /// Tells the sub-part work's listeners that its fee rows changed (name null: all of them).
        /// </summary>
        public void PropertyChangedHandle(string name)
        {
            this.SetCalcedFalse(false);
        }

        /// <summary>
        /// The node of the sub-part work's labour, material and machine lines.
        /// </summary>
        [XmlIgnore]
        public XmItem RenCai { get; set; }

        private List<Dwgc.ZbmMoban> zbmMbCollection;

        /// <summary>
        /// The index codes of the sub-part work's template and whether it leaves each out.
        /// </summary>
        public List<Dwgc.ZbmMoban> ZbmMbCollection
        {
            get { return zbmMbCollection ?? (zbmMbCollection = new List<Dwgc.ZbmMoban>()); }
        }

        /// <summary>
        /// The index codes the sub-part work's template holds, and their second list.
        /// </summary>
        public string Logo { get; set; }

        public string Logo2 { get; set; }

        /// <summary>
        /// Whether the sub-part work's fee template is closed ("0") or opened over its children ("3").
        /// </summary>
        public string Sfgbzj { get; set; }

        /// <summary>
        /// The settings of the sub-part work's labour, material and machine prices (工料机设置) and
        /// of its pricing (评价分项): each a setting's name, default and whether it is on.
        /// </summary>
        public List<FxgcSwitch> Gljsz
        {
            get { return gljsz ?? (gljsz = new List<FxgcSwitch>()); }
        }

        public List<FxgcSwitch> Pjfx
        {
            get { return pjfx ?? (pjfx = new List<FxgcSwitch>()); }
        }

        private List<FxgcSwitch> gljsz;
        private List<FxgcSwitch> pjfx;

        /// <summary>
        /// The settings of the fee kind and fee method of the sub-part work.
        /// </summary>
        public GcPropValueItem FllbProp { get; set; }

        public GcPropValueItem FlfsProp { get; set; }

        /// <summary>
        /// The sub-part work and every item under it.
        /// </summary>
        public List<XmItem> GetAllXmList()
        {
            var list = new List<XmItem>();
            if (this.XmItems != null)
                foreach (XmItem item in this.XmItems)
                    list.AddRange(item.GetAllXmList());
            return list;
        }

        #endregion

        /// <summary>
        /// 清单计价快速生成 (quick pricing), 保存清单计价上期, 仅修订 (revision only) and 保存清单材料标记:
        /// the work's settings, all off unless set.
        /// </summary>
        [XmlIgnore]
        public bool isQuickGenJJ { get; set; }

        [XmlIgnore]
        public bool isSaveQdJjSq { get; set; }

        [XmlIgnore]
        public bool isYz { get; set; }

        [XmlIgnore]
        public bool isSaveQdClLbl { get; set; }

        /// <summary>
        /// A worked-out value of a formula (NaN: it could not be worked out).
        /// </summary>
        public class CalcResult
        {
            public CalcResult(double value)
            {
                Value = value;
            }

            public double Value { get; private set; }
        }

        /// <summary>
        /// 更新上期: the previous period's amounts are the work's amounts as they are now.
        /// </summary>
        public void 更新上期()
        {
            UpdateJe();
        }

        /// <summary>
        /// Forgets the errors the last run noted.
        /// </summary>
        public void ClearErrInf()
        {
            ZcErrors.Clear();
        }

        [XmlIgnore]
        public List<string> ZcErrors { get; } = new List<string>();

        /// <summary>
        /// Works the amounts of all the work's items out again (the quantities the pricing takes).
        /// </summary>
        public void SysAllSqGclJjsl()
        {
            UpdateJe();
        }

        /// <summary>
        /// 套定额设置标记: marks the rows' materials as set with a ration (their items' ration key).
        /// </summary>
        public void 套定额设置标记(ZpsClItem[] items)
        {
            foreach (ZpsClItem item in items)
                if (item.Xm != null)
                    item.Xm.YdhItemSetted = item.Xm.XmItems.Count > 0;
        }

        /// <summary>
        /// The price tables of the work's bills (清单) in use.
        /// </summary>
        public long[] GetSyQdBkids()
        {
            return GetFxgcBkids("清单");
        }

        /// <summary>
        /// The work's budget ration of a summary row: the row's rations' total and its quantity.
        /// </summary>
        public YsDeItem GetYsde(XmItem zchzxm)
        {
            return new YsDeItem { ZchzItem = zchzxm, HJ = zchzxm.XmItems.Cast<XmItem>().Sum(p => p.HJ), 库存量数 = zchzxm.SL, bkid = zchzxm.BkID };
        }

        /// <summary>
        /// The page row of the work that holds the line of the same code as cl.
        /// </summary>
        public ZpsClItem Get对应工料机(ClItem cl, ZpsClItem clItem)
        {
            if (ZpsZcItems != null)
                foreach (ZpsClItem row in ZpsZcItems)
                    if (row.CurClItem != null && row.CurClItem.BH == cl.BH)
                        return row;
            return clItem;
        }

        /// <summary>
        /// The analysis consumption of the work's materials, by price table.
        /// </summary>
        [XmlIgnore]
        public Dictionary<long, double> 分析消耗 { get; } = new Dictionary<long, double>();

        /// <summary>
        /// Takes a local material's (地材) analysis consumption of that price table off.
        /// </summary>
        public void 干掉地材分析消耗(long bkid, double slnum)
        {
            分析消耗.Remove(bkid);
        }

        /// <summary>
        /// Adds a consumption to the analysis column of its price table.
        /// </summary>
        public void 累加分析消耗列工料机消耗(object 价格组成, long bkid, double slnum)
        {
            double sum;
            分析消耗.TryGetValue(bkid, out sum);
            分析消耗[bkid] = sum + slnum;
        }

        /// <summary>
        /// The sub-item works under this one.
        /// </summary>
        public Fxgc[] GetChilds()
        {
            return Catalogs.OfType<Fxgc>().ToArray();
        }

        #region 建设工程造价数据 export

        /// <summary>
        /// The sub-part work's items and rations in tree order, and its bill items (the list items).
        /// </summary>
        [XmlIgnore]
        public XmTree 树结构
        {
            get { return new XmTree(this); }
        }

        public List<XmItem> GetXmLists()
        {
            return XmItems.OfType<XmItem>().ToList();
        }

        /// <summary>
        /// 专业类型: the sub-part work's trade, by its first item's.
        /// </summary>
        [XmlIgnore]
        public 专业类别 专业类型
        {
            get { return GetXmItems(false).Select(t => t.专业类别).FirstOrDefault(); }
        }

        /// <summary>
        /// The fee tables the export writes, by kind: 暂列金额, 材料暂估, 专业暂估, 总承包服务费, 签证与索赔,
        /// the sub-part work itself as its own calculated costs (t06_hjdf), 独立取费 as tax and 其它费用 as statutory fees.
        /// </summary>
        private FyTable TableOf(FyTableType type)
        {
            return FyTables.FindTable(type) ?? new FyTable();
        }

        [XmlIgnore] public FyTable t02_zlje { get { return TableOf(FyTableType.FyZlj); } }
        [XmlIgnore] public FyTable t03_zgcl { get { return TableOf(FyTableType.FyClzgdj); } }
        [XmlIgnore] public FyTable t04_zldj { get { return TableOf(FyTableType.FyZyzgj); } }
        [XmlIgnore] public FyTable t05_zyfyb { get { return TableOf(FyTableType.FyZcbfwf); } }
        [XmlIgnore] public FyTable t051_xcqzfy { get { return TableOf(FyTableType.FySpxcqz); } }
        [XmlIgnore] public FyTable t061_klfy { get { return TableOf(FyTableType.FySpxcqz); } }
        [XmlIgnore] public Fxgc t06_hjdf { get { return this; } }
        [XmlIgnore] public FyTable t062_tax { get { return TableOf(FyTableType.FyDlqf); } }
        [XmlIgnore] public FyTable t07_fljjf { get { return TableOf(FyTableType.FyQtFy); } }

        #endregion

        /// <summary>
        /// The catalog of the given kind the 分项工程 stands for: the 分项工程 itself, or null when it is of another kind.
        /// </summary>
        public T GetCatalog<T>() where T : GcCatalog
        {
            return this as T;
        }

        /// <summary>
        /// 由定额勘误增加的分项（勘误检查不把它算作原有项）
        /// </summary>
        public bool OprIsAdd { get; set; }


        /// <summary>The names of the catalogs above the 分项, from the project down (a/b/c).</summary>
        [XmlIgnore]
        public string ParentPath
        {
            get
            {
                var names = new List<string>();
                for (var c = ParentCatalog; c != null; c = c.ParentCatalog)
                    names.Insert(0, c.Mc);
                return string.Join("/", names);
            }
        }

        /// <summary>The 取值层级 the 分项's pricing takes prices at (none set: empty).</summary>
        [XmlIgnore]
        public string Qzcj { get; set; }

        /// <summary>The materials library the 分项 prices from (none set: empty).</summary>
        [XmlIgnore]
        public string MaterialsLibName { get; set; }

        // The display request the 装材汇总 标记 window hands to ZpsClItem.AccessNodeType.

        /// <summary>标记窗体: the row's symbol type (0 none, 1..7 运输单价 ... 输出框).</summary>
        [XmlIgnore]
        public int symboltype;

        /// <summary>标记窗体: the width of the row's mark column.</summary>
        [XmlIgnore]
        public int frmwidth;

        /// <summary>标记窗体: the row's colour (ARGB; 0 none).</summary>
        [XmlIgnore]
        public int color;

        /// <summary>标记窗体: the row's font size (0 leaves symbol and colour to the request).</summary>
        [XmlIgnore]
        public int fontsize;

        /// <summary>标记窗体: collects the rows' states before the change (null: not kept).</summary>
        [XmlIgnore]
        public List<IMemento> retList;

        /// <summary>Whether the other-fee work follows its template (同步).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool Sysn { get; set; }

        /// <summary>The kind of the sub-item work's fee row in the index analysis (none unless set).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public FxgcType FxgcBh { get; set; }

        /// <summary>The elements the index analysis gathers for the sub-item work: its bill items.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<Element> ChildrenGcElements
        {
            get { return GetElementBy(ElementType.Xm).ToList(); }
        }

        /// <summary>The data of the sub-item work the coefficient formulas read: its amount.</summary>
        public double GetData()
        {
            return HJ;
        }

        /// <summary>The sub-item works of the project that are measures (措施项目, IsCsxm).</summary>
        public static IEnumerable<Fxgc> GetCsList(Document doc, GcCatalog catalog)
        {
            GcCatalog root = catalog ?? doc;
            return root == null ? new List<Fxgc>() : root.GetSelfAndChildby(c => c is Fxgc && c.IsCsxm).Cast<Fxgc>().ToList();
        }

        private RaldaZa.QD2013.工作特征.ProjectItemLists _currentProject;

        /// <summary>
        /// The item lists of the work (its bills and rations) as the bill filter reads them.
        /// </summary>
        public RaldaZa.QD2013.工作特征.ProjectItemLists CurrentProject
        {
            get { return _currentProject ?? (_currentProject = new RaldaZa.QD2013.工作特征.ProjectItemLists(this)); }
        }

        private FxgcProjectFile _projectFileName;

        /// <summary>
        /// The file the sub-item work is kept in beside its project (its name and ProjectFileExt).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public FxgcProjectFile ProjectFileName
        {
            get { return _projectFileName ?? (_projectFileName = new FxgcProjectFile(this)); }
        }
    
        /// <summary>
        /// The catalog a fee setting is applied to: this one.
        /// </summary>
        [XmlIgnore]
        public GcCatalog SelectedNode
        {
            get { return this; }
        }

        /// <summary>
        /// The project (document) this catalog belongs to.
        /// </summary>
        [XmlIgnore]
        public Document Project
        {
            get { return this.Document; }
        }

        /// <summary>
        /// The sub-item work stands for a whole unit (a unit-level work): no window pastes into it.
        /// </summary>
        public bool IsLvOfGc { get; set; }

        /// <summary>
        /// The sub-item work is priced as a lump sum (总额): no window pastes into it.
        /// </summary>
        public bool IsOfZe { get; set; }

        /// <summary>
        /// 预制构件: the part's number among those of its component
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ModelNumber { get; set; }

        /// <summary>
        /// 预制构件: the code of the component kind the part belongs to (a key of BaseInfo.World)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ModelType_Type_Child { get; set; }

        /// <summary>
        /// The sub-item work's bill items (定额子目).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<XmItem> 定额子目
        {
            get { return this.XmItems.Cast<XmItem>().ToList(); }
        }
    }
}
