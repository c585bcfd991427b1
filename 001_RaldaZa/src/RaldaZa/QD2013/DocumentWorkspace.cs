using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraVerticalGrid;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.材料;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QdViewShare;
using RaldaZa.QD2013.WorkSpace.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.VisualBasic;
using DevExpress.XtraEditors.Repository;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013
{
    public partial class DocumentWorkspace : System.Windows.Forms.Form, IDocumentWorkspace, IBaseDocumentWorkspace, IBaseWorkspace, IRuner, ICalcer, IMessager
    {
        /// <summary>
        /// The pane of a paired view a docked window sits in: a view docked in one pane shows its results in the other.
        /// </summary>
        public enum DockWorkspaceKind
        {
            None,
            WorkspaceA,
            WorkspaceB
        }

        #region 私有变量
        private DevExpress.XtraTab.XtraTabControl _tcExpansions;
        /// <summary>
        /// Links each tab page in _tcExpansions to the IDocumentViewExpansion it shows.
        /// ActiveExpansionView reads the view for the selected page through it.
        /// </summary>
        private ExpansionsBandHelper<DevExpress.XtraTab.XtraTabPage, DevExpress.XtraTab.XtraTabControl, IDocumentViewExpansion> _expansionsBandHelper;
        private int _pageSelectedChangeLock;
        private bool _isLockByDzExport;
        private RaldaZa.QD2013.Model.Document _document;
        private RaldaZa.QD2013.Model.GcCatalog _activePreCatalog;
        private System.EventHandler<RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.Model.Document>> _documentChanging;
        private System.EventHandler _documentChanged;
        private string _targetK;
        private System.DateTime _lastSaveTime;
        private string _lockrations;
        private bool _isXxb;
        private bool _canEx;
        private System.EventHandler _activeCatalogChanged;
        private System.EventHandler _documentClosedActions;
        private System.EventHandler<RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj>> _invokeDataChanged;
        private System.EventHandler<RaldaZa.Framework.Core.EventArgs<string>> _specialtyNameChanged;
        private System.EventHandler<RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.Model.XmItem>> _activeXmItemChanged;
        private System.EventHandler _refreshZyclConfig;
        private int _catalogChangeLock;
        private bool _forceRefreshCatalog;
        private RaldaZa.QD2013.Model.GcCatalog _activeCatalog;
        private IBaseExpansionView _preView;
        private bool _RefreshActiveExpansionViewing;
        private System.Collections.Generic.Dictionary<RaldaZa.QD2013.Model.Element, System.Collections.Generic.List<RaldaZa.QD2013.QdViewShare.Check.ElementCheckItem>> _checkResult;
        private RaldaZa.QD2013.Interface.INotifies _Notifies;
        private bool _uninited;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer tmrAutoSave;
        private System.Windows.Forms.Panel pnlViews;
        private System.Windows.Forms.Panel pnlClient;
        private System.Windows.Forms.Panel pnlHint;
        private System.Windows.Forms.Label lblHint;
        private System.Windows.Forms.Button btnCloseHint;
        private System.Windows.Forms.Panel panel1;
        private cxSplitter cxSplitter1;
        private System.Windows.Forms.Timer timerStartCheckDoc;
        #endregion

        #region 单位项目相关的变量
        private string _targetZj;
        private RaldaZa.QD2013.Model.GcCatalog _jzzjBeforeActiveCatalog;
        private bool _isAfterFyxtzAutoCheck;
        #endregion

        public static readonly System.DateTime NeverSavedDateTime;

        /// <summary>
        /// Builds the parts of the form its members read: the views panel holding the tab control of
        /// the views with the helper that binds the views to its pages, the undo history and the location stack.
        /// </summary>
        public DocumentWorkspace()
        {
            this.pnlViews = new System.Windows.Forms.Panel();
            this.pnlViews.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tcExpansions = new DevExpress.XtraTab.XtraTabControl();
            this._tcExpansions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlViews.Controls.Add(this._tcExpansions);
            this.Controls.Add(this.pnlViews);
            // The views' pages are the tabs of _tcExpansions, made from the view expansions of the plugin folder
            // (SystemData\Plugin, QdPath.GetSystemPluginPath) and of the program's modules, ordered and shown by the
            // workspace's tab-page layout.
            this._expansionsBandHelper = new ExpansionsBandHelper<DevExpress.XtraTab.XtraTabPage, DevExpress.XtraTab.XtraTabControl, IDocumentViewExpansion>(
                new XtraPageViewControl(this._tcExpansions), this, "DocumentWorkspace", System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "SystemData", "Plugin"), "DocumentWorkspace");
            this.History = new HistoryStack();
            this.Locations = new LocationStack();
            // The workspace's calculation engine (its ICalcer members hand on to it).
            this._calctor = new RaldaZa.QD2013.PrjCalc.ProjectCalcHelper();
        }

        #region 方法
        private void ElementNotifyOnHandler(RaldaZa.QD2013.Model.Element element, RaldaZa.QD2013.QDBusiness.Notify.ElementNotifyType notifytype, System.DateTime dt, bool addIntoRyjxx = true) {
        }

        private void ElementsNotifyOnHandler(System.Collections.Generic.IEnumerable<RaldaZa.QD2013.Model.Element> elements, RaldaZa.QD2013.QDBusiness.Notify.ElementNotifyType notifytype, System.DateTime dt, bool isEndList = false) {
        }
        DevExpress.XtraEditors.StyleController styleController1;

        private void CreateTimers() {
        }
        System.Windows.Forms.Button btnUnlock;
        System.Windows.Forms.FlowLayoutPanel pnlHintInfo;
        System.Windows.Forms.Panel pnlRealTimeDisplayGcInfo;
        System.Windows.Forms.Label label3;
        System.Windows.Forms.Label label2;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.TextBox tbZjDiff;
        System.Windows.Forms.TextBox tbTargetZj;
        System.Windows.Forms.TextBox tbCurTotalZj;
        GcCatalogView gcCatalogView;
        System.Windows.Forms.Button btnRefreshZj;
        private void timerOfCaleAndUpdateGczjInfo_Tick(object sender, System.EventArgs e) {
        }

        private int _calcAndUpdateGczjInfoLock;
        private System.Threading.CancellationTokenSource _calcAndUpdateGczjInfoCancellation;
        private int _calcStoping;

        /// <summary>
        /// 暂停异步算
        /// </summary>
        public void StopAsyncCalc() {
        }

        /// <summary>
        /// 恢复异步算
        /// </summary>
        public void ReSetAsyncCalc() {
        }

        private void TryCalcAndUpdateGczjInfo() {
        }

        /// <summary>
        /// 辅助方法，用于计算用户输入
        /// </summary>
        public void DoIdle(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// 辅助方法，用于以比较小巧的编辑弹出框方式编辑，支持特殊“单位项目“中的”目标造价“
        /// </summary>
        public void OpenPopProjectInfo() {
        }

        void RefushProjectInfo() {
        }

        /// <summary>
        /// The project's pages are made read-only or editable again: each view shown in the
        /// workspace's tabs is told (IBaseExpansionView.SetEditState).
        /// </summary>
        public void SetEditState(bool readOnly) {
            _isReadOnly = readOnly;
            ForEachExpansionView(view => view.SetEditState(readOnly));
        }

        /// <summary>
        /// Each view shown in the workspace's tabs.
        /// </summary>
        private void ForEachExpansionView(System.Action<IBaseExpansionView> action) {
            if (_tcExpansions == null)
                return;
            foreach (DevExpress.XtraTab.XtraTabPage page in _tcExpansions.TabPages)
            {
                IBaseExpansionView view = _expansionsBandHelper.GetControl(page);
                if (view != null)
                    action(view);
            }
        }

        #endregion
        #region 公有属性
        /// <summary>
        /// The form implements IRuner, ICalcer and IMessager itself. These properties hand out the
        /// same instance typed by role, so callers depend only on the interface they use.
        /// </summary>
        public IRuner Runer { get { return this; } }

        public ICalcer Calcer { get { return this; } }

        public IMessager Messager { get { return this; } }

        /// <summary>
        /// The data provider of the main window the workspace belongs to.
        /// </summary>
        public IDataProvider DataProvider {
            get { return _appWorkspace != null ? _appWorkspace.DataProvider : null; }
        }

        IElementSelection _selection;
        public IElementSelection Selection {
            get
            {
                // Created on first read and then reused for the life of the workspace. Every
                // caller gets the same selection object bound to this workspace.
                if (_selection == null)
                {
                    _selection = new ElementSelection(this);
                }

                return _selection;
            }
        }

        IWsDataContext _dataContext;
        public IWsDataContext DataContext {
            get
            {
                // Same lazy pattern as Selection: one data context per workspace, built on first
                // use and bound to this instance.
                if (_dataContext == null)
                {
                    _dataContext = new WsDataContext(this);
                }

                return _dataContext;
            }
        }

        XmHelper _xmHelper;
        public XmHelper XmHelper {
            get
            {
                // The helper is built on first read with this workspace and kept. Later reads
                // never create a second one.
                if (_xmHelper == null)
                    _xmHelper = new XmHelper(this);
                return _xmHelper;
            }
        }
        #endregion

        #region 公有方法

        public void GoTofocusPage(string pageName) {
        }
        public void GoTofocusPage(string pageName, string optionStr) {
        }

        public void GoTofocus(RaldaZa.Framework.Core.IQList list) {
        }

        /// <summary>
        /// Goes to the element: its catalog (the element itself when it is one) becomes the active
        /// catalog and the active view goes to it (an undone step focuses its element this way).
        /// </summary>
        public void GoTofocus(RaldaZa.QD2013.Model.Element element) {
            RaldaZa.QD2013.Model.GcCatalog catalog = element as RaldaZa.QD2013.Model.GcCatalog ?? element.Catalog;
            if (catalog != null)
                ActiveCatalog = catalog;
            BaseExpansionView view = ActiveExpansionView as BaseExpansionView;
            if (view != null)
                view.GoTofocus(element);
        }

        public void GoTofocus(RaldaZa.QD2013.Model.Element element, object view) {
        }

        public void GoTofocus(RaldaZa.QD2013.Model.Element element, string optionStr) {
        }

        private void GoTofocusOutView(RaldaZa.QD2013.Model.Element element, out BaseExpansionView view) {
            view = null;
        }

        /// <summary>
        /// 外部跳转, view为QView或者FView类型类型,具体判定可参考项目业务逻辑
        /// </summary>
        public void GoToView(RaldaZa.QD2013.Model.GcCatalog destgc, RaldaZa.QD2013.Model.Element element, out object view) {
            view = null;;
        }

        private DevExpress.XtraTab.XtraTabPage GetPage(RaldaZa.QD2013.Model.Element element, RaldaZa.QD2013.Model.GcCatalog destgc) {
            return default(DevExpress.XtraTab.XtraTabPage);
        }
        #endregion

        /// <summary>
        /// 定位一个界面
        /// </summary>
        public void OpenPageAfterRefreshData(string pageName) {
        }
        public void ClosePageAfterRefreshData(string pageName) {
        }

        /// <summary>
        /// 执行QD文档相关操作
        /// </summary>
        public bool PerformDestAction(string action)
        {
            return false;;
        }
        /// <summary>
        /// 执行检查
        /// </summary>
        public bool PerformCatalogViewAction(string action)
        {
            return false;;
        }

        public void GoTofocusClhz(RaldaZa.QD2013.Model.工具类.ClHz.ClHzItem element) {
        }
        public bool GoTo(RaldaZa.QD2013.Base.ViewLocation location) {
            return false;;
        }

        #region 获取完整定额
        /// <summary>
        /// 获取当前完整的基础定额信息(避免由于子目使用了基预没有获取到完整的基预信息)
        /// </summary>
        /// <param name="pFindInOtherDb">是否需要从其他数据库搜索基础定额(主要针对复制黏贴内容)</param>
        public System.Collections.Generic.List<RationData> GetFullRation(string pBh, bool pFindInOtherDb = false)
        {
            return null;;
        }
        #endregion        

        #region 计价

        /// <summary>
        /// 计算引擎
        /// </summary>
        public RaldaZa.QD2013.PrjCalc.IProjectCalctorHelper Calctor {
            get
            {
                // The calculation engine is read-only from outside. The getter returns the
                // _calctor field as is and builds nothing, so it can be null until that field is
                // set.
                return _calctor;
            }
        }

        /// <summary>
        /// 计算前的准备工作
        /// </summary>
        public void BeforeCalc() {
            // The background calculation pauses while a calculation runs.
            StopAsyncCalc();
        }

        /// <summary>
        /// 计算完成以后需要处理的事情
        /// </summary>
        public void AfterCalc() {
            ReSetAsyncCalc();
        }

        /// <summary>
        /// 计算工料机(不包括其他指标，用了这个方法，其他指标也会算出来)
        /// </summary>
        /// <param name="forceCalc">是否强制计算</param>
        public void CalcProject(bool forceCalc = false, System.Nullable<System.Threading.CancellationToken> token = null) {
            if (Document == null || _calctor == null)
                return;
            RaldaZa.QD2013.PrjCalc.CalcParams calcParams = new RaldaZa.QD2013.PrjCalc.CalcParams { 是否强制计算 = forceCalc };
            if (token.HasValue)
                calcParams.CancellationTokenSource = System.Threading.CancellationTokenSource.CreateLinkedTokenSource(token.Value);
            BeforeCalc();
            try
            {
                _calctor.Calc(Document, calcParams);
            }
            finally
            {
                AfterCalc();
            }
        }

        /// <summary>
        /// 计算当前激活分部
        /// </summary>
        /// <param name="forceCalc">是否强制重算</param>
        public void CalcActiveCatalog(bool forceCalc = false) {
            if (ActiveCatalog != null)
                CalcElement(ActiveCatalog, forceCalc);
        }

        /// <summary>
        /// 计算施组数据
        /// </summary>
        public void CalcSQ() {
            if (Document != null && _calctor != null)
                _calctor.DoCalcSQData(Document);
        }

        /// <summary>
        /// 计算当前分部逻辑
        /// </summary>
        public void CalcActiveCatalogOfBcphj() {
            RaldaZa.QD2013.Model.GcCatalog catalog = ActiveCatalog;
            if (catalog == null || _calctor == null)
                return;
            // The engine hands each line of the active catalog's items (and of their child items) to its action.
            _calctor.CalcHLxOfBcphj((calcHl, b1, b2) =>
            {
                System.Action<RaldaZa.QD2013.Model.XmList> walk = null;
                walk = xms =>
                {
                    foreach (RaldaZa.QD2013.Model.XmItem xm in xms)
                    {
                        foreach (RaldaZa.QD2013.Model.HLItem hl in xm.HLItems)
                            calcHl(hl);
                        walk(xm.XmItems);
                    }
                };
                walk(catalog.XmItems);
            });
        }

        /// <summary>
        /// 计算单项工程、单位工程模板下的单项或者单位
        /// </summary>
        public void CalcXmList(RaldaZa.QD2013.Model.XmList xmList, bool forceCalc = false) {
            if (xmList != null && _calctor != null)
                _calctor.Calc(xmList, new RaldaZa.QD2013.PrjCalc.CalcParams { 是否强制计算 = forceCalc });
        }

        /// <summary>
        /// 计算总项、单项、单位、分部分项，根据计算类型来定
        /// </summary>
        public void Calc(CalcType calcType, bool forceCalc = false) {
            switch (calcType)
            {
                case CalcType.Project:
                    CalcProject(forceCalc);
                    break;
                case CalcType.Gshz:
                    if (Document != null && _calctor != null)
                        _calctor.DoCalcGsFyCx(Document);
                    break;
                default:
                    // The sections (分部分项, 措施, 其他, 造价汇总) are parts of the active catalog's calculation.
                    CalcActiveCatalog(forceCalc);
                    break;
            }
        }

        /// <summary>
        /// 计算（控制计算前、计算后事件接口的执行）
        /// </summary>
        public void CalcElement(RaldaZa.QD2013.Model.Element element, bool forceCalc = true) {
            if (element == null || _calctor == null)
                return;
            BeforeCalc();
            try
            {
                _calctor.Calc(element, new RaldaZa.QD2013.PrjCalc.CalcParams { 是否强制计算 = forceCalc });
            }
            finally
            {
                AfterCalc();
            }
        }

        #endregion

        public void CalcProjectWithoutAqwm(RaldaZa.QD2013.Model.Document doc) {
            if (doc == null || _calctor == null)
                return;
            // The whole project without adjusting the safety and civilized construction fee rates (安全文明施工费).
            _calctor.Calc(doc, new RaldaZa.QD2013.PrjCalc.CalcParams { 是否自动调整安全文明施工费费率 = false, 是否锁定并自动调整安全文明施工费费率 = false });
        }

        /// <summary>
        /// 计算子单位工程列表
        /// </summary>
        public RaldaZa.QD2013.Model.FyTable CalcZhdjByXmItem(RaldaZa.QD2013.Model.XmItem xmItem) {
            if (xmItem == null || _calctor == null)
                return default(RaldaZa.QD2013.Model.FyTable);
            return _calctor.CalcZhdjByXmItem(xmItem);
        }

        public void CalcTopXm() {
            // Each top item of the active catalog.
            if (ActiveCatalog == null)
                return;
            foreach (RaldaZa.QD2013.Model.XmItem xm in ActiveCatalog.XmItems)
                CalcElement(xm);
        }

        /// <summary>
        /// 刷新界面节点
        /// </summary>
        public void RefreshNodes() {
            RefreshCatalog(ActiveCatalog);
        }

        /// <summary>
        /// 是否只读
        /// </summary>
        public bool IsReadOnly {
            get
            {
                // The setter only stores the flag. Changing it does not switch any editor or
                // control by itself.
                return _isReadOnly;
            }
            set { _isReadOnly = value; }
        }

        bool _isReadOnly;
        /// <summary>
        /// 是否在审查大智慧导出界面被锁定了
        /// </summary>
        public bool IsLockByDzExport {
            // A plain flag with no side effects; reading or writing it changes nothing else in the
            // workspace.
            get { return _isLockByDzExport; }
            set { _isLockByDzExport = value; }
        }

        #region 人机交互

        /// <summary>
        /// 显示自动关闭的提示框
        /// </summary>
        /// <param name="text">提示框文字</param>
        /// <param name="caption">提示框标题</param>
        public void ShowPopMsg(string text, string caption = "提示") {
        }

        /// <summary>
        /// 绑定或者刷新工作台按钮操作
        /// </summary>
        public void UpdateActions() {
        }
        #endregion

        #region 数据调用工作维护

        public void InvokeData(RaldaZa.QD2013.QDCommon.InvokeDataObj data) {
            // The views that take called data (the bill page takes a ration) hear of it.
            if (data != null && _invokeDataChanged != null)
                _invokeDataChanged(this, new RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj>(data));
        }
        public void SpecialtyNameChange(string data) {
            // The views that follow the specialty (a navigation pane changed to another) hear of it.
            if (_specialtyNameChanged != null)
                _specialtyNameChanged(this, new RaldaZa.Framework.Core.EventArgs<string>(data));
        }
        #endregion

        /// <summary>
        /// 当前激活分部的前一个分部
        /// </summary>
        public RaldaZa.QD2013.Model.GcCatalog ActivePreCatalog {
            // A plain stored reference. Nothing here keeps it in step with ActiveCatalog; whoever
            // changes the active catalog must set it.
            get { return _activePreCatalog; }
            set { _activePreCatalog = value; }
        }



        #region IBaseDocumentWorkspace 成员

        public IAppWorkspace App {
            get
            {
                // App and AppWorkspace share the _appWorkspace field, so assigning AppWorkspace
                // changes what App returns.
                return _appWorkspace;
            }
        }

        /// <summary>
        /// Hidden from the designer property grid so this runtime-only state is not shown as a
        /// design property.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override bool Focused {
            get
            {
                // && binds tighter than ||. The views panel is asked only once the window handle
                // exists, and the form's own focus state is the fallback. The workspace reports
                // focus when the views panel holds it, even if the form itself does not.
                return IsHandleCreated && pnlViews.Focused || base.Focused;
            }
        }

        /// <summary>
        /// The name the workspace shows for its document (Document.DefaultName); empty without one.
        /// </summary>
        public string GetFriendlyName() {
            return _document != null ? _document.DefaultName : string.Empty;
        }

        /// <summary>
        /// Undoes the last recorded step of the history (its memento's undo); the document then
        /// has changes to save and the catalog tree and the active view show them.
        /// </summary>
        public void UnDo() {
            if (History.Undo()) {
                OnHistoryChanged();
                RunSubscribedCommands(true);
            }
        }

        /// <summary>
        /// Redoes the last undone step (the memento its undo gave back).
        /// </summary>
        public void ReDo() {
            if (History.Redo()) {
                OnHistoryChanged();
                RunSubscribedCommands(false);
            }
        }

        private void OnHistoryChanged() {
            MarkDocumentChanged();
            RefreshActiveExpansionView();
        }

        /// <summary>
        /// Goes back to the location before the present one (the top of the location stack's
        /// backward stack is where the workspace stands).
        /// </summary>
        public void DoBackward() {
            Locations.StepBackward();
            LocateTopOfBackward();
        }

        private void LocateTopOfBackward() {
            if (Locations.BackwardStack.Count > 0)
                Locations.BackwardStack[Locations.BackwardStack.Count - 1].DoLocate();
        }
        public void DoRemoveFromLocations(RaldaZa.QD2013.Model.Element element) {
        }

        /// <summary>
        /// Goes forward again to the location left by DoBackward.
        /// </summary>
        public void DoForward() {
            Locations.StepForward();
            LocateTopOfBackward();
        }

        public event System.EventHandler<RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.Model.Document>> DocumentChanging {
            add
            {
                // Custom accessors keep subscribers in _documentChanging, so any raise has to go
                // through that field.
                _documentChanging += value;
            }
            remove
            {
                _documentChanging -= value;
            }
        }

        private void OnDocumentChanging(RaldaZa.QD2013.Model.Document newDocument) {
            if (_documentChanging != null)
                _documentChanging(this, new RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.Model.Document>(newDocument));
        }

        public event System.EventHandler DocumentChanged {
            add
            {
                // Subscribers are kept in _documentChanged. Adding the same handler twice makes it
                // run twice when the delegate is invoked.
                _documentChanged += value;
            }
            remove
            {
                _documentChanged -= value;
            }
        }

        private void OnDocumentChanged() {
            if (_documentChanged != null)
                _documentChanged(this, System.EventArgs.Empty);
        }

        private void OnDocumentContentChanged() {
        }

        public string targetK {
            get
            {
                return _targetK;
            }
            set
            {
                // With a document loaded, the value is written through to the document's
                // AqgcTargetK as well. Without one, only the local field keeps it.
                if (_document != null)
                    _document.AqgcTargetK = value;
                // The field is set in both cases, so the getter returns the last assigned value
                // even when no document was open.
                _targetK = value;
            }
        }

        /// <summary>
        /// 当前工作区管理的Document
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public RaldaZa.QD2013.Model.Document Document {

            get
            {
                return _document;
            }
            set { DocumentSetImpl(value); }
        }

        /// <summary>
        /// 什么时候满足枷锁条件，枷锁
        /// </summary>
        private void LockSet() {
        }

        /// <summary>
        /// 信息表和简表，使用代号0
        /// </summary>
        internal bool isXXB {
            get { return _isXxb; }
            // A plain flag with no side effects beyond storing the value.
            set { _isXxb = value; }
        }

        public bool CanEx {
            get { return _canEx; }
            set { _canEx = value; }
        }
        /// <summary>
        /// 加锁检查
        /// </summary>
        private void LockCheck() {
        }
        /// <summary>
        /// 锁定再次检查
        /// </summary>
        private bool LockAgainCheck() {
            return default(bool);
        }

        public void Test99858() {
        }
        public void Test5456232() {
        }

        /// <summary>
        /// The window that shows the workspace (its work form while that is open, else the main
        /// window), to own the dialogs opened from it.
        /// </summary>
        public System.Windows.Forms.IWin32Window GetWindow() {
            if (_workForm != null && !_workForm.IsDisposed)
                return _workForm;
            return _appWorkspace;
        }

        #endregion

        #region 内部实现

        /// <summary>
        /// 文档是否已经改变
        /// </summary>
        private void DocumentSetImpl(RaldaZa.QD2013.Model.Document value) {
            // The workspace's listeners hear of the new document before and after it is taken.
            if (value == _document)
                return;
            OnDocumentChanging(value);
            _document = value;
            if (value != null) value.Workspace = this;
            if (!IsDisposed)
                RefreshCatalog(_activeCatalog);
            OnDocumentChanged();
        }

        /// <summary>
        /// 检查打开的文档
        /// </summary>
        /// <param name="autoCheck">是否是自动检查</param>
        private void InspectDocument(bool autoCheck) {
        }
        private void InspectDocument(RaldaZa.QD2013.Model.Document _doc, bool autoCheck) {
        }
        private void AutoPerformAction(bool autoCheck, bool isNeedCheckAndFix) {
        }


        protected override void OnSizeChanged(System.EventArgs e) {
            // The base call raises SizeChanged. Without it, handlers subscribed to the form's size
            // change would never run.
            base.OnSizeChanged(e);
        }
        protected override void OnResize(System.EventArgs e)
        {
            // The base call raises Resize and drives layout of docked children such as the view
            // panels; skipping it would leave them unsized.
            base.OnResize(e);;
        }

        /// <summary>
        /// The runner performs an action only when the action says it can run (CanExecute).
        /// </summary>
        private bool CheckCanExeAction(IWorkspaceAction action) {
            return action != null && action.CanExecute();
        }

        /// <summary>
        /// As the main window runs an action asynchronously (AppWorkspace.PerformActionAsync): on a
        /// thread of its own, which hands the action to the workspace's thread; true when it was
        /// started.
        /// </summary>
        public bool PerformActionAsync(IWorkspaceAction action) {
            if (!CheckCanExeAction(action))
                return false;
            new Thread(delegate()
            {
                if (InvokeRequired)
                    Invoke(new System.Func<IWorkspaceAction, bool>(PerformAction), action);
                else
                    PerformAction(action);
            })
            {
                CurrentCulture = Thread.CurrentThread.CurrentCulture
            }.Start();
            return true;
        }

        /// <summary>
        /// Runs the action on this workspace; the memento it returns is the step's history entry
        /// (kept for undo unless the action says otherwise) and the document has changes to save.
        /// An action returning null, or the NullHistoryMemento of a command that changes no data, changed
        /// nothing to record. False when the action can not run.
        /// </summary>
        public bool PerformAction(IWorkspaceAction action) {
            if (!CheckCanExeAction(action))
                return false;
            if (action is DocumentWorkspaceAction)
                ((DocumentWorkspaceAction)action).SetWorkspace(this);
            string outerActionName = CurrentActionName;
            object[] cmds = action.GetType().GetCustomAttributes(typeof(CmdAttribute), false);
            CurrentActionName = cmds.Length == 0 ? null : ((CmdAttribute)cmds[0]).Name;
            IHistoryMemento memento;
            try {
                memento = action.PerformAction(this);
            } finally {
                CurrentActionName = outerActionName;
            }
            // A command's record redoes the command on the workspace it ran on.
            if (memento is SingleCmdMemento)
                ((SingleCmdMemento)memento).Workspace = this;
            if (memento != null && !(memento is RaldaZa.QD2013.HistoryMementos.NullHistoryMemento))
            {
                if (action.IsAppendToUndoList)
                    History.PushNewMemento(memento);
                MarkDocumentChanged(!action.GetType().IsDefined(typeof(DisableAutoCalcAttribute), false));
            }
            return true;
        }

        /// <summary>
        /// The workspace's document has changes to save (IsModified, and the dirty flag the close
        /// and save paths read); with calc (unless a command carries [DisableAutoCalc]) the project
        /// is calculated as the main window calculates it (DataProvider.DoCalcDocumentEx): its
        /// amounts follow each change.
        /// </summary>
        private void MarkDocumentChanged(bool calc = true) {
            if (_document == null)
                return;
            IsModified = true;
            _document.DirtyFlags.Dirty = true;
            if (calc && DataProvider != null)
                DataProvider.DoCalcDocumentEx(_document);
        }

        /// <summary>
        /// A recorded element change becomes one step of the history.
        /// </summary>
        private void RecordElementChange(string name, RaldaZa.QD2013.Model.IMemento memento) {
            if (memento == null)
                return;
            History.PushNewMemento(new RaldaZa.QD2013.HistoryMementos.ElementHistoryMemento(name, memento));
            MarkDocumentChanged();
        }
        public bool PerformAction(string goupName) {
            return default(bool);
        }
        /// <summary>
        /// Runs the function on this workspace (at once, also when isAsync); the memento it returns
        /// is the step's history entry, as for an action. False when there is no function.
        /// </summary>
        public bool PerformAction(System.Func<IDocumentWorkspace, IHistoryMemento> actionFunc, bool isAsync = false) {
            if (actionFunc == null)
                return false;
            IHistoryMemento memento = actionFunc(this);
            if (memento != null && !(memento is RaldaZa.QD2013.HistoryMementos.NullHistoryMemento))
            {
                History.PushNewMemento(memento);
                MarkDocumentChanged();
            }
            return true;
        }
        /// <summary>
        /// Shows the element (GoTofocus); the place is kept on the location stack for
        /// 向后导航/向前导航.
        /// </summary>
        public void LocateAction(RaldaZa.QD2013.Model.Element element) {
            GoTofocus(element);
            Locations.PushNewLocation(element);
        }

        /// <summary>
        /// The element, already placed in its list, is recorded as added.
        /// </summary>
        public bool PerformElementAdd(RaldaZa.QD2013.Model.Element element) {
            return PerformElementAdd(() => element);
        }

        /// <summary>
        /// The function adds an element and returns it (null: nothing was added).
        /// </summary>
        public bool PerformElementAdd(System.Func<RaldaZa.QD2013.Model.Element> addFunc) {
            RaldaZa.QD2013.Model.Element element = addFunc();
            if (element == null)
                return false;
            RecordElementChange("增加", new RaldaZa.QD2013.Model.ElementAddMemento(element));
            return true;
        }

        /// <summary>
        /// Deletes the element (Element.BeforeDelete takes it out of its list); undo puts it back.
        /// </summary>
        public bool PerformElementDelete(RaldaZa.QD2013.Model.Element e) {
            return PerformElementDelete(new[] { e });
        }

        /// <summary>
        /// Deletes the elements, as one step of the history.
        /// </summary>
        public bool PerformElementDelete(System.Collections.Generic.IEnumerable<RaldaZa.QD2013.Model.Element> elements) {
            System.Collections.Generic.List<RaldaZa.QD2013.Model.IMemento> mementos = new System.Collections.Generic.List<RaldaZa.QD2013.Model.IMemento>();
            foreach (RaldaZa.QD2013.Model.Element element in elements)
            {
                if (element.Deleted)
                    continue;
                mementos.Add(new RaldaZa.QD2013.Model.ElementDeleteMemento(element));
                element.BeforeDelete();
            }
            if (mementos.Count == 0)
                return false;
            History.PushNewMemento(new RaldaZa.QD2013.HistoryMementos.ElementHistoryMementoGroup("删除", mementos));
            MarkDocumentChanged();
            return true;
        }

        /// <summary>
        /// Moves the element by step places in its list; undo puts it back at its place.
        /// </summary>
        public bool PerformElementMoveTo(RaldaZa.QD2013.Model.Element e, int step) {
            RaldaZa.QD2013.Model.ElementPostionMemento memento = new RaldaZa.QD2013.Model.ElementPostionMemento(e);
            if (!e.MoveTo(step))
                return false;
            RecordElementChange("移动", memento);
            return true;
        }

        /// <summary>
        /// Runs the change; with isPropValue the element's property values before it are kept
        /// (ElementPropsMementoBuilder) and the changed ones recorded as a step.
        /// </summary>
        public bool PerformElementChange<TElement>(TElement element, System.Action<TElement> func, bool isPropValue = true) where TElement : RaldaZa.QD2013.Model.Element {
            return PerformElementChange(element, x => { func(x); return true; }, isPropValue);
        }

        /// <summary>
        /// The function tells whether it changed the element; only a change is recorded.
        /// </summary>
        public bool PerformElementChange<TElement>(TElement element, System.Func<TElement, bool> func, bool isPropValue = true) where TElement : RaldaZa.QD2013.Model.Element {
            RaldaZa.QD2013.Model.ElementPropsMementoBuilder builder = isPropValue ? new RaldaZa.QD2013.Model.ElementPropsMementoBuilder(element) : null;
            if (!func(element))
                return false;
            if (builder != null)
                RecordElementChange("修改", builder.GenMemento());
            return true;
        }

        /// <summary>
        /// The function gives the element's change state; ElementChangeState.None is no change.
        /// </summary>
        public bool PerformElementChange<TElement>(TElement element, System.Func<TElement, ElementChangeState> func, bool isPropValue = true) where TElement : RaldaZa.QD2013.Model.Element {
            return PerformElementChange(element, x => func(x) != ElementChangeState.None, isPropValue);
        }
        public IHistoryMemento DoAction(System.Func<IDocumentWorkspace, IHistoryMemento> action) {
            return action(this);
        }
        public bool PerformElementAction<TElement>(TElement element, System.Action<TElement> func, System.Func<IHistoryMemento> funcHt) where TElement : RaldaZa.QD2013.Model.Element {
            return default(bool);
        }

        /// <summary>
        /// 刷新视图内容（界面加载和激活视图是会准备好数据源）
        /// </summary>
        public void RefushViews() {
        }

        /// <summary>
        /// 执行操作
        /// </summary>
        public void PerformAction(System.Type actionType, string newName) {
        }

        /// <summary>
        /// 计时器,自动保存文件
        /// </summary>
        private void tmrAutoSave_Tick(object sender, System.EventArgs e) {
        }
        #endregion
        #region 事件处理
        public event System.EventHandler ActiveCatalogChanged {
            add
            {
                // Handlers for ActiveCatalogChanged live in _activeCatalogChanged. Removing a
                // handler that was never added is a no-op for delegate removal.
                _activeCatalogChanged += value;
            }
            remove
            {
                _activeCatalogChanged -= value;
            }
        }

        /// <summary>
        /// 业务中相关窗体缓存数据
        /// </summary>
        public event System.EventHandler DocumentClosedActions {
            add
            {
                // Handlers are stored in _documentClosedActions, the field behind
                // OnDocumentClosedActions.
                _documentClosedActions += value;
            }
            remove
            {
                _documentClosedActions -= value;
            }
        }

        /// <summary>
        /// 业务中相关窗体缓存数据
        /// </summary>
        public void OnDocumentClosedActions() {
        }

        /// <summary>
        /// IDataProvider使用的一个事件
        /// </summary>
        public event System.EventHandler<RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj>> InvokeDataChanged {
            add
            {
                // Handlers are stored in _invokeDataChanged, the field behind this event raised
                // for data invocations.
                _invokeDataChanged += value;
            }
            remove
            {
                _invokeDataChanged -= value;
            }
        }
        /// <summary>
        /// 专业名称发生变化
        /// </summary>
        public event System.EventHandler<RaldaZa.Framework.Core.EventArgs<string>> SpecialtyNameChanged {
            add
            {
                // Handlers are stored in _specialtyNameChanged; the event argument carries the new
                // name as a string.
                _specialtyNameChanged += value;
            }
            remove
            {
                _specialtyNameChanged -= value;
            }
        }

        public event System.EventHandler<RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.Model.XmItem>> ActiveXmItemChanged {
            add
            {
                // Handlers are stored in _activeXmItemChanged; the argument carries the XmItem
                // that became active.
                _activeXmItemChanged += value;
            }
            remove
            {
                _activeXmItemChanged -= value;
            }
        }

        public void OnActiveXmItemChanged(RaldaZa.QD2013.Model.XmItem xmItem) {
            _activeXmItemChanged?.Invoke(this, new RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.Model.XmItem>(xmItem));
        }

        /// <summary>
        /// IDataProvider使用的一个事件
        /// </summary>
        public event System.EventHandler RefreshZyclConfig {
            add
            {
                // Handlers are stored in _refreshZyclConfig, the field behind OnRefreshZyclConfig.
                _refreshZyclConfig += value;
            }
            remove
            {
                _refreshZyclConfig -= value;
            }
        }

        public void OnRefreshZyclConfig() {
        }
        #endregion
        #region 工具内部实现

        private string GetFilter() {
            return default(string);
        }
        #endregion

        /// <summary>
        /// 刷新当前已经激活的页面
        /// </summary>
        public void RefreshView(bool isOnlyRepaint = false) {
            IBaseExpansionView view = ActiveExpansionView;
            if (view != null)
                view.RefreshView(isOnlyRepaint);
        }

        /// <summary>
        /// 刷新分部列表
        /// </summary>
        /// <param name="catalog"></param>
        public void RefreshCatalog(RaldaZa.QD2013.Model.GcCatalog catalog) {
            // The catalog view stands above the views' pages, made with the first list it shows.
            if (gcCatalogView == null)
            {
                gcCatalogView = new GcCatalogView(this);
                cxSplitter1 = new cxSplitter();
                cxSplitter1.Dock = System.Windows.Forms.DockStyle.Top;
                this.Controls.Add(cxSplitter1);
                this.Controls.Add(gcCatalogView);
            }
            gcCatalogView.RefreshCatalogs(catalog);
        }

        public bool IsCatalogChanging() {
            return default(bool);
        }
        /// <summary>
        /// Shows the views' pages for the new active catalog, keeping the page shown when the layout still shows it.
        /// </summary>
        private void OnCatalogChanged() {
            _tcExpansions.SelectedTabPage = _expansionsBandHelper.GenPages(GetFilter(), _tcExpansions.SelectedTabPage);
            _activeCatalogChanged?.Invoke(this, System.EventArgs.Empty);
        }

        #region ActiveCatalog（当前分部）
        /// <summary>
        /// 当前分部
        /// </summary>
        public RaldaZa.QD2013.Model.GcCatalog ActiveCatalog {
            get { return _activeCatalog; }
            set
            {
                // The catalog is stored and OnCatalogChanged runs only when the value differs, or
                // when _forceRefreshCatalog is set. Assigning the current catalog with the flag
                // clear does nothing at all.
                if (_activeCatalog != value || _forceRefreshCatalog)
                {
                    // The field is assigned before OnCatalogChanged runs, so code reached from
                    // that call reads the new catalog through ActiveCatalog.
                    _activeCatalog = value;

                    // 刷新选中行
                    OnCatalogChanged();
                }
            }
        }
        #endregion

        /// <summary>是否激活页面定位功能</summary>
        public bool EnableToolPulse { get; set; }

        HistoryStack _history;
        /// <summary>
        /// Only this class can replace the undo/redo stack; outside code can use it but not swap
        /// it.
        /// </summary>
        public HistoryStack History { get { return _history; } private set { _history = value; } }

        public object GetModel(Type type)
        {
            if (Document == null || type == null)
                return null;
            if (type.IsInstanceOfType(Document))
                return Document;
            return type == typeof(Fxgc) ? Document.Fxgc : null;
        }

        public RaldaZa.QD2013.QdViewShare.Common.MementoSaveManager SaveManager
        {
            get { return new RaldaZa.QD2013.QdViewShare.Common.MementoSaveManager(History); }
        }

        public bool HaveFile(string folder, string pattern, string fileName)
        {
            string file = Document == null ? null : Document.FileName;
            if (string.IsNullOrEmpty(file))
                return false;
            string dir = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(file), folder);
            return System.IO.Directory.Exists(dir) && System.Linq.Enumerable.Any(System.IO.Directory.GetFiles(dir, pattern),
                p => string.Equals(System.IO.Path.GetFileName(p), fileName, StringComparison.OrdinalIgnoreCase));
        }

        public DbStatus Status { get; set; }

        private RaldaZa.QD2013.计价依据.JyjgList<RaldaZa.QD2013.QDCommon.InfoPrice> _listJyjgXxjItem;
        private RaldaZa.QD2013.计价依据.JyjgList<RaldaZa.QD2013.计价依据.类.JgwjItem> _listJyjgJxtbItem;
        private readonly RaldaZa.QD2013.计价依据.JyjgList<RaldaZa.QD2013.计价依据.JyjgRgItem> _listJyjgRgItem = new RaldaZa.QD2013.计价依据.JyjgList<RaldaZa.QD2013.计价依据.JyjgRgItem>();
        private readonly RaldaZa.QD2013.计价依据.JyjgList<RaldaZa.QD2013.计价依据.JyjgJxItem> _listJyjgJxItem = new RaldaZa.QD2013.计价依据.JyjgList<RaldaZa.QD2013.计价依据.JyjgJxItem>();
        private readonly RaldaZa.QD2013.计价依据.JyjgList<RaldaZa.QD2013.计价依据.类.JgwjItem> _listJyjgCljgItem = new RaldaZa.QD2013.计价依据.JyjgList<RaldaZa.QD2013.计价依据.类.JgwjItem>();

        /// <summary>The project's information-price files (its material table's), the default one selected.</summary>
        public RaldaZa.QD2013.计价依据.JyjgList<RaldaZa.QD2013.QDCommon.InfoPrice> ListJyjgXxjItem
        {
            get
            {
                if (_listJyjgXxjItem == null)
                {
                    _listJyjgXxjItem = new RaldaZa.QD2013.计价依据.JyjgList<RaldaZa.QD2013.QDCommon.InfoPrice>();
                    var table = Document == null ? null : Document.GcClTable;
                    if (table != null && table.XxjFileItems != null)
                        foreach (XxjFileItem item in table.XxjFileItems)
                        {
                            var price = RaldaZa.QD2013.QDCommon.InfoPrice.FromTotalItem(item, table, null);
                            _listJyjgXxjItem.ItemsSource.Add(price);
                            if (item.IsDefault)
                                _listJyjgXxjItem.SelectedItem = price;
                        }
                }
                return _listJyjgXxjItem;
            }
        }

        /// <summary>The project's machine-shift files (its material table's), the default one selected.</summary>
        public RaldaZa.QD2013.计价依据.JyjgList<RaldaZa.QD2013.计价依据.类.JgwjItem> ListJyjgJxtbItem
        {
            get
            {
                if (_listJyjgJxtbItem == null)
                {
                    _listJyjgJxtbItem = new RaldaZa.QD2013.计价依据.JyjgList<RaldaZa.QD2013.计价依据.类.JgwjItem>();
                    var table = Document == null ? null : Document.GcClTable;
                    if (table != null && table.JxtbFileItems != null)
                        foreach (JxtbFileItem item in table.JxtbFileItems)
                        {
                            var file = new RaldaZa.QD2013.计价依据.类.JgwjItem { Ident = item.Ident, Name = item.Name, FileName = item.FileName };
                            _listJyjgJxtbItem.ItemsSource.Add(file);
                        }
                }
                return _listJyjgJxtbItem;
            }
        }

        /// <summary>Labour, machine and material-price files: the project keeps none (empty lists).</summary>
        public RaldaZa.QD2013.计价依据.JyjgList<RaldaZa.QD2013.计价依据.JyjgRgItem> ListJyjgRgItem { get { return _listJyjgRgItem; } }
        public RaldaZa.QD2013.计价依据.JyjgList<RaldaZa.QD2013.计价依据.JyjgJxItem> ListJyjgJxItem { get { return _listJyjgJxItem; } }
        public RaldaZa.QD2013.计价依据.JyjgList<RaldaZa.QD2013.计价依据.类.JgwjItem> ListJyjgCljgItem { get { return _listJyjgCljgItem; } }

        public RaldaZa.QD2013.QDCommon.InfoPrice SelectedXxj { get { return ListJyjgXxjItem.SelectedItem; } }
        public long SelectedXxjIdent { get { return SelectedXxj == null ? 0 : SelectedXxj.Ident; } }
        public long SelectedJxtbIdent { get { return ListJyjgJxtbItem.SelectedItem == null ? 0 : ListJyjgJxtbItem.SelectedItem.Ident; } }

        /// <summary>The project's kind of file: a project file.</summary>
        public long FileType { get { return (long)RaldaZa.QD2013.计价依据.EnumFileType.ProjectFile; } }

        /// <summary>The project's unit projects.</summary>
        public List<Dwgc> Dwgcs
        {
            get
            {
                var list = new List<Dwgc>();
                if (Document != null)
                    Document.ForEachCatalogs<Dwgc>(list.Add, true, false);
                return list;
            }
        }

        public bool CogradientYzgjXxj { get; set; }

        AppWorkspace _appWorkspace;
        public AppWorkspace AppWorkspace { get { return _appWorkspace; } set { _appWorkspace = value; } }

        LocationStack _locations;
        /// <summary>
        /// The navigation stack behind DoBackward and DoForward can likewise only be replaced from
        /// inside this class.
        /// </summary>
        public LocationStack Locations { get { return _locations; } private set { _locations = value; } }

        public void AddToMruList() {
        }

        public void DoClose(bool isSave) {
        }

        #region 保存 （DoSave）
        public string FileName {
            get { return _document?.FileName; }
            set {
                if (_document != null)
                    _document.FileName = value;
            }
        }

        public void AutoSave(bool isShowMsg) {
        }

        public bool DocumentCanSave {
            get { return default(bool); }
        }
        public bool DocumentHasChanged {
            get { return default(bool); }
        }

        public bool DoSave() {
            return DoSave(false);
        }

        /// <summary>
        /// Saves the document to its file through the data provider (which records the save); a
        /// document without a file is saved as a file the user picks (DoSaveAs).
        /// </summary>
        public bool DoSave(bool isCalcProject, bool useWaitDlg = true, bool isCheckRyjInfo = true) {
            if (_document == null)
                return false;
            if (isCalcProject)
                CalcProject();
            if (string.IsNullOrEmpty(_document.FileName))
                return DoSaveAs();
            return DataProvider.CheckAndSaveDocument(_document) != null;
        }

        /// <summary>
        /// Asks for the file to save the document as, then saves it there; false when the user
        /// cancels or the save fails (the document then keeps the file it had).
        /// </summary>
        public bool DoSaveAs() {
            if (_document == null)
                return false;
            string fileName = _document.FileName;
            using (System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog())
            {
                dialog.Filter = "工程文件|*" + RaldaZa.QD2013.Model.FileExtension.Document_Ex;
                dialog.FileName = _document.DefaultName;
                if (dialog.ShowDialog(this.GetWindow()) != System.Windows.Forms.DialogResult.OK)
                    return false;
                _document.FileName = dialog.FileName;
            }
            if (DataProvider.CheckAndSaveDocument(_document) != null)
                return true;
            _document.FileName = fileName;
            return false;
        }

        public bool DoSaveAs(string addName) {
            return default(bool);
        }


        #endregion

        /// <summary>
        /// Saves the project as a template under the name the user gives: a system template goes
        /// among those 新建工程 reads (SystemData/DataCommon beside the program; the mode's own
        /// template, 默认模式 or 自由模式, is offered), a user's own into the user's template folder
        /// (UserTemplateFolder). The project keeps its own file and unsaved state. False when the
        /// dialog is cancelled or the file cannot be written.
        /// </summary>
        public bool SaveAsTemplete(bool aIsUser) {
            if (_document == null)
                return false;
            string folder = aIsUser ? UserTemplateFolder : System.IO.Path.GetDirectoryName(RaldaZa.QD2013.Model.Document1.DefModeTemplate);
            System.IO.Directory.CreateDirectory(folder);
            string path;
            using (System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog())
            {
                dialog.Title = aIsUser ? "另存为我的模板" : "另存为系统模板";
                dialog.Filter = "工程模板|*" + RaldaZa.QD2013.Model.FileExtension.Document_Ex;
                dialog.InitialDirectory = folder;
                dialog.FileName = aIsUser ? _document.DefaultName : System.IO.Path.GetFileName(Global.CurrentProject.开启的模式 == 模式.自由模式
                    ? RaldaZa.QD2013.Model.Document1.FreeModeTemplate
                    : RaldaZa.QD2013.Model.Document1.DefModeTemplate);
                if (dialog.ShowDialog(this.GetWindow()) != System.Windows.Forms.DialogResult.OK)
                    return false;
                path = dialog.FileName;
            }
            // A project never saved takes the file it is first written to as its own: the template is not.
            string fileName = _document.FileName;
            bool saved = _document.SaveTo(path);
            _document.FileName = fileName;
            return saved;
        }

        /// <summary>
        /// The folder of the user's own project templates (另存为我的模板), in the user's settings.
        /// </summary>
        public static string UserTemplateFolder {
            get { return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "RaldaZa", "Templates"); }
        }
        #region 主窗体中的文档窗体
        private BaseDocument _workForm;

        /// <summary>
        /// The form that shows this workspace in the main window; a closed one is replaced by a new one.
        /// </summary>
        public IWorkForm WorkForm {
            get
            {
                if (_workForm == null || _workForm.IsDisposed)
                    _workForm = new BaseDocument(this);
                return _workForm;
            }
        }

        /// <summary>
        /// The main window the workspace belongs to.
        /// </summary>
        public AppWorkspace ProductWorkspace {
            get { return _appWorkspace; }
        }

        /// <summary>
        /// The editor of the active view, when that view is one.
        /// </summary>
        public IFormEditor FormEditor {
            get { return ActiveExpansionView as IFormEditor; }
        }

        /// <summary>
        /// The tree list of the active view: the first one among its controls; with no view shown (as
        /// when a project has just opened), the catalog tree.
        /// </summary>
        public DevExpress.XtraTreeList.TreeList TreeList {
            get { return FindTreeList(ActiveExpansionView as System.Windows.Forms.Control) ?? FindTreeList(gcCatalogView); }
        }

        private static DevExpress.XtraTreeList.TreeList FindTreeList(System.Windows.Forms.Control control) {
            if (control == null)
                return null;
            if (control is DevExpress.XtraTreeList.TreeList)
                return (DevExpress.XtraTreeList.TreeList)control;
            foreach (System.Windows.Forms.Control child in control.Controls)
            {
                DevExpress.XtraTreeList.TreeList treeList = FindTreeList(child);
                if (treeList != null)
                    return treeList;
            }
            return null;
        }

        /// <summary>
        /// A new, empty document becomes the workspace's document.
        /// </summary>
        public bool CreateBlankDocument() {
            RaldaZa.QD2013.Model.Document document = new RaldaZa.QD2013.Model.Document();
            document.IsNewFile = true;
            Document = document;
            return Document == document;
        }

        /// <summary>
        /// The blank placeholder document the main window keeps while no project is open.
        /// </summary>
        public void CreateBlankDocument_HT() {
            CreateBlankDocument();
        }

        /// <summary>
        /// Closes the workspace's form and lets its document go.
        /// </summary>
        public void CloseDocument() {
            if (_workForm != null && !_workForm.IsDisposed)
                _workForm.Close();
            Document = null;
        }

        /// <summary>
        /// Shows the page (area) of the given name.
        /// </summary>
        public void ShowArea(string areaName) {
            ActiveExpansionViewName = areaName;
        }

        /// <summary>
        /// Whether the document has a catalog of project types.
        /// </summary>
        public bool CheckExistGcTypeCatalog() {
            return _document != null && _document.GcTypeCatalog != null;
        }
        #endregion

        #region ActiveExpansionView（当前标签页对应的界面）
        /// <summary>
        /// 当前选择的标签所对应的视图
        /// </summary>
        public IBaseExpansionView ActiveExpansionView
        {
            get
            {
                // With no tab page selected there is no view, and null is returned before the
                // helper is asked.
                if (_tcExpansions.SelectedTabPage == null)
                    return null;
                // The band helper maps each tab page to the view control it hosts. The active view
                // is always the one behind the selected page.
                return _expansionsBandHelper.GetControl(_tcExpansions.SelectedTabPage);
            }
        }
        public string ActiveExpansionViewName
        {
            get
            {
                // An empty string, not null, stands for "no page selected". Callers can compare
                // names without a null check.
                return _tcExpansions.SelectedTabPage == null ? "" : _tcExpansions.SelectedTabPage.Name;
            }
            set
            {
                // Assigning the name of the page already shown refreshes that view instead of
                // selecting it again. With no page selected the name reads as "", so assigning ""
                // also takes this path.
                if (value == ActiveExpansionViewName)
                {
                    RefreshActiveExpansionView();
                }
                else
                {
                    // A different name goes to page selection. Whatever follows comes from the tab
                    // control's own page-change handling, not from this setter.
                    TabPageBase.SelectPageByName(_tcExpansions, value);
                }
            }
        }

        /// <summary>
        /// 主窗体页签
        /// </summary>
        public DevExpress.XtraTab.XtraTabControl TcExpansions
        {
            get { return _tcExpansions; }
        }

        public TInterface ActiveExpansionViewAs<TInterface>()
        {
            return default(TInterface);
        }
        #endregion

        #region RefreshActiveExpansionView （刷新当前活动界面(附加了刷新分部下拉框的功能)）
        /// <summary>
        /// 刷新当前活动界面
        /// </summary>
        public void RefreshActiveExpansionView(bool isOnlyRepaint = false) {
            RefreshActiveExpansionView(false, isOnlyRepaint);
        }
        /// <summary>
        /// 刷新当前活动界面
        /// 元素在表中的行号 刷新后不会变化，如果要恢复原来选哪行 定位需要使用全局定位方法
        /// </summary>
        public void RefreshActiveExpansionViewPlus(bool isOnlyRepaint = false, bool isSameViewGoTofocus = false) {
        }

        /// <summary>
        /// 刷新当前活动界面
        /// </summary>
        public void RefreshActiveExpansionView(bool isCalc, bool isOnlyRepaint) {
            // The catalog list above the pages is refreshed with the view (not for a repaint only).
            if (_RefreshActiveExpansionViewing)
                return;
            _RefreshActiveExpansionViewing = true;
            try
            {
                if (isCalc)
                    CalcActiveCatalog();
                if (!isOnlyRepaint)
                    RefreshCatalog(ActiveCatalog);
                RefreshView(isOnlyRepaint);
            }
            finally
            {
                _RefreshActiveExpansionViewing = false;
            }
        }
        /// <summary>
        /// 检查锁(锁在这个函数里才可以)
        /// </summary>
        private bool NeedCheck(RaldaZa.QD2013.Model.Document document) {
            return default(bool);
        }
        #endregion


        #region 批量体检
        private System.Collections.Generic.Dictionary<RaldaZa.QD2013.Model.Element, System.Collections.Generic.List<RaldaZa.QD2013.QdViewShare.Check.ElementCheckItem>> CheckResult {
            get { return _checkResult; }
            set { _checkResult = value; }
        }


        public void ProgressIncrease() {

        }

        public void ProgressReset() {

        }

        public void AbortCheck() {

        }

        public void CheckFinished() {

        }

        public void SetCheckStatus(string status) {

        }

        public void BindErrorInfo(System.Collections.Generic.KeyValuePair<RaldaZa.QD2013.Model.Element, System.Collections.Generic.List<RaldaZa.QD2013.QdViewShare.Check.ElementCheckItem>> value) {
        }
        #endregion

        /// <summary>
        /// 刷新当前活动界面
        /// </summary>
        public void RefreshActiveExpansionView(bool isCalc, bool isOnlyRepaint, bool isOnlyNotifyNotTyZcde, bool isSameViewGoTofocus) {
        }
        #region 自动体检

        private void ExpansionsPageSelectedChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e) {
        }

        private void ExpansionsPageSelectedChanged(object sender, System.EventArgs e) {
        }
        #endregion

        #region 视图相关方法
        private void pnlViews_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e) {
        }
        #endregion

        private void btnCloseHint_Click(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// 显示临时提示
        /// </summary>
        /// <param name="msg">提示信息</param>
        public void ShowTempHint(string msg, bool showUnlock = false) {
        }

        #region Template

        /// <summary>
        /// 当查价表、混凝土标号表、系统设置和土建锁定部分改变的时候的响应事件
        /// </summary>
        public void AfterSettingChanged() {
        }
        #endregion


        /// <summary>
        /// 消息提示管理对象(弹出式消息框、浮动提示、红色警告条、人机交互对话框等等)
        /// </summary>
        public RaldaZa.QD2013.Interface.INotifies Notifies {
            get { return _Notifies; }
        }


        /// <summary>
        /// The size code (1 small, 2 medium, 3 large) goes to each view shown in the workspace's tabs.
        /// </summary>
        public void SetFontSize(int size) {
            ForEachExpansionView(view => view.SetFontSize(size));
        }


        public void QDDHExpandNodeByRation(string Ration) {
        }


        /// <param name="isOnlyActiveView">是否只是作用用户正在交互的界面</param>
        public void Notify(System.Action<IBaseExpansionView> action, bool isOnlyActiveView = false) {
        }

        public void Notify(ViewNotifyState state, bool isOnlyActiveView = false) {
        }



        /// <summary>
        /// 导出Excel
        /// </summary>
        public System.IO.MemoryStream GetExcelMemoryStream(out string fileName) {
            fileName = null;
            return default(System.IO.MemoryStream);
        }


        #region 窗体事件
        private void DocumentWorkspace_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
        }

        /// <summary>
        /// 重新设置dock至最近一次打开是的状态(定位默认不显示Dock窗口)
        /// </summary>
        public void ForceResetDock() {
        }

        private void DocumentWorkspace_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
        }

        private void ReleaseMutex() {
        }
        #endregion

        #region 文件检查


        /// <summary>
        /// 检查是否有实名信息没有填写，且不是维护好的临时项目
        /// </summary>
        public bool DoCheckSystemOfRealName(bool showCloseProject) {
            return default(bool);
        }

        private void DoSelectZTbMs(bool isDoUnLock) {
        }

        /// <summary>
        /// 检查工程的适用性
        /// </summary>
        /// <param name="isDoInspect">是否进行SMP校验</param>
        /// <param name="isDoCheckRelName">是否实名检查</param>
        /// <param name="showCloseProject">是否弹出关闭项目消息框</param>
        /// <param name="autoCheck">是否是自动检查</param>
        public void DoCheckGc(bool isDoInspect, bool isDoCheckRelName, bool showCloseProject = false, bool autoCheck = false) {
        }
        #endregion

        #region 自动处理文件

        /// <summary>
        /// 检查是否有需要处理的逻辑(新建工程、打开本地工程或者云项目)
        /// </summary>
        public void DoCheckOpenDocument() {
        }

        /// <summary>
        /// 进行体检
        /// </summary>
        public void StartCheckDocument() {
        }

        /// <summary>
        /// 进行体检
        /// </summary>
        public void StartAutoCaclDocument() {
        }

        /// <summary>
        /// 进行自动载入控件
        /// </summary>
        public void StartAutoLoadKzjDocument() {
        }
        #endregion

        private void timerStartCheckDoc_Tick(object sender, System.EventArgs e) {
        }

        private void DocumentWorkspace_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            GetFilter();
        }

        #region 工程速查
        /// <summary>
        /// 取得工程阶段
        /// </summary>
        public string GetGSJD(RaldaZa.QD2013.Model.GcCatalog gccatalog) {
            return default(string);
        }
        #endregion

        /// <summary>
        /// 切换项目的标准类别(土建产生的费用属性,例如企业管理费基数/费率,定额工资等会随之发生变动)
        /// </summary>
        public void ChangeToBzLb(string newbzlb, bool isTryLockByBzlb) {
        }

        /// <summary>
        /// 卸载
        /// </summary>
        public void UnInit() {
        }

        /// <summary>
        /// 重新加载综合费，需要重新计算
        /// </summary>
        public void DoReLoadHltotalrulefile() {
        }

        /// <summary>
        /// 通知用户进行工程量更新
        /// </summary>
        public void ReCalcUpdate() {
        }

        /// <summary>
        /// 每次计算之后更新工程信息
        /// </summary>
        public void OnUpdateGcInfo() {
        }

        /// <summary>
        /// 计算工程量
        /// </summary>
        public void CalcActiveSQData() {
        }

        private void btnUnlock_Click(object sender, System.EventArgs e) {
        }

        private void pnlHint_SizeChanged(object sender, System.EventArgs e) {
        }

        #region 单位和项目
        #region 目标造价

        private void btnRefreshZj_Click(object sender, System.EventArgs e) {
        }

        public string targetZj {
            get
            {
                return _targetZj;
            }
            set
            {
                // An unchanged value returns here, before the text box or its handler is touched.
                // Setting "100" twice updates the box and runs tbTargetZj_TextChanged only the
                // first time. Two null values also count as equal.
                if (value == _targetZj)
                    return;
                _targetZj = value;

                // Before the target-cost text box exists, only the field keeps the value and no
                // handler runs.
                if (tbTargetZj != null)
                {
                    tbTargetZj.Text = value;
                    // The handler is called directly after the Text assignment. It therefore also
                    // runs when the box already showed this text and the control raised no
                    // TextChanged of its own.
                    tbTargetZj_TextChanged(tbTargetZj, new System.EventArgs());
                }

            }
        }

        private void tbTargetZj_TextChanged(object sender, System.EventArgs e) {
        }


        /// <summary>
        /// 刷新单位或者项目的总造价信息
        /// </summary>
        private void UpdateZjDiff() {
        }
        #endregion
        #endregion

        public void UpdateOnConfigChanged(bool isNeedUpdateTemplete) {
        }

        public void HideCatalogs() {
            if (gcCatalogView != null)
                gcCatalogView.Visible = cxSplitter1.Visible = false;
        }

        public void CancelHideCatalogs() {
            if (gcCatalogView != null)
                gcCatalogView.Visible = cxSplitter1.Visible = true;
        }

        public void SetBzzjState(bool isvisiable = true) {
        }

        public void JzzjClearHistory() {
        }

        public RaldaZa.QD2013.Model.GcCatalog JzzjBeforeActiveCatalog {
            // A plain stored reference with no checks; it is read back exactly as assigned and may
            // be null.
            get { return _jzzjBeforeActiveCatalog; }
            set { _jzzjBeforeActiveCatalog = value; }
        }

        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<RaldaZa.QD2013.Model.XmItem>> CurXmItemsDic {
            get { return default(System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<RaldaZa.QD2013.Model.XmItem>>); }
        }

        public RaldaZa.QD2013.Model.工具类.ZyClMatchItem MatchZyCl(System.Collections.Generic.List<RaldaZa.QD2013.Model.工具类.ClHz.ClHzItem> clHzItems, RaldaZa.QD2013.Model.材料.DwZyClSbItem dwZyClSbItem, RaldaZa.QD2013.Model.Dwgc curDwgc = null) {
            return default(RaldaZa.QD2013.Model.工具类.ZyClMatchItem);
        }

        public RaldaZa.QD2013.Model.工具类.XmZyClMatchItem MatchZyCl(System.Collections.Generic.List<RaldaZa.QD2013.Model.工具类.ClHz.ClHzItem> clHzItems, RaldaZa.QD2013.Model.材料.XmZyClSbItem dwZyClSbItem) {
            return default(RaldaZa.QD2013.Model.工具类.XmZyClMatchItem);
        }

        public bool IsAfterFYXTZAutoCheck {
            // A plain flag; reading it has no side effects and writing it only stores the value.
            get { return _isAfterFyxtzAutoCheck; }
            set { _isAfterFyxtzAutoCheck = value; }
        }

        bool IDocumentWorkspace.IsDisposed {
            // Explicit implementation so IDocumentWorkspace callers see the form's own disposed
            // state through the interface.
            get { return IsDisposed; }
        }

        bool IDocumentWorkspace.Focus() {
            // Forwards to Control.Focus. The result is true only when the control actually took
            // focus.
            return Focus();
        }

        /// <summary>
        /// Forwards to Control.Invalidate, which queues a repaint of the whole form without
        /// painting at once.
        /// </summary>
        void IDocumentWorkspace.Invalidate() {
            Invalidate();
        }


        private readonly System.Collections.Generic.Dictionary<long, bool> _uiBookmark = new System.Collections.Generic.Dictionary<long, bool>();

        /// <summary>
        /// 工作区中树节点的展开（真）或折叠（假）状态，按元素标识
        /// </summary>
        public System.Collections.Generic.Dictionary<long, bool> UIBookmark {
            get { return _uiBookmark; }
        }

        /// <summary>
        /// 工作区所操作的元素：当前分部和它下面的元素（没有当前分部时为空）
        /// </summary>
        public RaldaZa.QD2013.Model.RationSuit RationSuit {
            get { return ActiveCatalog == null ? null : new RaldaZa.QD2013.Model.RationSuit(ActiveCatalog); }
        }

        /// <summary>
        /// 工作区的文件是否已修改（没有文件时为假，设置不起作用）
        /// </summary>
        public bool IsModified {
            get { return Document != null && Document.IsModified; }
            set { if (Document != null) Document.IsModified = value; }
        }

        /// <summary>
        /// 工作区显示工程量的小数位数
        /// </summary>
        public int DotQty { get; set; } = 3;
        RaldaZa.QD2013.PrjCalc.IProjectCalctorHelper _calctor;

        /// <summary>
        /// 创建组合操作（没有打开的文档时为空）
        /// </summary>
        public T CreateCombineAction<T>() where T : RaldaZa.QD2013.QdViewShare.CombineForm.XmOperation, new() {
            return Document == null ? null : new T();
        }

        /// <summary>
        /// 材料汇总中待删除的汇总项与消耗量记录
        /// </summary>
        public RaldaZa.QD2013.材料汇总.DelItemModel DelItemMd { get; } = new RaldaZa.QD2013.材料汇总.DelItemModel();

        /// <summary>
        /// 工作区的文档（同 Document）
        /// </summary>
        public Model.Document xdoc
        {
            get { return this.Document; }
        }

        /// <summary>
        /// 清单导航所读库的数据库：打开的清单库（没有时为 null）
        /// </summary>
        public RaldaZa.QD2013.Data.Common.Utils.SqLiteDbHelper IndividualPriceFileProvider
        {
            get
            {
                BaseLibrary library = System.Linq.Enumerable.FirstOrDefault(RaldaZa.QD2013.DataCenter.DataEngine.GetOpenedLibraries(), p => p.LibraryType == LibraryTypeEnum.CGCQD);
                return library == null ? null : library.DbHelper;
            }
        }

        public System.Data.DataTable ExecuteDataTable(string sql)
        {
            return IndividualPriceFileProvider.ExecuteDataTable(sql);
        }

        public object ExecuteScalar(string sql, object[] args)
        {
            // Each ? takes the next argument as a parameter.
            System.Collections.Generic.List<System.Data.SQLite.SQLiteParameter> parameters = new System.Collections.Generic.List<System.Data.SQLite.SQLiteParameter>();
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            foreach (char c in sql)
            {
                if (c == '?' && args != null && parameters.Count < args.Length)
                {
                    string name = "@p" + parameters.Count;
                    parameters.Add(new System.Data.SQLite.SQLiteParameter(name, args[parameters.Count]));
                    text.Append(name);
                }
                else
                    text.Append(c);
            }
            return IndividualPriceFileProvider.ExecuteScalar(text.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// 导出数据所记的数据版本：程序的版本
        /// </summary>
        public string DBVersion()
        {
            return typeof(DocumentWorkspace).Assembly.GetName().Version.ToString();
        }

        public RaldaZa.QD2013.QDCommon.ProjectInfomation ProjectInfomation
        {
            get { return new RaldaZa.QD2013.QDCommon.ProjectInfomation(this.GetFriendlyName()); }
        }

        public void RecordSystemLog(string message)
        {
            RaldaZa.Framework.Core.LogHelper.WriteExMessage(message);
        }

        /// <summary>
        /// The ID the project's settings are kept under: its file, else its document's identity.
        /// </summary>
        public string DatabaseId {
            get {
                if (Document == null)
                    return "";
                return string.IsNullOrEmpty(Document.FileName) ? "document-" + System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(Document) : Document.FileName;
            }
        }

        public string LockID {
            get { return DatabaseId; }
        }

        private readonly System.Collections.Generic.Dictionary<string, string> _configs = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// The workspace's setting of that name (e.g. PrintTime1); null when it is not set.
        /// </summary>
        public string GetConfig(string name) {
            string value;
            return _configs.TryGetValue(name, out value) ? value : null;
        }

        public void SetConfig(string name, string value) {
            _configs[name] = value;
        }

        /// <summary>
        /// The data of the task this workspace runs; null until a task sets it.
        /// </summary>
        public object TaskData { get; set; }

        private WorkspaceFileOperation _op;

        /// <summary>
        /// 工作区的文件操作（以文件对话框选取文件）
        /// </summary>
        public WorkspaceFileOperation OP
        {
            get { return _op ?? (_op = new WorkspaceFileOperation(this)); }
        }

        private readonly WorkspaceRuntimeProperties _runtimeProperties = new WorkspaceRuntimeProperties();

        /// <summary>
        /// The project the workspace shows (its document).
        /// </summary>
        public Document CurrentProject
        {
            get { return _document; }
        }

        /// <summary>
        /// The values commands keep on the workspace while it is open (not saved with the project).
        /// </summary>
        public WorkspaceRuntimeProperties WorkspaceRuntimeProperties
        {
            get { return _runtimeProperties; }
        }

        /// <summary>
        /// The windows and panels the workspace hosts: every control under its window.
        /// </summary>
        public IEnumerable<Control> WidgetCollection
        {
            get
            {
                var pending = new Stack<Control>(System.Linq.Enumerable.Cast<Control>(Controls));
                while (pending.Count > 0)
                {
                    Control control = pending.Pop();
                    yield return control;
                    foreach (Control child in control.Controls)
                        pending.Push(child);
                }
            }
        }

        private ViewOpenManager _viewOpenManager;

        /// <summary>
        /// Opens the views of this workspace's elements.
        /// </summary>
        public ViewOpenManager ViewOpenManager
        {
            get { return _viewOpenManager ?? (_viewOpenManager = new ViewOpenManager(this)); }
        }

        /// <summary>
        /// The page (view) shown now.
        /// </summary>
        public object CurrentTabPage
        {
            get { return ActiveExpansionView; }
        }

        /// <summary>
        /// Runs monitored work as a command (its step on the history).
        /// </summary>
        public WorkspaceUndoManager UndoManager
        {
            get { return new WorkspaceUndoManager(this); }
        }

        /// <summary>
        /// The project's property settings, held in the window's Tag: made from the project's
        /// catalogs when none are held for its project; null without a project.
        /// </summary>
        public RaldaZa.QD2013.Model.PropertySettingsModel Property
        {
            get
            {
                var property = Tag as RaldaZa.QD2013.Model.PropertySettingsModel;
                if ((property == null || property.Document != Document) && Document != null)
                    Tag = RaldaZa.QD2013.Model.PropertySettingsModel.FromDocument(Document);
                return Tag as RaldaZa.QD2013.Model.PropertySettingsModel;
            }
        }

        /// <summary>
        /// Keeps the property settings given as the project's (in the window's Tag).
        /// </summary>
        public void SetProperty(RaldaZa.QD2013.Model.PropertySettingsModel property)
        {
            Tag = property;
        }

        /// <summary>
        /// The workspace's kind: every project of this program is a bill (清单) project.
        /// </summary>
        public string WsType
        {
            get { return "QD"; }
        }

        private readonly WorkspaceConfig _config = new WorkspaceConfig();

        public WorkspaceConfig Config
        {
            get { return _config; }
        }

        /// <summary>
        /// 当前分部分项: the shown bill page's selected rows (the focused row when none is selected), rations
        /// (rows under another) and bills apart, with the project's tax mode; null when no bill page is shown.
        /// </summary>
        public FbFxBase CurFbFxBase
        {
            get
            {
                var view = ActiveExpansionView as RaldaZa.QD2013.CalculateDetail.CalculateDetailView;
                if (view == null)
                    return null;
                var rows = new List<TreeListNode>();
                foreach (TreeListNode node in view.tlItems.Selection)
                    rows.Add(node);
                if (rows.Count == 0 && view.tlItems.FocusedNode != null)
                    rows.Add(view.tlItems.FocusedNode);
                var rations = new List<XmItem>();
                var bills = new List<XmItem>();
                foreach (TreeListNode node in rows)
                {
                    XmItem item = node.Tag as XmItem;
                    if (item != null)
                        (node.ParentNode != null ? rations : bills).Add(item);
                }
                GcPayTaxMode mode = _document == null ? GcPayTaxMode.yb : _document.PayTaxMode;
                string taxMode = mode == GcPayTaxMode.jy ? "简易计税法" : mode == GcPayTaxMode.yys ? "营业税计税法" : "一般计税法";
                return new FbFxBase(rations, bills, new FbFxResultInfo { DqZzfs = taxMode, FbBzDm = "GB50500-2013" });
            }
        }

        private readonly AssembleWork _assembleWork = new AssembleWork();

        /// <summary>
        /// 组价工作: the smart composition lookup's switches, kept while the project is open.
        /// </summary>
        public AssembleWork IAssembleWork
        {
            get { return _assembleWork; }
        }

        private readonly EventHandleManager _eventHandleManager = new EventHandleManager();

        /// <summary>
        /// Hands the events the workspace triggers (StateChanged, ...) to those who listen.
        /// </summary>
        public EventHandleManager EventHandleManager
        {
            get { return _eventHandleManager; }
        }

        #region 活动页的行
        /// <summary>
        /// The active page's first item tree; null without one.
        /// </summary>
        private RaldaZa.UIControl.cxTreeList ActivePageTree()
        {
            return DocumentWorkspaceLineExtensions.FirstTree(ActiveExpansionView as Control);
        }

        private LineOperate _lineOperate;

        public LineOperate ILineOperate
        {
            get { return _lineOperate ?? (_lineOperate = new LineOperate(ActivePageTree)); }
        }

        public ElementOperatePackage IEleOparewPackage { get; } = new ElementOperatePackage();

        public LineFinder IFind
        {
            get { return new LineFinder(ActivePageTree); }
        }

        public SheetsLook Sheets { get; } = new SheetsLook();

        public object DataSource
        {
            get { return ActivePageTree(); }
        }

        public SheetWork ISheetWork
        {
            get { return new SheetWork(ActivePageTree); }
        }

        public AppViewCaption IAppView { get; } = new AppViewCaption();
        #endregion
        /// <summary>
        /// Raised for each message SendMessage hands on.
        /// </summary>
        public event RaldaZa.Framework.MessageEvent AcceptMessage;

        public void SendMessage(string message, object data)
        {
            RaldaZa.Framework.MessageEvent handler = AcceptMessage;
            if (handler != null)
                handler(this, new RaldaZa.Framework.MessageEventArgs(message, data));
        }

        private readonly List<RaldaZa.Framework.CxCommand> _subscribedCommands = new List<RaldaZa.Framework.CxCommand>();
        private readonly List<RaldaZa.Framework.CxCommand> _clearSubscribedCommands = new List<RaldaZa.Framework.CxCommand>();

        public void SubscribeCommand(RaldaZa.Framework.CxCommand command)
        {
            _subscribedCommands.Add(command);
        }

        public void ClearSubscribeCommand(RaldaZa.Framework.CxCommand command)
        {
            _clearSubscribedCommands.Add(command);
        }

        /// <summary>
        /// Runs the kept commands' BackAction (after an undo) or ChangeAction (after a redo).
        /// </summary>
        private void RunSubscribedCommands(bool back)
        {
            foreach (RaldaZa.Framework.CxCommand command in _subscribedCommands.ToArray())
            {
                Action action = back ? command.BackAction : command.ChangeAction;
                if (action != null)
                    action();
            }
        }

        public System.Threading.Tasks.Task CallWork<T>(string name, IEnumerable<T> objects, Action<T> work)
        {
            return new System.Threading.Tasks.Task(() =>
            {
                foreach (T item in objects)
                    work(item);
            });
        }
        /// <summary>
        /// Puts steps made outside the action runner on the workspace's history.
        /// </summary>
        public HistoryRecorder HistoryRecorder
        {
            get { return new HistoryRecorder(History); }
        }
        private DocumentModel _documentModel;

        /// <summary>
        /// The project as the 装材汇总 windows see it (made on first use).
        /// </summary>
        public DocumentModel DocumentModel
        {
            get { return _documentModel ?? (_documentModel = new DocumentModel(this)); }
        }

        /// <summary>
        /// The workspace's view (its services).
        /// </summary>
        public WorkspaceView View
        {
            get { return new WorkspaceView(this); }
        }

        /// <summary>
        /// The command the workspace runs now (its Cmd name); null between commands.
        /// </summary>
        public string CurrentActionName { get; private set; }

        private readonly WsMementoFactory _currentWsMemento = new WsMementoFactory();

        public WsMementoFactory CurrentWsMemento
        {
            get { return _currentWsMemento; }
        }

        private readonly IPerformanceService _performanceService = new PerformanceService();

        public IPerformanceService PerformanceService
        {
            get { return _performanceService; }
        }

        public void RestoreMemento(byte[] data)
        {
            HistoryMemento.RestoreFromByte(data);
        }

        /// <summary>
        /// The identity of the workspace, made with it (the index analysis tells the active workspace by it).
        /// </summary>
        public string Key { get; } = System.Guid.NewGuid().ToString("N");

        /// <summary>
        /// The single projects (单项工程) of the document (none without one).
        /// </summary>
        public IEnumerable<GcCatalog> Projects
        {
            get { return _document == null ? new List<GcCatalog>() : (IEnumerable<GcCatalog>)_document.Catalogs; }
        }

        /// <summary>
        /// The window's book holds one sheet, the active catalog's bill (清单) with its pages; its row is the catalog.
        /// </summary>
        public RaldaZa.QD2013.Model.WpBookItem Current
        {
            get { return new RaldaZa.QD2013.Model.WpBookItem("清单", ActiveCatalog); }
        }

        /// <summary>
        /// Shows the bill (清单) page of the active catalog again.
        /// </summary>
        public void ViewToQuote()
        {
            RefreshView(true);
        }
    

        /// <summary>
        /// The view of the project catalog (工程目录), made when the first list is shown.
        /// </summary>
        public GcCatalogView CatalogTreeView
        {
            get { return gcCatalogView; }
        }

        /// <summary>
        /// The workspace's history (undo list) the value changes are recorded in.
        /// </summary>
        public HistoryStack Barolo
        {
            get { return History; }
        }

        /// <summary>
        /// Records the mementos as one step of the history (nothing when there are none).
        /// </summary>
        public bool RecordMementos(string name, System.Collections.Generic.List<RaldaZa.QD2013.Model.IMemento> mementos)
        {
            if (mementos.Count == 0)
                return false;
            History.PushNewMemento(new RaldaZa.QD2013.HistoryMementos.ElementHistoryMementoGroup(name, mementos));
            MarkDocumentChanged();
            return true;
        }

        /// <summary>
        /// Shows the item (XmItem, by its ItemId) or resource line (HLItem, by its Ident) the ident
        /// names and keeps the place for 向后导航; nothing when the project holds none.
        /// </summary>
        public void FocusElement(RaldaZa.QD2013.Base.ModelIdent ident)
        {
            RaldaZa.QD2013.Model.Element found = null;
            if (Document == null || ident == null)
                return;
            Document.VisitXmItemDescendant(x =>
            {
                if (found == null && x.ItemId == ident.Ident)
                    found = x;
            });
            if (found == null)
                Document.VisitHlItemDescendant(x =>
                {
                    if (found == null && x.Ident.ToString() == ident.Ident)
                        found = x;
                });
            if (found != null)
                LocateAction(found);
        }

        /// <summary>
        /// The control the workspace is shown in: its own window.
        /// </summary>
        public Control OwnerControl
        {
            get { return this; }
        }

        /// <summary>
        /// Set while a tool changes many rows at once.
        /// </summary>
        public bool SuspendEvent { get; set; }

        /// <summary>
        /// The data changed: the active page shows it again (not while events are suspended).
        /// </summary>
        public void RaiseDataChanged()
        {
            if (!SuspendEvent)
                RefreshActiveExpansionView();
        }

        /// <summary>
        /// The project the document belongs to (made on first use).
        /// </summary>
        public ProjectWorkspace ProjectWorkspace
        {
            get { return _projectWorkspace ?? (_projectWorkspace = new ProjectWorkspace(this)); }
        }

        private ProjectWorkspace _projectWorkspace;

        /// <summary>
        /// Runs a window's change and puts the step it gives on this workspace's history.
        /// </summary>
        public CommandProcessor CommandProcessor
        {
            get { return _commandProcessor ?? (_commandProcessor = new CommandProcessor(History)); }
        }

        private CommandProcessor _commandProcessor;

        /// <summary>
        /// Marks the document as changed (to be saved) and calculates the project.
        /// </summary>
        public void SetDocumentModified()
        {
            MarkDocumentChanged();
        }

        /// <summary>
        /// The engineering model of the document (made for each read, so it follows the document).
        /// </summary>
        public EngModel EngModel
        {
            get { return new EngModel(Document); }
        }

        /// <summary>
        /// The view of the catalogs' properties: the project catalog view.
        /// </summary>
        public GcCatalogView CatalogPropsView
        {
            get { return GetCatalogView(ActiveCatalog); }
        }

        private RaldaZa.QD2013.Model.UserGcSettings _userGcSettings;

        /// <summary>
        /// The user's project settings, kept for the session.
        /// </summary>
        public RaldaZa.QD2013.Model.UserGcSettings UserGcSettings
        {
            get { return _userGcSettings ?? (_userGcSettings = new RaldaZa.QD2013.Model.UserGcSettings()); }
        }

        public bool IsGcSetsPropsExist(string name)
        {
            return System.Linq.Enumerable.Any(UserGcSettings.GcSets.Props, p => p.Name == name);
        }

        public void AddGcSetsProp(RaldaZa.QD2013.Model.GcSetsProp prop)
        {
            UserGcSettings.GcSets.Props.Add(prop);
        }

        /// <summary>
        /// The catalog view showing the catalog; made, showing the catalog, when none is shown yet.
        /// </summary>
        public GcCatalogView GetCatalogView(RaldaZa.QD2013.Model.GcCatalog catalog)
        {
            if (gcCatalogView == null)
                RefreshCatalog(catalog);
            return gcCatalogView;
        }

        /// <summary>
        /// The changes made since the last commit are kept in the project: it is marked changed.
        /// </summary>
        public void UserCommitChanges(string name)
        {
            MarkDocumentChanged();
        }

        /// <summary>
        /// Nothing is kept of the changes between commits, so there is nothing to drop.
        /// </summary>
        public void UserResetChanges()
        {
        }

        public RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.DocumentXmInfo XmInfo { get; } = new RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.DocumentXmInfo();

        public RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.DocumentManager DocumentManager { get; } = new RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.DocumentManager();

        public RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.ElementView CurrentElementView { get; } = new RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.ElementView();

        private bool _fileWriteRecord;

        public void CreateFileWriteRecord()
        {
            _fileWriteRecord = true;
        }

        public void SaveRecord()
        {
            if (!_fileWriteRecord)
                return;
            _fileWriteRecord = false;
            MarkDocumentChanged();
        }

        /// <summary>
        /// Each ration is called into the project as the navigation panes call one (added).
        /// </summary>
        public bool Insert(System.Collections.Generic.IEnumerable<RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.DeMachineMemento> items)
        {
            bool any = false;
            foreach (var item in items)
            {
                if (item == null || item.De == null)
                    continue;
                InvokeData(new RaldaZa.QD2013.QDCommon.InvokeDataObj(new RationData { RationBh = item.De.BH, RationMc = item.De.MC, RationUnit = item.De.DW }, RaldaZa.QD2013.QDCommon.InvokeDataActionKind.Add));
                any = true;
            }
            return any;
        }

        /// <summary>
        /// The exchange-file export rule the workspace's exports follow; the bid price report until set.
        /// </summary>
        public RaldaZa.QD2013.QDBusiness.FjDzType ExportRuleType { get; set; } = RaldaZa.QD2013.QDBusiness.FjDzType.投标报价报表;

        /// <summary>
        /// The budget data of the document's file, gathered as the exchange exports gather it.
        /// </summary>
        public RaldaZa.QD2013.WorkSpace.AppAction.IFjdzProvider ExportDzByType(RaldaZa.QD2013.QDBusiness.FjDzType ruleType)
        {
            return new RaldaZa.QD2013.WorkSpace.AppAction.BudgetFjdzProvider(Document == null ? null : Document.FileName, ruleType);
        }

        public RaldaZa.QD2013.WorkSpace.AppAction.ReportExportOptions ExportOptions { get; } = new RaldaZa.QD2013.WorkSpace.AppAction.ReportExportOptions();

        private string _activeOutput;

        /// <summary>
        /// The file the workspace's reports are written to: the one set, else a web page beside the
        /// document's file, or in the temporary folder while the document has none.
        /// </summary>
        public string ActiveOutput
        {
            get
            {
                if (!string.IsNullOrEmpty(_activeOutput))
                    return _activeOutput;
                string file = Document == null ? null : Document.FileName;
                return string.IsNullOrEmpty(file) ? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "报表.html") : System.IO.Path.ChangeExtension(file, ".html");
            }
            set { _activeOutput = value; }
        }
        /// <summary>
        /// How a fee setting is applied: to the like-named catalogs of the project (thisMode, the default) or to each chosen catalog alone.
        /// </summary>
        public RaldaZa.QD2013.取费设置.QfMode QfMode { get; set; }

        /// <summary>
        /// The spreadsheet in front: the one on the shown view, else the one on the last opened window that holds
        /// one (the index analysis sheet), else null.
        /// </summary>
        public DevExpress.XtraSpreadsheet.SpreadsheetControl CurrentSpreadsheetControl
        {
            get
            {
                Func<Control, DevExpress.XtraSpreadsheet.SpreadsheetControl> find = null;
                find = c =>
                {
                    if (c is DevExpress.XtraSpreadsheet.SpreadsheetControl sheet) return sheet;
                    foreach (Control child in c.Controls)
                    {
                        var found = find(child);
                        if (found != null) return found;
                    }
                    return null;
                };
                var view = ActiveExpansionView as Control;
                var ret = view == null ? null : find(view);
                for (int i = Application.OpenForms.Count - 1; ret == null && i >= 0; i--)
                    ret = find(Application.OpenForms[i]);
                return ret;
            }
        }

        /// <summary>
        /// Whether the project is to be checked again after a batch change.
        /// </summary>
        public WorkspaceCheckEdit CheckEdit { get; } = new WorkspaceCheckEdit();

        private InteractionCommander _interactionCommander;

        /// <summary>
        /// Passes a window's request (Refresh, RecordHistory, ...) on to the workspace's listeners as a message.
        /// </summary>
        public InteractionCommander InteractionCommander
        {
            get { return _interactionCommander ?? (_interactionCommander = new InteractionCommander(this)); }
        }

        private RaldaZa.QD2013.材料汇总.DocumentWorkStation _currentDocumentWorkStation;

        /// <summary>
        /// What the workspace keeps for the 材料汇总 jobs (made when first asked for).
        /// </summary>
        public RaldaZa.QD2013.材料汇总.DocumentWorkStation CurrentDocumentWorkStation
        {
            get { return _currentDocumentWorkStation ?? (_currentDocumentWorkStation = new RaldaZa.QD2013.材料汇总.DocumentWorkStation(this)); }
        }

        public RaldaZa.QD2013.材料汇总.DocumentContent txtDocumentContent
        {
            get { return new RaldaZa.QD2013.材料汇总.DocumentContent(this); }
        }

        public RaldaZa.QD2013.材料汇总.EditorView EditorView
        {
            get { return new RaldaZa.QD2013.材料汇总.EditorView(this); }
        }

        /// <summary>
        /// The states the window shows its pages in.
        /// </summary>
        public StateEngine StateEngine { get; } = new StateEngine();

        /// <summary>
        /// The window's panels by name.
        /// </summary>
        public WorkspaceDockManager DockManager
        {
            get { return new WorkspaceDockManager(this); }
        }

        /// <summary>
        /// The catalog tree pane.
        /// </summary>
        public WorkspacePane cxCtrlTreeCatalog
        {
            get { return new WorkspacePane(this); }
        }

        /// <summary>
        /// The fee (计算费) pages: none is kept open in this window.
        /// </summary>
        public WorkspacePane GcJsfForm { get; set; }

        public WorkspacePane GcJsfForm2 { get; set; }

        /// <summary>
        /// The rows pane of the page shown.
        /// </summary>
        public WorkspacePane CxGridView2
        {
            get { return new WorkspacePane(this); }
        }

        /// <summary>
        /// What the window is used for (清单计价 unless set).
        /// </summary>
        public DocumentWorkspaceUiMode _UiMode { get; set; }

        /// <summary>
        /// Works the catalogs' amounts out again and shows them.
        /// </summary>
        public void UpdateSectionJine()
        {
            if (Document != null)
                Document.SetCalcedFalse();
            RefreshView(false);
        }
    }
}
