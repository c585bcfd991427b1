/*
 * Holds one candidate ration together with its parsed quantity expression, a frequency value, its
 * conversion items and a schema string. It derives two read-only views from these: whether a
 * conversion item sits at sequence 1, and a display text of the code followed by its visible
 * conversion items.
 */
using System.Collections.Generic;
using System.Linq;
using NPOI.SS.Formula;

namespace RaldaZa.QdParametric
{
    /// <summary>
    /// 包括定额子项的数据体
    /// </summary>
    public class RationItemModel
    {
        private string _gclExpr;
        private double _zcFreq;
        private Ration _ration;
        private List<HsBase> _hsItems;
        private string _hsSchema;

        /// <summary>
        /// 对应于解析后的工程量表达式
        /// </summary>
        public string GclExpr
        {
            get { return this._gclExpr; }
            set { this._gclExpr = value; }
        }
        /// <summary>
        /// 措施费的数量
        /// </summary>
        public double ZcFreq
        {
            get { return _zcFreq; }
            set { _zcFreq = value; }
        }

        /// <summary>
        /// 定额子项数据项
        /// </summary>
        public Ration Ration
        {
            get { return this._ration; }
            set { this._ration = value; }
        }
        /// <summary>
        /// 换算项集合
        /// </summary>
        public List<HsBase> HsItems
        {
            get { return this._hsItems; }
            set { this._hsItems = value; }
        }
        /// <summary>
        /// 是否包含措施费定额
        /// </summary>
        public bool HasZc
        {
            get
            {
                // True only when some conversion item's CoOrdinate.Seq equals 1. Null or empty
                // HsItems gives false.
                return this._hsItems != null && this._hsItems.Select(x => x.CoOrdinate.Seq).Any(seq => seq == 1);
            }
        }
        /// <summary>
        /// 解析出的RationItemModel对象的换算对应项集合
        /// </summary>
        public string HsSchema
        {
            get { return _hsSchema; }
            set { _hsSchema = value; }
        }

        /// <summary> 
        /// 重写ToString方法以便能够正常显示在GridEdit中。
        /// </summary>
        public override string ToString()
        {
            // Without HsItems the result is null rather than the bare code.
            if (this.HsItems != null)
            {
                // Items whose DisplayType is 不可见 are dropped, and the rest are joined with single
                // spaces using their own ToString. For example, code D1 with visible items shown
                // as x and y gives D1(x y), and with none visible it gives D1().
                var arry = this.HsItems.Where(x => x.DisplayType != HsDisplayType.不可见).ToList();
                return this.Ration.DisplayCode + "(" + string.Join(" ", arry) + ")";
            }
            else return null;
        }
    }
}
