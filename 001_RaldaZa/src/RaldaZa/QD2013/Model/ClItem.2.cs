using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using RaldaZa.Framework.Core;
using System.Collections;
using RaldaZa.QD2013.Model;
using System.Windows;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 材料存储类，用来转换旧版数据
    /// </summary>
    [Serializable()]
    public class ClItem : ValuationElement, IClJgInfo, IClInfo, IBasseClInfo, IMaterialData, IBaseReadClInfo, IClBh, ICanAdjustElement, ITargetValueElement
    {
        private int _id;
        private double _zfflsl;
        private string _bh;
        private string _mc;
        /// <summary>
        /// 去掉选项后的名称
        /// </summary>
        [NonSerialized()]
        [XmlIgnore()]
        private string _trimMC;
        /// <summary>
        /// 去掉选项后的规格及型号说明
        /// </summary>
        [NonSerialized()]
        [XmlIgnore()]
        private string _trimGG;
        private string _dw;
        private string _gg;
        private string _pp;
        private string _lb;
        private string _gyfs;
        private string _bz;
        private string _pym;
        private string _zbGs;
        private string _zbGsMc;
        private string _clinfoBh;
        private string _bhsfdj;
        private int _idx;
        private double _dj;
        private double _jj;
        private double _sqjj;
        private double _shjj;
        private double _xxj;
        private double _sqxxj;
        private double _shxxj;
        private string _fdj;
        private double _sl;
        private double _bhsdj;
        private double _xtzzsl;
        private double _zzsl;
        private double _sqdj;
        private double _shdj;
        private readonly double _baseKzjDj;
        private bool _isStagnated;
        private bool _hasJxzx;
        private bool _isUpdateTon;
        private HLList _oriXhl;

        #region 构造函数
        /// <summary>
        /// 添加一个新材料，注意设置ID值
        /// </summary>
        public ClItem() : base()
        {
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="owner">父对象</param>
        public ClItem(object owner)
            : this()
        {
        }

        public override string ToString()
        {
            return string.Format("{0};{1}", this.BH, this.MC);
        }
        #endregion

        #region 老数据转换
        /// <summary>
        /// [已弃用]ID
        /// </summary>
        public int ID { get { return this._id; } set { this._id = value; } }
        /// <summary>
        /// [已弃用]编制时材料正负份数量
        /// </summary>
        [XmlIgnore]
        public double ZFFLSL { get { return this._zfflsl; } set { this._zfflsl = value; } }
        /// <summary>
        /// 清单编码
        /// </summary>
        [TreeLeafNode()]
        public string BH { get { return this._bh; } set { this._bh = value; } }
        /// <summary>
        /// 清单名称
        /// </summary>
        [TreeLeafNode()]
        public string MC { get { return this._mc; } set { this._mc = value; this._trimMC = null; } }
        /// <summary>
        /// 去掉选项后的名称（名称有$开头的部分将被去掉）
        /// </summary>
        [XmlIgnore]
        public string TrimMC
        {
            get
            {
                // The result is cached until MC is set again, because the setter clears _trimMC. A
                // null MC returns null and nothing is cached.
                if (this._trimMC == null && this.MC != null)
                {
                    int index = this.MC.IndexOf('$');
                    // Keeps the text before the first '$', trimmed. Without a '$' the name is
                    // returned unchanged, including any surrounding spaces. Example: "钢筋 $HRB400"
                    // gives "钢筋".
                    this._trimMC = index >= 0 ? this.MC.Substring(0, index).Trim() : this.MC;
                }
                return this._trimMC;
            }
        }
        /// <summary>
        /// 去除选项后的“规格及型号说明”（有$开头的部分将被去掉）
        /// </summary>
        [XmlIgnore]
        public string TrimGG
        {
            get
            {
                // Same caching rule as TrimMC: the GG setter clears _trimGG.
                if (this._trimGG == null && this.GG != null)
                {
                    int index = this.GG.IndexOf('$');
                    // "Φ20 $特殊" gives "Φ20". Without a '$' GG is returned untrimmed.
                    this._trimGG = index >= 0 ? this.GG.Substring(0, index).Trim() : this.GG;
                }
                return this._trimGG;
            }
        }
        /// <summary>
        /// 单位
        /// </summary>
        [TreeLeafNode()]
        public string DW { get { return this._dw; } set { this._dw = value; } }
        /// <summary>
        /// 规格及型号说明
        /// </summary>
        [TreeLeafNode()]
        public string GG { get { return this._gg; } set { this._gg = value; this._trimGG = null; } }
        /// <summary>
        /// 品牌
        /// </summary>
        [TreeLeafNode()]
        public string PP
        {
            get { return this._pp; }
            set
            {
                this._pp = value;
            }
        }
        /// <summary>
        /// 类别
        /// </summary>
        [TreeLeafNode()]
        public string LB { get { return this._lb; } set { this._lb = value; } }
        /// <summary>
        /// 规费
        /// </summary>
        [TreeLeafNode()]
        public string Gyfs
        {
            get { return this._gyfs; }
            set { this._gyfs = value; }
        }
        #endregion
        #region [慎用]批量修改数据
        /// <summary>
        /// [慎用]核销类型等数据变化会影响到SQDJ,SHDJ属性
        /// </summary>
        public void UpdateDjBySqsh()
        {
        }
        #endregion
        #region 暴露标准属性给父类
        /// <summary>
        /// 获取或设置备注说明
        /// </summary>
        public string BZ { get { return this._bz; } set { this._bz = value; } }
        /// <summary>
        /// 拼音码
        /// </summary>
        public string PYM { get { return this._pym; } set { this._pym = value; } }
        /// <summary>
        /// 所属招标公司编码
        /// </summary>
        public string ZbGs { get { return this._zbGs; } set { this._zbGs = value; } }
        /// <summary>
        /// 所属招标公司名称
        /// </summary>
        public string ZbGsMc { get { return this._zbGsMc; } set { this._zbGsMc = value; } }
        /// <summary>
        /// [已弃用]材料信息编码
        /// </summary>
        public string CLINFOBH { get { return this._clinfoBh; } set { this._clinfoBh = value; } }
        /// <summary>
        /// 不含税项目编码
        /// </summary>
        public string BHSFDJ
        {
            get
            {
                return this._bhsfdj;
            }
            set
            {
                this._bhsfdj = value;
            }
        }
        /// <summary>
        /// [已弃用]排序
        /// </summary>
        public int Idx
        {
            get { return this._idx; }
            set { this._idx = value; }
        }
        /// <summary>
        /// 材料取价明细
        /// </summary>
        public virtual IList<IMaterialData> GetMaterials()
        { return new List<IMaterialData>();}
        #endregion
        /// <summary>
        /// 内部基础信息单价
        /// </summary>
        [TreeLeafNode()]
        public double DJ
        {
            get
            {
                return this._dj;
            }
            set
            {
                this._dj = value;
            }
        }
        /// <summary>
        /// 计价金额
        /// </summary>
        [TreeLeafNode()]
        public double JJ { get { return this._jj; } set { this._jj = value; } }
        #region  作废数据
        /// <summary>
        /// 申请价阶梯函数处理后的价格
        /// </summary>
        public double SQJJ
        {
            get
            {
                return this._sqjj;
            }
            set
            {
                this._sqjj = value;
            }
        }
        /// <summary>
        /// 核实价阶梯函数处理后的价格
        /// </summary>
        public double SHJJ
        {
            get { return this._shjj; }
            set { this._shjj = value; }
        }
        /// <summary>
        /// 小写价
        /// </summary>
        [TreeLeafNode()]
        public double Xxj
        {
            get { return this._xxj; }
            set { this._xxj = value; }
        }
        /// <summary>
        /// 申请小写价
        /// </summary>
        public double SQXXJ
        {
            get { return this._sqxxj; }
            set { this._sqxxj = value; }
        }
        /// <summary>
        /// 核实小写价
        /// </summary>
        public double SHXXJ { get { return this._shxxj; } set { this._shxxj = value; } }
        #endregion
        /// <summary>
        /// 非定价标志，空表示非定价
        /// </summary>
        public string FDJ
        {
            get { return this._fdj; }
            set { this._fdj = value; }
        }
        /// <summary>
        /// 消耗量
        /// </summary>
        [TreeLeafNode()]
        public double SL
        {
            get { return this._sl; }
            set { this._sl = value; }
        }
        /// <summary>
        /// 不含税单价
        /// </summary>
        public double BHSDJ { get { return this._bhsdj; } set { this._bhsdj = value; } }
        /// <summary>
        /// 系统暂定税率
        /// </summary>
        public double XTZZSL { get { return this._xtzzsl; } set { this._xtzzsl = value; } }
        /// <summary>
        /// 暂定税率
        /// </summary>
        public double ZZSL { get { return this._zzsl; } set { this._zzsl = value; } }
        /// <summary>
        /// 申请单价 
        /// </summary>
        public double SQDJ
        {
            get { return this._sqdj; }
            set { this._sqdj = value; }
        }
        /// <summary>
        /// 核实单价
        /// </summary>
        public double SHDJ
        {
            get { return this._shdj; }
            set { this._shdj = value; }
        }
        /// <summary>
        /// 申请合价
        /// </summary>
        [XmlIgnore()]
        public double SQHJ
        {
            // Rounded to 2 decimals with Math.Round's default midpoint-to-even rule. Example: SL
            // 3.5 × SQDJ 12.345 = 43.2075, which gives 43.21. The setter discards the value, since
            // the figure is always derived.
            get { return Math.Round(this.SL * this.SQDJ, 2); }
            set { }
        }
        /// <summary>
        /// 测控价
        /// </summary>
        public double CKJ { get { return Math.Max(0d, this.JJ); } }
        /// <summary>
        /// 是否停滞
        /// </summary>
        public virtual bool IsStagnated
        {
            get
            {
                return this._isStagnated;
            }
            set
            {
                this._isStagnated = value;
            }
        }
        /// <summary>
        /// 名称中是否含有税金
        /// </summary>
        /// <returns></returns>
        public bool IsMcHasSj()
        { return !string.IsNullOrEmpty(this.MC) && this.MC.Contains("税金"); }
        /// <summary>
        /// 人材机类别
        /// </summary>
        [XmlIgnore()]
        public string RcjLb { get { return this.LB; } }
        /// <summary>
        /// 类别2
        /// </summary>
        [XmlIgnore()]
        public string Lb2 { get { return this.LB; } }
        /// <summary>
        /// 类别3
        /// </summary>
        [XmlIgnore()]
        public string Lb3 { get { return this.LB; } }
        /// <summary>
        /// 材机类型信息
        /// </summary>
        [XmlIgnore()]
        public virtual string CC { get { return string.Empty; } }
        /// <summary>
        /// 价格来源，一般是固定“数据更新”
        /// </summary>
        [XmlIgnore()]
        public virtual string JgLy { get { return "数据更新"; } }
        #region IClInfo 成员
        /// <summary>
        /// 按类型匹配
        /// </summary>
        /// <param name="hsLb"></param>
        /// <returns></returns>

        public bool IsMatch(HlHsLbFilter hsLb)
        {
            // A null filter or one not built for HsLb hashing matches nothing.
            if (hsLb == null || hsLb.HashType != ClHashType.HsLb)
                return false;

            //限定匹配类型
            if (hsLb.ClType == ClType.all)
                return !this.Lb2.IsIn(new object[] { ClType.基材, ClType.辅材, ClType.统供 });
            else if (hsLb.ClType == ClType.nogc)
            {
                // nogc accepts every category except unified supply, whatever HhLb holds.
                return this.Lb2 != ClType.统供;
            }
            else
            {
                return this.Lb2 == hsLb.HhLb;
            }
        }
        
        #endregion
        #region
        /// <summary>
        /// 
        /// </summary>

        public bool IsMatch(ClRcjType hsLb)
        {
            return false;
        }
        
        #endregion
        #region IClInfo 成员
        /// <summary>
        /// 按清单类型匹配
        /// </summary>

        public bool IsMatch(ClType2 hsLb)
        {
            // A disable filter, or an item without ClInfo, never matches. This check comes before
            // the all test, so all does not reach items lacking ClInfo.
            if (hsLb == ClType2.disable || this.ClInfo == null)
                return false;

            ClType2 a = this.ClInfo.ClType2;
            if (a == ClType2.Disable || a == ClType2.disable)
                return false;

            if (hsLb == ClType2.all)
                return true;
            else
                return a == hsLb;

        }

        public bool IsMatch(ClType3 hsLb)
        {
            // Unlike the ClType2 overload, all is tested before ClInfo. It therefore matches even
            // items without ClInfo and items whose type is disabled.
            if (hsLb == ClType3.all)
                return true;
            else if (this.ClInfo == null)
                return false;

            ClType3 a = this.ClInfo.ClType3;

            // Both spellings of the disabled value are excluded for every filter except all.
            if (a == ClType3.Disable || a == ClType3.disable)
                return false;

            if (hsLb == ClType3.none)
                return a == ClType3.none;

            // inpower3 and light2 are compared through the enum names as strings, by Str.StrCmp,
            // instead of by enum equality.
            if (hsLb == ClType3.inpower3)
            {
                //03--电动机组
                return Str.StrCmp(a.ToString(), "inpower3");
            }
            else if (hsLb == ClType3.light2)
            {
                //02-轻轨
                return Str.StrCmp(a.ToString(), "light2");
            }
            else
            {
                // Any other filter value is logged, then compared by plain equality.
                EmmClassLogger.logH.AddMethodInfo("不应当存在情况：忽略" + a + "匹配" + hsLb + "类型的比较");
                return a == hsLb;
            }
        }

        #endregion
        /// <summary>
        /// 基价编号
        /// </summary>
        /// <returns></returns>
        public string GetYBh()
        {
            if (this.BH == null)
                return "";
            else
                return this.BH.PadRight(8, '0');
        }
        public int GetXh()
        {
            if (this.BH == null)
                return 9999;
            string bh = this.BH.Trim();
            if (bh.Length >= 8)
            {
                // Characters 6 and 7 of the trimmed code are parsed as the sequence number, so
                // "C0170102" gives 2. A non-digit pair throws FormatException. A null code gives
                // 9999 and a code shorter than 8 gives 0.
                return int.Parse(bh.Substring(6, 2));
            }
            else
                return 0;
        }

        /// <summary>
        /// 是否为甲项指摘项目
        /// </summary>
        public virtual bool HasJxzx
        {
            get
            {
                return this._hasJxzx;
            }
            set
            {
                this._hasJxzx = value;
            }
        }
        #region HashCode
        /// <summary>
        /// 返回指定计算方法的HashCode
        /// </summary>
        public virtual string GetHashCode(ClHashType hashType)
        {
            switch (hashType)
            {
                case ClHashType.FormulaValue:
                    return this.SL.ToString();
                case ClHashType.CalcJg:
                    // Fields are joined without separators and numbers use the current culture's
                    // ToString. Only the combined text is compared, so "ab"+"c" and "a"+"bc"
                    // produce the same key. SQHJ already depends on SL and SQDJ.
                    return this.SL.ToString() + this.SQDJ + this.SHDJ + this.BHSDJ + this.FDJ + this.SQHJ;
                case ClHashType.IMD:
                    return Framework.Common.PathUtil.ShellPath(this.MC + this.GG + this.DW);
                case ClHashType.JgSm:
                    {
                        // The category contributes the ClType that HlHsLb derives from Lb2, not
                        // the raw LB text.
                        HlHsLbFilter xhsLb = new HlHsLbFilter(this.Lb2);
                        string sm = this.MC + this.GG + this.DW + this.PP + xhsLb.ClType + this.ZFFLSL + this.FDJ;
                        return Framework.Common.PathUtil.ShellPath(sm);
                    }
                default:
                    // Default key is "BH;MC", taken from ToString.
                    return this.ToString();
            }
        }
        /// <summary>
        /// 获取名称+规格+单位+品牌的组合
        /// </summary>
        /// <returns></returns>
        public virtual string GetAllPropertyCombin()
        {
            return this.MC + this.GG + this.DW + this.PP;
        }
        /// <summary>
        /// 获取用于判断是否为同一个类型材料的Key值
        /// </summary>
        /// <returns></returns>
        public virtual string GetJgBmKey()
        {
            // Uses the trimmed name and spec, so items that differ only after a '$' share one key.
            // For example, "钢管 $A" and "钢管 $B" both key on "钢管".
            return this.TrimMC + this.TrimGG + this.DW + this.PP;
        }
        #endregion
        #region 材料编码
        /// <summary>
        /// 设置材料信息编码
        /// </summary>
        /// <param name="bm"></param>
        public void SetClbm(string bm)
        {
            this.CLINFOBH = bm;
        }
        #endregion

        #region 计价算量约束
        /// <summary>
        /// 是否为定额人工系数项
        /// </summary>
        /// <returns></returns>
        public bool IsDeRg()
        {
            if (this.Lb2 == ClType.rg)
            {
                // All three conditions are required: labor category, a code starting "C017", and
                // this exact name. The prefix test is case-sensitive.
                if (this.BH != null && this.BH.StartsWith("C017"))
                {//可能是系数项，继续判断
                    if (this.MC == "扩大项目管理费")
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 报价算量约束
        /// </summary>
        /// <returns></returns>
        public bool IsTjRg()
        {
            // Labor or pile category, code prefix "C017" or "X021", and the exact name "其他项目".
            if (this.Lb2 == ClType.rg || this.Lb2 == ClType.桩工类)
            {
                if (this.BH != null &&
                    (this.BH.StartsWith("C017") || this.BH.StartsWith("X021"))
                    )
                {//可能是系数项，继续判断
                    if (this.MC == "其他项目")
                        return true;
                }
            }
            return false;
        }
        #endregion
        #region 计算税
        /// <summary>
        /// 按税率重新计算核实单价
        /// </summary>
        /// <param name="isOnlyUpdate">是否只更新</param>
        /// <returns></returns>
        public virtual bool ReCalcShDjByZZSL(bool isOnlyUpdate = false)
        {
            // This class only copies the stepped check price into SHDJ without applying any rate,
            // and always reports success. Overrides may compute differently.
            this.SHDJ = this.SHJJ;
            return true;
        }

        /// <summary>
        /// 按小写价重新计算核实单价
        /// </summary>
        /// <returns></returns>
        public virtual bool ReCalcShDjByXXJ()
        {
            // Copies the check lowercase price into SHDJ unchanged.
            this.SHDJ = this.SHXXJ;
            return true;
        }
        /// <summary>
        /// 按税率重新计算申请单价
        /// </summary>

        public virtual bool ReCalcSqDjByZZSL()
        {
            // Copies the stepped applied price into SQDJ unchanged.
            this.SQDJ = this.SQJJ;
            return true;
        }

        /// <summary>
        /// 按小写价重新计算申请单价
        /// </summary>
        /// <returns></returns>
        public virtual bool ReCalcSqDjByXXJ()
        {
            // Copies the applied lowercase price into SQDJ unchanged.
            this.SQDJ = this.SQXXJ;
            return true;
        }
        
        
        #endregion

        /// <summary>
        /// 修改税率时调用
        /// </summary>
        /// <param name="fFl">系统参数税率</param>
        /// <param name="aUpdateOption">更新的控制选项</param>
        public virtual bool UpdateZZSLAndReCalc(double fFl, UpdateZZSLOptions aUpdateOption = null, bool isUseMonitor = true)
        {
            return true;
        }

        /// <summary>
        /// 是否是百分比
        /// </summary>
        /// <returns></returns>
        public virtual bool IsPercent()
        {
            return false;
        }

        /// <summary>
        /// 获取计量单位
        /// </summary>
        /// <returns></returns>
        public virtual string GetOutDw()
        {
            return this.DW;
        }

        #region 综合单价
        /// <summary>
        /// 是否为系数项
        /// </summary>
        /// <returns></returns>
        public bool IsJxtb()
        {
            // Same category and prefix rule as IsTjRg, plus the tb category, but with no name
            // check. Every such code counts as a coefficient item.
            if (this.Lb2 == ClType.rg || this.Lb2 == ClType.桩工类 || this.Lb2 == ClType.tb)
            {
                if (this.BH != null &&
                    (this.BH.StartsWith("C017") || this.BH.StartsWith("X021"))
                    )
                {//可能是系数项
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 价格码
        /// <summary>
        /// 更新价格码
        /// </summary>
        public void UpdateJgm()
        {
        }
        /// <summary>
        /// 给价格来源附加自定义的字符串
        /// </summary>
        /// <returns></returns>
        public string GetCustomJgLyInfo()
        {
            return string.Empty;
        }
        #endregion
        /// <summary>
        /// 设置最终的数量
        /// </summary>
        /// <param name="newValue">新数量</param>
        /// <param name="isClearAll">是否先恢复修改状态</param>
        public virtual void SetFinalSl(double newValue, bool isClearAll = false)
        {
            // Restoring the modified state has to come before the assignment, or the restore could
            // overwrite the new quantity. Either the element-wide IsClearAll flag or the argument
            // triggers it.
            if (this.IsClearAll || isClearAll)
                this.RestoreModifiedState();

            this.SL = newValue;
        }
        /// <summary>
        /// 设置最终的单价
        /// </summary>
        /// <param name="newValue"></param>
        public virtual void SetFinalDj(double newValue)
        {
            // Only the element-wide IsClearAll flag triggers a restore here, since this method
            // takes no isClearAll argument. The restore again runs before DJ is set.
            if (this.IsClearAll)
                this.RestoreModifiedState();

            this.DJ = newValue;
        }
        #region ICanAdjustElement
        /// <summary>
        /// 是否是更新吨公里
        /// </summary>
        public bool IsUpdateTon
        {
            get { return this._isUpdateTon; }
            set { this._isUpdateTon = value; }
        }
        /// <summary>
        /// 原消耗量
        /// </summary>
        public HLList OriXhl
        {
            get { return this._oriXhl; }
            set { this._oriXhl = value; }
        }
        /// <summary>
        /// 修改值
        /// </summary>
        /// <param name="type"></param>
        public virtual void AdjustValueTo(AdjustValueType type, double newValue)
        {
            switch (type)
            {
                case AdjustValueType.Sl:
                    this.SetFinalSl(newValue);
                    break;
                // JxGateDj writes DJ through SetFinalDj, so it may restore state first. Dj and Xxj
                // assign directly with no restore. GetValue reads back the same properties, so
                // adjusting and then reading returns the new value.
                case AdjustValueType.JxGateDj:
                    this.SetFinalDj(newValue);
                    break;
                case AdjustValueType.Dj:
                    this.SQDJ = newValue;
                    break;
                case AdjustValueType.Xxj:
                    this.Xxj = newValue;
                    break;
                default:
                    // An unhandled type is logged and nothing changes.
                    EmmClassLogger.logH.AddMethodInfo(string.Format("配置设置类型值的名称【{0}】未处理", type));
                    break;
            }
        }
        /// <summary>
        /// 是否匹配类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public virtual bool IsMathType(ElementMatchType type)
        {
            switch (type)
            {
                case ElementMatchType.CLInfo:
                    return this.ClInfo != null;
                case ElementMatchType.ClItem: return true;
                default:
                    EmmClassLogger.logH.AddMethodInfo(string.Format("配置设置类型值的名称【{0}】未处理", type));
                    return false;
            }
        }
        /// <summary>
        /// 获取元素值
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public virtual double GetValue(AdjustValueType type)
        {
            double result;
            switch (type)
            {
                case AdjustValueType.Sl:
                    {
                        result = this.SL;
                        break;
                    }
                case AdjustValueType.JxGateDj:
                    result = this.DJ;
                    break;
                case AdjustValueType.Dj:
                    result = this.SQDJ;
                    break;
                case AdjustValueType.Xxj:
                    result = this.Xxj;
                    break;
                default:
                    EmmClassLogger.logH.AddMethodInfo(string.Format("配置设置类型值的名称【{0}】未处理", type));
                    // An unhandled type is logged and reads as 0.
                    result = 0;
                    break;
            }
            return result;
        }
        /// <summary>
        /// 获取控制价基础值
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public virtual double GetBaseKzjValue(AdjustValueType type)
        {
            switch (type)
            {
                case AdjustValueType.Dj:
                    // A material keeps no separate control-price base, so Dj reads the current
                    // SQDJ. Other types fall back to the current value after logging.
                    return this.GetValue(type);
                default:
                    EmmClassLogger.logH.AddMethodInfo(string.Format("配置设置类型值的名称【{0}】未处理", type));
                    return this.GetValue(type);
            }
        }
        /// <summary>
        /// 按名称获取属性值
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        object ICanAdjustElement.GetPropertyValue(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            // Looks up a public instance property on the runtime type, so subclass properties are
            // found too. An empty or unknown name yields null rather than an exception.
            var property = this.GetType().GetProperty(name);
            return property == null ? null : property.GetValue(this, null);
        }
        #endregion
        /// <summary>
        /// 是否为自定义价格
        /// </summary>
        /// <returns></returns>
        public bool IsCustomPrice()
        {
            // GetCustomJgLyInfo in this class always returns an empty string and is not virtual,
            // so this is always false here.
            return !string.IsNullOrEmpty(this.GetCustomJgLyInfo());
        }

        /// <summary>
        /// 是否为普通材料
        /// </summary>
        /// <returns></returns>
        public virtual bool IsNormal()
        {
            // Only a null remark counts as normal. An empty string remark does not.
            return this.BZ == null;
        }

        /// <summary>
        /// 获取材料所在父级的路径
        /// </summary>
        /// <param name="needListType">是否包含类别</param>
        /// <returns></returns>
        public string GetClParentPath(bool needListType = true)
        {
            List<string> pathList = new List<string>();
            Action<Element> action = null;
            // Walks up the Parent chain. Inserting at index 0 puts the root first. The walk stops
            // at a null parent or one that is not an Element. The item itself is not included.
            action = element =>
            {
                if (element == null)
                    return;
                pathList.Insert(0, element.ToString());
                action(element.Parent as Element);
            };
            action(this.Parent as Element);
            // The category is prepended ahead of the root. With LB "材料", a root "项目" and a parent
            // "分部", the result is "材料/项目/分部".
            if (needListType && !string.IsNullOrEmpty(this.LB))
                pathList.Insert(0, this.LB);
            return string.Join("/", pathList.ToArray());
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string BmKey { get; set; }
        public string BqFbfxh { get; set; }
        public string BqFfdh { get; set; }
        private string _clCodeAndName;
        /// <summary>
        /// 材料的编码与名称（如“0401031 水泥”）；没有另设时取材料的 BH、MC（材料汇总以它与单位区分材料）
        /// </summary>
        [XmlIgnore()]
        public string ClCodeAndName
        {
            get { return this._clCodeAndName ?? this.BH + " " + this.MC; }
            set { this._clCodeAndName = value; }
        }
        public string ClFbfxh { get; set; }
        public string ClFfdh { get; set; }
        public string Clbh { get; set; }
        public decimal FaSjbj { get; set; }
        public double Flag_LssrZhDjBl { get; set; }
        public bool IsClearAll { get; set; }
        public int Lx { get; set; }
        public bool Quota { get; set; }
        public double Sn { get; set; }
        public int Sourcetype { get; set; }
        public override bool Visible { get; set; } = true;

        /// <summary>
        /// 合并同一材料时比较单价的精度
        /// </summary>
        public enum EnumBJGS
        {
            至小数点二位 = 2,
            至小数点四位 = 4,
        }

        /// <summary>
        /// 合并同一材料用的键：编码、名称、规格、单位与按 format 的位数取的单价，以 "|" 连接
        /// </summary>
        public string MergeChildCodeAndName(EnumBJGS format)
        {
            return string.Join("|", this.BH, this.MC, this.GG, this.DW,
                Math.Round(this.DJ, (int)format, MidpointRounding.AwayFromZero).ToString("F" + (int)format, System.Globalization.CultureInfo.InvariantCulture));
        }
        /// <summary> 品牌名称的三项（品牌、品牌图号、品牌型号）与材料的特殊标识 </summary>
        public string PPJT { get; set; }
        public string PPJH { get; set; }
        public string ClTsbz { get; set; }
        public int Xh { get; set; }
        public string ZYPH { get; set; }
        public int isxf { get; set; }
        public string 综合单价 { get; set; }
        public string PropId { get; set; }
        public double ZzcsZhdj { get; set; }
        public double DalrenorClDj { get; set; }
        public string AreaCATEGORY { get; set; }
        public string ItemCode { get; set; }
        public string DefaultMc { get; set; }
        public string GgOld { get; set; }
        public double Dge { get; set; }

        /// <summary>
        /// 材料信息分类；没有对应的材料信息时为 null
        /// </summary>
        [XmlIgnore()]
        public ClInfoType ClInfo { get; set; }

        /// <summary>
        /// 恢复修改状态：单价回到基价，并清除全部恢复标记
        /// </summary>
        public void RestoreModifiedState()
        {
            this.DJ = this.JJ;
            this.IsClearAll = false;
        }

        /// <summary>
        /// 按属性名修改值：先找同名属性，没有时不区分大小写再找；没有可写的属性时不改
        /// </summary>
        public void UpdateValue(string name, object value)
        {
            var flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance;
            var property = this.GetType().GetProperty(name, flags)
                           ?? this.GetType().GetProperty(name, flags | System.Reflection.BindingFlags.IgnoreCase);
            if (property != null && property.CanWrite)
                property.SetValue(this, Convert.ChangeType(value, property.PropertyType), null);
        }

        /// <summary>
        /// 在信息价库中按材料编码查找本材料
        /// </summary>
        public QDCommon.XXJMaterial GetXxjMat(JgFileDb db)
        {
            return db.GetMatInfo(this);
        }

        /// <summary>
        /// 在设备来源信息价库中查找本材料：有材料信息编码时按该编码，否则按材料编码
        /// </summary>
        public QDCommon.XXJMaterial GetDeviceLyXxjMat(JgFileDb db)
        {
            return db.GetMatInfo(string.IsNullOrEmpty(this.CLINFOBH) ? this.BH : this.CLINFOBH);
        }

        /// <summary>
        /// The resource line this material was split off; null until set.
        /// </summary>
        public HLItem Progeny { get; set; }
        /// <summary>
        /// 数量尾分 and 调整主材 marks
        /// </summary>
        public string Wf { get; set; }
        public string TzZZC { get; set; }
        /// <summary>
        /// The category the material goes by: its LB.
        /// </summary>
        public virtual string EffectiveLb { get { return LB; } }
        /// <summary>
        /// Price-library columns (xxjmx SJTM, material type, JGM) kept with the material;
        /// bhsDJ is its price without tax, BHSDJ.
        /// </summary>
        public string SJTM { get; set; }
        public string MaterialType { get; set; }
        public string JGM { get; set; }
        public double bhsDJ { get { return BHSDJ; } }

        /// <summary>
        /// 记下项目的材料信息（如“2-项/序号”）及其工程、价表
        /// </summary>
        public static void SetMaterialInfo(XmItem xm, string info, GcCatalog project, long bkId)
        {
            if (xm != null)
                xm.SetExPropValue("MaterialInfo", info);
        }

        /// <summary>
        /// 套定额: the file (work) the line came from, the budget rations it is bound to, its quantity in a
        /// sub-item work and the page row it stands for.
        /// </summary>
        [XmlIgnore]
        public string Filename { get; set; }

        [XmlIgnore]
        public List<ZcYsDe> YsDes { get; } = new List<ZcYsDe>();

        public void SetSl(FxgcSlNum sl)
        {
            SL = sl.Value;
        }

        [XmlIgnore]
        public ZpsClItem DestItem { get; set; }

        /// <summary>
        /// 定额材料已修改: set when the material is put in by a batch replace (MaterialBatchReplaceFrm)
        /// </summary>
        [XmlIgnore]
        public bool IsEdited { get; set; }

        /// <summary> 本条的键：新建时取新的 Guid，复制（Clone）的保留原键 </summary>
        [XmlIgnore]
        public Guid Guid { get; set; } = Guid.NewGuid();

        /// <summary> 本条的种类：清单项下的（Bq）、人工辅材（RgJsCl）或主材（ZcCl）；“主”类为主材，其余为清单项下的 </summary>
        public ClItemType ItemType
        {
            get { return this.LB == "主" ? ClItemType.ZcCl : ClItemType.Bq; }
        }

        /// <summary> 本条的副本（各值相同，键 Guid 相同；所含的列表与本条共用） </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>The kind of the bill item the material belongs to.</summary>
        [XmlIgnore]
        public string QdType { get; set; }

        /// <summary>The conversion (换算) text of the material.</summary>
        [XmlIgnore]
        public string Zh { get; set; }

        /// <summary>The merge mark (合并标志) of the material.</summary>
        [XmlIgnore]
        public string Hbbz { get; set; }

        /// <summary>
        /// 选价比例(%)：the share of the checked (information) price in the price taken; the rest is the market price.
        /// </summary>
        [XmlIgnore]
        public int sbbl { get; set; }

        /// <summary>
        /// The price taken by the ratio (sbbl) from the information price (SHXXJ) and the market price (SHDJ).
        /// </summary>
        [XmlIgnore]
        public double XjDj { get; private set; }

        /// <summary>Whether the owner supplies the material (甲供).</summary>
        [XmlIgnore]
        public bool Is甲供材料 { get; set; }

        /// <summary>分项费用计算方法 (正常计算, 按分项计算3, ...).</summary>
        [XmlIgnore]
        public string fxfyjsff { get; set; } = "正常计算";

        /// <summary>分项成本幅度(%) of the 按分项计算3 method.</summary>
        [XmlIgnore]
        public int fxcbfd { get; set; }

        /// <summary>The fee category and type the line's tax rate is taken from.</summary>
        [XmlIgnore]
        public string fylb { get; set; }

        [XmlIgnore]
        public string feetype { get; set; }

        /// <summary>The checked prices of the line.</summary>
        [XmlIgnore]
        public MaterialCheckList materialchklist { get; } = new MaterialCheckList();

        /// <summary>
        /// Sets the ratio of this line alone (the lines of the same material keep theirs).
        /// </summary>
        public void ChangeSbBlWithoutOthers(int bl, bool isRefresh, bool isRecord)
        {
            this.sbbl = bl;
        }

        /// <summary>
        /// Works the price taken by the ratio out again.
        /// </summary>
        public void ReCalPropertiesForRate()
        {
            this.XjDj = System.Math.Round(this.SHXXJ * this.sbbl / 100.0 + this.SHDJ * (100 - this.sbbl) / 100.0, 2);
        }

        /// <summary>
        /// Works the line's price again after the ratio of its like lines changed.
        /// </summary>
        public void ReCalFwfIsCxzx()
        {
            this.ReCalPropertiesForRate();
        }
    }
}
