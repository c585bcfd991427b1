/*
 * List of bound nodes that also remembers the currently active main node, with one static list
 * created when the type loads.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Utils;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 绑定节点集合
    /// </summary>
    public sealed class BandNodeList : List<BandNode>
    {
        /// <summary>
        /// 当前激活的主节点
        /// </summary>
        private BandNode _CurrentBandNode;
        private static BandNodeList _BandNodeList = new BandNodeList();
    }
}
