/*
 * Brings the application up. Init configures components, the update address, the QB service and
 * the exception hooks, and hands five startup actions to the assistant interface when one is
 * registered. Unless Static_G1.IsHouTaiRun() is true, it then picks the protection policy, builds
 * the AppWorkspace, stores it in Global.AppWorkspace and starts it. Start refreshes components and
 * cloud documents when the ini allows it, loads the cloud configuration, and then either registers
 * the Expert space or runs the launcher. Start reads Global.AppWorkspace when the expert command
 * exists, so Init must have built the workspace first.
 */
using System;
using System.Windows.Forms;

using RaldaZa.Framework.AppManager;
using RaldaZa.Framework.Core;
using RaldaZa.Framework;
using RaldaZa.Framework.DI;
using RaldaZa.Framework.AppManager.Security;
using System.Threading;
using RaldaZa.QD2013.WorkSpace;
using RaldaZa.Framework.Modality;
using RaldaZa.Framework.Progress;

namespace RaldaZa.QD2013
{
    public static class AppStart
    {
        /// <summary>
        /// Set before any other step of Init, so a second call returns at once, even when the first
        /// call threw part way through.
        /// </summary>
        private static bool _inited = false;

        /// <summary>
        /// Registers QB's service. Its views are WPF windows, which load only where WPF is: under
        /// Mono the service's type cannot load, nothing is registered and the reason is logged.
        /// </summary>
        private static void RegisterQbService()
        {
            // Only a type-load or missing-file failure is caught and logged as a warning; any
            // other exception from Register propagates out of Init.
            try
            {
                QB.App.Lite.QbServiceProvider.Register();
            }
            catch (Exception ex) when (ex is TypeLoadException || ex is System.IO.FileNotFoundException)
            {
                Framework.Core.Log.Write("QbService", "清标服务未注册：" + ex.Message, Framework.Core.LogLevels.Warn);
            }
        }

        /// <summary>
        /// The upload push at the end of Init runs whether or not the window was built, so it also
        /// happens in a run where IsHouTaiRun() is true.
        /// </summary>
        public static void Init(Action<String> doWriteInfo)
        {
            if (_inited)
                return;
            _inited = true;

            // 定制AppManager的一些模块
            var componentModule = I.I1.Get<Framework.AppManager.IComponentModule>();
            // The Expert component is loaded only when an IComponentModule is registered; the
            // descriptor names ExpertCommand by its full class name and asks for it to be shown at
            // the top.
            if (componentModule != null)
            {
                RaldaZa.Framework.AppManager.ComponentDescriptor desc = new RaldaZa.Framework.AppManager.ComponentDescriptor();
                desc.ProtocalName = "Expert";
                desc.Name = "Auto Run ExpertCommand";
                desc.ClassName = "RaldaZa.QD2013.WorkSpace.ExpertCommand";
                desc.ShowUIType = RaldaZa.Framework.UIInterface.ShowUIType.Top;
                componentModule.LoadComponent(desc, false);
            }

            var ai = I.I1.Get<IAssistantInterface>();

            if (Framework.Static_G1.IsProgramModeModel())
            {
                var uriStr = new SystemIni().GetUri(true);
                RaldaZa.Framework.AppUpdate.UpdateDocmentsHelper.Instance.SetUri(uriStr);
            }
            else
            {
                var uriStr = new SystemIni().GetUri(true);
                RaldaZa.Framework.AppUpdate.UpdateDocmentsHelper.Instance.SetUri(uriStr);
            }

            // From here on, product information writes go through the caller's doWriteInfo
            // delegate.
            Framework.AppManager.ProductInfo.WriteInfoAction = doWriteInfo;

            // The bid evaluation's service (QB's main items and materials settings), which
            // QbServiceProvider.GetQbService resolves.
            RegisterQbService();

            // A project kept with a password asks for it when it is opened.
            Framework.Core.QObject.CheckOpenPwdHandler = WorkSpace.Forms.输入工程密码窗体.CheckPwd;

            Application.ApplicationExit += Application_ApplicationExit;

            // Both hooks dispose PiqueContextControl.Instance and then print the exception and the
            // current time to the console.
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            // The five actions are handed over only when an IAssistantInterface was resolved;
            // without one, none of them runs here, so the filter, the tool set manager, the notify
            // sources and the agency events are not set up by Init.
            if (ai != null)
            {
                Action[] actions = new Action[5];

                // Records the running directory and marks this run as not started from a command
                // line.
                actions[0] = delegate()
                {
                    I.I7.Get<IAppSystemInfo>().AppRunningDir = Framework.Static_G1.GetRunningPath();
                    I.I7.Get<IAppSystemInfo>().IsFromCmd = false;
                };

                // The added filter matches entries whose access mode includes ClientCanNotRead;
                // HasFlag tests only that bit, so entries that carry other flags as well still
                // match.
                actions[1] = delegate()
                {
                    var rcList = I.I2.Get<IRcCryptListLimit>();
                    rcList.RegAddFilter(
                        delegate(IRcCryptInfo r)
                        {
                            return r.AccessMode.HasFlag(enumRcCryptAccessMode.ClientCanNotRead);
                        }
                   );
                };

                actions[2] = delegate()
                {
                    /* 添加全局自定义工具集管理 */ 
                    UCColorToolSetManager toolSetManager = new UCColorToolSetManager();
                    // Later lookups of IColorToolSetManager get this single instance.
                    I.I7.Register<IColorToolSetManager>(toolSetManager);
                };

                actions[3] = delegate()
                {
                    RaldaZa.Framework.AppUpdate.UpdateDocmentsHelper.Instance.SetOthers(false,
                        RaldaZa.Framework.AppUpdate.FileExtensionType.WebFile);
                };

                actions[4] = delegate()
                {
                    var ng = I.I5.Get<INotifyGather>();
                    ng.AddSource(NotifyCommonConfig.NG_PROC_FJBZ, 1, 0, true);
                    ng.AddSource(NotifyCommonConfig.NG_PROC_NEWWOK, 10, 0, true);

                    IButtonShowUp ls = I.I3.Get<IButtonShowUp>();
                    ls.Init();

                    // The agency category events exist only after this background action has run.
                    IAgencyCategory agencyCategory = I.I1.Get<IAgencyCategory>();
                    IAppManagerEvents agencyCategoryAppEvents = new WorkSpace.AgencyCategoryAppEvents();
                    agencyCategory.RegisterAppEvents(agencyCategoryAppEvents);

                    WorkSpace.XmlSaverHelper.Instance.Init();
                };

                // (AI) 异步在后台运行所有任务
                ai.ExecuteAsync(
                    todo: actions,
                    yesWhenExit: false
                );
            }

            // Everything that builds the window is skipped when IsHouTaiRun() is true;
            // Global.AppWorkspace is then not set here.
            if (!Framework.Static_G1.IsHouTaiRun())
            {
                // The policy is chosen in order: the 一通系统 version code first, then a YcYear equal
                // to or above CommonParam.ProductYear gives 单机, and an older year gives 网络.
                // Decimal.Parse throws when ProductYear is not a number.
                if (Framework.Static_G1.GetVerCode() == enumVerCode.一通系统)
                {
                    SystemPolicy.PolicyObject = new ProtectPriciple(ProductTemplate.一通);
                }
                else if (Framework.AppManager.ProductInfo.AppInfoObject.YcYear >= Decimal.Parse(CommonParam.ProductYear))
                {
                    SystemPolicy.PolicyObject = new ProtectPriciple(ProductTemplate.单机);
                }
                else
                {
                    SystemPolicy.PolicyObject = new ProtectPriciple(ProductTemplate.网络);
                }

                AppWorkspace appWorkspace = new AppWorkspace();

                // The data provider of the window's documents; its record of saves is a database in
                // the user's local application data.
                string dataDir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RaldaZa");
                // Must come before OpenUserLibraries and the database path, which both use this
                // folder; CreateDirectory makes it on first run and leaves an existing folder as
                // it is.
                System.IO.Directory.CreateDirectory(dataDir);
                // The user libraries are kept in the data folder too.
                Modular.GlobalData.OpenUserLibraries(dataDir);
                string saveDb = System.IO.Path.Combine(dataDir, "DocumentSave.db");
                // The provider is given a factory rather than a connection, so each call of the
                // factory makes a new SQLiteConnection to DocumentSave.db.
                appWorkspace.DataProvider = new DataProcess.DataProvider(() => new System.Data.SQLite.SQLiteConnection("Data Source=" + saveDb));

                // Program mode registers the FJBZ and SEC spaces before the Lm space, which every
                // mode registers.
                if (Framework.Static_G1.IsProgramModeModel())
                {
                    appWorkspace.RegisterSpace(Framework.Static_G1.FJBZStartInfo, null);
                    appWorkspace.RegisterSpace(Framework.Static_G1.SECStartInfo, null);
                }

                appWorkspace.RegisterSpace(Framework.Static_G1.LmStartInfo, null);

                // Program mode restores the window's saved properties and control box here, build
                // mode does so below with the Code1640200 type, and outside program mode they are
                // loaded once more after Start using CxErpEnvInit's DocType.
                if (Framework.Static_G1.IsProgramModeModel())
                {
                    IEClassify.InitUI();

                    WindowFormPropSaveHelper.Load(appWorkspace.MainWindow);
                    WindowFormMaxHelper.SetCtrlBoxByForm(appWorkspace.MainWindow);
                }

                if (Framework.Static_G1.IsBuildModel())
                {
                    CommonPropUtils.ChiangeWindowConfigPropFromSecToFjbz(appWorkspace.MainWindow);
                    WindowFormPropSaveHelper.Load(appWorkspace.MainWindow, enumWindowType.Code1640200);

                    WindowFormMaxHelper.SetCtrlBoxByForm(appWorkspace.MainWindow,
                        true,
                        enumWindowType.Code1640200);
                }

                I.I6.Get<ILMMessageBox>().SetMdiParentForm(appWorkspace.MainForm);

                appWorkspace.MainWindow.Text = Framework.AppManager.ProductInfo.AppInfoObject.Model_GetTitle(false);
                appWorkspace.MainWindow.Icon = Framework.Static_G1.GetAppIcon();

                #region MDI窗体下的定位

                appWorkspace.MainForm.MdiToolStrip = appWorkspace.UIConfig.MaintoolStrip;
                appWorkspace.MainForm.MdiMenuStrip = appWorkspace.MainMenu;
                appWorkspace.MainForm.MdiStatusStrip = appWorkspace.UIConfig.StatusStrip;

                #endregion

                #region 记录应用程序的启动
                // The start is recorded only outside debug runs, and only when YcCode is not the
                // 孔UI郑州分UI制作 code; the record is signed through PiqueContextControl.
                if (
                    (ApplicationRunState.IsDebug == false) &&
                    (Framework.AppManager.ProductInfo.AppInfoObject.YcCode != enumFenbanCode.孔UI郑州分UI制作.DecimalValue)
                   )
                {
                    var actionProcess = new Framework.AppManager.ActionProcess();

                    actionProcess.FileNumber = Micro.AnGetCadId();
                    actionProcess.Rose = Framework.Static_G1.ExeBaseDir;
                    actionProcess.RootFlag = "QD_EXPERT";
                    actionProcess.ActionCode = 10;
                    actionProcess.ActionName = "QD_EXPERT_COUNT"; // 专家版启动次数
                    actionProcess.ActionId = actionProcess.ActionName;
                    // ActionRand and ProcessRand hold the current local time as text.
                    actionProcess.ActionRand = DateTime.Now.ToLongTimeString();

                    actionProcess.ActionTime = DateTime.Now;
                    actionProcess.ProcessName = "QD_EXPERT_COUNT";
                    actionProcess.ProcessStage = "THROW";
                    // Joins the process name and stage, giving QD_EXPERT_COUNT_THROW.
                    actionProcess.ProcessId = actionProcess.ProcessName + "_" + actionProcess.ProcessStage;
                    actionProcess.ProcessRand = DateTime.Now.ToLongTimeString();

                    Framework.AppManager.PiqueContextControl.Instance.Sign(actionProcess);
                }
                #endregion

                // Set before appWorkspace.Start; AppStart.Start later uses it for the Expert
                // space. Global.GetVerInfo returns the operation log trimmed, so its text starts
                // with the version line added next.
                Global.AppWorkspace = appWorkspace;
                // The operation log starts with the program's version line (版本信息 shows it).
                appWorkspace.OperationWindow.AppendText(Framework.AppManager.AppInfo.VersionText + Environment.NewLine);

                AppStart.SetupAppIconAndTitle(appWorkspace.MainForm);

                appWorkspace.Start();

                #region MyRegion
                if (!Framework.Static_G1.IsProgramModeModel())
                {
                    RaldaZa.Interop.一造二造.WorkSpace.CxErpEnvInit init = new Interop.一造二造.WorkSpace.CxErpEnvInit();

                    WindowFormPropSaveHelper.Load(appWorkspace.MainWindow, init.DocType);
                    WindowFormMaxHelper.SetCtrlBoxByForm(appWorkspace.MainWindow, true, init.DocType);
                }
                #endregion

            }

            #region RequestOnAppStart

            // 上传失败了，立即强行推送一次
            var isRasieAppDealEventForcefully = SystemIni.GetIni().KeyExist(
                CommonParam.Constant_LoginIn_Key,
                CommonParam.Constant_IsRasieAppDealEventForcefully_Key);

            // A push is forced only when data files are waiting and the ini has the
            // IsRasieAppDealEventForcefully key in the login section; the key only has to be
            // present, whatever its value.
            if (Framework.AppManager.PiqueContextControl.Instance.HasDataWait_FileCount() && isRasieAppDealEventForcefully)
            {
                Framework.AppManager.UploadSignInfo.Instance.PushProcess(null);
            }
            #endregion
        }

        /// <summary>
        /// Init calls this on the main form; any form passed gets the same icon and title as the
        /// main window.
        /// </summary>
        public static void SetupAppIconAndTitle(Form form)
        {
            form.Icon = Framework.Static_G1.GetAppIcon();
            form.Text = Framework.AppManager.ProductInfo.AppInfoObject.Model_GetTitle(false);
        }

        /// <summary>
        /// Updating runs unless the ini value of CommonParam.Constant_Start_Key equals
        /// Constant_N_Key.
        /// </summary>
        public static void Start()
        {
            // 看看是否开启了组件更新模块
            var systemIni = SystemIni.GetIni();
            var isComponentUpdate = systemIni.KeyValue(CommonParam.Constant_Start_Key);

            if (isComponentUpdate != CommonParam.Constant_N_Key)
            {
                // uri stays empty in program mode when the app token matches, and the cache update
                // then receives an empty string; outside program mode, "/DataApp/" is appended to
                // the service URI.
                var uri = String.Empty;

                if (Framework.Static_G1.IsProgramModeModel())
                {
                    if (Framework.AppManager.Security.DecryptUtils.IsCompareAppToken("APP_TOKEN_PLACEHOLDER"))
                    {
                        XP_ProcessForUpdate pn = new XP_ProcessForUpdate(true, false);
                    }
                    else
                    {
                        String appToken = Framework.Static_G1.GetAppTokenStr();
                        uri = I.I2.YC_GetModelUpdateServiceUri(appToken);
                        

                        XP_ProcessForUpdate pn = new XP_ProcessForUpdate(uri, false);
                    }
                }
                else
                {
                    uri = I.I2.YC_GetModelUpdateServiceUri(Framework.Static_G1.GetAppTokenStr());
                    uri += "/DataApp/";
                }

                // Table templates and calculation rules are updated before the XML templates, and
                // only when UpdateDocument is true; exceptions from these two calls are not
                // caught.
                if (CommonParam.UpdateDocument == true)
                {
                    RaldaZaCloudServiceUtility.UpdateTableTemplateAndCalcuRules();
                    RaldaZaCloudServiceUtility.XmlTemplates_PlatformStartGet();
                }


                // Each step has its own try, so a failure in the cache update does not stop
                // LoadSpecials, and a failure in either does not stop startup.
                try { CurrentThreadUpdateDocmentsHelper.UpdateToCache(uri); }
                catch { }
                
                try { RaldaZaCloudServiceUtility.LoadSpecials(); }
                catch { }
            }

            // 2017当初需求
            var cloudConfigService = new CloudConfigService();
            // The cloud configuration is loaded whatever the update setting, and failures while
            // loading are ignored.
            try { cloudConfigService.Load(); }
            catch { }

            // The expert command takes precedence; the launcher runs only when no expert command
            // exists, the program is in program mode and the launcher test flag is set.
            if (Framework.Static_G1.IsExpertCommandExist())
            {
                Global.AppWorkspace.RegisterSpace("Expert", "");
            }
            else if (Framework.Static_G1.IsProgramModeModel() && Framework.Static_G1.IsStar360LauncherTest)
            {
                XP_CmdRunHelper.RunStar360Launcher();
            }
        }

        static void Application_ApplicationExit(Object sender, EventArgs e)
        {
        }

        static void Application_ThreadException(Object sender, ThreadExceptionEventArgs e)
        {
            Framework.AppManager.PiqueContextControl.Instance.Dispose();

            Console.WriteLine(e.Exception);
            Console.WriteLine(DateTime.Now);

        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Framework.AppManager.PiqueContextControl.Instance.Dispose();

            Console.WriteLine(e.ExceptionObject);
            Console.WriteLine(DateTime.Now);

        }

    }
}
