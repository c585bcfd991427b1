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
            Control root = workspace as Control;
            if (root == null)
                return null;
            return Descendants(root).OfType<WorkFeaturesFrm>().FirstOrDefault(view => view.XmItem != null);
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

        /// <summary> 工作特征页的数据：它所示的项目 </summary>
        public WorkFeaturesViewModel GetActiveDocumentViewModel()
        {
            WorkFeaturesFrm view = FindView(_workspace);
            return new WorkFeaturesViewModel { ActiveXm = view == null ? null : view.XmItem };
        }

        /// <summary> 工作特征页 </summary>
        public WorkFeaturesDocumentView GetActiveDocumentView()
        {
            return new WorkFeaturesDocumentView(FindView(_workspace));
        }
    }

    /// <summary> 工作特征页的数据 </summary>
    public class WorkFeaturesViewModel
    {
        /// <summary> 页所示的项目 </summary>
        public XmItem ActiveXm { get; set; }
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

            protected override IHistoryMemento OnUndo()
            {
                if (_view != null)
                    _view.RefreshData();
                return new ReloadMemento(_view);
            }

            public override void FocusToElement(Action<object> focusAction)
            {
            }
        }
    }

    /// <summary> 工作区的活动模型 </summary>
    public static class WorkFeaturesWorkspaceExtensions
    {
        /// <summary> 工作区中工作特征页所示的项目；没有时为 null </summary>
        public static object GetActiveModel(this IDocumentWorkspace workspace)
        {
            WorkFeaturesFrm view = DocumentViewFinder.FindView(workspace);
            return view == null ? null : view.XmItem;
        }
    }

    /// <summary> 工作特征文字的整理：去掉首尾空白，换行统一为 \n </summary>
    public static class TzReplace
    {
        public static string Replace(string text, bool isAddChecked = false)
        {
            return (text ?? string.Empty).Replace("\r\n", "\n").Trim();
        }
    }

    /// <summary> 选中一个元素的记录：撤销时不改数据，焦点移到该元素 </summary>
    public class PathSelectMemento : HistoryMemento
    {
        private readonly Func<object> _select;

        public PathSelectMemento(Func<object> select)
            : base(string.Empty)
        {
            _select = select;
        }

        protected override IHistoryMemento OnUndo()
        {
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
            var redo = new CompositeHistoryMemento { Name = Name };
            for (int i = _mementos.Count - 1; i >= 0; i--)
                redo._mementos.Insert(0, _mementos[i].PerformUndo());
            return redo;
        }

        public override void FocusToElement(Action<object> focusAction)
        {
            _mementos.ForEach(m => m.FocusToElement(focusAction));
        }
    }
}
