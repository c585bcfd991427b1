/*
 * Marks each node in a tree of Gcregion nodes against its quantity and price ranges, writes the
 * result strings back onto the node and then recurses into its children.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QdViewShare.智慧审核
{
    /// <summary>
    /// 智慧审核量价指标的计算
    /// </summary>
    public static class GcregionRequest
    {
        /// <summary>
        /// 逐个节点(连同子节点)计算量指标、价指标结果：指标值在其范围内为 "0"，超出为 "1"，没有指标值或范围时为空
        /// </summary>
        public static void CalculateResultZb(List<Gcregion> nodes)
        {
            // A null list, including a node with no children, ends this branch of the recursion.
            if (nodes == null)
            {
                return;
            }
            foreach (var node in nodes)
            {
                if (node == null)
                {
                    continue;
                }
                node.LResult = RangeResult(node.Lzb, node.LMinValue, node.LMaxValue);
                node.JResult = RangeResult(node.Pmzb, node.JMinValue, node.JMaxValue);
                CalculateResultZb(node.Childrens);
            }
        }

        private static string RangeResult(string value, string minValue, string maxValue)
        {
            double v;
            if (!double.TryParse(value, out v))
            {
                return "";
            }
            double min, max;
            bool hasMin = double.TryParse(minValue, out min);
            bool hasMax = double.TryParse(maxValue, out max);
            if (!hasMin && !hasMax)
            {
                return "";
            }
            // Bounds are inclusive and either one may be missing. Example: value 12 with min 5 and
            // no max gives "0", and adding max 10 gives "1". An unparsable value, or both bounds
            // missing, gives "".
            return (hasMin && v < min) || (hasMax && v > max) ? "1" : "0";
        }
    }
}
