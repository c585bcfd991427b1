using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Forms;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Extension;
using RaldaZa.QD2013.Model.预制构件;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    /// 用于计算的工程项目,非成果文件,最小的工程项目单元。
    [Category(BuiltInCategory.OST_XmElement, ElementType.Xm)]
    public partial class XmItem : CmElement, IElementEnumerable, IQfParam, IXmValue, IAnalzeElement, ICanAdjustElement
    , ITargetValueElement, IXmCalcEx, IXmSpecislValue
    {
        /// <summary>
        /// Filters match analysis elements by their runtime type.
        /// </summary>
        System.Type IAnalzeElement.ElementType
        {
            get { return this.GetType(); }
        }

        /// <summary>
        /// Hands this item to the focus action, which brings it into view.
        /// </summary>
        public void FocusToElement(Action<object> focusAction)
        {
            focusAction(this);
        }

        #region 构造函数

        /// <summary>
        /// 含工程计算属性的构造函数
        /// </summary>
        public XmItem()
        {
            // Child containers and the quantity store SQ (read by OriJSSES and UseSQ) always exist
            // after construction. KZJ is not created here. The items under an item are its rations
            // (an item takes its list's XmType, which IsDe reads).
            _sq = new XmValueStoreInfo(this);
            _deHs = new DeHs();
            ZhdjFy = new FyTable();
            _fyTable = new FyTable();
            _hlItems = new HLList(this);
            _xmItems = new XmList(this) { XmType = XmElementType.Dex };
            _xmTz = new XmTz();
        }

        /// <summary>
        /// Binary deserialization skips the constructor and initializers, so a loaded item reads 0
        /// here, not -1.
        /// </summary>
        [NonSerialized]
        public int ModelID = -1;
        #endregion

        private DeHs _deHs;
        private FyTable _zhdjfy;
        private HLList _hlItems;
        private XmList _xmItems;
        private XmTz _xmTz;

        public override string ToString()
        {
            return string.Format("{0}", MC);
        }

        #region 成果文件相关属性

        /// <summary>
        /// 项目编号
        /// </summary>
        [TreeLeafNode]
        public string BH
        { 
            get ;
            set ; 

        }

        /// <summary>
        /// 项目名称
        /// </summary>
        [TreeLeafNode]
        public string MC
        {
            get; set;
        }

        /// <summary>
        /// 单位
        /// </summary>
        [TreeLeafNode]
        public string DW
        {
            get; set;

        }

        public string DWLB //单位类别
        {
            get; set;

        }

        /// <summary>
        /// 工程数量
        /// </summary>
        [TreeLeafNode]
        public double SL
        {
            get; set;

        }

        /// <summary>
        /// 单价
        /// </summary>
        [TreeLeafNode]
        public double DJ
        {
            get; set;

        }

        public double Jj
        {
            get; set;
        }

        /// <summary>
        /// 合价
        /// </summary>
        public double HJ

        {
            get; set;
        }

        public XmZjfsInfo ZJFS
        {
            get; set;
        }

        /// <summary>
        /// 工程类型
        /// </summary>
        public string GCLB
        {
            get; set;

        }

        /// <summary>
        /// 计算式
        /// </summary>
        public string JSS
        {
            get; set;

        }

        public string ZbGs
        {
            get; set;
        }

        public string ZbGsMc
        {
            get; set;
        }

        public string LJSD
        {
            get; set;
        }

        /// <summary>
        /// 填报项数
        /// </summary>
        public double TZXS
        {
            get; set;

        }

        public string ExpTzxs
        {
            get; set;
        }

        /// <summary>
        /// 工程数量计算式
        /// </summary>
        public string JSSES
        {
            get; set;
        }

        public string OriJSSES
        {
            // OriJSSES forwards to the quantity store SQ.
            get { return _sq.Exp; }
            set { _sq.Exp = value; }
        }

        /// <summary>
        /// 工作内容
        /// </summary>
        public string GZNR
        {
            get; set;

        }

        public bool Zyxm
        {
            get; set;
        }

        public bool IsBcqd
        {
            get; set;
        }


        public XmElementType XmType
        {
            get; set;
        }

        public XmHzType XmHzType
        {
            get; set;
        }

        public string XmHzPropName
        {
            get; set;
        }

        public double XmHzXs
        {
            get; set;
        }

        public string CgTag
        {
            get; set;
        }

        public string GrTag
        {
            get; set;
        }


        public string ThTag
        {
            get; set;
        }

        public bool Canceled
        {
            get; set;


        }

        /// <summary>
        /// 5级配
        /// </summary>
        public double FivePoleFl
        {
            get; set;

        }

        /// <summary>
        /// 人工调系
        /// </summary>
        public double RgdxXs
        {
            get; set;

        }

        /// <summary>
        /// 机械调系
        /// </summary>
        public double JxdxXs
        {
            get; set;

        }

        public string YMC
        {
            get; set;
        }

        public string YSMC
        {
            get; set;
        }

        /// <summary>
        /// 换单价标记
        /// </summary>
        public string DedjTag
        {
            get; set;

        }

        /// <summary>
        /// 工程项目是否有效
        /// </summary>
        public bool IsInvalid
        {
            get; set;
        }

        /// <summary>
        /// 用于标识当前项目是否被人工取消过单价构成
        /// </summary>
        public bool IsCancleDeCalc
        {
            get; set;


        }

        /// <summary>
        /// 水利工程造价项目的标注符号
        /// </summary>
        public string MarkSymbol
        {
            get; set;


        }

        /// <summary>
        /// 水利工程造价项目的标注颜色类型
        /// 0  绿底红字 ()
        /// 1  绿底蓝字 ()
        /// 2  红底红字 ()
        /// 3  红底蓝字 ()
        /// </summary>
        public int MarkColor
        {
            get; set;


        }

        /// <summary>
        /// 定额换算Ident属性，与该属性绑定的定额换算记录就是当前市场顶级的定额据了，
        /// 一般来说修改术市场价时都应该修改该属性绑定的定额换算。
        /// </summary>
        public int DeHsIdent
        {
            get; set;


        }

        /// <summary>
        /// 是否忽略浮动
        /// </summary>
        public bool IgnoreFl
        {
            get; set;


        }

        /// <summary>
        /// 在最终计算时需要拆分的项目编号（和专业项目对应）。
        /// </summary>
        public string ZyXmBs
        {
            get; set;
        }

        /// <summary>
        /// 存储时间
        /// </summary>
        public long InputIndex
        {
            get; set;
        }


        /// <summary>
        /// 取费费率
        /// </summary>
        public double QgFl
        {
            get; set;
        }

        public double LrFl  //临时使用
        {
            get; set;
        }

        public string SpecialtyName
        {
            get; set;
        }

        public string Yzgj
        {
            get; set;
        }

        public string OriGCLB
        {
            get; set;
        }

        public bool IsJxtzxm
        {
            get; set;
        }

        public CompositionMode CompositionMode
        {
            get; set;
        }

        public bool IsNewTonHsTzf
        {
            get; set;
        }

        /// <summary>
        /// 是否体积定额
        /// </summary>
        public bool IsTfDe
        {
            get;set;
        }

        public bool IsZcDe
        {
            get; set;
        }

        public bool IsZcYsDe
        {
            get; set;
        }

        public bool IsBcItem
        {
            get; set;
        }

        public bool IsCustomAnalze
        {
            get; set;
        }

        public bool Verified
        {
            get; set;
        }

        /// <summary>
        /// 单位系数
        /// </summary>
        public int DWXS
        {
            get; set;

        }

        /// <summary>
        /// 算算规则
        /// </summary>
        public string JSGZ
        {
            get; set;
        }


        /// <summary>
        /// 工日标记，定额换算时临时使用
        /// </summary>
        public string TyGrTag
        {
            get; set;
        }

        public string TyJsQdBh
        {
            get; set;
        }

        public string SHBCSM
        {
            get; set;
        }

        public bool IsExcludeCalc
        {
            get; set;
        }

        #endregion



        public override double GetJe()
        {
            // The base amount is used only when all three hold: CanGs or a "标段" unit class, at
            // least one HL item of the listed special kinds, and CalcType Jsjsxmgs. A normal item
            // with HL items that still needs its quantity recalculated also falls back to the base
            // amount.
            if ((CanGs || Tssix.In("标段", DWLB))
                && HLItems.Any(top => top.SpecialHljslb.In(Common.SpecialCl.计时汇总材料信息,
                Common.SpecialCl.其他材料费, Common.SpecialCl.费用汇总材料信息,
                Common.SpecialCl.甲供材料费, Common.SpecialCl.其他机械费, Common.SpecialCl.其他人工费,
                Common.SpecialCl.甲供机械费, Common.SpecialCl.用户自定义材料, Common.SpecialCl.中心站材料, Common.SpecialCl.中心站机械))
                && Common.CalcType == CalcTypeEnum.Jsjsxmgs)
                return base.GetJe();

            if (this.XmType == XmElementType.Normal && this.HLItems.Count > 0 && this.NeedCalcSq)
            {
                return base.GetJe();
            }
            // Each UseSQ() term is evaluated separately. With custom fees, each one builds and
            // runs its own ZQCalc. For example, Rgf 100 + Clf 250 + Jxf 50 + Hc 10 gives 410.
            return UseSQ().RGF + UseSQ().CLF + UseSQ().JXF + UseSQ().Hc;
        }

        /// <summary>
        /// 是否预编现项目，预编现项目影响取费和单价构成从总数，
        /// 任何引用修改了IsCetrule，就会判断，要作用的项目是否是预编现，是则跳过。
        /// </summary>
        public bool CanGs
        {
            get;
            set;
        }

        public string Ryjxx
        {
            get;
            set;
        }

        public string ImportRYJJLSJ
        {
            get;
            set;
        }

        public string RYJJLSJ
        {
            get;
            set;
        }



        /// <summary>
        /// 子节点--定额换算
        /// </summary>
        [TreeInternalNode]
        public HLList HLItems
        {
            get
            {
                return _hlItems;
            }
            set
            {
                _hlItems = value;
                // A list set here (as the reader sets it) is owned by this item too, so its lines reach the item.
                if (value != null)
                    value.SetOwner(this);
            }
        }

        /// <summary>
        /// 子节点--工程项目
        /// </summary>
        [TreeInternalNode]
        public XmList XmItems
        {
            get
            {
                return _xmItems;
            }
            set
            {
                _xmItems = value;
                if (value != null)
                    value.SetOwner(this);
            }
        }

        /// <summary>
        /// 子节点--调整
        /// </summary>
        [TreeInternalNode]
        public XmTz XmTz
        {
            get
            {
                return _xmTz;
            }
            set { _xmTz = value; }
        }

        [NonSerialized]
        [XmlIgnore]
        public XmItem SameXmItem;

        [NonSerialized]
        [XmlIgnore]
        public bool ZjfsChanged;


        /// <summary>
        /// 子节点--定额换算记录
        /// </summary>
        [TreeInternalNode]
        public DeHs DeHs
        {
            get
            {

                return _deHs;
            }
            set
            {
                _deHs = value;
            }
        }


        /// <summary>
        /// 子节点--综合单价费用文件 (the item is its owner, which the calculation reads the table's item by)
        /// </summary>
        public FyTable ZhdjFy
        {
            get { return _zhdjfy; }
            set
            {
                _zhdjfy = value;
                if (value != null)
                    value.SetOwner(this);
            }
        }

        FyTable _fyTable;

        /// <summary>
        /// 子节点--费用文件（新插入的项目从上级项目复制）
        /// </summary>
        public FyTable FyTable
        {
            get { return _fyTable; }
            set { _fyTable = value; }
        }

        FyTable _oriFyTable;

        public FyTable OriFyTable
        {
            get { return _oriFyTable; }
            set { _oriFyTable = value; }
        }

        XmValueStoreInfo _sq;//缓存原始项目的工程量
        /// <summary>
        /// 强制使用原始工程量值存储变量
        /// </summary>
        public XmValueStoreInfo SQ
        {
            get { return _sq; }
            set { _sq = value; }
        }

        XmValueStoreInfo _kzj;
        /// <summary>
        /// 强制使用定额库中的控制价变量
        /// </summary>
        public XmValueStoreInfo KZJ
        {
            get { return _kzj; }
            set { _kzj = value; }
        }

        /// <summary>
        /// 新增、专业合价调整，安徽主清单这种使用定额库控制价的情况下，对新增项目和专业合价项目需要重新计算提取控制价
        /// </summary>
        public bool NeedCalcKzj
        {
            get; set;
        }

        /// <summary>
        /// 表格导入的保存文档需要读取工程量的情况，比如定额分析，需要在导入后重新计算工程量
        /// </summary>
        public bool NeedCalcSq
        {
            get; set;
        }

        /// <summary>
        /// 是否已使用定额里的控制价作为单价提取的基础，只有安徽用到
        /// </summary>
        [NonSerialized]
        public bool DlqfRefreshed;

        /// <summary>
        /// 获取单价0
        /// </summary>
        /// <returns></returns>
        public double DJ_WithOutJx
        {
            get;set;
        }

        /// <summary>
        /// 获取仅含机械单价
        /// </summary>
        public double DJ_OnlyJx
        {
            get; set;
        }

        /// <summary>
        /// 获取合价0
        /// </summary>
        /// <returns></returns>
        public double HJ_WithOutJx
        {
            get; set;
        }

        /// <summary>
        /// 获取仅含机械合价
        /// </summary>
        public double HJ_OnlyJx
        {
            get; set;
        }

        #region IXmSpecislValue

        /// <summary>
        /// 设置特殊单价/合价前先清零，未再设置的值不保留旧数。
        /// </summary>
        public void BeforeSetSpecialPropValue()
        {
            DJ_WithOutJx = 0;
            DJ_OnlyJx = 0;
            HJ_WithOutJx = 0;
            HJ_OnlyJx = 0;
        }

        /// <summary>
        /// 按属性名设置特殊单价/合价；其它名称不设置。
        /// </summary>
        public void SetSpecialPropValue(string name, object value)
        {
            switch (name)
            {
                case nameof(DJ_WithOutJx):
                    DJ_WithOutJx = Convert.ToDouble(value);
                    break;
                case nameof(DJ_OnlyJx):
                    DJ_OnlyJx = Convert.ToDouble(value);
                    break;
                case nameof(HJ_WithOutJx):
                    HJ_WithOutJx = Convert.ToDouble(value);
                    break;
                case nameof(HJ_OnlyJx):
                    HJ_OnlyJx = Convert.ToDouble(value);
                    break;
            }
        }

        #endregion

        #region IDeHs
        public DeHs UseDeHs()
        {
            return DeHs;
        }

        /// <summary>
        /// Under CalcWithOutSpecial, every caller gets XmValueStoreInfo.EmptyStore. When any custom
        /// labour, material or machine fee is set, a fresh ZQCalc result is returned instead of
        /// _sq. Writes made to the returned store then do not reach _sq.
        /// </summary>
        public XmValueStoreInfo UseSQ()
        {
            //只有选中设备、甲供材料、中心站机械的时候需要使用抽取的人材机价格，否则需要使用组价后的人材机价格
            if (Common.CalcType == CalcTypeEnum.CalcWithOutSpecial)
            {
                return XmValueStoreInfo.EmptyStore;
            }

            if (_sq.HasCustomClFy || _sq.HasCustomRgFy || _sq.HasCustomJxFy)
            {
                Calc.ZQCalc.ZQCalc xmCalc = new Calc.ZQCalc.ZQCalc(this);
                xmCalc.InitData();
                xmCalc.CalcXm();
                return xmCalc.StoreXmValue;
            }

            return _sq;
        }

        public XmValueStoreInfo UseKZJ()
        {
            return _kzj;
        }

        #endregion

        /// <summary>
        /// 是否为顶层项目
        /// </summary>
        [XmlIgnore]
        public bool IsTop
        {
            get
            {
                XmItem tm=this.GetTopXm();
                bool qdx = tm.Verified;
                if (!qdx)
                {
                    return false;
                }
                
                XmItem curXm = this;
                // The item's own Verified flag is not checked, only the top item's and those of
                // the XmItem parents in between.
                while (curXm != tm)
                {
                    if (curXm.Parent is XmItem && !((XmItem)curXm.Parent).Verified)
                    {
                        return false;
                    }
                    curXm = (XmItem)curXm.Parent;
                }
                return true;
            }
        }

  

        public override bool IsAllowTotal()
        {
            // Verified items and Hj items are excluded from totals.
            return !Verified && !IsHj();
        }

        /// <summary>
        /// UseSQ() is evaluated for every type, so the custom-fee recalculation can run even when
        /// only XmType or DeHsLogType stores are visited.
        /// </summary>
        public override void ForEachStoreInfo(Action<IBaseStoreInfo> action, StoreElementType type)
        {
            XmValueStoreInfo sq = UseSQ();
            switch (type)
            {
                case StoreElementType.XmType:
                    // Raw _sq and _kzj are passed here, not the UseSQ() result.
                    action(_sq);
                    action(_kzj);
                    break;
                case StoreElementType.DeHsLogType:
                    action(HLItems.Total);
                    action(DeHs.UseStoreXmValue);
                    break;
                case StoreElementType.ZHDJFyType:
                    // Without analysis values, the fee table falls back to the quantity store.
                    if (HasAnalzeStoreInfo)
                    {
                        action(ZhdjFy.StoreAnalzeValue);
                    }
                    else
                    {
                        action(sq);
                    }
                    break;
                default:
                    break;
            }

            
        }

        /// <summary>
        /// 综合单价费用表带有企业分析用的值存储
        /// </summary>
        [XmlIgnore]
        public bool HasAnalzeStoreInfo
        {
            get { return ZhdjFy != null && ZhdjFy.StoreAnalzeValue != null; }
        }

        //界面显示使用的类型
        public override string GetTypeNote()
        {
            return "清单项目";
        }

        public override string GetShortDescription()
        {
            return string.Format("{0}", BH);
        }

        /// <summary>
            /// 获取工料机合计单价列表
            /// </summary>
            /// <returns></returns>
        public XmListType GetXmListType()
        {
            if (XmType == XmElementType.QdV)
            {
                return XmListType.ClV;
            }
            // The check order matters: QdV comes first, then the property-value summary names. Any
            // other combination falls through to PlCl.
            if (XmType == XmElementType.Normal || XmType == XmElementType.ConstructXm || XmType == XmElementType.RangeXm
                || XmType == XmElementType.ExpendXm)
            {
                if (XmHzType == XmHzType.PropValue)
                {
                    if ("人工项目".In(XmHzPropName))
                        return XmListType.Rg;
                    else if ("材料项目".In(XmHzPropName))
                        return XmListType.Cl;
                    else if ("机械项目".In(XmHzPropName))
                        return XmListType.Jx;
                }
            }
            if (XmType == XmElementType.TyRgXm)
            {
                return XmListType.Rg;
            }
            if (XmType == XmElementType.TyClXm)
            {
                return XmListType.Cl;
            }
            if (XmType == XmElementType.TyJxXm)
            {
                return XmListType.Jx;
            }
            return XmListType.PlCl;
        }

        [XmlIgnore]
        public string LB
        {
            get
            {
                // "IsControl" requires both a listed GCLB and Iss(YBH).
                if (GCLB.In(new string[] { "预估计", "暂估价", "总包", "车辆选型预计", "仿单位工程估价", "开办费", "预估稻草", "预编现构件工程量单", "预编现构件预估计", "预编现人材机及机械施工费用", "预编现施工技术措施费用" }) && Iss(GetYbh())/*20150403 当为新增是不启动*/)
                    return "IsControl";
                else
                    return "";
            }
        }

        /// <summary>
        /// 用于Excel导出时格式化工程数量
        /// </summary>
        /// <param name="value"></param>
        private void SetFormatSl(double value)
        {
            // Export rounds to 2 places, while SlValue stores 3. For example, 12.3456 exports as
            // 12.35 but is stored as 12.346.
            SL = value.Round(2);
        }

        public double GetFormatSl()
        {
            return SL.Round(2);
        }

        public double GetSlOrFormatSl()
        {
            if (NeedCalcSq)
            {
                return SL.Round(2);
            }
            // This can be EmptyStore's Sl under CalcWithOutSpecial.
            return UseSQ().SL;
        }

        [XmlIgnore]
        public double SlValue
        {
            get
            {
                return GetSlOrFormatSl();
            }
            set//20150227
            {
                // The recalculation runs before SL takes the new value, so it sees the previous
                // quantity.
                if (JSS == null || JSS == "")
                {
                    ToCalcedZhDjCx(false);
                    Calc.ExtendCalc.Calc xmCalc = Calc.CalcFactory.CreateXmCalc(this);
                    xmCalc.CalcXmSl();
                }
                SL = value.Round(3);
            }
        }

        [XmlIgnore]
        public string SlExp
        {
            get
            {
                return Resources.Strings.ToFormatStr(GetSlOrFormatSl());
            }
            set//20150227
            {
                // Unlike SlValue, this setter neither rounds nor recalculates.
                SL = value.ToDouble();
            }
        }

        /// <summary>
        /// 安徽审核系统使用，获取分部分项的主材列表
        /// </summary>
        /// <returns></returns>
        public IEnumerable<HLItem> ZcItems()
        {
            return HLItems.Where(p => p.SpecialHljslb == Common.SpecialCl.甲供材料费);
        }

        /// <summary>
        /// 获取主材单价的json，比如{sl:11.01,mc:主材名称}
        /// </summary>
        /// <returns></returns>
        [XmlIgnore]
        public string ZcDj
        {
            get
            {
                // Keys are unquoted and names are in single quotes. One main material gives
                // "[{sl:11.01,mc:'…'}]", and none gives "[]".
                var json = HLItems.Where(p => p.SpecialHljslb == Common.SpecialCl.甲供材料费).Select(p => "{sl:" + p.GetDJ(DEnum.DeConstType.Custom)
                    .Round(2) + ",mc:'" + p.MC + "'}").JoinAsString("");
                json = "[" + json + "]";
                return json;
            }
        }

        /// <summary>
        /// 获取主材数量的json，比如{sl:11.01,mc:主材名称}
        /// </summary>
        /// <returns></returns>
        [XmlIgnore]
        public string ZcSl
        {
            get
            {
                var json = HLItems.Where(p => p.SpecialHljslb == Common.SpecialCl.甲供材料费)
                    .Select(p => "{sl:" + p.GetHjSl(DEnum.DeConstType.Custom).Round(2) + ",mc:'" + p.MC + "'}").JoinAsString("");
                json = "[" + json + "]";
                return json;
            }
        }

        [XmlIgnore]
        public string ZcShl  //损后量
        {
            get
            {
                var json = HLItems.Where(p => p.SpecialHljslb == Common.SpecialCl.甲供材料费)
                    .Select(p => "{sl:" + p.ZcRiskSl.Round(2) + ",mc:'" + p.MC + "'}").JoinAsString("");
                json = "[" + json + "]";
                return json;
            }
        }

        [XmlIgnore]
        public string SbSl//只适用于投标单位
        {
            get
            {
                var json = HLItems.Where(p => p.SpecialHljslb == Common.SpecialCl.投标设备)
                    .Select(p => "{sl:" + p.GetHjSl(DEnum.DeConstType.Custom).Round(2) + ",mc:'" + p.MC + "'}").JoinAsString("");
                json = "[" + json + "]";
                return json;
            }
        }

        /// <summary>
        /// 安徽审核系统使用，获取分部分项的设备列表
        /// </summary>
        /// <returns></returns>
        public IEnumerable<HLItem> SbItems()
        {
            return HLItems.Where(p => p.SpecialHljslb == Common.SpecialCl.投标设备);
        }

        /// <summary>
        /// 用于审核工程建议书、投资估算、初设概算，原子项分部分项工程量清单等生成审核代码
        /// </summary>
        public string GetXmInfo()
        {
            // The doubled braces are literal braces. gzsj is always empty, and isSele always reads
            // "False", because bool formats that way.
            return string.Format("{{\"mc\":\"{0}\",\"sl\":{1},\"dw\":\"{2}\",\"gzsj\":\"{3}\",\"isSele\":\"{4}\",\"jsgz\":\"{5}\"{6}}}"
                , MC, GetFormatSl(), DW, "", false,JSGZ, "");
        }

        /// <summary>
        /// 获取分部分项中设备的预算价（预算价未考虑卸车保管费，采保费，损耗）
        /// </summary>
        [XmlIgnore]
        public string SbDj
        {
            get
            {
                var temp = ZC_SB_DJ;
                return string.Format("{0}", temp);
            }
        }

        /// <summary>
        /// 获取项目号中,小数的位数,最大为2。
        /// </summary>
        [XmlIgnore]
        public double Xfl
        {
            get
            {
                var pr = BH.LastSplitStr(".", out int j);
                if (j == 0)
                {
                    return 0;
                }
                // Only digit characters of the last segment are counted, capped at 2. Without a
                // separator, the result is 0.
                return Math.Min(pr.Where(k => k >= '0' && k <= '9').Count(), 2);
            }
        }

        /// <summary>
        /// 判断是否为顶层项目
        /// </summary>
        /// <returns></returns>
        public bool IsTopXm()
        {
            // This is a purely structural test. IsTop also needs the chain above to be verified.
            return Parent is XmList || Parent == null;
        }

        /// <summary>
        /// 是否为清单序列工程项目
        /// </summary>
        /// <returns></returns>
        public bool IsQdDeZx()
        {
            return FilterElementOwnerNode(QdNodeType, BjNodeType);
        }

        public bool IsQdDeZx2()
        {
            return FilterElementOwnerNode(QdNodeType, BjNodeType);
        }


        public bool IsYj()
        {
            return FilterCatalogType(CsllCatalogType);
        }

        public bool IsHj()
        {
            return FilterCatalogType(CslHjNodeType);
        }

        public bool IsQdx()
        {
            return Verified;
        }

        public bool IsDex()
        {
            return FilterElementOwnerNode(DfxNodeType);
        }

        public bool IsSelect
        {
            get ;
            set ;
        }

        public bool IsFbxj()
        {
            return FilterCatalogType(GcFbxjNodeType);
        }

        public bool IsIncludeGcl
        {
            get;
            set;
        }

        /// <summary>
        /// 判断是否为目录节点
        /// </summary>
        /// <returns></returns>
        public bool IsCatalog()
        {
            return FilterCatalogType(XmCatalogNodeType);
        }

        /// <summary>
        /// 判断是否含有吨项目
        /// </summary>
        /// <returns></returns>
        public bool HaveTon()
        {
            foreach (DeItem param in DeHs.UseLastStoreXmValue.Des)
            {
                // DeBh must be non-empty, since First() throws on an empty segment. A quantity of
                // exactly 1 does not count.
                if (param.DeBh.FirstSplitStr("_", out int i).First() == 'T' && param.Sl > 1)
                {
                    return true;
                }
            }
            return false;
        }



        /// <summary>
        /// 名称（MC）匹配正则 pattern 时返回第一个分组的值；不匹配或名称为空时返回 null。
        /// </summary>
        public string MatchName(string pattern)
        {
            if (MC == null)
            {
                return null;
            }
            var match = System.Text.RegularExpressions.Regex.Match(MC, pattern);
            return match.Success ? match.Groups[1].Value : null;
        }

        /// <summary>
        /// 填报清单子目改名用另一个名称记录更名前的名称
        /// </summary>
        /// <returns></returns>
        public bool ChangedNameForClTz()
        {
            // Once the name matches "Z_(.*)", ParentXm must be set.
            string reChangedName = MatchName("Z_(.*)");
            if (reChangedName != null)
            {
                XmItem xm = ParentXm;
                reChangedName = xm.MatchName(string.Format("{0}_(.*)", reChangedName));
                if (reChangedName == null)
                {
                    return false;
                }
                string cc = reChangedName.FirstSplitStr("_", out _).First().ToString();
                if (cc.CheckChar(Resources.Strings.PROPERTY_DATA_MATCHOS))
                {
                    return Parent.Owner == ParentXm.FyTable;
                }
            }
            return false;
        }

        public override bool GetExtPropValue(string name, ref object value)
        {
            return base.GetExtPropValue(name, ref value);
        }

        /// <summary>
        /// 扩展属性取费用：按名称取本项目的费用（GetFyByBl）；value 只在取到时改变。
        /// </summary>
        public bool GetExtPropYlValue(string name, ref object value)
        {
            var fy = 0.0d;
            if (!GetFyByBl(name, ref fy))
            {
                return false;
            }
            value = fy;
            return true;
        }

        public AnalzeElementType GetAnalzeElementType()
        {
            if (ElementType == ElementType.Xm && XmType == XmElementType.Normal)
            {
                return AnalzeElementType.XmItem;
            }
            else if (ElementType == ElementType.Fy && XmType == XmElementType.ConstructFy)
            {
                return AnalzeElementType.ConstructFy;
            }
            else if (ElementType == ElementType.Fy && XmType == XmElementType.ConstructHj)
            {
                return AnalzeElementType.ConstructHj;
            }
            else if (ElementType == ElementType.Xm && XmType == XmElementType.ExpendXm)
            {
                return AnalzeElementType.ExpendXm;
            }
            return AnalzeElementType.Undefined;
        }

        /// <summary>
        /// 扩展属性设置接口
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool SetExPropValue(string name, object value)
        {
            if (name == "DW")
            {
                // Verified items refuse unit and quantity edits, and an empty value is rejected
                // rather than clearing the field.
                if (Verified || value == null || value.ToString() == "") return false;
            }
            if (name == "SL")
            {
                if (Verified || value == null || value.ToString() == "") return false;
            }
            if (name == "JSS")
            {
                if (value == null || value.ToString() == "") return false;

                if (value.ToString().Trim().StartsWithIgnoreCase(Resources.Strings.PROPERTY_DATA_OPENSS))
                {
                    // The text after the prefix always moves into JSSES. JSS is cleared only when
                    // JSSES already held text. A null JSSES is not equal to "", so it takes the
                    // clearing path.
                    if (JSSES == "")
                    {
                        JSSES = value.ToString().Trim().TrimStart(Resources.Strings.PROPERTY_DATA_OPENS).Trim();
                        return true;
                    }
                    JSS = "";
                    JSSES = value.ToString().Trim().TrimStart(Resources.Strings.PROPERTY_DATA_OPENS).Trim();
                    return true;
                }
                JSS = value.ToString().Trim();
                return true;

            }
            if (name == "MC")
            {
                if (value == null || value.ToString() == "") return false;
                MC = value.ToString().Trim();
                return true;

            }

            if (name == "BH")
            {
                if (value == null || value.ToString() == "") return false;
                string newBh = value.ToString().Trim();

                //editer修改序号的时候，需要重新编号
                if (Tssix.In("200501", "200502", "200503", "200504","200505"))
                {
                    if (!newBh.Contains(Resources.Strings.PROPERTY_DATA_MATCHOS))
                    {
                        bool isParentVerified = true;
                        if (ParentXm == null)
                        {
                            isParentVerified = VirtualParent.Verified;
                        }
                        else
                        {
                            isParentVerified = ParentXm.Verified;

                        }
                        if (!isParentVerified)
                        {
                            return false;
                        }
                    }

                    BH = value.ToString().Trim();
                    return true;
                }
                else
                {
                    // This path throws instead of returning false, so callers of SetExPropValue
                    // must handle the exception.
                    if (IsInvalid == true && !newBh.Contains(Resources.Strings.PROPERTY_DATA_MATCHOS))
                    {
                        if (GetLastSplitCharIndex() + 1 < newBh.Length)
                        {
                            XmItem tarXm = GetTopXm();

                            if (tarXm.MatchElement(BH) != null)//20141209 解决替换编号重复的问题
                            {
                                throw new Exception("已有不可用序项，\n\r替换出错");
                            }
                            else
                            {
                                BH = value.ToString().Trim();
                                return true;
                            }
                        }
                        else
                        {
                            BH = value.ToString().Trim();
                            return true;
                        }
                    }


                    // For these Tssix values, codes with the separator are rewritten by
                    // CalcReferenceQdBh. An empty rewrite rejects the edit.
                    if (Tssix.In("410403", "410503", "300201") && newBh.Contains(Resources.Strings.PROPERTY_DATA_MATCHOS))//对新增费用进行编码 
                    {
                        newBh = CalcReferenceQdBh(newBh);
                        if (newBh == "")
                        {
                            return false;
                        }
                    }

                    //如果是清单和新增时拦截
                    if (!Tssix.In("200303", "200403", "200104") && Common.ShenHeVersionCompareHigerOrEqual(4))//辽宁编制系统以上版本增加验证
                    {
                        Predicate<XmItem> check = new Predicate<XmItem>((z) => { return (z.BH == newBh && z != this); });
                        // && binds tighter than ||. The stored-brother search runs only for codes
                        // containing ".*", while the plain brother search runs for every code,
                        // because newBh, being the result of Trim(), is never null here.
                        if (newBh.Contains(".*") && FindStoreBrother(check) != null || newBh != null && FindBrother(check) != null)
                        {
                            // On OK, the duplicate code is kept and assigned straight to BH. The
                            // other branches go through ChangedBh.
                            if (MessageBox.Show("当前序号已存在,是否继续？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                            {
                                BH = newBh;
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (newBh.Contains(".*") && PriceClPanel.Product != null)
                        {
                            Predicate<FyItem> check3 = new Predicate<FyItem>((z) => { return z.Xh == newBh; });
                            if (PriceClPanel.Product.FindVirtualElement(delegate(Element x) { return x != Product.ConstructFyTable && check3.Invoke((FyItem)x); }) != null)
                            {
                                if (MessageBox.Show("当前序号已存在,是否继续？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    ChangedBh(newBh);
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                ChangedBh(newBh);
                                return true;
                            }
                        }
                    }
                    else
                    {
                        ChangedBh(newBh);
                        return true;
                    }

                    return true;
                }


            }


            if (name == "DJ")
            {
                if (value == null || value.ToString() == "")
                    return false;
                else
                {
                    SetCustomDj(value.ToString().ToDouble());
                    return true;
                }
            }
            if (name == "DWXS")
            {
                if (value == null || value.ToString() == "")
                    return false;
                else
                {
                    // The fractional part is truncated, and values above 4 reset to 0. For
                    // example, 4.9 gives 4, 5 gives 0, and -1 is kept as -1.
                    DWXS = (int)(value.ToDouble());
                    if (DWXS > 4)
                        DWXS = 0;
                    return true;
                }
            }

            // Any name not handled above is passed to the base class.
            if (base.SetExPropValue(name, value) == true)
            { return true; }
            return false;
        }

        /// <summary>
        /// 取上级工程项目
        /// </summary>
        /// <returns></returns>
        public XmItem GetTopXm()
        {
            // Climbs through Parent while the result is an XmItem. It returns this when
            // nothing above is an XmItem.
            var t = Parent;

            XmItem xmg = this;

            while ((t is XmItem))
            {
                xmg = (t as XmItem);
                t = t.Parent;

            }

            return xmg;
        }

        public GcCatalog GetCatalog()
        {
            var ctVar = this;
            string tpStr = "";
            while (ctVar != null)
            {
                tpStr = ctVar.BH.FirstSplitStr(".", out int i);
                // The climb stops at the first item whose leading code segment does not start with
                // '*', has a non-zero split result, and transforms to a GcCatalog. Without one, it
                // returns null.
                if (!tpStr.StartsWith("*") && i > 0 && ctVar.Parent is GcCatalog)
                {
                    return (GcCatalog)ctVar.Parent;
                }
                ctVar = ctVar.ParentXm;
            }
            return null;
        }

        public override IElementList GetChildElementList(bool isNew = false)
        {
            return XmItems;
        }

        protected override IEnumerator GetDefalutEnumerator()
        {
            return XmItems.GetEnumerator();
        }

        //获取节点在树形结构的类型
        public override EnumerableType GetEType()
        {
            return EnumerableType.CommonType;
        }

        /// <summary>
        /// 获取名称
        /// </summary>
        /// <returns></returns>
        public override string GetName()
        {
            return BH + ":" + MC;
        }

        /// <summary>
        /// 判断节点中编号名称等信息是否都为空值
        /// </summary>
        /// <returns></returns>
        public bool IsEmptyBhMcDw()
        {
            // BH, MC and DW must not be null, because Trim() would throw.
            return BH.Trim() == "" && MC.Trim() == "" && DW.Trim() == "" && ZJFS == null;
        }

        /// <summary>
        /// 当定额计算方式为钢筋加工系数调整、模板周长系数调整时，需要按照工程量调整系数计算
        /// </summary>
        [XmlIgnore]
        public double DwYl
        {
            get
            {
                var sl = GetSl();
                // For example, a quantity of 20 with Hs 1.05 gives 21.
                return sl * ZHDJ_XALL.Hs;
            }

        }

        [XmlIgnore]
        public double HjYl
        {
            get
            {
                var sl = GetHjSl(DEnum.DeConstType.Custom);
                return sl * ZHDJ_XALL.Hs;
            }
        }


        /// <summary>
        /// 获取负载因素下的数量
        /// </summary>
        /// <returns></returns>
        public override double GetSl()
        {
            // For example, Sl 10 with a coefficient of 1.2 gives 12.
            return UseSQ().SL * DeHs.GetHs(HsElementType.HlItem); ;
        }

        public override double GetHjYl()
        {
            var value = UseSQ();
            return value.SL * DeHs.GetHs(HsElementType.HlItem) * ZHDJ_XALL.Hs;
        }

        public override double GetHjSqYl()
        {
            var value = UseSQ();
            return value.SL * DeHs.GetHs(HsElementType.HlItem);
        }

        public override double GetJjClYl()
        {
            var value = UseSQ();

            // For example, 10 × 1.2 × 1.05 × 1.1 gives 13.86.
            return value.SL * DeHs.GetHs(HsElementType.HlItem) * ZHDJ_XALL.Hs * FyTable.FyItemClSum().Hs;
        }

        public override double GetHjKzjYl()
        {
            var value = UseKZJ();

            // This uses the control-price store, which must be assigned.
            return value.SL * DeHs.GetHs(HsElementType.HlItem) * ZHDJ_XALL.Hs;
        }

        public override double GetDwYl()
        {
            // Unlike GetSl, no coefficient is applied here.
            double val = UseSQ().SL;

            return val;
        }

        public void NewQdXh()
        {

            // The new code is one more than the highest list number found, never less than 2.
            // Items returning -1 are ignored. For example, existing 1, 3 and 7 give "8".
            XmList xmList = BdHelper.GetQdXmList(BdHelper.SelectedXiaoBiao);
            int newXm = 1;

            foreach (XmItem xmItem in xmList)
            {
                if (xmItem.GetQdXh() > newXm)
                    newXm = (int)xmItem.GetQdXh();
            }
            BH = (newXm + 1).ToString();

        }

        public override void BeforeDelete()
        {
            base.BeforeDelete();

            // The HL list is copied because RemoveThis() changes it. Only the 费用汇总材料信息 entry survives
            // here; it is removed separately below, so FyTable can be flagged as changed.
            if (IsTop)
            {
                foreach (HLItem hlitem in HLItems.ToList())
                {
                    if (hlitem.SpecialHljslb == Common.SpecialCl.费用汇总材料信息)
                    {
                        continue;
                    }
                    hlitem.RemoveThis();

                }
                foreach (FyItem fyItem in FyTable)
                {
                    fyItem.Clear();
                }
            }

            if (HLItems.RemoveType(Common.SpecialCl.费用汇总材料信息) != null && FyTable != null)
                FyTable.IsChanged = true;

            if (ZjfsChanged || XmType != XmElementType.Normal)
                FyTable.IsChangedFy = true;


        }

        //预编项目按照另外的规则
        public string GetYbh()
        {
            var pardesc = BH.FirstSplitStr(Resources.Strings.PROPERTY_DATA_MATCHOS, out int j);


            // The "_Y_" infix is used when ZJFS is pre-compiled, GCLB is "700" through "799"
            // (Range(700, 100)), or BH contains the separator. For example, top code "3" with part
            // "2" gives "3_2" normally, and "3_Y_2" under these rules.
            if ((
                ((ZJFS != null && ZJFS.名称.Contains("预编"))
                    || Enumerable.Range(700, 100).Select(p => p.ToString()).Contains(GCLB))
                || j > 0))
            {
                pardesc = pardesc.Replace(new string[] { ".", "." });

                return GetTopXm().BH.FirstSplitStr(Resources.Strings.PROPERTY_DATA_MATCHOS, out j) + "_Y_" + pardesc;
            }

            return GetTopXm().BH.FirstSplitStr(Resources.Strings.PROPERTY_DATA_MATCHOS, out j) + "_" + pardesc;
        }

        /// <summary>
        /// 生成编制系统程序中使用的清单组成内容，多数在清单分类的时候生成
        /// </summary>
        /// <returns></returns>
        public string GetBcQdYbh()
        {
            // Unlike GetYbh, the full BH is used and the separator alone does not switch to "_Y_".
            var pardesc = BH;


            if (
                (ZJFS != null && ZJFS.名称.Contains("预编"))
                    || Enumerable.Range(700, 100).Select(p => p.ToString()).Contains(GCLB))
            {
                pardesc = pardesc.Replace(new string[] { ".", "." });

                return GetTopXm().BH + "_Y_" + pardesc;
            }

            return GetTopXm().BH + "_" + pardesc;
        }

        //预编项目按照另外的规则
        public string GetYzgjYbh()
        {
            var libStr = ((XmItem)GCTZ_XiaoBiao_List.Last()).BH;
            if (GCLB == "预估计")
            {
                // This needs at least one SbFy with IsCjdz in ShgclArrayBh; First() throws
                // otherwise. For example, "P" with BH "4" gives "P_4#4".
                var pardesc = BdHelper.ShgclArrayBh.Values.First(p => p is SbFy && ((SbFy)p).IsCjdz).BH;
                return pardesc + "_" + BH + "#" + BH;
            }


            // && binds tighter than ||, so !IsCatalog() limits only the GCLB "700"–"799" test. A
            // ZJFS whose name contains "预编" qualifies even on a catalog node.
            if (
                ((ZJFS != null && ZJFS.名称.Contains("预编"))
                    || Enumerable.Range(700, 100).Select(p => p.ToString()).Contains(GCLB) && !IsCatalog()))
            {
                var pardesc = BH.Replace(new string[] { ".", "." });

                return libStr + "_Y_" + pardesc + "#" + GetQdBh();
            }
            // Items matching neither rule get no code.
            return null;
        }

        /// <summary>
        /// 获取清单的循序，如果不是清单项目，则返回-1
        /// </summary>
        /// <returns></returns>
        public int GetQdXh()
        { //20140822  解决有1.4，有14序列
            var qdXh = BH.FirstSplitStr(".", out _);

            foreach (char p in qdXh)
            {
                // Any character whose type is not in Strings.CharType makes this -1. A segment
                // that passes the check but does not parse gives 0.
                if (!Enum.IsDefined(typeof(Strings.CharType), p.GetCharType()))
                {
                    return -1;
                }
            }
            int.TryParse(qdXh, out int i);
            return i;
        }

        /// <summary>
        /// 在本项目所在的列表中查找第一个满足条件的项目（自身也参与匹配）；不在列表中时返回 null。
        /// </summary>
        public XmItem FindBrother(Predicate<XmItem> match)
        {
            IElementList list = OwnerAsElementList();
            if (list == null)
            {
                return null;
            }
            return list.OfType<XmItem>().FirstOrDefault(x => match(x));
        }

        #region ICanAdjustElement / ITargetValueElement

        /// <summary>
        /// 是否匹配类型：清单项目、定额项目，All 匹配全部；其他类型不匹配。
        /// </summary>
        public bool IsMathType(ElementMatchType type)
        {
            switch (type)
            {
                case ElementMatchType.All:
                    return true;
                case ElementMatchType.清单:
                    return IsQdx();
                case ElementMatchType.定额:
                    return IsDex();
                default:
                    return false;
            }
        }

        /// <summary>
        /// 获取元素值：单价读 DJ，数量读 SL；其他类型为 0。
        /// </summary>
        public double GetValue(AdjustValueType type)
        {
            switch (type)
            {
                case AdjustValueType.单价:
                case AdjustValueType.Dj:
                    return DJ;
                case AdjustValueType.数量:
                case AdjustValueType.SL:
                case AdjustValueType.Sl:
                    return SL;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 修改值：单价写 DJ，数量写 SL；其他类型不改动。调整后 GetValue 读回新值。
        /// </summary>
        public void AdjustValueTo(AdjustValueType type, double newValue)
        {
            switch (type)
            {
                case AdjustValueType.单价:
                case AdjustValueType.Dj:
                    DJ = newValue;
                    break;
                case AdjustValueType.数量:
                case AdjustValueType.SL:
                case AdjustValueType.Sl:
                    SL = newValue;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 获取控制价基础值：项目没有单独存放的控制价基础值，取当前值。
        /// </summary>
        public double GetBaseKzjValue(AdjustValueType type)
        {
            return GetValue(type);
        }

        #endregion

        /// <summary>
        /// 深复制本项目（经序列化读回的新对象）。
        /// </summary>
        public XmItem Clone()
        {
            return (XmItem)DeepClone();
        }

        public XmItem GetNextXmItem(Func<XmItem, bool> predicate, bool SkipRangeWhenNext)
        {
            return transParent.NextElement(this, (z) =>
              {
                  // Neighbours that are not XmItem come back as null from the as-cast.
                  return (z.IsDex() || predicate(z)) && !z.IsDesXm() &&
                  (!SkipRangeWhenNext || !(z is XmItem && ((XmItem)z).IsRangeXm()));
              }, predicate) as XmItem;
        }

        public XmItem GetPreXmItem(Func<XmItem, bool> predicate, bool SkipRangeWhenNext, bool OnlyQdItem = true)
        {

            return transParent.PreElement(this, (z) =>
               {
                   return (z.IsDex() || predicate(z)) && !z.IsDesXm() &&
                         (!SkipRangeWhenNext || !(z is XmItem && ((XmItem)z).IsRangeXm()));
               }, predicate) as XmItem;
        }
        /// <summary>
        /// 项目复制时需要考虑子目时也需要一起复制
        /// </summary>
        public override void AfterPaste()
        {
            //首先定义匹配好工时费、工伤保险、劳保费的定额
            HLItem hl = HLItems.FirstOrDefault((p) => p.DEBH == Common.Settings.DefaultDeh);
            if (hl != null && hl.Ryjxx.S("GS".Qz()) == null)
            {
                hl.DeType = DeType.RyjDe;
                hl.Ryjxx = Common.Settings.DefaultDeh.Qz("GS");
            }
            if (hl != null && hl.Ryjxx.S("LB".Qz()) == null)
            {
                hl.DeType = DeType.RyjDe;
                hl.Ryjxx = Common.Settings.DefaultDeh.Qz("LB");
            }
            if (hl != null && hl.Ryjxx.S("SXF".Qz()) == null)
            {
                hl.DeType = DeType.RyjDe;
                hl.Ryjxx = Common.Settings.DefaultDeh.Qz("SXF");
            }

            XmItem xm = this;

            //清空清单项目的数量
            if (!Tssix.In("500201", "500202", "500401", "500402", "500501", "500602") && IsMarketPriceVersion && xm.IsQdx() && !IsInvalid)
            {
                // Pasted verified items start with quantity 0 in the market-price version, except
                // under the listed Tssix values and for invalid items.
                SL = 0;
            }
            //费用也需要清空费率和合价
            if (CostIsZero && xm.ZJFS != null && (xm.XmType==XmElementType.ConstructFy|| xm.ZjfsChanged))
            {
                // Only the exact formula text "JE1+JE2+JE3+JE4" clears HJ. Any other formula
                // clears DJ.
                if(ZJFS.JE== "JE1+JE2+JE3+JE4")
                {
                    HJ = 0;
                }
                else
                {
                    DJ = 0;
                }
            }
            //清除分部分项项目名称中的数字
            if (NormalXmHasNumberInMc && xm.IsQdDeZx() && !xm.IsQdx() && !IsInvalid)
            {
                // Only ASCII digits are removed. For example, "C30混凝土2" becomes "C混凝土", and
                // full-width digits stay.
                MC = MC.Replace("0", "")
                    .Replace("1", "")
                    .Replace("2", "")
                    .Replace("3", "")
                    .Replace("4", "")
                    .Replace("5", "")
                    .Replace("6", "")
                    .Replace("7", "")
                    .Replace("8", "")
                    .Replace("9", "");
            }
            // Verified items stop here. Their HL items, child items and fee tables survive the
            // paste untouched; only the quantity, amount and name rules above apply to them.
            if (xm.Verified)
            {
                return;
            }

            if (IsMarketPriceVersion && !IsCloneDeHshz)//复制市场价项目时发现，定额会被清理掉
            {
                HLItems.Clear(false);
            }

            if (xm.Verified == false)
            {
                if (xm.XmItems.Count() > 0)
                {
                    // The child list is copied first because RemoveThis() detaches each item from
                    // XmItems while the loop runs.
                    foreach (XmItem item in xm.XmItems.ToList())
                    {
                        item.RemoveThis();
                    }
                }

                //在取费下新插入的项目，自动插入费用文件中的数据     
                if (FyTable.FyItems.Count == 0 && ParentXm != null && ParentXm.FyTable != null && ParentXm.FyTable.FyItems.Count > 0)
                {
                    FyTable.IsLock = false;//首先解锁
                    for (int i = 0; i < ParentXm.FyTable.FyItems.Count; i++)
                    {
                       
                        var pItem = ParentXm.FyTable.FyItems[i];
                        {
                            pItem.MC = "";
                            var aItem = FyTable.FyItems.Add();

                            aItem.Id = pItem.Id;
                            aItem.DeepCopyFrom(pItem);

                            aItem.Xh = "";
                        }
                    }
                }
                // 子项目的取费复制自父项目的。
                // 解锁、去掉序号、将费率和金额置0、不清除费用名称，目前暂时不清费用名称
                else
                {
                    // Rates, amounts, bases and numbers are zeroed, while categories and names
                    // stay.
                    FyTable.IsLock = false;

                    for (int i = 0; i < xm.FyTable.FyItems.Count; i++)
                    {
                        var item = xm.FyTable.FyItems[i];

                        item.Lbbm = FyTable.FyItems[i].Lbbm;
                        item.Lb = FyTable.FyItems[i].Lb;

                        item.Jfbz = 0;
                        item.FL = 0.00;
                        item.Jsjg = "";
                        item.MC = FyTable.FyItems[i].MC;
                        item.HJ = 0.00;
                        item.Jsjc = "";
                        item.Xh = "";
                    }
                }

                //在取费下新插入的项目，自动插入综合单价费用信息文件中的数据  
                if (ZhdjFy.FyItems.Count == 0 && ParentXm != null && ParentXm.ZhdjFy != null && ParentXm.ZhdjFy.FyItems.Count > 0)
                {
                    ZhdjFy.IsLock = false;//首先解锁
                    for (int i = 0; i < ParentXm.ZhdjFy.FyItems.Count; i++)
                    {
                        var pItem = ParentXm.ZhdjFy.FyItems[i];
                        {
                            pItem.MC = "";
                            var aItem = ZhdjFy.FyItems.Add();

                            aItem.Id = pItem.Id;
                            aItem.DeepCopyFrom(pItem);

                            aItem.Xh = "";
                        }
                    }
                }
                // 子项目的取费复制自父项目的。
                // 解锁、去掉序号、将费率和金额置0、不清除费用名称，目前暂时不清费用名称
                else
                {
                    ZhdjFy.IsLock = false;

                    for (int i = 0; i < xm.ZhdjFy.FyItems.Count; i++)
                    {
                        var item = xm.ZhdjFy.FyItems[i];

                        item.Lbbm = ZhdjFy.FyItems[i].Lbbm;
                        item.Lb = ZhdjFy.FyItems[i].Lb;

                        item.Jfbz = 0;
                        item.FL = 0.00;
                        item.Jsjg = "";
                        item.MC = ZhdjFy.FyItems[i].MC;
                        item.HJ = 0.00;
                        item.Jsjc = "";
                        item.Xh = "";
                    }
                }

                return;

            }
        }


        /// <summary>
        /// 判断费用文件中是否有取中间值费用项目
        /// </summary>
        /// <returns></returns>
        public bool IsDlQf()
        {
            // && binds tighter than ||, so the AnHuiVersion and CalcBase test only gates
            // FyTable.HasCLCustomFy. Any of the other custom-fee flags, DeHs.IsDlQf, or a
            // non-empty HsGzHs other than "钢筋加工系数调整、模板周长系数调整" makes this true in every version.
            return (ZhdjFy.CalcBase != "主材设备费" && Common.SaveDoc.AnHuiVersion) &&
              FyTable.HasCLCustomFy || FyTable.HasRGCustomFy || FyTable.HasJXCustomFy || ZhdjFy.HasCustomClFy
                || ZhdjFy.HasCustomJxFy || ZhdjFy.HasCustomRgFy || DeHs.IsDlQf//定额换算强制使用市场取费的逻辑
                || (DeHs.HsGzHs != "" && DeHs.HsGzHs != "钢筋加工系数调整、模板周长系数调整");
        }

        /// <summary>
        /// 获取市场取费中的人材机费类别
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetQfLb(string name)
        {
            // At least one fee item name must contain name; otherwise .Bm is read from null and
            // throws.
            return FyTable.FyItems.FirstOrDefault((p) => p.MC.Contains(name)).Bm;
        }

        public void ResetQfLb()
        {
            ChangeCalc();
            Common.YzfZjfsCache.Clear();
            // Construction fee items reset both construct tables, clear the cost cache and return
            // early. None of the per-item caching below applies to them.
            if (XmType == XmElementType.ConstructFy)
            {
                Product.ConstructFyTable.Reset(this);
                Product.ConstructHjTable.Reset(this);
                Common.FyItemCostCache.Clear();
                QDControl.UpdatePriceClPanel();
                Common.LastCalcTopXm = null;
                return;
            }

            if (!ZjfsChanged)
            {
                // The "5700" reference table is used when the ZHDJ_XALL expression mentions "人工"
                // or the SHBCSM of GetGCTZ_XiaoBiao() contains "3.16.8". Otherwise "4300" is used.
                FyTable fyTable = ZHDJ_XALL.Exp.Contains("人工") || GetGCTZ_XiaoBiao().SHBCSM.Contains("3.16.8")
                    ? Common.DeFyCache["5700"]
                    : /*20150411 综合单价价格文件依然使用真实值，清单计算中使用 中间值*/ Common.DeFyCache["4300"];

                // Returning false from the callback skips caching for that fee item. The listed
                // categories, "规费", and unnamed items of a Des table have their entry removed, so
                // they are recomputed later. Every other category is cached from the chosen
                // reference table.
                FyTable.ForEachItem((p) =>
                {
                    var strname = (string)p.Lbbm;
                    if ("管理费,利润,企管费,绩效工资,安全生产费,二次搬运费,建设工程系统其它费,其他直接费,人工费".In(strname))
                    {
                        Common.FyItemCostCache.Inner.TryRemove(Common.FyItemCostCache.CreateKey(this, () => p), out var _);
                        return false;
                    }
                    // string.Contains on the literal matches any substring of "规费", including the
                    // empty string. An empty Lbbm code therefore also has its cache entry removed.
                    if ("规费".Contains(strname))
                    {
                        Common.FyItemCostCache.Inner.TryRemove(Common.FyItemCostCache.CreateKey(this, () => p), out var _);
                        return false;
                    }
                    if (FyTable.IsDesXm() && p.MC == null)
                    {
                        Common.FyItemCostCache.Inner.TryRemove(Common.FyItemCostCache.CreateKey(this, () => p), out var _);
                        return false;
                    }

                    Common.FyItemCostCache[Common.FyItemCostCache.CreateKey(this, () => p)] = fyTable[strname].HJ;

                    return true;
                }, false);
                Product.ConstructFyTable.Reset(this);
                Product.ConstructHjTable.Reset(this);
                ChangeCalc();
                Common.LastCalcTopXm = null;
                QDControl.UpdatePriceClPanel();
                return;
            }
            //21w业务系统项目
            if (ZjfsChanged && SpecialtyName.ToString().Right(2) == "21")
            {
                return;
            }
            string name, baseStr;
            bool canCalc;
            double value;

            if (FyTable ==null)
            {
                return;
            }
            XmZjfsInfo zjfs = null;
            
            //创建项目树临时缓存
            FyTable.ForEachItem((p) =>
            {
                name = (string)p.Lbbm;
                if ((XmType == XmElementType.Normal && p.Lbbm == "1" && "税额".In(BH)))
                {
                    return false;

                }
                canCalc = p.CalcEx((p.Jsjg ?? p.Jsjc ?? "").Trim(), p, Common.CanCalcRegex, out value, out baseStr);

                var keyIndex = Common.FyItemCostCache.CreateKey(this, () => p);

                {
                    // This requires a ZhdjFy item with the same Xh for every fee item visited;
                    // FirstOrDefault returning null would make the next line throw.
                    var tempFy = ZhdjFy.FyItems.FirstOrDefault(pp => pp.Xh == p.Xh);

                    baseStr = tempFy.Jsjc;

                    if (tempFy.Jsjg == "$1+$2+$3" || tempFy.Jsjc == "$1+$2+$3")
                    {
                        if (FyTable.IsDesXm())
                        {
                            value = UseKZJ().RGF + UseKZJ().CLF + UseKZJ().JXF;
                            canCalc = true;
                        }
                    }
                }


                // An HL item of the 除税人材机含量 kind whose IfCustomDJ is null counts the same as true.
                if (!HLItems.Any((pp) =>
                 Common.SpecialCl.除税人材机含量.In(pp.SpecialHljslb) && (pp.IfCustomDJ ?? true) == true))
                {
                    // For fee items whose base mentions management, regulatory or safety fees, the
                    // value comes from the cache rather than from the fresh CalcEx result.
                    if ((baseStr.ToString().Contains("企管费") || baseStr.ToString().Contains("管理费"))
                        || (baseStr.ToString().Contains("规费") || baseStr.ToString().Contains("安全生产费")))
                    {
                        value = Common.FyItemCostCache[keyIndex];
                    }
                }
                else
                {
                    string financeSystemClBase = "";
                    double financeValue = 0;

                    // Recalculation happens only when the cache has no entry for this fee item, or
                    // its entry differs from the ZHDJ_XALL material sum JE.
                    if (!Common.FyItemCostCache.Inner.TryGetValue(keyIndex, out var v) || ZHDJ_XALL.FyItemClSum().HJ != v)
                    {
                        if (FyTable.BeCanAddFyItem(p.Lbbm, ref zjfs))
                        {
                            FyTable.DoCalcEx();

                            financeValue = p.HJ;

                            financeSystemClBase = ZHDJ_XALL.FyItems.FirstOrDefault(f => f.Lb == p.Lb).Jsjc;

                            canCalc = p.CalcEx(ZHDJ_XALL.FyItems.FirstOrDefault(f => f.Lb == p.Lb).Jsjg,
                               ZHDJ_XALL.FyItems.FirstOrDefault(f => f.Lb == p.Lb), Common.CanCalcRegex, out value, out baseStr);

                            if (financeSystemClBase.Contains("定额人工费材料费机械费合计中的") && ZHDJ_XALL.FyItemClSum().MC == "人材机费用")
                            {
                                if (financeSystemClBase.Contains("机械费"))
                                {
                                    if (value == 0)
                                    {
                                        financeValue = 0;
                                    }
                                    else
                                    {
                                        // The result is floored at zero. For example, a sum of
                                        // 1200 with machine 300 gives 900, and with machine 1500
                                        // gives 0.
                                        financeValue = Math.Max(FyTable.FyItemClSum().HJ - value, 0);
                                    }

                                }
                            }

                            // The table is rebuilt from scratch each time. Items whose finance
                            // value is 0 and whose base names 材料费, 人工费 or 机械费 get Je set to 0
                            // instead of being recorded.
                            ZhdjFy.WithTzAndDeDataFy.Clear();
                            FyTable.ForEachItem((z) => {
                                
                                if (financeValue == 0 && financeSystemClBase.Contains("材料费"))
                                {
                                    z.HJ = 0;
                                }
                                else if (financeValue == 0 && financeSystemClBase.Contains("人工费"))
                                {
                                    z.HJ = 0;
                                }
                                else if (financeValue == 0 && financeSystemClBase.Contains("机械费"))
                                {
                                    z.HJ = 0;
                                }
                                else
                                {
                                    ZhdjFy.WithTzAndDeDataFy[z.Lb] = z.HJ;
                                }
                                
                                return false;
                            }, false);
                        }
                    }

                    if ((baseStr.ToString().Contains("企管费") || baseStr.ToString().Contains("管理费"))
                        || (baseStr.ToString().Contains("规费") || baseStr.ToString().Contains("安全生产费")))
                    {
                        value = Common.FyItemCostCache[keyIndex];
                    }
                }
                // Every fee item not skipped above leaves its latest value in the cache, and later
                // passes read that value back.
                Common.FyItemCostCache[keyIndex] = value;
                return true;
            }, false);

            Product.ConstructFyTable.Reset(this);
            Product.ConstructHjTable.Reset(this);
            ChangeCalc();

            Common.LastCalcTopXm = null;
            // The flag is cleared only after the caches and construct tables have been refreshed.
            ZjfsChanged = false;
            //造价保留小数位
            if (FyTable != null)
            {
                FyTable.ForEachItem((p) =>
                {
                    // Je and Fl are replaced by the stored formula values rounded to 2 places; for
                    // example, 12.3456 becomes 12.35.
                    var t1 = p.Fy_Anhui_lb[VariableConstant.JEGS]?.ToString();
                    if (t1!=null)
                    {
                        p.HJ = t1.ToDouble().Round(2);
                    }
                    var t2 = p.Fy_Anhui_lb[VariableConstant.FLGS]?.ToString(); ;
                    if (t2 != null)
                    {
                        p.FL = t2.ToDouble().Round(2);
                    }
                    return true;
                });
            }

            QDControl.UpdatePriceClPanel();
            // When the rendered values match, the same categories are evicted again, so they are
            // recalculated on the next pass.
            if (UseSQ().RendererQDThisValueEqual())
            {

                if (FyTable != null)
                {
                    FyTable.ForEachItem((p) =>
                    {
                        var strname = (string)p.Lbbm;
                        if (XmType == XmElementType.Normal && p.Lbbm == "1" && "税额".In(BH))
                        {
                            return false;
                        }
                        else if ("管理费,利润,企管费,绩效工资,安全生产费,二次搬运费,建设工程系统其它费,其他直接费,人工费,绩效工资".In(strname))
                        {

                            Common.FyItemCostCache.Inner.TryRemove(Common.FyItemCostCache.CreateKey(this, () => p), out var _);
                            return false;
                        }
                        else if ("规费".Contains(strname))
                        {
                            Common.FyItemCostCache.Inner.TryRemove(Common.FyItemCostCache.CreateKey(this, () => p), out var _);
                            return false;
                        }

                        return true;
                    }, false);
                }
                Product.ConstructFyTable.Reset(this);
                Product.ConstructHjTable.Reset(this);
                Common.LastCalcTopXm = null;
            }


        }


        #region 每个项目都应有一个定额代号，测试用的方法
        private string _deBh;
        public string GetDeBh()
        {
            // The first non-null code is cached and kept, even if XmType changes later. Normal
            // items get null, so they are re-evaluated on every call.
            if (_deBh != null)
            {
                return _deBh;
            }
            if (XmType == XmElementType.RangeXm)
            {
                _deBh = "7";
            }
            else if (XmType == XmElementType.ConstructXm)
            {
                _deBh = "9";
            }
            else if (XmType == XmElementType.ExpendXm)
            {
                _deBh = "3";
            }
            else if (XmType.In(XmElementType.TyJxXm, XmElementType.TyClXm, XmElementType.TyRgXm))
            {
                _deBh = "3";
            }

            return _deBh;
        }
        #endregion


        /// <summary>
        /// 是否为暂估价项目，可能包含子目，使用HL_DE_BH为D代号，需要与 Element.NeedRecaleLsNo需要同步
        /// </summary>
        /// <returns></returns>
        public bool IsBjf()
        {
            bool exec(HLItem x) { return x.Is('D'); }
            // An item with no HL items, or whose first HL item satisfies Is('D'), counts as a
            // provisional-sum item immediately.
            if (HLItems.Count() <= 0 || exec(HLItems.First())) { return true; }
            // Otherwise the first of the following elements that is a 'D' HL item or a non-catalog
            // item answers: a 'D' HL item makes this a provisional-sum item.
            Element element = FindNext(delegate (Element x)
            {
                return (x is XmItem && ((XmItem)x).IsCatalog() == false) || (x is HLItem && exec((HLItem)x));
            });
            return element != null && element is HLItem;
        }

        /// <summary>
        /// 判断是否为暂估价项目，只能用于判断清单项目。
        /// </summary>
        /// <returns></returns>
        public bool IsBjfJs()
        {
            bool exec(HLItem x) { return x.Is('D'); }
            // This answers only under Tssix "008" or "011" and for items in the quota sequence.
            // Everywhere else it returns false.
            if (!Tssix.In("008", "011") || !IsQdDeZx())
            {
                return false;
            }
            var item = NextElement((into, x) => { var z = x as XmItem; return into || (z != null && !z.IsCatalog()); }, (x) => true);
            return item != null && item.IsDe();
        }

        /// <summary>
        /// 将当前项目设置为暂估价项目
        /// </summary>
        public void SetBjf()
        {
            // For Tssix "005" and "007", the clone is taken before the HL items are deleted below,
            // and the construct fee table is blanked.
            XmItem zyxm = null;
            if (Tssix.In("005", "007"))
            {
                zyxm = Clone();
                if (ZyXmBs.NotNullOrEmpty())
                {
                    zyxm.ZyXmBs = ZyXmBs;
                }

                foreach (FyItem fyitem in Product.ConstructFyTable)
                {

                    fyitem.HJ = 0;
                    fyitem.MC = "";
                    fyitem.FL = 0.00;
                    fyitem.Jsjg = "";
                    fyitem.Jsjs = 0;
                    fyitem.Jsjc = "";
                }
                FyTable.IsChangedFy = true;

                zyxm.DW = "";
                zyxm.XmType = XmElementType.Normal;
                zyxm.ZJFS = null;
                zyxm.SL = 0;
            }
            foreach (HLItem hlitem in HLItems)
            {
                hlitem.RemoveThis();
            }
            FyTable.ForEachItem((x) =>
            {
                x.HJ = 0;
                return true;
            });
            if (Tssix.In("005", "007"))
            {
                DewebHelper.BindWeb(zyxm, BdHelper.SelectedXiaoBiao, false);
            }
            bool b = true;
            // Visits this item and its descendants depth first. Once an item that is in the quota
            // sequence but is not itself verified is reached, b turns false, and that item's
            // children and every later item are skipped.
            XmItem search(XmItem xm)
            {
                if (b == false)
                {
                    return null;
                }
                SetBjfHanderXm(xm);
                if (xm.IsQdDeZx() && !xm.IsQdx())
                {
                    b = false;
                }
                if (xm.Verified == false)
                {
                    if (xm.XmItems.Count() > 0)
                        foreach (XmItem item in xm.XmItems.ToList())
                        {
                            search(item);
                        }
                }
                return null;
            }


            search(this);
            // This runs after the deletions above, so it marks whatever remains in HLItems.
            HLItems.ForEach((hlitem) =>
            {
                hlitem.DeType = DeType.Bjf;
                hlitem.UeType = UeType.Bjf;

            });

            foreach (FyItem item in FyTable)
            {
                item.HJ = 0;
                // Amounts are zeroed and locked. Only the "部标平台使用的" code takes its amount from the
                // parent's table, which requires Parent to be an XmItem.
                item.IsCustomHj = true;
                if (item.Bm == "部标平台使用的")
                {
                    FyTable rangeFe = ((XmItem)Parent).FyTable;
                    item.HJ = rangeFe[item.Bm].HJ;
                }
            }
        }


        /// <summary>
        /// 根据定额换算记录获取当前项目的费用文件
        /// </summary>
        public FyTable ToCalcedZhDjCx(bool isKeepConst, bool skipSerializer = false)
        {
            // The quotas are gathered before the calculation, because CalcZhDjCjCxByDe works from
            // them.
            HLItems.GetDesWithHs();//先获取定额

            // Loading into a new table keeps ZHDJ_XALL itself unchanged. ZhdjFy is updated in
            // place below, and the copy is what gets returned.
            var calcedZhDj = new Model.FyTable();//更新上一步定额使用到的综合单价的取费信息 20150316
            if (ZHDJ_XALL != null)
            {
                calcedZhDj.LoadFrom(ZHDJ_XALL);
            }

           
            Calc.XmCalc xmCalc = Calc.CalcFactory.CreateXmCalc(this);
            xmCalc.CalcZhDjCjCxByDe(calcedZhDj, null, false, false);


            //刷新费用表显示
            if (HLItems.Count > 0)
            {
                // In the AnHui version, quantities come from the control-price store for codes
                // starting "9." and for any item that is not a ConstructXm. Otherwise they come
                // from the quantity store.
                bool useKzj = (BH.StartsWith("9.") && Common.SaveDoc.AnHuiVersion)||(XmType!= XmElementType.ConstructXm && Common.SaveDoc.AnHuiVersion);

                calcedZhDj.ForEachItem( pItem =>
                {
                    // Items whose Xh does not match AllFyCanModify are left as they are in ZhdjFy.
                    if (!pItem.Xh.IsMatch(RegexTemplet.AllFyCanModify))
                    {
                        return true;
                    }

                    // This is a substring test on a comma-joined literal, so any Bm that is a
                    // fragment of it, such as "费" or an empty string, also takes the
                    // quantity-store branch.
                    if ("人工费,材料费,机械费".Contains(pItem.Bm))
                    {
                        if (useKzj)
                        {
                            ZhdjFy.EvalItem(pItem.Xh, UseKZJ());
                        }
                        else
                        {
                            ZhdjFy.EvalItem(pItem.Xh, UseSQ());
                        }
                    }
                    else
                    {
                        ZhdjFy.EvalItem(pItem.Xh, pItem.GetC());
                    }
                    return true;
                });
            }

            return calcedZhDj;
        }


        /// <summary>
        /// 设置是否强制取费，如果参数DoDlqf为真，则重新使用定额库中的取费取费，范围限定在人材机、主材
        /// 如果为假，则删除定额强制取费的项目
        /// </summary>
        /// <param name="isDoDlqf"></param>
        /// <returns></returns>
        public FyTable SetDlqf(bool isDoDlqf, FyTable fyTable = null)
        {
            // Every path returns null, whatever fyTable is passed.
            if (isDoDlqf)
            {
                if (Tssix.In("08", "800902"/*比如田螺镇高位水池钢筋*/)) //20140924 酉阳水利，一中小学项目需要定额取费
                {
                    // Under these Tssix values, catalog nodes never receive the quota fee table.
                    if (IsCatalog())
                    {
                        return null;
                    }
                }

                var deQf = DewebHelper.DeFyCache();

                if (deQf == null)
                {
                    return null;
                }

                // This replaces the fee table object outright. DlqfRefreshed records that fact, so
                // the false branch knows to restore the script.
                ZhdjFy = deQf;//使用定额中强制费用，将刷新

                ZhdjFy.CalcBase = "主材设备费"; //20150325

                ZhdjFy.StoreAnalzeValue = null;//20170424此处被人为设为直接工程费

                DlqfRefreshed = true;
                // The entries named "17", "18" and "19" must exist when the list has 16 items;
                // FirstOrDefault returning null would throw.
                if (ZhdjFy.FyItems.Count == 16)
                {
                    ZhdjFy.Anhui_lbs.FirstOrDefault((ppp) => ppp.Name == 17 + "").Value = "Je";
                    ZhdjFy.Anhui_lbs.FirstOrDefault((ppp) => ppp.Name == 18 + "").Value = "Je";
                    ZhdjFy.Anhui_lbs.FirstOrDefault((ppp) => ppp.Name == 19 + "").Value = "Je";
                }
            }
            else
            {
                ZhdjFy.ResetCustomDlqfFy();
                // The script is restored only if a quota fee table was applied earlier on this
                // instance. The flag is [NonSerialized], so after loading it starts false.
                if (DlqfRefreshed)
                {
                    CalcOperationHelper.RestoreScript();
                }
                DlqfRefreshed = false;
            }

            return null;
        }

        /// <summary>
        /// 查找或自动创建自定义材料
        /// </summary>
        /// <param name="isAutoCreate"></param>
        /// <returns></returns>
        private HLItem FindAndCreateCustomCl(CustomClLx clLx, bool isAutoCreate = true)
        {
            // Finds or creates one custom labour, material or machine HL item. Existing items of
            // the same kind are merged into a scratch HLItem first. A new item is built only when
            // the merged values contain a non-zero entry.
            var cljgHelper = new CljgHelper(Document);

            string hljslb;
            string lb;
            switch (clLx)
            {
                case CustomClLx.QtCl:
                    hljslb = Common.SpecialCl.其他材料费;
                    lb = Common.SpecialCl.其他材料费lb;
                    break;
                case CustomClLx.BFRG:
                    hljslb = Common.SpecialCl.其他人工费;
                    lb = Common.SpecialCl.其他人工费lhz;
                    break;
                case CustomClLx.BFJX:
                    hljslb = Common.SpecialCl.其他机械费;
                    lb = Common.SpecialCl.其他机械费lb;
                    break;
                default:
                    // Only the three CustomClLx values handled above are accepted; any other value
                    // throws.
                    throw new Exception();
            }
            var element = new HLItem();

            Action<HLItem> action = delegate (HLItem x)
            {
                if (x.SpecialHljslb.In(hljslb))
                {
                    if (cljgHelper.CheckAndCopyValueFromHlItem(x, element))
                    {
                        HLItems.Remove(x);
                        return;
                    }
                }

                cljgHelper.CalcOriginalDj(x, element);
            };

            HLItems.ForEach(action);

            if (element.WithJshzDataFy.Any((p) => p.Value != 0))
            {
                // With isAutoCreate false and non-zero merged values, nothing is added and null is
                // returned.
                if (isAutoCreate == false)
                {
                    return null;
                }
                var hlItem_lb_xdcl = new HLItem { DeType = DeType.Auto, UeType = UeType.Auto };
                hlItem_lb_xdcl.SpecialHljslb = hljslb;
                HLItems.Add(hlItem_lb_xdcl);
                hlItem_lb_xdcl.DeepCopyFrom(HLItem_Lb_Zxd(lb));
                HLItem hli1 = hlItem_lb_xdcl;
                Calc.InnerExceptionForCalc isExMsg = null;
                try
                {
                    isExMsg = new Calc.InnerExceptionForCalc();
                    Calc.CalcFactory.CreateHlItemCalc(hli1, isExMsg).Settings();
                }
                catch (Exception exmsg)
                {
                    // Calculation errors flagged as inner exceptions are swallowed. Any other
                    // error asks the user: OK rethrows it, and Cancel keeps the new item and
                    // carries on.
                    if (isExMsg == null || !isExMsg.IsInnerException)
                    {
                        if (MessageBox.Show(string.Format("Sorry!  工程量清单 {0}-{1} 在执行定额换算时发生异常。", BH, MC), "ConstructXm、 XmItem、 Prepare_Zxd_Cl_Hl_Items", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            throw;
                        }
                    }
                }

                // A null coefficient, or one below 0.01, is forced to "1" and recalculated before
                // the scope values are copied in.
                if ((hlItem_lb_xdcl.Xs ?? 0) < 0.01)
                {
                    hlItem_lb_xdcl.XsExp = "1";
                    Calc.CalcFactory.CreateHlItemCalc(hlItem_lb_xdcl, false).Xs();
                }

                //添加scope属性来设置独立定责材料。
                element.WithJshzDataFy.ForEach(x =>
                {
                    hlItem_lb_xdcl.ZxScope.Set(x.Key, x.Value);
                });
            }

            return HLItems.RemoveType(hljslb);
        }

        /// <summary>
        /// 查找或自动创建新增材料
        /// </summary>
        /// <param name="isAutoCreate"></param>
        /// <returns></returns>
        public HLItem FindAndCreateQtCl(bool isAutoCreate = true)
        {
            return FindAndCreateCustomCl(CustomClLx.QtCl, isAutoCreate);
        }

        /// <summary>
        /// 查找或自动创建暂估人工
        /// </summary>
        /// <param name="isAutoCreate"></param>
        /// <returns></returns>
        public HLItem FindAndCreateQtRg(bool isAutoCreate = true)
        {
            return FindAndCreateCustomCl(CustomClLx.BFRG, isAutoCreate);
        }

        /// <summary>
        /// 查找或自动创建暂估机械
        /// </summary>
        /// <param name="isAutoCreate"></param>
        /// <returns></returns>
        public HLItem FindAndCreateQtJx(bool isAutoCreate = true)
        {
            return FindAndCreateCustomCl(CustomClLx.BFJX, isAutoCreate);
        }

        /// <summary>
        /// 删除只用于投标报价的自定义主材
        /// </summary>
        public void DeleteQtCl()
        {
            HLItem qtCl = HLItems.FirstOrDefault(p => p.SpecialHljslb == Common.SpecialCl.其他材料费);
            if (qtCl != null)
            {
                // The entry is kept in HLItems, marked invalid and zeroed, rather than removed.
                qtCl.IsInvalid = true;
                qtCl.WithJshzDataFy.Foreach(p => p.Value = 0);
                qtCl.SL = 0;
                qtCl.Slx.Value = "";
                qtCl.SlxStore.Value = "0";
            }
        }

        /// <summary>
        /// 自动计算需要自动计算的定额项目
        /// </summary>
        public override void UpdateJe()
        {
            // For ConstructXm under either special calculation type, DoCalcEx runs on a new table
            // built from SaveDoc.SaveDocRangeFyTab instead of the item's own FyTable.
            ToCalcedZhDjCx(false);
            (XmType == XmElementType.ConstructXm && (Common.CalcType == CalcTypeEnum.CalcWithOutSpecial ||
                  Common.CalcType == CalcTypeEnum.CalcWithSpecial) ? new FyTable(Common.SaveDoc.SaveDocRangeFyTab) : FyTable).DoCalcEx();

            if (!Common.SaveDoc.AnHuiVersion)
            {
                bool haveNumInMc = MC.Any(delegate (char p)
                {
                    int c = (int)p;
                    // The ranges are a–z, A–Z, '!' through '9' (ASCII punctuation and digits), and
                    // Latin-1 à–ÿ. "C30混凝土" counts as having a number; "混凝土" does not.
                    return c >= 97 && c <= 122 || c >= 65 && c <= 90
                        || c >= 33 && c <= 57 || c >= 224 && c <= 255;
                });
                //根据第二张费用表设置类型
                if (FyTable.Lb == "清单综合单价费用")
                {
                    FyShell sheetSystem = Common.SaveDoc.SaveDocElement_Name_Std_467_SynUnitPriceFees;
                    // The second fee table may be absent. Item 8 also needs at least nine items
                    // in both tables.
                    if (sheetSystem != null)//第二张费用表可能被用户删掉了
                    {
                        FyItem fyItemOld = sheetSystem.ItemAt(8);
                        FyItem fyItemNew = FyTable.FyItems[8];
                        if ((fyItemNew.Lbbm == "1,2,3" || fyItemNew.Lbbm == "1,3" && haveNumInMc)
                            && fyItemOld.Lbbm == "1,2,3")
                        {
                            int i;
                            // Item 0 is left untouched; the loop starts at index 1.
                            for (i = 1; i < FyTable.FyItems.Count; i++)
                            {
                                FyItem fyItem = FyTable.FyItems[i];
                                fyItem.Lbbm = fyItem.Lbbm;
                                fyItem.Lb = fyItem.Lb;
                                fyItem.AllowModify = fyItem.AllowModify;
                                fyItem.MinValue = fyItem.MinValue;
                                fyItem.MaxValue = fyItem.MaxValue;
                                fyItem.MC = fyItem.MC;
                                fyItem.Jsjc = fyItem.Jsjc;
                                fyItem.Jsjs = fyItem.Jsjs;
                                fyItem.Jsjg = fyItem.Jsjg;
                                fyItem.FL = fyItem.FL;
                            }
                        }
                        else if ((fyItemNew.Lbbm == "1,2,3" || fyItemNew.Lbbm == "1,3" && haveNumInMc)
                            && fyItemOld.Lbbm == "1,3")
                        {
                            int i;
                            for (i = 1; i < FyTable.FyItems.Count; i++)
                            {
                                FyItem fyItem = FyTable.FyItems[i];
                                fyItem.Lbbm = fyItem.Lbbm;
                                fyItem.Lb = fyItem.Lb;
                                fyItem.AllowModify = fyItem.AllowModify;
                                fyItem.MinValue = fyItem.MinValue;
                                fyItem.MaxValue = fyItem.MaxValue;
                                fyItem.MC = fyItem.MC;
                                fyItem.Jsjc = fyItem.Jsjc;
                                fyItem.Jsjs = fyItem.Jsjs;
                                fyItem.Jsjg = fyItem.Jsjg;
                                fyItem.FL = fyItem.FL;
                            }
                        }
                        else if (fyItemNew.Lbbm == "1,3" && !haveNumInMc &&
                            fyItemOld.Lbbm == "1,2,3")
                        {
                            int i;
                            for (i = 1; i < FyTable.FyItems.Count; i++)
                            {
                                FyItem fyItem = FyTable.FyItems[i];
                                fyItem.Lbbm = fyItem.Lbbm;
                                fyItem.Lb = fyItem.Lb;
                                fyItem.AllowModify = fyItem.AllowModify;
                                fyItem.MinValue = fyItem.MinValue;
                                fyItem.MaxValue = fyItem.MaxValue;
                                fyItem.MC = fyItem.MC;
                                fyItem.Jsjc = fyItem.Jsjc;
                                fyItem.Jsjs = fyItem.Jsjs;
                                fyItem.Jsjg = fyItem.Jsjg;
                                fyItem.FL = fyItem.FL;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The value kept in _deBh.
        /// </summary>
        public string DeBh
        {
            get { return this._deBh; }
            set { this._deBh = value; }
        }

        [System.NonSerialized]
        private Dwgc _dwgcSet;

        /// <summary>
        /// The nearest Dwgc above this element, unless one was set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dwgc Dwgc
        {
            get { return this._dwgcSet ?? this.ReversalParent<Dwgc>(false); }
            set { this._dwgcSet = value; }
        }

        [System.NonSerialized]
        private Dxgc _dxgcSet;

        /// <summary>
        /// The nearest Dxgc above this element, unless one was set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dxgc Dxgc
        {
            get { return this._dxgcSet ?? this.ReversalParent<Dxgc>(false); }
            set { this._dxgcSet = value; }
        }

        [System.NonSerialized]
        private Fxgc _fxgcSet;

        /// <summary>
        /// The nearest Fxgc above this element, unless one was set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Fxgc Fxgc
        {
            get { return this._fxgcSet ?? this.ReversalParent<Fxgc>(false); }
            set { this._fxgcSet = value; }
        }

        [System.NonSerialized]
        private XmItem _parentXmSet;

        /// <summary>
        /// The nearest XmItem above this element, unless one was set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public XmItem ParentXm
        {
            get { return this._parentXmSet ?? this.ReversalParent<XmItem>(false); }
            set { this._parentXmSet = value; }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public double AllZgCgf { get; set; }
        public double Amount { get; set; }
        public double Aqwmsgf_Sec { get; set; }
        public double Aqwmsgf_Zhdj { get; set; }
        public string AttachInfo { get; set; }
        public int AutoSerial { get; set; }
        public string BM { get; set; }
        public string COMP_ZJDSZT { get; set; }
        public override string Code { get; set; }
        public int ColType { get; set; }
        public string Content { get; set; }
        public double CsfHj { get; set; }
        public string CurBQIndex { get; set; }
        public int CurHlCount { get; set; }
        public string DBId { get; set; }
        public double DWJZ { get; set; }
        public bool DataIsXj { get; set; }
        public string DeBz { get; set; }
        public string DeDw { get; set; }
        public string DeFeeType { get; set; }
        public string DeHasKhMess { get; set; }
        public string DeIsFyZc { get; set; }
        public string DeName { get; set; }
        public double Deds_2 { get; set; }
        public double Deds_3 { get; set; }
        public double DekwTzJe { get; set; }
        public bool Dof { get; set; }
        public string FXGC_MC { get; set; }
        public int Flag { get; set; }
        public string Flag_Dalrenor_Mode { get; set; }
        public string Flag_FylxIndex { get; set; }
        public double? Flag_GrSl { get; set; }
        public double? Flag_GrhjAdd { get; set; }
        public double? Flag_JxSl { get; set; }
        public double? Flag_JxhjAdd { get; set; }
        public bool Flag_UseGgMapdyZzcsandDynamicCalcule { get; set; }
        public int Flh { get; set; }
        public string Func { get; set; }
        public string Func1 { get; set; }
        public string Func2 { get; set; }
        public string FunctionType { get; set; }
        public string Fyprivydx { get; set; }
        public string GcClList { get; set; }
        public double Gcl { get; set; }
        public int Gcls { get; set; }
        public string Guid { get; set; }
        public string HZSBZC { get; set; }
        public string HZSBZCFileName { get; set; }
        public string HashName { get; set; }
        public string Hs { get; set; }
        public string Huntzqd { get; set; }
        public string Id_Order { get; set; }
        public string IndentMarkNo { get; set; }
        public int Index { get; set; }
        public bool IsAnalzeRoot { get; set; }
        public int IsBill { get; set; }
        public bool IsDone { get; set; }
        public bool IsDzdw { get; set; }
        public bool IsFkUpdated { get; set; }
        public bool IsFocusItem { get; set; }
        public bool IsForceSource { get; set; }
        public bool IsHLItem { get; set; }
        public bool IsQd { get; set; }
        public bool IsQt { get; set; }
        public bool IsQuota { get; set; }
        public int IsSelected { get; set; }
        public bool IsText { get; set; }
        public bool IsTzf { get; set; }
        public bool IsXmTag { get; set; }
        public bool IsZxj { get; set; }
        public int Isauto { get; set; }
        public bool Is专业工程 { get; set; }
        public string ItemLb { get; set; }
        public string ItemName { get; set; }
        public bool JLGCLBS_CURSY_HAS { get; set; }
        public int Jg { get; set; }
        public int Jsz { get; set; }
        public int Jsz2 { get; set; }
        public int Jsz3 { get; set; }
        public int Jsz4 { get; set; }
        public int Kind { get; set; }
        public int Lbid { get; set; }
        public int Lv { get; set; }
        public int Lx { get; set; }
        public System.Collections.Generic.Dictionary<string, string> MeaningCollection { get; set; }
        public int MergedRateFactor { get; set; }
        public string NO { get; set; }
        public bool NeedCalcRgCxInfo { get; set; }
        public int OutlineLevel { get; set; }
        public int PARENT_ID { get; set; }
        public string ParentBh { get; set; }
        public string ParentNodeFather { get; set; }
        public string ParentNodeReferenceCode { get; set; }
        public double Price { get; set; }
        public string QSXSBH { get; set; }
        public string QSXSMC { get; set; }
        public bool QZGCL { get; set; }
        public string QdBh { get; set; }
        public double Qdjj_Zhhjj_Hj_Qd { get; set; }
        public int QualityTester { get; set; }
        public string QuantityGuidOp { get; set; }
        public string Qzqbh { get; set; }
        public string Qzqmc { get; set; }
        public string REMARK { get; set; }
        public string RationName;
        public string RationRelationGuid;
        public double Sbf_Qd_Qdhj { get; set; }
        public int Sdz { get; set; }
        public int SelectOfValuation { get; set; }
        public string Serial { get; set; }
        public bool Sfbc { get; set; }
        public string Sfm { get; set; }
        /// <summary>
        /// "1" for an item the calculation works out (every item, unless set otherwise).
        /// </summary>
        public string Sfzedpx { get; set; } = "1";
        public int SortId { get; set; }
        public bool SourceFlag { get; set; }
        public bool SsIsZd { get; set; }
        public double Stls { get; set; }
        public int Sxh { get; set; }
        public string TZMS { get; set; }
        public string TZXMMC { get; set; }
        public string Text { get; set; }
        public string TypeDes { get; set; }
        public string Unit { get; set; }
        public override string Xh { get; set; }
        public string XieYiType { get; set; }
        public string XmCode { get; set; }
        public string XmName { get; set; }
        public string XmNo { get; set; }
        public string Xmlbbm { get; set; }
        public string Xmmc { get; set; }
        public string YsdeKey { get; set; }
        public string ZCMXLB { get; set; }
        public double ZHDJ { get; set; }
        public double ZHJE { get; set; }
        public string ZhDj_Index { get; set; }
        public double Zzcs_Sec { get; set; }
        public double Zzcs_Zhdj { get; set; }
        public double bgh { get; set; }
        public int condition { get; set; }
        public double cyxmax { get; set; }
        public double cyxmin { get; set; }
        public string dedj_mark { get; set; }
        public double fsqdl { get; set; }
        public int gljjsf { get; set; }
        public double hjzfjc { get; set; }
        public int jdglxs { get; set; }
        public double msbgjc { get; set; }
        public string sbdjdid { get; set; }
        public string xmbh { get; set; }
        public bool 主要项目 { get; set; }
        public string 名称 { get; set; }
        public bool 是否实物量 { get; set; }
        public bool 设置五支杆分类 { get; set; }
        public double CLF_F_S { get; set; }
        public double CLYL { get; set; }
        public string FATHER { get; set; }
        public bool IsFiltered { get; set; }
        public bool Iscw { get; set; }
        public double JLGZJEXS { get; set; }
        public double JXDJZJF { get; set; }
        public double JXF { get; set; }
        public int QuantityOp1 { get; set; }
        public double RGDJZJF { get; set; }
        public double RGF_F_DJ_F { get; set; }
        public double RGF_F_S { get; set; }
        public double SB_F_DJ_F { get; set; }
        public string Tz { get; set; }
        public double ZC_F_DJ_F { get; set; }
        public double ZC_F_S { get; set; }
        public string calcExpr { get; set; }
        public string calcExpr2Msg { get; set; }
        public string calcExpr3Msg { get; set; }
        public string calcExpr4Msg { get; set; }
        public string calcExpr5Msg { get; set; }
        public double fsqdlOp { get; set; }
        public string jczjgcdl { get; set; }
        public string jsgcdl { get; set; }
        public string jsgcdlbm { get; set; }
        public string 修改后名称 { get; set; }
        public string 修改后的名称 { get; set; }
        public double RGF_F { get; set; }
        public double RGF_F_DJ { get; set; }
        public double JXF_F { get; set; }
        public double JXF_F_S { get; set; }
        public double JXDJZJS { get; set; }
        public double ZC_F { get; set; }
        public double ZC_F_DJ { get; set; }
        public double SB_F { get; set; }
        public float SB_F_S { get; set; }
        public double SB_F_DJ { get; set; }
        public double CCIJE { get; set; }
        public double QYGL { get; set; }
        public double QT { get; set; }
        public double SK { get; set; }
        public double DRAF { get; set; }
        public double FCS { get; set; }
        public double TXGCCJYYZJ { get; set; }
        public double ZXFBZJ { get; set; }
        public double Thrfi { get; set; }
        public double FYJE { get; set; }
        public string JJZCLXBZ { get; set; }
        public string HBDJBZ { get; set; }
        public string XzqhKey { get; set; }
        public string Memo { get; set; }
        public string Flag_HsXmbm { get; set; }
        public string Ydh { get; set; }
        public string CFZY_NAME { get; set; }
        public string RabuttonContent { get; set; }
        public string DEFINE { get; set; }
        public RaldaZa.QD2013.Model.项目.DesignMode DesignMode { get; set; }
        public XmTzShowType? Showxmtz { get; set; }
        public ElementList<RaldaZa.QD2013.Model.项目.ExpLine> ExpInfo { get; set; }
        public decimal Zj { get; set; }
        public decimal Tzedm { get; set; }
        public double TotalHjf { get; set; }
        public bool IsPrivate { get; set; }
        public string Xuhao { get; set; }
        public string SourceXh { get; set; }
        public string Tzxx { get; set; }
        public string UNITS_ID { get; set; }
        public string IndentifyCode { get; set; }
        /// <summary> 含量 (a ration's rate under its bill) </summary>
        public double Rate { get; set; }
        /// <summary> 定额库：the ration library the item comes from </summary>
        public string Ration { get; set; }

        /// <summary>
        /// 按综合金额折算：值乘以本项目的综合金额（ZHJE），批量换算时按金额加权求和用。
        /// </summary>
        public double ZhjeTran(double value)
        {
            return ZHJE * value;
        }

        /// <summary>
        /// The fee items of the item's fee table (none without one), which GetFyJe searches.
        /// </summary>
        public override IEnumerable<FyItem> Fy
        {
            get { return FyTable != null && FyTable.FyItems != null ? (IEnumerable<FyItem>)FyTable.FyItems : Enumerable.Empty<FyItem>(); }
        }

        /// <summary>
        /// 本项目下的定额子目（子项目中的 DeItem，按顺序）；没有子项目时为空列表
        /// </summary>
        [XmlIgnore]
        public List<DeItem> DeItems
        {
            get { return XmItems == null ? new List<DeItem>() : XmItems.OfType<DeItem>().ToList(); }
        }

        /// <summary>
        /// 专业类别（取费类别规则按它分组）
        /// </summary>
        public string zylb { get; set; }

        // Plain values the callers read and write; each keeps the value last set.
        /// <summary> 清单的材料信息页 </summary>
        [XmlIgnore]
        public object Clxx { get; set; }
        /// <summary> 扩展数据（如工程量系数） </summary>
        [XmlIgnore]
        public object Extend { get; set; }

        /// <summary>
        /// 审前金额: the total of the item's 审前 store (UseSQ), which XmList.SumSqJe adds up.
        /// </summary>
        [XmlIgnore]
        public double SqJe
        {
            get { return UseSQ().HJ; }
        }

        /// <summary>
        /// The value of the named property (or extended property) as text, by which XmComparer
        /// sorts; null when the item holds no such name.
        /// </summary>
        public string GetManualProperty(string name)
        {
            return MemberDataForName[name];
        }

        /// <summary>
        /// 计算方式：是否只取抽取的（特殊材料的）人材机价格。
        /// </summary>
        private enum CalcTypeEnum
        {
            /// <summary>
            /// 按组价后的人材机价格计算（未设特殊计算方式）
            /// </summary>
            Normal,
            Jsjsxmgs,
            CalcWithOutSpecial,
            CalcWithSpecial,
        }

        /// <summary>
        /// 清单项目计算共用的状态：特殊材料类别名称、当前计算方式、最近计算的顶层项目。
        /// </summary>
        private static partial class Common
        {
            /// <summary>
            /// 特殊材料（HLItem.SpecialHljslb）的类别名称
            /// </summary>
            public static class SpecialCl
            {
                public const string 计时汇总材料信息 = "计时汇总材料信息";
                public const string 其他材料费 = "其他材料费";
                public const string 费用汇总材料信息 = "费用汇总材料信息";
                public const string 甲供材料费 = "甲供材料费";
                public const string 其他机械费 = "其他机械费";
                public const string 其他人工费 = "其他人工费";
                public const string 甲供机械费 = "甲供机械费";
                public const string 用户自定义材料 = "用户自定义材料";
                public const string 中心站材料 = "中心站材料";
                public const string 中心站机械 = "中心站机械";
                public const string 投标设备 = "投标设备";
                public const string 除税人材机含量 = "除税人材机含量";
                public const string 其他材料费lb = "其他材料费lb";
                public const string 其他人工费lhz = "其他人工费lhz";
                public const string 其他机械费lb = "其他机械费lb";
            }

            /// <summary>
            /// 当前计算方式；未设时为 Normal（使用组价后的人材机价格）。
            /// </summary>
            public static CalcTypeEnum CalcType { get; set; }

            /// <summary>
            /// 最近一次计算的顶层项目；费用类别改变后置空，下次重新计算。
            /// </summary>
            public static XmItem LastCalcTopXm { get; set; }
        }

        /// <summary>
        /// The item's parameters (name and value), checked before a strict-matching calculation.
        /// </summary>
        public List<XmJjgd> Jjgd { get; set; } = new List<XmJjgd>();

        /// <summary>
        /// 审核工程量合价 of the item; GcCatalog.SetSHJGCLHJ sums it over the top items.
        /// </summary>
        public double SHJGCLHJ { get; set; }

        /// <summary>
        /// The item's properties (FBFX: its 分部分项 code, read by GcCatalog.GetFbfxs).
        /// </summary>
        [XmlIgnore]
        public GcPropList PropItems
        {
            get { return _propItems ?? (_propItems = new GcPropList()); }
            set { _propItems = value; }
        }
        private GcPropList _propItems;

        /// <summary>
        /// Calls the action on the fee items of the item's fee table (FyTable.ForEachFyItems);
        /// nothing when it has none.
        /// </summary>
        public void ForeachFyItems(Action<FyItem> fyAction, bool isLoop)
        {
            FyTable?.ForEachFyItems(fyAction, isLoop);
        }

        /// <summary>
        /// Actions run once a walk over the item (QdQuery.ExeForeachByGcCatalog) has ended; the
        /// walk clears them after running them.
        /// </summary>
        [NonSerialized, XmlIgnore]
        public Action EndExeForeachScale;

        /// <summary>
        /// 造价系数 of the item (GcCatalog.FixedZjfs_Yj20180502 compares it with its catalog's).
        /// </summary>
        public double ZXBS { get; set; }

        /// <summary> 清单项目的对应标识（消耗量以它归到本项目） </summary>
        public string CorrespondId { get; set; }
        /// <summary>名称（同 MC）</summary>
        [XmlIgnore]
        public string Desc { get { return this.MC; } }

        /// <summary>单位（同 DW）</summary>
        [XmlIgnore]
        public string UnitName { get { return this.DW; } }

        /// <summary>单位类别（同 DWLB）</summary>
        [XmlIgnore]
        public string Unitid { get { return this.DWLB; } }

        /// <summary>项目类别（同 LB）</summary>
        [XmlIgnore]
        public string TypeNew { get { return this.LB; } }

        /// <summary>
        /// The values the calculation gathered for the item's rations (their fees); null until calculated.
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public RaldaZa.QD2013.PrjCalc.CalcedInfo DeCalcInfo { get; set; }

        /// <summary>
        /// Drops the values gathered for the item once its amounts are taken.
        /// </summary>
        public void ClearCalcInfoAfterCalc()
        {
            if (this.DeCalcInfo != null)
            {
                this.DeCalcInfo.Clear(true);
            }
        }

        /// <summary>
        /// The lists of items the item holds (its child items).
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public List<XmList> XmListList
        {
            get { return new List<XmList> { this.XmItems }; }
        }

        /// <summary>
        /// Takes the unit price worked out with the unit-price fee table: the table becomes the item's, ZHDJ and DJ
        /// are the table's total (ZhDjCxCalcedHj when set, else the amount of its top row named as the table's kind,
        /// 综合单价, wherever it stands, else of its last top row), HJ is SL × DJ.
        /// </summary>
        public void UpdateZhdjCalcedValue(FyTable fyTable)
        {
            if (fyTable == null)
            {
                return;
            }
            this.ZhdjFy = fyTable;
            double zhdj = fyTable.ZhDjCxCalcedHj;
            if (zhdj == 0.0 && fyTable.FyItems != null && fyTable.FyItems.Count > 0)
            {
                zhdj = (fyTable.FyItems.FirstOrDefault(f => f.MC == FyTableType.FyZhdj.GetDescription()) ?? fyTable.FyItems[fyTable.FyItems.Count - 1]).HJ;
            }
            this.ZHDJ = zhdj;
            this.DJ = zhdj;
            this.HJ = this.SL * this.DJ;
        }

        /// <summary>
        /// 工程量 the item had before an adjustment (调整), and the separately priced (单列) quantity of a 第三方检测 item.
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public double Flag_GcSl { get; set; }
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public double Flag_Dlpd_Jfq_Sl { get; set; }

        /// <summary>
        /// "1" for an item totalled into the work-item (工日) summary.
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string Ty_Flag { get; set; }

        /// <summary>
        /// The construction-plan (申请) fee codes stated for the item; null when none.
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string Flag_Sfzed { get; set; }

        /// <summary>
        /// The code the item was imported under (the link code other projects find it by).
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string Flag_ImportBh { get; set; }

        /// <summary>
        /// The project the item was copied from; null for an item of its own project.
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public Document SourceDocument { get; set; }

        /// <summary>
        /// The item's id as the fee calculation names it (its Guid).
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string ID
        {
            get { return Guid; }
        }

        /// <summary>
        /// The id of the unit-price table a "2" fee-kind item is worked out with.
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string Flag_Bzxz { get; set; }

        /// <summary>
        /// The ratio map the item's fee rows are worked out with.
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string Flag_Ratio { get; set; }

        /// <summary>
        /// The work-item (工日) flag, code and contents of the item's labour and machine totals.
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string Flag_Gr { get; set; }

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string Flag_GrContent { get; set; }

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string Flag_GrContent_1 { get; set; }

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string Flag_Zczj { get; set; }

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string Zczj_1 { get; set; }

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string Flag_Jx { get; set; }

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string Flag_JxContent { get; set; }

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string Flag_JxContent_1 { get; set; }

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string Tag_1 { get; set; }

        /// <summary>
        /// The values the item's unit-price table worked out, by row code.
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public Dictionary<string, double> ZhdjXmValues { get; } = new Dictionary<string, double>();

        /// <summary>
        /// The code of the item the item stands under (its owner's BH); null at the top.
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string Flag_Owner
        {
            get
            {
                XmItem owner = Owner as XmItem;
                return owner == null ? null : owner.BH;
            }
        }

        /// <summary>
        /// Clears the item's worked-out unit-price values (and its table's, when clearTable).
        /// </summary>
        public void ClearZhdjXmValueAndDic(bool keepCustom, object source, bool clearTable)
        {
            ZhdjXmValues.Clear();
            if (clearTable && ZhdjFy != null)
            {
                ZhdjFy.ClearZhdjXmValueAndDic(keepCustom);
            }
        }

        /// <summary>
        /// Hands the item's worked-out unit prices on to the item linked to it (one imported under its code).
        /// </summary>
        public void CloneInfoToLinkDes(XmItem linkDe, bool withPrice, RaldaZa.QD2013.PrjCalc.EOpType opType)
        {
            if (linkDe == null || linkDe == this || !withPrice)
                return;
            linkDe.DJ = DJ;
            linkDe.ZHDJ = ZHDJ;
        }

        /// <summary>
        /// Clears the labour, machine and adjusted-material direct costs a machine catalog keeps apart; this model keeps none apart.
        /// </summary>
        public void ClearsRgJxTzhClZjfs()
        {
        }

        /// <summary>
        /// Fills the material-split lists of the item before its rations are worked out; this model has no such lists.
        /// </summary>
        public void FillClfpbXmListValues(bool recalc)
        {
        }

        /// <summary>
        /// Fills the price lists of the item's sub-works before its rations are worked out; this model has no such lists.
        /// </summary>
        public void FillFxgcPriceChildsXmListValues()
        {
        }

        /// <summary>
        /// Shows the adjusted-quantity tag of an item taken from another project as its own; this model keeps one tag.
        /// </summary>
        public void ConvertSourceThtzTemItemTagToDisplayJgjxg()
        {
        }

        /// <summary>
        /// The item of the given code in the project the item was taken from (its own project when none); the item
        /// itself when no other has the code. With inSubDocuments false only that project is searched.
        /// </summary>
        public XmItem GetXmItem(string bh, bool inSubDocuments)
        {
            Document document = SourceDocument ?? GetDocument();
            XmItem found = document == null ? null : document.GetXmItems(true, true).Find(x => x != this && x.BH == bh);
            return found ?? this;
        }

        /// <summary>
        /// The code of the ration (定额号) a line price change is recorded under: the item's code.
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string HLCode
        {
            get { return this.BH; }
        }

        /// <summary>
        /// The item's line of the material code, else the material of that code in clList; null when neither holds it.
        /// </summary>
        public ClItem FindClByCLBH(string clbh, IEnumerable<ClItem> clList)
        {
            ClItem found = this.HLItems.FirstOrDefault(p => p.BH == clbh);
            if (found == null && clList != null)
            {
                found = clList.FirstOrDefault(p => p != null && p.BH == clbh);
            }
            return found;
        }

        /// <summary>
        /// Gives the fee rows the values of the input item (输入值): each row's base (JS) is the item's quantity and its
        /// amount that base times its rate (the base when it has none); with keepValues rows that have an amount keep it.
        /// </summary>
        public void SetItemSrValues(List<FyItem> fyItems, XmItem srItem, bool keepValues)
        {
            if (fyItems == null || srItem == null)
            {
                return;
            }
            foreach (FyItem fyItem in fyItems)
            {
                if (keepValues && fyItem.HJ != 0.0)
                {
                    continue;
                }
                fyItem.JS = srItem.SL;
                fyItem.HJ = fyItem.FL == 0 ? srItem.SL : RaldaZa.Framework.Extension.CnMath.Round(srItem.SL * fyItem.FL / 100);
            }
        }

        /// <summary> 项目的工作特征的条数 </summary>
        public int Count
        {
            get { return this.XmTz == null || this.XmTz.XmTzItems == null ? 0 : this.XmTz.XmTzItems.Count; }
        }

        /// <summary> 项目的第 index 条工作特征 </summary>
        public XmTzItem this[int index]
        {
            get { return this.XmTz.XmTzItems[index]; }
        }

        /// <summary> 项目的工作特征中满足 match 的各条 </summary>
        public List<XmTzItem> FindAll(Predicate<XmTzItem> match)
        {
            return this.XmTz == null || this.XmTz.XmTzItems == null ? new List<XmTzItem>() : this.XmTz.XmTzItems.Where(p => match(p)).ToList();
        }

        /// <summary> 工作特征 item 在项目的工作特征中的位置；没有时为 -1 </summary>
        public int IndexOf(XmTzItem item)
        {
            return this.XmTz == null || this.XmTz.XmTzItems == null ? -1 : this.XmTz.XmTzItems.IndexOf(item);
        }

        /// <summary> 项目字段的名称 </summary>
        public static class FieldName
        {
            /// <summary> 清单类型（取费类别，以 _ 分开的各段，第 3、4 段为直接费与其它费率） </summary>
            public const string QDLJ = "QDLJ";
        }

        /// <summary>
        /// The lowest match rate (%) a pricing found for the bill item must reach to be offered (组价过滤); 0 offers all.
        /// </summary>
        public double ZJMatchRate { get; set; }

        /// <summary> 项目所在的分项工程；没有时为 null </summary>
        [XmlIgnore]
        public Fxgc ParentFx
        {
            get { return this.ReversalParent<Fxgc>(false); }
        }

        /// <summary> 项目的特征内容（其工作特征的说明文字） </summary>
        [XmlIgnore]
        public string ContentFeatrues
        {
            get { return this.XmTz == null ? null : this.XmTz.Text; }
            set
            {
                if (this.XmTz == null)
                    this.XmTz = new XmTz { XmTzItems = new GcKeyValueList<XmTzItem>() };
                this.XmTz.Text = value;
            }
        }

        /// <summary>
        /// The records that refer to the ration: the conversion logs of its lines.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public IEnumerable<IMemento> RefCollections
        {
            get { return HLItems.SelectMany(line => line._DeHsLogs).Cast<IMemento>(); }
        }

        /// <summary>
        /// Fills a ration's library columns (code, name, unit) from the ration library.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public QdStandardColumnFillHandler QdStandardColumnFillHandler
        {
            get { return QdStandardColumnFillHandler.Instance; }
        }

        /// <summary>
        /// Tells the views that the item changed: the workspace's page is redrawn.
        /// </summary>
        public void PostData(RaldaZa.QD2013.Interface.NotifyArgs args)
        {
            (Global.AppWorkspace?.GetActiveDocumentWorkspace() as DocumentWorkspace)?.RefreshActiveExpansionView(true);
        }

        /// <summary> 项目的工作特征（同 XmTz.XmTzItems；没有时先建空表） </summary>
        [XmlIgnore]
        public GcKeyValueList<XmTzItem> m_Xmtzs
        {
            get
            {
                if (this.XmTz == null)
                    this.XmTz = new XmTz { XmTzItems = new GcKeyValueList<XmTzItem>() };
                if (this.XmTz.XmTzItems == null)
                    this.XmTz.XmTzItems = new GcKeyValueList<XmTzItem>();
                return this.XmTz.XmTzItems;
            }
        }

        /// <summary> 项目的各条工作特征 </summary>
        [XmlIgnore]
        public IEnumerable<XmTzItem> XmTzs
        {
            get { return this.m_Xmtzs; }
        }

        /// <summary> 分部分项中项目的工作特征 </summary>
        [XmlIgnore]
        public XmTz XmTzList
        {
            get { return this.XmTz; }
        }

        /// <summary> 措施项目中项目的工作特征（本程序一个项目只有一组特征，同 XmTzList） </summary>
        [XmlIgnore]
        public XmTz XmTzListCS
        {
            get { return this.XmTz; }
        }

        /// <summary>
        /// 使项目的这些工作特征生效：没有编号的给下一个顶层编号（上级为 Root），名称为空时取其文字；返回 null（不另记撤销）
        /// </summary>
        public IHistoryMemento Dotz(List<XmTzItem> items)
        {
            GcKeyValueList<XmTzItem> list = this.m_Xmtzs;
            foreach (XmTzItem item in items)
            {
                if (item.GC != null && !string.IsNullOrEmpty(item.GC.Key))
                    continue;
                int no = list.Count(p => p.ParentGC != null && p.ParentGC.Key == "Root") + 1;
                while (list.Any(p => p.GC != null && p.GC.Key == no.ToString()))
                    no++;
                item.GC = new KeyValue { Key = no.ToString() };
                item.ParentGC = new KeyValue { Key = "Root" };
                if (string.IsNullOrEmpty(item.MC))
                    item.MC = item.Tz ?? string.Empty;
                if (!list.Contains(item))
                    list.Add(item);
            }
            return null;
        }

        /// <summary> 清单的工程数据（重设定额时交给新定额） </summary>
        [XmlIgnore]
        public object ProjectQdData { get; set; }

        /// <summary>
        /// A bill under another, as a rebuild of an item's bills makes it: its order, code, name, unit and quantities.
        /// </summary>
        public XmItem(int index, int mode, string levelCode, string name, string unit, double xmsl, double gljsl, object qdData, bool notUpdateMc)
            : this()
        {
            this.Index = index;
            this.BH = levelCode;
            this.MC = name;
            this.DW = unit;
            this.SL = xmsl;
            this.Gcl = gljsl;
            this.ProjectQdData = qdData;
        }

        /// <summary>
        /// 层级：单位下的项目为 0，其下级（定额）逐级加 1
        /// </summary>
        public int Level
        {
            get
            {
                XmItem parent = Parent as XmItem;
                return parent == null ? 0 : parent.Level + 1;
            }
        }

        /// <summary>
        /// The rations the item's price is totalled from (the calculation's child rations): its child items; an item
        /// that holds resource lines and no child items is its own ration.
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public List<XmItem> ChildDes
        {
            get
            {
                if (this.XmItems.Count == 0 && this.HLItems.Count > 0)
                {
                    return new List<XmItem> { this };
                }
                return this.XmItems.ToList();
            }
        }

        /// <summary>
        /// 清单定额指引：清单下选定的子清单
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public List<XmItem> ChildItems { get; } = new List<XmItem>();

        /// <summary>
        /// 清单定额指引：清单选定的工作内容
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public List<WorkContent> WorkContents { get; } = new List<WorkContent>();

        /// <summary>
        /// 清单定额指引：清单的定额数
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public double RyXs { get; set; }

        /// <summary>
        /// 上级项目；最上一级的项目为它本身
        /// </summary>
        public XmItem ParentXmitem
        {
            get { return Parent as XmItem ?? this; }
        }

        /// <summary>
        /// 有装材（主材、设备）的下级项目
        /// </summary>
        public List<XmItem> children
        {
            get { return XmItems.Cast<XmItem>().Where(p => p.CurClItem != null).ToList(); }
        }

        private HLItem _curClItem;

        /// <summary>
        /// 项目当前的装材：最后加入的，否则第一个主材或设备行（没有为空）
        /// </summary>
        public HLItem CurClItem
        {
            get { return _curClItem != null && HLItems.Contains(_curClItem) ? _curClItem : HLItems.Cast<HLItem>().FirstOrDefault(p => p.LB == "主" || p.LB == "设"); }
            set { _curClItem = value; }
        }

        /// <summary>
        /// 项目当前的清单行：项目本身
        /// </summary>
        public XmItem CurQdRow
        {
            get { return this; }
        }

        /// <summary>
        /// 项目的价表
        /// </summary>
        public long BkID { get; set; }

        /// <summary>
        /// 项目及其下级的装材（主材、设备行）
        /// </summary>
        public ZcLocalLines LocalClItems
        {
            get
            {
                ZcLocalLines lines = new ZcLocalLines(this);
                lines.AddRange(HLItems.Cast<HLItem>().Where(p => p.LB == "主" || p.LB == "设"));
                foreach (XmItem child in XmItems)
                    lines.AddRange(child.LocalClItems);
                return lines;
            }
        }

        /// <summary>
        /// 上一次记下的装材
        /// </summary>
        public List<HLItem> OldClItems { get; private set; } = new List<HLItem>();

        /// <summary>
        /// 记下项目现在的装材为上一次的装材（价表 bkId 的）
        /// </summary>
        public void UPData2OldClItems(long bkId)
        {
            OldClItems = LocalClItems;
        }

        /// <summary>
        /// 最上一级的项目（汇总项）
        /// </summary>
        public XmItem GetKzdPureParent()
        {
            XmItem top = this;
            while (top.Parent is XmItem)
                top = (XmItem)top.Parent;
            return top;
        }

        /// <summary>
        /// 在项目中加一个新的装材（主材）行：排在 after 的装材之后（否则最后），装材汇总树中 parent 的行下加它的行
        /// </summary>
        public DevExpress.XtraTreeList.Nodes.TreeListNode NewRow(RaldaZa.QD2013.Model.ZcChildRows rows, ZpsClItem parent, ZpsClItem after)
        {
            HLItem line = new HLItem { LB = "主", Lx = (int)工具类.ClHz.ClLxEnum.主要材料 };
            int index = after == null || after.CurClItem == null ? -1 : HLItems.IndexOf(after.CurClItem);
            if (index < 0)
                HLItems.Add(line);
            else
                HLItems.Insert(index + 1, line);
            CurClItem = line;
            ZpsClItem row = ZpsClItem.OfLine(this, line, parent.XmBh);
            parent.ZpsClItems.Add(row);
            parent.ChildCount = parent.ZpsClItems.Count;
            DevExpress.XtraTreeList.Nodes.TreeListNode parentNode = rows.Tree.FindNodeByTag(parent);
            DevExpress.XtraTreeList.Nodes.TreeListNode node = rows.Tree.AppendNode(new object[] { row.BH, row.CLMC, row.CLGG, row.CLDW, row.SL, row.DJ }, parentNode);
            node.Tag = row;
            return node;
        }

        /// <summary>
        /// 项目当前的预算清单：键为项目的编号
        /// </summary>
        public ZcYsQd CurQdBQ
        {
            get { return new ZcYsQd(BH); }
        }

        /// <summary>
        /// 批量设置写过的价表
        /// </summary>
        public HashSet<long> WorkedBkids { get; private set; } = new HashSet<long>();

        /// <summary>
        /// 记下批量设置写过的价表
        /// </summary>
        public void UpdateCurBQItemsWorkedFlag(HashSet<long> bkids)
        {
            WorkedBkids = new HashSet<long>(bkids);
        }

        /// <summary>
        /// 价格类型：定额价或定额预算价
        /// </summary>
        public PriceType PriceType { get; set; }

        /// <summary>
        /// 项目的合价（按计价依据换价时作为预算价）
        /// </summary>
        public double TotalHjfJjgc
        {
            get { return HJ; }
        }

        /// <summary>
        /// 人工费（取费设置的基数单价所取）：审定的人工费
        /// </summary>
        [XmlIgnore]
        public double RgCost { get { return UseSQ().RGF; } }

        /// <summary>
        /// 综合单价（ZHDJ）
        /// </summary>
        [XmlIgnore]
        public decimal ZhDj { get { return (decimal)ZHDJ; } }

        /// <summary>
        /// 编号的规范写法：去掉空白，字母大写（空为空串）
        /// </summary>
        public static string NormalizeXh(string xh)
        {
            return string.IsNullOrEmpty(xh) ? string.Empty : new string(xh.Where(c => !char.IsWhiteSpace(c)).ToArray()).ToUpperInvariant();
        }

        #region 集中组价 (centralized pricing)

        /// <summary>
        /// An item of the code given (e.g. the root "0" of an index tree).
        /// </summary>
        public XmItem(string bh)
            : this()
        {
            this.BH = bh;
        }

        /// <summary>
        /// The item's code (BH).
        /// </summary>
        [XmlIgnore]
        public string Bh
        {
            get { return this.BH; }
            set { this.BH = value; }
        }

        /// <summary>
        /// The kind of row the item is (e.g. cxcostitem, zjrcj).
        /// </summary>
        public string Sid { get; set; }

        private XmValues.PropertyList _pz;

        /// <summary>
        /// The configuration values (配置) of the item: YZ, GJ, ...
        /// </summary>
        public XmValues.PropertyList 配置
        {
            get { return _pz ?? (_pz = new XmValues.PropertyList()); }
        }

        /// <summary>
        /// The configuration code (配置编号) the item is known by in the rations' price data.
        /// </summary>
        public string 配置编号 { get; set; }

        /// <summary>
        /// The item's process features text (工艺特征).
        /// </summary>
        public string 艺特征 { get; set; }

        /// <summary>
        /// The code of a sub-item of this item: this item's code, a dash and the code given.
        /// </summary>
        public string MakeSubBh(string bh)
        {
            return string.IsNullOrEmpty(this.BH) ? bh : this.BH + "-" + bh;
        }

        private List<XmItem> _tzbItems;

        /// <summary>
        /// The index items (特征表) under the item.
        /// </summary>
        public List<XmItem> TzbItemCollection
        {
            get { return _tzbItems ?? (_tzbItems = new List<XmItem>()); }
        }

        /// <summary>
        /// The item is a construction item (措施项, Sid cons).
        /// </summary>
        public bool IsConsItem()
        {
            return this.Sid == "cons";
        }

        /// <summary>
        /// The item is a cost item (Sid cxcostitem).
        /// </summary>
        public bool IsCxCostItem()
        {
            return this.Sid == "cxcostitem";
        }

        /// <summary>
        /// The item is a direct-cost item priced as one whole (直接一笔).
        /// </summary>
        public bool IsZjydwj { get; set; }

        /// <summary>
        /// The item was taken out of its list.
        /// </summary>
        public bool IsRemove { get; set; }

        /// <summary>
        /// The items the item holds.
        /// </summary>
        [XmlIgnore]
        public IEnumerable<XmItem> Children
        {
            get { return this.XmItems == null ? Enumerable.Empty<XmItem>() : this.XmItems.Cast<XmItem>(); }
        }

        /// <summary>
        /// The item and every item under it.
        /// </summary>
        public List<XmItem> GetAllXmList()
        {
            var list = new List<XmItem>();
            var pending = new Queue<XmItem>();
            pending.Enqueue(this);
            while (pending.Count > 0)
            {
                XmItem item = pending.Dequeue();
                list.Add(item);
                foreach (XmItem child in item.Children)
                    pending.Enqueue(child);
            }
            return list;
        }

        /// <summary>
        /// The owners of the item of type T, nearest first.
        /// </summary>
        public IEnumerable<T> GetAllParent<T>() where T : class
        {
            for (Element parent = this.Parent; parent != null; parent = parent.Parent)
            {
                T owner = parent as T;
                if (owner != null)
                    yield return owner;
            }
        }

        /// <summary>
        /// Puts the item under this one (after the others); with asCopy a copy of it.
        /// </summary>
        public void Add(XmItem item, bool asCopy)
        {
            if (item == null)
                return;
            if (this.XmItems == null)
                this.XmItems = new XmList();
            this.XmItems.Add(asCopy ? (XmItem)item.Clone() : item);
        }

        /// <summary>
        /// The item's parameter text, its parameter values and their count.
        /// </summary>
        public string CsInfo { get; set; }

        public string Csv { get; set; }

        public int CsNum { get; set; }

        /// <summary>
        /// The fee rows (费用项) of the sub-part works the item sums.
        /// </summary>
        [XmlIgnore]
        public ExpenseCollectionValue FxeCollection { get; set; }

        /// <summary>
        /// The item's labour, material and machine lines as items.
        /// </summary>
        public IEnumerable<XmItem> GetRcjItems()
        {
            return Enumerable.Empty<XmItem>();
        }

        /// <summary>
        /// The state of the item kept for the review of the catalog given.
        /// </summary>
        public ElementSnapshot Memento(GcCatalog catalog)
        {
            return new ElementSnapshot((catalog == null ? "" : catalog.Id) + "/" + this.BH);
        }

        /// <summary>
        /// The value of the child item of the name given (its MC is the name, its value its
        /// DW); empty when none.
        /// </summary>
        public string GetChildValueByName(string name)
        {
            XmItem child = this.Children.FirstOrDefault(p => p.MC == name);
            return child == null ? "" : child.DW;
        }

        /// <summary>
        /// The objects the item refers to (its table values, ...).
        /// </summary>
        [XmlIgnore]
        public object[] Reference { get; set; }

        /// <summary>
        /// The calculation of the item's amount.
        /// </summary>
        [XmlIgnore]
        public YhlsCalculation FxCalculation { get; set; }

        /// <summary>
        /// Sets the item's value of the name (a field of the item or an extra value).
        /// </summary>
        public void SetValue(string name, string value)
        {
            this[name] = value;
        }

        #endregion

        /// <summary>
        /// 套定额: the row's conversion settings (none unless set), its consumption entries (none), its
        /// name as the consumption names it (its name), and whether a ration was set on it.
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public XmYzParam YzParam { get; set; }

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public List<XmXhlYz> XhlOrYzxsYzAll { get; set; }

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string Yymc
        {
            get { return MC; }
        }

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public bool YdhItemSetted { get; set; }

        /// <summary>
        /// The item a linked row stands for: the item itself.
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public XmItem Xm
        {
            get { return this; }
        }

        /// <summary>
        /// The summary row's id in the installation materials' tree (its ration key, else its code).
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string GclXID
        {
            get { return string.IsNullOrEmpty(YsdeKey) ? BH : YsdeKey; }
        }

        /// <summary>
        /// Whether the item is the same summary row as another (same code and name).
        /// </summary>
        public bool CompareGclNX(XmItem other)
        {
            return other != null && (other == this || other.BH == BH && other.MC == MC);
        }

        /// <summary>
        /// The item's quantity entries (its quantity).
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public double ZstgcZams
        {
            get { return SL; }
        }

        /// <summary>
        /// The pricing analysis (计价分析) record of the item: whether it has its ration quantity.
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public JjFxQdMsr JjFxQdJjMsrgc { get; set; }

        /// <summary>
        /// 生成计价分析: sets a ration on an item that holds its main-material lines itself. The ration's
        /// code is asked for (offered: the ration cached for the main material's code); the ration library
        /// gives its name and unit; the ration is made under the item (beside it when the item is a ration) and
        /// takes the item's lines, with the item's quantity.
        /// </summary>
        public void SetJJfxQdMs()
        {
            HLItem main = CurClItem;
            if (main == null)
                return;
            string bh = ZcYsDeCache.RationCodeOf(main.BH);
            if (!RaldaZa.Framework.Common.InputBoxFrm.ShowInputBox("套定额", "定额编号：", ref bh, v => !string.IsNullOrWhiteSpace(v)))
                return;
            XmItem ration = TzcFactory.CreateDeItem(this, bh.Trim());
            ZcYsDeCache.SetRationCode(main.BH, ration.BH);
            JjFxQdJjMsrgc = new JjFxQdMsr { HasJjgcl = true };
            UpdateJe();
        }

        /// <summary>
        /// The item's first resource line (its price sample), whose price source is set again.
        /// </summary>
        public HLItem GetJcSamp()
        {
            HLItem line = HLItems.Cast<HLItem>().FirstOrDefault();
            if (line == null)
                foreach (XmItem child in XmItems)
                    if ((line = child.GetJcSamp()) != null)
                        break;
            return line;
        }

        /// <summary>
        /// The item or the item under it of that ration key (the item itself when none is).
        /// </summary>
        public XmItem GetItemByYsdeKey(string key)
        {
            return GetAllXmList().FirstOrDefault(p => p.YsdeKey == key) ?? this;
        }

        /// <summary>
        /// 定额交给计算的数据（重新取数据时清空）
        /// </summary>
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string postXML { get; set; }

        /// <summary>
        /// 清单计价的分部费用表：项目的综合单价费用表（ZhdjFy）；没有时为空表
        /// </summary>
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public FyTable Qdjj_Jsfy_Fbf
        {
            get { return ZhdjFy ?? new FyTable(); }
        }

        /// <summary>
        /// 清单计价的其他项目费用表：项目的费用表（FyTable）；没有时为空表
        /// </summary>
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public FyTable Qdjj_Jsfy_Qtxmf
        {
            get { return FyTable ?? new FyTable(); }
        }

        /// <summary>
        /// 项目的表达式值（如 "Gcl"：清单的计算基数算出的工程量）
        /// </summary>
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public Dictionary<string, object> Exps { get; } = new Dictionary<string, object>();

        // The values a bid review compares an item by: the budget's (预算, ZB) and the bid's (投标书, TB) ration code,
        // name, unit and quantity, the control price's unit price (控制价综合单价) and the specification (规格).
        public string ZBDEBH { get; set; }
        public string TBDEBH { get; set; }
        public string ZBDEMC { get; set; }
        public string TBDEMC { get; set; }
        public string ZBDW { get; set; }
        public string TBDW { get; set; }
        public double ZBSL { get; set; }
        public double TBSL { get; set; }
        public double KZJDJ { get; set; }
        public string GG { get; set; }

        #region 建设工程造价数据 export

        /// <summary>
        /// The item's id in the export (ID), and the id of the bill item a ration stands under.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string EntityId
        {
            get { return ID; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string XmId
        {
            get { return ParentXm == null ? null : ParentXm.ID; }
        }

        /// <summary>
        /// 所有项目信息: the items of the list item's part of the tree (set by the export).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<XmItem> t50_syxmxx { get; set; }

        /// <summary>
        /// The item's plain values as (name, text) pairs: code, name, unit, quantity, price, amount.
        /// </summary>
        public List<KeyValuePair<string, string>> ToNpoiArray()
        {
            Func<double, string> text = v => v.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("BH", BH),
                new KeyValuePair<string, string>("MC", MC),
                new KeyValuePair<string, string>("DW", DW),
                new KeyValuePair<string, string>("SL", text(SL)),
                new KeyValuePair<string, string>("DJ", text(DJ)),
                new KeyValuePair<string, string>("HJ", text(HJ)),
            };
        }

        /// <summary>
        /// 关联工程分类: the id of the catalog the item stands in.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string GLGCFLID
        {
            get { GcCatalog catalog = GetCatalog(); return catalog == null ? null : catalog.Id; }
        }

        /// <summary>
        /// The ids of the items under this one.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<string> 子类别Ids
        {
            get { return XmItems.OfType<XmItem>().Select(t => t.ID).ToList(); }
        }

        /// <summary>
        /// 科目: the item's kind (Lx).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int 科目
        {
            get { return Lx; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public GXmGljPrice XmGljPrice
        {
            get { return new GXmGljPrice(this); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public 专业类别 专业类别 { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public XmAzbj 安装部件 { get; } = new XmAzbj();

        #endregion

        /// <summary>
        /// 清单项才生成动态任务（组价、组装定额的查找任务）
        /// </summary>
        public bool IsNeedAddTasks(RaldaZa.QD2013.基础单价.IXmDynamicTaskFactory factory)
        {
            return factory != null && IsQd;
        }

        /// <summary>
        /// 项目的标识: the element's identity (the lines under it name it as their ParentXmItemId)
        /// </summary>
        [XmlIgnore]
        public long ItemID
        {
            get { return this.Ident; }
        }

        /// <summary>
        /// A bill put under an item from a listing name, with the names of the project it belongs to
        /// (a report listing of 选择工程建设项目总投资统计表子目): its order, code and name.
        /// </summary>
        public XmItem(int index, int mode, string levelCode, string name, string prjName, string dwgcName, string fbName, object qdData, bool notUpdateMc)
            : this()
        {
            this.Index = index;
            this.BH = levelCode;
            this.MC = name;
            this.ProjectQdData = qdData;
        }

        /// <summary> 报表模板：the report template file the bill's listing is printed with </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string GenListing { get; set; }

        #region 清单综合单价反算
        /// <summary> 本项的键：Guid，没有时为其标识（Ident） </summary>
        public string ItemId { get { return string.IsNullOrEmpty(this.Guid) ? this.Ident.ToString() : this.Guid; } }

        /// <summary> 本项所在目录的键；不在目录中时为 null </summary>
        public string ItemSetId { get { return this.Catalog == null ? null : this.Catalog.Id; } }

        /// <summary> 编码 </summary>
        public string ItemCode { get { return this.BH; } }

        /// <summary> 排序所按的序号 </summary>
        public int SortCode { get { return this.XH; } set { this.XH = value; } }

        /// <summary> 行的种类：分部（“分部分项”）、清单（不在其他项下的，“清单综合单价”）或清单下的定额（“行”） </summary>
        public string ItemType
        {
            get { return this.IsCatalog() ? "分部分项" : this.ParentXm == null ? "清单综合单价" : "行"; }
        }

        private IEnumerable<XmItem> Descendants()
        {
            foreach (XmItem child in this.XmItems)
            {
                yield return child;
                foreach (XmItem item in child.Descendants())
                    yield return item;
            }
        }

        /// <summary> 本项下的各层清单 </summary>
        public List<XmItem> GetAllChildeQdItem()
        {
            return this.Descendants().Where(x => x.ItemType == "清单综合单价").ToList();
        }

        /// <summary> 本项下的各层分部 </summary>
        public List<XmItem> GetAllChildeFbfxs()
        {
            return this.Descendants().Where(x => x.ItemType == "分部分项").ToList();
        }

        /// <summary> 本项的定额（直接所含的项） </summary>
        public List<XmItem> GetAllChildeGljsd()
        {
            return this.XmItems.Cast<XmItem>().ToList();
        }

        /// <summary>
        /// 本项每单位的消耗量合价中满足 match 的部分：定额下的消耗量按定额数量占本项数量的比例计，本项直接所含的按 1 计
        /// </summary>
        public double GetUnitAmount(Func<HLItem, bool> match)
        {
            double amount = this.HLItems.Cast<HLItem>().Where(match).Sum(l => l.SL * l.DJ);
            foreach (XmItem de in this.XmItems)
                amount += (this.SL == 0 ? 0 : de.SL / this.SL) * de.HLItems.Cast<HLItem>().Where(match).Sum(l => l.SL * l.DJ);
            return amount;
        }

        /// <summary>
        /// 本项的费用元素，值为其占本项每单位消耗量合价的比例：合计人工费（人工的）、合计机械费（机械的）、其他材料费（其余的，
        /// 即人工、机械以外的）、整理后材料费（人工、机械与主材的）；没有消耗量时为 0
        /// </summary>
        public System.Xml.Linq.XElement Element(string name)
        {
            double total = this.GetUnitAmount(l => true);
            if (total == 0)
                return new System.Xml.Linq.XElement(name, 0);
            double labour = this.GetUnitAmount(l => l.LB == "人工") / total;
            double machine = this.GetUnitAmount(l => l.LB == "机械") / total;
            double part;
            switch (name)
            {
                case "合计人工费": part = labour; break;
                case "合计机械费": part = machine; break;
                case "其他材料费": part = 1 - (labour + machine); break;
                case "整理后材料费": part = labour + machine + this.GetUnitAmount(l => l.LB == "主材") / total; break;
                default: part = 0; break;
            }
            return new System.Xml.Linq.XElement(name, part);
        }

        /// <summary>
        /// 本项的结构（序号在 序号 中，并作为 Part 的 Expression）中第一个满足 match 的元素；没有时为 null
        /// </summary>
        public System.Xml.Linq.XElement FindStyle(Func<System.Xml.Linq.XElement, bool> match)
        {
            var style = new System.Xml.Linq.XElement("清单",
                new System.Xml.Linq.XElement("序号", this.XH),
                new System.Xml.Linq.XElement("Part", new System.Xml.Linq.XElement("Expression", this.XH)));
            return style.Descendants().FirstOrDefault(match);
        }
        #endregion

        /// <summary>
        /// A ration is an item under a bill item; a bill item's code starts with 9 digits; any other item is a heading.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public XmItemKind ItemKind
        {
            set { _itemKindSet = value; }
            get
            {
                if (_itemKindSet.HasValue)
                    return _itemKindSet.Value;
                if (Parent is XmItem parentItem && parentItem.ItemKind == XmItemKind.Qingdan)
                    return XmItemKind.Quota;
                string bh = BH ?? "";
                return bh.Length >= 9 && bh.Take(9).All(char.IsDigit) ? XmItemKind.Qingdan : XmItemKind.Project;
            }
        }

        private XmItemKind? _itemKindSet;
        private string _nodeIdeologySet;

        /// <summary>A heading item holding bill items of its own (the parent of a built range).</summary>
        public bool IsBuildParentItem()
        {
            return ItemKind == XmItemKind.Project && XmItems.Count > 0;
        }

        private static IEnumerable<GcCatalog> CatalogsOf(GcCatalog catalog)
        {
            yield return catalog;
            foreach (var child in ((IEnumerable)catalog).OfType<GcCatalog>())
                foreach (var c in CatalogsOf(child))
                    yield return c;
        }

        /// <summary>The number (among the project's catalogs) of the 分项 the item is in; null outside any.</summary>
        public int? FxContainerId()
        {
            var doc = Document;
            if (doc == null)
                return null;
            var catalogs = CatalogsOf(doc).ToList();
            for (int i = 0; i < catalogs.Count; i++)
                if (catalogs[i] is Fxgc && catalogs[i].XmItems.Cast<XmItem>().SelectMany(x => x.AllItems()).Contains(this))
                    return i;
            return null;
        }

        /// <summary>The item and all items under it, in their order.</summary>
        public IEnumerable<XmItem> AllItems()
        {
            yield return this;
            foreach (XmItem child in XmItems.Cast<XmItem>())
                foreach (var x in child.AllItems())
                    yield return x;
        }

        /// <summary>The number of the catalog the item is in, among the project's catalogs (-1: none).</summary>
        public int IndexOfAllParentItems()
        {
            var doc = Document;
            if (doc == null)
                return -1;
            var catalogs = CatalogsOf(doc).ToList();
            return catalogs.FindIndex(c => c.XmItems.Cast<XmItem>().SelectMany(x => x.AllItems()).Contains(this));
        }

        /// <summary>The bill items at and under the item.</summary>
        public List<XmItem> GetItemsWithParent()
        {
            return AllItems().Where(x => x.ItemKind == XmItemKind.Qingdan).ToList();
        }

        /// <summary>True once the item has rations (经验 data or rations of its own are in place).</summary>
        public bool IbAppliedJyData()
        {
            return XmItems.Count > 0;
        }

        /// <summary>The rations making up the item's 综合单价: their place, and each ration twice (as found, as applied).</summary>
        public IEnumerable<Tuple<int, XmItem, XmItem>> GetZhdjAndApply()
        {
            return XmItems.Cast<XmItem>().Select((de, i) => Tuple.Create(i, de, de));
        }

        /// <summary>The item's rations, looked up by tag.</summary>
        [XmlIgnore]
        public XmNodeStack NodeStack
        {
            get { return new XmNodeStack(XmItems.Cast<XmItem>()); }
        }

        /// <summary>The history record the item was last priced from (null: none).</summary>
        [XmlIgnore]
        public RaldaZa.QD2013.QDBusiness.工程历史数据查询.IXmInfo SearchInfo { get; private set; }

        public void SetSearchInfo(RaldaZa.QD2013.QDBusiness.工程历史数据查询.IXmInfo info)
        {
            SearchInfo = info;
        }

        /// <summary>
        /// The item's own search: the history record it was last priced from, when it has one.
        /// </summary>
        public bool DoSearch(bool isTestOrBuildIdx, out RaldaZa.QD2013.QDBusiness.工程历史数据查询.QdInfo result)
        {
            var info = SearchInfo as RaldaZa.QD2013.QDBusiness.工程历史数据查询.HistoryXmInfo;
            result = info == null ? null : new RaldaZa.QD2013.QDBusiness.工程历史数据查询.QdInfo { Id = info.FileName + "#" + info.BH, BH = info.BH, MC = info.MC, DW = info.DW, DataSrc = true, XmInfo = info };
            return result != null;
        }

        /// <summary>The search of the item in the local history projects.</summary>
        public RaldaZa.QD2013.WorkSpace.WorkSpaceAction.XmSearchInfo GetSearchInfo()
        {
            return new RaldaZa.QD2013.WorkSpace.WorkSpaceAction.XmSearchInfo(this);
        }

        /// <summary>
        /// The key a history bill item must share: the 9-digit code prefix and the name (相似匹配), or the full code
        /// and the name (精确匹配).
        /// </summary>
        [XmlIgnore]
        public string NodeIideology
        {
            set { _nodeIdeologySet = value; }
            get
            {
                if (_nodeIdeologySet != null)
                    return _nodeIdeologySet;
                string bh = BH ?? "";
                if (RaldaZa.QD2013.QDConfig.SmartCompositionSimilarModeConfig.Current.EnableSimilarMode && bh.Length > 9)
                    bh = bh.Substring(0, 9);
                return bh + "|" + MC;
            }
        }

        /// <summary>报价查询: the item's price came from a price query.</summary>
        [XmlIgnore]
        public bool DataIsBjcx { get; set; }

        /// <summary>清单经济费用 set by hand (null: none).</summary>
        [XmlIgnore]
        public double? Qdjjfy { get; set; }

        /// <summary>The tag of the history bill item the item was priced from.</summary>
        [XmlIgnore]
        public string TagQd { get; private set; }

        public void SetTagQd(string tag)
        {
            TagQd = tag;
        }

        [XmlIgnore]
        public object TsEmnums { get; private set; }
        [XmlIgnore]
        public object ZjEmnums { get; private set; }
        [XmlIgnore]
        public object ClfEmnums { get; private set; }

        public void SetTsEmnums(object value) { TsEmnums = value; }
        public void SetZjEmnums(object value) { ZjEmnums = value; }
        public void SetClfEmnums(object value) { ClfEmnums = value; }

        private XmItemFormula _itemFormula;

        /// <summary>The item's price formulas.</summary>
        [XmlIgnore]
        public XmItemFormula ItemFormula
        {
            get { return _itemFormula ?? (_itemFormula = new XmItemFormula()); }
            set { _itemFormula = value; }
        }

        private Dictionary<string, bool> _flags;

        /// <summary>A flag of the item by name (not set: the default).</summary>
        public bool GetBool(string name, bool defaultValue)
        {
            return _flags != null && _flags.TryGetValue(name, out bool value) ? value : defaultValue;
        }

        /// <summary>The item's calculation list: its rations.</summary>
        [XmlIgnore]
        public IEnumerable<object> JsList
        {
            get { return XmItems.Cast<object>(); }
        }

        /// <summary>The item's id in its bill list: its code (null: none).</summary>
        [XmlIgnore]
        public string Id
        {
            get { return string.IsNullOrEmpty(BH) ? null : BH; }
        }

        /// <summary>
        /// 由定额勘误增加的定额（勘误检查不把它算作原有项）
        /// </summary>
        public bool OprIsAdd { get; set; }

        /// <summary>An item made by a pricing under the bill item of that tag.</summary>
        public XmItem(string parentTag, Document document) : this()
        {
        }

        /// <summary>The item's name (its 名称 MC).</summary>
        [XmlIgnore]
        public string Name
        {
            get { return MC; }
            set { MC = value; }
        }

        /// <summary>The index of the rations a pricing gave the item (null: none).</summary>
        [XmlIgnore]
        public string TaoMdIdx { get; set; }

        /// <summary>The item is kept out of the pricing's 挂勾 marks.</summary>
        [XmlIgnore]
        public bool IsNoGqTag { get; set; }

        /// <summary>The bill item above a ration (else the item above it).</summary>
        [XmlIgnore]
        public XmItem NodeParent
        {
            get { return Parent as XmItem; }
        }

        private object _ssData;
        private int _quotaItemType;
        private Dictionary<string, object> _itemExtendDatas;

        /// <summary>Values of the item kept by name.</summary>
        [XmlIgnore]
        public Dictionary<string, object> ItemExtendDatas
        {
            get { return _itemExtendDatas ?? (_itemExtendDatas = new Dictionary<string, object>()); }
        }

        /// <summary>The priced entry the item was filled from (none: null).</summary>
        public RaldaZa.QD2013.WorkSpace.WorkSpaceAction.SsInfo GetSsData()
        {
            return _ssData as RaldaZa.QD2013.WorkSpace.WorkSpaceAction.SsInfo;
        }

        public void SetSsData(RaldaZa.QD2013.WorkSpace.WorkSpaceAction.SsInfo data)
        {
            _ssData = data;
        }

        /// <summary>The kind of item a pricing made it (4: a ration).</summary>
        public int GetQdItemType
        {
            get { return _quotaItemType; }
        }

        public void SetQuotaItemType(int type)
        {
            _quotaItemType = type;
        }

        /// <summary>Puts an item under this one.</summary>
        public void InsertItemAt(RaldaZa.QD2013.WorkSpace.WorkSpaceAction.Location location, XmItem item)
        {
            if (!XmItems.Contains(item))
                XmItems.Add(item);
        }

        /// <summary>Puts an item under this one once.</summary>
        public void AddChild(XmItem item)
        {
            if (!XmItems.Contains(item))
                XmItems.Add(item);
        }

        /// <summary>Where the item was filled from, by name.</summary>
        public void SetSearchInfo(RaldaZa.QD2013.WorkSpace.WorkSpaceAction.SearchInfo info)
        {
            _searchInfoName = info;
        }

        private RaldaZa.QD2013.WorkSpace.WorkSpaceAction.SearchInfo _searchInfoName;

        [NonSerialized]
        private Dictionary<int, int> _flData;

        /// <summary>
        /// 筛选清单所按的特征：特征的序号 → 1；空时按全部特征。不存入文件
        /// </summary>
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public Dictionary<int, int> FlData
        {
            get { return _flData ?? (_flData = new Dictionary<int, int>()); }
            set { _flData = value; }
        }

        /// <summary>
        /// 筛选清单的条件：所按各条特征的 名称:描述，以 ; 相连；没有特征时为空串
        /// </summary>
        public string getMbFS()
        {
            List<XmTzItem> features = this.XmTz == null || this.XmTz.XmTzItems == null ? new List<XmTzItem>() : this.XmTz.XmTzItems.Where(f => f != null).ToList();
            Dictionary<int, int> chosen = this.FlData;
            return string.Join(";", features.Where((f, i) => chosen.Count == 0 || chosen.ContainsKey(i)).Select(f => f.MC + ":" + f.Ms));
        }

        /// <summary>
        /// 项目的三类费标记（费用类别 → 是否计）；没有标记时为 null。不存入文件
        /// </summary>
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public Dictionary<string, bool> FY三类费标记 { get; set; }

        [NonSerialized]
        private List<XmItem> _filteredChildren;

        /// <summary>
        /// 筛选清单时清单页在本项目下所示的下级项目；null 为全部（未筛选）。不存入文件
        /// </summary>
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public List<XmItem> FilteredChildren
        {
            get { return _filteredChildren; }
            set { _filteredChildren = value; }
        }

        /// <summary>
        /// 项目筛选状态（所按特征、三类费标记、所示下级）的记录；撤销时放回
        /// </summary>
        public IMemento CreateMemento()
        {
            return new XmItemFilterMemento(this, this.Ident.ToString());
        }

        /// <summary>
        /// 项目的筛选状态取记录 memento 中的值
        /// </summary>
        public void QdItem_setvalue(IMemento memento)
        {
            XmItemFilterMemento filterMemento = memento as XmItemFilterMemento;
            if (filterMemento != null)
                filterMemento.PutValuesInto(this);
        }

        /// <summary>
        /// 重定筛选时所示的下级：pick 得到各下级行的数据（Key 为本项目的 Ident），返回要显示的
        /// </summary>
        public void ResetChildren(Func<List<IData>, List<IData>> pick)
        {
            List<IData> rows = (this.XmItems == null ? new List<XmItem>() : this.XmItems.Where(child => child != null).ToList())
                .Select(child => (IData)new XmItemFilterMemento(child, this.Ident.ToString())).ToList();
            this.FilteredChildren = pick(rows).Select(row => (XmItem)((IMemento)row).GetElement).ToList();
        }

        /// <summary>
        /// 清除本行的筛选工作：所按的特征
        /// </summary>
        public void ClearWork()
        {
            this.FlData.Clear();
        }

        /// <summary> 项目的清单对象（其类别等）；没有时为 null。不存入文件 </summary>
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public Element QdObj { get; set; }

        [NonSerialized]
        private XmJlItem _xmJlItem;

        /// <summary> 项目的计量；没有时先建。不存入文件 </summary>
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public XmJlItem XmJlItem
        {
            get { return _xmJlItem ?? (_xmJlItem = new XmJlItem()); }
            set { _xmJlItem = value; }
        }

        [NonSerialized]
        private XmJlItem _zXmJlItem;

        /// <summary> 项目按暂估价的计量；没有时先建。不存入文件 </summary>
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public XmJlItem ZXmJlItem
        {
            get { return _zXmJlItem ?? (_zXmJlItem = new XmJlItem()); }
            set { _zXmJlItem = value; }
        }

        // What the group conversion dialog (GrHsForm) reads of a ration: the bill code it sits under, its kind,
        // the deleted mark, the unit, remark and name a user view gives it, and its conversion state.

        /// <summary> 所在清单的编号；不在清单下时为空 </summary>
        public string CQDBH
        {
            get { return ParentXm == null ? null : ParentXm.BH; }
        }

        /// <summary> 定额的类别：普通定额 </summary>
        public RaldaZa.QD2013.QDBusiness.ItemClass Bz
        {
            get { return RaldaZa.QD2013.QDBusiness.ItemClass.定额; }
        }

        /// <summary> 已删除的标记 </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsDel { get; set; }

        /// <summary> 用户视图中的单位、备注、名称；没有时为空 </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Cdanwei { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string Cremark3 { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string Cname1 { get; set; }

        /// <summary> 换算的状态文字（换算对话框从用户视图取回） </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Cs { get; set; }

        /// <summary>
        /// The row the group conversion dialog lists the ration by: the ration itself, so a tick on the row is a
        /// tick on the ration.
        /// </summary>
        public RaldaZa.QD2013.QDBusiness.Loader ClonetToLoader()
        {
            return this;
        }

        /// <summary>
        /// What the automatic conversion's check found on the item (null: nothing).
        /// </summary>
        [XmlIgnore]
        public string InspectResult { get; set; }

        /// <summary>
        /// The name of the bill item the item stands under (null: none).
        /// </summary>
        [XmlIgnore]
        public string QdName { get { return ParentXm == null ? null : ParentXm.MC; } }

        /// <summary>
        /// The network kind of a grid line item (0 统调, 1 租赁, 2 变电所号, 3 线路名称, 4 配变台区, 5 电缆网络, 6 架空网络).
        /// </summary>
        [XmlIgnore]
        public int TonType { get; set; }

        /// <summary>
        /// The project item a grid line item belongs to.
        /// </summary>
        [XmlIgnore]
        public XmItem TddItem { get; set; }

        /// <summary>
        /// Works out the item's values again after a repair changed it: its fee table is marked not calculated, so the
        /// next calculation takes it anew.
        /// </summary>
        public void RealValue()
        {
            if (this.FyTable != null)
                this.FyTable.SetNotCalced();
        }

        /// <summary>
        /// The key a ration is known by in the ration library: its code (BH); empty for an item without one.
        /// </summary>
        public string PrimaryKey()
        {
            return BH;
        }

        /// <summary>材料指引's kind of the item (主要材料, 暂估材料, ...); empty by default.</summary>
        public string CurType { get; set; }

        /// <summary>1 or 2 for a rate item (费率项), which 材料指引 does not insert; 0 otherwise.</summary>
        public int IsRate { get; set; }

        /// <summary>Put in by 材料指引 (推荐生成).</summary>
        public bool isTjsc { get; set; }

        /// <summary>
        /// 单价换算的系数与运算符 (人工/材料/机械/其它, 1 and "*" until a conversion sets them), the ration's coefficient
        /// and operator of its last unit-price conversion; kept while the program runs, not in the file.
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public double Deds_1 { get; set; } = 1;

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public double Deds_4 { get; set; } = 1;

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string Opr_1 { get; set; } = "*";

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string Opr_2 { get; set; } = "*";

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string Opr_3 { get; set; } = "*";

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string Opr_4 { get; set; } = "*";

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public double Deds { get; set; } = 1;

        /// <summary>
        /// Tells those watching the item that its ration (code, name, price) changed.
        /// </summary>
        public void NotifyRationChanged()
        {
            this.OnPropertyChanged("BH");
        }

        /// <summary>
        /// Tells those watching the item that the named value (all values when none is named) changed; true when a name was given.
        /// </summary>
        public bool NotifyPropertyChanged(string name = null)
        {
            this.OnPropertyChanged(name);
            return !string.IsNullOrEmpty(name);
        }

        /// <summary>
        /// The values a unit-price conversion gives the item (PropertyMath) and the errata of its ration.
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public RaldaZa.QD2013.QDBusiness.PropertyMath PropertyMath { get; } = new RaldaZa.QD2013.QDBusiness.PropertyMath();

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public List<string> dedetKW { get; set; } = new List<string>();

        /// <summary>
        /// The bill item's materials as a coefficient-code change adds them (GcClList holds their text), and its device
        /// price coefficients (with sbdjdid).
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public List<GcClItem> GcClItems { get; } = new List<GcClItem>();

        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public List<string> sbdjdmxs { get; } = new List<string>();

        /// <summary>
        /// 其它类别材料 the item keeps apart (renumbering a bill that holds any is refused).
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public List<string> LBZJ_qita { get; } = new List<string>();

        /// <summary>
        /// Whether the item is taken out for pricing (组价).
        /// </summary>
        public bool IsCheckout { get; set; }

        /// <summary>
        /// The item's pricing tags (组价标签), split by commas.
        /// </summary>
        public string Iscwbqlb { get; set; }

        /// <summary>
        /// The nearest work of type T above the item (its catalog, that catalog's parent, ...); null when none is.
        /// </summary>
        public T AncestorByType<T>() where T : Element
        {
            for (Element parent = Parent; parent != null; parent = parent.Parent)
            {
                T found = parent as T;
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// The item's place among its document's bill items (catalog by catalog, in tree order); -1 outside them.
        /// </summary>
        public int DocIndex
        {
            get
            {
                Document document = Document as Document;
                return document == null ? -1 : new EngXmList(document).FindAll(item => true).IndexOf(this);
            }
        }

        /// <summary>The machine number of a ration line (shown by the same-ration navigation).</summary>
        public string MachineId { get; set; }

        /// <summary>The ration's kind code ("C": a ration with machine lines).</summary>
        public string Type { get; set; }

        /// <summary>The child lines of the given kind.</summary>
        public IEnumerable<XmItem> GetFirstChild(XmElementType type)
        {
            return XmItems.Where(x => x.XmType == type).ToList();
        }

        /// <summary>Puts the line first among the child lines.</summary>
        public void SetFirstChild(XmItem child)
        {
            if (child == null)
                return;
            XmItems.Remove(child);
            XmItems.Insert(0, child);
        }

        /// <summary>A new machine line for this ration.</summary>
        public XmItem CreateDefautlChild()
        {
            return new XmItem { XmType = XmElementType.DeMachine };
        }

        /// <summary>选中: the row is checked for a batch step (批量替换定额子目)</summary>
        public bool Check { get; set; }

        /// <summary>The row an XML view of it (XmItemElement) stands for; null for another element</summary>
        public static XmItem GetInstance(System.Xml.Linq.XElement element)
        {
            return element == null ? null : element.Annotation<XmItem>();
        }

        /// <summary>A blank row to start from</summary>
        public static XmItem GetInstance()
        {
            return new XmItem();
        }

        /// <summary>
        /// 批量替换: the given ration takes this ration's code, name and unit; returns the ration so changed
        /// </summary>
        public XmItem AttemperBatchModify(XmItem target)
        {
            target.BH = this.BH;
            target.MC = this.MC;
            target.DW = this.DW;
            target.Check = false;
            return target;
        }

        /// <summary>The 分项工程 the row lies in; for a row in none, a new one that holds it</summary>
        public Fxgc ToFyfxGc()
        {
            for (var parent = this.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is Fxgc)
                    return (Fxgc)parent;
            }
            var fxgc = new Fxgc { ItemName = this.MC };
            fxgc.XmItems.Add(this);
            return fxgc;
        }

        /// <summary>
        /// 项目所套定额的编号
        /// </summary>
        public string GetRaId()
        {
            return this.BH ?? string.Empty;
        }

        /// <summary>
        /// 五支杆分类系数来源: 1 执行标准, 2 工程实际, 3 按用户设置分类系数表 (0 when none was set)
        /// </summary>
        public int 项目来源 { get; set; }

        /// <summary>
        /// 理论量相关定额：the rations under this item, each with its own quantity; an item with none under it is its own.
        /// </summary>
        public List<LllRelationDe> GetLllRelationDe()
        {
            var des = this.Children.ToList();
            if (des.Count == 0)
                des.Add(this);
            return des.Select(de => new LllRelationDe(de, de.SL)).ToList();
        }

        /// <summary>
        /// 预制构件: the component's sub-item works (分项)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public List<Fxgc> Fxgcs { get { return _fxgcs ?? (_fxgcs = new List<Fxgc>()); } }

        private List<Fxgc> _fxgcs;

        /// <summary>
        /// 预制构件: the component's number among those of its kind
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string ModelNumber { get; set; }

        /// <summary>
        /// 预制构件: where the component came from (personality: made by the user)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string Resource { get; set; }

        /// <summary>
        /// 预制构件: the component's total
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public double Total { get; set; }

        /// <summary>
        /// 预制构件: how the component's values were made (create: new)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string ValueMethods { get; set; }

        /// <summary>
        /// 预制构件: the model kind the component is made of
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string ModelType_Type { get; set; }

        /// <summary>
        /// 预制构件: the code of the component's kind (a key of BaseInfo.World)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string ModelType_Type_Child { get; set; }

        /// <summary>
        /// 清单指引所列的工作内容行（只在内存里）
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public List<RaldaZa.QD2013.清单定额导航.清单指引.XmStringRowItem> Works { get; } = new List<RaldaZa.QD2013.清单定额导航.清单指引.XmStringRowItem>();

        /// <summary>
        /// 清单指引的指引行，与 Works 逐行对应（只在内存里）
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public List<RaldaZa.QD2013.清单定额导航.清单指引.XmStringRowItem> LGItems { get; } = new List<RaldaZa.QD2013.清单定额导航.清单指引.XmStringRowItem>();

        /// <summary>Where the item came from (typed in, added by hand, added as a sub item).</summary>
        public XmType FromType { get; set; } = RaldaZa.QD2013.Model.XmType.原始录入;

        /// <summary>The item as the checks read it: itself.</summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public XmItem Cobj { get { return this; } }

        /// <summary>The bare item (without its sub rows): itself.</summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public XmItem PureRibObj { get { return this; } }

        /// <summary>Whether the item is a measure (措施) item.</summary>
        public bool IsCsItem { get; set; }

        /// <summary>The item's quantity expression (工程量表达式).</summary>
        public string Gclfs { get; set; }

        /// <summary>Ticked in a check list.</summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public bool IsChecked { get; set; }

        /// <summary>
        /// Whether the quantity differs from the value an expression gives (an expression that is no number
        /// gives no difference).
        /// </summary>
        public bool UnEqual(string expression)
        {
            double value;
            if (string.IsNullOrWhiteSpace(expression) || !double.TryParse(expression.Trim(), out value))
                return false;
            return Math.Abs(value - this.Gcl) > 1e-9;
        }

        /// <summary>The name with the marker set for it (主要项目 marking); none until set.</summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string 设置标识 { get; set; }

        /// <summary>The kind of the sub item.</summary>
        public 子目类型 子目类型 { get; set; }

        /// <summary>The item's sub items.</summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public List<XmItem> 子项目
        {
            get { return this.XmItems.Cast<XmItem>().ToList(); }
        }
    }


    /// <summary>
    /// As JSON a row is a record of its fields (the picked ration of 批量替换定额子目), not the list of its child rows.
    /// </summary>
    [Newtonsoft.Json.JsonObject]
    public partial class XmItem : RaldaZa.QD2013.Model.Interface.IXmItem
    {
    }

    /// <summary>
    /// A ration as a row of the group conversion dialog: the texts taken over from a conversion line are kept
    /// beside the ration's own; the row's name is the ration's until the dialog gives another.
    /// </summary>
    public partial class XmItem : RaldaZa.QD2013.QDBusiness.Loader
    {
        private readonly Dictionary<string, string> _loaderTexts = new Dictionary<string, string>();

        private string LoaderText(string name)
        {
            string value;
            return _loaderTexts.TryGetValue(name, out value) ? value : null;
        }

        string RaldaZa.QD2013.QDBusiness.Loader.CLDJ { get { return LoaderText("CLDJ"); } set { _loaderTexts["CLDJ"] = value; } }
        string RaldaZa.QD2013.QDBusiness.Loader.CZY { get { return LoaderText("CZY"); } set { _loaderTexts["CZY"] = value; } }
        string RaldaZa.QD2013.QDBusiness.Loader.CGCJ { get { return LoaderText("CGCJ"); } set { _loaderTexts["CGCJ"] = value; } }
        string RaldaZa.QD2013.QDBusiness.Loader.CGDJ { get { return LoaderText("CGDJ"); } set { _loaderTexts["CGDJ"] = value; } }
        double RaldaZa.QD2013.QDBusiness.Loader.XSDJ { get; set; }
        double RaldaZa.QD2013.QDBusiness.Loader.XSF { get; set; }
        string RaldaZa.QD2013.QDBusiness.Loader.CLYJ { get { return LoaderText("CLYJ"); } set { _loaderTexts["CLYJ"] = value; } }
        string RaldaZa.QD2013.QDBusiness.Loader.CLF { get { return LoaderText("CLF"); } set { _loaderTexts["CLF"] = value; } }
        string RaldaZa.QD2013.QDBusiness.Loader.BZ { get { return LoaderText("BZ"); } set { _loaderTexts["BZ"] = value; } }
        string RaldaZa.QD2013.QDBusiness.Loader.CNAME { get { return LoaderText("CNAME") ?? MC; } set { _loaderTexts["CNAME"] = value; } }
        string RaldaZa.QD2013.QDBusiness.Loader.CXMD { get { return null; } }
        string RaldaZa.QD2013.QDBusiness.Loader.CREMARK { get { return LoaderText("BZ"); } }
        object RaldaZa.QD2013.QDBusiness.Loader.Ration { get { return null; } }
        object RaldaZa.QD2013.QDBusiness.Loader.LxSysInfoObj { get; set; }

        /// <summary> The ration's row in the dialog's list. </summary>
        void RaldaZa.QD2013.QDBusiness.Loader.SetList(int index)
        {
            _loaderTexts["List"] = index.ToString();
        }

        /// <summary>
        /// The rations under this item as rows the problem analysis looks at: each ration's number, selection and template.
        /// </summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public RaldaZa.QD2013.QdViewShare.问题分析.Actions.XmChildren XmChildren
        {
            get { return new RaldaZa.QD2013.QdViewShare.问题分析.Actions.XmChildren(this); }
        }
    }

    /// <summary>
    /// The rations of an item, looked up by their tags.
    /// </summary>
    public class XmNodeStack
    {
        private readonly List<XmItem> _items;

        public XmNodeStack(IEnumerable<XmItem> items)
        {
            _items = items.ToList();
        }

        public XmItem GetItemById(string tag)
        {
            return tag == null ? null : _items.FirstOrDefault(x => x.Tag == tag);
        }
    }

    /// <summary>The price formulas a pricing gives an item it makes.</summary>
    public class ItemFormula : XmItemFormula
    {
    }

    /// <summary>Items in their order, with the last one.</summary>
    public class XmItemSequence : List<XmItem>
    {
        public XmItemSequence(IEnumerable<XmItem> items) : base(items)
        {
        }

        /// <summary>The last item (none: null).</summary>
        public XmItem Last
        {
            get { return Count == 0 ? null : this[Count - 1]; }
        }
    }

    public class XmItemFormula
    {
        /// <summary>The unit-price (DJ) formula (empty: none).</summary>
        public string ItemFormula_DJ { get; set; }

        /// <summary>The unit of the item's amount.</summary>
        public string DanWei { get; set; }

        /// <summary>The quantity (GCL) formula.</summary>
        public string ItemFormula_GCL { get; set; }

        public string ItemFormula_STATE { get; set; }
    }
}
