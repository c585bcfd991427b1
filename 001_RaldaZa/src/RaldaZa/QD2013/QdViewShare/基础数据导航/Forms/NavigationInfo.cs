using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// What the navigation views share with the host that shows them: the listings they list (by ID), the action a
    /// double-click hands on (the host runs it), the host and the object the insert is made for.
    /// </summary>
    public static class NavigationInfo
    {
        /// <summary> 补充清单导航所列的清单，以清单 ID 为键 </summary>
        public static Dictionary<string, Listing> DicListingInfo { get; set; }

        /// <summary> 双击交给宿主的动作；由宿主决定何时执行 </summary>
        public static Action NodeHandler { get; set; }

        /// <summary> 显示导航的宿主；未设时为 null </summary>
        public static INavigationHost Host { get; set; }

        /// <summary> 插入为之而做的对象（交给 ListingAdditionOperate.Init） </summary>
        public static object InvokeClass { get; set; }
    }

    /// <summary>
    /// 导航的宿主：当前工程的数据管理器、文件类型及当前与备用的计算面板
    /// </summary>
    public interface INavigationHost
    {
        ProjectDataManager CurrentProjectDataManager { get; }

        string FileType { get; }

        CalcPanel CurrentCalcPanel { get; }

        CalcPanel BackupCalcPanel { get; }
    }

    /// <summary>
    /// 选中节点的方式
    /// </summary>
    public enum DataSelectType
    {
        ByButtomRight
    }

    /// <summary>
    /// 当前工程的树数据：插入的节点（各记下所属目录）与选中的节点
    /// </summary>
    public class ProjectDataManager
    {
        public List<TreeNodeData> Nodes { get; } = new List<TreeNodeData>();

        public string SelectedFileName { get; private set; }

        public TreeNodeData SelectedNode { get; private set; }

        /// <summary>
        /// 把 node 作为类别 nodeType 放到目录 id 下（parentId 为该目录的上级）；isLast 时放在末尾，否则放在最前
        /// </summary>
        public void AppendTreeNode(TreeNodeData node, string nodeType, string parentId, string id, bool isLast)
        {
            node.ParentID = id;
            node.NodeType = nodeType;
            if (isLast)
                Nodes.Add(node);
            else
                Nodes.Insert(0, node);
        }

        /// <summary> 选中文件 xmlFileName 中的 node </summary>
        public void SelectNote(string xmlFileName, TreeNodeData node, DataSelectType selectType)
        {
            SelectedFileName = xmlFileName;
            SelectedNode = node;
        }
    }

    /// <summary>
    /// 计算面板：所显示的各文件
    /// </summary>
    public class CalcPanel
    {
        public List<string> FileNames { get; } = new List<string>();

        public bool Contains(string xmlFileName)
        {
            return FileNames.Contains(xmlFileName);
        }
    }
}
