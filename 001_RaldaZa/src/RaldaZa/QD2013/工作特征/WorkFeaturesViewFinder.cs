/*
 * Glue between a document workspace and the feature page (WorkFeaturesFrm). DocumentViewFinder
 * walks the workspace's control tree for the first such page that shows an item. The view model,
 * document view and extension methods all repeat that search on every call, so nothing is cached.
 * Undo records derive from HistoryMemento: reloads refresh the page, selections only move focus,
 * and composites undo their parts newest first. The remaining types carry progress data, status
 * captions, commands and a worker thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkFeatures.Forms;

namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// 找工作区中显示的工作特征页（WorkFeaturesFrm）与其项目
    /// </summary>
    public class DocumentViewFinder
    {
        private readonly IDocumentWorkspace _workspace;

        public DocumentViewFinder(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
        }

        /// <summary> 工作区中显示着项目的工作特征页；没有时为 null </summary>
        public static WorkFeaturesFrm FindView(IDocumentWorkspace workspace)
        {
            // Only a workspace that is also a Control has a tree to search; any other gives null.
            Control root = workspace as Control;
            if (root == null)
                return null;
            // The search goes depth first, parent before children, so the first page found that
            // shows an item wins; pages with a null XmItem are passed over.
            return Descendants(root).OfType<WorkFeaturesFrm>().FirstOrDefault(view => view.XmItem != null);
        }

        /// <summary>
        /// Lazily yields every descendant, depth first; the recursion is as deep as the control
        /// nesting.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }

        /// <summary> 工作特征页的数据：它所示的项目 </summary>
        public WorkFeaturesViewModel GetActiveDocumentViewModel()
        {
            WorkFeaturesFrm view = FindView(_workspace);
            // ActiveXm stays null when no page is found, but the lists below are still filled.
            var model = new WorkFeaturesViewModel { ActiveXm = view == null ? null : view.XmItem };
            // Only a DocumentWorkspace exposes Document; any other workspace leaves both lists
            // empty.
            var document = _workspace is DocumentWorkspace ? ((DocumentWorkspace)_workspace).Document : null;
            if (document != null)
            {
                foreach (XmItem xm in document.Xms)
                {
                    Fxgc fx = xm.ParentFx;
                    // Items whose ParentFx has IsCsCatalog set go to JsItem; all others, including
                    // items with no ParentFx, go to GcItem.
                    if (fx != null && fx.IsCsCatalog)
                        model.JsItem.Add(xm);
                    else
                        model.GcItem.Add(xm);
                }
            }
            return model;
        }

        /// <summary> 活动文档视图所示的模型：工作特征页的项目；没有时为 null </summary>
        public object GetActiveDocumentView(bool create)
        {
            // Same search as GetActiveModel; it returns the item, not the page.
            WorkFeaturesFrm view = FindView(_workspace);
            return view == null ? null : view.XmItem;
        }

        /// <summary> 工作特征页 </summary>
        public WorkFeaturesDocumentView GetActiveDocumentView()
        {
            // The wrapper is made even when no page is found; its methods then skip the refresh.
            return new WorkFeaturesDocumentView(FindView(_workspace));
        }
    }

    /// <summary> 工作特征页的数据 </summary>
    public class WorkFeaturesViewModel
    {
        /// <summary> 页所示的项目 </summary>
        public XmItem ActiveXm { get; set; }

        /// <summary> 工程分部分项的项目 </summary>
        public List<XmItem> GcItem { get; } = new List<XmItem>();

        /// <summary> 工程措施项目的项目 </summary>
        public List<XmItem> JsItem { get; } = new List<XmItem>();
    }

    /// <summary> 工作特征页的操作 </summary>
    public class WorkFeaturesDocumentView
    {
        private readonly WorkFeaturesFrm _view;

        public WorkFeaturesDocumentView(WorkFeaturesFrm view)
        {
            _view = view;
        }

        /// <summary> 按项目现在的特征重新显示；撤销时再重新显示 </summary>
        public IHistoryMemento PerformGridReloadDataAction()
        {
            if (_view != null)
                _view.RefreshData();
            // Returned even when the page is null; undoing it then only yields another
            // ReloadMemento.
            return new ReloadMemento(_view);
        }

        private class ReloadMemento : HistoryMemento
        {
            private readonly WorkFeaturesFrm _view;

            public ReloadMemento(WorkFeaturesFrm view)
                : base(string.Empty)
            {
                _view = view;
            }

            /// <summary>
            /// Undo refreshes the page and returns a fresh ReloadMemento as its redo, so undo and
            /// redo both just reload.
            /// </summary>
            protected override IHistoryMemento OnUndo()
            {
                if (_view != null)
                    _view.RefreshData();
                return new ReloadMemento(_view);
            }

            /// <summary>
            /// Nothing to focus: a reload selects no element.
            /// </summary>
            public override void FocusToElement(Action<object> focusAction)
            {
            }
        }
    }

    /// <summary> 工作区的活动模型 </summary>
    public static class WorkFeaturesWorkspaceExtensions
    {
        /// <summary> 工作区的文档管理连接：由它取工作特征页的数据 </summary>
        public static WorkFeaturesConnector GetDocumentManagerConnector(this IDocumentWorkspace workspace)
        {
            // Makes a new connector on every call; the connector holds only the workspace.
            return new WorkFeaturesConnector(workspace);
        }

        /// <summary> 工作区中工作特征页所示的项目；没有时为 null </summary>
        /// <summary> 执行命令的操作，把它返回的记录放进工作区的撤销栈 </summary>
        public static void ApplyHistoryMemento(this IDocumentWorkspace workspace, HistoryCommand command)
        {
            // The command runs first. Its record is pushed only when it is non-null and the
            // workspace is a DocumentWorkspace; otherwise the change stays but is not on the undo
            // stack.
            IHistoryMemento memento = command.Execute();
            DocumentWorkspace documentWorkspace = workspace as DocumentWorkspace;
            if (memento != null && documentWorkspace != null)
                documentWorkspace.History.PushNewMemento(memento);
        }

        public static object GetActiveModel(this IDocumentWorkspace workspace)
        {
            // Same result as DocumentViewFinder.GetActiveDocumentView: the page's XmItem, or null.
            WorkFeaturesFrm view = DocumentViewFinder.FindView(workspace);
            return view == null ? null : view.XmItem;
        }
    }

    /// <summary> 工作特征文字的整理：去掉首尾空白，换行统一为 \n </summary>
    public static class TzReplace
    {
        public static string Replace(string text, bool isAddChecked = false)
        {
            // Example: " a\r\nb \r\n" becomes "a\nb", and null becomes "".
            return (text ?? string.Empty).Replace("\r\n", "\n").Trim();
        }
    }

    /// <summary> 选中一个元素的记录：撤销时不改数据，焦点移到该元素 </summary>
    public class PathSelectMemento : HistoryMemento
    {
        /// <summary>
        /// Evaluated only when focus is asked for, so the target is looked up at that moment, not
        /// when recorded.
        /// </summary>
        private readonly Func<object> _select;

        public PathSelectMemento(Func<object> select)
            : base(string.Empty)
        {
            _select = select;
        }

        protected override IHistoryMemento OnUndo()
        {
            // Undo changes no data and returns a memento with the same target as its redo.
            return new PathSelectMemento(_select);
        }

        public override void FocusToElement(Action<object> focusAction)
        {
            if (focusAction != null && _select != null)
                focusAction(_select());
        }
    }

    /// <summary> 依次记下的几步，撤销时倒序撤销 </summary>
    public class CompositeHistoryMemento : HistoryMemento
    {
        /// <summary>
        /// Kept in the order added; nulls are never stored.
        /// </summary>
        private readonly List<IHistoryMemento> _mementos = new List<IHistoryMemento>();

        public CompositeHistoryMemento()
            : base(string.Empty)
        {
        }

        public void AddMemento(IHistoryMemento memento)
        {
            if (memento != null)
                _mementos.Add(memento);
        }

        protected override IHistoryMemento OnUndo()
        {
            // Name is copied so the redo carries the same caption.
            var redo = new CompositeHistoryMemento { Name = Name };
            // Example: steps A, B, C are undone as C, B, A. Each result is inserted at the front,
            // so the redo list reads A', B', C' in the original order.
            for (int i = _mementos.Count - 1; i >= 0; i--)
                redo._mementos.Insert(0, _mementos[i].PerformUndo());
            return redo;
        }

        public override void FocusToElement(Action<object> focusAction)
        {
            // Every step gets the same focus action, in the order the steps were added.
            _mementos.ForEach(m => m.FocusToElement(focusAction));
        }
    }

    /// <summary> 工作区到工作特征页数据的连接 </summary>
    public class WorkFeaturesConnector
    {
        private readonly IDocumentWorkspace _workspace;

        public WorkFeaturesConnector(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
        }

        public WorkFeaturesConnector GetModelContractPropertyListConnector()
        {
            // Returns itself; the same object serves as the property-list connector.
            return this;
        }

        /// <summary> 工作特征页的数据（现取） </summary>
        public WorkFeaturesViewModel ViewModel
        {
            // Recomputed on every read: each access searches the controls again and rebuilds both
            // lists.
            get { return new DocumentViewFinder(_workspace).GetActiveDocumentViewModel(); }
        }
    }

    /// <summary> 在后台发布命令事件：交给程序级事件通道 </summary>
    public class WorkFeaturesEventAggregator
    {
        public void PublishOnBackgroundThreadAsync(object message)
        {
            EventAggregatorStore.AppEvent.Publish(message);
        }
    }

    /// <summary> 导入处理完成（或进行中）的事件 </summary>
    public class CmdImportProcessingEvent
    {
        public CmdImportProcessingEvent(ProcessingData data)
        {
            Data = data;
        }

        public ProcessingData Data { get; private set; }
    }

    /// <summary> 提示消息的事件 </summary>
    public class ShowMessageEvent
    {
    }

    /// <summary> 命令所在的主窗口：处理进度记在页上，要时刷新工作特征页 </summary>
    public class WorkFeaturesMainForm : BaseForm
    {
        /// <summary> 状态栏上工作特征显示方式的文字 </summary>
        public Label LbTzxsValue
        {
            // All instances share one static label, so a caption set through one form shows
            // through every other.
            get { return StatusLabel; }
        }

        /// <summary> 状态栏上的那个标签（各命令共用） </summary>
        public static Label StatusLabel { get; } = new Label();

        private readonly WorkFeaturesFrm _view;

        public WorkFeaturesMainForm(WorkFeaturesFrm view)
        {
            _view = view;
        }

        /// <summary> 最近一次处理进度 </summary>
        public static ProcessingData LastProcessing { get; private set; }

        public void CmdImportProcessing(ProcessingData data)
        {
            // Stored before the refresh check, so even null data replaces the last progress.
            LastProcessing = data;
            // Refreshes only when the data asks for it and the form was given a page.
            if (data != null && data.IsRefreshGridView && _view != null)
                _view.RefreshData();
        }
    }

    /// <summary> 在工作线程上算一个表达式，等它算完；出错时记下错误 </summary>
    public class EvalTimeOut
    {
        private System.Threading.Thread _thread;

        public Exception Exception { get; private set; }

        public void StartEvent(Action action)
        {
            // Exceptions are caught on the worker and stored, so they never escape the thread;
            // read Exception after WaitOneInfinite returns.
            _thread = new System.Threading.Thread(() =>
            {
                try { action(); }
                catch (Exception ex) { Exception = ex; }
            });
            _thread.Start();
        }

        public void WaitOneInfinite()
        {
            // Blocks with no time limit until the worker ends; before any StartEvent it returns at
            // once.
            if (_thread != null)
                _thread.Join();
        }
    }

    /// <summary>
    /// 一次处理的进度：总步数、已到步数、提示文字，及是否刷新表格
    /// </summary>
    public class ProcessingData
    {
        public int Step { get; set; }
        public int StepPosition { get; set; }
        public string Message { get; set; }
        public bool IsRefreshGridView { get; set; }
    }

    /// <summary> 主窗口的底：按显示设置的菜单名取状态栏文字 </summary>
    public class BaseForm
    {
        /// <summary> 菜单栏（本程序不另设，名 → 文字取自固定表） </summary>
        public object barManager;

        /// <summary>
        /// Captions are taken from this table alone, by key.
        /// </summary>
        private static readonly Dictionary<string, string> captions = new Dictionary<string, string>
        {
            { "特征显示设置_标题", "(全部显示)" },
            { "特征显示设置_部分项目工作内容", "(部分显示)" },
            { "特征显示设置_无特征", "(无特征)" },
            { "特征显示设置_既没有结构模板特征", "(既没有结构模板特征)" },
        };

        /// <summary> 菜单项 key 的文字（带括号）；没有时为 key </summary>
        public string FrmSetUpBgColor(object barManager, string key)
        {
            string text;
            // Example: "特征显示设置_无特征" gives "(无特征)", and an unknown key "x" comes back as "x". A
            // null key makes TryGetValue throw ArgumentNullException.
            return captions.TryGetValue(key, out text) ? text : key;
        }
    }

    /// <summary> 一个操作：执行时返回它的撤销记录 </summary>
    public class ActionMemento
    {
        private readonly Func<HistoryMemento> _action;

        public ActionMemento(Func<HistoryMemento> action, object undo = null)
        {
            _action = action;
        }

        public HistoryMemento Execute()
        {
            // A null delegate gives a null record instead of throwing.
            return _action == null ? null : _action();
        }
    }

    /// <summary> 要放进撤销栈的命令 </summary>
    public class HistoryCommand
    {
        public HistoryCommand(ActionMemento action)
        {
            Action = action;
        }

        public ActionMemento Action { get; private set; }

        public IHistoryMemento Execute()
        {
            // Null when there is no action or the action returns null; ApplyHistoryMemento then
            // pushes nothing.
            return Action == null ? null : Action.Execute();
        }
    }

    /// <summary> 打开的工程窗口：各窗口工程的项目 </summary>
    public static class XmViewFactory
    {
        public static IEnumerable<XmViewForm> Forms
        {
            get
            {
                // Searches every open form and all its nested controls for DocumentWorkspace
                // instances that have a document, making one XmViewForm each; the query runs again
                // on each enumeration.
                return Application.OpenForms.Cast<Form>()
                    .SelectMany(form => new[] { form }.Concat(Descendants(form)))
                    .OfType<DocumentWorkspace>()
                    .Where(workspace => workspace.Document != null)
                    .Select(workspace => new XmViewForm(workspace.Document.Xms));
            }
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }
    }

    /// <summary> 一个工程窗口的项目 </summary>
    public class XmViewForm
    {
        public XmViewForm(List<XmItem> xms)
        {
            AllXmList = xms;
        }

        public List<XmItem> AllXmList { get; private set; }
    }

    /// <summary> 特征显示的筛选 </summary>
    public static class NodeFilter
    {
        /// <summary> 显示设置的路径值 value 是否含特征（非 0 为含） </summary>
        public static bool? IsIncludeTzNoSave(int value)
        {
            // Always has a value here: 0 gives false, and any other value, negatives included,
            // gives true.
            return value != 0;
        }
    }
}
