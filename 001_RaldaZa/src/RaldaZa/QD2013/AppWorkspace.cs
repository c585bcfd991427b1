/*
 * The program's main window: an MDI form that holds each open project's document workspace in a
 * docking panel and shows a blank placeholder workspace while no project is open, which the next
 * opened or created project replaces. The data provider creates, opens and frees the workspaces;
 * this form hooks their events, tracks them and keeps its active workspace in step with the
 * provider's current one. Menu and toolbar items are bound to commands from the action manager's
 * object factory. Actions reaching DoActionClick or InvokeAction run through PerformAction, which
 * wraps them in the dynamic intercept dispatch and recalculates the current document. DataProvider
 * must be set before Start, and timers, WM_COPYDATA messages and login or logout handlers drive
 * the rest.
 */
using RaldaZa.Framework;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.Common;
using RaldaZa.QD2013.Lock;
using RaldaZa.QD2013.Main;
using RaldaZa.QD2013.Main.BgTask;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QdViewShare.Check;
using RaldaZa.QD2013.QdViewShare.Command;
using RaldaZa.QD2013.QDCommon.Setting;
using RaldaZa.QD2013.QDDesktop.Forms;
using RaldaZa.QD2013.QDLock;
using RaldaZa.QD2013.QDLock.Zbqd;
using MyIdentInfo = RaldaZa.QD2013.QDLock.Zbqd.MyIdentInfo;
using Log = RaldaZa.QD2013.Main.Log;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using RaldaZa.QD2013.VersionUpdate;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.ServiceModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Forms;
using System.Linq;
using System.Runtime.Remoting;
using AppSetting = RaldaZa.Framework.AppSeting.AppSetting;
using Application = System.Windows.Forms.Application;
using Control = System.Windows.Forms.Control;
using Encoding = System.Text.Encoding;
using Label = System.Windows.Forms.Label;
using MenuStrip = System.Windows.Forms.MenuStrip;
using MessageBox = System.Windows.Forms.MessageBox;
using Panel = System.Windows.Forms.Panel;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using UserControl = System.Windows.Forms.UserControl;
using DevExpress.XtraBars.Alerter;
using RaldaZa.QD2013.Main.Checking;
using WeifenLuo.WinFormsUI.Docking;
using NPOI.POIFS.FileSystem;
using System.Reflection;
namespace RaldaZa.QD2013
{
    public partial class AppWorkspace : System.Windows.Forms.Form, IAppWorkspace, IEnumerable, IBaseWorkspace, IAppWait
    {
        /// <summary>
        /// The workspace the ActiveDocumentWorkspace setter last took. UnInit, the batch
        /// RemoveDocumentWorkspace and CloseWorkspaces set it to null.
        /// </summary>
        private DocumentWorkspace _activeDocumentWorkspace;
        /// <summary>
        /// The blank placeholder workspace. ShowInitialWorkspace makes it only while none exists,
        /// and opening or creating a project closes, removes and then clears it.
        /// </summary>
        private DocumentWorkspace _initialWorkspace;
        /// <summary>
        /// Workspaces made through AddNewDocumentWorkspace, whose document and location events this
        /// form handles. RemoveDocumentWorkspace leaves entries in this list; only UnInit clears
        /// it.
        /// </summary>
        private List<DocumentWorkspace> _documentWorkspaces;
        private static AppWorkspace _goldAppWorkspace;
        /// <summary>
        /// Set by UnInit. From then on RemoveDocumentWorkspace returns at once and
        /// ShowInitialWorkspace makes no placeholder.
        /// </summary>
        private bool _uninited;
        private IDataProvider _dataProvider;
        private bool _OpenLocked;
        /// <summary>
        /// Ticks every five seconds once Login starts it. It stops when a default lock identity is
        /// present and its check succeeds; see _timerOfLogin_Tick.
        /// </summary>
        private System.Windows.Forms.Timer _timerOfLogin;
        /// <summary>
        /// Set by CloseAndExit before the workspaces close. While it is set, ShowInitialWorkspace
        /// makes no placeholder, and FormClosing does not close the dirty windows a second time.
        /// </summary>
        private bool _Closing;
        private Dictionary<Element, List<ElementCheckItem>> _checkResult;
        private long SC_MAXIMIZE;
        private int _sysStateLock;
        private MenuStrip msrMain;
        private ToolStripMenuItem miFile;
        private ToolStripMenuItem miNewProject;
        private ToolStripMenuItem miOpenProjectFile;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem miClose;
        private ToolStripMenuItem miCloseAll;
        private ToolStripMenuItem miSave;
        private ToolStripMenuItem miSaveAs;
        private ToolStripMenuItem miSaveAll;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem miExitNoSave;
        private ToolStripMenuItem miExit;
        private ToolStripMenuItem miSystem;
        private ToolStripMenuItem miBaseDatabaseEditor;
        private ToolStripMenuItem miTools;
        private ToolStripMenuItem miSystemCalc;
        private ToolStripMenuItem miMultFuncCalc;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem miSystemOptions;
        private ToolStripMenuItem miHelp;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem miCompanyHomePage;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem miAbout;
        private StatusStrip ssrMain;
        private ToolStripStatusLabel lbCom;
        private DockPanel pnlClient;
        private ToolStripStatusLabel lbStatus;
        private ToolStripMenuItem miQdHelp;
        private ToolStripMenuItem miDeHelp;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem 用户补充定额维护YToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem 信息价升级ToolStripMenuItem;
        private ToolStripMenuItem 导出福建省电子数据交换导则ToolStripMenuItem;
        private ToolStripMenuItem 投标报价ToolStripMenuItem;
        private ToolStripMenuItem 预算造价评标用ToolStripMenuItem;
        private ToolStripMenuItem 招标清单公布用ToolStripMenuItem;
        private ToolStripMenuItem 招标清单含定额公布用ToolStripMenuItem;
        private ToolStripMenuItem 招标控制价公布用ToolStripMenuItem;
        private ToolStripMenuItem 导出业绩备案导则ToolStripMenuItem;
        /// <summary>
        /// Shows ShowPopMsg's alerts; alertControl1_BeforeFormShow moves each alert to the lower
        /// right of the work area.
        /// </summary>
        private AlertControl alertControl1;
        private System.ComponentModel.IContainer components;
        private ToolStripStatusLabel tsslBQ;
        private ToolStripMenuItem miFyDeHelp;
        private ToolStripMenuItem versionInfo;
        private ToolStripMenuItem 用户补充材料ToolStripMenuItem;
        private ToolStripMenuItem 信息价库维护ToolStripMenuItem;
        /// <summary>
        /// Wait panel whose labels SetWaitCaption writes; a successful licence login hides it.
        /// </summary>
        private Panel pnlWait;
        private Label lblDescr;
        private Label lblCaption;
        public ToolStrip tsrMain;
        private ToolStripButton btnNewDoc;
        private ToolStripButton btnOpenDoc;
        private ToolStripButton btnCloseDoc;
        private ToolStripButton btnSaveDoc;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btnUndo;
        private ToolStripButton btnRedo;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton btnSysCalctor;
        private ToolStripButton btnExit;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton btnGridSetting;
        private ToolStripButton btnShowInputSettings;
        private ToolStripButton tsbGcSet;
        private ToolStripButton btnShowChars;
        private ToolStripButton btnCheckGc;
        private ToolStripButton btnShowSq;
        private ToolStripButton btnShowKzj;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton tsbSetFontSize;
        private ToolStripSplitButton tsBtnUserInfo;
        private ToolStripMenuItem btnLogin;
        private ToolStripMenuItem btnLogout;
        private ToolStripButton toolStripButton3;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem btmOtherUser;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem 软件升级ToolStripMenuItem;
        /// <summary>
        /// Started by Start; its tick stops it first, so the update and licence label check runs
        /// only once.
        /// </summary>
        private System.Windows.Forms.Timer timerCheckUpdate;
        /// <summary>
        /// Its tick stops it and shows the project list with bill library import.
        /// </summary>
        private System.Windows.Forms.Timer timerOpenFileList;
        private ToolStripMenuItem 省站ToolStripMenuItem;
        private ToolStripMenuItem 定额问题解答ToolStripMenuItem;
        private ToolStripMenuItem 省工料机信息网GToolStripMenuItem;
        private ToolStripMenuItem mi文件版本号;
        private ToolStripButton tsbGcKw;
        private ToolStripStatusLabel tsSysState;
        /// <summary>
        /// Started by Start; each tick rewrites the system state label through RefushSysState.
        /// </summary>
        private System.Windows.Forms.Timer timerGetSysState;
        private ToolStripMenuItem tsmiDebug;
        private ToolStripButton btnChangJSFS;
        private ToolStripButton btnBackward;
        private ToolStripButton btnForward;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem tsmiGcZjInfo;
        private ToolStripMenuItem tsmiWTFX;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem miMatPriceFilesManage;
        private ToolStripMenuItem miPriceFilesManage;
        private ToolStripMenuItem miGenerateMatPriceFiles;
        private ToolStripMenuItem miDownLoadMatPriceFiles;
        private ToolStripMenuItem mmiGcSet;
        private ToolStripMenuItem 设置工程密码;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem miReadOnly;
        private ToolStripMenuItem miUpdateJsGz;
        private ToolStripMenuItem mmiExportTo;
        private ToolStripMenuItem tsmIExportChangeJsMs;
        private ToolStripMenuItem 导出为定额计价ToolStripMenuItem;
        private ToolStripMenuItem 导出建设工程造价数据ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem miSaveMB;
        private ToolStripMenuItem miSaveAsSysMB;
        private ToolStripMenuItem miSaveAsMyMB;
        /// <summary>
        /// Started by Start and never stopped here, so the expiry reminder item is rewritten on
        /// every tick.
        /// </summary>
        private System.Windows.Forms.Timer timerCheckExprInfo;
        private ToolStripMenuItem tssmiCheckLicExpInfo;
        private ToolStripMenuItem tsmiYJTX;
        private ToolStripMenuItem 一键清除ToolStripMenuItem;
        private ToolStripMenuItem mmiMemberFuns;
        private ToolStripMenuItem tsmiAutoAdjust;
        private ToolStripMenuItem tsmiSmartComposition;
        private ToolStripMenuItem tsmiProject;
        private ToolStripMenuItem 项目审查ToolStripMenuItem;
        private ToolStripMenuItem tsmiZBFX;
        private ToolStripMenuItem 工程信息报告ToolStripMenuItem;
        private ToolStripMenuItem 一键检查ToolStripMenuItem;
        private ToolStripMenuItem 定额勘误ToolStripMenuItem;
        private ToolStripMenuItem tsmiAutoAdjustDebug;
        private ToolStripMenuItem 晨曦V码登录ToolStripMenuItem;
        private ToolStripMenuItem tsmiGcCalogView;
        private ToolStripMenuItem 重置指标模板编码ToolStripMenuItem;
        private ToolStripMenuItem miUpdateFydeVer;
        private ToolStripMenuItem tsmiIdentInfos;
        private ToolStripStatusLabel lbIdentInfo;
        private ToolStripButton btnIdentInfos;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem 导出导则ToolStripMenuItem;
        private ToolStripMenuItem 招标模式ToolStripMenuItem;
        private ToolStripMenuItem 投标模式ToolStripMenuItem;
        private ToolStripStatusLabel tsStage;
        private ToolStripButton tsbGcZb;
        private ToolStripMenuItem tsMenuDalrenor;
        private ToolStripMenuItem tsmQuestionQuerySystem;
        private ToolStripButton btnReviewReport;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem 数据适配ToolStripMenuItem;
        private ToolStripMenuItem 工程检查与设置ToolStripMenuItem;
        private ToolStripMenuItem 工程导出水务抢修价格包ToolStripMenuItem;
        private ToolStripMenuItem 工程节点统计ToolStripMenuItem;
        private ToolStripButton tsrBtnCheckProjectByQb1;
        private ToolStripMenuItem 软硬件信息总表ToolStripMenuItem;
        private ToolStripMenuItem 工程批量输出报表ToolStripMenuItem;
        private ToolStripMenuItem 本地数据智能组价ToolStripMenuItem1;
        private ToolStripButton tsbJzzjSave;
        private ToolStripButton tsbJzzjExit;
        private ToolStripMenuItem 集中组价ToolStripMenuItem;
        private ToolStripMenuItem miUpdateRationId;
        private ToolStripMenuItem 材料指引ToolStripMenuItem;
        private ToolStripButton tsbJzzjLoad;
        private ToolStripButton tsbJzzjExport;
        private ToolStripMenuItem 费用项调整ToolStripMenuItem;
        private ToolStripMenuItem 晨曦标讯ToolStripMenuItem;
        private ToolStripMenuItem tsrBtnCheckProjectByQb;
        private ToolStripButton tsbClzy;
        private ToolStripButton tsbRemoteControl;
        private ToolStripButton tsbYunReport;
        private ToolStripMenuItem 更新费用条件ToolStripMenuItem;
        private ToolStripMenuItem miExamination;
        private ToolStripMenuItem 检查审核数据toolStripMenuItem6;
        private ToolStripMenuItem 审核报告toolStripMenuItem7;
        private ToolStripMenuItem 用户补充清单ToolStripMenuItem;
        private ToolStripMenuItem 一键组价ToolStripMenuItem;
        private ToolStripMenuItem 晨曦AIXDeepSeekToolStripMenuItem;
        private ToolStripMenuItem 项目结构调整ToolStripMenuItem;
        private ToolStripMenuItem 闽建价协造价信息服务平台ToolStripMenuItem;
        private ToolStripMenuItem 福州市建设市场信息服务平台ToolStripMenuItem;
        private ToolStripMenuItem 福建省工程造价成果文件信息登记ToolStripMenuItem;
        private ToolStripMenuItem 福建省公共资源交易电子公共服务平台ToolStripMenuItem;
        private ToolStripMenuItem 下载信息价ToolStripMenuItem;
        private ToolStripMenuItem 指标分析ToolStripMenuItem;
        private ToolStripMenuItem 自动套定额ToolStripMenuItem;
        private ToolStripMenuItem 自动套材料ToolStripMenuItem;
        private ToolStripMenuItem 智慧审核ToolStripMenuItem;
        private ToolStripMenuItem 验工计价ToolStripMenuItem;
        private ToolStripMenuItem 对接企业OA系统ToolStripMenuItem;
        private ToolStripMenuItem 智慧审核ToolStripMenuItem1;
        private ToolStripMenuItem 晨材网ToolStripMenuItem;
        /// <summary>
        /// Holds the most recently constructed AppWorkspace, which the constructor stores. The
        /// setter lets other code replace it.
        /// </summary>
        public static AppWorkspace GoldAppWorkspace
        {
            get
            {
                return AppWorkspace._goldAppWorkspace;
            }
            set
            {
                AppWorkspace._goldAppWorkspace = value;
            }
        }
        /// <summary>
        /// The designer controls come first, then the workspace list and the login timer.
        /// DataProvider is not set here; it must be assigned before Start, because InitUI and
        /// ShowInitialWorkspace read it without checking it.
        /// </summary>
        public AppWorkspace()
        {
            this.InitializeComponent();
            this._documentWorkspaces = new List<DocumentWorkspace>();
            this._uninited = false;
            this.CreateTimers();
            AppWorkspace._goldAppWorkspace = this;
        }
        /// <summary>
        /// Only the login timer is made in code; the other timers come from the designer. It is not
        /// started here; Login starts it.
        /// </summary>
        private void CreateTimers()
        {
            this._timerOfLogin = new System.Windows.Forms.Timer();
            this._timerOfLogin.Interval = 5000;
            this._timerOfLogin.Tick += new System.EventHandler(this._timerOfLogin_Tick);
        }
        private void timerOfInitUI_Tick(object sender, System.EventArgs e)
        {
        }
        private void RefreshYunReportVisible()
        {
        }
        /// <summary>
        /// The performance filing export item is visible unless the role function for that
        /// subsystem lock is locked.
        /// </summary>
        private void ShowByJjLock()
        {
            if (!SystemCfg.Instance.IsRoleFunLocked(ClientData.子系统锁_业绩备案导则))
            {
                this.导出业绩备案导则ToolStripMenuItem.Visible = true;
            }
            else
            {
                this.导出业绩备案导则ToolStripMenuItem.Visible = false;
            }
        }
        /// <summary>
        /// Tears down in a fixed order. The automatic calculation feed for this window's handle is
        /// unregistered, each tracked workspace is uninitialized, and the list and active workspace
        /// are forgotten. Last, the form is marked uninited so later removals are ignored.
        /// </summary>
        public void UnInit()
        {
            if (this._dataProvider != null)
            {
                this._dataProvider.UnRegAutoCalcFed(this.Handle);
            }
            for (int i = 0; i < this._documentWorkspaces.Count; i++)
            {
                this._documentWorkspaces[i].UnInit();
            }
            this._documentWorkspaces.Clear();
            // Cleared on the field, not through ActiveDocumentWorkspace, so no changing or changed
            // event fires during teardown.
            this._activeDocumentWorkspace = null;
            this._uninited = true;
        }
        /// <summary>
        /// A provider UserID of "-1" means nobody is logged in. Login is then offered and logout is
        /// disabled. Otherwise the text is user name and unit name joined by a colon, e.g. "A:B",
        /// and login becomes a switch of user.
        /// </summary>
        public void InitUserInfo()
        {
            string text;
            if (this.DataProvider.UserID == "-1")
            {
                text = "未登录";
                this.btnLogin.Text = "登录";
                this.btnLogout.Enabled = false;
            }
            else
            {
                text = this.DataProvider.UserName + ":" + this.DataProvider.UnitName;
                this.btnLogin.Text = "切换登录";
                this.btnLogout.Enabled = true;
            }
            // The same text is published in the session properties, so other views can show who is
            // logged in.
            Session.dataProvider.Properties[SessionData.用户信息] = text;
            this.tsBtnUserInfo.Text = text;
        }
        public AppWorkspace MainForm
        {
            get
            {
                return this;
            }
        }
        Form IAppWorkspace.MainForm
        {
            get
            {
                return this;
            }
        }
        /// <summary>
        /// The strips a document form's own menu, toolbar and status strip merge into; AppStart.Init
        /// sets them to this window's menu, toolbar and status strip.
        /// </summary>
        public ToolStrip MdiToolStrip { get; set; }
        public MenuStrip MdiMenuStrip { get; set; }
        public StatusStrip MdiStatusStrip { get; set; }
        /// <summary>
        /// The window AppStart sizes, titles and restores; the workspace is its own main window.
        /// </summary>
        public Form MainWindow
        {
            get
            {
                return this;
            }
        }
        /// <summary>
        /// The MDI form whose active child is the active document form: this window, whose document
        /// forms open as MDI children.
        /// </summary>
        private Form MDIActiveForm
        {
            get
            {
                return this;
            }
        }
        public MenuStrip MainMenu
        {
            get
            {
                return this.msrMain;
            }
        }
        /// <summary>
        /// The main toolbar and status strip, as AppStart hands them to the main form.
        /// </summary>
        public AppWorkspaceUIConfig UIConfig
        {
            get
            {
                // A new config object is made on every read, wrapping the same toolbar and status
                // strip.
                return new AppWorkspaceUIConfig(this.tsrMain, this.ssrMain);
            }
        }
        /// <summary>
        /// The spaces registered (FJBZ, SEC, LM, Expert: Static_G1), in registration order, each with its
        /// argument.
        /// </summary>
        public List<KeyValuePair<string, string>> Spaces
        {
            get
            {
                return this._spaces;
            }
        }
        /// <summary>
        /// Filled only by RegisterSpace, in call order.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> _spaces = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// Appends without checking for duplicates, so a name registered twice appears twice in
        /// Spaces.
        /// </summary>
        public void RegisterSpace(string name, string args)
        {
            this._spaces.Add(new KeyValuePair<string, string>(name, args));
        }
        /// <summary>
        /// Binds the actions and the menu and toolbar commands, then starts the update and expiry checks
        /// and the system-state refresh; the buttons follow the active project whenever the window is idle.
        /// </summary>
        public void Start()
        {
            // Actions are hooked before InitUI binds commands. The Idle handler is removed on
            // Dispose, because Application.Idle is static and would otherwise keep calling a
            // disposed window.
            this.InitActions();
            this.InitUI();
            Application.Idle += this.DoIdle;
            this.Disposed += (sender, e) => Application.Idle -= this.DoIdle;
            this.timerCheckUpdate.Start();
            this.timerCheckExprInfo.Start();
            this.timerGetSysState.Start();
            // The project window in front is the active project, from the moment it opens, is activated or
            // another one closes.
            this.MdiChildActivate += (sender, e) =>
            {
                this.ActiveDocumentWorkspace = this.GetActiveDocumentWorkspace();
                // The activated window's pane is laid out again, so that the window takes the pane's place.
                DockContent content = this.ActiveMdiChild as DockContent;
                if (content != null && content.Pane != null)
                    content.Pane.PerformLayout();
            };
            // Last, so that the placeholder, when no project is open, appears with commands bound
            // and the activation handler in place.
            this.ShowInitialWorkspace();
        }
        /// <summary>
        /// Whether the workspace is the blank placeholder that stands while no project is open.
        /// </summary>
        public bool IsPlaceholder(IDocumentWorkspace workspace)
        {
            // A null workspace never counts as the placeholder, even when no placeholder exists.
            return workspace != null && workspace == this._initialWorkspace;
        }
        /// <summary>
        /// While no project is open, the window shows the blank placeholder workspace, which the next
        /// project opened replaces.
        /// </summary>
        private void ShowInitialWorkspace()
        {
            // This guard prevents a second placeholder, and prevents one while closing, after
            // UnInit, or while the data provider still holds any workspace.
            if (this._initialWorkspace != null || this._Closing || this._uninited || this._dataProvider.DocumentWorkspaces.Count > 0)
                return;
            // The placeholder is an ordinary workspace from AddNewDocumentWorkspace, so its events
            // are hooked and it joins the tracked list like any project.
            DocumentWorkspace initialWorkspace = this.AddNewDocumentWorkspace();
            initialWorkspace.CreateBlankDocument_HT();
            initialWorkspace.Document.DirtyFlags.IsNew = true;
            this._initialWorkspace = initialWorkspace;
            initialWorkspace.WorkForm.Show(this.pnlClient, DockState.Document);
            this.ActiveDocumentWorkspace = initialWorkspace;
        }
        /// <summary>
        /// The window's operation log; Global.GetVerInfo reads the version lines from it.
        /// </summary>
        public OperationWindow OperationWindow
        {
            get
            {
                return this._operationWindow;
            }
        }
        private readonly OperationWindow _operationWindow = new OperationWindow();
        /// <summary>
        /// Runs on every Application.Idle after Start. The open methods also call it directly, so
        /// the buttons follow a new project at once.
        /// </summary>
        public void DoIdle(object sender, System.EventArgs e)
        {
            this.UpdateActions();
        }
        /// <summary>
        /// Read-only mode changes the title only when the current status names who protects the
        /// file; otherwise the title stays unchanged. Leaving read-only always resets it to the
        /// fixed program title.
        /// </summary>
        public virtual void SetEditState(bool pIsReadOnly)
        {
            string title = this.Text;
            if (pIsReadOnly)
            {
                if (!string.IsNullOrWhiteSpace(this._dataProvider.CurrentStatus.FileProtecteUserInfo))
                {
                    title = string.Format("晨曦QD2103[只读] {0}", this._dataProvider.CurrentStatus.FileProtecteUserInfo);
                }
            }
            else
            {
                title = "晨曦QD2103";
            }
            this.Text = title;
        }
        public IDataProvider DataProvider
        {
            get
            {
                return this._dataProvider;
            }
            set
            {
                this._dataProvider = value;
            }
        }
        /// <summary>
        /// Configuration and licence state decide which items are shown. Then each top-level menu
        /// item and toolbar button whose Tag names a command of this client is bound: the object
        /// factory makes the command, CmdDispatch ties it to the filter, and Click goes to the
        /// filter's dispatcher. IsUpdateFromSL and IsNewFromSL call this again, and each call
        /// subscribes Click once more.
        /// </summary>
        public void InitUI()
        {
            // The material price files item is shown when ACCFRE.Instance.acws is set; otherwise
            // it keeps its designer visibility.
            if (ACCFRE.Instance.acws != null)
            {
                this.miMatPriceFilesManage.Visible = true;
            }
            // Without an available lock, the read-only item shows and the member functions menu
            // hides.
            if (!LockUse.Instance.CheckAvailable())
            {
                this.miReadOnly.Visible = true;
                this.mmiMemberFuns.Visible = false;
            }
            // EasyType 0 hides the four tsbJzzj buttons; any other value leaves them as designed.
            if (SystemCfg.Instance.EasyType == 0)
            {
                this.tsbJzzjSave.Visible = false;
                this.tsbJzzjExit.Visible = false;
                this.tsbJzzjLoad.Visible = false;
                this.tsbJzzjExport.Visible = false;
            }
            // The three template save items are enabled only when Common.IsDeBase() holds;
            // otherwise they keep their designer state.
            if (Common.IsDeBase())
            {
                this.miSaveMB.Enabled = true;
                this.miSaveAsSysMB.Enabled = true;
                this.miSaveAsMyMB.Enabled = true;
            }
            this.Init指标分析菜单();
            // The ration question help item hides when the service ClientData.服务定额问题解答302 is not
            // available.
            if (!CheckVersionUtil.CheckSevice(ClientData.服务定额问题解答302))
            {
                this.miDeHelp.Visible = false;
            }
            this.ShowByJjLock();
            this.InitUserInfo();
            // A new filter and embedded command factory are made on every call.
            // InitCommandForMainForm registers the factory's commands with the filter before any
            // item below is bound to it.
            QdCommandFilter qdCommandFilter = new QdCommandFilter(this, this._dataProvider);
            QdMainFormEmbedCmdFactory qdMainFormEmbedCmdFactory = new QdMainFormEmbedCmdFactory(this, this._dataProvider);
            qdCommandFilter.InitCommandForMainForm(qdMainFormEmbedCmdFactory);
            ObjectFactory objectFactory = SysConfig.Current.ActionManager.ObjectFactory;
            // Only top-level items of the menu and toolbar are bound, and 清标检查 of the 项目 menu;
            // other drop-down children are not visited.
            foreach (ToolStripItem item in this.msrMain.Items.Cast<ToolStripItem>().Concat(new ToolStripItem[] { this.tsrBtnCheckProjectByQb }))
            {
                try
                {
                    object use_obj;
                    if (item is ToolStripMenuItem)
                    {
                        ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)item;
                        // An item without a Tag throws here. The catch reports it, and the loop
                        // goes on with the next item.
                        string command = toolStripMenuItem.Tag.ToString();
                        // An item is bound only when its command belongs to this client, the
                        // version knows it as a menu item, and the factory can create it;
                        // otherwise no click handler is added here.
                        if (Common.IsMyClient(command))
                        {
                            if (CheckVersionUtil.IsExistMIMenu(command))
                            {
                                if (objectFactory.CreateInstance("Generic", command, out use_obj))
                                {
                                    // The CmdDispatch instance is not kept; only what its
                                    // constructor does with the filter remains, and the filter's
                                    // dispatcher then routes the click.
                                    new CmdDispatch((ICommand)use_obj, qdCommandFilter);
                                    toolStripMenuItem.Click += new System.EventHandler(qdCommandFilter.FilteDispatcher.Dispatcher);
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    ClientExceptionHandle.ShowExceptionMessageBox(ex);
                }
            }
            // Toolbar buttons are bound the same way, checked with IsExistBarItem. Separators and
            // split buttons fail the type test and are skipped.
            foreach (ToolStripItem item in this.tsrMain.Items)
            {
                try
                {
                    object use_obj;
                    if (item is ToolStripButton)
                    {
                        ToolStripButton toolStripButton = (ToolStripButton)item;
                        string command2 = toolStripButton.Tag.ToString();
                        if (Common.IsMyClient(command2))
                        {
                            if (CheckVersionUtil.IsExistBarItem(command2))
                            {
                                if (objectFactory.CreateInstance("Generic", command2, out use_obj))
                                {
                                    new CmdDispatch((ICommand)use_obj, qdCommandFilter);
                                    toolStripButton.Click += new System.EventHandler(qdCommandFilter.FilteDispatcher.Dispatcher);
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex2)
                {
                    ClientExceptionHandle.ShowExceptionMessageBox(ex2);
                }
            }
        }
        /// <summary>
        /// Reads the active MDI child, not the cached field. A BaseDocument child yields its
        /// workspace. No child, or a child of another type, yields the placeholder, which is null
        /// once a project has replaced it.
        /// </summary>
        public IDocumentWorkspace GetActiveDocumentWorkspace()
        {
            IDocumentWorkspace result;
            if (MDIActiveForm != null && MDIActiveForm.ActiveMdiChild != null)
            {
                BaseDocument baseDocument = MDIActiveForm.ActiveMdiChild as BaseDocument;
                if (baseDocument != null)
                {
                    result = baseDocument.DocumentWorkspace;
                    return result;
                }
            }
            return this._initialWorkspace;
        }
        /// <summary>
        /// Every action click raised through SysConfig reaches DoActionClick, which then filters
        /// out items belonging to other windows.
        /// </summary>
        public void InitActions()
        {
            SysConfig.Current.ActionClick += new System.EventHandler(this.DoActionClick);
        }
        public void ShowPopMsg(string text, string caption = "提示")
        {
            this.ShowPopMsg(text, caption, false);
        }
        /// <summary>
        /// Shows the message in the alert window at the screen's lower right; with toFront the main
        /// window is brought to the front first.
        /// </summary>
        public void ShowPopMsg(string text, string caption, bool toFront)
        {
            if (toFront)
            {
                this.BringToFront();
            }
            this.alertControl1.Show(this, caption, text);
        }
        public Control FindControl()
        {
            return this;
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The open documents' workspaces are the ones the data provider keeps (it opens and
            // frees them); a copy, so that a caller may close them while it walks them.
            foreach (DocumentWorkspace current in this._dataProvider.DocumentWorkspaces.Values.OfType<DocumentWorkspace>().ToList())
            {
                yield return current;
            }
        }
        /// <summary>
        /// Only an item named btnLogout is taken, and it replaces the field, so InitUserInfo then
        /// enables or disables that item. Other items are ignored; with several matches, the last
        /// one wins.
        /// </summary>
        public void BandControls(ToolStripItemCollection toolStripItemCollection)
        {
            foreach (ToolStripItem item in toolStripItemCollection)
            {
                ToolStripItem item2 = item;
                if (item2.Name == "btnLogout")
                {
                    this.btnLogout = (ToolStripMenuItem)item2;
                }
            }
        }
        public void DoActionClick(object sender, System.EventArgs e)
        {
            // The clicked item's Tag is an IAppAction, or the name of the command it runs; an item of another
            // window is that window's.
            ToolStripItem toolStripItem = (ToolStripItem)sender;
            ToolStripItem top = toolStripItem;
            // Climbs from a drop-down item to the top item, because only the top item's Owner is
            // this window's menu or toolbar.
            while (top.OwnerItem != null)
                top = top.OwnerItem;
            if (top.Owner != this.msrMain && top.Owner != this.tsrMain)
                return;
            // An IAppAction tag runs directly. Any other tag goes through InvokeAction, which
            // returns false when no action of that name exists.
            if (toolStripItem.Tag is IAppAction)
                this.PerformAction((IAppAction)toolStripItem.Tag);
            else
                this.InvokeAction(toolStripItem.Tag);
        }
        /// <summary>
        /// Returns true when an action was found and performed. The generic factory is tried first.
        /// If it yields nothing and a real project (not the placeholder) is active, the project's
        /// own action factory is asked through DocumentCommand. For example, a name the generic
        /// factory lacks runs on the open project's runner, but with only the placeholder shown the
        /// method returns false.
        /// </summary>
        public bool InvokeAction(object tag)
        {
            // The tag must not be null, since ToString is called on it.
            string text = tag.ToString();
            object arg = new object();
            SysConfig.Current.ActionManager.ObjectFactory.CreateInstance("Generic", text, out arg);
            // A document command runs on the active project's runner.
            IDocumentWorkspace workspace = this.GetActiveDocumentWorkspace();
            if (arg == null && workspace != null && workspace != this._initialWorkspace)
                arg = DocumentCommand.Create(workspace, text);
            if (arg != null)
            {
                // The factory's object must be an IAppAction; any other type throws
                // InvalidCastException here.
                IAppAction action = (IAppAction)arg;
                this.PerformAction(action);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Documents without Info get the region's default info. Only a document marked new gets
        /// default settings: skipped when RateType is 2, with load failures swallowed. If such a
        /// document also satisfies IsOpenFromMb(), its name is added to the history file list.
        /// </summary>
        private void TryLoadDefault(Document document)
        {
            // The project's file information (its region and information-price files), which the problem analysis
            // reads; a project made or kept without it takes the region's.
            if (document.Info == null)
                document.Info = new TempleteInfo { FileType = "本地区" };
            if (document.DirtyFlags.IsNew)
            {
                if (ClientData.RateType != 2)
                {
                    try
                    {
                        this._dataProvider.LoadDefaultSetting(document);
                    }
                    catch
                    {
                    }
                }
                if (document.IsOpenFromMb())
                {
                    this._dataProvider.AddHisFile(document.Name);
                }
            }
        }
        private void DocumentWorkspace_DocumentChanged(object sender, System.EventArgs e)
        {
            DocumentWorkspace documentWorkspace = (DocumentWorkspace)sender;
            Document currentDocument = documentWorkspace.Document;
            // The caption is the program's title and the name of the project a window took (one without a
            // name, as a new project, by the name the status bar gives it); a window letting go of its
            // project leaves it.
            if (currentDocument != null)
            {
                // For example, an empty Name with DefaultName "X" gives the title plus " X"; if
                // both are empty, only the title remains.
                string name = string.IsNullOrEmpty(currentDocument.Name) ? currentDocument.DefaultName : currentDocument.Name;
                this.Text = string.IsNullOrEmpty(name) ? RaldaZa.Framework.AppManager.AppInfo.Title : RaldaZa.Framework.AppManager.AppInfo.Title + " " + name;
            }
        }
        /// <summary>
        /// Does nothing without a data provider or an active workspace, so the label keeps its last
        /// text. With a selection in the editor, two spaces and the selected object's text follow
        /// the name, e.g. "A" with selection "B" shows "A  B".
        /// </summary>
        public void UpdateDocInfoInStatusBar()
        {
            if (this._dataProvider != null && this.GetActiveDocumentWorkspace() != null)
            {
                IDocumentWorkspace document_WorkSpace = this.GetActiveDocumentWorkspace();
                // The active project's name.
                this.lbCom.Text = string.Format("{0}", document_WorkSpace.Document == null ? "" : document_WorkSpace.Document.DefaultName);
                if (document_WorkSpace.FormEditor != null && document_WorkSpace.FormEditor.GetSelectObj() != null)
                {
                    this.lbCom.Text = this.lbCom.Text + "  " + document_WorkSpace.FormEditor.GetSelectObj().AsString();
                }
            }
        }
        [Browsable(false)]
        public IDocumentWorkspace ActiveDocumentWorkspace
        {
            get
            {
                return this._activeDocumentWorkspace;
            }
            set
            {
                // The active project is the current one of the data provider too; its window comes to the front.
                if (value == this._activeDocumentWorkspace)
                    return;
                // Changing fires before the field changes, so its handlers still see the old
                // workspace.
                this.OnActiveDocumentWorkspaceChanging();
                this._activeDocumentWorkspace = (DocumentWorkspace)value;
                if (this._activeDocumentWorkspace != null)
                {
                    // Null is never pushed to the provider, so clearing the active workspace
                    // leaves the provider's current workspace as it was.
                    this._dataProvider.CurrentDocumentWorkspace = this._activeDocumentWorkspace;
                    // Activating the form can re-enter this setter through the MdiChildActivate
                    // handler; the equality check at the top ends that re-entry once the same
                    // workspace comes back.
                    if (this._activeDocumentWorkspace.WorkForm is Form && this.ActiveMdiChild != this._activeDocumentWorkspace.WorkForm)
                        ((Form)this._activeDocumentWorkspace.WorkForm).Activate();
                }
                this.OnActiveDocumentWorkspaceChanged();
                this.UpdateDocInfoInStatusBar();
            }
        }
        /// <summary>
        /// The data provider creates and keeps the workspace. This method only hooks its
        /// document-changing, document-changed and location events and tracks it; the handlers are
        /// not unhooked anywhere here.
        /// </summary>
        public DocumentWorkspace AddNewDocumentWorkspace()
        {
            DocumentWorkspace documentWorkspace = this._dataProvider.AddNewDocumentWorkspace();
            documentWorkspace.DocumentChanged += new System.EventHandler(this.DocumentWorkspace_DocumentChanged);
            documentWorkspace.DocumentChanging += new System.EventHandler<EventArgs<Document>>(this.DocumentWorkspace_DocumentChanging);
            documentWorkspace.Locations.Changed += new System.EventHandler(this.LocationChangedHandler);
            this._documentWorkspaces.Add(documentWorkspace);
            return documentWorkspace;
        }
        /// <summary>
        /// Each element is cast to DocumentWorkspace, so another IDocumentWorkspace type throws.
        /// The active field is cleared at the end without events, whatever the single removals set
        /// it to.
        /// </summary>
        public void RemoveDocumentWorkspace(IEnumerable<IDocumentWorkspace> dws)
        {
            foreach (DocumentWorkspace current in dws)
            {
                this.RemoveDocumentWorkspace(current);
            }
            this._activeDocumentWorkspace = null;
        }
        public void RemoveDocumentWorkspace(IDocumentWorkspace documentWorkspace)
        {
            this.RemoveDocumentWorkspace((DocumentWorkspace)documentWorkspace);
        }
        /// <summary>
        /// After UnInit this does nothing. The workspace is freed in the provider first, so that
        /// CurrentDocumentWorkspace already names a remaining project when the active one is
        /// replaced below.
        /// </summary>
        public void RemoveDocumentWorkspace(DocumentWorkspace documentWorkspace)
        {
            if (this._uninited)
            {
                return;
            }
            this._dataProvider.FreeDocumentWorkspace(documentWorkspace);
            if (documentWorkspace == this._activeDocumentWorkspace)
            {
                // The project opened last of those still open comes to the front.
                this._activeDocumentWorkspace = null;
                this.ActiveDocumentWorkspace = this._dataProvider.CurrentDocumentWorkspace;
            }
            // Removing a project can bring the placeholder back when none remain. Removing the
            // placeholder itself does not, so code that replaces it with a project does not get a
            // new one.
            if (documentWorkspace != this._initialWorkspace)
                this.ShowInitialWorkspace();
        }
        private void UpdateHistoryButtons()
        {
            // Undo and redo are offered while the active project's history holds a step to take.
            DocumentWorkspace documentWorkspace = this.GetActiveDocumentWorkspace() as DocumentWorkspace;
            HistoryStack history = documentWorkspace == null ? null : documentWorkspace.History;
            this.btnUndo.Enabled = history != null && history.UndoStack.Count > 0;
            this.btnRedo.Enabled = history != null && history.RedoStack.Count > 0;
        }
        private void HistoryChangedHandler(object sender, System.EventArgs e)
        {
            this.UpdateHistoryButtons();
        }
        private void UpdateLocationButtons()
        {
            // Backward and forward are offered while the active project's location stacks hold a place.
            DocumentWorkspace documentWorkspace = this.GetActiveDocumentWorkspace() as DocumentWorkspace;
            LocationStack locations = documentWorkspace == null ? null : documentWorkspace.Locations;
            this.btnBackward.Enabled = locations != null && locations.BackwardStack.Count > 0;
            this.btnForward.Enabled = locations != null && locations.ForwardStack.Count > 0;
        }
        private void LocationChangedHandler(object sender, System.EventArgs e)
        {
            this.UpdateLocationButtons();
        }
        public event System.EventHandler ActiveDocumentWorkspaceChanging;
        private void OnActiveDocumentWorkspaceChanging()
        {
            if (this.ActiveDocumentWorkspaceChanging != null)
            {
                this.ActiveDocumentWorkspaceChanging(this, System.EventArgs.Empty);
            }
        }
        public event System.EventHandler ActiveDocumentWorkspaceChanged;
        /// <summary>
        /// Only RateType 0 and 2 do anything. For 0, gc fee rates load first, and fy rates load
        /// only when gc reports nothing. With service 403, price form and rf type or adjustment
        /// settings load the same way. If any of these reports a load, a background calculation
        /// with mode 2 starts without recalculating data, and its callback does nothing. For 2,
        /// only the defaults load, and failures are ignored.
        /// </summary>
        private void DoLoadActiveSetting(Document document)
        {
            if (ClientData.RateType == 0)
            {
                bool flag = this._dataProvider.LoadGcActiveFeeRateSetting(document, true) || this._dataProvider.LoadFyActiveFeeRateSetting(document, true);
                if (CheckVersionUtil.CheckSevice(403))
                {
                    if (this._dataProvider.LoadGcActivePriceFormSetting(document, true) || this._dataProvider.LoadPriceFormSetting(document))
                    {
                        flag = true;
                    }
                    if (this._dataProvider.LoadRfTypesSetting(document, true) || this._dataProvider.LoadPriceAdjustSettingsSetting(document))
                    {
                        flag = true;
                    }
                }
                if (flag)
                {
                    this._dataProvider.DoCalcDocumentBackground(new DoCalcEventArgs(document, 2) { CalcData = false }, delegate(IAsyncResult ar)
                    {
                    });
                }
            }
            else if (ClientData.RateType == 2)
            {
                try
                {
                    this._dataProvider.LoadDefaultSetting(document);
                }
                catch
                {
                }
            }
        }
        private void OnActiveDocumentWorkspaceChanged()
        {
            if (this.ActiveDocumentWorkspaceChanged != null)
            {
                this.ActiveDocumentWorkspaceChanged(this, System.EventArgs.Empty);
            }
        }
        /// <summary>
        /// Stores this form's size and position text in the main form settings, then saves the
        /// local command settings.
        /// </summary>
        public void SaveSettings()
        {
            Domain.Config.Default.MainFormSettings = Framework.Controls.FormSettings.Format2Str(this);
            LocalCommand.Current.SaveSetting();
        }
        /// <summary>
        /// The check runs on the caller's thread. The action then starts on a new thread that
        /// carries the caller's culture, and IntalPerformAction hands it back to the window's
        /// thread. The caller returns before the action has run, and a refused action starts no
        /// thread.
        /// </summary>
        public void PerformActionAsync(IAppAction action)
        {
            if (this.CheckCanExeAction(action))
            {
                new Thread(delegate()
                {
                    this.IntalPerformAction(action);
                })
                {
                    CurrentCulture = Thread.CurrentThread.CurrentCulture
                }.Start();
            }
        }
        /// <summary>
        /// An action is allowed when it has no command name, is not a QdCommand, is a QdCommand of
        /// this client, or the provider lists at least one entry for its command. Otherwise a
        /// message about an invalid job number or IP shows and the action is refused.
        /// </summary>
        private bool CheckCanExeAction(IAppAction action)
        {
            if (string.IsNullOrWhiteSpace(action.CmdName))
            {
                return true;
            }
            if (action is QdCommand)
            {
                if (Common.IsMyClient(((QdCommand)action).CmdName))
                {
                    return true;
                }
                if (this.DataProvider.GetOnlyByCommand((QdCommand)action).Count == 0)
                {
                    SC.ShowMsg(this, "工号或IP不合法！");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// The model check's dynamic action comes from the action's ExecAccess: 0 gives NewTime,
        /// anything else NewTime1, and a throwing getter counts as 0. The check is registered
        /// before the dispatch. Afterwards the current view refreshes if sheets were synced, the
        /// sync state is reset, and the status bar is updated.
        /// </summary>
        public void PerformAction(IAppAction action)
        {
            RaldaZa.QD2013.Main.Checking.ModelCheck modelCheck = new RaldaZa.QD2013.Main.Checking.ModelCheck();
            try
            {
                if (action.ExecAccess == 0)
                {
                    modelCheck.DynamicAction = DynamicAction.NewTime;
                }
                else
                {
                    modelCheck.DynamicAction = DynamicAction.NewTime1;
                }
            }
            catch
            {
                modelCheck.DynamicAction = DynamicAction.NewTime;
            }
            char c = '0';
            try
            {
                // Only role feature strings of three or more characters are read, and index 1
                // decides. For example, "010" gives '1' and forces NewTime, while shorter strings
                // leave c at '0'.
                if (SystemCfg.Instance.RoleAllowFeatures != null && SystemCfg.Instance.RoleAllowFeatures.Length > 2)
                {
                    try
                    {
                        c = SystemCfg.Instance.RoleAllowFeatures[1];
                    }
                    catch
                    {
                        c = '0';
                    }
                }
            }
            catch
            {
            }
            if (c == '1')
            {
                modelCheck.DynamicAction = DynamicAction.NewTime;
            }
            new DynamicRefUtil().AddModelCheck(modelCheck);
            // The intercept dispatch gets the current document (null without a current workspace),
            // the menu text and the command name. The delegate runs the action itself.
            DynamicInterceptDispatch.Dispatch(DynamicType.Action, this._dataProvider.CurrentDocumentWorkspace == null ? null : this._dataProvider.CurrentDocumentWorkspace.Document, new object[]
            {
                action.MenuItemText,
                action.CmdName
            }, delegate
            {
                bool flag;
                // Passes repeat while the last pass succeeded and the provider still lists
                // executions, and each pass performs the same action object. A false result or an
                // exception ends the loop; exceptions are logged, not rethrown.
                do
                {
                    this._dataProvider.DoAutoCalcProgress(3, this);
                    flag = true;
                    try
                    {
                        if (!this._dataProvider.PerformAction(this, action))
                        {
                            flag = false;
                        }
                    }
                    catch (System.Exception e)
                    {
                        ClientExceptionHandle.WriteErrorLog(e, this);
                        flag = false;
                    }
                    this._dataProvider.wxjServ.clearAutoCalcFlag();
                    // The document is recalculated only after a successful pass, with a current
                    // document, and when the action's OnCalc asks for it. A calculation error is
                    // logged and does not end the loop.
                    if (flag && this._dataProvider.CurrentDocumentWorkspace != null && this._dataProvider.CurrentDocumentWorkspace.Document != null && action.OnCalc)
                    {
                        try
                        {
                            this._dataProvider.DoCalcDocumentEx(this._dataProvider.CurrentDocumentWorkspace.Document);
                        }
                        catch (System.Exception e2)
                        {
                            ClientExceptionHandle.WriteErrorLog(e2, this);
                        }
                    }
                    // Once the window is disposed its handle is not used, so the auto-calculation
                    // flag is not created again.
                    if (!this.IsDisposed)
                        this._dataProvider.wxjServ.crtAutoCalcFlag(this.Handle);
                }
                while (flag && this._dataProvider.ExecutionListCount > 0);
            });
            if (this._dataProvider.CurrentDocumentWorkspace != null && this._dataProvider.CurrentDocumentWorkspace.Document != null)
            {
                if (this._dataProvider.CurrentDocumentWorkspace.Document.DirtyFlags.SyncedSheets && this._dataProvider.CurrentDocumentWorkspace.WorkForm != null)
                {
                    this._dataProvider.CurrentDocumentWorkspace.WorkForm.RefreshView();
                }
                this._dataProvider.CurrentDocumentWorkspace.Document.DirtyFlags.ResetSyncState();
            }
            this.UpdateDocInfoInStatusBar();
        }
        public bool CreateBlankDocumentInNewWorkspace()
        {
            DocumentWorkspace documentWorkspace = this.AddNewDocumentWorkspace();
            // A blank document that cannot be made frees the new workspace again. Only a
            // successful one is shown as a docked document.
            if (documentWorkspace.CreateBlankDocument())
            {
                documentWorkspace.WorkForm.Show(this.pnlClient, DockState.Document);
                if (this._initialWorkspace != null)
                {
                    // The placeholder is closed and removed while the field still names it, so
                    // RemoveDocumentWorkspace sees the placeholder and makes no new one. It then
                    // makes the provider's current workspace, the new one, active.
                    this._initialWorkspace.CloseDocument();
                    this.RemoveDocumentWorkspace(this._initialWorkspace);
                    this._initialWorkspace = null;
                    return true;
                }
            }
            else
            {
                this.RemoveDocumentWorkspace(documentWorkspace);
            }
            return false;
        }
        /// <summary>
        /// Files are opened in turn, and a failure does not stop the rest. The result is true when
        /// at least one opened, e.g. three names of which one fails give true.
        /// </summary>
        public bool OpenFilesInNewWorkspace(string[] fileNames)
        {
            int num = 0;
            string[] array = fileNames;
            for (int i = 0; i < array.Length; i++)
            {
                string fileName = array[i];
                if (this.OpenFileInNewWorkspace(fileName))
                {
                    num++;
                }
            }
            return num > 0;
        }
        public bool OpenFileInNewWorkspace(string fileName)
        {
            return this.OpenFileInNewWorkspace(fileName, true);
        }
        /// <summary>
        /// Throws when the lock id's second character is '4' or 'W'. This is tested on the current
        /// id and again on the id read by CheckZbqdLock. It also throws when no id is read at all.
        /// Otherwise authorization is checked with the unsafe ident, waiting ends, and the single
        /// setting is calculated for the active workspace with the read identity.
        /// </summary>
        private void DoCheckLockIdent()
        {
            // The callback stores a copy, built from the info content with the same Ident, as
            // ClientData.DefaultLockIdent.
            CheckMyIdent checkMyIdent = new CheckMyIdent(delegate(MyIdentInfo p)
            {
                MyIdentInfo myIdentInfo = new MyIdentInfo(p.infoContent);
                myIdentInfo.Ident = p.Ident;
                ClientData.DefaultLockIdent = myIdentInfo;
            });
            checkMyIdent.GenLockType = 2;
            IdentInfo currentLockIdent = ClientData.CurrentLockIdent;
            // Ids shorter than two characters skip this test; for example, an id with '4' at index
            // 1 is refused here.
            if (currentLockIdent != null && currentLockIdent.GetId().Length >= 2)
            {
                char c = currentLockIdent.GetId()[1];
                if (c == '4' || c == 'W')
                {
                    throw new System.Exception("不符合当前政策的锁授权!");
                }
            }
            AutoWaiter autoWaiter = new AutoWaiter();
            autoWaiter.BeginWaiting(this, null, "正在获取锁授权信息,请稍候...", null);
            checkMyIdent.CheckZbqdLock(out currentLockIdent);
            if (currentLockIdent == null || currentLockIdent.GetId().Length <= 0)
            {
                throw new System.Exception("没有获取到有效锁Id!");
            }
            if (currentLockIdent != null && currentLockIdent.GetId().Length >= 2)
            {
                char c2 = currentLockIdent.GetId()[1];
                if (c2 == '4' || c2 == 'W')
                {
                    throw new System.Exception("不符合当前政策的锁授权!");
                }
            }
            main.CheckAuthorization(currentLockIdent.UnSafeIdent);
            autoWaiter.EndWaiting();
            new MyFormCalc((IBaseWorkspace)this.GetActiveDocumentWorkspace()).CaleSingleSetting(currentLockIdent);
        }
        /// <summary>
        /// Returns false, with nothing else done, when the provider cannot open the document.
        /// Otherwise the provider's new current workspace is handled step by step. The placeholder
        /// goes, background initialization is queued, the window shows, defaults load for new
        /// documents, and the problem check runs. Then buttons refresh, the grid font follows the
        /// form's setting, and control characters are optionally stripped.
        /// </summary>
        public bool OpenFileInNewWorkspace(Document document, bool addToMruList)
        {
            if (!this._dataProvider.OpenDocument(document, addToMruList))
            {
                return false;
            }
            DocumentWorkspace currentDocumentWorkspace = this._dataProvider.CurrentDocumentWorkspace;
            if (this._initialWorkspace != null)
            {
                this._initialWorkspace.CloseDocument();
                this.RemoveDocumentWorkspace(this._initialWorkspace);
                this._initialWorkspace = null;
            }
            // Begins the open state before the window shows; AppWorkspace_Shown ends it when this
            // main window's Shown event fires.
            this.BeforeLoadDocuemnt(document);
            currentDocumentWorkspace.WorkForm.Show(this.pnlClient, DockState.Document);
            this.TryLoadDefault(currentDocumentWorkspace.Document);
            this.CheckRgfxsWjtzProblem(currentDocumentWorkspace);
            // Called directly so that undo, redo and location buttons reflect the new project
            // without waiting for the next idle.
            this.DoIdle(this.Handle, System.EventArgs.Empty);
            // The font size text of the newly active form is applied to the grid font manager, the
            // session and the registry.
            this.SetFontSize(this.GetActiveDocumentWorkspace().WorkForm.gridFontSize);
            if (SystemCfg.Instance.IfCheckDocDelChar != 0)
            {
                DocumentWorkspace gridWorkspace = this.GetActiveDocumentWorkspace().WorkForm.GridWorkspace;
                // Starts at the first root node, and RecursiveCheckDocDelChar visits its following
                // siblings and all their children.
                TreeListNode treeListNode = gridWorkspace.TreeList.Nodes[0];
                this.RecursiveCheckDocDelChar(gridWorkspace, treeListNode);
            }
            return true;
        }
        public IDocumentWorkspace NewDocumentView(Document document, bool? isDefaultProjectSaveType = null)
        {
            // The open command reads its files on a thread of its own: the window's part runs on
            // the window's thread.
            if (this.InvokeRequired)
            {
                return (IDocumentWorkspace)this.Invoke(new Func<IDocumentWorkspace>(() => this.NewDocumentView(document, isDefaultProjectSaveType)));
            }
            // A project opened from its file (no format given) keeps the format it was saved with.
            if (isDefaultProjectSaveType != null)
                document.IsDefaultProjectSaveType = isDefaultProjectSaveType;
            // With a null format flag, the document's own flag is left unchanged before the open
            // steps run.
            if (!this.OpenFileInNewWorkspace(document, true))
            {
                return null;
            }
            return this._dataProvider.CurrentDocumentWorkspace;
        }
        /// <summary>
        /// Begins the project open state and subscribes AppWorkspace_Shown, which ends it and
        /// unsubscribes itself. A document not yet marked IsClacByBack is marked and gets one
        /// chained background task, an IoDataInitTran with a BgTaskMethod, through WorkManager. An
        /// already marked document gets none, so a repeated open queues nothing more.
        /// </summary>
        private void BeforeLoadDocuemnt(Document doc)
        {
            ProjectOpenStateService.Instance.BeginOpenstate();
            this.Shown += new System.EventHandler(this.AppWorkspace_Shown);
            if (!doc.IsClacByBack)
            {
                doc.IsClacByBack = true;
                IoDataInitTran ss = new IoDataInitTran(doc);
                RaldaZa.QD2013.Main.BgTask.BgTaskMethod sm = new RaldaZa.QD2013.Main.BgTask.BgTaskMethod(this._dataProvider);
                BackTask backTask = new BackTask(ss, sm, false);
                WorkManager.Instance.AddChainBackTask(doc, backTask);
            }
        }
        /// <summary>
        /// Applies only to IsLwbj documents. Every WjtzXm whose Lsdm is FORCE_YXCRGBZ is removed.
        /// Then, when ExistRgAndGgj holds and the index analysis command reports no entries,
        /// CommonCheck fills the values and the document is marked changed in two flags.
        /// </summary>
        private void CheckRgfxsWjtzProblem(DocumentWorkspace dw)
        {
            if (dw.Document.IsLwbj())
            {
                dw.Document.WjtzXms.RemoveAll((WjtzXm xm) => xm.Lsdm == "FORCE_YXCRGBZ");
                if (dw.Document.ExistRgAndGgj())
                {
                    if (this.DataProvider.GetZbfxByCommand(dw.Document, "ZbfxIndex.Index.HesRgfxsValue").Count == 0)
                    {
                        CommonCheck commonCheck = new CommonCheck(dw.Document);
                        commonCheck.FillRgGsAndGj();
                        dw.Document.DirtyFlags.WjtzdChanged = true;
                        dw.Document.DirtyFlags.DocDataChanged = true;
                    }
                }
            }
        }
        /// <summary>
        /// Same steps as the Document overload, except the provider opens the file by name and the
        /// document comes from the new current workspace.
        /// </summary>
        public bool OpenFileInNewWorkspace(string fileName, bool addToMruList)
        {
            if (!this._dataProvider.OpenDocument(fileName, addToMruList))
            {
                return false;
            }
            DocumentWorkspace currentDocumentWorkspace = this._dataProvider.CurrentDocumentWorkspace;
            if (this._initialWorkspace != null)
            {
                this._initialWorkspace.CloseDocument();
                this.RemoveDocumentWorkspace(this._initialWorkspace);
                this._initialWorkspace = null;
            }
            this.BeforeLoadDocuemnt(currentDocumentWorkspace.Document);
            currentDocumentWorkspace.WorkForm.Show(this.pnlClient, DockState.Document);
            this.TryLoadDefault(currentDocumentWorkspace.Document);
            this.CheckRgfxsWjtzProblem(currentDocumentWorkspace);
            this.DoIdle(this.Handle, System.EventArgs.Empty);
            this.SetFontSize(this.GetActiveDocumentWorkspace().WorkForm.gridFontSize);
            if (SystemCfg.Instance.IfCheckDocDelChar != 0)
            {
                DocumentWorkspace gridWorkspace = this.GetActiveDocumentWorkspace().WorkForm.GridWorkspace;
                TreeListNode treeListNode = gridWorkspace.TreeList.Nodes[0];
                this.RecursiveCheckDocDelChar(gridWorkspace, treeListNode);
            }
            return true;
        }
        private void CloseWorkspaces(bool isSave)
        {
            AutoWaiter autoWaiter = new AutoWaiter();
            autoWaiter.BeginWaiting(this, null, "", null);
            // A copy of the provider's workspaces, because freeing each one removes it from the
            // provider while this loop walks them.
            List<IDocumentWorkspace> list = this._dataProvider.DocumentWorkspaces.Values.ToList<IDocumentWorkspace>();
            foreach (DocumentWorkspace current in list)
            {
                // Each workspace is made active first, so the provider and the active-workspace
                // handlers follow it through its save.
                this.ActiveDocumentWorkspace = current;
                Document document = current.Document;
                if (document != null)
                {
                    // A document counts as changed when any of the five flags is set. It is saved
                    // when isSave is true, or when DocDataChanged is not among the changes. For
                    // example, with isSave false, a document with only CodeChanged is saved, but
                    // one with DocDataChanged is not.
                    bool changed = document.DirtyFlags.DocDataChanged || document.DirtyFlags.CodeChanged || document.DirtyFlags.LockIdentInfoChanged || document.DirtyFlags.UserJjChanged || document.DirtyFlags.HasChangedNotify;
                    if (changed && (isSave || !document.DirtyFlags.DocDataChanged))
                    {
                        this._dataProvider.CheckAndSaveDocument(document);
                    }
                }
                this._dataProvider.FreeDocumentWorkspace(current);
                current.WorkForm.Close();
            }
            // The active workspace is cleared through the property, so the changing and changed
            // events fire; the placeholder field is only forgotten.
            this.ActiveDocumentWorkspace = null;
            this._initialWorkspace = null;
            autoWaiter.EndWaiting();
            new File2Dll().SaveDllList();
        }
        /// <summary>
        /// _Closing is set first, so no placeholder appears while workspaces close and FormClosing
        /// later skips its own closing of dirty windows. When running inside TheadUtil's execution,
        /// success is reported as 1.
        /// </summary>
        public void CloseAndExit(bool isSave)
        {
            this._Closing = true;
            this.CloseWorkspaces(isSave);
            this.UnInit();
            if (TheadUtil.IsInTheadExec)
            {
                TheadUtil.IsExecSuccess = 1;
            }
        }
        private void AppWorkspace_Shown(object sender, System.EventArgs e)
        {
            ProjectOpenStateService.Instance.EndOpenstate();
            this.Shown -= new System.EventHandler(this.AppWorkspace_Shown);
        }
        /// <summary>
        /// Does nothing until a default lock identity exists. Then the timer stops and
        /// DoCheckLockIdent runs through TheadUtil.ExecInAction. When IsExecSuccess reads 0
        /// afterwards, the timer restarts for another try and the result is set to -1. For client
        /// types Zbqd and MTzbqd, the material price files item is shown on the window's thread.
        /// </summary>
        private void _timerOfLogin_Tick(object sender, System.EventArgs e)
        {
            if (ClientData.DefaultLockIdent is IdentInfo)
            {
                this._timerOfLogin.Stop();
                TheadUtil.ExecInAction(delegate
                {
                    this.DoCheckLockIdent();
                });
                if (TheadUtil.IsExecSuccess == 0)
                {
                    this._timerOfLogin.Start();
                    TheadUtil.IsExecSuccess = -1;
                }
                if (ClientData.DefaultLockIdent.clientType == ClientType.Zbqd || ClientData.DefaultLockIdent.clientType == ClientType.MTzbqd)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new Action(delegate
                        {
                            this.miMatPriceFilesManage.Visible = true;
                        }));
                    }
                    else
                    {
                        this.miMatPriceFilesManage.Visible = true;
                    }
                }
            }
        }
        /// <summary>
        /// The message lists the lock's identity text, the data version, the software version and
        /// the lock id. For example, major version 5 with SoftVersion 3 shows "6.3", since a major
        /// version text of "5" is shown as "6".
        /// </summary>
        private void ShowSoftVer()
        {
            RaldaZa.QD2013.QDLock.Zbqd.MyIdentInfo myIdentInfo = new RaldaZa.QD2013.QDLock.Zbqd.MyIdentInfo(ClientData.DefaultLockIdent.Ident);
            string text = myIdentInfo.AsString();
            text = text + "\r\n数据版本号:" + ClientData.TempRatVersion;
            string text2 = string.Concat(myIdentInfo.MajorZbqdVersion.Version);
            if (text2 == "5") text2 = "6";
            text = text + "\r\n软件版本号:" + text2 + "." + myIdentInfo.SoftVersion;
            text = text + ", 锁Id:" + ClientData.DefaultLockIdent.Ident;
            MessageBox.Show(text, "版本信息");
        }
        /// <summary>
        /// Returns true, with isNeed set, when the lock reports an identification error. Otherwise
        /// the base system state and info are requested. If both contain SUCCESS, the client logs
        /// in by dog number; when that succeeds with an exception text containing "已经", isNeed is
        /// set and the new only-info is posted, with errors ignored. These paths all return false,
        /// and others leave isNeed as passed.
        /// </summary>
        private bool GetIsNeedPostNewIdent(string dogNo, ref bool isNeed)
        {
            if (this.ckIsNeedPostNewIdent(dogNo))
            {
                isNeed = true;
                return true;
            }
            string text = null;
            this.ziwai.SDSimpleUpdate_GetBaseSystemSTA(ref text);
            if (text.Contains("SUCCESS"))
            {
                string text2;
                this.ziwai.SDSimpleUpdate_GetBaseInfo2(out text2, ref text);
                if (text2.Contains("SUCCESS"))
                {
                    DogClientRequest dogClientRequest = DogClientSession.LoginClientInDb(null, ProductCode.QD2103, dogNo, text);
                    if (dogClientRequest.Success && !string.IsNullOrWhiteSpace(dogClientRequest.ExceptionInfoString) && dogClientRequest.ExceptionInfoString.Contains("已经"))
                    {
                        isNeed = true;
                        try
                        {
                            DogOnlyService.Instance.PostNewOnlyInfo(dogNo, text);
                        }
                        catch (System.Exception)
                        {
                        }
                        return false;
                    }
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the whole server version text. On failure the component's error handling gets
        /// the message, and an empty string is returned.
        /// </summary>
        private string GetVersionOnServer()
        {
            try
            {
                using (StreamReader streamReader = new StreamReader(this.ziwai.SDSimpleUpdate_GetServerVersion("YOUR_UPDATE_APP_ID")))
                {
                    return streamReader.ReadToEnd();
                }
            }
            catch (System.Exception ex)
            {
                int num;
                this.ziwai.SDSimpleUpdate_ErrorHandling(ex.Message, out num);
            }
            return "";
        }
        /// <summary>
        /// Any failure yields an empty string, without the component's error handling.
        /// </summary>
        private string GetVersionOnNative()
        {
            try
            {
                using (StreamReader streamReader = new StreamReader(this.ziwai.SDSimpleUpdate_GetNativeVersion("YOUR_UPDATE_APP_ID")))
                {
                    return streamReader.ReadToEnd();
                }
            }
            catch
            {
            }
            return "";
        }
        /// <summary>
        /// Starts the updater through the component; a failure goes to the component's error
        /// handling instead of being thrown.
        /// </summary>
        private void RunUplive()
        {
            try
            {
                this.ziwai.SDSimpleUpdate_RunUplive("YOUR_UPDATE_APP_ID");
            }
            catch (System.Exception ex)
            {
                int num;
                this.ziwai.SDSimpleUpdate_ErrorHandling(ex.Message, out num);
            }
        }
        /// <summary>
        /// Runs the licence expiry check only when expiration info is to be shown; its callback
        /// does nothing.
        /// </summary>
        private void CheckForExpr()
        {
            if (SystemCfg.Instance.NeedShowExpirationInfo)
            {
                new ModelLicenseExprCheck(delegate
                {
                }).RunCheck();
            }
        }
        private void CheckForUpdate()
        {
            if (!ClientData.AllowCheckForUpdate)
            {
                return;
            }
        }
        /// <summary>
        /// Unless CloseAndExit is in progress, the window of each tracked workspace whose document
        /// is dirty is closed, which runs that form's own closing.
        /// </summary>
        private void AppWorkspace_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (!this._Closing)
            {
                for (int i = 0; i < this._documentWorkspaces.Count; i++)
                {
                    DocumentWorkspace documentWorkspace = this._documentWorkspaces[i];
                    if (documentWorkspace != null && documentWorkspace.Document != null && documentWorkspace.Document.DirtyFlags.Dirty)
                    {
                        documentWorkspace.WorkForm.Close();
                    }
                }
            }
            if (this._activeDocumentWorkspace != null && this._activeDocumentWorkspace.Document != null && this.InvokeRequired)
            {
                this.BeginInvoke(new System.EventHandler(this.DoDocumentClosedActions), new object[]
                {
                    null,
                    null
                });
            }
        }
        private void DoDocumentClosedActions(object sender, System.EventArgs e)
        {
            this.DataProvider.RaiseDocumentClosedEvent(this._activeDocumentWorkspace.Document);
        }
        public void ProgressIncrease()
        {
        }
        public void ProgressReset()
        {
        }
        public void AbortCheck()
        {
        }
        public void CheckFinished()
        {
        }
        public void SetCheckStatus(string status)
        {
        }
        /// <summary>
        /// "小", "中" and "大" map to sizes 1, 2 and 3; any other text changes nothing.
        /// </summary>
        public void SetFontSize(string size)
        {
            if (!(size == "小"))
            {
                if (!(size == "中"))
                {
                    if (size == "大")
                    {
                        this.SetFontSize(3);
                    }
                }
                else
                {
                    this.SetFontSize(2);
                }
            }
            else
            {
                this.SetFontSize(1);
            }
        }
        /// <summary>
        /// The size is applied to the grid font manager, the active form, the session property and
        /// a value under a registry key of HKEY_LOCAL_MACHINE. When that key does not exist,
        /// OpenSubKey returns null and nothing is written.
        /// </summary>
        private void SetFontSize(int size)
        {
            Session.GridUseFontManager.SetFontSize(size);
            if (this.GetActiveDocumentWorkspace() != null && this.GetActiveDocumentWorkspace().WorkForm != null)
            {
                this.GetActiveDocumentWorkspace().WorkForm.ChangeFontSize();
            }
            Session.dataProvider.Properties[SessionData.窗体字体大小] = size;
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\晨曦电子\\QDClient2103\\文件打开版本定额", true);
            if (registryKey != null)
            {
                registryKey.SetValue("窗体字体大小", size);
                registryKey.Close();
            }
        }
        /// <summary>
        /// Every changed open document is saved in one transaction before the price update window
        /// opens. If any save returns null, the upgrade stops there and the transaction is not
        /// written to the database.
        /// </summary>
        private void 信息价升级ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            SqlTran sqlTran = this.DataProvider.CreateTran();
            foreach (KeyValuePair<string, IDocumentWorkspace> current in this._dataProvider.DocumentWorkspaces.ToList<KeyValuePair<string, IDocumentWorkspace>>())
            {
                DocumentWorkspace documentWorkspace = (DocumentWorkspace)current.Value;
                Document document = documentWorkspace.Document;
                if (document.DirtyFlags.DocDataChanged || document.DirtyFlags.Dirty)
                {
                    if (sqlTran == null)
                    {
                        sqlTran = this.DataProvider.CreateTran();
                    }
                    if (this.DataProvider.CheckAndSaveDocument(document, sqlTran) == null)
                    {
                        return;
                    }
                }
            }
            if (sqlTran != null)
            {
                this.DataProvider.SaveToDb(sqlTran);
            }
            PriceUpdate priceUpdate = new PriceUpdate();
            DateHandle dateHandle = new DateHandle();
            Bitmap img = new Bitmap(RaldaZa.QD2013.WorkSpace.Properties.Resources.sy);
            dateHandle.Finializer = priceUpdate;
            Rectangle rectangle = new Rectangle(0, 0, this.Width, this.Height);
            // The popup gets this form, the point (0, 0) and the image resource, and the price
            // update object as its finalizer.
            dateHandle.PopupNewWindow(this, rectangle.Location, img);
        }
        /// <summary>
        /// Shows the material price files item whenever the File menu opens with a default lock
        /// identity present; it is never hidden here.
        /// </summary>
        private void miFile_DropDownOpened(object sender, System.EventArgs e)
        {
            if (ClientData.DefaultLockIdent is IdentInfo)
            {
                this.miMatPriceFilesManage.Visible = true;
            }
        }
        /// <summary>
        /// Ends the provider's LegerWaiter when there is one; without a provider or waiter it does
        /// nothing.
        /// </summary>
        public void CloseWait()
        {
            if (this._dataProvider != null && this._dataProvider.LegerWaiter != null)
            {
                this._dataProvider.LegerWaiter.EndWaiting();
            }
        }
        public void StartWait()
        {
        }
        public void SetWaitCaption(string caption, string descr)
        {
            this.lblCaption.Text = caption;
            this.lblDescr.Text = descr;
        }
        /// <summary>
        /// Refreshes the history and location buttons and the active document workspace's actions.
        /// </summary>
        public void UpdateActions()
        {
            // Undo, redo, backward and forward are recomputed from the active workspace, then that
            // workspace refreshes its own actions.
            this.UpdateHistoryButtons();
            this.UpdateLocationButtons();
            if (this.GetActiveDocumentWorkspace() != null)
            {
                this.GetActiveDocumentWorkspace().UpdateActions();
            }
        }
        /// <summary>
        /// Message 74 is WM_COPYDATA, whose text commands are handled below, and message 9400
        /// brings the window to the front. Neither is passed to the base window procedure; every
        /// other message is.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == 74)
            {
                object data = Marshal.PtrToStructure(m.LParam, typeof(AppWorkspace.COPYDATASTRUCT));
                if (data is AppWorkspace.COPYDATASTRUCT)
                {
                    AppWorkspace.COPYDATASTRUCT copyData = (AppWorkspace.COPYDATASTRUCT)data;
                    // The buffer is one byte longer than the data, but only cbData bytes are
                    // copied and decoded, one ASCII character per byte.
                    byte[] array = new byte[copyData.cbData + 1];
                    Marshal.Copy(copyData.lpData, array, 0, copyData.cbData);
                    string text = Encoding.ASCII.GetString(array, 0, copyData.cbData);
                    // The argument is everything after the first colon, e.g. "download:C:\a.cxm"
                    // gives "C:\a.cxm". Text without a colon gives the whole text, since IndexOf
                    // returns -1.
                    string text2 = text.Substring(text.IndexOf(':') + 1);
                    // importch and importsq import the argument under the job number, using the
                    // export tool of the matching menu item. A minimized window is maximized first
                    // so that the import shows.
                    if (text.StartsWith("importch:"))
                    {
                        if (this.WindowState == FormWindowState.Minimized)
                        {
                            this.WindowState = FormWindowState.Maximized;
                        }
                        RaldaZa.QD2013.Main.IO.ImExport.ImportExportManager importExportManager = RaldaZa.QD2013.Main.IO.ImExport.ImExportToolManager.NewEXportTool(this.tsmIExportChangeJsMs);
                        importExportManager.Import(ClientData.GongHao, text2);
                    }
                    else if (text.StartsWith("importsq:"))
                    {
                        if (this.WindowState == FormWindowState.Minimized)
                        {
                            this.WindowState = FormWindowState.Maximized;
                        }
                        RaldaZa.QD2013.Main.IO.ImExport.ImportExportManager importExportManager2 = RaldaZa.QD2013.Main.IO.ImExport.ImExportToolManager.NewEXportTool(this.导出为定额计价ToolStripMenuItem);
                        importExportManager2.Import(ClientData.GongHao, text2);
                    }
                    else if (text.StartsWith("download:"))
                    {
                        // Only a trimmed path ending in ".cxm", compared case-sensitively, is
                        // opened; any other download is ignored.
                        if (text2.Trim().EndsWith(".cxm"))
                        {
                            this._dataProvider.OpenDocument(text2.Trim());
                        }
                    }
                    else if (text.StartsWith("importk:"))
                    {
                        // The document is built from the file and opened unless a window already
                        // shows the same file name, in which case that window comes forward.
                        if (text2.Trim().EndsWith(".cxm"))
                        {
                            Document document = ZipDocumentFactory.CreateAppDocument(text2);
                            this.CheckOpenfile(document);
                        }
                    }
                    else if (text.Equals("XY"))
                    {
                        this.RestoreLayout();
                        this.Visible = true;
                        this.BringToFront();
                        this.Activate();
                        this.Focus();
                    }
                }
            }
            else if (m.Msg == 9400)
            {
                if (this.IsHandleCreated)
                {
                    this.BringToFront();
                }
                if (this._dataProvider != null && this._dataProvider.CurrentDocumentWorkspace != null && this._dataProvider.CurrentDocumentWorkspace.ProductWorkspace != null && this._dataProvider.CurrentDocumentWorkspace.ProductWorkspace.GetAppWorkspace() != null)
                {
                    this.BringToFront();
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }
        /// <summary>
        /// A logged-in user, with the session user name set, is logged out first. With AutoLogin
        /// only the user info refreshes. With LoginWithLicense, the OS user name is the licence
        /// code ("root" is replaced by the USER variable), and a hidden XjtMainForm stands while
        /// ProcessLogin runs. If that fails, the window minimizes for the interactive login.
        /// Without either setting, the interactive login runs under ProcessSecurity.
        /// </summary>
        private void Login()
        {
            if (this.btnLogin.Text.Trim() == "登录" && Session.dataProvider.Properties[SessionData.用户名] != null)
            {
                ClientService.Instance.Logout();
            }
            else if (Session.dataProvider.Properties[SessionData.用户名] != null)
            {
                ClientService.Instance.Logout();
            }
            if (!ClientData.ConfigClient.AutoLogin)
            {
                if (ClientData.ConfigClient.LoginWithLicense)
                {
                    string a = Environment.UserName;
                    if (a == "root")
                    {
                        a = Environment.GetEnvironmentVariable("USER");
                    }
                    XjtMainForm xjtMainForm = new XjtMainForm();
                    xjtMainForm.pnlMain.Hide();
                    xjtMainForm.Show(this, DockState.Document);
                    xjtMainForm.Visible = true;
                    xjtMainForm.pnlMain.Visible = false;
                    ClientData.ConfigClient.Properties["licenseCode"] = a;
                    if (!ClientService.Instance.ProcessLogin().IsSucceed)
                    {
                        this.WindowState = FormWindowState.Minimized;
                        object loginResult = Framework.Common.SysUtils.ProcessSecurity(delegate
                        {
                            ClientService.Instance.Login();
                        });
                        // An exception that ProcessSecurity returns instead of throwing is
                        // rethrown here.
                        if (loginResult is System.Exception)
                        {
                            throw (System.Exception)loginResult;
                        }
                        // No user name after the interactive login means it was abandoned, so the
                        // window closes and the application exits.
                        if (Session.dataProvider.Properties[SessionData.用户名] == null)
                        {
                            this.Close();
                            Application.Exit();
                            return;
                        }
                        this.WindowState = FormWindowState.Maximized;
                        // The form is locked so that this Enabled test and Start do not interleave
                        // with Logout's test and Stop of the same timer.
                        lock (this)
                        {
                            if (!this._timerOfLogin.Enabled)
                            {
                                this._timerOfLogin.Start();
                            }
                        }
                        this.InitUserInfo();
                        return;
                    }
                    xjtMainForm.Close();
                    this.pnlWait.Visible = false;
                    this.WindowState = FormWindowState.Maximized;
                    lock (this)
                    {
                        if (!this._timerOfLogin.Enabled)
                        {
                            this._timerOfLogin.Start();
                        }
                    }
                    return;
                }
                object result = Framework.Common.SysUtils.ProcessSecurity(delegate
                {
                    ClientService.Instance.Login();
                });
                if (result is System.Exception)
                {
                    throw (System.Exception)result;
                }
                if (Session.dataProvider.Properties[SessionData.用户名] == null)
                {
                    this.Close();
                    Application.Exit();
                    return;
                }
            }
            this.InitUserInfo();
        }
        /// <summary>
        /// Stops the login timer, then logs the lock session or the database session off through
        /// TheadUtil, depending on whether a lock identity exists. After the client logs out, the
        /// user info and model check reset, and the two embedded about commands refresh when they
        /// exist. Connect and OperatorWord are dispatched for the active workspace, and the
        /// application then exits.
        /// </summary>
        private void Logout()
        {
            lock (this)
            {
                if (this._timerOfLogin.Enabled)
                {
                    this._timerOfLogin.Stop();
                }
            }
            TheadUtil.ExecInAction(delegate
            {
                if (ClientData.DefaultLockIdent is IdentInfo)
                {
                    DogClientSession.Logoff(ProductCode.QD2103, ClientData.UserId, ClientData.DefaultLockIdent.GetId(false));
                }
                else
                {
                    DogClientSession.LogoffFromDb(ProductCode.QD2103, ClientData.UserId);
                }
            });
            ClientService.Instance.Logout();
            this.InitUserInfo();
            RaldaZa.QD2013.Main.Checking.ModelCheck modelCheck = new RaldaZa.QD2013.Main.Checking.ModelCheck();
            modelCheck.DynamicAction = DynamicAction.NewTime;
            new DynamicRefUtil().AddModelCheck(modelCheck);
            IBaseWorkspace wks = this.ActiveDocumentWorkspace as IBaseWorkspace;
            QdMainFormEmbedCmd currentCommand = QdMainFormEmbedCmdFactory.GetCurrentCommand("zbqd.about.gongzpz");
            if (currentCommand != null)
            {
                currentCommand.RefreshUserInfo();
            }
            QdMainFormEmbedCmd currentCommand2 = QdMainFormEmbedCmdFactory.GetCurrentCommand("zbqd.about.about");
            if (currentCommand2 != null)
            {
                currentCommand2.RefreshUserInfo();
            }
            DynamicInterceptDispatch.Dispatch(DynamicType.Connect, wks);
            DynamicInterceptDispatch.Dispatch(DynamicType.OperatorWord, wks);
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            Application.Exit();
        }
        /// <summary>
        /// Login runs through TheadUtil.ExecInAction rather than directly in the click handler.
        /// </summary>
        private void btn_Login(object sender, System.EventArgs e)
        {
            TheadUtil.ExecInAction(delegate
            {
                this.Login();
            });
        }
        /// <summary>
        /// Logout touches form controls and the timer, so a call from another thread is moved to
        /// the window's thread.
        /// </summary>
        private void btnLogout_Click(object sender, System.EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Action(this.Logout));
                return;
            }
            this.Logout();
        }
        /// <summary>
        /// Any exception, including one from the command, is swallowed here.
        /// </summary>
        private void 软件升级ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.CheckForUpdate();
                // The item runs the command of its name, which answers (the updater, or why it failed).
                this.InvokeAction("软件升级");
            }
            catch
            {
            }
        }
        /// <summary>
        /// Runs once, because the timer stops first. The licence check callback rewrites the
        /// new-document button by client version. One to thirty protection days shows the count and
        /// an end date; below one shows the protection days; above thirty shows the plain text with
        /// the lock's begin date. For example, Stand with 12 days shows 12 and today plus 12 days.
        /// Lite counts from EndDate instead of today, and other versions leave the button alone.
        /// </summary>
        private void timerCheckUpdate_Tick(object sender, System.EventArgs e)
        {
            this.timerCheckUpdate.Stop();
            this.CheckForUpdate();
            new ModelLicenseExprCheck(delegate
            {
                if (ClientData.CurrentLockIdent.clientVersion == ClientVersion.Stand)
                {
                    if (ClientData.DefaultLockIdent.QdProtectDays <= 30 && ClientData.DefaultLockIdent.QdProtectDays >= 1)
                    {
                        this.btnNewDoc.Text = "审核通使用(" + ClientData.DefaultLockIdent.QdProtectDays + "天)";
                        this.btnNewDoc.ToolTipText = string.Concat("审核通使用(有效期为:", DateTimeX.Today.AddDays((double)ClientData.DefaultLockIdent.QdProtectDays).ToString("yyyy年MM月dd日"), ")");
                        return;
                    }
                    if (ClientData.DefaultLockIdent.QdProtectDays < 1)
                    {
                        this.btnNewDoc.Text = "审核通使用(保护期" + ClientData.DefaultLockIdent.QdProtectDays + "天)";
                        this.btnNewDoc.ToolTipText = "审核通使用(已过有效期" + ClientData.DefaultLockIdent.QdProtectDays + "天)";
                        return;
                    }
                    this.btnNewDoc.Text = "审核通使用";
                    this.btnNewDoc.ToolTipText = "审核通使用(" + ClientData.CurrentLockIdent.GenDateBegin.ToString(CultureInfo.InvariantCulture) + ")";
                    return;
                }
                else if (ClientData.CurrentLockIdent.clientVersion == ClientVersion.Lite)
                {
                    if (ClientData.DefaultLockIdent.QdProtectDays <= 30 && ClientData.DefaultLockIdent.QdProtectDays >= 1)
                    {
                        this.btnNewDoc.Text = "通赢软件使用(" + ClientData.DefaultLockIdent.QdProtectDays + "天)";
                        this.btnNewDoc.ToolTipText = string.Concat("通赢软件使用(有效期为:", ClientData.DefaultLockIdent.EndDate.AddDays((double)ClientData.DefaultLockIdent.QdProtectDays).ToString("yyyy年MM月dd日"), ")");
                        return;
                    }
                    if (ClientData.DefaultLockIdent.QdProtectDays < 1)
                    {
                        this.btnNewDoc.Text = "通赢软件使用(保护期" + ClientData.DefaultLockIdent.QdProtectDays + "天)";
                        this.btnNewDoc.ToolTipText = "通赢软件使用(已过有效期" + ClientData.DefaultLockIdent.QdProtectDays + "天)";
                        return;
                    }
                    this.btnNewDoc.Text = "通赢软件使用";
                    this.btnNewDoc.ToolTipText = "通赢软件使用(" + ClientData.CurrentLockIdent.GenDateBegin.ToString(CultureInfo.InvariantCulture) + ")";
                }
            }).RunCheck();
        }
        /// <summary>
        /// Stops the one-shot timer before showing the list, so the list opens only once per start.
        /// </summary>
        private void timerOpenFileList_Tick(object sender, System.EventArgs e)
        {
            this.timerOpenFileList.Stop();
            this.ShowOpenFileList(true);
        }
        private void alertControl1_BeforeFormShow(object sender, AlertFormEventArgs e)
        {
            // The lower right corner of the primary monitor's work area (WinForms' Screen, which
            // Mono has, for WPF's SystemParameters.WorkArea, which it lacks).
            System.Drawing.Rectangle workArea = Screen.PrimaryScreen.WorkingArea;
            // For example, a work area ending at right 1920 and bottom 1040 and an alert of 300 by
            // 100 gives the location (1620, 940).
            e.AlertForm.Location = new System.Drawing.Point(workArea.Right - e.AlertForm.Width, workArea.Bottom - e.AlertForm.Height);
        }
        /// <summary>
        /// Nothing happens without a session provider. A call from another thread is repeated on
        /// the menu's thread. Text containing 'V' is split on 'V', and parts are examined in order:
        /// a part containing the user id is shown as normal, and before that, a part containing 'R'
        /// as busy. If neither is found, the whole text is shown as an error. Text without 'V' is
        /// replaced by the second info text.
        /// </summary>
        private void RefushSysState()
        {
            if (Session.dataProvider == null)
            {
                return;
            }
            try
            {
                if (this.msrMain.InvokeRequired)
                {
                    this.msrMain.Invoke(new System.Action(this.RefushSysState));
                    return;
                }
                string text = Session.dataProvider.GetSysInfo();
                if (text.Contains("V"))
                {
                    // For example, "V12R3V45" with user id "45" splits into "12R3" and "45"; the
                    // first part already contains 'R', so "12R3 [繁忙]" is shown. An empty user id
                    // matches the first part.
                    foreach (string text2 in text.Split(new char[]
                    {
                        'V'
                    }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string s = text2.AsString();
                        if (s.Contains(ClientData.UserId))
                        {
                            text = text2.AsString();
                            this.tsSysState.Text = text + " [正常] ";
                            this.tsSysState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            return;
                        }
                        if (s.Contains("R"))
                        {
                            text = text2.AsString();
                            this.tsSysState.Text = text + " [繁忙] ";
                            this.tsSysState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            return;
                        }
                    }
                    if (text != null && text != "")
                    {
                        this.tsSysState.Text = text + " [错误] ";
                        this.tsSysState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    }
                    else
                    {
                        this.tsSysState.Text = "数据库连接失败";
                        this.tsSysState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    }
                }
                else
                {
                    text = Session.dataProvider.GetSysInfo2();
                    this.tsSysState.Text = (text != null) ? text.AsString() : null;
                    this.tsSysState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                }
            }
            finally
            {
                this.tsSysState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            }
        }
        private void timerGetSysState_Tick(object sender, System.EventArgs e)
        {
            this.RefushSysState();
        }
        private void miGenerateMatPriceFiles_Click(object sender, System.EventArgs e)
        {
            new GenerateMatPriceFiles().SelectPriceFilesForm();
        }
        /// <summary>
        /// Near expiry is reported when protection days are at most 30 and either positive or the
        /// sixth character of the lock ident is "N"; that test wins over the expired one. Expired
        /// is reported below 1 day, and a generic item is shown otherwise. For example, 10 days
        /// gives a tooltip with today plus 10 days and today plus 376 days (10 + 366).
        /// </summary>
        private void timerCheckExprInfo_Tick(object sender, System.EventArgs e)
        {
            new ModelLicenseExprCheck(delegate
            {
                if (ClientData.DefaultLockIdent.QdProtectDays <= 30 && (ClientData.DefaultLockIdent.QdProtectDays > 0 || ClientData.DefaultLockIdent.Ident.Substring(5, 1) == "N"))
                {
                    this.tssmiCheckLicExpInfo.Text = "临近过期提醒";
                    this.tssmiCheckLicExpInfo.ToolTipText = string.Concat(new string[]
                    {
                        "临过提醒(",
                        ClientData.DefaultLockIdent.QdProtectDays.AsString(),
                        "天:",
                        DateTimeX.Today.AddDays((double)ClientData.DefaultLockIdent.QdProtectDays).ToString("yyyy-MM-dd"),
                        ">>",
                        DateTimeX.Today.AddDays((double)ClientData.DefaultLockIdent.QdProtectDays.AsInt32() + 366.0).ToString("yyyy-MM-dd"),
                        ")"
                    });
                    this.tssmiCheckLicExpInfo.Visible = true;
                    return;
                }
                if (ClientData.DefaultLockIdent.QdProtectDays < 1)
                {
                    this.tssmiCheckLicExpInfo.Text = "已过期提醒";
                    this.tssmiCheckLicExpInfo.ToolTipText = "该锁已过期提醒(已过期保护" + ClientData.DefaultLockIdent.QdProtectDays + "天)";
                    this.tssmiCheckLicExpInfo.Visible = true;
                    return;
                }
                this.tssmiCheckLicExpInfo.Text = "临过/已过提醒";
                this.tssmiCheckLicExpInfo.ToolTipText = "临过提醒(" + DateTimeX.Today.AddDays((double)ClientData.DefaultLockIdent.QdProtectDays).ToString("yyyy-MM-dd") + ")/所有到期提醒设置";
                this.tssmiCheckLicExpInfo.Visible = true;
            }).RunCheck();
        }
        /// <summary>
        /// HTML news, taken from the client-screen variant when Setting.IsClientScreen, opens in a
        /// browser dialog when present. Otherwise, if the lock's outTime as an integer exceeds the
        /// current date as an integer, the expiry info is saved. The licence expiry tree of all
        /// read identities then opens centred on its parent.
        /// </summary>
        private void tssmiCheckLicExpInfo_Click(object sender, System.EventArgs e)
        {
            string text = LoginInfo.Instance.GetHtmlNews();
            if (Setting.IsClientScreen)
            {
                text = LoginInfo.Instance.GetClientHtmlNews();
            }
            if (text != null)
            {
                LoginWebBrowserDialog loginWebBrowserDialog = new LoginWebBrowserDialog();
                loginWebBrowserDialog.ShowHtmlNews(text);
                return;
            }
            if (ClientData.DefaultLockIdent.outTime.AsInt32() > LoginInfo.Instance.DateTimeNow.AsInt32())
            {
                LoginInfo.Instance.MdSaveLicenceExprInfo(false);
            }
            ClientLicenseExpTreeForm clientLicenseExpTreeForm = new ClientLicenseExpTreeForm(IdentInfoUtil.ReadAndCheckIdents());
            clientLicenseExpTreeForm.StartPosition = FormStartPosition.CenterParent;
            SC.DialogResult(clientLicenseExpTreeForm);
        }
        /// <summary>
        /// True when the executable's file name without extension equals one of the two names
        /// compared here, ignoring case.
        /// </summary>
        private bool IsDoZBFX()
        {
            return Path.GetFileNameWithoutExtension(ApplicationInfo.ApplicationFileName).Equals("QD2103", StringComparison.OrdinalIgnoreCase) || Path.GetFileNameWithoutExtension(ApplicationInfo.ApplicationFileName).Equals("QD2103W", StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// IsUpdateFromSL runs only when IsNewFromSL returns false, and either one may close all
        /// projects and open a file.
        /// </summary>
        private bool IsDoFocus()
        {
            return this.IsNewFromSL() || this.IsUpdateFromSL();
        }
        /// <summary>
        /// Applies only when the app settings have the key updatefsl and the file it names exists.
        /// Every open workspace closes, and the file is registered and opened. It is calculated in
        /// the foreground with mode 8207, made active with calc model 3, and its project view is
        /// rebound. InitUI runs again, the document-changed event is raised, the window shows, and
        /// the document ends marked dirty.
        /// </summary>
        private bool IsUpdateFromSL()
        {
            NameValueCollection appSettings = AppSetting.GetConfig().AppSettings;
            if (appSettings.AllKeys.Any((string k) => k == "updatefsl"))
            {
                string fromSLFilePath = this.GetFromSLFilePath("updatefsl");
                FileInfo fileInfo = new FileInfo(fromSLFilePath);
                if (!fileInfo.Exists)
                {
                    return false;
                }
                Log.Info("程序", "有新版本可以更新(按指标分析能简人工作模式) " + fileInfo.FullName);
                this._dataProvider.CloseAllDocumentWorkspace();
                this.DataProvider.RegerterFileWJTZ(fileInfo.FullName);
                IDocumentWorkspace documentWorkspace = this.DataProvider.OpenDocument(fileInfo.FullName);
                if (documentWorkspace == null)
                {
                    return false;
                }
                // The two open flags are set only while the document loads and are cleared after
                // its window shows.
                documentWorkspace.Document.DirtyFlags.CafeIsOpened = true;
                documentWorkspace.Document.DirtyFlags.DocData2Open = true;
                this.DataProvider.DoCalcDocumentBackground(new DoCalcEventArgs(documentWorkspace.Document, 8207)
                {
                    IsBg = false
                });
                this.ActiveDocumentWorkspace = documentWorkspace;
                documentWorkspace.Document.SetCalcModel(3);
                IWorkForm workForm = documentWorkspace.WorkForm;
                GcFormView gcFormView = ((IViewForm)workForm).GetActiveView() as GcFormView;
                if (gcFormView != null)
                {
                    gcFormView.RebindForm();
                    gcFormView.SetGcViewButStat();
                }
                this.InitUI();
                this.DataProvider.RaiseDocumentChangedEvent(this, documentWorkspace.Document);
                documentWorkspace.WorkForm.Show(this.pnlClient, DockState.Document);
                documentWorkspace.Document.DirtyFlags.CafeIsOpened = false;
                documentWorkspace.Document.DirtyFlags.DocData2Open = false;
                this.ActiveDocumentWorkspace.Document.DirtyFlags.Dirty = true;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same steps as IsUpdateFromSL for the key newfsl, and TitleDisplay is also set to "文件".
        /// </summary>
        private bool IsNewFromSL()
        {
            NameValueCollection appSettings = AppSetting.GetConfig().AppSettings;
            if (appSettings.AllKeys.Any((string k) => k == "newfsl"))
            {
                string fromSLFilePath = this.GetFromSLFilePath("newfsl");
                FileInfo fileInfo = new FileInfo(fromSLFilePath);
                if (!fileInfo.Exists)
                {
                    return false;
                }
                Log.Info("程序", "有新版本可以更新(按指标分析能简人工作模式) " + fileInfo.FullName);
                this._dataProvider.CloseAllDocumentWorkspace();
                this.DataProvider.RegerterFileWJTZ(fileInfo.FullName);
                IDocumentWorkspace documentWorkspace = this.DataProvider.OpenDocument(fileInfo.FullName);
                if (documentWorkspace == null)
                {
                    return false;
                }
                documentWorkspace.Document.DirtyFlags.CafeIsOpened = true;
                documentWorkspace.Document.DirtyFlags.DocData2Open = true;
                this.DataProvider.DoCalcDocumentBackground(new DoCalcEventArgs(documentWorkspace.Document, 8207)
                {
                    IsBg = false
                });
                this.ActiveDocumentWorkspace = documentWorkspace;
                documentWorkspace.Document.SetCalcModel(3);
                IWorkForm workForm = documentWorkspace.WorkForm;
                GcFormView gcFormView = ((IViewForm)workForm).GetActiveView() as GcFormView;
                if (gcFormView != null)
                {
                    gcFormView.RebindForm();
                    gcFormView.SetGcViewButStat();
                }
                this.InitUI();
                this.DataProvider.RaiseDocumentChangedEvent(this, documentWorkspace.Document);
                documentWorkspace.WorkForm.Show(this.pnlClient, DockState.Document);
                documentWorkspace.Document.DirtyFlags.CafeIsOpened = false;
                documentWorkspace.Document.DirtyFlags.DocData2Open = false;
                this.ActiveDocumentWorkspace.Document.DirtyFlags.Dirty = true;
                this.ActiveDocumentWorkspace.Document.TitleDisplay = "文件";
                return true;
            }
            return false;
        }
        /// <summary>
        /// A value with the extension ".cxm" is the project path itself. Any other value is read as
        /// a file whose trimmed text is used when it ends in ".cxm", returned as read; otherwise
        /// the value itself comes back. For example, a list file containing "D:\p.cxm" yields that
        /// text.
        /// </summary>
        private string GetFromSLFilePath(string command)
        {
            NameValueCollection appSettings = AppSetting.GetConfig().AppSettings;
            string value = appSettings[command];
            if (!(Path.GetExtension(value) == ".cxm"))
            {
                CommonFileHandle commonFileHandle = new CommonFileHandle();
                string b = commonFileHandle.Read(value);
                if (b.Trim().EndsWith(".cxm"))
                {
                    return b;
                }
            }
            return value;
        }
        public void SetAppStatus(string status)
        {
            this.lbStatus.Text = status;
        }
        public Form AsForm()
        {
            return this;
        }
        /// <summary>
        /// The main window of the product's workspaces: this window.
        /// </summary>
        public AppWorkspace GetAppWorkspace()
        {
            return this;
        }
        /// <summary>
        /// The deleted-character check of an opened document (System.ini IfCheckDocDelChar): the
        /// control characters (a deleted character shows as one, e.g. DEL) are taken out of the texts
        /// of the node, its children and the nodes after it, and out of the element a node shows when
        /// the text is its value (the catalog tree holds copies of the names); a document so mended
        /// counts as changed.
        /// </summary>
        private void RecursiveCheckDocDelChar(DocumentWorkspace documentWorkspace, TreeListNode treeListNode)
        {
            for (TreeListNode node = treeListNode; node != null; node = node.NextNode)
            {
                foreach (DevExpress.XtraTreeList.Columns.TreeListColumn column in node.TreeList.Columns)
                {
                    string text = node.GetValue(column) as string;
                    if (text == null)
                    {
                        continue;
                    }
                    // For example, "A" DEL "B" becomes "AB", while tab, carriage return and line
                    // feed are kept.
                    string mended = new string(text.Where(c => !char.IsControl(c) || c == '\r' || c == '\n' || c == '\t').ToArray());
                    if (mended != text)
                    {
                        node.SetValue(column, mended);
                        // The element is updated only when its property still holds the old text,
                        // so a column showing a derived value never overwrites a different
                        // property value.
                        if (node.Tag != null && Equals(node.Tag.GetPropertyValue(column.FieldName), text))
                            node.Tag.GetProperties().SetPropertyValue(column.FieldName, mended);
                        if (documentWorkspace.Document != null)
                        {
                            documentWorkspace.Document.DirtyFlags.Dirty = true;
                        }
                    }
                }
                if (node.HasChildren)
                {
                    // Recursing into the first child covers all children, because the loop follows
                    // NextNode from there.
                    this.RecursiveCheckDocDelChar(documentWorkspace, node.Nodes[0]);
                }
            }
        }
        /// <summary>
        /// True only when the key zbgj is present and the file it names exists.
        /// </summary>
        private bool IsDoZbgjFocus()
        {
            NameValueCollection appSettings = AppSetting.GetConfig().AppSettings;
            return appSettings.AllKeys.Any((string k) => k == "zbgj") && File.Exists(appSettings["zbgj"]);
        }
        /// <summary>
        /// Does nothing without an active document. With a type catalog, only the first GcCatalog
        /// is processed. If isvisiable is set, its visibility expression data reset, the subtype
        /// change is raised, RecalcData is set to 3 and the data calculate; the type coefficients
        /// are set either way. The sheet shown is the first matching document kind in the order
        /// tested, otherwise ShengQingBiao, and the document is marked dirty.
        /// </summary>
        public void SetBzzjState(bool isvisiable = true)
        {
            if (this.ActiveDocumentWorkspace != null && this.ActiveDocumentWorkspace.Document != null)
            {
                bool flag = this.ActiveDocumentWorkspace.CheckExistGcTypeCatalog();
                Document currentDocument = this.ActiveDocumentWorkspace.Document;
                if (flag)
                {
                    foreach (GcCatalog gcCatalog in currentDocument.GcTypeCatalog)
                    {
                        if (isvisiable)
                        {
                            TypeCatalog.SetvisiableExprData(gcCatalog.TypeInfo, currentDocument, false);
                            gcCatalog.OnSubTypeVisiExpRchanged(null, null);
                            this.ActiveDocumentWorkspace.Document.DataPacket.RecalcData = 3;
                            TypeCatalog.CalcData(currentDocument);
                        }
                        TypeCatalog.SetTypeFxs2Values(currentDocument);
                        break;
                    }
                }
                if (this.ActiveDocumentWorkspace.Document.IsRgfxs())
                {
                    this.ActiveDocumentWorkspace.ShowArea(Sheets1.Instance.ShengQingBiao2);
                }
                else if (this.ActiveDocumentWorkspace.Document.IsSzfxs())
                {
                    this.ActiveDocumentWorkspace.ShowArea(Sheets1.Instance.SZFXSSZBB);
                }
                else if (this.ActiveDocumentWorkspace.Document.Is输水外线())
                {
                    this.ActiveDocumentWorkspace.ShowArea(Sheets1.Instance.SZWXFXSSZBB);
                }
                else if (this.ActiveDocumentWorkspace.Document.IsLtbj())
                {
                    this.ActiveDocumentWorkspace.ShowArea(Sheets1.Instance.ShengQingBiao1);
                }
                else if (this.ActiveDocumentWorkspace.Document.IsLbj())
                {
                    this.ActiveDocumentWorkspace.ShowArea(Sheets1.Instance.TbbjFyfsSheet);
                }
                else if (this.ActiveDocumentWorkspace.Document.IsBgdk())
                {
                    this.ActiveDocumentWorkspace.ShowArea(Sheets1.Instance.ShengQingBiao2);
                }
                else
                {
                    this.ActiveDocumentWorkspace.ShowArea(Sheets1.Instance.ShengQingBiao);
                }
                this.ActiveDocumentWorkspace.Document.DirtyFlags.Dirty = true;
            }
        }
        /// <summary>
        /// True only when the session provider's job number is "888888"; false without a session
        /// provider.
        /// </summary>
        private bool CheckJzzjAvailable()
        {
            return Session.dataProvider != null && Session.dataProvider.GetGongHao() == "888888";
        }
        /// <summary>
        /// The update component: the server's and the installed version, the updater, the base
        /// system's state; it talks to the update service of System.ini.
        /// </summary>
        private readonly SDSimpleUpdate.SimpleUpdate ziwai = new SDSimpleUpdate.SimpleUpdate(Framework.AppManager.SystemIni.GetIni().GetUri(true));
        /// <summary>
        /// PerformActionAsync's thread: the action runs on the window's thread.
        /// </summary>
        private void IntalPerformAction(IAppAction action)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<IAppAction>(this.PerformAction), action);
                return;
            }
            this.PerformAction(action);
        }
        /// <summary>
        /// A workspace's document is about to change: the active settings of the new document are
        /// loaded.
        /// </summary>
        private void DocumentWorkspace_DocumentChanging(object sender, EventArgs<Document> e)
        {
            // Null event data or a null document loads nothing.
            if (e != null && e.Arg != null)
            {
                this.DoLoadActiveSetting(e.Arg);
            }
        }
        /// <summary>
        /// The project list (the 工程台账 action; with loadListlib the bill library can be imported
        /// from it, 工程台账1 without).
        /// </summary>
        private void ShowOpenFileList(bool loadListlib)
        {
            this.InvokeAction(loadListlib ? "工程台账" : "工程台账1");
        }
        /// <summary>
        /// A document already open under the same file is brought to the front; otherwise it opens in
        /// a new workspace.
        /// </summary>
        private bool CheckOpenfile(Document document)
        {
            foreach (DocumentWorkspace documentWorkspace in this._documentWorkspaces)
            {
                Document opened = documentWorkspace.Document;
                // File names match ignoring case, and a document without a file name never
                // matches. An existing window that matches is brought forward and false is
                // returned; otherwise the result of opening is returned.
                if (opened != null && !string.IsNullOrEmpty(opened.FileName) && string.Equals(opened.FileName, document.FileName, StringComparison.OrdinalIgnoreCase))
                {
                    this.ActiveDocumentWorkspace = documentWorkspace;
                    documentWorkspace.WorkForm.Show(this.pnlClient, DockState.Document);
                    return false;
                }
            }
            return this.OpenFileInNewWorkspace(document, true);
        }
        /// <summary>
        /// The index analysis menu is shown only where IsDoZBFX allows it.
        /// </summary>
        private void Init指标分析菜单()
        {
            this.tsmiZBFX.Visible = this.IsDoZBFX();
        }
        /// <summary>
        /// A lock whose licence reports a wrong identification code (disk or machine changed) needs
        /// its new machine information posted.
        /// </summary>
        private bool ckIsNeedPostNewIdent(string dogNo)
        {
            // A null or empty dog number never needs a post; only the result 1 of CheckLicError
            // does.
            return !string.IsNullOrEmpty(dogNo) && JjLock.CheckLicError(dogNo) == 1;
        }
        /// <summary>
        /// Managed layout of the Win32 COPYDATASTRUCT read from WM_COPYDATA's LParam: dwData (not
        /// used here), cbData as the byte count and lpData as the bytes. The field order must match
        /// for Marshal.PtrToStructure.
        /// </summary>
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        /// <summary>
        /// 工作区当前的操作模式；视图扩展在创建时记下它
        /// </summary>
        public static WorkspaceOperationMode OperationMode { get; set; }

        /// <summary>
        /// 工具 > 概算: shows the estimate summary window (城建院概算汇总窗口) of the active project; nothing without an
        /// open project.
        /// </summary>
        private void tsMenuDalrenor_Click(object sender, System.EventArgs e)
        {
            IDocumentWorkspace workspace = this.GetActiveDocumentWorkspace();
            if (workspace == null || workspace.Document == null)
                return;
            // A new window is made on every click, and windows from earlier clicks stay open.
            new RaldaZa.QD2013.WorkSpace.城建院概算汇总窗口 { Workspace = workspace }.Show(this);
        }

        /// <summary>
        /// Closes the project's window as 工程.关闭 does (takes the workspace out, tells the document
        /// closed, closes its window); from another thread it is done on the window's thread. A
        /// workspace already closed is left alone.
        /// </summary>
        public void Close(IDocumentWorkspace dw)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke, so a call from another thread returns before the close has
                // happened.
                this.BeginInvoke(new Action(() => this.Close(dw)));
                return;
            }
            if (dw == null || dw.Document == null)
            {
                return;
            }
            // Removed first, so the active project moves on before the closed event fires and the
            // document closes.
            this.RemoveDocumentWorkspace(dw);
            dw.DataProvider.RaiseDocumentClosedEvent(dw.Document);
            dw.CloseDocument();
        }

        /// <summary>
        /// 系统 > 下载信息价: opens the information-price download window over the main window.
        /// </summary>
        private void 下载信息价ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The modal dialog is disposed as soon as it closes.
            using (var form = new RaldaZa.QD2013.QdViewShare.InfoPriceUpdateForm())
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// 项目 > 工程节点统计: shows the one node statistics window with the counts of the active project's
        /// catalogs; nothing without an open project.
        /// </summary>
        private void 工程节点统计ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            IDocumentWorkspace workspace = this.GetActiveDocumentWorkspace();
            if (workspace == null || workspace.Document == null)
                return;
            RaldaZa.QD2013.WorkSpace.Forms.工程节点统计信息窗口 form = RaldaZa.QD2013.WorkSpace.Forms.工程节点统计信息窗口.GetInstance();
            // The window still open shows the project afresh (Init adds no catalog the tree holds already).
            form.tlBatchConfigs.Nodes.Clear();
            form.Init(workspace);
            form.Show(this);
            form.Activate();
        }

        /// <summary>
        /// 智能组价 > 自动套定额: shows the one automatic ration window on the active project; nothing without
        /// an open project.
        /// </summary>
        private void 自动套定额ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            IDocumentWorkspace workspace = this.GetActiveDocumentWorkspace();
            if (workspace == null || workspace.Document == null)
                return;
            RaldaZa.QD2013.WorkSpace.Forms.自动套定额窗口 form = RaldaZa.QD2013.WorkSpace.Forms.自动套定额窗口.GetInstance(workspace);
            form.Show(this);
            form.Activate();
        }
    

        /// <summary>
        /// Puts the main window back as it is laid out: the menu and toolbar on it, not minimized, in front.
        /// </summary>
        public void RestoreLayout()
        {
            // A menu with no parent is put back together with the toolbar. They are brought to the
            // front in this order, leaving the menu frontmost, then the toolbar, then the client
            // panel.
            if (this.msrMain.Parent == null)
            {
                this.msrMain.Parent = this;
                this.tsrMain.Parent = this;
                this.pnlClient.BringToFront();
                this.tsrMain.BringToFront();
                this.msrMain.BringToFront();
            }
            if (this.WindowState == FormWindowState.Minimized)
                this.WindowState = FormWindowState.Maximized;
            this.Activate();
        }

    }

    /// <summary>
    /// A document command run from the main window (AppWorkspace.InvokeAction): it runs on the runner of
    /// the project it was made for, which records its step.
    /// </summary>
    internal sealed class DocumentCommand : AppWorkspaceAction
    {
        /// <summary>
        /// The project whose runner runs the command, and the action that project's factory made
        /// for the name.
        /// </summary>
        private readonly IDocumentWorkspace _workspace;
        private readonly IWorkspaceAction _action;

        private DocumentCommand(IDocumentWorkspace workspace, IWorkspaceAction action)
        {
            _workspace = workspace;
            _action = action;
            // The command name is copied from the action, and the cast requires the factory's
            // action to be an AppBaseAction.
            CmdName = ((AppBaseAction)action).CmdName;
        }

        /// <summary>
        /// Null when the project's factory knows no command of that name.
        /// </summary>
        public static DocumentCommand Create(IDocumentWorkspace workspace, string name)
        {
            IWorkspaceAction action = workspace.ActionFactory.NewAction(name, 0);
            return action == null ? null : new DocumentCommand(workspace, action);
        }

        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            // The appWorkspace argument is not used. The command always runs on the workspace it
            // was made for, even when another project has become active since.
            _workspace.Runer.PerformAction(_action);
        }

        /// <summary>
        /// The runner calculates the project after a step of the command.
        /// </summary>
        public override bool OnCalc
        {
            // False, so AppWorkspace.PerformAction does not calculate the current document again
            // after the runner has done so.
            get { return false; }
        }
    }
}
