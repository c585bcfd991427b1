using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class FyItem : ValuationElement, IElementEnumerable, IEnumerable, IXmValue,IBaseValue, IInfoItem
    {
        private FyList _fyItems;
        private XmValueStoreInfo _sq;
        private XmValueStoreInfo _kzj;

        #region   只是运行时用,不保存的属性
        /// <summary>
        /// Runtime-only values. Binary serialization drops them, so they start at default after
        /// loading.
        /// </summary>
        [NonSerialized]public bool Calced;
        [NonSerialized] public FyList ToAddFyList;

        #endregion

        #region   保存的字符型临时值属性
        private string _bh;

        private string _mc;

        private string _bl;
        private double _fl;
        private double? _oriFl;

        private bool _oriIsCustomFl;
        private double _js;
        private double _fbqhj;
        private double _hj;
        private string _jss;
        private string _fbjjss;
        private string _jsbf;
        private string _dw;
        private string _lx;
        private string _fylx;
        private string _cexp;

        private bool _isCustomFl;
 
        #endregion

        public FyItem() : base()
        {
        }

        /// <param name="owner">父对象</param>
        public FyItem(object owner)
            : this()
        {
        }

        #region  取值

        public FyList FyItems
        {
            get
            {   
                // Created on first read, so this getter never returns null. Setting null makes the
                // next read create a new empty list.
                if (_fyItems == null)
                {
                    _fyItems = new FyList(this);
                    _fyItems.SetOwner(this);
                }
                return _fyItems;
            }
            set
            {
                _fyItems = value;
                if (_fyItems != null)
                    _fyItems.SetOwner(this);
             }

        }

        /// <summary>
        /// 对算式尝试 计算,如果可以计算,计算出的值,不成功,返回0
        /// </summary>
        public override string ToString()
        {
            string exp = this.CExp;  
            double v = 0;
            // The result is whatever CalcExpression leaves in v, formatted with the current
            // culture.
            SortComPrint.CalcExpression(exp, out v);
            return v.ToString();
        }

        public override void OnItemAdded()
        {
        }

        public override IElementList GetChildElementList(bool isNew = false)
        {
            string type = LX;
            FyList list;
            switch (type)
            {
                // This type always uses its own child list, with the name cleared.
                case SystemType.XMLXFYF:
                    list = FyItems;
                    FyItems.Name="";
                    return list;
                // The field is checked, not the property, because reading FyItems would create an
                // empty list and the defaults would never be filled. Defaults are filled only for
                // a list that does not exist yet, and only when the ABOU flag is not "YES".
                case SystemType.DW_XMZJJS:
                    if (_fyItems == null)
                    {
                        object v = null;
                        if (!GetExtPropValue(StringDefine.ELEM_ABOU_ElemName, ref v)||v.ToString()!="YES")
                        {
                            FillDefalutDwFyList();
                        }
                    }
                    break;
                default:
                    break;
            }

            // Every path returns FyItems with Name cleared.
            list = FyItems;
            list.Name= "";
            return list;
        }
          
        public virtual IEnumerator GetEnumerator()
        {
            IElementList list = GetChildElementList();
            return list.GetEnumerator();
        }
         
        public override EnumerableType GetEType()
        {
            switch (LX)
            {
                case SystemType.XMLXFYF       : return EnumerableType.GCFY;
                case SystemType.DW_XMZJJS     : return EnumerableType.XMFY;
                case SystemType.DW_QTFY       : return EnumerableType.QTFY;
                // Unknown types are counted as QTFY, the same as DW_QTFY.
                default:
                    return EnumerableType.QTFY;
            }
        }

        public FyItem ParentAsFyItem()
        {   
            // A null parent gives null. A parent that is not an FyItem throws
            // InvalidCastException.
            return (FyItem)this.Parent;
        }

        /// <summary>
        /// 对暂存信息进行迭代,
        /// </summary>
        public override void ForEachStoreInfo(Action<IBaseStoreInfo> action, StoreElementType type)
        {
            // The fields are read instead of SQ and KZJ, so walking the stores never creates them.
            if (_sq != null)
            {
                _sq.ForEachStoreInfo(action, type);
            }


            if (_kzj != null)
            {
                _kzj.ForEachStoreInfo(action, type);
            }
        }
          

        #endregion

        #region   字符型属性
        /// <summary>
        /// "Total" items are identified by element type, not by LX.
        /// </summary>
        public bool IsHjFyItem()
        {
            return ElementType == ElementType.YYZX;
        }

        #region   处理一些特殊的字符属性

        /// <summary>
        /// The SZ name is always answered here and never passed to the base class, and the method
        /// always returns true. value is replaced only under the conditions below; otherwise the
        /// caller's value comes back unchanged.
        /// </summary>
        public override bool GetExtPropValue(string name, ref object value)
        {
            switch (name)
            {
                case StringDefine.ELEM_SZ_ElemName: //SZ编号
                    {
                        string BH = ValTools.GetString(base.GetExtPropValue("BH"));
                        // Locks on this item while the parent chain is searched.
                        lock (this)
                        {
                            if (FindParentFyItem(StringDefine.FYLB_XXGHYQ_FYSZ) != null) //信息集合与预警系统中的--“费用类”的配置项
                            {
                                //”下标处理
                                if (BH.IndexOf(StringDefine.FH_XB_KEData) > 0)
                                    BH = BH.Substring(0, BH.IndexOf(StringDefine.FH_XB_KEData));

                                // IndexOf > 0 means a marker at position 0 is not treated as a
                                // marker. The value kept starts at the marker and includes it.
                                if (BH.IndexOf(StringDefine.WENHAO) > 0 && (MC == null || MC != StringDefine.FYLB_XXGHYQ_FYSZ)) //自定义的.不能取“#”部分..
                                {
                                    value = BH.Substring(BH.IndexOf(StringDefine.WENHAO));
                                }
                            }
                        }
                        return true;
                    }
            }

            return base.GetExtPropValue(name, ref value);
        }

        public override bool SetExPropValue(string name, object value)
        {
            string str = value != null ? value.ToString() : null;
            switch (name)
            {
                case StringDefine.PROP_ElemCexp:
                    {
                        // Only a YYZX item takes the expression directly into CEXP. Other items,
                        // and other names, go to the base class. The value has already been turned
                        // into text, and null stays null.
                        if (IsHjFyItem()) //当前是有预留中墙的.
                        {
                            CExp = str;
                            return true;
                        }
                    }
                    break;
            }

            return base.SetExPropValue(name, value);
        }

        #endregion

        /// <summary>
        /// 清单编号
        /// </summary>
        public string BH
        {
            get {  return ValTools.GetString(base.GetExtPropValue("BH")); }
            set
            {
                // BH and the SZ property are written together so they hold the same number.
                // Reading SZ still goes through GetExtPropValue above, which may return only a
                // part of it.
                base.SetExPropValue("BH", ValTools.GetString(value));
                base.SetExPropValue(StringDefine.ELEM_SZ_ElemName, ValTools.GetString(value));//修改，清单编号自动修改
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string MC
        {
            get {return FindInAttExtention(StringDefine.PROP_ElemCMC);}
            set
            {
                 SetPropValue(StringDefine.PROP_ElemCMC, value);
            }
        }

        /// <summary>
        /// C 标记 (the row's code, kept in the project file as its number, name and rate are)
        /// </summary>
        public string BL
        {
            get
            {
                return ValTools.GetString(base.GetExtPropValue("BL"));
            }
            set
            {
                base.SetExPropValue("BL", value);
            }
        }

        /// <summary>
        /// 单价
        /// </summary>
        [XmlIgnore]
        public double DJ
        {
            get { return ValTools.GetDouble(base.GetExtPropValue("DJ")); }
            set { base.SetExPropValue("DJ", value); }
        }

        /// <summary>
        /// 数量
        /// </summary>
        [XmlIgnore]
        public double SL
        {
            get { return ValTools.GetDouble(base.GetExtPropValue("SL")); }
            set { base.SetExPropValue("SL", value); }
        }

        /// <summary>
        /// 费率保存值,未计算属性FL
        /// </summary>
        public string FLBL
        {
            get { return ValTools.GetString(base.GetExtPropValue("FLBL")); }
            set
            {
                // The rate a row had before its rate is first changed is its quota rate (OriFl).
                if (IsFlItem() && base.GetExtPropValue(StringDefine.OriFL) == null && FLBL != value)
                    OriFl = FL;
                base.SetExPropValue("FLBL", value);
            }
        }

        /// <summary>
        /// 取费比例
        /// </summary>
        public string GetQfBl()
        {
            return FLBL;
        }

        /// <summary>
        /// 费率,根据计算式子计算得出
        /// </summary>
        public double FL
        {
            // A FLBL that is empty or not a number gives 0.
            get
            {
                double d = 0;
                object v = null;
                if (base.GetExtPropValue(StringDefine.ELEM_ABOU_ElemName, ref v) == true)
                {
                    if (ValTools.GetString(v) == "YES")
                    {
                        double.TryParse(FLBL,out d);

                        return d;
                    }
                }
                double.TryParse(FLBL, out d);
            return d;
            }
            // A 0 normally means "keep the current rate". For example, with FLBL "3.5", FL = 0
            // leaves 3.5 and FL = 2 stores 2. Only when the ABOU flag is "YES", or the owner is
            // EstTenderUnit, is 0 stored as given. Owner is read only when the ABOU property
            // exists and is not "YES".
            set
            {
                double d = 0;
                object v = null;
                if (base.GetExtPropValue(StringDefine.ELEM_ABOU_ElemName, ref v) == true)
                {
                    if (ValTools.GetString(v) == "YES" || (Owner as IValOwner)?.ValOwnerType == ValOwnerType.EstTenderUnit)
                    {
                        d = value;
                    }
                    else
                    {
                        double d2;
                        double.TryParse(FLBL, out d2);
                        d = value != 0.0 ? value : d2;
                    }
                }
                else
                {
                    double d2;
                    double.TryParse(FLBL, out d2);
                    d = value != 0.0 ? value : d2;
                }
                // This stores a double under FLBL. FLBL then returns it as text, and the FL getter
                // parses it back, so both directions use the current culture.
                base.SetExPropValue("FLBL", d);
            }
        }
        /// <summary>
        /// 定额费率
        /// </summary>
        public double? OriFl
        {
            get { 
                // Null for a row that has none.
                object value = base.GetExtPropValue(StringDefine.OriFL);
                return value == null ? (double?)null : ValTools.GetDouble(value);
                 }
            set { base.SetExPropValue(StringDefine.OriFL, value); }
        }


        /// <summary>
        /// 定额专业自定义费率
        /// </summary>
        public bool OriIsCustomFl
        {
            get
            {
                // Only fee-rate items can report true. For those, a missing property means true. A
                // stored value must be a bool, or the cast throws.
                if (IsFlItem())
                {
                    object s = null;
                    return !(GetExtPropValue(StringDefine.ELEM_OriIsCustomFl_ElemName, ref s)) || (bool) s;
                }
                return false;
            }
            set
            { 
                 base.SetExPropValue(StringDefine.ELEM_OriIsCustomFl_ElemName, value);
            }

        }

        /// <summary>
        /// 基数
        /// </summary>
        public double JS
        {
            get { return ValTools.GetDouble(base.GetExtPropValue("JS")); }
            set { base.SetExPropValue("JS", value); }
        }

        /// <summary>
        /// 费前合计金额
        /// </summary>
        public double FBQHJ
        {
            get { return ValTools.GetDouble(base.GetExtPropValue("FBQHJ")); }
            set { base.SetExPropValue("FBQHJ", value); }
        }

        /// <summary>
        /// 金额
        /// </summary>
        public double HJ
        {
            get { return ValTools.GetDouble(base.GetExtPropValue("HJ")); }
            set { base.SetExPropValue("HJ", value); }
        }

        /// <summary>
        /// 下调份量（一类子墙）
        /// </summary>
        public double XTFL
        {
            get { return ValTools.GetDouble(base.GetExtPropValue("XTFL")); }
            set { base.SetExPropValue("XTFL", value); }
        }

        /// <summary>
        /// 计算式子
        /// </summary>
        public string JSS
        {
            get { return ValTools.GetString(base.GetExtPropValue("JSS")); }
            set { base.SetExPropValue("JSS", value); }
        }


        /// <summary>
        /// 费用计算式
        /// </summary>
        public string FBJJSS
        {
            get { return FindInAttExtention(StringDefine.PROP_ElemCFBJJSS); }
            set
            {
                    SetPropValue(StringDefine.PROP_ElemCFBJJSS,value);

                //设置费用计算式发生变化
                OnPropertyChanged(nameof(FBJJSS));
            }
        }

        /// <summary>
        /// 计算部分  --取费中
        /// </summary>
        public string JSBF
        {
            get { return ValTools.GetString(base.GetExtPropValue("JSBF")); }
            set { base.SetExPropValue("JSBF", value); }
        }


        /// <summary>
        /// 单位  --取费中
        /// </summary>
        public string DW
        {
            get { return ValTools.GetString(base.GetExtPropValue("DW")); }
            set { base.SetExPropValue("DW", value); }
        }

        /// <summary>
        /// 类型
        /// </summary>
        public string LX
        {
            get { return ValTools.GetString(base.GetExtPropValue("LX")); }
            set { base.SetExPropValue("LX", value); }
        }

        /// <summary>
        /// FYLX 类型
        /// </summary>
        public string FYLX
        {
            get
            {
                return FindInAttExtention(StringDefine.ELEM_FYLX_ElemName);
            }
            set
            {
                SetPropValue(StringDefine.ELEM_FYLX_ElemName, value);
            }
        }

        /// <summary>
        /// 计算式,要取用的
        /// </summary>
        public string CExp
        {
            get { return ValTools.GetString(base.GetExtPropValue("CEXP")); }
            set { base.SetExPropValue("CEXP", value); }
        }

        /// <summary>
        /// 固高签合同时候是否可以修改费率
        /// </summary>
        public bool IsCustomFl
        {
            get
            {
                // Same rule as OriIsCustomFl: false unless IsFlItem(), and true when the property was
                // never set.
                if (IsFlItem())
                {
                    object s = null;
                    return !(GetExtPropValue(StringDefine.ELEM_IsCustomFl_ElemName, ref s)) || (bool) s;
                }
                return false;
            }
            set
            {
                base.SetExPropValue(StringDefine.ELEM_IsCustomFl_ElemName, value);
            }
        }

        /// <summary>
        /// 给编辑器用的,自定义费率,区分出人工机械的费率 ,
        /// 标志是否可以设置费率,主要建筑有一般子墙,预留子墙,和预留中墙
        /// 当把项目中工程项目小计复用时,不能设置费率
        /// </summary>
        public void SetIsCustomFl(string FieldName,string val)
        { 
            // bool.Parse accepts only "True" or "False", ignoring case and surrounding spaces.
            // Other text throws FormatException, and null throws ArgumentNullException.
            this.IsCustomFl = bool.Parse(val); 
        }

        public bool IsCustomHj { get; set; }

        /// <summary>
        /// 是否是汇总行，也就是几个费项汇总起来的行
        /// </summary>
        public bool IsHzx { get; set; }
        /// <summary>
        /// 明细行标注
        /// </summary>
        public bool IsHjx { get; set; }
        /// <summary>
        /// 添加行标注
        /// </summary>
        public bool IsAddChild { get; set; }
        /// <summary>
        /// 累加续标准
        /// </summary>
        public string Lxbs { get; set; }

        /// <summary>
        /// 建筑物表面系数
        /// </summary>
        public string Qdbh { get; set; }
        /// <summary>
        /// 垂直运输择基方式
        /// </summary>
        public string Zjfs { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Bz { get; set; }
        /// <summary>
        /// 是否已经修改过 
        /// </summary>
        public bool Modifyed { get; set; }

        /// <summary>
        /// 是否本行采用暂估价
        /// </summary>
        public bool Bkjz { get; set; }
        /// <summary>
        /// 计税完时
        /// </summary>
        public int? JsWs { get; set; } 
 
        #endregion

        #region   XmValue相关
         
        public bool IsTop()
        {
            // Only an exact match on LX counts as top level.
            return LX == SystemType.XMLXFYF;
        }

        /// <summary>
        /// 送审,返回如果是空,表示不允许修改送审
        /// </summary>
        public XmValueStoreInfo SQ
        {
            // Created on first read, attached and given its store type, so this getter never
            // returns null. A store assigned through the setter only gets its Owner set.
            get
            {
                if (_sq == null)
                {
                    _sq = new XmValueStoreInfo();
                    _sq.Owner = this;
                    _sq.StoreType = StoreElementType.SQ;
                    _sq.Attach();
                }
                return _sq;
            }
            set
            {
                if (_sq != value)
                {
                    _sq = value;
                    if (_sq != null)
                    {
                        _sq.Owner = this;
                    }
                }
            }
        }

        /// <summary>
        /// 控制价,返仍如果是空,表示不允许修改控制价
        /// </summary>
        public XmValueStoreInfo KZJ
        {
            // Same lazy creation as SQ. It is never null on read.
            get
            {
                if (_kzj == null)
                {
                    _kzj = new XmValueStoreInfo();
                    _kzj.Owner = this;
                    _kzj.StoreType = StoreElementType.KZJ;
                    _kzj.Attach();
                }

                return _kzj;
            }
            set
            {
                if (_kzj != value)
                {
                    _kzj = value;
                    if (_kzj != null)
                    {
                        _kzj.Owner = this;
                    }
                }
            }
        }

        public XmValueStoreInfo UseSQ()
        {
            return SQ;
        }

        public XmValueStoreInfo UseKZJ()
        {
            return KZJ;
        }

        /// <summary>
        /// Reading info.SQ and info.KZJ creates those stores on info when absent. This item
        /// receives what Clone returns, not info's instances.
        /// </summary>
        public void AssignValue(FyItem info)
        {
            if (info.SQ != null) SQ = info.SQ.Clone();
            if (info.KZJ != null) KZJ = info.KZJ.Clone();
        }

        /// <summary>
        /// Copies only Jsfl. Both stores on this item and on info are created if absent.
        /// </summary>
        public void AssignValueOnlyFL(FyItem info)
        { 
            if (info.SQ != null) SQ.Jsfl =info.SQ.Jsfl;
            if (info.KZJ != null) KZJ.Jsfl= info.KZJ.Jsfl;
        }

        #endregion
        /// <summary>
        /// 是否送审取费
        /// </summary>
        /// <returns></returns>
        public bool IsSjFyItem()
        {
            // LX must start with XMLX, not merely contain it, and the element type must also be
            // SJFYX.
            return LX.IndexOf(SystemType.XMLX) == 0 && this.ElementType == ElementType.SJFYX;
        }

        /// <summary>
        /// A new total item: named CstrHj, of the total element type (see IsHjFyItem).
        /// </summary>
        public static FyItem NewHj()
        {
            return new FyItem { Name = CstrHj, ElementType = ElementType.YYZX };
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string Bm { get; set; }
        public double CLFY { get; set; }
        public override string Code { get; set; }
        public System.Collections.Generic.List<string> ComboxItems { get; set; }
        public static string CstrHj { get; set; }
        public int DfSf { get; set; }
        public string Expression { get; set; }
        public string FLBDS { get; set; }
        public string FValue { get; set; }
        public string Flag_CustomFYType { get; set; }
        public bool Flag_NotAssignValue { get; set; }
        public string Flag_SlFormula { get; set; }
        public int Flsz { get; set; }
        public string FullProjectName { get; set; }
        public string FyItemName { get; set; }
        public int FyMode { get; set; }
        public string FyName { get; set; }
        public string FyTableName { get; set; }
        public string Fylb { get; set; }
        public string GcSelector { get; set; }
        public string GclType { get; set; }
        public int Gslx { get; set; }
        /// <summary>
        /// The row's worked-out amount as the calculation sets and reads it: its amount HJ.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public double HjValue { get { return this.HJ; } set { this.HJ = value; } }
        public string Id { get; set; }
        public bool IsBdOtherFy { get; set; }
        public bool IsGs { get; set; }
        public bool JsJz { get; set; }
        public double Zhf { get; set; }
        public bool IsDirectModification { get; set; }
        public bool IsFixed { get; set; }
        public bool IsReadOnly { get; set; }
        public string ItemPrjNames { get; set; }
        public double JEBHS { get; set; }
        public double Jsjs { get; set; }
        public System.Collections.Generic.List<string> JssList { get; set; }
        public int NeiLuDingJianAnZhuang { get; set; }
        public string Objname { get; set; }
        public int Origin { get; set; }
        public static string Propertyname_Yj1 { get; set; }
        public static string Propertyname_Yj2 { get; set; }
        public int QiTaQuanXianGuiDing { get; set; }
        public string Qtfy { get; set; }
        /// <summary>
        /// The names the row's formula (FValue) reads, first the kind of its reference; none until the table is filled
        /// for the calculation.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string[] ReferenceObjs { get; set; } = new string[0];
        public double SES { get; set; }
        public double SJ { get; set; }
        public int SelfFlag { get; set; }
        public string SfEqGcl { get; set; }
        public int SortIndex { get; set; }
        public int TableDepth { get; set; }
        public double TempValue4Rj { get; set; }
        public string ThisFyTableType { get; set; }
        public double XB { get; set; }
        public string Xh { get; set; }
        public bool YsflCustormFlag { get; set; }
        public double ZJWZ { get; set; }
        public double ZZJSF { get; set; }
        public string bFl { get; set; }
        public int 京外民工一次性交通补助 { get; set; }
        public int 车辆购置 { get; set; }
        public string 费用分类 { get; set; }
        public double Fx { get; set; }
        public string Gssz { get; set; }
        private double? _value;
        /// <summary>
        /// The amount the fee-table calculators (FyCxCalctor, GsFyCxCalctor) work out; a value set is also the row's amount HJ.
        /// </summary>
        public double? Value { get { return _value; } set { _value = value; if (value.HasValue) HJ = value.Value; } }
        public string Pcode { get; set; }
        public int SortId { get; set; }
        public string Expr { get; set; }
        public string ZFl { get; set; }
        public int SflIdx { get; set; }
        public int Ver { get; set; }
        public string Descr { get; set; }
        public int Index { get; set; }
        public string FeiLv { get; set; }
        public string FeiLvFuWen { get; set; }
        public string Amount { get; set; }
        public decimal Flgz { get; set; }
        public decimal Gdf { get; set; }
        public decimal Gcf { get; set; }
        public string FlszValue { get; set; }
        public bool HL { get; set; }
        public double AQWMJF { get; set; }
        public double GCLFL { get; set; }
        public double JSJC { get; set; }
        public double JSZC { get; set; }
        public double QTGF { get; set; }
        public double FYJSJC { get; set; }
        public double SJGCLFL { get; set; }
        public double SJJSZC { get; set; }
        public double SJAQWMJF { get; set; }
        public double SJQTGF { get; set; }
        public double SJJSCJ { get; set; }
        public double RGF { get; set; }
        public double RGFQD { get; set; }
        public double JE { get; set; }
        public double LockFl { get; set; }
        public bool IsCacheForMaterial { get; set; }
        public double TotalPrice { get; set; }
        public string Description { get; set; }
        public string Flag_DwsyValueExpression { get; set; }
        public string Zdf { get; set; }
        public string Gctype { get; set; }
        public bool ForbidReset { get; set; }
        public bool ForbidedEdit { get; set; }
        public bool Xtfl { get; set; }

        /// <summary>
        /// Hands this item, then every fee item below it, to the action. isLoop is passed to each
        /// child list: false takes only the first of the items sharing a BH.
        /// </summary>
        public void ForEachFyItems(Action<FyItem> fyAction, bool isLoop = true)
        {
            fyAction(this);
            FyItems.ForEachFyItems(child => child.ForEachFyItems(fyAction, isLoop), isLoop);
        }

        public void SetCalcedFalse()
        {
            Calced = false;
        }

        /// <summary>
        /// Marks whether the item's expression was given by the user.
        /// </summary>
        public void SetUserExpr(bool b)
        {
            IsUserExpr = b;
        }

        public bool IsUserExpr { get; set; }

        /// <summary>
        /// One extended field (such as CJLX) as text; an unset field gives "".
        /// </summary>
        public string FindInAttExtention(string name)
        {
            return ValTools.GetString(base.GetExtPropValue(name));
        }

        public void SetPropValue(string name, object value)
        {
            base.SetExPropValue(name, value);
        }

        /// <summary>
        /// The fee table's reordering applied to this item's children: children under the ZJCSHJ
        /// group that also sit beside it are moved into the group, then each child reorders its own.
        /// An item without children is left as it is (no empty child list is created).
        /// </summary>
        public void RefreshZjcsOrder(string pBl = "ZJCSHJ")
        {
            if (_fyItems != null)
            {
                FyItems.RefreshZjcsOrder(pBl);
            }
        }

        /// <summary>
        /// 是否费率项: a fee item taken as base × rate, i.e. one that holds a rate (FLBL).
        /// </summary>
        public bool IsFlItem()
        {
            return !string.IsNullOrEmpty(ValTools.GetString(base.GetExtPropValue("FLBL")));
        }

        /// <summary>
        /// 费用类型 flags (其他费, 措施费, 造价汇总, ...) a catalog selects its fee items by.
        /// </summary>
        public FyListType Type { get; set; }

        /// <summary>
        /// Whether the item has a child fee list (without creating one, unlike FyItems).
        /// </summary>
        public bool HasFyItems()
        {
            return _fyItems != null;
        }

        /// <summary>
        /// The nearest fee item above this one whose name (MC) is name; null when there is none.
        /// </summary>
        public FyItem FindParentFyItem(string name)
        {
            for (var item = this.Parent as FyItem; item != null; item = item.Parent as FyItem)
            {
                if (item.MC == name)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// 费用类别编码 (the fee category code, e.g. "1" or "1,2,3")
        /// </summary>
        public string Lbbm { get; set; }

        /// <summary>
        /// 费用类别 (the fee category name)
        /// </summary>
        public string Lb { get; set; }

        /// <summary>
        /// 是否允许修改费率
        /// </summary>
        public bool AllowModify { get; set; }

        /// <summary>
        /// 费率下限
        /// </summary>
        public double MinValue { get; set; }

        /// <summary>
        /// 费率上限
        /// </summary>
        public double MaxValue { get; set; }

        /// <summary>
        /// 计算基础 (the base expression the fee is computed from)
        /// </summary>
        public string Jsjc { get; set; }

        /// <summary>
        /// 计算基础的计算式
        /// </summary>
        public string Jsjg { get; set; }

        /// <summary>
        /// 指定合计: the amount summed up from the child catalogs' items of the same BL.
        /// </summary>
        public double ZDHJ { get; set; }

        /// <summary>
        /// 费用下的工程项 (elements this fee item covers)
        /// </summary>
        public List<Element> GcItems { get; } = new List<Element>();

        /// <summary>
        /// 费用下显示的工程项
        /// </summary>
        public List<Element> XsGcItems { get; } = new List<Element>();

        /// <summary>
        /// 计费标志：0 表示不计费（子项目复制上级取费时清零）。
        /// </summary>
        public int Jfbz { get; set; }

        /// <summary>
        /// Takes over every saved value of source (a copy through the item's own serializer), so
        /// nothing of this item is shared with it afterwards.
        /// </summary>
        public void DeepCopyFrom(FyItem source)
        {
            ReadFromString(source.WriteToString());
        }
            /// <summary>
        /// 系数（材料费合计按它放大），默认 1
        /// </summary>
        public double Hs { get; set; } = 1;

        /// <summary>
        /// 按计价调整保存的计算结果（如金额公式、费率公式的值），按名称；没有时为 null
        /// </summary>
        [XmlIgnore]
        public Hashtable Fy_Anhui_lb { get; } = new Hashtable();

        /// <summary>
        /// 计算所得的值（金额）
        /// </summary>
        public double GetC()
        {
            return HJ;
        }

        /// <summary>
        /// 清空计算所得：金额、基数
        /// </summary>
        public void Clear()
        {
            HJ = 0;
            JS = 0;
            Jsjs = 0;
        }

        /// <summary>
        /// 算 exp：$n 为同表序号 n 的费用项金额；exp 为空、不合 canCalcRegex（为 null 时不查）或算不出时为 false。
        /// baseStr 为 item 的计算基础（没有时为 exp）
        /// </summary>
        public bool CalcEx(string exp, FyItem item, System.Text.RegularExpressions.Regex canCalcRegex, out double value, out string baseStr)
        {
            value = 0;
            baseStr = (item == null ? null : item.Jsjc) ?? exp ?? "";
            if (string.IsNullOrEmpty(exp) || (canCalcRegex != null && !canCalcRegex.IsMatch(exp)))
            {
                return false;
            }
            IElementList list = OwnerAsElementList();
            string text = System.Text.RegularExpressions.Regex.Replace(exp, @"\$(\d+)", m =>
            {
                FyItem referenced = list == null ? null : System.Linq.Enumerable.FirstOrDefault(
                    System.Linq.Enumerable.OfType<FyItem>(list), f => f.Xh == m.Groups[1].Value);
                return (referenced == null ? 0 : referenced.HJ).ToString(System.Globalization.CultureInfo.InvariantCulture);
            });
            return SortComPrint.CalcExpression(text, out value);
        }

        /// <summary>
        /// 企业管理费 setting of the item; null when it has none (GcCatalog.GetQyglfLbs).
        /// </summary>
        public FyQyglfSet QyglfSet { get; set; }

        /// <summary>
        /// The rate the item takes; null for an item that takes no rate (IsFlItem).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public FyFlOnUse FlOnUse
        {
            get { return IsFlItem() ? new FyFlOnUse(this) : null; }
        }

        /// <summary>
        /// 取费项: an item whose amount is taken as base × rate.
        /// </summary>
        public bool IsQfItem()
        {
            return IsFlItem();
        }

        /// <summary>
        /// 单位工程项目造价计算的费用表：第一次取用时建一张空表（挂在本项下），其后按用户所加的项填写
        /// </summary>
        private void FillDefalutDwFyList()
        {
            _fyItems = new FyList(this);
            _fyItems.SetOwner(this);
        }
            /// <summary>
        /// 属性表中“自定费率”的键
        /// </summary>
        public const string CstrZdfl = "Zdfl";

        /// <summary>
        /// 本项的公式（按名，如 gsbds 估算表达式）；Execute 时以本项所在表算出并记入 HJ
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, FyItemFormula> FormulaXtext
        {
            get { return _formulaXtext ?? (_formulaXtext = new Dictionary<string, FyItemFormula>()); }
        }
        [NonSerialized] private Dictionary<string, FyItemFormula> _formulaXtext;

        /// <summary>
        /// 是否分部前费用（计入 FyList.SumFbqHj）
        /// </summary>
        public bool Fbq { get; set; }

        public bool IsFbq()
        {
            return Fbq;
        }

        /// <summary>
        /// 把本项（费率项所生成的费用项）的费率套到 target 上；由所返回对象的 IF 决定是否真的套用
        /// </summary>
        public FyItemApply ApplyAt(FyItem target)
        {
            return new FyItemApply(this, target);
        }

        /// <summary>
        /// 计算所用的值存储（送审 SQ）
        /// </summary>
        [XmlIgnore]
        public XmValueStoreInfo StoreInfo
        {
            get { return SQ; }
        }

        /// <summary>
        /// 清掉按计价调整保存的计算结果（Fy_Anhui_lb），计算前做
        /// </summary>
        public void ClearTz()
        {
            Fy_Anhui_lb.Clear();
        }

        /// <summary>
        /// 模板中的顺序号、单位、层级（1 为顶层）与元数据（模板所带的原始内容），按模板取来的费用项带着它们
        /// </summary>
        public int SeqNum { get; set; }
        public string Unit { get; set; }
        public int Level { get; set; }
        public string METADATA { get; set; }

        /// <summary>
        /// The item's fee kind: HL for an HL (消耗量) item (GcCatalog.GetFyItems).
        /// </summary>
        [XmlIgnore]
        public FeesType SynTypeEnum
        {
            get { return HL ? FeesType.HL : FeesType.None; }
        }

        /// <summary>
        /// 结算结果金额: the settled amount the user's money gives the item
        /// (GcCatalog.FixedZjfs_Yj20180502).
        /// </summary>
        public double JSJGMoney { get; set; }

        /// <summary>
        /// Whether the user may type the item's money: an item that is not read-only.
        /// </summary>
        [XmlIgnore]
        public bool BlCanInput
        {
            get { return !IsReadOnly; }
        }

        /// <summary>
        /// The memento of the item's current values, taken before it is changed.
        /// </summary>
        public IMemento BeginMemento()
        {
            return GenerateMemento(MementoKind.ChangedPropValue);
        }
    
        /// <summary>
        /// A new fee item inserted just before this one in the list that holds it, with the same
        /// parent; null when this item is in no list.
        /// </summary>
        public FyItem Insert()
        {
            var list = this.OwnerAsList() as FyList;
            if (list == null) return null;
            var item = new FyItem();
            item.Parent = this.Parent;
            list.Insert(list.IndexOf(this), item);
            item.SetOwner(list);
            return item;
        }

        /// <summary>
        /// Gives this item copies of the source item's fee composition (its child items), after
        /// the children it already has.
        /// </summary>
        public void CloneFyList(FyItem source)
        {
            if (source == null || source == this) return;
            foreach (FyItem child in new List<FyItem>(source.FyItems))
            {
                var copy = child.Clone2<FyItem>();
                copy.Parent = this;
                FyItems.Add(copy);
            }
        }

        /// <summary>
        /// The submit scope of the fee (费用编辑.插入 gives a new fee "1"), kept as an extended field.
        /// </summary>
        public string SubmitScope
        {
            get { return FindInAttExtention("SubmitScope"); }
            set { SetPropValue("SubmitScope", value); }
        }

        /// <summary>
        /// The calculation ratio of the fee as text, kept as an extended field.
        /// </summary>
        public string Csbl
        {
            get { return FindInAttExtention("CSBL"); }
            set { SetPropValue("CSBL", value); }
        }

        /// <summary>
        /// The fee list that holds this item; null when it is in none.
        /// </summary>
        public FyList GetCurFyList()
        {
            return this.OwnerAsList() as FyList;
        }

        /// <summary>
        /// The construction-plan (申请) fee code of the row; null when none.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Flag_Sfzed { get; set; }

        /// <summary>
        /// The row's amount is held apart from the calculation (a special value).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsSpecialValue { get; set; }

        /// <summary>
        /// The row's rate as text (FlszValue).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string FLValue
        {
            get { return FlszValue; }
        }

        /// <summary>
        /// The row's amount; a special row's own value when it is special.
        /// </summary>
        public double GetValueWhenSpecial()
        {
            return IsSpecialValue && Value.HasValue ? Value.Value : HjValue;
        }

        /// <summary>
        /// 预算: the row belongs to a budget table (FyCxCalctor sets it on every row it passes).
        /// </summary>
        [XmlIgnore]
        public bool YS { get; set; }

        /// <summary>
        /// The row's amount as worked out, before any rounding (0 when it has none).
        /// </summary>
        [XmlIgnore]
        public double RawValue
        {
            get { return Value ?? 0; }
        }

        /// <summary>
        /// The row's amount a parent row sums (0 when it has none).
        /// </summary>
        [XmlIgnore]
        public double TotalValue
        {
            get { return Value ?? 0; }
        }

        /// <summary>
        /// The rows under this one; with allLevels also the rows under those, each after its parent.
        /// </summary>
        public IEnumerable<FyItem> GetChildItems(bool allLevels)
        {
            if (_fyItems == null)
                yield break;
            foreach (FyItem child in _fyItems)
            {
                yield return child;
                if (allLevels)
                {
                    foreach (FyItem grandChild in child.GetChildItems(true))
                        yield return grandChild;
                }
            }
        }

        /// <summary>
        /// This row and every row under it, each before the rows under it.
        /// </summary>
        public IEnumerable<FyItem> GetChildItemsFromThis()
        {
            yield return this;
            foreach (FyItem child in GetChildItems(true))
                yield return child;
        }

        /// <summary>
        /// The first row directly under this one whose code (BL) or name is the given one; null when none is.
        /// </summary>
        public FyItem GetFirstChildItem(string name)
        {
            foreach (FyItem child in GetChildItems(false))
            {
                if (child.BL == name || child.Name == name)
                    return child;
            }
            return null;
        }

        /// <summary>
        /// An amount rounded half away from zero to the fee-table places of the rule (WS_FYCXHJ), two without one.
        /// </summary>
        public static double RoundValue(double value, RaldaZa.QD2013.PrjCalc.PrjectRule rule = null)
        {
            int ws = rule == null ? 2 : rule.WS_FYCXHJ;
            return Math.Round(value, ws, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Sets the row's amount from its base and rate: Jsjs × Fx / 100 (the base itself when the rate is 0),
        /// rounded by the rule.
        /// </summary>
        public void SetValue(RaldaZa.QD2013.PrjCalc.PrjectRule rule)
        {
            Value = RoundValue(Fx == 0 ? Jsjs : Jsjs * Fx / 100, rule);
        }

        #region 安全文明施工费调整 (AqwmsgfAdjustHelper)
        /// <summary>
        /// The row is the safety fee (安全文明施工费): its name holds 安全文明 or its code is AQWMSGF.
        /// </summary>
        [XmlIgnore]
        public bool? IsAqwmsgf
        {
            get
            {
                return (MC != null && MC.Contains("安全文明")) || (Name != null && Name.Contains("安全文明"))
                    || string.Equals(BL, "AQWMSGF", StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// The row's name: its MC, else its element name.
        /// </summary>
        [XmlIgnore]
        public string NAME
        {
            get { return string.IsNullOrEmpty(MC) ? Name : MC; }
        }

        /// <summary>
        /// The row's kind: 1 for a row taken at a rate (it has a rate text FLBL), 0 otherwise.
        /// </summary>
        [XmlIgnore]
        public int TYPE
        {
            get { return string.IsNullOrEmpty(FLBL) ? 0 : 1; }
        }

        /// <summary>
        /// The base the row's rate is applied to (Jsjs).
        /// </summary>
        [XmlIgnore]
        public double BASE
        {
            get { return Jsjs; }
            set { Jsjs = value; }
        }

        /// <summary>
        /// The rate the row is held at; -1 when it is not held (worked out again).
        /// </summary>
        public double VirtualValue4FL { get; set; } = -1;

        /// <summary>
        /// The material fee the row is held at; -1 when it is not held.
        /// </summary>
        public double VirtualValue4Clfy { get; set; } = -1;

        /// <summary>
        /// 费率百分比 of the taxed counted total (HSJXHJ) the row's amount is; 0 when the amount RJ is taken as is.
        /// </summary>
        public double K { get; set; }

        /// <summary>
        /// The row's amount as entered (入价).
        /// </summary>
        public double RJ { get; set; }

        [NonSerialized]
        private int _editDepth;

        /// <summary>
        /// Starts an edit of the row's values; EndEdit ends it.
        /// </summary>
        public void BeginEdit()
        {
            _editDepth++;
        }

        /// <summary>
        /// Ends an edit begun by BeginEdit: once the outermost ends, the row is to be calculated again.
        /// </summary>
        public void EndEdit()
        {
            if (_editDepth > 0)
                _editDepth--;
            if (_editDepth == 0)
                SetCalcedFalse();
        }

        /// <summary>
        /// The value the row holds for the named property (null when it holds none).
        /// </summary>
        public object GetPropertyDefaultValue(string name)
        {
            object value = null;
            base.GetExtPropValue(name, ref value);
            return value;
        }
        #endregion

        /// <summary>
        /// The rule the row is taken by: its code (BL); null for a row without a code.
        /// </summary>
        [XmlIgnore]
        public FyRuleNode RuleNode
        {
            get { return string.IsNullOrEmpty(BL) ? null : new FyRuleNode(BL); }
        }

        /// <summary>
        /// A copy of the fee with its sub-fees (Clone2).
        /// </summary>
        public object Clone()
        {
            return Clone2<FyItem>();
        }

        /// <summary>
        /// Whether the fee is new, changed or as read, for saving.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ElementState ElementState { get; set; }

        /// <summary>
        /// Puts a fee into the table under the fee its Pcode names: this fee or the nearest of its
        /// parents of that code, else this fee. A fee already in a list stays where it is.
        /// </summary>
        public void Addd(FyItem item)
        {
            if (item == null || item.IndexInList() >= 0)
                return;
            FyItem owner = this;
            while (owner != null && owner.Code != item.Pcode)
                owner = owner.ParentAsFyItem();
            owner = owner ?? this;
            item.Parent = owner;
            owner.FyItems.Add(item);
        }

        /// <summary>
        /// The fee's estimate amounts (预计), the bid amount and amounts put in and checked.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double Yj1 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public double Yj2 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public double In_bj { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public double In_je { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public double True_je { get; set; }

        /// <summary>
        /// Tells which elements a walk of the fee's tree goes on into.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public TreeFowardStateMachine TreeFowardStateMachine { get; set; }

        /// <summary>
        /// Whether the row counts in the cost (计入造价): 1 yes, 0 no. A row counts unless set.
        /// </summary>
        public double In_jz { get; set; } = 1;

        /// <summary>
        /// The row's third and fourth amounts of the control-price (控制价) fee binding (Yj1 and Yj2 stand above).
        /// </summary>
        public double Yj3 { get; set; }
        public double Yj4 { get; set; }

        /// <summary>
        /// Locked by 锁定控制价: the row stands as the control price fixed it.
        /// </summary>
        public bool LockModel { get; set; }

        /// <summary>
        /// 计费程序: how the row's amount is reached.
        /// </summary>
        [XmlIgnore]
        public FyProgramType ProgramType { get; set; }

        /// <summary>
        /// The row and the rows under it from the given depth down (0: the row itself and all under it).
        /// </summary>
        public List<FyItem> IsBsh(int depth)
        {
            var rows = new List<FyItem>();
            if (depth <= 0)
                rows.Add(this);
            if (this._fyItems != null)
                foreach (FyItem child in this._fyItems)
                    rows.AddRange(child.IsBsh(depth - 1));
            return rows;
        }

        /// <summary>
        /// The row's own fee list (its children), as the fee groups of a table (FyTable.ListFyLb) give it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public FyList List
        {
            get { return FyItems; }
        }

        /// <summary>
        /// The fee database the fee panels query (a stand-in: no fee database ships, so queries give no rows).
        /// </summary>
        public static RaldaZa.QD2013.费用编辑.Forms.Shared.FeeDatabase Database { get; set; } = new RaldaZa.QD2013.费用编辑.Forms.Shared.FeeDatabase();

        /// <summary>
        /// The row's key in the fee database: its Id.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string UID
        {
            get { return Id; }
        }

        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string Uid
        {
            get { return Id; }
        }

        /// <summary>
        /// As a value of the variable panel (SysVarsPopForm): a fee row is listed under 费用 by its name and named by its
        /// code (BL) in an expression, with its amount; rows without a code are not listed.
        /// </summary>
        InfoItemOriginType IInfoItem.Origin { get { return (InfoItemOriginType)Origin; } }
        string IInfoItem.Caption { get { return MC; } }
        double IInfoItem.Value { get { return HJ; } }
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string EditorGroup { get { return "费用"; } }
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string ItemName { get { return MC; } }
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string ItemKey { get { return BL; } }
        bool IInfoItem.Visible { get { return !string.IsNullOrEmpty(BL); } }
        public InfoItemOriginType GetInfoItemOriginType() { return (InfoItemOriginType)Origin; }
        public InfoItemType GetInfoItemType() { return InfoItemType.Fy; }

        /// <summary>
        /// 送取比例: the share of the row's amount sent on (非均匀 calculation of the cost summary page); 0 sends none.
        /// </summary>
        public double sqbl { get; set; }

        /// <summary>
        /// The row's amount without its rate (the 非均匀 calculation's base), as text.
        /// </summary>
        public string je2021 { get; set; }

        #region 取费设置（费用模板）
        /// <summary>
        /// 费用代码：费用行的编码（BL）
        /// </summary>
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string 费用代码 { get { return BL ?? ""; } set { BL = value; } }

        [NonSerialized]
        private FlList _flList;

        /// <summary>
        /// 本费用的费率行（取费设置页的费率数组），第一次取用时为空表
        /// </summary>
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public FlList FlList { get { return _flList ?? (_flList = new FlList(this)); } }

        /// <summary>
        /// 本费用的费率行（费率数组的行），随工程文件保存、读回
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public List<FlItem> FlDataList { get { return FlList.AllArrays[0].DataList; } set { FlList.AllArrays[0].DataList = value; } }

        /// <summary>
        /// 人工费来源的费率数组（基数单价的费用由此取人工费）：本费用的费率数组
        /// </summary>
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public List<FlArray> lyRgf { get { return FlList.AllArrays; } }

        /// <summary>
        /// 费率依据的费率数组（其费率行的名称、费率列名）：本费用的费率数组
        /// </summary>
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public List<FlArray> sRateYj { get { return FlList.AllArrays; } }

        /// <summary>
        /// 取费设置页所示的名称（与 MC 分开记）
        /// </summary>
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string sName { get; set; }

        /// <summary>
        /// 取值方式：基数单价、比例、比例(不计税)；空同比例
        /// </summary>
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string ValueType { get; set; }

        /// <summary>
        /// 计算基础所依的费用列表的费用代码
        /// </summary>
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string bh_jsjc { get; set; }

        /// <summary>
        /// 按费率行定比例：费用的合价为其各费率行金额之和，费率取第一行的费率
        /// </summary>
        public void SetBl()
        {
            var rows = System.Linq.Enumerable.ToList(System.Linq.Enumerable.SelectMany(FlList.AllArrays, p => p.DataList));
            HJ = System.Linq.Enumerable.Sum(rows, p => FlItem.ToNumber(p.Je));
            if (rows.Count > 0)
                FL = rows[0].Fl;
        }

        /// <summary>
        /// 假删除：费用不再显示并记为待删（不从表中移去）；返回记下的标记 "1"
        /// </summary>
        public string 假删除()
        {
            Visible = false;
            NeedDelete = true;
            return "1";
        }

        /// <summary>
        /// 把费用当作费用列表走：其子费用列表
        /// </summary>
        public static explicit operator FyList(FyItem item)
        {
            return item == null ? null : item.FyItems;
        }
        #endregion

        /// <summary>
        /// 费用行的种类：名称或类别含"规费"的为总规费子目，其余为其他费用
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GclType FyGclType
        {
            get
            {
                return (MC ?? "").Contains("规费") || (Fylb ?? "").Contains("规费")
                    ? Model.GclType.其他费用_费率_规费_总规费_子目 : Model.GclType.其他费用;
            }
        }

        /// <summary>
        /// 该费用取自补充库
        /// </summary>
        public bool IsFromBs { get; set; }

        /// <summary>
        /// The row's values as the 建设工程造价数据 export writes them: its rate (FL, formula FLBL) and its
        /// amount (HJ, formula JSS), by the row's name.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, FyStatValue> 各项统计值
        {
            get
            {
                var values = new Dictionary<string, FyStatValue>();
                values[(MC ?? BL ?? "") + "费率"] = new FyStatValue { Value = FL, 计算公式 = FLBL };
                values[(MC ?? BL ?? "") + "金额"] = new FyStatValue { Value = HJ, 计算公式 = JSS };
                return values;
            }
        }

        /// <summary>
        /// The row's code (BH) as its id in the export.
        /// </summary>
        public string EntityId
        {
            get { return BH; }
        }

        public string ID
        {
            get { return BL; }
            set { BL = value; }
        }

        /// <summary>
        /// The row's amount as text (invariant), and its calculation (JSS).
        /// </summary>
        public string 指标
        {
            get { return HJ.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }

        public string 公式
        {
            get { return JSS; }
        }

        /// <summary>
        /// The id of the fee item this one stands under; null at the top.
        /// </summary>
        public string ParentID
        {
            get { FyItem parent = this.Parent as FyItem; return parent == null ? null : parent.Id; }
        }

        /// <summary>
        /// The item's state in the measure-fee check (业务状态): 0 as it is, 1 kept by the project,
        /// 2 taken out and waiting to be put back.
        /// </summary>
        public int YWZT { get; set; }

        /// <summary>
        /// The fee list of the document the item is (put back) in.
        /// </summary>
        [XmlIgnore]
        public FyItemService ServicePersonnel { get; set; }

        /// <summary>
        /// 费用编码 (its Code)
        /// </summary>
        [XmlIgnore]
        public string FYBM
        {
            get { return Code; }
        }

        /// <summary>
        /// 费用类别标记 (its Fylb)
        /// </summary>
        [XmlIgnore]
        public string FXGCBJ
        {
            get { return Fylb; }
        }
        // The values a special-item template fill (QtxmXxMb.ResetFyTable) gives the rows it inserts.
        [XmlIgnore] public string Sl { get; set; }
        [XmlIgnore] public string Je { get; set; }
        [XmlIgnore] public string Fl { get; set; }
        [XmlIgnore] public bool IsGclx { get; set; }
        [XmlIgnore] public string Gclmc { get; set; }
        [XmlIgnore] public string Sfbxzh { get; set; }
        [XmlIgnore] public string Mode2 { get; set; }
        [XmlIgnore] public int Sxjs { get; set; }
        [XmlIgnore] public string Jgdzjxs { get; set; }
        [XmlIgnore] public string Cdzj { get; set; }
        [XmlIgnore] public string Cdje { get; set; }
        [XmlIgnore] public string NzblUnit { get; set; }
        [XmlIgnore] public string NzblValue { get; set; }
        [XmlIgnore] public string NzblFw { get; set; }
        [XmlIgnore] public string NzblType { get; set; }
        [XmlIgnore] public string NzblMax { get; set; }
        [XmlIgnore] public int CrId { get; set; }
        [XmlIgnore] public int DataSource { get; set; }
        [XmlIgnore] public int FillGz { get; set; }
        [XmlIgnore] public int Gbz { get; set; }
        [XmlIgnore] public string Sfm { get; set; }

        /// <summary>
        /// The first row under this one (its own rows, then theirs) that matches.
        /// </summary>
        public FyItem FindItem(Func<FyItem, bool> match)
        {
            foreach (FyItem child in FyItems)
            {
                if (match(child)) return child;
                FyItem found = child.FindItem(match);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Whether the fee item follows (is synced with) the rate it was made for in the fee settings.
        /// </summary>
        [XmlIgnore]
        public bool SynFlag { get; set; }
        /// <summary>
        /// The fee-setting rate type the fee item belongs to.
        /// </summary>
        [XmlIgnore]
        public string LtypeAlias { get; set; }

        /// <summary>
        /// Whether the fee item must not be reset.
        /// </summary>
        public bool IsForbidReset()
        {
            return this.ForbidReset;
        }

        /// <summary>
        /// The kind of work the fee row belongs to (3: other measures, 其他措施).
        /// </summary>
        public int HwGcKind { get; set; }

        /// <summary>
        /// The fee row's amount (its HJ).
        /// </summary>
        [XmlIgnore]
        public double Katotal
        {
            get { return HJ; }
        }
}
}
