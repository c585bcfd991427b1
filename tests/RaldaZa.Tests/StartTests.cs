/*
 * Exercises the program's start-up services where no lock card, licence or answering service is
 * present. It covers the service locator, licence and identity checks, INI settings and service
 * addresses, update and upload steps, the assistant's action runner, component loading and
 * sign-in, command prefixes, intercepted dispatch, settings saving and a project made from a
 * template. Most tests act on process-wide state such as static registries, singletons, static
 * events and config properties, and some put it back in finally blocks.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using RaldaZa.Framework;
using RaldaZa.Framework.AppManager;
using RaldaZa.Framework.AppManager.Security;
using RaldaZa.Framework.DI;
using RaldaZa.Framework.Modality;
using RaldaZa.Framework.Progress;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Lock;
using RaldaZa.QD2013.QDLock;
using RaldaZa.QD2013.QDLock.Zbqd;
using RaldaZa.QD2013.Main;
using RaldaZa.QD2013.Main.Checking;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.DataProcess;
using Xunit;

namespace RaldaZa.Tests
{
    public class StartTests
    {
        [Fact]
        public void Locator_AfterProgramRegistration_ReturnsEveryServiceTheStartAsksFor()
        {
            Assert.NotNull(I.I1.Get<IComponentModule>());
            Assert.NotNull(I.I1.Get<IAssistantInterface>());
            Assert.NotNull(I.I7.Get<IAppSystemInfo>());
            Assert.NotNull(I.I2.Get<IRcCryptListLimit>());
            Assert.NotNull(I.I5.Get<INotifyGather>());
            Assert.NotNull(I.I3.Get<IButtonShowUp>());
            Assert.NotNull(I.I1.Get<IAgencyCategory>());
            Assert.NotNull(I.I6.Get<ILMMessageBox>());

            // The registration is not undone, so later Get calls in the process return this
            // instance.
            var toolSetManager = new UCColorToolSetManager();
            I.I7.Register<IColorToolSetManager>(toolSetManager);
            Assert.Same(toolSetManager, I.I1.Get<IColorToolSetManager>());
        }

        [Fact]
        public void LicenceCheck_WithoutLockCard_RefusesAndFallsBelowTheProductYear()
        {
            // With no lock card, CadId is empty, nothing is licensed and YcYear stays below
            // ProductYear, which decimal.Parse reads in the current culture.
            var info = AppInfo.ReadFromLock();
            Assert.Equal("", info.CadId);
            Assert.False(info.IsLicensed);
            Assert.True(info.YcYear < decimal.Parse(CommonParam.ProductYear));
        }

        [Fact]
        public void SystemIni_ReadsSectionsAndKeysIgnoringCaseAndComments()
        {
            // GetTempFileName creates an empty file, which the finally block deletes even when an
            // assertion fails.
            var path = Path.GetTempFileName();
            try
            {
                // The content mixes a comment line, a lower-case section name, spaces around "="
                // and an empty value, all of which the parser has to handle.
                File.WriteAllText(path, "; comment\n[System]\nComponentUpdate = N\n[service]\nUpdateUri=http://127.0.0.1:8080/\n[LoginIn]\nIsRasieAppDealEventForcefully=\n");
                var ini = new SystemIni(path);
                Assert.Equal(CommonParam.Constant_N_Key, ini.KeyValue(CommonParam.Constant_Start_Key));
                // GetUri(true) takes UpdateUri from the [service] section, while GetUri(false)
                // gives the default constant instead.
                Assert.Equal("http://127.0.0.1:8080/", ini.GetUri(true));
                Assert.Equal(CommonParam.Constant_DefaultServiceUri, ini.GetUri(false));
                // A key with an empty value still counts as present, while the comment line is no
                // key.
                Assert.True(ini.KeyExist(CommonParam.Constant_LoginIn_Key, CommonParam.Constant_IsRasieAppDealEventForcefully_Key));
                Assert.False(ini.KeyExist("System", "; comment"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void Services_BySettingOrWithout_PointAtThisMachine()
        {
            // Whether set in the INI or defaulted, each service base address is expected to point
            // at the local machine.
            Assert.Equal("127.0.0.1", new Uri(SystemIni.GetIni().GetUri(true)).Host);
            Assert.Equal("127.0.0.1", new Uri(SystemIni.GetIni().GetUri(false)).Host);
            Assert.Equal("127.0.0.1", new Uri(CommonParam.Constant_DefaultServiceUri).Host);
            // The argument is escaped as one path segment: a space becomes %20 and "/" becomes
            // %2F, so "a b/c" yields "a%20b%2Fc".
            Assert.Equal("http://127.0.0.1:9/a%20b%2Fc", I.I2.YC_GetModelUpdateServiceUri("a b/c"));
            Assert.Equal("http://127.0.0.1:9/SignInfo", CloudServiceClient.ServiceUri(false, UploadSignInfo.SignInfoPath));
        }

        [Fact]
        public void StartUpdates_ServiceNotAnswering_UncaughtStepsCarryOnAndOthersThrowToTheirCatch()
        {
            // These two steps and UpdateToCache return normally with no service answering.
            // LoadSpecials and CloudConfigService.Load instead throw WebException, which their
            // callers must catch.
            RaldaZaCloudServiceUtility.UpdateTableTemplateAndCalcuRules();
            RaldaZaCloudServiceUtility.XmlTemplates_PlatformStartGet();
            Assert.Throws<WebException>(() => RaldaZaCloudServiceUtility.LoadSpecials());
            Assert.Throws<WebException>(() => new CloudConfigService().Load());
            CurrentThreadUpdateDocmentsHelper.UpdateToCache(String.Empty);
            Assert.False(new XP_ProcessForUpdate(I.I2.YC_GetModelUpdateServiceUri(Static_G1.GetAppTokenStr()), false).IsUpdateAvailable);
        }

        [Fact]
        public void UploadSignInfo_ServiceNotAnswering_KeepsTheRecordWaiting()
        {
            var control = PiqueContextControl.Instance;
            // The files already waiting are noted first, so the record made by Sign is found as
            // the one new path.
            var before = control.WaitFiles();
            control.Sign(new ActionProcess { ProcessId = "StartTests_THROW", ActionTime = DateTime.Now });
            var added = Array.Find(control.WaitFiles(), f => Array.IndexOf(before, f) < 0);
            try
            {
                Assert.NotNull(added);
                Assert.True(control.HasDataWait_FileCount());
                // PushProcess cannot reach the service, so the record stays waiting on disk.
                UploadSignInfo.Instance.PushProcess(null);
                Assert.True(File.Exists(added));
            }
            finally
            {
                File.Delete(added);
            }
        }

        [Fact]
        public void Assistant_FailingActionDoesNotStopTheOthers()
        {
            var done = new ManualResetEventSlim();
            int ran = 0;
            // The first action throws and the second entry is null. ran reaching 2 shows that the
            // null was skipped and that the exception did not stop the third action, which signals
            // done.
            new AssistantInterface().ExecuteAsync(new Action[]
            {
                () => { ran++; throw new InvalidOperationException(); },
                null,
                () => { ran++; done.Set(); },
            }, true);
            Assert.True(done.Wait(5000));
            Assert.Equal(2, ran);
        }

        [Fact]
        public void ComponentModule_LoadsPresentClassOnceAndSkipsAMissingOne()
        {
            var module = new ComponentModule();
            var expert = new ComponentDescriptor { ProtocalName = "Expert", ClassName = Static_G1.ExpertCommandClassName };
            Assert.Null(module.LoadComponent(expert, false));
            Assert.False(Static_G1.IsExpertCommandExist());

            var present = new ComponentDescriptor { ProtocalName = "Info", ClassName = typeof(AppSystemInfo).FullName };
            var first = module.LoadComponent(present, false);
            Assert.IsType<AppSystemInfo>(first);
            // A second load of the same descriptor returns the very instance the first one made.
            Assert.Same(first, module.LoadComponent(present, true));
        }

        [Fact]
        public void ClientLayer_WithoutLock_LicensesNothingAndReadsNoIdentity()
        {
            // Without a lock, no service is licensed, no menu entry is present, and the role
            // function is locked even under an empty INI.
            Assert.False(CheckVersionUtil.CheckSevice(ClientData.服务定额问题解答302));
            Assert.False(CheckVersionUtil.IsExistMIMenu("miFile"));
            Assert.True(new SystemCfg(new SystemIni(Path.GetTempFileName())).IsRoleFunLocked(ClientData.子系统锁_业绩备案导则));

            bool called = false;
            IdentInfo ident;
            // Both checks fail without invoking the callbacks they were given, so called stays
            // false; CheckZbqdLock also sets ident to null.
            Assert.False(new CheckMyIdent(p => called = true).CheckZbqdLock(out ident));
            Assert.Null(ident);
            Assert.False(new ModelLicenseExprCheck(() => called = true).RunCheck());
            Assert.False(called);
            Assert.Empty(IdentInfoUtil.ReadAndCheckIdents());
            Assert.False(LoginInfo.Instance.MdSaveLicenceExprInfo(true));
        }

        [Fact]
        public void ClientService_LicenceCodeSignIn_IsRefusedAndLeavesNoUser()
        {
            // Removing the key first makes the first sign-in run without a licence code; the
            // second runs with one and must still be refused.
            ClientData.ConfigClient.Properties.Remove(ClientService.LicenseCodeKey);
            Assert.False(ClientService.Instance.ProcessLogin().IsSucceed);

            ClientData.ConfigClient.Properties[ClientService.LicenseCodeKey] = "ABCD-EFGH";
            Assert.False(ClientService.Instance.ProcessLogin().IsSucceed);
            Assert.Null(Session.dataProvider.Properties[SessionData.用户名]);
            // A refused sign-in leaves no user name, the no-user id, and GetGongHao returning
            // null.
            Assert.Equal(ClientData.NoUserId, ClientData.UserId);
            Assert.Null(Session.dataProvider.GetGongHao());
        }

        [Fact]
        public void Common_OwnCommandsHaveNoOrThisClientsPrefix()
        {
            // Commands with no prefix or the "zbqd." prefix belong to this client; "gczj." does
            // not, nor does a blank name.
            Assert.True(Common.IsMyClient("miFile"));
            Assert.True(Common.IsMyClient("zbqd.about.about"));
            Assert.False(Common.IsMyClient("gczj.about.about"));
            Assert.False(Common.IsMyClient(" "));
        }

        [Fact]
        public void SystemCfg_ReadsTheSystemSectionWithDefaults()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "[System]\nEasyType=1\nIfCheckDocDelChar=x\nNeedShowExpirationInfo=n\n");
            var cfg = new SystemCfg(new SystemIni(path));
            // EasyType reads as 1, the non-numeric "x" falls back to 0, and "n" reads as false.
            // Without a file, NeedShowExpirationInfo defaults to true.
            Assert.Equal(1, cfg.EasyType);
            Assert.Equal(0, cfg.IfCheckDocDelChar);
            Assert.False(cfg.NeedShowExpirationInfo);
            Assert.True(new SystemCfg(new SystemIni(path + ".none")).NeedShowExpirationInfo);
            File.Delete(path);
        }

        [Fact]
        public void InterceptDispatch_InterceptorSeesTheModelCheckAndCanStopTheAction()
        {
            var check = new ModelCheck { DynamicAction = DynamicAction.NewTime1 };
            // The check registered here reaches Intercepting handlers through the event args. The
            // finally block clears it with null and unsubscribes, so later dispatches run
            // unhindered.
            new DynamicRefUtil().AddModelCheck(check);
            DynamicDispatchEventArgs seen = null;
            EventHandler<DynamicDispatchEventArgs> cancel = (s, e) => { seen = e; e.Cancel = true; };
            DynamicInterceptDispatch.Intercepting += cancel;
            int ran = 0;
            try
            {
                // Setting Cancel makes Dispatch return false without running the action; the
                // handler also sees the arguments passed in.
                Assert.False(DynamicInterceptDispatch.Dispatch(DynamicType.Action, "doc", new object[] { "menu", "cmd" }, () => ran++));
            }
            finally
            {
                DynamicInterceptDispatch.Intercepting -= cancel;
                new DynamicRefUtil().AddModelCheck(null);
            }
            Assert.Equal(0, ran);
            Assert.Same(check, seen.ModelCheck);
            Assert.Equal("cmd", seen.Args[1]);
            Assert.True(DynamicInterceptDispatch.Dispatch(DynamicType.Action, "doc", new object[0], () => ran++));
            Assert.Equal(1, ran);
        }

        [Fact]
        public void LockAuthorization_WithoutLicence_Throws()
        {
            // Assert.Throws needs the exact type, so a plain Exception must be thrown both for a
            // code and for an empty one.
            Assert.Throws<Exception>(() => main.CheckAuthorization("A1234"));
            Assert.Throws<Exception>(() => main.CheckAuthorization(""));
        }

        [Fact]
        public void SaveSettings_WritesTheMainWindowPlaceToTheLocalSettingFile()
        {
            // The folder holding the file does not exist yet, so SaveSetting must create it.
            string file = Path.Combine(Path.GetTempPath(), "raldaza-start-" + Guid.NewGuid().ToString("N"), "LocalSetting.ini");
            using (var form = new System.Windows.Forms.Form { StartPosition = System.Windows.Forms.FormStartPosition.Manual, Bounds = new System.Drawing.Rectangle(10, 20, 300, 200) })
            {
                RaldaZa.QD2013.Domain.Config.Default.MainFormSettings = RaldaZa.Framework.Controls.FormSettings.Format2Str(form);
            }
            new LocalCommand(file).SaveSetting();

            // Format2Str writes left, top, width, height and window state, so bounds (10, 20, 300,
            // 200) on a normal window give this line; SaveSetting writes only that entry.
            Assert.Equal("MainFormSettings=10,20,300,200,Normal", File.ReadAllText(file).Trim());
        }

        [Fact]
        public void NewProject_FromATemplateSavedByTheProgram_IsTheTemplatesProjectUnnamedAndFromATemplate()
        {
            AppStart.Init(null);
            var provider = (DataProvider)Global.AppWorkspace.DataProvider;
            string path = Path.Combine(Path.GetTempPath(), "raldaza-template-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            var template = new Document(path);
            template.GcInfo = new GcInfo { PrName = "模板工程" };
            try
            {
                provider.CheckAndSaveDocument(template);
                // The new document takes the template's project name but is new, is marked as
                // opened from a template, and has no FullPath of its own.
                Document document = new creator_ZybgGcmb(path).Do();
                Assert.Equal("模板工程", document.GcInfo.PrName);
                Assert.True(document.IsNewFile);
                Assert.True(document.IsOpenFromMb());
                Assert.Null(document.FullPath);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
