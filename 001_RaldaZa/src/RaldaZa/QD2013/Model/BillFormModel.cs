/*
 * Small model types used by the bill forms: measurement and bidding data, an audit flag on an
 * element, a category flag, two shared feature groups and a node list.
 */
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 项目的计量：信息代码与招标方式
    /// </summary>
    public class XmJlItem
    {
        public int Infocode { get; set; }

        public BiddingMethodItem BiddingMethodItem { get; set; }
    }

    /// <summary>
    /// 招标方式：不招标系数
    /// </summary>
    public class BiddingMethodItem
    {
        /// <summary>
        /// Defaults to 1 rather than 0 when no bidding method sets it.
        /// </summary>
        public double UnBicCoefficent { get; set; } = 1;
    }

    /// <summary>
    /// 实施单位：是否审计（Issz 1 为是）
    /// </summary>
    public class Sdkj : Element
    {
        public int Issz { get; set; }
    }

    /// <summary>
    /// 类别的归属
    /// </summary>
    public enum XmFlags
    {
        None,
        归属单项,
    }

    /// <summary>
    /// 工程量视图所比的特征组（没有项目持有它们）
    /// </summary>
    public static class XmXmTz
    {
        /// <summary>
        /// Static and readonly, so every user shares these same two instances for the life of the
        /// process.
        /// </summary>
        public static readonly XmTz Xm50 = new XmTz();

        public static readonly XmTz Xm60 = new XmTz();
    }

    /// <summary>
    /// 类别表：其下的节点
    /// </summary>
    public class CatalogBase
    {
        /// <summary>
        /// Created with each instance and never replaced; callers add and remove nodes in this
        /// list.
        /// </summary>
        public List<TreeListNode> Nodes { get; } = new List<TreeListNode>();
    }
}
