using RaldaZa.Framework.Core;
using RaldaZa.QD2013.BLL;
using RaldaZa.QD2013.BLL.工程范围.工程信息函;
using RaldaZa.QD2013.Lock;
using RaldaZa.QD2013.Model.Analyze;
using RaldaZa.QD2013.Model.ReadWrite;
using RaldaZa.QD2013.Model.基础单价;
using RaldaZa.QD2013.Model.地形系数;
using RaldaZa.QD2013.Model.工具类;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Documents;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RaldaZa.Framework.Core.Security;
using System.Collections;
using DevExpress.Spreadsheet;
using RaldaZa.QD2013.Model.材料;
using RaldaZa.QD2013.Model.定额勘误;
using RaldaZa.QD2013.BLL.工具类;
using System.ServiceModel;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Controls;
using static RaldaZa.QD2013.Model.GcInfo;
using NPOI.OpenXmlFormats.Dml;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    [Category(BuiltInCategory.OST_GcCategory, ElementType.Doc)]
    public sealed partial class Document : GcCatalog<Dxgc>, IDocument, IGenerateQPackInfo, IDisposable, IMyGReader, IMyGWriter
    {
        public Document()
        {

        }

        public void Dispose()
        {
            Dispose(true);
            try
            {
                GetHelpers().Dispose();
            }
            catch (Exception)
            {
            }
            GC.SuppressFinalize(this);
        }

        [NonSerialized]
        private bool _disposed = false;

        public void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
        }

        public event Action DocChanged;
        private DocumentHelpers _helpers;
        private int _Lock_updateLogInfo = 0;
        [NonSerialized]
        public bool Changed = false;
        [NonSerialized]
        internal const string FileFlag = "RaldaZa.Jj.Gcwj";
        [NonSerialized]
        public string FileName;

        private string _orKey;
        [NonSerialized]
        public bool IsReadOnly = false;
        private bool _isLockByZTB;
        private bool _isLockByCalc;
        private bool _isReadDzInfo;
        private bool _isSetDefaultMaterial = true;
        private bool _isFocusFirstWhenRefresh = true;
        private RcCryptInfo _rcCryptInfo;
        private RcCryptInfo _readOnlyCryptInfo;
        private bool _isTbbj;
        private string _verText;
        private string _createdVerText;
        private string _modifiedVerText;
        private JsGzInfo _jsgzInfo;
        private PrintSetInfo _printsetInfo;
        private GcInfo _gcInfo;
        private GcSettings _settings;
        private bool _firstGuideIdent;
        private bool _customLockQDIsSelect;
        private NewDocKind _newKind;
        private Gcms _gcms;
        private FyDeTableList _fyDeTables;
        private ZbOption _zbOption;
        private BasicMaterialPrice _basicMaterialPrice;
        private GcClTable _gcClTable;
        private Jjyj _jjyj;
        private Dekw _dekw;
        private FyMbList _fymblib;
        private HzClExtendInfos _hzCl;
        private ZyClSbTable _zyClSbTable;
        private SbHzHashCodes _sbHzHashCodes;
        private bool _oldVer;
        private bool _mastReset;
        private bool _notInspect;
        private bool _isShowLockCLDJ;
        private GcPayTaxMode _payTaxMode;
        private DocumentOptions _options;
        [NonSerialized]
        public DalrenorGsHzInfo DalrenorGsHzInfo;
        [NonSerialized]
        public DocSaveLogInfo DocSaveLogInfo;
        private double? _fivePoleFl;
        private DxXsList _dxXsList;
        private bool _isAutoFivePoleFl;
        private bool _isAutoDxXs;
        private bool _isGlcfx;
        private string _matchCondition;
        private FixedList _fixedList;
        private double _lockAqwmsgfByDwKValue;
        private DocumentAqwmsgfOption _documentAqwmsgfOption;
        private bool _isOptionMjz2023Number25;
        private ZyclMatchSetting _zyclMatchSetting;
        private Dictionary<string, List<XmItem>> _fbfxXmItemsDic;
        private Dictionary<string, List<XmItem>> _csXmItemsDic;
        private Dictionary<string, List<XmItem>> _yzgjXmItemsDic;
        private IEnumerable<JzzjQdFa> _fbfxQdfa;
        private IEnumerable<JzzjQdFa> _csQdfa;
        private JzzjOption _jzzjOption;
        private XmZyclsbMatchHelper _xmZyclsbMatchHelper;
        private DwJgclTable _jgclTable;
        private JgclMatchHelper _jgclMatchHelper;
        private RaldaZa.QD2013.Model.工具类.Options _gcshOptions;
        private List<AllocZyclMatch> _allocZyclMatches;
        public void DoUpdateDalrenorGsHzInfo()
        {
            DalrenorGsHzInfo.Update(this);
        }

        private ImportInfo _importInfo = null;
        public ImportInfo ImportInfo { get { return _importInfo; } set { _importInfo = value; } }
        private ExportInfo _exportInfo = null;
        public ExportInfo ExportInfo { get { return _exportInfo; } set { _exportInfo = value; } }

        private HdLogInfo _hdLogInfo = null;
        public HdLogInfo HdLogInfo
        {
            get
            {
                return _hdLogInfo;
            }
            set
            {
                _hdLogInfo = value;
            }
        }
        private HdLogInfo _importHdLogInfo = null;
        public HdLogInfo ImportHdLogInfo
        {
            get
            {
                return _importHdLogInfo;
            }
            set
            {
                _importHdLogInfo = value;
            }
        }


        [NonSerialized]
        public DocumentExState ExState;
        [NonSerialized]
        public ZbGsFaTemplate ZbGsFaTemplate;


        public JsGzInfo JsgzInfo
        {
            get
            {
                return _jsgzInfo;
            }
            set
            {
                _jsgzInfo = value;
            }
        }


        public PrintSetInfo PrintsetInfo
        {
            get
            {
                return _printsetInfo;
            }
            set
            {
                _printsetInfo = value;
            }
        }

        public RcCryptInfo RcCryptInfo
        {
            get
            {
                return _rcCryptInfo;
            }
            set
            {
                _rcCryptInfo = value;
            }
        }

        public RcCryptInfo ReadOnlycCryptInfo
        {
            get
            {
                return _readOnlyCryptInfo;
            }
            set
            {
                _readOnlyCryptInfo = value;
            }
        }

        public bool IsReadDzInfo
        {
            get
            {
                return _isReadDzInfo;
            }
            set
            {
                _isReadDzInfo = value;
            }
        }

        public bool IsSetDefaultMaterial
        {
            get
            {
                return _isSetDefaultMaterial;
            }
            set
            {
                _isSetDefaultMaterial = value;
            }
        }

        public bool IsFocusFirstWhenRefresh
        {
            get
            {
                return _isFocusFirstWhenRefresh;
            }
            set
            {
                _isFocusFirstWhenRefresh = value;
            }
        }

        public Document(string filename)
        {
            FileName = filename;
            Version = "2.5";
        }

        public void UpdateLogInfo(bool isUseTask = true, System.Nullable<System.Threading.CancellationToken> token = null)
        {
            if (System.Threading.Interlocked.Exchange(ref _Lock_updateLogInfo, 1) == 1)
            {
                AppHelper.WriteLog("Lock_updateLogInfo", new Exception("xx"));
                return;
            }
            try
            {
                //软硬件绑定设定
                if (RcCryptInfo != null)
                {
                    var message = Document.GetMyHardwareInfo(true, false);
                    if (!string.IsNullOrEmpty(RcCryptInfo.BindingMessage))
                    {
                        if (RcCryptInfo.BindingMessage != message)
                        {
                            if (RcCryptInfo.BindingMessage.Split('\n')[0] != message.Split('\n')[0])
                            {
                                int i = 0;
                                var str = message.Split('\n').SkipWhile(p => (i >= RcCryptInfo.BindingMessage.Split('\n').Length || p != RcCryptInfo.BindingMessage.Split('\n')[i++])
                                                 && !p.EndsWith("[Missing]")).FirstOrDefault().Trim('[', ']');
                                RcCryptInfo.NeedClear = true;
                                var errMsg = DateTime.Now.ToString() + ":Error=check_security:\n\t检测到信息安全锁发生变更(ChdBefore，ChgAfter)" + RcCryptInfo.BindingMessage.Split('\n')[0] + "----" + message.Split('\n')[i - 1] + "\n";
                                RaldaZa.Algorithms.AppHelper.WriteLog(@"LOG_MyError\CheckSecurity", errMsg);
                                RcCryptInfo.DoCacometResult(RaldaZa.BaseWin.Helpers.AppHelper.DoRetryFromRcVersionSymbol());
                                DefaultWaitFormInstance.ShowLogFrm();
                                AssertHelper.Alert(@"检测到信息安全锁发生变更，且无法运算当前工程内容。");
                            }
                            else
                            {
                                RcCryptInfo.BindingMessage = message;
                            }
                        }
                    }
                    else
                    {
                        RcCryptInfo.BindingMessage = message;
                    }
                }
                RaldaZa.Machine.AppHelper.Run(() =>
                {
                    if (this.FileName == null)
                    {
                        return;
                    }
                    using (DocSaveLogDal dal = DocSaveLogDal.GetInstance())
                    {
                        var item = new DocSaveLogInfo()
                        {
                            FileName = Path.GetFileName(this.FileName),
                            FilePath = Path.GetDirectoryName(this.FileName),
                            OpenDate = DateTime.Now,
                            HasDecoded = this.FileName.EndsWith(FileExtension.Document_Ex)
                        };
                        dal.Insert(item);
                        this.DocSaveLogInfo = item;
                        var xtzd = AppModelHelper.GetDocInfo(this);
                        xtzd.GcNameOr = this.GcInfo.GcName;

                        xtzd.Dxj = this.GetDxjResult();

                    }
                }, false);
                RaldaZa.Machine.AppHelper.Run(() =>
                {
                    bool isSqOrKzj = RaldaZa.QD2013.BLL.ModelHelper.IsCsOrQdBinding(this);
                    var dxInfo = GetDocDxInfo(false);
                    var dxInfoV2 = GetDocDxInfoV2();
                    string dxInfoStr = dxInfo == null ? "" : dxInfo.ToXmlString();
                    var vercodeNow = GetVCode();
                    var jsgzDal = JsGzDal.GetInstance();
                    //用来检查计算规则是否为近期编辑的默认模板。
                    var mCreatedTool = CheckGdjsVerAsCreatedTool();

                    if (true)
                    {
                        var searcItem = new JsGzInfo()
                        {
                            JsgzVer = JsGzInfo.DefaultJsgzVer,
                            DxInfoStr = dxInfoStr
                        };
                        if (true)
                        {
                            if (dxInfo != null)
                            {
                                searcItem.DxInfoStr = dxInfoStr;
                            }
                        }
                        if (true)
                        {
                            searcItem.CsqyFg = this.Jjyj.XmOption.IsIncludeCsqy ? 1 : 0;
                            searcItem.CsqyIsFal = this.Jjyj.XmOption.CsqyIsFal;
                            searcItem.CsqyCalcBase = (int)this.Jjyj.XmOption.CsqyCalcBase;
                            searcItem.IsNull_Rglf = DbSchemaHelper.KRG_IsNull_Rglf;
                            searcItem.IsNull_JxFee = DbSchemaHelper.KRG_IsNull_JxFee;
                        }
                        if (mCreatedTool)
                        {
                            JsGzInfo jsgz = jsgzDal.CreateOrGetCondialogByJsgzVer2(this);
                        }
                    }
                    if (!(JsgzInfo.CondialogInfo is JsgzDialog))
                    {
                        // 尝试从自定义value对象恢复。
                        if (JsgzInfo.CondialogInfo is JToken)
                        {
                            var jObject = ((JToken)(JsgzInfo.CondialogInfo));
                            var sl_value = jObject["ZSl"];
                            if (sl_value != null)
                            {
                                JsGzInfo.CondialogCustom cc = jObject.ToObject<JsGzInfo.CondialogCustom>();
                                this.JsgzInfo.CondialogInfo = cc.ToJsgzDialog();
                            }
                        }
                        if (JsgzInfo.CondialogInfo is Dictionary<string, object>)
                        {
                            this.JsgzInfo.CondialogInfo = JsgzInfo.GetJsgzDialogFromValueDic((Dictionary<string, object>)JsgzInfo.CondialogInfo);
                        }
                    }
                    if (this.PrintsetInfo == null)
                    {
                        if (isSqOrKzj)
                        {
                            this.PrintsetInfo = PrintSetDal.GetInstance().GetPrintSetInfoByTbrmc("");
                        }
                        else
                        {
                            this.PrintsetInfo = PrintSetInfo.Instance;
                        }
                    }
                    else if (this.PrintsetInfo.PrintRowList == null)
                    {
                        var firstDwMc = FirstGcCatalog.Name;
                        this.PrintsetInfo = PrintSetDal.GetInstance().GetPrintSetInfoByTbrmc(firstDwMc);
                    }
                });
            }
            catch (Exception ex)
            {
                ex.WriteToLog();
            }
            finally
            {
                System.Threading.Interlocked.Exchange(ref _Lock_updateLogInfo, 0);
            }
        }



        public override bool SaveTo(string filename, QObjSaveOption option = null)
        {
            if (QObjHelper.CheckSaveQObj(this.FileStoreName, this, out var flag, bool.TryParse((string)(this.GcInfo.Params as dynamic).extractOnSave, out var _extractOnSave) && _extractOnSave == false))
            {
                if (FileName == null)
                {
                    FileName = filename;
                }
                if (string.IsNullOrEmpty(this.GcInfo.PrId))
                {
                    if (string.IsNullOrEmpty(this.GcInfo.PrName))
                    {
                        this.GcInfo.PrName = this.DefaultName;
                    }
                    Document newCopy = new Document();
                    using (MemoryStream ms = new MemoryStream())
                    {
                        if (this.DefaultWriteTo(ms))
                        {
                            this.GenerateStoreInfo(StoreElementType.XmMc);
                            ms.Capacity = (int)ms.Position;
                            ms.Position = 0;
                            if (newCopy.DefaultReadFrom(ms))
                            {
                                newCopy.AfterDeSerialize();
                                using (FyAnalzeVm vm = new FyAnalzeVm())
                                {
                                    if (FileName.EndsWith(FileExtension.FcWj))
                                    {
                                        vm.HandleFilenameFromOldVer = FileName;
                                    }
                                    string tmpSrc = GetHelpers().GetTempDir() + DateTime.Now.Ticks.ToString();
                                    newCopy.GetHelpers().SaveTempToFile(System.IO.Path.Combine(tmpSrc, FileExtension.Document_Ex_Norm));
                                    if (vm.CreateExtractDatas(tmpSrc))
                                    {
                                        this.SaveToFileProperty(option);
                                        this.GcInfo.PrId = vm.TblName;
                                        flag = true;
                                        DefaultWaitFormInstance.CloseWaitForm();
                                        if (File.Exists(filename))
                                        {
                                            File.SetLastWriteTime(filename, DateTime.Now);
                                            File.SetCreationTime(filename, DateTime.Now);
                                            if (GetHelpers().CheckFileInUserTemp(FileName, false))
                                            {
                                                File.Delete(FileName);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                base.SaveTo(filename, option);
                RaldaZa.QD2013.BLL.文件编辑.DocumentTabUse.SetDocumentIdent(GetHelpers(), filename);

                RaldaZa.QD2013.BLL.工料机价格修正.Gllj_Qd.SaveToFileFromProjectGlobal(filename);
                Document d = RaldaZa.QD2013.BLL.文件编辑.QdFileTabHandle.GetGcByFilename(filename);
                if (d != null)
                {
                    JsGzInfo jsgz = RaldaZa.QD2013.BLL.工程范围.工程信息函.JsGzDal.GetInstance().CreateOrGetCondialogByJsgzVer2(d);
                    jsgz = RaldaZa.QD2013.BLL.工程范围.工程信息函.JsGzDal.GetInstance().CreateOrGetCondialogByJsgzVer2(d);
                }
                return flag;
            }
            else
            {
                return false;
            }
        }

        public void SetForceKeepAqwmsgf()
        {
            NotInspect = true;
            foreach (var dw in TopChildren)
            {
                dw.TopChildren.ForEach(p => p.SetForceKeepAqwmsgfForFx());
            }
        }

        public void AfterWsClose()
        {
            if (RcCryptInfo != null)
            {
                try
                {
                    IRcHelper rcHelper = RcCryptInfo.GetRcHelper() as IRcHelper;
                    var result = rcHelper.GetOnestImage();
                    RcCryptInfo.OnestResult = result;
                }
                catch
                {

                }

            }
        }

        public void SetToGoldConfig()
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(RaldaZa.QD2013.Properties.Resources.gllj_Qd, 0, RaldaZa.QD2013.Properties.Resources.gllj_Qd.Length);
            ms.Position = 0;
            Document d = new Document();
            if (d.DeserializeFrom(ms, null))
            {
                this.GetHelpers().GetGlobalConfigDocument().BasicMaterialPrice = d.BasicMaterialPrice;
                this.ZbOption = d.ZbOption;
            }
            ms.Close();
        }



        public DocumentHelpers GetHelpers()
        {
            if (_helpers == null)
            {
                _helpers = new DocumentHelpers(this);
            }
            return _helpers;
        }
        [NonSerialized]
        public ZbkzjCacheFile zbkzjCacheFile;
        [NonSerialized]
        public ZcxxCacheFile zcxxCacheFile;


        public void OnAfterNewDocument(NewDocKind kind, bool isRaldaza = false)
        {
            GcInfo.UploadedOrNot = isRaldaza;
            this.Version = "8";
            this.GcInfo.StoreVersion = this.Version;
            this.NewKind = kind;
            if (this.NewKind == NewDocKind.NewGcDxEx)
            {
                this.GcInfo.GcLX = GcInfo.L城建基础单价计算程序;
                this.ZbOption.IsCallya = true;
            }
            if (this.NewKind == NewDocKind.NewGcYd)
            {
                this.GcInfo.GcLX = GcInfo.L土石方;
                if (isRaldaza)
                {
                    return;
                }
            }
            switch (kind)
            {
                case NewDocKind.NewGc:
                case NewDocKind.NewGcCat01:
                case NewDocKind.NewGcCat02:
                case NewDocKind.NewGcCat03:
                case NewDocKind.NewGcCat04:
                case NewDocKind.NewGcCat05:
                    break;
                case NewDocKind.NewGc_fw:
                    this.ZbOption.IsCallya = true;
                    break;
                case NewDocKind.NewGcDzy:
                case NewDocKind.NewGcShlywws:
                case NewDocKind.NewGcDz_zhsy:
                    this.ZbOption.IsCallya = true;
                    this.Options.IsEnableYaGl = false;
                    break;
                case NewDocKind.NewGcDalrenorBudget:
                case NewDocKind.NewGcDalrenorBudgetEx:
                    this.ZbOption.IsCallya = true;
                    this.Options.IsEnableYaGl = false;
                    break;
                case NewDocKind.NewGcDzSxzjy:
                    break;
                case NewDocKind.NewGcDalrenorBudget_GCCheck:
                    this.ZbOption.IsCallya = true;
                    this.Options.IsEnableYaGl = false;
                    Dwgc dw = new Dwgc()
                    {
                        Checked = true
                    };
                    XmInfo xmInfo = new XmInfo();
                    xmInfo.ZqlxValue = XmInfo.ZqlxGc;
                    XmList xmList = new XmList()
                    {
                        XmInfo = xmInfo,
                        XmListType = PubVariables.XmListType_Xmfxfrow,
                    };
                    xmList.HLItems[0].Zls = 1.0;
                    dw.Children.Add(new Xmfxf()
                    {
                        Checked = true,
                        XmLists = { xmList }
                    });
                    this.SetFirstChild(dw);
                    break;
                default:
                    break;
            }
            //启用规则
            if (IsQdjj())
            {
                var jsgz = RaldaZa.QD2013.BLL.工程范围.工程信息函.JsGzDal.GetInstance().CreateOrGetCondialogByJsgzVer2(this);
                this.JsgzInfo = jsgz;

            }
        }

        public string GetAppVer()
        {
            string appVer = this.CreatedWhichVer;
            if (this.ModifiedWhichVer != this.CreatedWhichVer)
            {
                appVer = ModifiedWhichVer;
            }
            return appVer;
        }
        public override FlTable GetFlTable()
        {
            var result = base.GetFlTable();
            result.DataSourceKind = NumericDataSourceKind.Gc;
            return result;
        }

        public void UpdateVer(Action afterUpdateAction = null)
        {
            try
            {
                double version = VerAsFloat();
                var tmpVersion = version;
                if (true)
                {
                    version += 0.005;
                }
                version = Math.Floor(version * 100);
                Version = ((int)((version) % 10000)).ToString();
            }
            catch
            {
                if (this.Version == null)
                {
                    Version = "8";
                }
            }
            GcInfo.StoreVersion = this.Version;
            DefaultWaitFormInstance.CloseWaitForm();
        }

        public string Ver
        {
            get
            {
                return Version;
            }
            set
            {
                Version = value;
            }
        }

        public string CreatedWhichVer
        {
            get
            {
                string result = Version.Append(" - ", (this.GcInfo.StoreVersionInfo == null ? "线下单机版" : this.GcInfo.StoreVersionInfo));
                return result;
            }
            set
            {
                Version = value;
            }
        }

        public string ModifiedWhichVer
        {
            get
            {
                string curVersion = AppHelper.GetAppSetting().AppVersionInfo;
                var curInfo = this.GcInfo.StoreVersionInfo;
                string result = GcInfo.StoreVersion.Append(" - ", curInfo == null ? "线下单机版" : curInfo);
                if (!result.Contains("最新"))
                {
                    if (curInfo != null)
                    {
                        if (!string.IsNullOrEmpty(curInfo))
                        {
                            if (curInfo.Contains(" - 过期"))
                            {
                                result = StrUtility.Append(result, " - 过期");
                            }
                            else
                            {
                                result = StrUtility.Append(result, "/", AppHelper.GetAppSetting().AppVersion, "/" + AppHelper.GetAppSetting().AppVersionInfo);

                            }
                        }

                    }
                    else
                    {
                        result = StrUtility.Append(result, "/", AppHelper.GetAppSetting().AppVersion, "/" + curVersion);
                    }
                }
                return result;
            }
            set
            {
                Version = value;
            }
        }
        public GcInfo GcInfo
        {
            get
            {
                return _gcInfo;
            }
            set
            {
                _gcInfo = value;
            }
        }
        public GcSettings Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                _settings = value;
            }
        }
        public bool FirstGuideIdent
        {
            get
            {
                return _firstGuideIdent;
            }
            set
            {
                _firstGuideIdent = value;
            }
        }
        public bool CustomLockQDIsSelect
        {
            get
            {
                return _customLockQDIsSelect;
            }
            set
            {
                _customLockQDIsSelect = value;
            }
        }

        public NewDocKind NewKind
        {
            get
            {
                return _newKind;
            }
            set
            {
                _newKind = value;
            }
        }
        public Gcms Gcms
        {
            get
            {
                return _gcms;
            }
            set
            {
                _gcms = value;
            }
        }
        public FyDeTableList FyDeTables
        {
            get
            {
                return _fyDeTables;
            }
            set
            {
                _fyDeTables = value;
            }
        }
        public ZbOption ZbOption
        {
            get
            {
                return _zbOption;
            }
            set
            {
                _zbOption = value;
            }
        }
        public BasicMaterialPrice BasicMaterialPrice
        {
            get
            {
                return _basicMaterialPrice;
            }
            set
            {
                _basicMaterialPrice = value;
            }
        }
        public GcClTable GcClTable
        {
            get
            {
                return _gcClTable;
            }
            set
            {
                _gcClTable = value;
            }
        }
        public Jjyj Jjyj
        {
            get
            {
                return _jjyj;
            }
            set
            {
                _jjyj = value;
            }
        }
        public Dekw Dekw
        {
            get
            {
                return _dekw;
            }
            set
            {
                _dekw = value;
            }
        }
        public FyMbList Fymblib
        {
            get
            {
                return _fymblib;
            }
            set
            {
                _fymblib = value;
            }
        }
        public HzClExtendInfos HzCl
        {
            get
            {
                return _hzCl;
            }
            set
            {
                _hzCl = value;
            }
        }
        public ZyClSbTable ZyClSbTable
        {
            get
            {
                return _zyClSbTable;
            }
            set
            {
                _zyClSbTable = value;
            }
        }
        public SbHzHashCodes SbHzHashCodes
        {
            get
            {
                return _sbHzHashCodes;
            }
            set
            {
                _sbHzHashCodes = value;
            }
        }
        public bool OldVer
        {
            get
            {
                return _oldVer;
            }
            set
            {
                _oldVer = value;
            }
        }
        public bool MastReset
        {
            get
            {
                return _mastReset;
            }
            set
            {
                _mastReset = value;
            }
        }
        public bool NotInspect
        {
            get
            {
                return _notInspect;
            }
            set
            {
                _notInspect = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool IsShowLockCLDJ
        {
            get
            {
                return _isShowLockCLDJ;
            }
            set
            {
                _isShowLockCLDJ = value;
            }
        }
        public GcPayTaxMode PayTaxMode
        {
            get
            {
                return _payTaxMode;
            }
            set
            {
                _payTaxMode = value;
            }
        }
        public void IncSavedCount()
        {
            if (_hdLogInfo == null)
            {
                _hdLogInfo = new HdLogInfo();
            }
            _hdLogInfo.SavedCount++;
            _hdLogInfo.WriteSinkLog();
        }
        public int GetSavedCount()
        {
            if (_hdLogInfo == null)
            {
                _hdLogInfo = new HdLogInfo();
            }
            return _hdLogInfo.SavedCount;
        }
        public override void GenerateStoreInfo(StoreElementType type)
        {
            base.GenerateStoreInfo(type);

        }


        public void Initialise(Dictionary<string, string> args)
        {
        }


        public void OnDocChanged()
        {
            Changed = true;
            if (!IsTbbj)
            {
                if (DalrenorGsHzInfo != null)
                {
                    DalrenorGsHzInfo.Update(this);
                    DalrenorGsHzInfo.ResetGroup();
                    DalrenorGsHzInfo.TransformFromFy(this);
                }
            }
            if (DocChanged != null)
            {
                DocChanged();
            }

        }

        public void SaveAppSetting()
        {
        }

        public void OpenSystemOfRealName()
        {

            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = GcInfo.RealnameCommand;
            Process.Start(info);

        }

        public DocumentOptions Options
        {
            get
            {
                return _options;
            }
            set
            {
                _options = value;
            }
        }
        public bool IsSqGc()
        {
            switch (FileStoreName)
            {
                case FileExtension.Document_Ex:
                case FileExtension.Document_Ex_Norm:
                case FileExtension.JSTZBG:
                case FileExtension.GCFEX1:
                case FileExtension.GCFEX2:
                    return true;

            }
            return false;
        }
        public bool IsKzjGc()
        {
            switch (FileStoreName)
            {
                case FileExtension.Document_Ex + qdfacacheex.backupExtname_normal:
                case FileExtension.Document_Ex_Norm + qdfacacheex.backupExtname_normal:
                    return true;
                case FileExtension.JSTZBG + qdfacacheex.backupExtname_normal:
                    return true;
                case FileExtension.GCFEX1 + qdfacacheex.backupExtname_normal:
                case FileExtension.GCFEX2 + qdfacacheex.backupExtname_normal:
                    return true;

            }
            return false;
        }
        public void ToSqState()
        {
            string dir = System.IO.Path.GetDirectoryName(FileName);
            string name = System.IO.Path.GetFileNameWithoutExtension(FileName);
            this.FileName = System.IO.Path.Combine(dir, name + FileExtension.Document_Ex);
        }
        public void ToKzjState()
        {
            string dir = System.IO.Path.GetDirectoryName(FileName);
            string name = System.IO.Path.GetFileNameWithoutExtension(FileName);
            this.FileName = System.IO.Path.Combine(dir, name + FileExtension.Document_Ex + qdfacacheex.backupExtname_normal);

        }

        public bool IsBigGc(int fxLimit = 30, int xmLimit = 5000)
        {
            var gcMs = Gcms;
            if (gcMs != null)
            {
                string v1 = FindInGcgk(gcMs, "建筑工程量");
                string v2 = FindInGcgk(gcMs, "安装工程量");
                string v3 = FindInGcgk(gcMs, "市政工程量");
                string v4 = FindInGcgk(gcMs, "园林工程量");
                string v5 = FindInGcgk(gcMs, "工程量");
                if (v5 != null)
                {
                    if (v1 == null && v2 == null && v3 == null && v4 == null)
                    {
                        if (StrUtility.ToDoubleIfFailedTryReturnDefault(v5) >= 1000)
                        {
                            return true;
                        }
                    }
                }
            }
            var result = GetTopDwInfo();
            if (result[(int)DwInfoKindV2.PzXmCount] > xmLimit)
            {
                if (result[(int)DwInfoKindV2.TopNoZeroFxgcCount] > fxLimit)
                {
                    return true;
                }
            }
            return false;
        }

        private static string FindInGcgk(Gcms gcms, string key)
        {
            var item = gcms.Gcgk.Find(x => x.Key.Contains(key) && x.Key.Contains("总"));
            return item == null ? null : item.Value;
        }







        public string GetLastMatchDzVer()
        {
            return CheckDzInfo(this.ZbOption.DzInfo);
        }

        public void DoCheckZtbInfoError(bool isTb, bool isCheckIdentMcs)
        {
            if (GetHelpers() == null) { return; }
            DoUpdateTbrMcMatchInfo();
            var errorList = new List<CheckKind>();
            //这里是用来校验  主材甲供的引用量的问题的。
            var zcjgDocInfo = GetHelpers().GetZcjlMachineHelper().GetMachineInfoFromDoc(this);
            var checkZcjgError = GetHelpers().GetZcjlMachineHelper().CheckFromGlobal(zcjgDocInfo);
            if (isTb == false)
            {
                errorList.AddRange(checkZcjgError);
            }
            if (this.GetHelpers().GetGcHelper().HasJsCreated() && this.GetHelpers().GetGcHelper().GetJsCreatedDataSource() != null)
            {
                DevExpress.Spreadsheet.Workbook wk;
                var table = this.GetHelpers().GetGcHelper().GetQjTable(out wk);
                table.UpdateCache();
                //判断某些单元格不能为空的问题。
                var checkFormula = this.GetHelpers().GetGcHelper().CheckFormulaError(table);
                //单位人工、材料、施工工具机械费为0时，提示
                var checkWorkerMachineError = this.GetHelpers().GetRgJxCsHelper().GetRgJxCsError(this);
                var jsgz = this.JsgzInfo.CondialogInfo;
                var checkRgjxError = this.GetHelpers().GetGcHelper().CheckMustHasPrice(this.Children, out var rgCost, out var jxCost, out var csCost);
                var checkGz = this.GetHelpers().GetGcHelper().CheckGzValuesError(jsgz);
                if (isTb == false && IsRecv == false)
                {
                    //检查人机费不足(在存在临时调差系数时)
                    var checkGzNotZero = this.GetHelpers().GetGcHelper().CheckGzDxMupliNotZero(jsgz, rgCost, jxCost, csCost, IsKzjGc());
                    errorList.AddRange(checkGzNotZero);
                }
                var checkNull = checkFormula.Union(checkWorkerMachineError).Union(checkGz);
                var checkGcTZBG = CheckGcTZBG();
                errorList.AddRange(checkNull);
                errorList.AddRange(checkGcTZBG);
                var csName = CsDeclaration.CreateInfoByStr(this.GcInfo.TbrMc);
                //校验关键工料机价格
                var checkGjgljVersion = this.GetHelpers().GetGcHelper().CheckGjgljVersion(csName, table, isTb);
                errorList.AddRange(checkGjgljVersion);
                if (false == isTb)
                {
                    if (true)
                    {
                        var checkCsSupport = this.GetHelpers().GetGcHelper().CheckCsSupport(this);
                        errorList.AddRange(checkCsSupport);
                    }
                    if (true)
                    {
                        if (checkFormula.Any(p => p != null && p.CheckKind == this.GetHelpers().GetGcHelper().CheckKind_FormulaHasError))
                        {
                            if (this.GcInfo.CheckKindList != null)
                            {
                                this.GcInfo.CheckKindList.RemoveAll(p => p.Equals(this.GetHelpers().GetGcHelper().CheckKind_FormulaHasError));
                            }
                        }
                        else
                        {
                            var checkSszjKind = this.GetHelpers().GetGcHelper().CheckSszj(this.GcInfo.CheckKindList);
                            if (checkSszjKind == null)
                            {
                                if (this.GcInfo.CheckKindList != null)
                                {
                                    this.GcInfo.CheckKindList.RemoveAll(p => p.Guid == this.GetHelpers().GetGcHelper().CheckKind_NoSzZiJin.Guid);
                                }
                            }
                            else
                            {
                                errorList.Add(checkSszjKind);
                            }
                        }
                    }
                }
                if (false == isTb)
                {
                    if (this.GetHelpers().GetOptionHelper().LockDejjBySelectState)
                    {
                        if (true == GetHelpers().GetOptionHelper().HasNotMatchedXmConstraintError(this))
                        {
                            DefaultWaitFormInstance.CloseWaitForm();
                            AssertHelper.Alert("工程概况的选项是否完成对上级项目的匹配要求。如果完成了该项选择，请刷新计算确保上级项目修改有效应用；如果暂时还未完成，你也可以关闭概况里的匹配选项--完成花名表匹配要求，来抑制该警告的出现。");
                            return;
                        }
                        if (this.DalrenorGsHzInfo.Region.设计费比例 != 0)
                        {
                            if (true)
                            {
                                var moneyType = "设计费";
                                if (!CheckOptions.IsSjyhj23)
                                {
                                    moneyType = "技术服务费";
                                }
                                if (this.GetFlTable() is ZbkzjExRatesFlTable)
                                {
                                    moneyType = moneyType + "(待定)";
                                }
                                errorList.Add(new CheckKind(moneyType + "应纳入匹配要求中，请至指标模板中进行合理调整") { CheckKind_Kind = CheckKind.Kind_Warning });
                            }
                        }
                    }
                }
                DefaultWaitFormInstance.CloseWaitForm();
                if (DialogResult.Yes == CheckError(null, checkFormula, isTb, hasBadMemo: false, somePropInfo: JsGzInfo.ItemCalcTime + ":" + jsgz.ItemCalcTime, warningList: errorList))
                {
                    if (checkFormula.Count > 0)
                    {
                        if (false == Options.IsRaldaZa)
                        {
                            Expand(false);
                            ReSetReadOnly();
                        }
                        AssertHelper.Alert("请注意\n请使用校验程序对花名称表是否完成进行校验。");
                        GetHelpers().OpenTablePage(table, wk.Document);
                        var aus = table.FormatStringRuleCells[6].ConditionalFormatCollection;
                        var rng = aus.FirstCell.ConditionalFormat.Range;
                        table.TableViewInfo.Selection = table.Range.GetIntersection(rng);
                        wk.History.IsDirty = false;
                    }
                    throw new ApplicationException();
                }
                else
                {
                    if (false == isTb)
                    {
                        var v1 = jsgz.ZSl;
                        var v2 = jsgz.ZZf;
                        var v3 = jsgz.ZJx;
                        if (rgCost <= Const_GzDekw.XmClTableRgCostMin)
                        {
                            v1 = 2;
                        }
                        if (jxCost <= Const_GzDekw.XmClTableJxCostMin)
                        {
                            v3 = 2 - v1;
                        }
                        if (v1 % 1 != 0 || v2 % 1 != 0 || v3 % 1 != 0)
                        {
                            errorList.Add(new CheckKind("人机费率参数为小数，请检查人机费率计算参数是否正确") { CheckKind_Kind = CheckKind.Kind_Warning });
                        }
                        CheckError(null, errorList, isTb, hasBadMemo: false, "", errorList);
                        return;
                    }
                    if (checkZcjgError.Count > 0)
                    {
                        AssertHelper.Alert(StrUtility.Append(CheckHasQxSn() ? "在工具菜单中，点击 查看和修改当前工程的中期材料-价格-云表信息" : "请选择 编辑-- 主材甲供-远程价格云表信息--- 重新指定该工程文件的中期材料价格版本", Environment.NewLine, "当前文件定额模板", "\"", GcInfo.StoreVersionInfo, "\"", "，甲供主材较多时才能支持指定中期主材价格版本，请选择 编辑-- 主材甲供-中期市场主材价格信息-按工程主材价格表重新生成配置，能修复该问题"));
                        throw new ApplicationException();
                    }
                }
                return;
            }
        }

        public void DoOnVariable(string name, out double value, out bool founded)
        {
            value = 0;
            founded = false;
            if (this.GetHelpers().GetFzyzHelper().GetQdIdentGz(this, name, ref value, out founded)) { }
            else { ModelHelper.LsGetJsgzValue(this, name, ref value, out founded); }
        }

        public string GetFirstDwXxjMc()
        {
            var xmfx = RaldaZa.QD2013.BLL.工具类.ElementHelper.FirstDescendantOrSelfOrDefault<Xmfxf>(this, null);
            if (xmfx == null)
            {
                return null;
            }
            var xxfList = xmfx.XmLists.FirstOrDefault(p => p.XmListType == PubVariables.XmListType_QdXxj);
            if (xxfList == null)
            {
                return null;
            }
            var xxfRow = xxfList.FirstXmOrDefault(p => p.JfType == PubVariables.XmItemType_XxjRow);
            if (xxfRow == null)
            {
                return null;
            }
            return xxfRow.GetHlHolder(0).Gczjmc;
        }
        public override AnalzeElementType GetAnalzeElementType()
        {
            return base.GetAnalzeElementType();
        }
        private Fxgc GetFirstFxgc()
        {
            return RaldaZa.QD2013.BLL.工具类.ElementHelper.FirstDescendantOrSelfOrDefault<Fxgc>(this, null);
        }

        public double? FivePoleFl
        {
            get
            {
                return _fivePoleFl;
            }
            set
            {
                _fivePoleFl = value;
            }
        }
        public DxXsList DxXsList
        {
            get
            {
                return _dxXsList;
            }
            set
            {
                _dxXsList = value;
            }
        }
        public bool IsAutoFivePoleFl
        {
            get
            {
                return _isAutoFivePoleFl;
            }
            set
            {
                _isAutoFivePoleFl = value;
            }
        }
        public bool IsAutoDxXs
        {
            get
            {
                return _isAutoDxXs;
            }
            set
            {
                _isAutoDxXs = value;
            }
        }
        public bool IsGlcfx
        {
            get
            {
                return _isGlcfx;
            }
            set
            {
                _isGlcfx = value;
            }
        }
        public string MatchCondition
        {
            get
            {
                return _matchCondition;
            }
            set
            {
                _matchCondition = value;
            }
        }
        public FixedList FixedList
        {
            get
            {
                return _fixedList;
            }
            set
            {
                _fixedList = value;
            }
        }
        public double LockAqwmsgfByDwKValue
        {
            get
            {
                return _lockAqwmsgfByDwKValue;
            }
            set
            {
                _lockAqwmsgfByDwKValue = value;
            }
        }
        public DocumentAqwmsgfOption DocumentAqwmsgfOption
        {
            get
            {
                return _documentAqwmsgfOption;
            }
            set
            {
                _documentAqwmsgfOption = value;
            }
        }
        public bool IsOptionMjz2023Number25
        {
            get
            {
                return _isOptionMjz2023Number25;
            }
            set
            {
                _isOptionMjz2023Number25 = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public ZyclMatchSetting ZyclMatchSetting
        {
            get
            {
                return _zyclMatchSetting;
            }
            set
            {
                _zyclMatchSetting = value;
            }
        }

        /// <summary>
        /// 仅清除导入的日志，不会清除本次保存信息
        /// </summary>
        public void ClearAllHdLogInfo(bool clearImportLogs = true, bool clearQdLogs = true)
        {
            if (clearImportLogs)
            {
                if (this._importHdLogInfo != null)
                {
                    this._importHdLogInfo.SavedCount = 0;
                }
                if (this._hdLogInfo != null)
                {
                    this._hdLogInfo.SavedCount = 1;
                }
            }
            if (clearQdLogs)
            {
                this.Settings.SfOpenGc = true;

            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<XmItem>> FbfxXmItemsDic
        {
            get
            {
                return _fbfxXmItemsDic;
            }
            set
            {
                _fbfxXmItemsDic = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<XmItem>> CsXmItemsDic
        {
            get
            {
                return _csXmItemsDic;
            }
            set
            {
                _csXmItemsDic = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<XmItem>> YzgjXmItemsDic
        {
            get
            {
                return _yzgjXmItemsDic;
            }
            set
            {
                _yzgjXmItemsDic = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public IEnumerable<JzzjQdFa> FbfxQdfa
        {
            get
            {
                return _fbfxQdfa;
            }
            set
            {
                _fbfxQdfa = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public IEnumerable<JzzjQdFa> CsQdfa
        {
            get
            {
                return _csQdfa;
            }
            set
            {
                _csQdfa = value;
            }
        }

        public JzzjOption JzzjOption
        {
            get { return _jzzjOption; }
            set { _jzzjOption = value; }
        }

        public int GetDwIndex(Dwgc dwgc)
        {
            var isBreak = false;
            var ret = 0;
            bool dw(ElementBase p)
            {
                if (isBreak == false)
                {
                    switch (p.ElementKind)
                    {
                        case ElementKind.GcCatalog:
                            ret++;
                            return false;
                        case ElementKind.FlElementBase:
                            return false;
                        case ElementKind.XmListBase:
                            return false;
                        case ElementKind.XmItemBase:
                            return false;
                        case ElementKind.MeasuringBase:
                            return false;
                        case ElementKind.ValuedMeasuringBase:
                            return false;
                        default:
                            isBreak = true;
                            return true;
                    }
                }
                return true;
            }
            ret = ElementHelper.IndexOfSiblingBeforeOrEqualsWithFromAction(dwgc, Children, dw);
            return ret;
        }
        [System.Xml.Serialization.XmlIgnore]
        public XmZyclsbMatchHelper XmZyclsbMatchHelper
        {
            get
            {
                return _xmZyclsbMatchHelper;
            }
            set
            {
                _xmZyclsbMatchHelper = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public DwJgclTable JgclTable
        {
            get
            {
                return _jgclTable;
            }
            set
            {
                _jgclTable = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public JgclMatchHelper JgclMatchHelper
        {
            get
            {
                return _jgclMatchHelper;
            }
            set
            {
                _jgclMatchHelper = value;
            }
        }
        public RaldaZa.QD2013.Model.工具类.Options GcshOptions
        {
            get
            {
                return _gcshOptions;
            }
            set
            {
                _gcshOptions = value;
            }
        }
        /// <summary>
        /// 每次算量时，用于记录当前工类定额子目数量。
        /// </summary>
        public Dictionary<string, int> DictCl = new Dictionary<string, int>();

        public List<AllocZyclMatch> AllocZyclMatches
        {
            get { return _allocZyclMatches; }
            set { _allocZyclMatches = value; }
        }

        private void ReadMainFromMem(IPackReader reader)
        {
        }

        public bool IsTransFrom24TbProj
        {
            get
            {
                if (this.JzzjOption == null)
                {
                    return false;
                }
                if (this.JzzjOption.IsTransFrom24TbProj == null)
                {
                    return false;
                }
                return this.JzzjOption.IsTransFrom24TbProj == true;
            }
            set
            {
                if (this.JzzjOption == null)
                {
                    this.JzzjOption = new JzzjOption();
                }
                this.JzzjOption.IsTransFrom24TbProj = value;
            }
        }

        public bool IsXmfxf_formImport
        {
            get;
            set;
        }

        public string ZBJGCLF
        {
            get;
            set;
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string AqgcTargetK { get; set; }
        public string BackupFullPath { get; set; }
        public string BasePath { get; set; }
        public BuiltInCategory BuiltInType { get; set; }
        public string BzLb { get; set; }
        public bool CLSJChanged { get; set; }
        public string CurRationspeciality { get; set; }
        public bool DataChanged { get; set; }
        public static bool DirectDoAction { get; set; }
        public string DoubleStr { get; set; }
        public string FileDir { get; set; }
        public string FilePath { get; set; }
        public string FlVersion { get; set; }
        public string FullPath { get; set; }
        public string FullPathBack { get; set; }
        public bool HasGcAqf { get; set; }
        public bool IsBinFormat { get; set; }
        public bool IsCheck { get; set; }
        public bool IsClacByBack { get; set; }
        public bool IsJSSMode { get; set; }
        public bool IsJjMainFile { get; set; }
        public bool IsModified { get; set; }
        public bool IsNewFile { get; set; }
        public bool IsQdJz { get; set; }
        public bool IsQjsdDoc { get; set; }
        public bool IsRecv { get; set; }
        public bool IsTestCalZj { get; set; }
        public string JianSheDanWei { get; set; }
        public bool NeedSave { get; set; }
        public string Path { get; set; }
        public string PrjListSource { get; set; }
        public double ProUnitPriceConsult { get; set; }
        public string QdByType { get; set; }
        public string Scbj { get; set; }
        public string ShiGongDanWei { get; set; }
        public string StandardType { get; set; }
        public string Version { get; set; }
        public string Xmbzxsdws_new { get; set; }
        public string 名称 { get; set; }
        public string 工程阶段 { get; set; }
        public string 编制类别 { get; set; }
        public string 编号 { get; set; }
        public bool Editable { get; set; }
    }
}
