using System;
using RaldaZa.QD2013.Model;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审
{
    /// <summary>
    /// One row of the bid-versus-tender comparison. The plain properties read Value2 when it is set
    /// and Value1 otherwise, so at least one of them must be non-null.
    /// </summary>
    public class QdItemCompareResult : CompareResult<XmItem>
    {
        /// <summary>
        /// 清单编号
        /// </summary>
        public string QDBH { get; set; }
        /// <summary>
        /// 编号
        /// </summary>
        public string BH { get { return Value2 == null ? Value1.BH : Value2.BH; } }
        /// <summary>
        /// 预算编号
        /// </summary>
        public string ZBDEBH { get {
            // Returns the first ZBDEBH that differs from its own BH, checking Value1 before
            // Value2. The result is null when neither differs, so an equal code is not shown
            // twice.
            if (Value1 != null)
            {
                if (Value1.ZBDEBH != Value1.BH)
                    return Value1.ZBDEBH;
            }
            if (Value2 != null)
            {
                if (Value2.ZBDEBH != Value2.BH)
                    return Value2.ZBDEBH;
            }
            return null;
        } }
        /// <summary>
        /// 投标书预算编号
        /// </summary>
        public string TBDEBH { get 
        {
            // TBDEBH is compared with ZBDEBH, not with BH. It appears only where the bid code
            // departs from the budget code.
            if (Value1 != null)
            {
                if (Value1.ZBDEBH != Value1.TBDEBH)
                    return Value1.TBDEBH;
            }
            if (Value2 != null)
            {
                if (Value2.ZBDEBH != Value2.TBDEBH)
                    return Value2.TBDEBH;
            }
            return null;
        } }
        /// <summary>
        /// 名称
        /// </summary>
        public string MC { get { return Value2 == null ? Value1.MC : Value2.MC; } }
        /// <summary>
        /// 预算名称
        /// </summary>
        public string ZBDEMC { get
        {
            // Same rule as ZBDEBH, applied to names. The result is null unless ZBDEMC differs from
            // MC.
            if (Value1 != null)
            {
                if (Value1.ZBDEMC != Value1.MC)
                    return Value1.ZBDEMC;
            }
            if (Value2 != null)
            {
                if (Value2.ZBDEMC != Value2.MC)
                    return Value2.ZBDEMC;
            }
            return null;
        } }
        /// <summary>
        /// 投标书预算名称
        /// </summary>
        public string TBDEMC { get
        {
            // TBDEMC appears only where it differs from ZBDEMC. LocationInfo relies on it being
            // empty for unchanged rows.
            if (Value1 != null)
            {
                if (Value1.ZBDEMC != Value1.TBDEMC)
                    return Value1.TBDEMC;
            }
            if (Value2 != null)
            {
                if (Value2.ZBDEMC != Value2.TBDEMC)
                    return Value2.TBDEMC;
            }
            return null;
        } }
        /// <summary>
        /// 单位
        /// </summary>
        public string DW { get { return Value2 == null ? Value1.DW : Value2.DW; } }
        /// <summary>
        /// 预算单位
        /// </summary>
        public string ZBDW { get
        {
            // Same rule for units. The result is null unless ZBDW differs from DW.
            if (Value1 != null)
            {
                if (Value1.ZBDW != Value1.DW)
                    return Value1.ZBDW;
            }
            if (Value2 != null)
            {
                if (Value2.ZBDW != Value2.DW)
                    return Value2.ZBDW;
            }
            return null;
        } }
        /// <summary>
        /// 投标书的预算单位
        /// </summary>
        public string TBDW { get
        {
            if (Value1 != null)
            {
                if (Value1.ZBDW != Value1.TBDW)
                    return Value1.TBDW;
            }
            if (Value2 != null)
            {
                if (Value2.ZBDW != Value2.TBDW)
                    return Value2.TBDW;
            }
            return null;
        } }
        /// <summary>
        /// 工程量
        /// </summary>
        public double SL { get { return Value2 == null ? Value1.SL : Value2.SL; } }
        /// <summary>
        /// 预算工程量
        /// </summary>
        public double? ZBSL { get
        {
            if (Value1 != null)
            {
                // Quantities count as equal within 1e-4. For example, ZBSL 10.00005 against SL 10
                // gives null, while 10.001 returns 10.001.
                if (Math.Abs(Value1.ZBSL - Value1.SL) > 1e-4)
                    return Value1.ZBSL;
            }
            if (Value2 != null)
            {
                if (Math.Abs(Value2.ZBSL - Value2.SL) > 1e-4)
                    return Value2.ZBSL;
            }
            return null;
        } }
        /// <summary>
        /// 投标书预算工程量
        /// </summary>
        public double? TBSL { get
        {
            if (Value1 != null)
            {
                // The bid quantity is returned itself, not the difference, and only when it is
                // more than 1e-4 from ZBSL.
                if (Math.Abs(Value1.ZBSL - Value1.TBSL) > 1e-4)
                    return Value1.TBSL;
            }
            if (Value2 != null)
            {
                if (Math.Abs(Value2.ZBSL - Value2.TBSL) > 1e-4)
                    return Value2.TBSL;
            }
            return null;
        } }
        /// <summary>
        /// 综合单价
        /// </summary>
        public double DJ { get { return Value2 == null ? Value1.DJ : Value2.DJ; } }
        /// <summary>
        /// 控制价综合单价
        /// </summary>
        public double KZJDJ { get { return Value2 == null ? Value1.KZJDJ : Value2.KZJDJ; } }
        /// <summary>
        /// 合价
        /// </summary>
        public double HJ { get { return Value2 == null ? Value1.HJ : Value2.HJ; } }
        /// <summary>
        /// 规格
        /// </summary>
        public string GG { get { return Value2 == null ? Value1.GG : Value2.GG; } }
        /// <summary>
        /// 比较定位信息
        /// </summary>
        public string Position { get; set; }
        /// <summary>
        /// 比较结果类型
        /// </summary>
        public string ResultTypeName { get; set; }
        /// <summary>
        /// 显示内容
        /// </summary>
        public XmItem DisplayValue { get { return Value2 != null ? Value2 : Value1; } }

        /// <summary>
        /// 用于呈现的目标目录，这样可以将目标定位到一个居于节点最后面的位置，把增加的项目显示在目标下方
        /// </summary>
        public GcCatalog GcTargetCatalog { get; set; }
        /// <summary>
        /// 用于呈现的源目录
        /// </summary>
        public GcCatalog GcSourceCatalog { get; set; }
        /// <summary>
        /// 定位时获得的文档，文档不同则定位依赖于文档与目标项目
        /// </summary>
        public Document ZBDocument { get; set; }
        /// <summary>
        /// 获得的类型
        /// </summary>
        public QdItemCompareResultTypes ResultType { get; set; }
        /// <summary>
        /// 指示是否可定位
        /// </summary>
        public bool CanLocate
        {
            get
        {
            // False when the budget quantity equals SL within 1e-4, or when there is no differing
            // budget quantity and SL is 0. For example, Value1 ZBSL 5, Value1 SL 3 and Value2 SL 5
            // give false.
            return !((ZBSL.HasValue && Math.Abs(ZBSL.Value - SL) <= 1e-4) || (ZBSL == null && SL == 0));
        }
        }
        /// <summary>
        /// 叶节点完全无匹配时可用的定位信息，没有匹配说明投标书是把项目拆成多个了的，或者是从市场价中拆企业定额再放进去的；
        /// </summary>
        public XmItemLocationInfo LocationInfo
        {
            get
            {
                // Unchanged rows with no bid budget name get a location built from this row's
                // code, name, unit and quantity. All other rows use the base Location.
                if (ResultType == QdItemCompareResultTypes.相同 && string.IsNullOrEmpty(TBDEMC))
                {
                    return new XmItemLocationInfo()
                    {
                        BaseCatalog = new XmItem()
                        {
                            BH = this.BH,
                            MC = this.MC,
                            DW = this.DW,
                            SL = this.SL,
                        }
                    };
                }
                return base.Location;
            }
        }
    

        public QdItemCompareResult()
        {
        }

        /// <summary>
        /// The pair compared: the project's bill item (value1) and the check file's (value2); either may be missing.
        /// </summary>
        public QdItemCompareResult(XmItem value1, XmItem value2)
            : base(value1, value2)
        {
        }

        /// <summary>
        /// The text a page shows for the row in its cells.
        /// </summary>
        public string Workload { get; set; }

        /// <summary>
        /// The project's side and the check file's side as shown; "" for a side that is missing.
        /// </summary>
        public string DisplayValue1 { get { return Value1 == null ? "" : Value1.BH + " " + Value1.MC; } }
        public string DisplayValue2 { get { return Value2 == null ? "" : Value2.BH + " " + Value2.MC; } }

        /// <summary>
        /// The project lacks the check file's item (Missed), or holds one the check file lacks (Unlist).
        /// </summary>
        public bool Missed { get { return Value1 == null && Value2 != null; } }
        public bool Unlist { get { return Value1 != null && Value2 == null; } }

        /// <summary>
        /// The check file's bill cell of the row: active when the check file holds the item.
        /// </summary>
        public QdCompareCell ColumnZBQD { get { return new QdCompareCell { CheckActive = Value2 != null }; } }

        /// <summary>
        /// 编码
        /// </summary>
        public string 编码 { get; set; }

        private readonly System.Collections.Generic.Dictionary<string, object> _namedValues = new System.Collections.Generic.Dictionary<string, object>();

        /// <summary>
        /// A value of the row under its name (序号, 工程量, 比较结果, 调整后综合单价...); null when none is set.
        /// </summary>
        public object GetNamedValue(string name)
        {
            object value;
            return _namedValues.TryGetValue(name, out value) ? value : null;
        }

        public void SetBool(string name, bool value) { _namedValues[name] = value; }
        public void SetString(string name, string value) { _namedValues[name] = value; }
        public void SetDecimal(string name, decimal value) { _namedValues[name] = value; }
}
}
