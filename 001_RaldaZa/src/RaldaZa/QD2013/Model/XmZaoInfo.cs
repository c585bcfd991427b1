using System;
using System.Collections.Generic;
using System.Data;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 项目造价选项 (Document.XMZAO): whether the measure-fee adjustment keeps the base of its last run.
    /// </summary>
    [Serializable]
    public class XmZaoInfo
    {
        /// <summary>
        /// The base of the last run is kept (LastJsfl and LastCsHjTzqJsfl are not replaced).
        /// </summary>
        public bool KeepLastJsfl { get; set; }

        /// <summary>
        /// The base of the last run as text.
        /// </summary>
        public string LastJsfl { get; set; }
    }

    /// <summary>
    /// 项目价格造价 (Document.XMJGZAO): the values the project's measure-fee adjustment (ZjcsAdjustHelper) reads
    /// and writes.
    /// </summary>
    [Serializable]
    public class XmJgZaoInfo
    {
        public double 未计价安装费 { get; set; }
        public double 已计价安装费 { get; set; }
        public double 未计价土建费 { get; set; }
        public double 已计价土建费 { get; set; }

        /// <summary>
        /// The base of the measure fee before the last adjustment.
        /// </summary>
        public double LastCsHjTzqJsfl { get; set; }

        /// <summary>
        /// The project is built in stages (its base counts twice).
        /// </summary>
        public bool PrjectIsStage { get; set; }

        /// <summary>
        /// How the measure fee is taken: by a ratio of the total price or by the building.
        /// </summary>
        public PrjectCalculateContext PrjectCalculateContext { get; set; } = new PrjectCalculateContext();

        /// <summary>
        /// The total price of the measure fee is to be adjusted for the new civil works.
        /// </summary>
        public bool AdjustCsHjTatalPriceForNewTj { get; set; }

        public double 每平方米综合单价 { get; set; }

        /// <summary>
        /// The fee table of the adjustment.
        /// </summary>
        [NonSerialized]
        private FyTable _fytzb;

        public FyTable 费用调整表
        {
            get { return _fytzb; }
            set { _fytzb = value; }
        }

        public double 计费基数 { get; set; }

        /// <summary>
        /// The project is to be calculated again after the adjustment.
        /// </summary>
        public bool 需要重新计算 { get; set; }
    }

    /// <summary>
    /// How a project's measure fee is taken (XmJgZaoInfo.PrjectCalculateContext): RatioText names the way
    /// (CalculateRatioFyType; a percentage of the total price unless set), ValueRatio is the percentage of the total
    /// price, Ratio the amount per person.
    /// </summary>
    [Serializable]
    public class PrjectCalculateContext
    {
        public string RatioText { get; set; } = RaldaZa.QD2013.PrjCalc.CalculateRatioFyType.ByTotalPrice.说明;
        public double ValueRatio { get; set; }
        public double Ratio { get; set; }
    }

    /// <summary>
    /// 项目价格目录 (Document.XMJgCatalog): the rows of the project's price fee table (fytree), one a row, each
    /// with its budget number (FyTable.预算序列号).
    /// </summary>
    [Serializable]
    public class XmJgCatalogInfo
    {
        [NonSerialized]
        private DataTable _fytree;

        public DataTable fytree
        {
            get
            {
                if (_fytree == null)
                {
                    _fytree = new DataTable("fytree");
                    _fytree.Columns.Add(FyTable.预算序列号, typeof(string));
                }
                return _fytree;
            }
        }
    }

    /// <summary>
    /// 日志 (Document.日志): the trace of a measure-fee adjustment, as the schemes it enters and the amounts it sets.
    /// </summary>
    public class CalcSchemeLog
    {
        private readonly List<string> _lines = new List<string>();
        private int _depth;

        /// <summary>
        /// The lines written so far.
        /// </summary>
        public IList<string> Lines
        {
            get { return _lines; }
        }

        public void 进入方案()
        {
            _depth++;
        }

        public void 设置金额(string name, double value)
        {
            _lines.Add(new string(' ', _depth * 2) + name + ": " + value);
        }

        public void 退出方案()
        {
            if (_depth > 0)
                _depth--;
        }
    }

    /// <summary>
    /// 预结表 (Document.yjb): gathers the project's sub-part works (分项工程采集) for the adjusted fee table.
    /// </summary>
    public class XmYjb
    {
        private readonly Document _doc;

        public XmYjb(Document doc)
        {
            _doc = doc;
        }

        /// <summary>
        /// The sub-part works gathered last.
        /// </summary>
        public List<Fxgc> Fxgcs { get; private set; } = new List<Fxgc>();

        /// <summary>
        /// Gathers the project's sub-part works.
        /// </summary>
        public void 分项工程采集()
        {
            Fxgcs = _doc.Fxgcs;
        }
    }

    /// <summary>
    /// The root of a project's sub-part works (Document.FxgcRoot).
    /// </summary>
    public class FxgcRoot
    {
        private readonly Document _doc;

        public FxgcRoot(Document doc)
        {
            _doc = doc;
        }

        /// <summary>
        /// Hands each sub-part work directly under the project's unit works to the action.
        /// </summary>
        public void ForeachFxgc(Action<Fxgc> action)
        {
            foreach (var fxgc in _doc.fbList)
                action(fxgc);
        }
    }
}
