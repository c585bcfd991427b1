using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.装材汇总;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The project as the 装材汇总 windows see it: the active unit's items, its installation-material rows
    /// (worked out once per unit and kept while the project is open), the lines of an item, and the log
    /// through which their changes become steps of the workspace's history.
    /// </summary>
    public class DocumentModel
    {
        private readonly IDocumentWorkspace _workspace;
        private ZpsClList _zpsClList;
        private GcCatalog _zpsClCatalog;

        public DocumentModel(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
            LogList = new DocumentLogList(workspace);
        }

        /// <summary>
        /// 当前单位工程的项目（没有当前单位工程时为空表）
        /// </summary>
        public XmList XmList
        {
            get { return _workspace.ActiveCatalog == null ? new XmList() : _workspace.ActiveCatalog.XmItems; }
        }

        /// <summary>
        /// 当前单位工程的装材汇总行（每个项目一行，其主材、设备在其下）
        /// </summary>
        public ZpsClList ZpsClList
        {
            get
            {
                GcCatalog catalog = _workspace.ActiveCatalog;
                if (_zpsClList == null || _zpsClCatalog != catalog)
                {
                    _zpsClCatalog = catalog;
                    _zpsClList = new ZpsClList();
                    _zpsClList.AddRange(ZpsClHelper.GetAllPropertyInfo<ZpsClItem>("2013", catalog, null));
                }
                return _zpsClList;
            }
        }

        /// <summary>
        /// The workspace's history as a log of named steps.
        /// </summary>
        public DocumentLogList LogList { get; private set; }

        /// <summary>
        /// 项目的明细行（其定额、材料行）
        /// </summary>
        public List<HLItem> GetMxItems(XmItem xm)
        {
            return xm.HLItems.Cast<HLItem>().ToList();
        }
    }

    /// <summary>
    /// Named steps of a workspace's history: each step's undo runs the function logged with it, and what that
    /// returns is the step that redoes it.
    /// </summary>
    public class DocumentLogList
    {
        private readonly IDocumentWorkspace _workspace;

        public DocumentLogList(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
        }

        public void Add(string name, Func<IDocumentWorkspace, IHistoryMemento> undo)
        {
            RecoveryMemento step = new RecoveryMemento(_workspace, undo);
            step.Name = name;
            _workspace.HistoryRecorder.Record(step);
        }
    }

    /// <summary>
    /// What a workspace's view offers (its services).
    /// </summary>
    public class WorkspaceView
    {
        public WorkspaceView(IDocumentWorkspace workspace)
        {
            ServiceProvider = new WorkspaceServiceProvider(workspace);
        }

        public WorkspaceServiceProvider ServiceProvider { get; private set; }
    }

    /// <summary>
    /// The services of a workspace's view by their type (IHistoryService).
    /// </summary>
    public class WorkspaceServiceProvider
    {
        private readonly IDocumentWorkspace _workspace;

        public WorkspaceServiceProvider(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
        }

        public T GetService<T>() where T : class
        {
            if (typeof(T) == typeof(IHistoryService))
                return new WorkspaceHistoryService(_workspace) as T;
            return null;
        }
    }

    /// <summary>
    /// The workspace's history as its view sees it.
    /// </summary>
    public interface IHistoryService
    {
        /// <summary>
        /// The step being done now: the command the workspace runs (工程 when none).
        /// </summary>
        HistoryActionStep GetCurActionStep();
    }

    /// <summary>
    /// A step of the history by its name.
    /// </summary>
    public class HistoryActionStep
    {
        public string Name { get; set; }
    }

    internal class WorkspaceHistoryService : IHistoryService
    {
        private readonly IDocumentWorkspace _workspace;

        public WorkspaceHistoryService(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
        }

        public HistoryActionStep GetCurActionStep()
        {
            DocumentWorkspace workspace = _workspace as DocumentWorkspace;
            string name = workspace == null ? null : workspace.CurrentActionName;
            return new HistoryActionStep { Name = string.IsNullOrEmpty(name) ? "工程" : name };
        }
    }
}
