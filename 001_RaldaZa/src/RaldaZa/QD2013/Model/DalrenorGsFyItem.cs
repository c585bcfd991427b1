/*
 * Models one cost line of an estimate that owns its child lines, so the lines form a tree. CalZJE,
 * GetFyzbsl, AppendToReport, CalcBhszje and DoUpdateBh all walk that tree recursively, parent
 * before or after its children. The static SetFyItemProp drives recalculation in a fixed order: it
 * renumbers the line, which resets print state at the top call, then evaluates the base and
 * per-category expressions through DalrenorJszhCalExpressObjList. It stores each result rounded to
 * two places, next to the evaluated text. The Show* properties split the stored amounts by IsGcFy.
 * Print state and IsInFyZb depend on sibling lines in the owning DalrenorGsFyList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public partial class DalrenorGsFyItem : FyItem, IEnumerable<DalrenorGsFyItem>
    {
        #region "定义变量"

        /// <summary>
        /// Backing list for the child lines. Members that read this field directly treat null and
        /// empty alike as "no children", so they never force the list into existence.
        /// </summary>
        DalrenorGsFyList _DalrenorGsFyItems;
        /// <summary>
        /// Coefficient list whose other-fee totals feed _totalCost and QTFHJ (items flagged
        /// CxmIsQTF_JZB) and QTFJS (items flagged CxmIsQTF_ListBill).
        /// </summary>
        GcKeyValueList<GcKeyValue> _CalXsList;

        double _ZBSL;
        string _ZJSS;
        string _JCJSS;
        string _FyMc;
        double _ZJE;
        bool _IsGcFy;

        bool _IsExcWj;

        bool _IsPrint;

        /// <summary>
        /// Marked NonSerialized, so after deserialization this is null until assigned again.
        /// </summary>
        [NonSerialized]
        public Dictionary<string, System.Collections.Generic.List<GcCatalog>> gcCatalogsByZy;


        double _JZGCF;
        string _JZGCFJSS;

        double _AZGCF;
        string _AZGCFJSS;

        double _SBYQF;
        string _SBYQFJSS;
        string _ZBSLJSS;

        double _GQJSCJJGZF;
        string _GQJSCJJGZFJSS;

        double _totalCostValue;
        #endregion
        #region "定义函数"
        /// <summary>
        /// 构造函数
        /// </summary>
        public DalrenorGsFyItem()
        {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="gcCatalog"></param>
        public DalrenorGsFyItem(GcCatalog gcCatalog)
        {
            // Copies the code, remark, coefficient and tax-related amounts from the catalog entry.
            // ZBSL, the fee amounts and child lines stay at their defaults, and a null catalog
            // throws.
            base.BH = gcCatalog.Bh;
            base.Bz = gcCatalog.Bz;
            base.XB = (double)gcCatalog.XB;
            base.JEBHS = (double)gcCatalog.JEBHS;
            base.SJ = (double)gcCatalog.SJ;
            base.ZZJSF = (double)gcCatalog.ZZJSF;
            base.SES = (double)gcCatalog.SES;
        }
        /// <summary>
        /// 设置数据为另一个对象所有
        /// </summary>
        /// <param name="dalrenorGsFyItem"></param>
        /// <param name="IsAssignChild">是否复制子目录</param>
        public void AssignData(DalrenorGsFyItem dalrenorGsFyItem, bool IsAssignChild = false)
        {
            // Copies the code, sequence, coefficients, expression texts, flags and the four fee
            // amounts with their expressions. ZJE, DWJZ, the component costs (RGF, CLF, JXF and so
            // on) and CalXsList are left as they are on this item.
            base.BH = dalrenorGsFyItem.BH;
            base.Bz = dalrenorGsFyItem.Bz;
            base.Xh = dalrenorGsFyItem.Xh;

            base.XB = (double)dalrenorGsFyItem.XB;
            base.JEBHS = (double)dalrenorGsFyItem.JEBHS;
            base.SJ = (double)dalrenorGsFyItem.SJ;
            base.ZZJSF = (double)dalrenorGsFyItem.ZZJSF;
            base.SES = (double)dalrenorGsFyItem.SES;

            this.ZBSL = (double)dalrenorGsFyItem.ZBSL;
            this.ZJSS = dalrenorGsFyItem.ZJSS;
            this.JCJSS = dalrenorGsFyItem.JCJSS;
            this.FyMc = dalrenorGsFyItem.FyMc;

            this.IsGcFy = dalrenorGsFyItem.IsGcFy;
            this.IsExcWj = dalrenorGsFyItem.IsExcWj;
            this.IsPrint = dalrenorGsFyItem.IsPrint;

            this.JZGCFJSS = (string)dalrenorGsFyItem.JZGCFJSS;
            this.JZGCF = (double)dalrenorGsFyItem.JZGCF;

            this.AZGCF = (double)dalrenorGsFyItem.AZGCF;
            this.AZGCFJSS = dalrenorGsFyItem.AZGCFJSS;

            this.SBYQF = (double)dalrenorGsFyItem.SBYQF;
            this.SBYQFJSS = dalrenorGsFyItem.SBYQFJSS;

            this.GQJSCJJGZF = dalrenorGsFyItem.GQJSCJJGZF;
            this.GQJSCJJGZFJSS = dalrenorGsFyItem.GQJSCJJGZFJSS;

            // Children are passed to AddRange on this item's own list, which the getter creates if
            // needed. The list is not cleared first, so children already present stay in it.
            if (IsAssignChild)
            {
                this.DalrenorGsFyItems.AddRange(dalrenorGsFyItem.DalrenorGsFyItems);
            }
        }

        /// <summary>
        /// 子项费用集合
        /// </summary>
        public DalrenorGsFyList DalrenorGsFyItems
        { 
            get 
            {
                // Reading never yields null. Assigning null only makes the next read create a
                // fresh empty list.
                if (_DalrenorGsFyItems == null)
                {
                    _DalrenorGsFyItems = new DalrenorGsFyList();
                }
                return _DalrenorGsFyItems; 
            }
            set
            {
                _DalrenorGsFyItems = value;
            }
        }

        /// <summary>
        /// 计算系数集合
        /// </summary>
        public GcKeyValueList<GcKeyValue> CalXsList {
            get
            {
                // Same lazy creation as DalrenorGsFyItems, so callers can add coefficients without
                // a null check.
                if (_CalXsList == null)
                {
                    _CalXsList = new GcKeyValueList<GcKeyValue>();
                }
                return _CalXsList;
            }
            set { _CalXsList = value; }
        }

        /// <summary>
        /// 获取计算系数表达式
        /// </summary>
        /// <returns></returns>
        public string GetCalXsExp()
        {
            // Uses the stored ZJE, not CalZJE, and formats numbers with the current culture. With
            // XB=1.2, ZJE=500 and downZCF=30 the first part is "clxb=1.2*500*30". RCTGFY and CJXFY
            // are summed and multiplied by the literal rctgfy.
            return string.Format("clxb={0}*{1}*{8};glf={2}+{3}+{4}+{5}+{6}+{7}+({9}+{10})*rctgfy+{8}*zcf",
                                this.XB, this.ZJE, 
                                this.RGF, this.CLF, this.JXF, this.GLF, this.ZCF, this.qtf, this.downZCF,
                                this.RCTGFY, this.CJXFY
                                );
        }

        /// <summary>
        /// 是否是有子项的第一个费用
        /// </summary>
        /// <returns></returns>
        public bool IsNoFirstFyOfTop()
        {
            // True only when Xh contains exactly one '-', as in "2-1", the line is not an
            // engineering fee, and FJXH is null. "2" or "2-1-3" give false, and a null Xh throws.
            return (bool)((this.Xh.Count(f => f == '-') == 1)
                                            && this.IsGcFy == false
                                            && this.FJXH == null);
        }

        /// <summary>
        /// 是否是有子项费用第一个费用章
        /// </summary>
        /// <returns></returns>
        public bool IsFirstFyZx()
        {
            // Adds KjNum == 1 to the IsNoFirstFyOfTop test.
            return (bool)((this.IsNoFirstFyOfTop() == true) && this.KjNum == 1);
        }

        /// <summary>
        /// 是否是有子项费用的第一子项费用
        /// </summary>
        /// <returns></returns>
        public bool IsFirstFy()
        {
            // The whole or-group accepts either a null FJXH or one with exactly one '-'. The line
            // must also be a non-engineering fee with KjNum 1 and QzNum 0. For example, FJXH "3-1"
            // with KjNum 1 and QzNum 0 gives true, but QzNum 1 gives false.
            return (bool)((this.FJXH != null && this.FJXH.Count(f => f == '-') == 1
                                               || this.FJXH == null)
                                            && this.IsGcFy == false
                                            && this.KjNum == 1
                                            && this.QzNum == 0);
        }

        /// <summary>
        /// 是否是有子项费用的第二子项费用
        /// </summary>
        /// <returns></returns>
        public bool IsSecondFyZx()
        {
            // Same one-dash test on Xh as IsNoFirstFyOfTop, but FJXH is not checked. Instead KjNum
            // must be 1 and QzNum 0.
            return (bool)((this.Xh.Count(f => f == '-') == 1)
                                            && this.IsGcFy == false
                                            && this.KjNum == 1
                                            && this.QzNum == 0);
        }

        /// <summary>
        /// 章别
        /// </summary>
        public double ZBSL
        {
            get { return (double)_ZBSL; }
            set { _ZBSL = (double)value; }
        }

        /// <summary>
        /// 显示的章别
        /// </summary>
        public double ShowZBSL
        {
            get { return this.ZBSL; }
        }

        /// <summary>
        /// 独有属性取单位
        /// </summary>
        public string ShowDw
        {
            get
            {
                // FyItemInf returns this item, so this reads its own RCTGFY. Any value other than
                // 0 and double.MinValue gives "0". Zero or MinValue gives "1", and SetFyItemProp
                // then forces ZBSL to 1.
                double dbRctgfy = this.FyItemInf.RCTGFY;
                if (dbRctgfy != double.MinValue && dbRctgfy != 0.00)
                {
                    return "0";
                }

                return "1";
            }
        }

        /// <summary>
        /// 章计算式
        /// </summary>
        public string ZJSS
        {
            get { return (string)_ZJSS; }
            set { _ZJSS = (string)value; }
        }

        /// <summary>
        /// 基础计算式
        /// </summary>
        public string JCJSS
        {
            get { return (string)_JCJSS; }
            set { _JCJSS = (string)value; }
        }

        /// <summary>
        /// 费目名称
        /// </summary>
        public string FyMc
        {
            get { return this._FyMc; }
            set { this._FyMc = (string)value; }
        }

        /// <summary>
        /// 合计费用
        /// </summary>
        public double TotalCost
        {
            get
            {
                // Rounded product of ZBSL, XB and the child-summed direct fee. For example, 2 ×
                // 1.5 × 100 = 300. ZZTZBL and ZHJ compute the same product without rounding.
                return (double)CxUtils.ConvertToDecimaTwo(this.ZBSL * this.XB * this.CalZJE());
            }
        }

        /// <summary>
        /// 合计费用
        /// </summary>
        public double _totalCost
        {
            get
            {
                // Sum of the four stored fee categories plus the other-fee coefficients flagged
                // CxmIsQTF_JZB, rounded to two places. For example, 10 + 5 + 3 + 1 + 0.5 = 19.5.
                return (double) CxUtils.ConvertToDecimaTwo(this.JZGCF + this.AZGCF + this.SBYQF + this.GQJSCJJGZF
                                    + this.CalXsList.GetTotalQTFJCXMValue( f=>f.F_CXM.CxmIsQTF_JZB))
                                    ;
                
            }
            set
            {
                this._totalCostValue = value;
            }
        }

        /// <summary>
        /// 差异
        /// </summary>
        public double DifCost
        {
            // Adds the ZR amounts to every JZGCF-to-AZGCF transfer, rounded. The same parts make
            // up ShowAZGCF, ShowSBYQF and ShowGQJSCJJGZF for non-engineering lines.
            get { return (double)CxUtils.ConvertToDecimaTwo(this.ZRAZGCF 
                                                            + this.ZRSBYQF 
                                                            + this.ZRGQJSCJJGZF
                                                            + this.JZGCFCRAZGCF.Sum(f => f.JZGCFAZQ)); }
        }

        /// <summary>
        /// 显示的费目名称
        /// </summary>
        public string ExcFyMc {
            get {
                // When the line is external, a full-width "（外建）" suffix is appended. A null FyMc
                // then yields the suffix alone.
                if (_IsExcWj == false) 
                {
                    return this._FyMc;
                }

                return string.Format("{0}（外建）",this._FyMc); 
            }
        }

        /// <summary>
        /// 是否是工程费
        /// </summary>
        public bool IsGcFy
        {
            get { return (bool)_IsGcFy; }
            set { _IsGcFy = (bool)value; ; }
        }

        /// <summary>
        /// 是否是外建
        /// </summary>
        public bool IsExcWj
        {
            get { return this._IsExcWj; }
            set { _IsExcWj = (bool )value; }
        }

        /// <summary>
        /// 直接套定额工程量
        /// </summary>
        public double ZZTZBL
        {
            get { return this.ZBSL * this.XB* this.CalZJE(); }
        }

       

        /// <summary>
        /// 是否打印此章
        /// </summary>
        public bool IsPrint
        {
            get { return this._IsPrint; }
            set { this._IsPrint = value; }
        }


        
        /// <summary>
        /// 更新编号
        /// </summary>
        /// <param name="pBh">前一找到的编号</param>
        public void UpdateBh(string pBh="")
        {
            // An empty pBh marks the top-level call, so print state is recomputed only for the
            // item renumbering starts from. DoUpdateBh always passes children a non-empty number,
            // so their print state is left as it was.
            if (string.IsNullOrEmpty(pBh) == true)
            {
                this.UpdatePrintState();
            }

            this.DoUpdateBh(pBh);
        }

        /// <summary>
        /// 更新打印状态
        /// </summary>
        public void UpdatePrintState()
        {
            // Starts from printable, and only the first matching branch below can switch it off,
            // so the order of the tests decides the result. For example, a split line is hidden
            // even if it would pass every later test.
            this.IsPrint = true;

            if (this.IsSplit == true)
            {
                this.IsPrint = false;
            }
            else if (this.Bz == "甲" && this.IsGcFy == true)
            {
                this.IsPrint = false;
            }
            else if (this.IsExcWj == true && this.IsGcFy == false)
            {
                this.IsPrint = false;
            }
            else if (this.IsGcFy == true && this.ZBSL == 0 && this.FyMc.IndexOf("措施") > -1)
            {
                this.IsPrint = false;
            }
            else if (this.Bz != "单" && this.CalZJE() == 0 && this.IsGcFy == false)
            {
                this.IsPrint = false;
            }
            else if (this.IsInFyZb() == true)
            {
                var findItem = this.IsInFyZbGetFindFyItem();
                if (findItem != null)
                {
                    if (findItem.IsPrint == false)
                    {
                        this.IsPrint = false;
                    }
                }
            }
        }

        /// <summary>
        /// Once a value is assigned, the component sum is no longer used. The setter takes a plain
        /// double, so nothing here can return the property to the computed sum.
        /// </summary>
        public double DWJZ
        {
            get
            {
                // A value set from the project's items (DalrenorGsFyList.CalcTjFy) stands;
                // otherwise it is the sum of the parts. GLF is not part of this sum.
                if (this._dwjz.HasValue)
                {
                    return this._dwjz.Value;
                }
                return (double)(this.RGF + this.CLF + this.SBF + this.JXF);
            }
            set
            {
                this._dwjz = value;
            }
        }

        /// <summary>
        /// Null means DWJZ has not been set and falls back to the component sum.
        /// </summary>
        private double? _dwjz;

        /// <summary>
        /// 建筑工程费
        /// </summary>
        public double JZGCF
        {
            get { return _JZGCF; }
            set { _JZGCF = value; }
        }

        /// <summary>
        /// 显示的建筑工程费
        /// </summary>
        public double ShowJZGCF
        {
            get
            {
                // Engineering-fee lines show DWJZ, not the stored JZGCF. Each Show* property pairs
                // with the others so that a line shows either this building cost or the
                // installation, equipment and tool amounts, never both.
                if (this.IsGcFy == false)
                {
                    return 0;
                }

                return this.DWJZ;
            }
        }

        /// <summary>
        /// 建筑工程费计算式
        /// </summary>
        public string JZGCFJSS
        {
            get { return _JZGCFJSS; }
            set { _JZGCFJSS = value; }
        }


        /// <summary>
        /// 安装工程费
        /// </summary>
        public double AZGCF
        {
            get { return _AZGCF; }
            set { _AZGCF = value; }
        }

        /// <summary>
        /// 显示的安装工程费
        /// </summary>
        public double ShowAZGCF
        {
            get {

                if (this.IsGcFy == false)
                {
                    // For non-engineering lines: ZRAZGCF plus every amount transferred in from
                    // building cost. For example, 20 + 5 + 3 = 28.
                    return (double)(this.ZRAZGCF + this.JZGCFCRAZGCF.Sum(f => f.JZGCFAZQ));
                }

                return 0;
            }
        }

        /// <summary>
        /// 安装工程费计算式
        /// </summary>
        public string AZGCFJSS
        {
            get { return _AZGCFJSS; }
            set { _AZGCFJSS = value; }
        }

        /// <summary>
        /// 设备与器具费
        /// </summary>
        public double SBYQF
        {
            get { return _SBYQF; }
            set { _SBYQF = (double)value; }
        }


        /// <summary>
        /// 显示的设备与器具费
        /// </summary>
        public double ShowSBYQF
        {
            get
            {
                if (this.IsGcFy == false)
                {
                    return this.ZRSBYQF;
                }

                return 0;
            }
        }

        /// <summary>
        /// 工器具及家具购置费
        /// </summary>
        public double GQJSCJJGZF
        {
           
            get { return _GQJSCJJGZF; }
            set { _GQJSCJJGZF = (double)value; }
        }

        /// <summary>
        /// 显示的工器具及家具购置费
        /// </summary>
        public double ShowGQJSCJJGZF
        {
            get
            {
                if (this.IsGcFy == false)
                {
                    return this.ZRGQJSCJJGZF;
                }

                return 0;
            }
        }

        /// <summary>
        /// 其它费合计
        /// </summary>
        public double QTFHJ
        {
            // Unrounded total of the coefficients flagged CxmIsQTF_JZB. SetFyItemProp passes this
            // to the evaluator under the name QTFJS, not the QTFJS property below.
            get { return (double)this.CalXsList.GetTotalQTFJCXMValue( f=>f.F_CXM.CxmIsQTF_JZB); }
        }

        /// <summary>
        /// 直接费
        /// </summary>
        public double ZJE
        {
            get { return (double)_ZJE; }
            set { _ZJE = (double)value; }
        }

        /// <summary>
        /// 章合计
        /// </summary>
        public double ZHJ
        {
            get { return this.ZBSL * this.XB * this.CalZJE(); }
        }

        /// <summary>
        /// 显示的章合计
        /// </summary>
        public double ShowZHJ
        {
            get {
                // Non-engineering lines show the unrounded ZBSL × XB × CalZJE; engineering lines
                // show 0.
                if (this.IsGcFy == false)
                {
                    return this.ZHJ;
                }

                return 0;
            }
        }

        /// <summary>
        /// 其它费汇总计算
        /// </summary>
        public double QTFJS
        {
            get { return (double)CxUtils.ConvertToDecimaTwo(this.CalXsList.GetTotalQTFJCXMValue(f => f.F_CXM.CxmIsQTF_ListBill)); }
        }

        /// <summary>
        /// 设备与器具费计算式
        /// </summary>
        public string SBYQFJSS
        {
            get { return _SBYQFJSS; }
            set { _SBYQFJSS = value; }
        }

        /// <summary>
        /// 章节计算式
        /// </summary>
        public string ZBSLJSS
        {
            get { return _ZBSLJSS; }
            set { _ZBSLJSS = value; }
        }


        /// <summary>
        /// 工器具及家具购置费计算式
        /// </summary>
        public string GQJSCJJGZFJSS
        {
            get { return _GQJSCJJGZFJSS; }
            set { _GQJSCJJGZFJSS = value; }
        }

        #endregion

        /// <summary>
        /// 获取自己子项费用列表
        /// </summary>
        /// <returns></returns>
        public override IElementList GetChildElementList(bool isNew=false)
        {
            // isNew is not used; the lazily created child list is always returned.
            return this.DalrenorGsFyItems;
        }

        /// <summary>
        /// 遍历自己的子项费用
        /// </summary>
        /// <returns></returns>
        public override IEnumerator GetEnumerator()
        {
            return this.DalrenorGsFyItems.GetEnumerator();
        }

        /// <summary>
        /// 全角数字转半角
        /// </summary>
        /// <param name="sChi"></param>
        /// <returns></returns>
        public static string ChiToInt(string sChi)
        {
            // Only half-width digits come out of the full-width digits "０"–"９"; every other
            // character is kept. With exactly one '.', each side is converted separately and
            // rejoined, so "１２.５" becomes "12.5". With two or more dots the string is returned
            // unchanged. A null argument throws.
            if (sChi.IndexOf(".") > -1)
            {
                string[] b = sChi.Split('.');
                if (b.Length == 2)
                {
                    return ChiToInt(b[0]) + "." + ChiToInt(b[1]);
                }

                return sChi;
            }

            Dictionary <string, string> myHash = new Dictionary < string, string >() 
            {
                {"０","0"},
                {"１","1"},
                {"２","2"},
                {"３","3"},
                {"４","4"},
                {"５","5"},
                {"６","6"},
                {"７","7"},
                {"８","8"},
                {"９","9"}
            };

            string sBuff = "";
            // Works one character at a time and builds the result by string concatenation.
            for (int i = 0; i < sChi.Length; i++)
            {
                string s = sChi.Substring(i, 1);
                if (myHash.ContainsKey(s) == true)
                {
                    s = myHash[s];
                }
                sBuff += s;
            }

            return sBuff;
        }

         /// <summary>
        /// 半角数字转全角
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        private static string IntToChi(int number)
        {
            // Reverse of ChiToInt: each half-width digit in the number's text becomes its
            // full-width form, and any other character is kept as is.
            Dictionary<string, string> myHash = new Dictionary<string, string>() 
            {
                {"0","０"},
                {"1","１"},
                {"2","２"},
                {"3","３"},
                {"4","４"},
                {"5","５"},
                {"6","６"},
                {"7","７"},
                {"8","８"},
                {"9","９"}
            };
            string sBuff = "";
            string sNumber = CxUtils.ConvertToString(number);
            for (int i = 0; i < sNumber.Length; i++)
            {
                string s = sNumber.Substring(i, 1);
                if (myHash.ContainsKey(s) == true)
                {
                    s = myHash[s];
                }
                sBuff += s;
            }

            return sBuff;
        }

        /// <summary>
        /// 设置费用空间赋值
        /// </summary>
        /// <param name="fyItem"></param>
        /// <param name="fyList">费用列表,用于查找编号是否重复</param>
        /// <param name="updateBl">是否更新编号</param>
        /// <param name="prevBh">前一编号</param>
        public static void SetFyItemProp(DalrenorGsFyItem fyItem, DalrenorGsFyList fyList, bool updateBl = true, string prevBh="")
        {
            // Renumbering comes first, so UpdatePrintState sees ZBSL and the amounts as they were
            // before this method changes them.
            if (updateBl == true)
            {
                fyItem.UpdateBh(prevBh);
            }

            // Level-2 lines get JZGCF as DWJZ in ten-thousands, unrounded, for example 250000 /
            // 10000 = 25. ZBSL and both expression texts are then cleared, and no other amount is
            // recomputed for them.
            if (fyItem.Level == 2)
            {
                fyItem.JZGCF = fyItem.DWJZ /10000;
            }

            if (fyItem.Level == 2)
            {
                fyItem.ZBSL = 0;
                fyItem.JCJSS = "";
                fyItem.ZJSS = "";
            }
            else
            {
                // ChiToInt leaves "0" and "1" unchanged here. When ShowDw is "1", ZBSL becomes 1
                // and ZJSS takes the unit text DW; otherwise ZJSS holds ZBSL as a number string.
                fyItem.ZBSL = DalrenorGsFyItem.ChiToInt(fyItem.ShowDw) == "1" ? 1 : fyItem.ZBSL;
                fyItem.ZJSS = fyItem.ZBSL == 1 ? fyItem.DW : fyItem.ZBSL.ToString();

                CalExpressObjList cal;

                // The first evaluator only needs XB, ZJE and the base expression JCJSS. Init(true)
                // must run before any result is read back. As the paired calls show, each result
                // is fetched by its description with "值" appended, so renaming a description also
                // means changing its lookup.
                cal = new DalrenorJszhCalExpressObjList();
                cal.DyGsFyItem = fyItem;
                cal.Add("XB", fyItem.XB.ToString(), "系数(XB)");
                cal.Add("ZJE", fyItem.ZJE.ToString(), "直接费(ZJE)");
                cal.Add("XZD,SSD", fyItem.JCJSS, "基础计算式");
                cal.Init(true);

                // Stores the evaluated value text of the base expression, not the expression
                // itself.
                fyItem.JZGCFJSS = cal.GetStrByKvId("基础计算式值");
                // The base expression value times ZBSL over 10000, for example 50000*2/10000 = 10.
                fyItem.JZGCF = (double)CxUtils.ConvertToDecimaTwo(CxUtils.ConvertToDouble(cal.GetStrByKvId("基础计算式值"))
                                            *fyItem.ZBSL/10000);

                // A fresh evaluator gets the item's current amounts as variables. SBYQF is passed
                // before it is recomputed below, so it carries the value from the previous run.
                cal = new DalrenorJszhCalExpressObjList();
                cal.DyGsFyItem = fyItem;
                cal.Add("DWJZ", CxUtils.ConvertToString(fyItem.DWJZ), "建筑工程");
                cal.Add("RGF", CxUtils.ConvertToString(fyItem.RGF), "人工费");
                cal.Add("CLF", CxUtils.ConvertToString(fyItem.CLF), "材料费");
                cal.Add("JXF", CxUtils.ConvertToString(fyItem.JXF), "机械费");
                cal.Add("GLF", CxUtils.ConvertToString(fyItem.GLF), "管理费");
                cal.Add("SBYQF", CxUtils.ConvertToString(fyItem.SBYQF), "设备费");
                cal.Add("SBF", CxUtils.ConvertToString(fyItem.SBF), "设备费");
                cal.Add("QTFJS", CxUtils.ConvertToString(fyItem.QTFHJ), "其它费");
                cal.Add("FJ", CxUtils.ConvertToString(fyItem.FJ), "建筑工程");

                cal.Add("XZD,SSD", fyItem.SBYQFJSS.ShieldingNull(), "设备与器具购置费计算式");
                cal.Add("XZD,SSD", fyItem.AZGCFJSS.ShieldingNull(), "安装工程费计算式");
                cal.Add("XZD,SSD", fyItem.GQJSCJJGZFJSS.ShieldingNull(), "工器具及家具购置费计算式");
                cal.Init(true);

                // Each category amount is the evaluated value rounded to two places, and its
                // expression field is overwritten with the unrounded value text. A later call
                // therefore evaluates that value text rather than the earlier formula.
                fyItem.AZGCF = (double)CxUtils.ConvertToDecimaTwo(CxUtils.ConvertToDouble(cal.GetStrByKvId("安装工程费计算式值")));
                fyItem.AZGCFJSS = cal.GetStrByKvId("安装工程费计算式值");

                fyItem.SBYQF = (double)CxUtils.ConvertToDecimaTwo(CxUtils.ConvertToDouble(cal.GetStrByKvId("设备与器具购置费计算式值")));
                fyItem.SBYQFJSS = cal.GetStrByKvId("设备与器具购置费计算式值");

                fyItem.GQJSCJJGZF = (double)CxUtils.ConvertToDecimaTwo(CxUtils.ConvertToDouble(cal.GetStrByKvId("工器具及家具购置费计算式值")));
                fyItem.GQJSCJJGZFJSS = cal.GetStrByKvId("工器具及家具购置费计算式值");

                fyItem.ZBSLJSS = cal.GetStrByKvId("章节计算式");
            }

        }

        // Plain values the callers read and write; each keeps the value last set.
        public string BobjType { get; set; }
        public double CLF { get; set; }
        public int CalcType { get; set; }
        public string FYXMMC { get; set; }
        public string GCBH { get; set; }
        public string GCZY { get; set; }
        public int Gcxh { get; set; }
        public string ID { get; set; }
        public bool IsSplit { get; set; }
        public double JXF { get; set; }
        public int KjNum { get; set; }
        public int PIdx { get; set; }
        public int QzNum { get; set; }
        public double RGF { get; set; }
        public double TJY { get; set; }
        public string XmName { get; set; }
        public bool YS { get; set; }
        public double ZHJE { get; set; }
        public double ZRGQJSCJJGZF { get; set; }
        public double ZRSBYQF { get; set; }
        public double SBF { get; set; }
        public double ZRAZGCF { get; set; }
        public double GLF { get; set; }
        public double ZCF { get; set; }
        public double downZCF { get; set; }
        public double CJXFY { get; set; }
        public double RCTGFY { get; set; }
        public double FJ { get; set; }
        public string FJXH { get; set; }
        public string FYZT { get; set; }
        public string FYJS { get; set; }
        public string FYXMZF { get; set; }
        public double JZ { get; set; }
        public double FYBL { get; set; }
        public double RGFFYBL { get; set; }
        public double CLFFYBL { get; set; }
        public double JXFFYBL { get; set; }
        public double ZHjz { get; set; }
        public double ZHFy { get; set; }

        /// <summary>
        /// 所属工程目录的计算类别（GcCatalog.GCType）
        /// </summary>
        public int GcType { get; set; }

        /// <summary>
        /// 是否按招标量相乘（JE×Slval 计入招标量）
        /// </summary>
        public bool IsChengfa { get; set; }

        /// <summary>
        /// 招标量
        /// </summary>
        public double Slval { get; set; }

        /// <summary>
        /// 所在的费用表（DalrenorGsFyList）
        /// </summary>
        public new DalrenorGsFyList Owner
        {
            // Hides the base Owner. It is null when the base owner is not a DalrenorGsFyList.
            get { return base.Owner as DalrenorGsFyList; }
        }

        /// <summary>
        /// 上级费用项：所在表的所有者为费用项时是它，否则为 null
        /// </summary>
        public DalrenorGsFyItem ParentFyItem
        {
            // Null for a top-level line, whose list is not owned by a cost line, and for a line
            // that has no owner at all.
            get { return this.Owner == null ? null : this.Owner.GetOwner() as DalrenorGsFyItem; }
        }

        /// <summary>
        /// 子项（DalrenorGsFyItems）
        /// </summary>
        IEnumerator<DalrenorGsFyItem> IEnumerable<DalrenorGsFyItem>.GetEnumerator()
        {
            // Typed enumeration over the same child list as the non-generic GetEnumerator.
            return this.DalrenorGsFyItems.GetEnumerator();
        }

        /// <summary>
        /// 计算直接费：有子项时为各子项计算直接费之和，否则为 ZJE
        /// </summary>
        public double CalZJE()
        {
            // A parent's own ZJE is ignored once it has children. For example, children with 100
            // and 50 give 150 whatever the parent's ZJE is, and grandchildren are summed the same
            // way.
            if (_DalrenorGsFyItems == null || _DalrenorGsFyItems.Count == 0)
            {
                return this.ZJE;
            }
            return _DalrenorGsFyItems.Sum(p => p.CalZJE());
        }

        /// <summary>
        /// 招标量的取数行：本项下各层的全部子项；没有子项时为 null
        /// </summary>
        public List<DalrenorGsFyItem> GetFyzbsl()
        {
            // Depth-first in child order with each parent before its descendants. For example,
            // children B (with child C) and D give [B, C, D]. A leaf returns null, not an empty
            // list.
            if (_DalrenorGsFyItems == null || _DalrenorGsFyItems.Count == 0)
            {
                return null;
            }
            var result = new List<DalrenorGsFyItem>();
            foreach (var item in _DalrenorGsFyItems)
            {
                result.Add(item);
                var children = item.GetFyzbsl();
                if (children != null)
                {
                    result.AddRange(children);
                }
            }
            return result;
        }

        /// <summary>
        /// 用于比较的单位：去掉首尾空白的 DW，没有时为 ""
        /// </summary>
        public string GetCompareDW()
        {
            // A null DW becomes "", so lines with no unit compare equal to lines whose unit is
            // blank.
            return (this.DW ?? "").Trim();
        }

        /// <summary>
        /// 本项及其子项各一行记入报表：汇总模板名、项目模板名、序号、名称、单位、金额，以制表符分隔
        /// </summary>
        public void AppendToReport(string hzMbMc, string mbMc, System.Text.StringBuilder bllist)
        {
            // Writes this line before its descendants, depth-first. JE is formatted with the
            // invariant culture, so "12.5" always uses a dot. The other fields are appended as
            // they are.
            bllist.Append(hzMbMc).Append('\t')
                  .Append(mbMc).Append('\t')
                  .Append(this.Xh).Append('\t')
                  .Append(this.Name).Append('\t')
                  .Append(this.DW).Append('\t')
                  .Append(this.JE.ToString(System.Globalization.CultureInfo.InvariantCulture))
                  .AppendLine();
            if (_DalrenorGsFyItems != null)
            {
                foreach (var item in _DalrenorGsFyItems)
                {
                    item.AppendToReport(hzMbMc, mbMc, bllist);
                }
            }
        }

        /// <summary>
        /// 更新单位：没有单位时取模板的单位（Unit）
        /// </summary>
        public void DoUpdataDW()
        {
            // Blank or whitespace-only DW is replaced by Unit; a non-blank DW is kept.
            if (string.IsNullOrWhiteSpace(this.DW))
            {
                this.DW = this.Unit;
            }
        }

        /// <summary>
        /// 本项的取值信息（本项自己所带的 RCTGFY 等）
        /// </summary>
        public DalrenorGsFyItem FyItemInf
        {
            // Returns this same object, not a copy, so changes made through it change this line.
            get { return this; }
        }

        /// <summary>
        /// 由建筑工程费转入安装工程费的各笔（JZGCFAZQ 为转入的金额）
        /// </summary>
        public List<JzgcfAzgcfTransfer> JZGCFCRAZGCF { get; } = new List<JzgcfAzgcfTransfer>();

        /// <summary>
        /// 专业及其计算数据（按专业取费用项模板时记下）
        /// </summary>
        [NonSerialized]
        private CalcDataDic _szyDataDic;

        public CalcDataDic SzyDataDic
        {
            get { return _szyDataDic; }
        }

        /// <summary>
        /// Must be called before LoadResource(true) for the reload step to run. The data dictionary
        /// is not serialized, so it must be set again after deserialization.
        /// </summary>
        public void SET_SZY(string zy, CalcDataDic szyDataDic)
        {
            this.GCZY = zy;
            this._szyDataDic = szyDataDic;
        }

        /// <summary>
        /// 编号：pBh 不空时本项取 pBh；子项依次编为“本项编号-1”“本项编号-2”……
        /// </summary>
        private void DoUpdateBh(string pBh)
        {
            // An empty pBh keeps the current BH. Children are then numbered from it: BH "3" gives
            // "3-1" and "3-2", and a child of "3-1" becomes "3-1-1".
            if (string.IsNullOrEmpty(pBh) == false)
            {
                base.BH = pBh;
            }
            if (_DalrenorGsFyItems == null)
            {
                return;
            }
            int index = 0;
            foreach (var item in _DalrenorGsFyItems)
            {
                item.UpdateBh(string.Format("{0}-{1}", base.BH, ++index));
            }
        }

        /// <summary>
        /// 是否已在费用指标中：同表中另有同一费目名称的项
        /// </summary>
        public bool IsInFyZb()
        {
            return this.IsInFyZbGetFindFyItem() != null;
        }

        /// <summary>
        /// 同表中费目名称相同的另一项（第一个）；没有时为 null
        /// </summary>
        public DalrenorGsFyItem IsInFyZbGetFindFyItem()
        {
            // Only lines in the same list are searched, compared by exact, case-sensitive FyMc. A
            // line without an owner or with an empty FyMc never matches.
            if (this.Owner == null || string.IsNullOrEmpty(this.FyMc))
            {
                return null;
            }
            return this.Owner.FirstOrDefault(p => p != this && p.FyMc == this.FyMc);
        }

        /// <summary>
        /// 可用的编号类别、工程量可用的编号类别（保存前按设置清掉）
        /// </summary>
        public string CanUseIDType { get; set; }
        public string CanUseIDType_GQL { get; set; }

        /// <summary>
        /// 计算所用的表头（合同信息与估算汇总），LoadResource 时记下
        /// </summary>
        [NonSerialized]
        private GsFyResource _resource;

        public GsFyResource Resource
        {
            get { return _resource; }
        }

        /// <summary>
        /// 取计算所需的资源：记下表头；reload 时按专业的计算数据重取模板的顺序号、单位、层级与元数据（没有模板时不动）
        /// </summary>
        public void LoadResource(bool reload, GsFyResource refobj)
        {
            // The resource is recorded even when no reload happens.
            this._resource = refobj;
            if (reload == false || this._szyDataDic == null)
            {
                return;
            }
            // The template is looked up by MC in the data set given through SET_SZY. When none is
            // found, SeqNum, Unit, Level and METADATA keep their current values.
            var template = this._szyDataDic.GetFyItem(this.MC);
            if (template == null)
            {
                return;
            }
            this.SeqNum = template.SeqNum;
            this.Unit = template.Unit;
            this.Level = template.Level;
            this.METADATA = template.METADATA;
        }

        /// <summary>
        /// 按子项算金额：有子项时 JE 为各子项 JE 之和（子项先各自算），没有子项时不变
        /// </summary>
        public void CalcBhszje()
        {
            // Post-order: each child totals its own children first. For example, a child with
            // grandchildren of 10 and 20 gets JE 30, and with a sibling of 5 the parent gets 35. A
            // leaf's JE is never changed.
            if (_DalrenorGsFyItems == null || _DalrenorGsFyItems.Count == 0)
            {
                return;
            }
            foreach (var item in _DalrenorGsFyItems)
            {
                item.CalcBhszje();
            }
            this.JE = _DalrenorGsFyItems.Sum(p => p.JE);
        }
    }

    /// <summary>
    /// 由建筑工程费转入安装工程费的一笔
    /// </summary>
    [Serializable]
    public class JzgcfAzgcfTransfer
    {
        public string Name { get; set; }

        public double JZGCFAZQ { get; set; }
    }
}
