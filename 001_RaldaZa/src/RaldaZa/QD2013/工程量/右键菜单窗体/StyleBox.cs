/*
 * Gives the comprehensive unit price back-calculation form its three scopes by reading them from
 * the workspace each time they are asked for, so they follow the workspace's current state.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// 清单综合单价反算窗体所列清单的范围：整个工程（GetProject）、当前单位工程（GetCurTreeNode）、清单视图中当前行的清单（GetCurFxGridItem）
    /// </summary>
    public class StyleBox
    {
        private readonly IDocumentWorkspace _workspace;

        public StyleBox(IDocumentWorkspace workspace)
        {
            // workspace is not checked; a null one makes every getter below throw.
            _workspace = workspace;
        }

        /// <summary> 不列出的清单；本程序的工程没有，为空 </summary>
        public List<XmItem> FilterBaseItem { get; } = new List<XmItem>();

        /// <summary> 工程 </summary>
        public GcCatalog GetProject()
        {
            return _workspace.Document;
        }

        /// <summary> 当前的单位工程（目录） </summary>
        public GcCatalog GetCurTreeNode()
        {
            return _workspace.ActiveCatalog;
        }

        /// <summary> 清单视图中当前行的清单；工作区不在清单视图时为 null </summary>
        public XmItem GetCurFxGridItem()
        {
            var view = _workspace.ActiveExpansionView as CalculateDetailView;
            return view == null ? null : view.ActiveXmItem;
        }
    }
}
