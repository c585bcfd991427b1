using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// A bill item's fee rows worked out as one expression set (ProjectCalctor.FillQdFyTable): the rows of the item's
    /// unit-price table with the project's values; FeeTotal is the amount of the last top row.
    /// </summary>
    public class ExpressionEntity
    {
        public List<FyItem> FyItems { get; set; }
        public string DEID { get; set; }
        public string DataMap { get; set; }
        public string Project_type { get; set; }
        public int CalcMode { get; set; }
        public double Xs { get; set; } = 1.0;
        public Document Project { get; set; }

        private readonly FeeTotalInfo _feeTotal = new FeeTotalInfo();

        public FeeTotalInfo FeeTotal
        {
            get { return _feeTotal; }
        }

        /// <summary>
        /// Works the rows out as the fee table calculation does (Document.Calc): each row's base over the rows before
        /// it, its amount the base times its rate; the total is the last row's amount times the factor Xs.
        /// </summary>
        public void DoCalc()
        {
            if (FyItems == null || FyItems.Count == 0)
            {
                _feeTotal.Hj = 0.0;
                return;
            }
            FyTable table = new FyTable();
            table.FyItems = new FyList(table);
            // Worked out on copies (the rows stay in their own table), whose base and amount go back to the rows.
            foreach (FyItem fyItem in FyItems)
            {
                table.FyItems.Insert().DeepCopyFrom(fyItem);
            }
            (Project ?? new Document()).Calc(null, table);
            for (int i = 0; i < FyItems.Count; i++)
            {
                FyItems[i].JS = table.FyItems[i].JS;
                FyItems[i].HJ = table.FyItems[i].HJ;
            }
            _feeTotal.Hj = FyItems.Last().HJ * Xs;
        }

        /// <summary>
        /// Rounds the rows' amounts to cents (the odd parts below a cent cut off the divided sections).
        /// </summary>
        public void CutOddDivideSectionFyItemsData()
        {
            if (FyItems == null)
            {
                return;
            }
            foreach (FyItem fyItem in FyItems)
            {
                fyItem.HJ = RaldaZa.Framework.Extension.CnMath.Round(fyItem.HJ);
            }
            _feeTotal.Hj = RaldaZa.Framework.Extension.CnMath.Round(_feeTotal.Hj);
        }

        public class FeeTotalInfo
        {
            public double Hj { get; set; }
        }
    }
}
