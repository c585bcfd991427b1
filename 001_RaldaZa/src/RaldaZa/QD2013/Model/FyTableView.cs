/*
 * Wraps a fee table for viewing. GetFy replaces the table's contents from a file's text, and
 * ValuationGc exposes the table's direct cost and adjusted direct cost through FyCalcParams. The
 * parameter objects hold the table itself, so each getter reads the table's current ZJF or TJGZJF
 * at call time rather than a copy.
 */
using System.IO;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 费用表的视图元素（FyTable.GetViewElement）：从文件读入费用表，及取费用表计价所用的参数（ValuationGc.CalcParams）
    /// </summary>
    public class FyTableView
    {
        private readonly FyTable _table;

        public FyTableView(FyTable table)
        {
            _table = table;
        }

        /// <summary>
        /// 以程序自己的格式（QObject.WriteToString 所写）从 file 读入费用表
        /// </summary>
        public bool GetFy(string file)
        {
            return _table.ReadFromString(File.ReadAllText(file));
        }

        public FyValuationGc ValuationGc
        {
            // Each read builds a new FyValuationGc, and all of them share the same table.
            get { return new FyValuationGc(_table); }
        }
    }

    /// <summary>
    /// 费用表的计价工程
    /// </summary>
    public class FyValuationGc
    {
        public FyValuationGc(FyTable table)
        {
            CalcParams = new FyCalcParams(table);
        }

        public FyCalcParams CalcParams { get; private set; }
    }

    /// <summary>
    /// 费用表计价所用的参数：工程直接费（ZJF）与调价后直接费（TJGZJF）
    /// </summary>
    public class FyCalcParams
    {
        private readonly FyTable _table;

        public FyCalcParams(FyTable table)
        {
            _table = table;
        }

        public double GetZjf()
        {
            return _table.ZJF;
        }

        public double GetTjgzjf()
        {
            return _table.TJGZJF;
        }
    }
}
