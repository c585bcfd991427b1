using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.装材汇总.Actions
{
    /// <summary>
    /// 装材汇总窗体中的操作
    /// Commands without a body of their own are carried out by the 装材汇总Form that offers them
    /// (see DocumentViewExpansionAction.PerformAction).
    /// </summary>
    public abstract class ZchzViewAction : DocumentViewExpansionAction<装材汇总Form>
    {
        /// <summary>
        /// The page the command runs on: its view, else the active project's active page when it is
        /// the 装材汇总 page, else the 装材汇总 page shown last.
        /// </summary>
        protected 装材汇总Form Page
        {
            get
            {
                if (this.View == null && Global.AppWorkspace != null && Global.AppWorkspace.GetActiveDocumentWorkspace() != null)
                    this.View = Global.AppWorkspace.GetActiveDocumentWorkspace().ActiveExpansionView as 装材汇总Form;
                if (this.View == null && 装材汇总Form.Shown != null && !装材汇总Form.Shown.IsDisposed)
                    this.View = 装材汇总Form.Shown;
                TakeSnapshot(this.View);
                return this.View;
            }
        }

        /// <summary>
        /// 装材汇总的树
        /// </summary>
        protected cxTreeList Tree
        {
            get { return Page.Tree; }
        }

        /// <summary>
        /// 装材汇总的树（取新行用）
        /// </summary>
        protected cxTreeList Treet
        {
            get { return Page.Tree; }
        }

        /// <summary>
        /// The installation materials copied last (装材汇总.粘贴 copies, then pastes).
        /// </summary>
        private static readonly List<ZpsClItem> _copied = new List<ZpsClItem>();

        /// <summary>
        /// 复制选中的装材行
        /// </summary>
        protected void Copy()
        {
            _copied.Clear();
            foreach (TreeListNode node in Tree.Selection)
            {
                ZpsClItem item = ZpsClItem.FromNode(node);
                if (item != null && item.CurClItem != null)
                    _copied.Add(item);
            }
        }

        /// <summary>
        /// 粘贴复制的装材行：each copy goes into target's item, or (target null) just after the line it
        /// was copied from; undoing takes the copies out again.
        /// </summary>
        protected IHistoryMemento Paste(IDocumentWorkspace workspace, ZpsClItem target)
        {
            if (_copied.Count == 0)
                return null;
            List<System.Tuple<XmItem, HLItem>> added = new List<System.Tuple<XmItem, HLItem>>();
            Memento memento = new Memento(workspace, () =>
            {
                foreach (var pair in added)
                    pair.Item1.HLItems.Remove(pair.Item2);
                Page.RefreshData();
            }, () =>
            {
                foreach (ZpsClItem item in _copied)
                {
                    XmItem xm = target == null ? item.Xm : target.Xm;
                    HLItem line = ZcHelper.CopyLine(item.CurClItem);
                    int index = xm.HLItems.IndexOf(target == null ? item.CurClItem : target.CurClItem);
                    if (index < 0)
                        xm.HLItems.Add(line);
                    else
                        xm.HLItems.Insert(index + 1, line);
                    added.Add(System.Tuple.Create(xm, line));
                }
            });
            Page.RefreshData();
            return memento;
        }

        /// <summary>
        /// The page's materials as they were when the command first reached the page (line, spec,
        /// quantity, price), for the step 计价依据得到刷新memento records.
        /// </summary>
        private List<System.Tuple<HLItem, string, double, double>> _before;

        private void TakeSnapshot(装材汇总Form page)
        {
            if (_before != null || page == null)
                return;
            _before = page.Tree.AllNodes(true).Select(ZpsClItem.FromNode).Where(p => p != null && p.CurClItem != null)
                .Select(p => System.Tuple.Create(p.CurClItem, p.CurClItem.GG, p.CurClItem.SL, p.CurClItem.DJ)).ToList();
        }

        /// <summary>
        /// Shows the page again after its materials changed and gives the step that puts the changed
        /// materials' spec, quantity and price back (none when nothing changed).
        /// </summary>
        protected IHistoryMemento 计价依据得到刷新memento()
        {
            装材汇总Form page = Page;
            List<System.Tuple<HLItem, string, double, double>> changed = (_before ?? new List<System.Tuple<HLItem, string, double, double>>())
                .Where(p => p.Item1.GG != p.Item2 || p.Item1.SL != p.Item3 || p.Item1.DJ != p.Item4).ToList();
            _before = null;
            page.RefreshData();
            if (changed.Count == 0)
                return null;
            IDocumentWorkspace workspace = page.Workspace;
            return new Memento(workspace, () =>
            {
                foreach (var line in changed)
                {
                    line.Item1.GG = line.Item2;
                    line.Item1.SL = line.Item3;
                    line.Item1.DJ = line.Item4;
                }
                page.RefreshData();
            });
        }

        /// <summary>
        /// The rows adjusted earlier, by the price table they belong to; the row of the table asked
        /// for (调整所需CurZcsBkId) is looked for here before the focused one.
        /// </summary>
        protected ZcItemDic 之后Newdic
        {
            get { return _adjusted; }
        }

        private static readonly ZcItemDic _adjusted = new ZcItemDic();

        /// <summary>
        /// The rows adjusted earlier (Values).
        /// </summary>
        protected class ZcItemDic
        {
            private readonly List<ZpsClItem> _values = new List<ZpsClItem>();

            public List<ZpsClItem> Values
            {
                get { return _values; }
            }
        }

        /// <summary>
        /// The price table (BkID) of the focused row; 0 when no row is focused.
        /// </summary>
        protected long 调整所需CurZcsBkId
        {
            get
            {
                ZpsClItem item = GetCurZcsBkItem();
                return item == null ? 0 : item.BkID;
            }
        }

        /// <summary>
        /// The row the installation-material library is asked for: the focused row; a summary row
        /// with a single material stands for that material. Null when no row is focused.
        /// </summary>
        protected ZpsClItem GetCurZcsBkItem()
        {
            ZpsClItem item = ZpsClItem.FromNode(Tree.focusedNode);
            if (item != null && item.CurClItem == null && item.ZpsClItems.Count == 1)
                return item.GetChild(0);
            return item;
        }

        /// <summary>
        /// The kind of library table the installation materials are looked for in.
        /// </summary>
        protected string ch
        {
            get { return "装材"; }
        }

        /// <summary>
        /// 专业类 without the spaces around it.
        /// </summary>
        protected string 清除专业类(string zyl)
        {
            return (zyl ?? string.Empty).Trim();
        }

        /// <summary>
        /// The page's values by key (the dialogs read the queries they run from here).
        /// </summary>
        protected System.Collections.Hashtable ParentWorkspace
        {
            get { return Page.Values; }
        }

        /// <summary>
        /// The window the command's dialogs belong to: the page.
        /// </summary>
        protected System.Windows.Forms.IWin32Window ParentTabPage
        {
            get { return Page; }
        }

        /// <summary>
        /// The 装材汇总 commands' shared checks and values.
        /// </summary>
        protected static class Common
        {
            public static class Error
            {
                /// <summary>
                /// Stops the command (throws) when the condition does not hold.
                /// </summary>
                public static void AssertTrue(bool condition)
                {
                    if (!condition)
                        throw new KeyNotFoundException("请选择要操作的项目才进行要进行的工作！");
                }
            }

            public static class ZxSetting
            {
                /// <summary>
                /// 彩钢板变百叶窗: off (the material name stays as the library gives it).
                /// </summary>
                public static bool 彩钢板变百叶窗
                {
                    get { return false; }
                }
            }

            public static class Global
            {
                /// <summary>
                /// A command that changed nothing records no step.
                /// </summary>
                public static IHistoryMemento DefaultMemento
                {
                    get { return null; }
                }
            }
        }
    }
}
