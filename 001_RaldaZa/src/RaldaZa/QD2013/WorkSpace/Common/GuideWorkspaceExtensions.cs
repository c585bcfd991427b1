using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类;

namespace RaldaZa.QD2013.WorkSpace.Common
{
    /// <summary>
    /// What 材料指引窗口 asks of its document workspace.
    /// </summary>
    public static class GuideWorkspaceExtensions
    {
        private static readonly ConditionalWeakTable<IDocumentWorkspace, List<IHistoryMemento>> _pending = new ConditionalWeakTable<IDocumentWorkspace, List<IHistoryMemento>>();

        /// <summary>
        /// The workspace's record of a step being made (a GenAndSetMementoMonitor): a new one.
        /// </summary>
        public static T GetContentInfo<T>(this IDocumentWorkspace workspace) where T : new()
        {
            return new T();
        }

        /// <summary>
        /// The workspace's current unit as an item (DwGCItem), with the lines of its rations.
        /// </summary>
        public static DataCollection<T> GetDataCollection<T>(this IDocumentWorkspace workspace) where T : DwGCItem, new()
        {
            var dwgc = new JgclMatchHelper(workspace).CurDwgc;
            var item = new T { Dwgc = dwgc, MC = dwgc == null ? null : dwgc.Name };
            item.HlList.AddRange(HLItemHelper.GetHlItemsInDwActive(workspace));
            return new DataCollection<T> { CurItem = item };
        }

        /// <summary>
        /// The workspace's active catalog as a node; null without one.
        /// </summary>
        public static T GetCurrentNode<T>(this IDocumentWorkspace workspace) where T : ActiveCatalogItem, new()
        {
            return workspace.ActiveCatalog == null ? null : new T { Catalog = workspace.ActiveCatalog };
        }

        public static XmItemHelper GetXmItemHelper(this IDocumentWorkspace workspace)
        {
            return new XmItemHelper(workspace);
        }

        /// <summary>
        /// Shows the workspace's view of the name (ClGLJ: the bills) in front.
        /// </summary>
        public static void FocusTo(this IDocumentWorkspace workspace, string viewName)
        {
            workspace.ActiveExpansionViewName = viewName;
        }

        /// <summary>
        /// Keeps a step made within ExcuteCommandWithHistory; it is taken into that command's one history step.
        /// </summary>
        public static void AddContentMedn(this IDocumentWorkspace workspace, IHistoryMemento memento)
        {
            if (memento != null)
            {
                _pending.GetOrCreateValue(workspace).Add(memento);
            }
        }

        /// <summary>
        /// The steps kept by AddContentMedn since the last call, in their order; the list is emptied.
        /// </summary>
        public static List<IHistoryMemento> TakeContentMedns(this IDocumentWorkspace workspace)
        {
            var list = _pending.GetOrCreateValue(workspace);
            var taken = list.ToList();
            list.Clear();
            return taken;
        }

        /// <summary>
        /// The items selected in the workspace: its focused item, if any.
        /// </summary>
        public static List<XmItem> GetSelectedList(this IDocumentWorkspace workspace)
        {
            var focused = workspace.GetFocusedItem<XmItem>();
            return focused == null ? new List<XmItem>() : new List<XmItem> { focused };
        }

        /// <summary>
        /// Puts the bills' cell focus on the column of the index (kept as the workspace's current column).
        /// </summary>
        public static void SelectSingleColumnCell(this IDocumentWorkspace workspace, int columnIndex)
        {
            var documentWorkspace = workspace as DocumentWorkspace;
            if (documentWorkspace != null)
            {
                documentWorkspace.Count_Value = columnIndex;
            }
        }

        /// <summary>
        /// The workspace's focused item of the type (its current data), or null.
        /// </summary>
        public static T GetFocusedItem<T>(this IDocumentWorkspace workspace) where T : class
        {
            var documentWorkspace = workspace as DocumentWorkspace;
            return documentWorkspace == null ? null : documentWorkspace.CurrentData as T;
        }
    }

    public class DataCollection<T>
    {
        public T CurItem { get; set; }
    }

    /// <summary>
    /// A catalog of the project as the node items are put under.
    /// </summary>
    public class ActiveCatalogItem
    {
        public GcCatalog Catalog { get; set; }
    }
}
