/*
 * Models a quota row with its material rows, machine rows and ZgjType, plus a tree-wide lookup
 * over such rows. SlGsManage turns a quota quantity into a material quantity. Both child lists are
 * created on first read with this row as owner, so they never read as null. Adjust recomputes
 * child quantities from their relations. ZpsClRoot walks the whole tree to find elements by Ident,
 * and SlGsManage builds an arithmetic expression and evaluates it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 定额行（主材设备的上一级）：其下的材料行和机械行，以及它的暂估价类别
    /// </summary>
    [Serializable]
    public class ZpsDeItem : ValuationElement
    {
        private ZpsClList _zpsClItems;
        private ZpsClList _zpsJxItems;

        /// <summary>
        /// 材料行
        /// </summary>
        public ZpsClList ZpsClItems
        {
            // Assigning inside the getter stores the list on first read. Setting null makes the
            // next read create a fresh empty list.
            get { return _zpsClItems = _zpsClItems ?? new ZpsClList(this); }
            set { _zpsClItems = value; }
        }

        /// <summary>
        /// 机械行
        /// </summary>
        public ZpsClList ZpsJxItems
        {
            get { return _zpsJxItems = _zpsJxItems ?? new ZpsClList(this); }
            set { _zpsJxItems = value; }
        }

        /// <summary>
        /// 暂估价类别
        /// </summary>
        public ZpsDeZgjType ZgjType { get; set; }

        /// <summary>一价暂估价定额</summary>
        public bool IsYjZgj()
        {
            return ZgjType == ZpsDeZgjType.一价暂估;
        }

        /// <summary>子定额明细暂估价定额</summary>
        public bool IsZdmxZgj()
        {
            return ZgjType == ZpsDeZgjType.子定额明细暂估;
        }

        /// <summary>暂估价汇总定额</summary>
        public bool IsZgjHz()
        {
            return ZgjType == ZpsDeZgjType.暂估价汇总;
        }

        /// <summary>
        /// 按材料行、机械行的定额数量关系（DeSlGxList：[0] 关联行的 ZId，[1] 数量，[2] DeSlFlag）重算其数量：
        /// 每行的数量为其关系中数量之和
        /// </summary>
        public void Adjust()
        {
            foreach (var item in ZpsClItems.Concat(ZpsJxItems))
            {
                item.SL = item.DeSlGxList.Sum(p => Convert.ToDouble(p[1]));
            }
        }
    }

    /// <summary>
    /// 定额行的暂估价类别
    /// </summary>
    public enum ZpsDeZgjType
    {
        无,
        一价暂估,
        子定额明细暂估,
        暂估价汇总,
    }

    /// <summary>
    /// 材料行所在的整棵树（文档，或不在文档中时最上一级元素）：按 ZId（元素的 Ident）找元素，树中全部材料行和定额行
    /// </summary>
    public class ZpsClRoot
    {
        private readonly Element _root;

        public ZpsClRoot(Element root)
        {
            _root = root;
        }

        public Element GetElementByZid(long zid)
        {
            return _root.FindElement<Element>(e => e.Ident == zid, true, true);
        }

        [XmlIgnore]
        public List<ZpsClItem> ZpClList
        {
            get
            {
                var list = new List<ZpsClItem>();
                _root.ForEachElements<ZpsClItem>(list.Add, true, true);
                return list;
            }
        }

        public List<ZpsDeItem> GetDeItems()
        {
            var list = new List<ZpsDeItem>();
            _root.ForEachElements<ZpsDeItem>(list.Add, true, true);
            return list;
        }
    }

    /// <summary>
    /// 材料行数量的算式
    /// </summary>
    public static class SlGsManage
    {
        /// <summary>
        /// 定额数量 sl 按材料的数量算式 exp（每单位定额的含量）折成材料数量：sl×exp；exp 为空时含量为 1。
        /// 算不出时为 0
        /// </summary>
        public static double GetSlExp(string exp, string sl)
        {
            // Both parts are parenthesised, so an expression such as "1+1" is multiplied as a
            // whole. Example: sl "2" with exp "1.5" evaluates "(2)*(1.5)" to 3, and a blank exp
            // evaluates "(2)" alone.
            var text = string.IsNullOrWhiteSpace(exp) ? "(" + sl + ")" : "(" + sl + ")*(" + exp + ")";
            double value;
            return SortComPrint.CalcExpression(text, out value) ? value : 0;
        }
    }
}
