/*
 * Holds summary results, one per summary category (HzType), and a helper that rebuilds a catalog's
 * result list so each category appears once. HzJgList looks results up by category and returns the
 * first match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// 汇总结果项：一类汇总（HzType）的结果，Guild 为它的标识，重建结果时按类别保留
    /// </summary>
    public class HzJg
    {
        public HzJg()
        {
        }

        public HzJg(string hzType)
        {
            this.HzType = hzType;
        }

        public string HzType { get; set; }

        public Guid Guild { get; set; }

        public double Value { get; set; }
    }

    /// <summary>
    /// 汇总结果列表
    /// </summary>
    public class HzJgList : List<HzJg>
    {
        public HzJgList()
        {
        }

        public HzJgList(IEnumerable<HzJg> items)
            : base(items)
        {
        }

        public bool ExistType(string hzType)
        {
            return this.Any(p => p.HzType == hzType);
        }

        /// <summary>
        /// 该类别的第一项；没有时为 null
        /// </summary>
        public HzJg this[string hzType]
        {
            get { return this.FirstOrDefault(p => p.HzType == hzType); }
        }
    }

    /// <summary>
    /// 重建目录的汇总结果：ReDo 把目录的结果列表按类别去重（同一类别只留第一项）
    /// </summary>
    public class HzJgHelper : IDisposable
    {
        public void ReDo(GcCatalog catalog)
        {
            var list = catalog.getHzJgList();
            // GroupBy keeps first-seen order, so for each category the earliest result survives
            // and categories keep their order; for example, [A1, B, A2] becomes [A1, B].
            var distinct = list.GroupBy(p => p.HzType).Select(g => g.First()).ToList();
            // The survivors are captured in a separate list before the catalog's own list is
            // cleared.
            catalog.ClearHzJgList();
            distinct.ForEach(catalog.AddHzJg);
        }

        public void Dispose()
        {
        }
    }
}
