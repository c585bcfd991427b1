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
using RaldaZa.QD2013.Lock;
using RaldaZa.QD2013.QDLock;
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

            var toolSetManager = new UCColorToolSetManager();
            I.I7.Register<IColorToolSetManager>(toolSetManager);
            Assert.Same(toolSetManager, I.I1.Get<IColorToolSetManager>());
        }

        [Fact]
        public void LicenceCheck_WithoutLockCard_RefusesAndFallsBelowTheProductYear()
        {
            var info = AppInfo.ReadFromLock();
            Assert.Equal("", info.CadId);
            Assert.False(info.IsLicensed);
            Assert.True(info.YcYear < decimal.Parse(CommonParam.ProductYear));
        }

        [Fact]
        public void LockCode_WithTheStandInDevice_FindsNoLockAndNoLicence()
        {
            Assert.False(JjLock.CheckDogExist());
            Assert.False(JjLock.CheckCommandId("1"));
            Assert.False(JjLock.CheckId("5"));
            Assert.False(JjLock.CheckOpenId("6"));
            Assert.False(JjLock.ExistMainId());
            Assert.NotEqual(0u, JjLock.CheckLicError("1"));
            Assert.Empty(JjLock.GetIdentInfosEx());
            Assert.Equal("", JjLock.GetLockIdByCurSoft());
            Assert.Equal("", JjLock.PK("data"));
            Assert.Equal("", JjLock.UnPK(""));
        }

        [Fact]
        public void MainWindowLockUse_WithTheStandInDevice_IsNotAvailable()
        {
            Assert.False(LockUse.Instance.CheckAvailable());
        }

        [Fact]
        public void SystemIni_ReadsSectionsAndKeysIgnoringCaseAndComments()
        {
            var path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "; comment\n[System]\nComponentUpdate = N\n[service]\nUpdateUri=http://127.0.0.1:8080/\n[LoginIn]\nIsRasieAppDealEventForcefully=\n");
                var ini = new SystemIni(path);
                Assert.Equal(CommonParam.Constant_N_Key, ini.KeyValue(CommonParam.Constant_Start_Key));
                Assert.Equal("http://127.0.0.1:8080/", ini.GetUri(true));
                Assert.Equal(CommonParam.Constant_DefaultServiceUri, ini.GetUri(false));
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
            Assert.Equal("127.0.0.1", new Uri(SystemIni.GetIni().GetUri(true)).Host);
            Assert.Equal("127.0.0.1", new Uri(SystemIni.GetIni().GetUri(false)).Host);
            Assert.Equal("127.0.0.1", new Uri(CommonParam.Constant_DefaultServiceUri).Host);
            Assert.Equal("http://127.0.0.1:9/a%20b%2Fc", I.I2.YC_GetModelUpdateServiceUri("a b/c"));
            Assert.Equal("http://127.0.0.1:9/SignInfo", CloudServiceClient.ServiceUri(false, UploadSignInfo.SignInfoPath));
        }

        [Fact]
        public void StartUpdates_ServiceNotAnswering_UncaughtStepsCarryOnAndOthersThrowToTheirCatch()
        {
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
            var before = control.WaitFiles();
            control.Sign(new ActionProcess { ProcessId = "StartTests_THROW", ActionTime = DateTime.Now });
            var added = Array.Find(control.WaitFiles(), f => Array.IndexOf(before, f) < 0);
            try
            {
                Assert.NotNull(added);
                Assert.True(control.HasDataWait_FileCount());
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
            Assert.Same(first, module.LoadComponent(present, true));
        }
    }
}
