using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.Framework.Core;


namespace RaldaZa.QD2013
{
    /// <summary>
    /// A project workspace's state of work.
    /// </summary>
    public enum DbStatus
    {
        Normal,
        FinishQd2016
    }

    /// <summary>
    /// Builds a workspace action from a command string and a numeric command id.
    /// </summary>
    public interface IActionFactory
    {
        IWorkspaceAction NewAction(string cmd, int cmdid);
    }

    public interface IActionRuner
    {
      bool InvokeAction(object tag);
    }

    public interface IAppAction : IBaseAction
    {
      void PerformAction(IAppWorkspace appWorkspace);

      /// <summary>
      /// The text of the menu item that runs the action.
      /// </summary>
      string MenuItemText { get; }

      /// <summary>
      /// The access the action needs: 0 runs under the model check's NewTime mode, any other value
      /// under NewTime1.
      /// </summary>
      int ExecAccess { get; }

      /// <summary>
      /// Whether the opened document is recalculated after the action has run.
      /// </summary>
      bool OnCalc { get; }
    }

    public interface IAppWait
    {
      void CloseWait();

      void StartWait();

      void SetWaitCaption(string caption, string descr);
    }

    /// <summary>
    /// The application-level workspace that owns the document workspaces; enumerating it walks
    /// those workspaces.
    /// </summary>
    public interface IAppWorkspace : IEnumerable, IBaseWorkspace
    {
      IDocumentWorkspace ActiveDocumentWorkspace { get; set; }

      /// <summary>
      /// The workspace of the active document form, else the blank placeholder workspace.
      /// </summary>
      IDocumentWorkspace GetActiveDocumentWorkspace();

      /// <summary>
      /// Shows the text in the window's status bar.
      /// </summary>
      void SetAppStatus(string status);

      /// <summary>
      /// Shows the message in the window's alert at the screen's lower right.
      /// </summary>
      void ShowPopMsg(string text, string caption = "提示");

      Form AsForm();

        Form MainForm { get; }

      Form FindForm();

      /// <summary>
      /// The addToMruList flag decides whether the opened document is recorded in the recent-files
      /// list.
      /// </summary>
      bool OpenFileInNewWorkspace(Document document, bool addToMruList);

      bool OpenFilesInNewWorkspace(string[] fileNames);

      /// <summary>
      /// Opens the document in a new document workspace, the project created with the list save
      /// format given (null: none given, the document keeps its own); returns that workspace, or null
      /// when it cannot be opened.
      /// </summary>
      IDocumentWorkspace NewDocumentView(Document document, bool? isDefaultProjectSaveType = null);

      bool OpenFileInNewWorkspace(string fileName);

      Control FindControl();

      void RemoveDocumentWorkspace(IDocumentWorkspace documentWorkspace);

      void RemoveDocumentWorkspace(System.Collections.Generic.IEnumerable<IDocumentWorkspace> dws);

      void PerformAction(IAppAction action);

      /// <summary>
      /// The asynchronous form of PerformAction, so callers cannot assume the action has finished
      /// when the call returns.
      /// </summary>
      void PerformActionAsync(IAppAction action);

      void Invalidate();

      void Invalidate(bool invalidateChildren);

      void UpdateActions();

      IDataProvider DataProvider { get; }

      void Close();

      void SetFontSize(string size);

      void SetEditState(bool pIsReadOnly);

      void UpdateDocInfoInStatusBar();

      void CloseAndExit(bool isSave);

        /// <summary>
        /// Puts the main window back as it is laid out (menu and toolbar on it, not minimized, in front).
        /// </summary>
        void RestoreLayout();
    }

    public interface IBaseDocumentWorkspace : IBaseWorkspace
    {
      void RefreshActiveExpansionView(bool isOnlyRepaint = false);

      /// <summary>
      /// The isCalc overload lets a caller choose whether to recalculate before the view is
      /// refreshed; isOnlyRepaint limits the refresh to a repaint.
      /// </summary>
      void RefreshActiveExpansionView(bool isCalc, bool isOnlyRepaint);

      void RefreshView(bool isOnlyRepaint = false);

      IBaseExpansionView ActiveExpansionView { get; }
    }

    public interface IBaseExpansionView : IRuner, IMessager
    {
      string GetName();

      IDocumentWorkspace GetWorkspace();

      void RefreshView(bool isOnlyRepaint = false);

      bool PerformExpansionViewAction(string actionName, System.Collections.Generic.Dictionary<string, object> dirObjects);

      void Notify(ViewNotifyState state);

      void SetFontSize(int size);

      /// <summary>
      /// Typed variant of the action call; T is constrained to a class, so a null result is
      /// possible.
      /// </summary>
      T PerformExpansionViewAction<T>(string actionName, System.Collections.Generic.Dictionary<string, object> dirObjects) where T : class;

      void SetEditState(bool readOnly);

      void ShowGridLayoutDesigner();

      void ForceResetDock();

      void ReCalcUpdate();
    }

    public interface ICalcer
    {
      /// <summary>
      /// The token is nullable so that a calculation can run without cancellation support;
      /// forceCalc asks for a recalculation even when it might otherwise be skipped.
      /// </summary>
      void CalcProject(bool forceCalc = false,
        System.Nullable<System.Threading.CancellationToken> token = null);

      void CalcActiveCatalog(bool forceCalc = false);

      void CalcActiveCatalogOfBcphj();

      /// <summary>
      /// Unlike the other calculation calls, forceCalc defaults to true here, so a single element
      /// is recalculated unless the caller opts out.
      /// </summary>
      void CalcElement(Element element, bool forceCalc = true);

      void CalcProjectWithoutAqwm(Document doc);

      void CalcTopXm();

      FyTable CalcZhdjByXmItem(XmItem xmItem);

      void Calc(CalcType calcType, bool forceCalc = false);

      void CalcXmList(XmList xmList, bool forceCalc = false);

      void CalcActiveSQData();
    }

    public interface ICanLoadView
    {
      bool CanLoadView();
    }

    /// <summary>
    /// One open document together with its active catalog, selection, runner, calculator and
    /// messager.
    /// </summary>
    public interface IDocumentWorkspace : IBaseDocumentWorkspace, IBaseWorkspace
    {
      Document Document { get; set; }

        /// <summary>The identity of the workspace (the index analysis tells the active one by it).</summary>
        string Key { get; }

        GcCatalog ActiveCatalog { get; set; }

        GcCatalog ActivePreCatalog { get; set; }

        IAppWorkspace App { get; }

      /// <summary>
      /// The rows of the active page: their font and marks.
      /// </summary>
      LineOperate ILineOperate { get; }

      /// <summary>
      /// The element operations' own link and drag lists.
      /// </summary>
      ElementOperatePackage IEleOparewPackage { get; }

      /// <summary>
      /// The elements of the active page's rows.
      /// </summary>
      LineFinder IFind { get; }

      /// <summary>
      /// The active page's grid look (grid lines, shading).
      /// </summary>
      SheetsLook Sheets { get; }

      /// <summary>
      /// The rows' source: the active page's item tree (null without one).
      /// </summary>
      object DataSource { get; }

      /// <summary>
      /// The active page's font.
      /// </summary>
      SheetWork ISheetWork { get; }

      /// <summary>
      /// The window's caption of changes.
      /// </summary>
      AppViewCaption IAppView { get; }

      IDataProvider DataProvider { get; }

      string GetGSJD(GcCatalog gccatalog);

      /// <summary>
      /// pFindInOtherDb widens the lookup past the primary database; it is off by default.
      /// </summary>
      System.Collections.Generic.List<RationData> GetFullRation(string pBh, bool pFindInOtherDb = false);

      void AddToMruList();

      IElementSelection Selection { get; }

      /// <summary>
      /// The workspace's model of the type asked: its document, or the document's sub-item work (Fxgc); null for another type.
      /// </summary>
      object GetModel(System.Type type);

      /// <summary>
      /// Sets a price-change step and keeps it in the workspace's history.
      /// </summary>
      RaldaZa.QD2013.QdViewShare.Common.MementoSaveManager SaveManager { get; }

      /// <summary>
      /// Whether the folder of the project's file has, in its sub-folder of that name, a file of the pattern with that name.
      /// </summary>
      bool HaveFile(string folder, string pattern, string fileName);

      /// <summary>
      /// The project's state of work (FinishQd2016: its bill finished, which asks the deduction-file checks).
      /// </summary>
      DbStatus Status { get; set; }

      /// <summary>
      /// The valuation-basis files the project offers (修改局部计价依据): information-price bulletins, labour, machine,
      /// material-price and machine-shift files, each list with its selected file; the project's kind of file; the unit
      /// projects; whether the prefabricated-component prices follow the bulletin.
      /// </summary>
      RaldaZa.QD2013.计价依据.JyjgList<InfoPrice> ListJyjgXxjItem { get; }
      RaldaZa.QD2013.计价依据.JyjgList<RaldaZa.QD2013.计价依据.JyjgRgItem> ListJyjgRgItem { get; }
      RaldaZa.QD2013.计价依据.JyjgList<RaldaZa.QD2013.计价依据.JyjgJxItem> ListJyjgJxItem { get; }
      RaldaZa.QD2013.计价依据.JyjgList<RaldaZa.QD2013.计价依据.类.JgwjItem> ListJyjgCljgItem { get; }
      RaldaZa.QD2013.计价依据.JyjgList<RaldaZa.QD2013.计价依据.类.JgwjItem> ListJyjgJxtbItem { get; }
      InfoPrice SelectedXxj { get; }
      long SelectedXxjIdent { get; }
      long SelectedJxtbIdent { get; }
      long FileType { get; }
      List<Dwgc> Dwgcs { get; }
      bool CogradientYzgjXxj { get; set; }

      bool DoSave();

      bool DoSaveAs();

      void DoClose(bool isSave);

      bool IsDisposed { get; }

      /// <summary>
      /// Opens the views of the workspace's elements (the document's window after a check).
      /// </summary>
      ViewOpenManager ViewOpenManager { get; }

        bool Focused { get; }

      IWsDataContext DataContext { get; }

      void SetEditState(bool readOnly);

        bool IsReadOnly { get; set; }

      IRuner Runer { get; }

      ICalcer Calcer { get; }

      WorkspaceActionFactory ActionFactory { get; }

      SystemSetter SystemSetter { get; }

      DocumentState State { get; }

      string ActiveExpansionViewName { get; set; }

      IMessager Messager { get; }

      string GetFriendlyName();

      void UnDo();

      void ReDo();

      void DoRemoveFromLocations(Element element);

      void DoForward();

      void DoBackward();

      void LocateAction(Element element);

      bool Focus();

      void RefushViews();

      XmHelper XmHelper { get; }

      void InvokeData(InvokeDataObj data);

      event System.EventHandler DocumentChanged;

      event System.EventHandler ActiveCatalogChanged;

      void SpecialtyNameChange(string SpecialtyName);

      /// <summary>
      /// The data model of the view the workspace works in now (e.g. the material summary's
      /// ClhzDataModel); null when that view has none.
      /// </summary>
      object CurrentData { get; set; }

      /// <summary>
      /// 材料汇总中待删除的汇总项与消耗量记录（删除命令读取，删除之后清空）
      /// </summary>
      RaldaZa.QD2013.材料汇总.DelItemModel DelItemMd { get; }

      event EventHandler<EventArgs<InvokeDataObj>> InvokeDataChanged;

      event EventHandler<EventArgs<string>> SpecialtyNameChanged;

      void RefreshNodes();

      void UpdateActions();

      void Invalidate();

      void RefreshCatalog(GcCatalog catalog);

      void GoTofocus(Element element);

      void GoTofocus(IQList list);

      void QDDHExpandNodeByRation(string Ration);

      void ForceResetDock();

      bool IsCatalogChanging();

      bool PerformAction(IWorkspaceAction action);

      /// <summary>
      /// The ID the project's settings are kept under (its file, else its document's identity).
      /// </summary>
      string DatabaseId { get; }

      /// <summary>
      /// The ID the project's worked-out totals are kept under: its DatabaseId.
      /// </summary>
      string LockID { get; }

      /// <summary>
      /// The workspace's setting of that name; null when it is not set.
      /// </summary>
      string GetConfig(string name);

      void SetConfig(string name, string value);

      bool PerformDestAction(string action);

      bool PerformCatalogViewAction(string action);

      void GoTofocusClhz(ClHzItem selectItem);

      void OpenPopProjectInfo();

      void Test99858();

      void DoReLoadHltotalrulefile();

      bool SaveAsTemplete(bool aIsUser);

      void Test5456232();

        System.Windows.Forms.IWin32Window GetWindow();

      void ReCalcUpdate();

      void ChangeToBzLb(string newbzlb, bool isTryLockByBzlb);

      /// <summary>
      /// The full save entry point; by default it shows a wait dialog and checks information before
      /// saving, and isCalcProject controls whether the project is calculated first.
      /// </summary>
      bool DoSave(bool isCalcProject, bool useWaitDlg = true, bool isCheckRyjInfo = true);

      void OnUpdateGcInfo();

      void DoCheckGc(bool isDoInspect, bool isDoCheckRelName, bool showCloseProject = false, bool autoCheck = false);

      IWorkForm WorkForm { get; }

      IFormEditor FormEditor { get; }

      void ShowArea(string areaName);

      bool CheckExistGcTypeCatalog();

      /// <summary>
      /// The workspace form's own data (Control.Tag).
      /// </summary>
      object Tag { get; set; }

      /// <summary>
      /// Brings the workspace form to the front (Form.Activate).
      /// </summary>
      void Activate();

      /// <summary>
      /// The path of the open document's file.
      /// </summary>
      string FileName { get; set; }

      void CloseDocument();

      /// <summary>
      /// Runs the change on this workspace and hands back the memento it returns, for the calling
      /// action to give to the history.
      /// </summary>
      IHistoryMemento DoAction(Func<IDocumentWorkspace, IHistoryMemento> action);

      System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<XmItem>> CurXmItemsDic { get; }

      /// <summary>
      /// Closes the workspace form (Form.Close).
      /// </summary>
      void Close();

      /// <summary>
      /// Raised when the workspace form has closed (Form.FormClosed).
      /// </summary>
      event FormClosedEventHandler FormClosed;

      /// <summary>
      /// Makes the combined-step operation T for this workspace (null when it can not run here).
      /// </summary>
      T CreateCombineAction<T>() where T : RaldaZa.QD2013.QdViewShare.CombineForm.XmOperation, new();

      /// <summary>
      /// 清单导航所读库的数据库（打开的清单库；没有时为 null）
      /// </summary>
      RaldaZa.QD2013.Data.Common.Utils.SqLiteDbHelper IndividualPriceFileProvider { get; }

      /// <summary>
      /// 在 IndividualPriceFileProvider 上查询
      /// </summary>
      System.Data.DataTable ExecuteDataTable(string sql);

      /// <summary>
      /// 在 IndividualPriceFileProvider 上查询一个值；sql 中的 ? 依次取 args
      /// </summary>
      object ExecuteScalar(string sql, object[] args);

      /// <summary>
      /// 导出数据所记的数据版本
      /// </summary>
      string DBVersion();

      /// <summary>
      /// 工程的名称等信息
      /// </summary>
      RaldaZa.QD2013.QDCommon.ProjectInfomation ProjectInfomation { get; }

      /// <summary>
      /// 记下一条系统日志
      /// </summary>
      void RecordSystemLog(string message);

        /// <summary> 工作区记下的显示状态（各行的展开、焦点等） </summary>
        DisplayMementoManager DisplayMementoManager { get; }

        /// <summary> 工作区的计数（后台汇总开始时清零） </summary>
        int Count_Value { get; set; }

        /// <summary> 工作区所选的对象：其工程 </summary>
        object SelectedObject { get; }

        /// <summary> 重新选定对象 selected（工程），各页按它重新显示 </summary>
        void SelectedObjectChanged(object selected);

      /// <summary>
      /// 工作区所运行任务的数据（未设置时为 null）
      /// </summary>
      object TaskData { get; set; }

      /// <summary>
      /// 工作区的文件操作（选取要读入、写出的文件）
      /// </summary>
      WorkspaceFileOperation OP { get; }

      /// <summary>
      /// The project the workspace shows (its document).
      /// </summary>
      RaldaZa.QD2013.Model.Document CurrentProject { get; }

      /// <summary>
      /// The values commands keep on the workspace while it is open (not saved with the project).
      /// </summary>
      WorkspaceRuntimeProperties WorkspaceRuntimeProperties { get; }

      /// <summary>
      /// The windows and panels the workspace hosts.
      /// </summary>
      System.Collections.Generic.IEnumerable<Control> WidgetCollection { get; }

      /// <summary>
      /// The page (view) the workspace shows now; a command's history step names it.
      /// </summary>
      object CurrentTabPage { get; }

      /// <summary>
      /// Runs a monitored piece of work as a command: its step goes on the history.
      /// </summary>
      WorkspaceUndoManager UndoManager { get; }

      /// <summary>
      /// The project's property settings (the project-properties window's rows); null when none
      /// are held.
      /// </summary>
      PropertySettingsModel Property { get; }

      /// <summary>
      /// Keeps the property settings given as the project's.
      /// </summary>
      void SetProperty(PropertySettingsModel property);

      /// <summary>
      /// The workspace's kind: QD for a bill (清单) project.
      /// </summary>
      string WsType { get; }

      /// <summary>
      /// The workspace's configuration.
      /// </summary>
      WorkspaceConfig Config { get; }

      /// <summary>
      /// 当前分部分项: the shown bill page's selection and the project's result info; null when no bill page is shown.
      /// </summary>
      FbFxBase CurFbFxBase { get; }

      /// <summary>
      /// 组价工作: the smart composition lookup's switches of this workspace.
      /// </summary>
      AssembleWork IAssembleWork { get; }

      /// <summary>
      /// Hands the events the workspace triggers (StateChanged, ...) to those who listen.
      /// </summary>
      EventHandleManager EventHandleManager { get; }

      /// <summary>
      /// Hands a message (e.g. 刷新项目界面) to those listening on AcceptMessage.
      /// </summary>
      void SendMessage(string message, object data);

      event RaldaZa.Framework.MessageEvent AcceptMessage;

      /// <summary>
      /// Keeps a panel's command: its BackAction runs after each undo, its ChangeAction after each redo.
      /// </summary>
      void SubscribeCommand(RaldaZa.Framework.CxCommand command);

      /// <summary>
      /// Keeps a panel's command to run when the workspace's steps are cleared.
      /// </summary>
      void ClearSubscribeCommand(RaldaZa.Framework.CxCommand command);

      /// <summary>
      /// A work of that name, not yet started, that hands each object to work in turn.
      /// </summary>
      System.Threading.Tasks.Task CallWork<T>(string name, IEnumerable<T> objects, Action<T> work);

      /// <summary>
      /// Puts steps made outside the action runner on the workspace's history.
      /// </summary>
      HistoryRecorder HistoryRecorder { get; }

      /// <summary>
      /// The project as the 装材汇总 windows see it.
      /// </summary>
      DocumentModel DocumentModel { get; }

      /// <summary>
      /// The workspace's view (its services).
      /// </summary>
      WorkspaceView View { get; }

        /// <summary>
        /// Makes mementos of the document's items (the group conversion dialog keeps the ticked rations' state).
        /// </summary>
        WsMementoFactory CurrentWsMemento { get; }

        /// <summary>
        /// Measures stretches of work on the document.
        /// </summary>
        IPerformanceService PerformanceService { get; }

        /// <summary>
        /// Sets back the state kept by HistoryMemento.SaveToByte.
        /// </summary>
        void RestoreMemento(byte[] data);

      /// <summary>
      /// The single projects (单项工程) of the workspace's document.
      /// </summary>
      IEnumerable<GcCatalog> Projects { get; }

        /// <summary>
        /// The page of the window's book the user is on (its sheet's name and row).
        /// </summary>
        WpBookItem Current { get; }

        /// <summary>
        /// Shows the bill (清单) page of the active catalog.
        /// </summary>
        void ViewToQuote();

      /// <summary>
      /// The view of the project catalog (工程目录) beside the workspace's pages.
      /// </summary>
      GcCatalogView CatalogTreeView { get; }

      /// <summary>
      /// The workspace's history (undo list) the value changes are recorded in.
      /// </summary>
      HistoryStack Barolo { get; }

      /// <summary>
      /// The view of the catalogs' properties (the project catalog view).
      /// </summary>
      GcCatalogView CatalogPropsView { get; }

      /// <summary>
      /// The user's project settings (the property items new catalogs are given).
      /// </summary>
      UserGcSettings UserGcSettings { get; }

      bool IsGcSetsPropsExist(string name);

      void AddGcSetsProp(GcSetsProp prop);

      /// <summary>
      /// The catalog view showing the catalog (made when none is shown yet).
      /// </summary>
      GcCatalogView GetCatalogView(GcCatalog catalog);

      /// <summary>
      /// The changes made since the last commit become a step named so: the project is marked changed.
      /// </summary>
      void UserCommitChanges(string name);

      /// <summary>
      /// Drops what is kept of the changes made since the last commit.
      /// </summary>
      void UserResetChanges();

      /// <summary>
      /// Shows the element the ident names and keeps the place for 向后导航.
      /// </summary>
      void FocusElement(RaldaZa.QD2013.Base.ModelIdent ident);

        /// <summary>
        /// The control the workspace is shown in (the form that owns its pages).
        /// </summary>
        Control OwnerControl { get; }

        /// <summary>
        /// Set while a tool changes many rows at once: the change is told once, after (RaiseDataChanged).
        /// </summary>
        bool SuspendEvent { get; set; }

        /// <summary>
        /// Tells the workspace its data changed: the active page shows it again.
        /// </summary>
        void RaiseDataChanged();

        /// <summary>
        /// The project the document belongs to, with its reader service (the upload window reads it).
        /// </summary>
        ProjectWorkspace ProjectWorkspace { get; }

        /// <summary>
        /// Runs a change and keeps the history step it gives (the windows' changes go through it).
        /// </summary>
        CommandProcessor CommandProcessor { get; }

        /// <summary>
        /// Marks the document as changed (to be saved).
        /// </summary>
        void SetDocumentModified();

        /// <summary>
        /// The engineering model of the document (its bill items), as the bill windows read it.
        /// </summary>
        EngModel EngModel { get; }

        /// <summary>What the project is (its region edition).</summary>
        RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.DocumentXmInfo XmInfo { get; }

        /// <summary>The document's text and content entries.</summary>
        RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.DocumentManager DocumentManager { get; }

        /// <summary>The active element view.</summary>
        RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.ElementView CurrentElementView { get; }

        /// <summary>Opens a write record of the document before a change.</summary>
        void CreateFileWriteRecord();

        /// <summary>Closes the write record: the document is changed.</summary>
        void SaveRecord();

        /// <summary>Calls each ration into the project; false when there is none.</summary>
        bool Insert(System.Collections.Generic.IEnumerable<RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.DeMachineMemento> items);

        /// <summary>The exchange-file export rule the workspace's exports follow.</summary>
        RaldaZa.QD2013.QDBusiness.FjDzType ExportRuleType { get; set; }

        /// <summary>The document's data for an exchange-file export of the given type.</summary>
        RaldaZa.QD2013.WorkSpace.AppAction.IFjdzProvider ExportDzByType(RaldaZa.QD2013.QDBusiness.FjDzType ruleType);

        /// <summary>The options of the reports the workspace exports.</summary>
        RaldaZa.QD2013.WorkSpace.AppAction.ReportExportOptions ExportOptions { get; }

        /// <summary>The file the workspace's reports are written to.</summary>
        string ActiveOutput { get; set; }
        /// <summary>How a fee setting is applied to the project's catalogs.</summary>
        RaldaZa.QD2013.取费设置.QfMode QfMode { get; }
        /// <summary>The spreadsheet in front (the shown view's, else the last opened window's), or null.</summary>
        DevExpress.XtraSpreadsheet.SpreadsheetControl CurrentSpreadsheetControl { get; }

        /// <summary>Whether the project is to be checked again (set after a batch change such as 五支杆分类).</summary>
        WorkspaceCheckEdit CheckEdit { get; }
        /// <summary>Passes a window's request (Refresh, RecordHistory, ...) on to the workspace's listeners.</summary>
        InteractionCommander InteractionCommander { get; }

        /// <summary>What the workspace keeps for the 材料汇总 jobs (its cache, its presenter).</summary>
        RaldaZa.QD2013.材料汇总.DocumentWorkStation CurrentDocumentWorkStation { get; }

        /// <summary>The workspace's document content (its undo list).</summary>
        RaldaZa.QD2013.材料汇总.DocumentContent txtDocumentContent { get; }

        /// <summary>The workspace's grids the 材料汇总 jobs show again.</summary>
        RaldaZa.QD2013.材料汇总.EditorView EditorView { get; }

        /// <summary>The states the window shows its pages in.</summary>
        StateEngine StateEngine { get; }

        /// <summary>The window's panels by name.</summary>
        WorkspaceDockManager DockManager { get; }

        /// <summary>The catalog tree pane.</summary>
        WorkspacePane cxCtrlTreeCatalog { get; }

        /// <summary>The fee (计算费) pages, when open.</summary>
        WorkspacePane GcJsfForm { get; }

        WorkspacePane GcJsfForm2 { get; }

        /// <summary>The rows pane of the page shown.</summary>
        WorkspacePane CxGridView2 { get; }

        /// <summary>What the window is used for.</summary>
        DocumentWorkspaceUiMode _UiMode { get; }

        /// <summary>Works the catalogs' amounts out again and shows them.</summary>
        void UpdateSectionJine();
    }

    /// <summary>
    /// An undo history entry; entries that share a SeriesGuid belong to the same series.
    /// </summary>
    public interface IHistoryMemento
    {
      int Id { get; set; }

      string Name { get; set; }

      void Close();

      void Flush();

      System.Guid SeriesGuid { get; set; }

      /// <summary>
      /// Performs the undo and returns the memento to use for the reverse step.
      /// </summary>
      IHistoryMemento PerformUndo();

      void FocusToElement(Action<object> focusAction);

      /// <summary>
      /// The element records the step puts back.
      /// </summary>
      System.Collections.Generic.List<RaldaZa.QD2013.Model.IMemento> MementoList { get; }
    }

    public interface IInitView
    {
      void Init(IDocumentWorkspace workspace);
    }


    /// <summary>
    /// Material price record; judging by the naming, SQ and SH values come in pairs and
    /// UpdateDjBySqsh derives DJ from them.
    /// </summary>
    public interface IMaterialData : IBaseReadClInfo, IClBh
    {
      int ID { get; }

      double SL { get; }

      double DJ { get; }

      double SQDJ { get; }

      double SHDJ { get; }

      double JJ { get; }

      double SQJJ { get; }

      double SHJJ { get; }

      string PP { get; }

      string CLINFOBH { get; }

      string FDJ { get; }

      string CC { get; }

      string BHSFDJ { get; }

      int Idx { get; set; }

      double CKJ { get; }

      string BZ { get; }

      IList<IMaterialData> GetMaterials();

      string Gyfs { get; set; }

      void UpdateDjBySqsh();

      /// <summary>
      /// The resource line this material was split off; null for a price record.
      /// </summary>
      Model.HLItem Progeny { get; }

      /// <summary>
      /// 数量尾分 mark
      /// </summary>
      string Wf { get; }

      /// <summary>
      /// The category the material goes by.
      /// </summary>
      string EffectiveLb { get; }

      /// <summary>
      /// 调整主材 mark
      /// </summary>
      string TzZZC { get; }

      string PYM { get; }

      string SJTM { get; }

      string MaterialType { get; }

      double bhsDJ { get; }

      string JGM { get; }
    }

    public interface IMaterialDataX
    {
      string DW { get; set; }

      string BH { get; set; }

      string MC { get; set; }

      string PP { get; set; }

      string GG { get; set; }

      string LB { get; set; }

      double SQDJ { get; set; }

      double SHDJ { get; set; }


    }

    public interface IMessager
    {
      void ShowPopMsg(string text, string caption = "提示");
    }


    /// <summary>
    /// Runs actions and element edits through one path so that they can produce history mementos.
    /// </summary>
    public interface IRuner
    {
      bool PerformAction(IWorkspaceAction action);

      bool PerformActionAsync(IWorkspaceAction action);

      bool PerformAction(Func<IDocumentWorkspace, IHistoryMemento> actionFunc, bool isAsync = false);

      /// <summary>
      /// Overloads differ by callback result: no result, an ElementChangeState, or a bool telling
      /// whether a change happened.
      /// </summary>
      bool PerformElementChange<TElement>(TElement element, Action<TElement> func, bool isPropValue = true) where TElement : Element;

      bool PerformElementChange<TElement>(TElement element, Func<TElement, ElementChangeState> func,
        bool isPropValue = true) where TElement : Element;

      bool PerformElementAdd(Element element);

      bool PerformElementAdd(Func<Element> addFunc);

      bool PerformElementDelete(Element e);

      bool PerformElementDelete(IEnumerable<Element> elements);

      /// <summary>
      /// step is a signed offset for the move.
      /// </summary>
      bool PerformElementMoveTo(Element e, int step);

      bool PerformElementChange<TElement>(TElement element, Func<TElement, bool> func, bool isPropValue = true) where TElement : Element;

      /// <summary>
      /// Runs the actions registered under the given group name.
      /// </summary>
      bool PerformAction(string goupName);

      /// <summary>
      /// The document the runner works on (null when none is open).
      /// </summary>
      Document Document { get; }

      /// <summary>
      /// Expanded (true) or collapsed (false) state of the runner's tree nodes, by element ident.
      /// </summary>
      Dictionary<long, bool> UIBookmark { get; }

      /// <summary>
      /// The elements the runner's view works on: the active catalog and all under it (null when none).
      /// </summary>
      RationSuit RationSuit { get; }

      /// <summary>
      /// Whether the document was modified.
      /// </summary>
      bool IsModified { get; set; }

      /// <summary>
      /// Decimal places of quantities shown by the runner's views.
      /// </summary>
      int DotQty { get; }

    }

    public interface IViewExpansion : Framework.Common.IExpansion
    {
      Control GenerateControl();
    }

    public interface IWorkspaceAction : IBaseAction
    {
      /// <summary>
      /// False keeps the runner from performing the action.
      /// </summary>
      bool CanExecute();

      /// <summary>
      /// Whether the runner records the returned memento in the undo list.
      /// </summary>
      bool IsAppendToUndoList { get; }

      /// <summary>
      /// Returns the memento that records the change for undo.
      /// </summary>
      IHistoryMemento PerformAction(IDocumentWorkspace workspace);
    }

    public interface IWsDataContext
    {
      XmItem GetRation(string debh, bool isFindOtherDb = false);

      void SetDefaultCatolog(GcCatalog catalog);
    }
}
