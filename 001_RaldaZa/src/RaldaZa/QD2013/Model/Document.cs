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
        /// <summary>
        /// Leaves FileName and Version unset. SaveTo builds its read-back copy with this
        /// constructor and fills it from a stream, so the copy gets its values from the serialized
        /// data, not from here.
        /// </summary>
        public Document()
        {

        }

        /// <summary>
        /// The order is fixed. The disposed flag is set first, then the helpers are disposed, then
        /// finalization is suppressed. GetHelpers makes a DocumentHelpers when none exists yet, so
        /// disposing always reaches a helpers object. Any exception from the helpers is caught so
        /// that GC.SuppressFinalize still runs.
        /// </summary>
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
            // Runs whether or not the helpers' Dispose threw, because the catch above swallows
            // every exception type.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Not serialized, so a document read back from a stream starts with the flag false even if
        /// the saved one had been disposed.
        /// </summary>
        [NonSerialized]
        private bool _disposed = false;

        /// <summary>
        /// The first call sets _disposed and later calls return at once, so repeated disposal is
        /// harmless for this flag.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
        }

        public event Action DocChanged;
        /// <summary>
        /// Made on the first GetHelpers call and then reused. Dispose and SaveTo both reach it
        /// through GetHelpers, never through this field directly.
        /// </summary>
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
        /// <summary>
        /// Starts true on a new instance, unlike the other flags here, which start false.
        /// </summary>
        private bool _isSetDefaultMaterial = true;
        /// <summary>
        /// Also starts true on a new instance. IsFocusFirstWhenRefresh reads and writes it.
        /// </summary>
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
        /// <summary>
        /// Nullable: null means no rate has been set. GetRateFromFbfxSet turns null into 0 for its
        /// callers.
        /// </summary>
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
        /// <summary>
        /// The three XmItem dictionaries below are keyed by string and only held here. Their
        /// accessors carry XmlIgnore, so XML serialization of the document skips them.
        /// </summary>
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
        /// <summary>
        /// DalrenorGsHzInfo is a public non-serialized field that nothing in this class assigns. It
        /// must be set before this call, or the call throws a NullReferenceException.
        /// </summary>
        public void DoUpdateDalrenorGsHzInfo()
        {
            DalrenorGsHzInfo.Update(this);
        }

        private ImportInfo _importInfo = null;
        /// <summary>
        /// Holds whatever was last assigned. It starts null, and nothing here creates one on
        /// demand.
        /// </summary>
        public ImportInfo ImportInfo { get { return _importInfo; } set { _importInfo = value; } }
        private ExportInfo _exportInfo = null;
        public ExportInfo ExportInfo { get { return _exportInfo; } set { _exportInfo = value; } }

        /// <summary>
        /// Can stay null until IncSavedCount or GetSavedCount first runs; both create it, so they
        /// never see null. The HdLogInfo property getter can still return null before then.
        /// </summary>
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
        /// <summary>
        /// ClearAllHdLogInfo resets this log's SavedCount to zero when it exists. Otherwise the
        /// value is only read and replaced through ImportHdLogInfo.
        /// </summary>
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


        /// <summary>
        /// Not serialized, so it is null after a document is read back until a caller assigns it.
        /// </summary>
        [NonSerialized]
        public DocumentExState ExState;
        /// <summary>
        /// Also not serialized, so a read-back document starts without a template.
        /// </summary>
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

        /// <summary>
        /// Also fixes Version at "2.5". Ver is an alias for Version, so both read that text until
        /// something replaces it.
        /// </summary>
        public Document(string filename)
        {
            FileName = filename;
            Version = "2.5";
        }



        /// <summary>
        /// Returns false without writing when CheckSaveQObj refuses. Otherwise it may extract first
        /// (only when GcInfo.PrId is empty), then lets the base class write filename and runs the
        /// post-save steps. The result comes from CheckSaveQObj's out flag or a successful
        /// extraction, not from the base save, which can only turn the result into false.
        /// </summary>
        public override bool SaveTo(string filename, QObjSaveOption option = null)
        {
            // The last argument is true only when GcInfo.Params has an extractOnSave value whose
            // text parses as false. A null Params, a missing value or unparsable text all give
            // false, because the dynamic access yields null and TryParse then fails. GcInfo itself
            // must be non-null here.
            if (QObjHelper.CheckSaveQObj(this.FileStoreName, this, out var flag, bool.TryParse((string)(this.GcInfo.Params as dynamic)?.extractOnSave, out var _extractOnSave) && _extractOnSave == false))
            {
                // An existing FileName is kept, so saving to another filename still leaves the
                // document pointing at its previous path. Only a null FileName takes the new one.
                if (FileName == null)
                {
                    FileName = filename;
                }
                // An empty PrId is what triggers the extraction. On success PrId becomes
                // vm.TblName, so later saves of the same document skip the whole block.
                if (string.IsNullOrEmpty(this.GcInfo.PrId))
                {
                    if (string.IsNullOrEmpty(this.GcInfo.PrName))
                    {
                        // The name is filled in before serializing so the copy written below
                        // carries it.
                        this.GcInfo.PrName = this.DefaultName;
                    }
                    // The copy is made by a byte round trip (DefaultWriteTo, then
                    // DefaultReadFrom). Extraction therefore works on a separate object and never
                    // alters the open document's own catalogs.
                    Document newCopy = new Document();
                    using (MemoryStream ms = new MemoryStream())
                    {
                        if (this.DefaultWriteTo(ms))
                        {
                            // Runs after the bytes were written, so the store info it generates is
                            // not part of what the copy reads back.
                            this.GenerateStoreInfo(StoreElementType.XmMc);
                            // After writing, Position equals the stream length, so capacity
                            // shrinks to exactly the written bytes. Rewinding to 0 is required, or
                            // DefaultReadFrom would start at the end and read nothing.
                            ms.Capacity = (int)ms.Position;
                            ms.Position = 0;
                            if (newCopy.DefaultReadFrom(ms))
                            {
                                // The copy is finished with AfterDeSerialize before anything reads
                                // it, as a document loaded from a stream needs.
                                newCopy.AfterDeSerialize();
                                using (FyAnalzeVm vm = new FyAnalzeVm())
                                {
                                    // A FileName with the FcWj extension is handed to the view
                                    // model, so the extraction knows the file came from that
                                    // format.
                                    if (FileName.EndsWith(FileExtension.FcWj))
                                    {
                                        vm.HandleFilenameFromOldVer = FileName;
                                    }
                                    // Appending the current tick count gives each save its own
                                    // folder name, so two saves do not share extraction input.
                                    string tmpSrc = GetHelpers().GetTempDir() + DateTime.Now.Ticks.ToString();
                                    // The copy is written under the Document_Ex_Norm name inside
                                    // that folder. CreateExtractDatas is then pointed at the
                                    // folder, not at the file.
                                    newCopy.GetHelpers().SaveTempToFile(System.IO.Path.Combine(tmpSrc, FileExtension.Document_Ex_Norm));
                                    // Everything in this block happens only when extraction
                                    // succeeds. On failure PrId stays empty, so the next save
                                    // tries again, and flag keeps CheckSaveQObj's value.
                                    if (vm.CreateExtractDatas(tmpSrc))
                                    {
                                        this.SaveToFileProperty(option);
                                        this.GcInfo.PrId = vm.TblName;
                                        flag = true;
                                        // The wait form is closed only on this success path.
                                        // Failure paths leave it to whoever opened it.
                                        DefaultWaitFormInstance.CloseWaitForm();
                                        // An existing target gets both timestamps set to now.
                                        // Then, when the document's own FileName lies in the user
                                        // temp area, that file is deleted. FileName may differ
                                        // from filename here, since FileName is not replaced when
                                        // already set.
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
                // A file that was not written (its folder can't be made, or it doesn't read back) is no save.
                if (!base.SaveTo(filename, option))
                {
                    // A base save that fails skips the tab ident, the price corrections and the
                    // JsGz step below.
                    return false;
                }
                // Runs only after the file exists on disk, so the tab ident and the global price
                // corrections both refer to the saved filename.
                RaldaZa.QD2013.BLL.文件编辑.DocumentTabUse.SetDocumentIdent(GetHelpers(), filename);

                RaldaZa.QD2013.BLL.工料机价格修正.Gllj_Qd.SaveToFileFromProjectGlobal(filename);
                // Looks up the open document by the saved file name. It can be null when no tab
                // holds that file, and then the JsGz step is skipped.
                Document d = RaldaZa.QD2013.BLL.文件编辑.QdFileTabHandle.GetGcByFilename(filename);
                if (d != null)
                {
                    JsGzInfo jsgz = RaldaZa.QD2013.BLL.工程范围.工程信息函.JsGzDal.GetInstance().CreateOrGetCondialogByJsgzVer2(d);
                    jsgz = RaldaZa.QD2013.BLL.工程范围.工程信息函.JsGzDal.GetInstance().CreateOrGetCondialogByJsgzVer2(d);
                }
                // True only when CheckSaveQObj reported it or the extraction block above set it. A
                // successful base save alone does not turn a false flag into true.
                return flag;
            }
            else
            {
                // When the save check refuses, nothing is written, FileName is untouched and no
                // post-save step runs.
                return false;
            }
        }



        /// <summary>
        /// Lazy: the first call creates the helpers and every later call returns the same object,
        /// until Clone copies the reference into a copy that then shares it.
        /// </summary>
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


        /// <summary>
        /// Marks the base table's data source as Gc on the way out. Every caller gets a table
        /// already tagged for this document.
        /// </summary>
        public override FlTable GetFlTable()
        {
            var result = base.GetFlTable();
            result.DataSourceKind = NumericDataSourceKind.Gc;
            return result;
        }

        /// <summary>
        /// Has no storage of its own. Reads and writes go straight to Version, so the two can never
        /// disagree.
        /// </summary>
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

        /// <summary>
        /// SaveTo reads GcInfo.Params, PrId and PrName without checking for null, so a document
        /// that is to be saved needs GcInfo set. BasicInfo and ClearAllHdLogInfo's Settings step
        /// show which readers tolerate null.
        /// </summary>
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
        /// <summary>
        /// Can be null until GetAccuracySetting creates one. ClearAllHdLogInfo with clearQdLogs
        /// writes through it without a check, so it must be set before that call.
        /// </summary>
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
        /// <summary>
        /// The project's pricing rules (计价依据); a project that has none yet is given an empty one, with no rules.
        /// </summary>
        public Jjyj Jjyj
        {
            get
            {
                if (_jjyj == null)
                    _jjyj = new Jjyj(this) { JjgdItems = new ElementList<JjgdItem>() };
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
        /// <summary>
        /// Creates the log on first use, increments SavedCount, then writes the sink log, so the
        /// written log already shows the new count.
        /// </summary>
        public void IncSavedCount()
        {
            if (_hdLogInfo == null)
            {
                _hdLogInfo = new HdLogInfo();
            }
            _hdLogInfo.SavedCount++;
            _hdLogInfo.WriteSinkLog();
        }
        /// <summary>
        /// Reading the count has a side effect: a missing log is created here, so afterwards the
        /// HdLogInfo property no longer returns null.
        /// </summary>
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


        public void SaveAppSetting()
        {
        }

        /// <summary>
        /// Launches whatever GcInfo.RealnameCommand names as a separate process and returns without
        /// waiting for it. A null or empty command makes Process.Start throw
        /// InvalidOperationException. GcInfo itself must be set.
        /// </summary>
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
                // Made on first read: nothing else makes a project's options.
                return _options ?? (_options = new DocumentOptions());
            }
            // Assigning null only resets the options: the next read of Options creates a new empty
            // DocumentOptions.
            set
            {
                _options = value;
            }
        }
        /// <summary>
        /// An exact match against the five store names; any other name, or an extra suffix on one
        /// of them, gives false. IsKzjGc covers the same names with the backup suffix appended, so
        /// the two never both return true for one name.
        /// </summary>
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
        /// <summary>
        /// Matches the same store names as IsSqGc with qdfacacheex.backupExtname_normal appended. A
        /// switch on these cases needs both parts to be compile-time constants. DocTempType reads
        /// this to pick between its two kinds.
        /// </summary>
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
        /// <summary>
        /// Keeps FileName's folder and base name and swaps only the extension. For example,
        /// "work\p.old" becomes "work\p" + Document_Ex. FileName must be set, since
        /// GetDirectoryName of null gives null and Path.Combine then throws.
        /// </summary>
        public void ToSqState()
        {
            string dir = System.IO.Path.GetDirectoryName(FileName);
            string name = System.IO.Path.GetFileNameWithoutExtension(FileName);
            this.FileName = System.IO.Path.Combine(dir, name + FileExtension.Document_Ex);
        }
        /// <summary>
        /// Same as ToSqState, with the backup suffix appended after Document_Ex, so the result is a
        /// name of the form IsKzjGc matches.
        /// </summary>
        public void ToKzjState()
        {
            string dir = System.IO.Path.GetDirectoryName(FileName);
            string name = System.IO.Path.GetFileNameWithoutExtension(FileName);
            this.FileName = System.IO.Path.Combine(dir, name + FileExtension.Document_Ex + qdfacacheex.backupExtname_normal);

        }







        public override AnalzeElementType GetAnalzeElementType()
        {
            return base.GetAnalzeElementType();
        }
        /// <summary>
        /// Searches this document and everything under it through ElementHelper and returns the
        /// first Fxgc found, or null when there is none.
        /// </summary>
        private Fxgc GetFirstFxgc()
        {
            return RaldaZa.QD2013.BLL.工具类.ElementHelper.FirstDescendantOrSelfOrDefault<Fxgc>(this, null);
        }

        /// <summary>
        /// Null means unset. Both GetRateFromFbfxSet and callers that coalesce read null as 0.
        /// </summary>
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

        /// <summary>
        /// Reads false both when JzzjOption is absent and when its nullable flag holds no value, so
        /// only an explicit true gives true.
        /// </summary>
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
                    // Writing the flag creates JzzjOption on demand, so setting false on a
                    // document without options still leaves it with an options object.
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
        /// <summary> 地区版本: the region whose pricing rules the document follows </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Architype Architype { get; set; }
        /// <summary> 换算方案: the current conversion scheme (the unit-price analysis on for 项目 and 措施项目) </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Hcfa CurrentHcfa { get; set; } = new HcfaInfo { GDJXSF = 1, CSJXSF = 1 };
        /// <summary> 元素类别: what the document prices (项目 or 措施项目) </summary>
        [System.Xml.Serialization.XmlIgnore]
        public elemType Kind { get; set; }
        /// <summary> 未计价材料 handling </summary>
        [System.Xml.Serialization.XmlIgnore]
        public WljType Wlj { get; set; }
        /// <summary> 工程结构: the project's top catalogs </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GcCatalog[] MyWbs { get { return this.Cast<GcCatalog>().ToArray(); } }
        /// <summary> The project's fee-taking rows: its unit project's </summary>
        [System.Xml.Serialization.XmlIgnore]
        public FyList FyItems { get { return Dwgc == null ? null : Dwgc.FyItems; } }
        /// <summary>
        /// These auto-properties keep whatever was last assigned. Path, FilePath and FileDir are
        /// not tied to FileName; only FullPath is.
        /// </summary>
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
        /// <summary>
        /// DzzbPath prefers this over FileName's folder whenever it is non-empty.
        /// </summary>
        public string FilePath { get; set; }
        public string FlVersion { get; set; }
        /// <summary>
        /// The path of the document's file: the one value FileName holds (the save writes to FileName).
        /// </summary>
        public string FullPath { get { return FileName; } set { FileName = value; } }
        public string FullPathBack { get; set; }
        public bool HasGcAqf { get; set; }
        public bool IsBinFormat { get; set; }
        public bool IsCheck { get; set; }
        public bool IsClacByBack { get; set; }
        public bool IsJSSMode { get; set; }
        public bool IsJjMainFile { get; set; }
        /// <summary>
        /// The document has changes to save: the dirty flag the close and save paths read and a save clears.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsModified { get { return DirtyFlags.Dirty; } set { DirtyFlags.Dirty = value; } }
        public bool IsNewFile { get; set; }

        /// <summary>
        /// The list save format chosen when the project was created (NewDocumentAction); null when
        /// none was chosen.
        /// </summary>
        public bool? IsDefaultProjectSaveType { get; set; }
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
        /// <summary> 量价复核表 (DataAccess.CreateQDReview); null until a review is made </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Data.DataTable DtQuantityReview { get; set; }
        public string Version { get; set; }
        /// <summary> 项目编制信息: the project's units as the overview window writes their area (jzmj) and count (dtsl); none unless set </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Xmbzxsdw[] Xmbzxsdws_new { get; set; } = new Xmbzxsdw[0];
        public string 名称 { get; set; }
        public string 工程阶段 { get; set; }
        public string 编制类别 { get; set; }
        public string 编号 { get; set; }
        /// <summary>
        /// Plain storage. Read-only handling elsewhere uses IsReadOnly, not this property.
        /// </summary>
        public bool Editable { get; set; }

        /// <summary>
        /// 按标识查找本文件中的元素
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public DocumentDataSet DataSet {
            // A new DocumentDataSet wraps the document on every read, so nothing found through one
            // read is cached for the next.
            get { return new DocumentDataSet(this); }
        }

        /// <summary>
        /// 代码的说明文字
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public SystemUseWithin SystemUseWithin {
            // Also built fresh on each read and not tied to this document's data.
            get { return new SystemUseWithin(); }
        }

        /// <summary>
        /// 工程表头值 name（NotWherearesetHelper.GetHeadDictionary），没有时为空
        /// </summary>
        public object GetHeadValue(string name) {
            // The head dictionary is rebuilt from GcInfo on each call. An unknown name gives null,
            // not an exception.
            object value;
            return RaldaZa.QD2013.NotWherearesetHelper.GetHeadDictionary(this.GcInfo).TryGetValue(name, out value) ? value : null;
        }

        /// <summary>
        /// Gives each catalog of the project empty calculation values (its fee infos and tables) before a calculation.
        /// </summary>
        public void ClearCalcBuffers()
        {
            // Replaces rather than resets each catalog's CalcedInfo, so any holder of an old
            // CalcedInfo keeps the stale values while the catalogs start clean.
            this.ForEachCatalogs<GcCatalog>(p => p.CalcedInfo = new RaldaZa.QD2013.PrjCalc.CalcedInfo(), true, false);
        }

        /// <summary>
        /// The project takes part in a calculation from now (Calcing is counted up), until UnRegisterCalcedEvent.
        /// </summary>
        public void RegisterCalcedEvent()
        {
            // A counter, not a flag, so registrations nest. Two RegisterCalcedEvent calls need two
            // UnRegisterCalcedEvent calls before Calcing is back to 0.
            this.Calcing++;
        }

        /// <summary>
        /// Never goes below zero. For example, Calcing 1 becomes 0, and a further call leaves it at
        /// 0, so an extra unregister cannot unbalance a later register.
        /// </summary>
        public void UnRegisterCalcedEvent()
        {
            if (this.Calcing > 0)
            {
                this.Calcing--;
            }
        }

        /// <summary>
        /// The projects this one holds as sub-projects (virtual sub-documents); this model keeps none.
        /// </summary>
        public System.Collections.Generic.List<Document> VSubDocument
        {
            // Returns a new empty list on every read, so adding to it changes nothing in the
            // document.
            get { return new System.Collections.Generic.List<Document>(); }
        }

        /// <summary>
        /// How the project was converted from an older one (not at all unless a conversion set it).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public RaldaZa.QD2013.PrjCalc.ProjectConvertType ConvertType { get; set; }

        /// <summary>
        /// The project's coefficient its formulas are worked out with (1: none).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double Xs { get; set; } = 1.0;

        /// <summary>
        /// The catalog whose adjusted-quantity map the project's items read: the project itself.
        /// </summary>
        public GcCatalog ParentGcList
        {
            // The document is its own parent list here, so items asking for their parent catalog's
            // map reach the document.
            get { return this; }
        }

        /// <summary>
        /// Marks the project's formats as handed in for a calculation; this model keeps no format state.
        /// </summary>
        public void SetFmtSubmittedForCalc()
        {
        }

        /// <summary>
        /// The import codes of the project's items linked under linkBh (their Flag_ImportBh starts with it).
        /// </summary>
        public System.Collections.Generic.List<string> GetLinkNodeBhList(string linkBh)
        {
            // Items without an import code are skipped, and a null or empty linkBh passes every
            // coded item. For example, codes "01", "0101" and "02" with linkBh "01" give ["01",
            // "0101"]. Distinct drops repeats, keeping the first appearance's order.
            return GetXmItems(true, true)
                .Where(x => !string.IsNullOrEmpty(x.Flag_ImportBh) && (string.IsNullOrEmpty(linkBh) || x.Flag_ImportBh.StartsWith(linkBh)))
                .Select(x => x.Flag_ImportBh)
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// The project's item with the given import code or id; null when none.
        /// </summary>
        public XmItem FindElementById(string id)
        {
            // Matches on either field and returns the first hit in GetXmItems order. A null id
            // matches the first item whose Flag_ImportBh or Guid is null, which matters to callers
            // that pass a relation id that may be unset.
            return GetXmItems(true, true).Find(x => x.Flag_ImportBh == id || x.Guid == id);
        }

        /// <summary>
        /// Collects the catalog's item variables into the gathered values: the sum of its items' amounts as its HJ.
        /// </summary>
        public void DoCollectXmsVarsValue(GcCatalog catalog, RaldaZa.QD2013.PrjCalc.CalcedInfo cacheInfos)
        {
            // A null catalog or null cache is a silent no-op, so callers need no guard. The sum
            // itself is done by Info0.FillXmlbXfCsXmSr.
            if (catalog == null || cacheInfos == null)
                return;
            cacheInfos.Info0.FillXmlbXfCsXmSr(catalog);
        }

        #region 安全文明施工费调整 (AqwmsgfAdjustHelper)
        /// <summary>
        /// 分部: the sub-part works directly under the project's unit works.
        /// </summary>
        [JsonIgnore]
        public List<Fxgc> fbList
        {
            // Dwgcs walks the tree again on every read, so this list is rebuilt each time from
            // each Dwgc's FBFXList, in Dwgc order.
            get { return this.Dwgcs.SelectMany(dw => dw.FBFXList).ToList(); }
        }

        /// <summary>
        /// 分项工程: every sub-part work of the project.
        /// </summary>
        [JsonIgnore]
        public List<Fxgc> fxgclist
        {
            // Passes the Fxgcs value through as it is, with no filtering.
            get { return this.Fxgcs; }
        }

        /// <summary>
        /// 建筑安装工程: the works of building and installation, the project's sub-part works (fbList).
        /// </summary>
        [JsonIgnore]
        public List<Fxgc> jzazList
        {
            // Same list as fbList, rebuilt by the same walk on each read.
            get { return this.fbList; }
        }

        /// <summary>
        /// 计价类别工程及附件 (other project items): this model keeps no such works, so the list is empty.
        /// </summary>
        [JsonIgnore]
        public List<Fxgc> qtxmList
        {
            // A new empty list each read; items added to it are lost.
            get { return new List<Fxgc>(); }
        }

        /// <summary>
        /// 区域配置工程 (works of the cost summary): none in this model, so the list is empty.
        /// </summary>
        [JsonIgnore]
        public List<Fxgc> gczjList
        {
            get { return new List<Fxgc>(); }
        }

        /// <summary>
        /// 其他工程 (works under a special fee's index): none in this model, so the list is empty.
        /// </summary>
        [JsonIgnore]
        public List<Fxgc> otherGcList
        {
            get { return new List<Fxgc>(); }
        }
        #endregion

        #region 措施费调整 (ZjcsAdjustHelper)
        /// <summary>
        /// These four are not serialized. Each is created empty on its first read, so a document
        /// read back from a stream starts them again empty.
        /// </summary>
        [NonSerialized]
        private XmZaoInfo _xmzao;
        [NonSerialized]
        private XmJgZaoInfo _xmjgzao;
        [NonSerialized]
        private XmJgCatalogInfo _xmJgCatalog;
        [NonSerialized]
        private CalcSchemeLog _schemeLog;

        /// <summary>
        /// 项目造价选项 of the measure-fee adjustment.
        /// </summary>
        [JsonIgnore]
        public XmZaoInfo XMZAO
        {
            // Lazy: the first read creates it and later reads return the same object, so values
            // written through it persist for the session.
            get { return _xmzao ?? (_xmzao = new XmZaoInfo()); }
        }

        /// <summary>
        /// The values the measure-fee adjustment reads and writes.
        /// </summary>
        [JsonIgnore]
        public XmJgZaoInfo XMJGZAO
        {
            get { return _xmjgzao ?? (_xmjgzao = new XmJgZaoInfo()); }
        }

        /// <summary>
        /// The project's price catalog (its fee rows as a data table).
        /// </summary>
        [JsonIgnore]
        public XmJgCatalogInfo XMJgCatalog
        {
            get { return _xmJgCatalog ?? (_xmJgCatalog = new XmJgCatalogInfo()); }
        }

        /// <summary>
        /// The trace of the measure-fee adjustment.
        /// </summary>
        [JsonIgnore]
        public CalcSchemeLog 日志
        {
            get { return _schemeLog ?? (_schemeLog = new CalcSchemeLog()); }
        }

        /// <summary>
        /// The gathering of the project's sub-part works.
        /// </summary>
        [JsonIgnore]
        public XmYjb yjb
        {
            // A new XmYjb over the document on every read; it keeps no state between reads.
            get { return new XmYjb(this); }
        }

        /// <summary>
        /// The root of the project's sub-part works.
        /// </summary>
        [JsonIgnore]
        public FxgcRoot FxgcRoot
        {
            // Also new per read, so two reads give two root objects over the same document.
            get { return new FxgcRoot(this); }
        }

        /// <summary>
        /// The project's own settings (JG独享设置): its Jjyj.
        /// </summary>
        public Jjyj FetchFreeSetting()
        {
            // Returns the Jjyj property, which creates an empty rules object when none exists, so
            // this never returns null.
            return this.Jjyj;
        }
        #endregion

        /// <summary>
        /// The project's own fee table (its 造价汇总 table); an empty table when it has none.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public FyTable Fylist
        {
            // Falls back to a new empty FyTable both when FyTables is absent and when ZjHz()
            // yields null. That fallback is new on each read, so rows added to it do not stay with
            // the document.
            get { return (FyTables == null ? null : FyTables.ZjHz()) ?? new FyTable(); }
        }

        /// <summary> 文档正在编辑的方式（删除等是否记入撤销） </summary>
        [System.Xml.Serialization.XmlIgnore]
        public DocumentEditingFrom EditingFrom { get; } = new DocumentEditingFrom();

        /// <summary> 文档的编辑方式 </summary>
        public class DocumentEditingFrom
        {
            /// <summary> 命令的改动记入撤销 </summary>
            public bool UseHistoryCmd { get; set; } = true;
        }

        /// <summary>
        /// The project as the exchange-file exports see it: its fee table (GetService) and whether it
        /// is a filtered bid-record version.
        /// </summary>
        public DocumentProject Project
        {
            // A new wrapper per read, built over this document.
            get { return new DocumentProject(this); }
        }

        /// <summary>
        /// The project's fee-inclusion flags the exports read (none is set in this model).
        /// </summary>
        public CxProperty CxProperty
        {
            // A new default CxProperty on each read, so flags set on it are not kept.
            get { return new CxProperty(); }
        }

        /// <summary>
        /// The project's basic information the exports write (province, bidder).
        /// </summary>
        public BasicInfo BasicInfo
        {
            // TbrMc comes from GcInfo.PrName, or "" when GcInfo is null. This getter is one of the
            // few places that guards against a missing GcInfo.
            get { return new BasicInfo { Province = "福建", TbrMc = GcInfo == null ? "" : GcInfo.PrName }; }
        }

        /// <summary>
        /// The project's worked-out totals as the exchange-file exports read them.
        /// </summary>
        public QdGljCalcPackage QdGljCalcPackage
        {
            // A new package per read, built over this document.
            get { return new QdGljCalcPackage(this); }
        }

        /// <summary>
        /// The amount of the project's lines of a kind outside the bill items' own amount; this
        /// model keeps no such lines, so it is 0.
        /// </summary>
        public double GetExtSum(GljType type)
        {
            return 0;
        }

        /// <summary>
        /// The project's type in the package database ("22" for a construction project there); a
        /// project of this model has none.
        /// </summary>
        public string ProjectType
        {
            get { return ""; }
        }

        /// <summary>
        /// The connection text of the project's database: its file.
        /// </summary>
        public string ConnectionString
        {
            // Never null: a document without a file gives "" rather than null.
            get { return FileName ?? ""; }
        }

        [NonSerialized]
        private XxjFile _xxjFile;

        [NonSerialized]
        private JxtbFile _jxtbFile;

        /// <summary>
        /// The price rows the project hands in with its export.
        /// </summary>
        public XxjFile XxjFile
        {
            // Not serialized and created on first read, so price rows added to it last only for
            // the session.
            get { return _xxjFile ?? (_xxjFile = new XxjFile()); }
        }

        /// <summary>
        /// The project's machine-shift price rows.
        /// </summary>
        public JxtbFile JxtbFile
        {
            // Same pattern as XxjFile: lazy, session-only, one instance per document.
            get { return _jxtbFile ?? (_jxtbFile = new JxtbFile()); }
        }

        /// <summary>
        /// The kind of template the project is kept as: the mode the program runs in (默认模式,
        /// 自由模式).
        /// </summary>
        public string CreateForDocument()
        {
            // Reads the mode of Global.CurrentProject, not of this document, so every document
            // returns the same text at a given moment.
            return Global.CurrentProject.开启的模式.ToString();
        }

        /// <summary> 工程的材料汇总（补充编码等后台汇总时所用） </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<RaldaZa.QD2013.Model.工具类.ClHz.ClHzItem> Clhz { get; private set; } = new List<RaldaZa.QD2013.Model.工具类.ClHz.ClHzItem>();

        /// <summary> 材料汇总的分区 </summary>
        [System.Xml.Serialization.XmlIgnore]
        public RaldaZa.QD2013.Model.工具类.ClHz.Nodes ClhzPartition { get; set; } = new RaldaZa.QD2013.Model.工具类.ClHz.Nodes();

        /// <summary> 材料指标（没有时为 null） </summary>
        [System.Xml.Serialization.XmlIgnore]
        public object CLZB { get; set; }

        /// <summary> 工程的一个副本：与本工程共用其目录与项目，材料汇总为空 </summary>
        public Document Clone()
        {
            // MemberwiseClone is shallow. GcInfo, Settings, _helpers, the catalog contents, and
            // the _parts and _eventHandlers dictionaries are all shared with the copy. Disposing
            // one's helpers or posting one's events affects both.
            var clone = (Document)this.MemberwiseClone();
            // Only the two material-summary members get new objects, so the copy's summary starts
            // empty while everything else is shared.
            clone.Clhz = new List<RaldaZa.QD2013.Model.工具类.ClHz.ClHzItem>();
            clone.ClhzPartition = new RaldaZa.QD2013.Model.工具类.ClHz.Nodes();
            return clone;
        }

        /// <summary>
        /// The undo record of an element's present values.
        /// </summary>
        public IMemento GetMemento<T>(T element) where T : Element
        {
            // Always asks the element for a ChangedPropValue memento, whatever kind of change
            // follows.
            return element.GenerateMemento(MementoKind.ChangedPropValue);
        }

        /// <summary>
        /// Takes a change in: the document is marked changed.
        /// </summary>
        public void Commit(IMemento memento)
        {
            // Sets DocDataChanged as well as Dirty. IsModified reads Dirty, so it turns true after
            // any Commit.
            this.DirtyFlags.DocDataChanged = true;
            this.DirtyFlags.Dirty = true;
        }

        /// <summary>
        /// 工程文件的种类：控制价工程（IsKzjGc）为清单控制价，其余为投标报价
        /// </summary>
        public DocumentTreeItemType2 DocTempType
        {
            // Only two kinds come out: anything IsKzjGc does not match counts as the second.
            get { return IsKzjGc() ? DocumentTreeItemType2.清单控制价 : DocumentTreeItemType2.投标报价; }
        }

        /// <summary>
        /// 工程的全部定额（GetXmItems 的项目中是定额的）
        /// </summary>
        public List<XmItem> AllDeItems
        {
            get
            {
                // A new list on every read, filtered by IsDe from GetXmItems in its order.
                return GetXmItems(true, true).Where(item => item.IsDe()).ToList();
            }
        }

        #region 集中组价 (centralized pricing) and bid files

        /// <summary>
        /// The unit project the commands work on: the one of the active catalog, else the first.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dwgc Dwgc
        {
            // GetCurDwgc wins when it finds one. Otherwise the walk keeps the first Dwgc it meets,
            // because of the found == null check. It returns null when the tree has no Dwgc.
            get
            {
                Dwgc found = GetCurDwgc();
                if (found == null)
                    ForEachDescendants(c => { if (found == null && c is Dwgc) found = (Dwgc)c; });
                return found;
            }
        }

        /// <summary>
        /// The copy of the project file the centralized pricing keeps its configuration in.
        /// </summary>
        public string JjpzdbFileName
        {
            // Same folder and base name with the extension replaced. For example, "work\proj.abc"
            // becomes "work\proj.jjpz". It is null rather than a path when FileName is empty.
            get { return string.IsNullOrEmpty(FileName) ? null : System.IO.Path.ChangeExtension(FileName, ".jjpz"); }
        }

        /// <summary>
        /// The folder of the project's bid files (电子招标), beside the project file.
        /// </summary>
        public string DzzbPath
        {
            get
            {
                // Picks the folder in order: FilePath when set, then FileName's folder, then the
                // system temp path. For example, an empty FilePath and FileName "work\p.x" give
                // "work\电子招标".
                string folder = !string.IsNullOrEmpty(FilePath) ? FilePath
                    : !string.IsNullOrEmpty(FileName) ? System.IO.Path.GetDirectoryName(FileName) : System.IO.Path.GetTempPath();
                return System.IO.Path.Combine(folder, "电子招标");
            }
        }

        /// <summary>
        /// The drive the project's reports are written to.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public DriveType Drive { get; set; }

        /// <summary>
        /// A scope whose changes to the project are kept as one: the project is marked changed
        /// when it ends.
        /// </summary>
        public IDisposable Record()
        {
            // The returned scope does no grouping of its own. It only marks the document dirty
            // when disposed, so it should be used in a using block that ends after the changes.
            return new RecordScope(this);
        }

        /// <summary>
        /// Holds the document only until the first Dispose.
        /// </summary>
        private class RecordScope : IDisposable
        {
            private Document _document;

            public RecordScope(Document document)
            {
                _document = document;
            }

            /// <summary>
            /// Marks dirty once, then drops the reference, so a second Dispose does nothing. A
            /// document whose DirtyFlags is null is left unmarked.
            /// </summary>
            public void Dispose()
            {
                if (_document != null && _document.DirtyFlags != null)
                    _document.DirtyFlags.Dirty = true;
                _document = null;
            }
        }

        #endregion

        /// <summary>
        /// 工程信息 as the 建设工程造价数据 export reads it: the project itself, with its unit works.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Document t0_projectinfo
        {
            // Returns the document itself, so exports reading t0_projectinfo see exactly the same
            // state as other callers.
            get { return this; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public List<Dwgc> Dwgcs
        {
            get
            {
                // Walks the tree on every read. Contains keeps each Dwgc once even if the walk
                // reaches it twice, and the list order is the walk's order.
                var units = new List<Dwgc>();
                ForEachDescendants(catalog =>
                {
                    var unit = catalog as Dwgc;
                    if (unit != null && !units.Contains(unit))
                        units.Add(unit);
                });
                return units;
            }
        }

        /// <summary>
        /// The project's accuracy setting (精度设置) in its settings; made, empty, when the project
        /// has none yet.
        /// </summary>
        public AccuracySetting GetAccuracySetting()
        {
            // Creates whichever level is absent, first Settings and then its AccuracySetting, so
            // callers always get a non-null setting stored on the document.
            if (Settings == null)
                Settings = new GcSettings(this);
            if (Settings.AccuracySetting == null)
                Settings.AccuracySetting = new AccuracySetting(Settings);
            return Settings.AccuracySetting;
        }

        /// <summary>
        /// Takes in a change made through a memento of one of the project's elements: the project
        /// is to be saved.
        /// </summary>
        public void Update(IMemento memento)
        {
            // Goes through IsModified, so only Dirty is set here; DocDataChanged, which Commit
            // also sets, is left as it was.
            IsModified = true;
        }
    
        private FyItemService _servicePersonnel;

        /// <summary>
        /// The document's fee items as the measure-fee check (费用项调整) finds and puts them back.
        /// </summary>
        public FyItemService ServicePersonnel
        {
            // Created once and kept, so the fee-item service keeps any state it builds for the
            // rest of the session.
            get { return _servicePersonnel ?? (_servicePersonnel = new FyItemService(this)); }
        }

        /// <summary>
        /// The document's working store, where the fee adjustment writes the items it changes.
        /// </summary>
        public object WorkingDB
        {
            // A new AccessDB per read. Callers that write through it should keep one instance for
            // the whole edit.
            get { return new RaldaZa.QD2013.QdDbLibrary.AccessDB(this); }
        }

        /// <summary>
        /// Takes the edits made in the fee adjustment's trees into the document: it is changed.
        /// </summary>
        public void DBPost()
        {
            // Sets only Dirty on this document.
            this.DirtyFlags.Dirty = true;
        }

        /// <summary>
        /// Writes one fee item the fee adjustment changed: the document holding it is changed.
        /// </summary>
        public void DBSaveFyItem(RaldaZa.QD2013.QdDbLibrary.AccessDB db, FyItem item)
        {
            // Marks db.Document, which need not be this document. db must be non-null.
            db.Document.DirtyFlags.Dirty = true;
        }

        /// <summary>
        /// The folder a check file (费用项调整's .kzjxml) was loaded from.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string RootFileDirPath { get; set; }

        private string _workDate;

        /// <summary>
        /// The work date (工作日期) a check file carries; the fee adjustment matches documents by it.
        /// A document with none recorded works on today's date.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string WorkDate
        {
            // While unset, each read formats the current local date as yyyy-MM-dd, so the value
            // can change across midnight. Setting null returns to that behavior.
            get { return _workDate ?? DateTime.Today.ToString("yyyy-MM-dd"); }
            set { _workDate = value; }
        }

        /// <summary>
        /// What a loaded check file holds beside its items, handed to the project it checks: its
        /// quantity files, its elements, its material demands, its definition items and its named
        /// values (施工取费专业, 施工取费原表...).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<string> XmFiles { get; set; } = new List<string>();
        /// <summary>
        /// These lists start empty, never null, so readers can enumerate them at once.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<Element> Elements { get; set; } = new List<Element>();
        [System.Xml.Serialization.XmlIgnore]
        public List<ClItem> MatDemands { get; set; } = new List<ClItem>();
        [System.Xml.Serialization.XmlIgnore]
        public List<FyItem> DefItems { get; set; } = new List<FyItem>();
        [System.Xml.Serialization.XmlIgnore]
        public List<KeyValueProp> KeyValueProps { get; set; } = new List<KeyValueProp>();

        /// <summary>
        /// The items of the quantity file the fee adjustment filters the project to.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public XmList XmFileFilters { get; set; } = new XmList();

        /// <summary>
        /// The fee adjustment's result tables: the first lists the rows the check found no match
        /// for (file, numbers, remark, kind of difference).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<KzjCheckTable> Tables { get; } = new List<KzjCheckTable> { new KzjCheckTable() };

        /// <summary>
        /// What a check file says of itself (whether it was made from a bid document).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public KzjCustomFileInfo CustomFileInfo { get; set; } = new KzjCustomFileInfo();

        /// <summary>
        /// The comparison-result file the project is fixed to, if any (then it takes no adjustment).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public XghtzFileInfo XghtzFile { get; set; } = new XghtzFileInfo();

        /// <summary>
        /// The bill lists of all the project's catalogs.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public DocumentXmLists Items
        {
            get
            {
                // Collects a preorder walk: the document's own XmItems first, then each child
                // catalog with its subtree. For example, a root with children A (holding A1) and B
                // gives [root, A, A1, B]. A catalog with null XmItems adds a null entry.
                var lists = new List<XmList>();
                Action<GcCatalog> add = null;
                add = c =>
                {
                    lists.Add(c.XmItems);
                    foreach (var child in ((System.Collections.IEnumerable)c).OfType<GcCatalog>())
                        add(child);
                };
                add(this);
                return new DocumentXmLists { Items = lists };
            }
        }

        /// <summary>
        /// Built on each call through GcDataSearchUtils.AllCatalogs. Its order is the one the int
        /// indexes in GetAllRange, GetNodeParentItem and GetItemById refer to.
        /// </summary>
        private List<GcCatalog> AllCatalogList()
        {
            return RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchUtils.AllCatalogs(this).ToList();
        }

        /// <summary>The items of the range (the catalog of that number and those under it; -1: the whole project) the predicate passes.</summary>
        public List<XmItem> GetAllRange(RaldaZa.QD2013.WorkSpace.WorkSpaceAction.Filter<RaldaZa.QD2013.Model.Interface.IXmItem> filter, Func<XmItem, bool> predicate = null)
        {
            // An index outside the catalog list selects the whole project. For example, with 5
            // catalogs, HeadIndex 7 or -1 means everything. Otherwise the catalog at that index
            // and the catalogs AllCatalogs finds under it are used. Each top item is expanded with
            // AllItems before the filter and the optional predicate run.
            var catalogs = AllCatalogList();
            IEnumerable<GcCatalog> range = filter.HeadIndex < 0 || filter.HeadIndex >= catalogs.Count
                ? catalogs
                : RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchUtils.AllCatalogs(catalogs[filter.HeadIndex]);
            return range.SelectMany(c => c.XmItems.Cast<XmItem>()).SelectMany(x => x.AllItems())
                .Where(x => filter.Pass(x) && (predicate == null || predicate(x))).ToList();
        }

        /// <summary>The bill items of the catalog of that number and those under it.</summary>
        public List<XmItem> GetItemsWithParent(int headIndex)
        {
            // The same range rule as GetAllRange, keeping only Qingdan items. An out-of-range
            // index therefore yields the Qingdan items of the whole project.
            return GetAllRange(new RaldaZa.QD2013.WorkSpace.WorkSpaceAction.Filter<RaldaZa.QD2013.Model.Interface.IXmItem>(headIndex), x => x.ItemKind == XmItemKind.Qingdan);
        }

        /// <summary>
        /// The first item of the catalog of that number (given out); returns the item above it, null for a top item.
        /// </summary>
        public object GetNodeParentItem(int index, out XmItem item)
        {
            // The out item is the first top item of the indexed catalog, or null when the index is
            // out of range or the catalog is empty. The return is then the document itself, or the
            // item's Parent cast to XmItem, which is null for an item not under another XmItem.
            var catalogs = AllCatalogList();
            item = index < 0 || index >= catalogs.Count ? null : catalogs[index].XmItems.Cast<XmItem>().FirstOrDefault();
            return item == null ? (object)this : item.Parent as XmItem;
        }

        /// <summary>The top items of all the project's catalogs.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public IEnumerable<XmItem> Children
        {
            // Rebuilt on each enumeration from the current catalog list, with no nested items.
            get { return AllCatalogList().SelectMany(c => c.XmItems.Cast<XmItem>()); }
        }

        /// <summary>The item of that number among all the project's items (null: none).</summary>
        public XmItem GetItemById(int? index)
        {
            // Counts over every catalog's items expanded by AllItems, in catalog order. A negative
            // or too-large index gives null through ElementAtOrDefault.
            if (index == null)
                return null;
            return AllCatalogList().SelectMany(c => c.XmItems.Cast<XmItem>()).SelectMany(x => x.AllItems()).ElementAtOrDefault(index.Value);
        }

        /// <summary>The bill items' limit prices (最高限价) the pricing drops before it starts; none kept here.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public object FxLimPrice { get; set; }

        public void DeleteAllQdLimitPrice()
        {
            // Clears the stored limit prices; only FxLimPrice is touched.
            FxLimPrice = null;
        }

        /// <summary>True when the project names the appendix (附录) its bill items must come from; the program keeps none.</summary>
        public bool CheckAppendixAttribute()
        {
            return false;
        }

        private DocumentKvData _kvData;

        /// <summary>The project's key-value data (appendix, bill relations).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public DocumentKvData KvData
        {
            // Lazy and kept, so data written through KvData stays with the document for the
            // session.
            get { return _kvData ?? (_kvData = new DocumentKvData(this)); }
        }

        public void MarkDirty()
        {
            // Sets only Dirty, the same flag Record and DBPost set.
            DirtyFlags.Dirty = true;
        }

        /// <summary>Applies the changes kept for later: the model applies changes at once, so none waits.</summary>
        public void ExecUpdate()
        {
        }

        /// <summary>On: the limit prices come from the data base.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool OpenDbLimitPriceState { get; set; }

        /// <summary>The records the last copy of history data read (null: none kept).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public object CopyDataReadedRecords { get; set; }

        /// <summary>The items a smart pricing loop fills, from the items it is given.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Func<IEnumerable<XmItem>, IEnumerable<XmItem>> SmartLoopApplyData { get; set; }

        /// <summary>Adds the lines to the item of the place (by its tag).</summary>
        public void GldInsertGaitElement(RaldaZa.QD2013.WorkSpace.WorkSpaceAction.Location location, IEnumerable<HLItem> lines)
        {
            // Searches every item of the range that a Filter built with no arguments gives, and
            // takes the first whose Tag equals the location's Tag. An unmatched tag leaves the
            // document unchanged.
            var item = GetAllRange(new RaldaZa.QD2013.WorkSpace.WorkSpaceAction.Filter<RaldaZa.QD2013.Model.Interface.IXmItem>()).FirstOrDefault(x => x.Tag == location.Tag);
            if (item == null)
                return;
            // Each line is deep-cloned, so the added lines are not shared with the caller's, and
            // the source is listed first so it is read only once.
            foreach (var line in lines.ToList())
                item.HLItems.Add((HLItem)line.DeepClone());
        }

        /// <summary>
        /// Whether this is the default document, which 工程.关闭 keeps open (showing the project
        /// scope page instead); false for every project the program makes or opens.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsDefault { get; set; }

        /// <summary>
        /// The name of the page (window type) that shows the document: its workspace's active page,
        /// "" while no workspace shows it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string WindowTypeName
        {
            // Never null: "" both when no workspace shows the document and when its active view
            // name is null.
            get { return Workspace == null ? "" : Workspace.ActiveExpansionViewName ?? ""; }
        }

        /// <summary>
        /// Runs the check items chosen for 工程.一键检查 (DocumentCheck.CheckItems) over the project's
        /// bills and rations: each element that fails one, with the items it fails.
        /// </summary>
        public Dictionary<Element, List<RaldaZa.QD2013.QdViewShare.Check.ElementCheckItem>> CheckAll()
        {
            // An item fails a check when the check's key is among DocumentCheck.CheckItems and its
            // predicate returns true for the item. Items that pass every chosen check get no
            // entry, so an empty dictionary means no failures.
            var result = new Dictionary<Element, List<RaldaZa.QD2013.QdViewShare.Check.ElementCheckItem>>();
            foreach (XmItem item in GetXmItems(true, true))
            {
                var failed = RaldaZa.QD2013.QdViewShare.Check.DocumentCheck.Items
                    .Where(p => RaldaZa.QD2013.QdViewShare.Check.DocumentCheck.CheckItems.Contains(p.Key) && p.Value(item))
                    .Select(p => new RaldaZa.QD2013.QdViewShare.Check.ElementCheckItem { Name = p.Key, ErrorInfo = p.Key })
                    .ToList();
                if (failed.Count > 0)
                {
                    result[item] = failed;
                }
            }
            return result;
        }

        /// <summary>A project of more than one 单项工程 (a complex project), where results go by page.</summary>
        public bool IsComplexDocument
        {
            // Counts the Dxgc this document enumerates, so exactly one gives false and two or more
            // give true.
            get { return this.Count<Dxgc>() > 1; }
        }

        /// <summary>The item at that place among the project's items (none: null).</summary>
        public XmItem GetItemAt(int index)
        {
            // Indexes GetXmItems' list, which is built on each call. A negative index or one past
            // the end gives null instead of throwing.
            var all = GetXmItems(true, true);
            return index >= 0 && index < all.Count ? all[index] : null;
        }

        /// <summary>The text of an item's field by its Chinese name (编码: its code, 名称: its name).</summary>
        public string GetItemFieldValueAsString(XmItem item, string field, string defaultValue)
        {
            // The three known names read their own property, and a null value falls back to
            // defaultValue. Any other name goes through GetValue, which yields defaultValue when
            // it reports false or the value is null.
            switch (field)
            {
                case "编码": return item.BH ?? defaultValue;
                case "名称": return item.MC ?? defaultValue;
                case "单位": return item.DW ?? defaultValue;
                default:
                    object value = null;
                    return item.GetValue(field, ref value) ? value?.ToString() ?? defaultValue : defaultValue;
            }
        }

        /// <summary>The project's items in their order (the last one ends a pricing).</summary>
        public XmItemSequence XmItemAndSsData
        {
            get { return new XmItemSequence(GetXmItems(true, true)); }
        }

        /// <summary>The item of that tag (none: null).</summary>
        public XmItem GetItemById(string tag)
        {
            return tag == null ? null : GetXmItems(true, true).Find(x => x.Tag == tag);
        }

        /// <summary>
        /// The name of the part (unit project) the commands work on, which names its local files
        /// (清标检查's 本地参数); empty when the project holds none.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string CurrentBlockName
        {
            get { return Dwgc == null ? string.Empty : Dwgc.Name; }
        }

        /// <summary> The file's format (the program's XML project file). </summary>
        [System.Xml.Serialization.XmlIgnore]
        public RaldaZa.Framework.Common.FileType FileFormat { get; set; }

        /// <summary> The file's version, as read. </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string FileVersion { get; set; }

        /// <summary> The file header's owner values, as read. </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string UCodeKey { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string UserID { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string MachineKey { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string CreateIdentifier { get; set; }

        /// <summary> The image the document's node shows. </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ImageIndex { get; set; }

        /// <summary> The items of the active catalog (the first catalog with items when none is active). </summary>
        [System.Xml.Serialization.XmlIgnore]
        public XmList XmLists
        {
            get
            {
                GcCatalog catalog = this.CurrentCatalog ?? RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchUtils.AllCatalogs(this).FirstOrDefault(c => c.XmItems != null && c.XmItems.Count > 0) ?? this;
                return catalog.XmItems;
            }
        }

        /// <summary>
        /// Reads a project from its file text into this document: its single projects are taken over.
        /// </summary>
        public void LoadXml(string text)
        {
            // The text is encoded as UTF-8 before it is handed to OpenByJjFile, so it must be the
            // file content as a string, not a path.
            Document loaded = DocumentUtils.OpenByJjFile(new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(text)));
            // Listed before the loop so that adding catalogs here does not disturb the enumeration
            // of loaded. Existing catalogs of this document stay, and the loaded ones are
            // appended.
            foreach (GcCatalog catalog in loaded.Cast<GcCatalog>().ToList())
                this.Add(catalog);
        }

        /// <summary> The catalog worked on: the active catalog of the open workspace showing this document; null when none. </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GcCatalog CurrentCatalog
        {
            get
            {
                // Only the active workspace is asked. A document shown in an inactive workspace
                // gets null, as does one when Global.AppWorkspace is null.
                IDocumentWorkspace workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace();
                return workspace != null && workspace.Document == this ? workspace.ActiveCatalog : null;
            }
        }

        /// <summary>The first item of the project with that code (none: null).</summary>
        public XmItem GetItemByBh(string bh)
        {
            // The first exact code match in GetXmItems order; a null code returns null without
            // searching.
            return bh == null ? null : GetXmItems(true, true).Find(x => x.BH == bh);
        }

        /// <summary>
        /// Puts the rations of the dictionary in the project's order (their ticks kept), when they are not in it.
        /// </summary>
        public void CheckNeedOrder(ref Dictionary<XmItem, bool> rationDict)
        {
            // Sorts by each ration's place in the project. Rations absent from the project get
            // IndexOf -1 and move to the front. For example, keys [C, A, B] with project order A,
            // B, C give [A, B, C], each with its own bool.
            var order = GetXmItems(true, true);
            var sorted = rationDict.Keys.OrderBy(x => order.IndexOf(x)).ToList();
            // The dictionary is rebuilt, and the ref argument replaced, only when the order
            // actually changes, so an already ordered dictionary stays the same instance.
            if (!sorted.SequenceEqual(rationDict.Keys))
            {
                var dict = rationDict;
                rationDict = sorted.ToDictionary(x => x, x => dict[x]);
            }
        }

        /// <summary>
        /// Makes the rations roots of the project's own view (the group conversion dialog's ticked rations): the
        /// project's rations are its own, so none is added and no row comes back.
        /// </summary>
        public System.Data.DataRow[] AddSysRoot(XmItem[] rations, Func<System.Data.DataSet, object> create)
        {
            // Returns an empty array; the callback is not invoked.
            return new System.Data.DataRow[0];
        }

        #region 指标分析 (QdAnalyze.ZbProjectHelper)
        /// <summary>The system settings the index analysis reads.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public SystemSetting SystemSetting { get; } = new SystemSetting();

        /// <summary>The shared index configuration (公共指标配置) of the project.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public ZbCommunalConfig ZbCommunalConfig { get; } = new ZbCommunalConfig();

        /// <summary>The head of the project's file (no workflow here).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public FileHead FileHead { get; } = new FileHead();

        /// <summary>Whether the other fees (其他项目费用) follow the template automatically: they do when the project has any.</summary>
        public bool GetAutoQtFy()
        {
            // QtFyfyAutoChild starts empty and has no setter, so this is true only once something
            // adds to that list.
            return QtFyfyAutoChild.Count > 0;
        }

        /// <summary>The sub-item works of other fees (其他项目费用) the index analysis sums: none, this program keeps
        /// other fees in the fee pages.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<Fxgc> QtFyfy { get; } = new List<Fxgc>();

        /// <summary>The other-fee works the template adds itself (none).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<Fxgc> QtFyfyAutoChild { get; } = new List<Fxgc>();

        /// <summary>The fee value class items of the single projects (none here).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<FeeValueClsItem> DxgcsAllFeeValueClsItemList { get; } = new List<FeeValueClsItem>();

        /// <summary>The catalogs the index analysis starts from: the project itself.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<GcCatalog> GcCatalogs
        {
            // A new one-element list per read, holding the document.
            get { return new List<GcCatalog> { this }; }
        }

        /// <summary>
        /// The materials of the project's lines (消耗量) as the index analysis reads them: one for each code, its
        /// consumption the sum of the lines' quantities (GetHjYl) and its kind (MatFx) the lines' category (LB).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<MaterialQuotetion> MaterialQuotetions
        {
            get
            {
                // Gathers every HLItem under every XmItem of the descendant catalogs; catalogs or
                // items with null lists are skipped.
                var lines = new List<HLItem>();
                ForEachDescendants(c =>
                {
                    if (c.XmItems != null)
                        foreach (XmItem xm in c.XmItems)
                            if (xm.HLItems != null)
                                lines.AddRange(xm.HLItems.Cast<HLItem>());
                });
                // Lines without a code are dropped. Name and kind come from the first line of each
                // code, and Consume sums GetHjYl over all of them. For example, two "X" lines
                // giving 2 and 3 yield one entry with Consume 5.
                return lines.Where(l => !string.IsNullOrEmpty(l.Code)).GroupBy(l => l.Code).Select(g => new MaterialQuotetion
                {
                    Code = g.Key,
                    Name = g.First().Name,
                    MatFx = g.First().LB ?? "",
                    Consume = g.Sum(l => l.GetHjYl()),
                }).ToList();
            }
        }
        #endregion

        /// <summary>
        /// The project's kind as the automatic conversion's repairs tell them apart: a project of this program is a
        /// 工程结算 (sg).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public v_tjProjectkind ProjectKind { get; set; }

        /// <summary>
        /// The project's rations (the items under a bill item, the items the automatic conversion checks), catalog by
        /// catalog in the order of the tree.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<XmItem> GcTds
        {
            // Takes only one level: the items directly under each catalog's top items. Rations
            // nested deeper are not collected.
            get
            {
                var rations = new List<XmItem>();
                Action<GcCatalog> collect = null;
                collect = catalog =>
                {
                    if (catalog.XmItems != null)
                        foreach (XmItem bill in catalog.XmItems.OfType<XmItem>())
                            if (bill.XmItems != null)
                                rations.AddRange(bill.XmItems.OfType<XmItem>());
                    if (catalog.Catalogs != null)
                        foreach (GcCatalog child in catalog.Catalogs.Where(child => child != null && child != catalog))
                            collect(child);
                };
                collect(this);
                return rations;
            }
        }

        /// <summary>
        /// The project's top item: the first item of its tree (null: the project is empty).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public XmItem XmItem
        {
            // Null both when the document's XmItems is null and when it holds no XmItem.
            get { return this.XmItems == null ? null : this.XmItems.OfType<XmItem>().FirstOrDefault(); }
        }

        /// <summary>
        /// After the automatic conversion: the project's items are marked not calculated, so they are calculated again.
        /// </summary>
        public void RefreshDependency()
        {
            // Only clears the calculated state; the next calculation does the actual work.
            this.SetCalcedFalse();
        }

        /// <summary>
        /// The grid project's network nodes (the grid line items' 变电所, 配变, 线路); none in a project of this program.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ProjectTdt ProjectTdt { get; } = new ProjectTdt();

        /// <summary>
        /// 工程概况 as the overview window reads it: the overview items (Gcms.Gcgk) in one group.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GcgkGroup Gcgk
        {
            get
            {
                // A null Gcms gives a group with no variables rather than null. Each overview item
                // becomes a variable from its MC, Key and Value.
                var items = this.Gcms == null ? Enumerable.Empty<GcgkItem>() : this.Gcms.Gcgk.OfType<GcgkItem>();
                return new GcgkGroup("工程概况信息", "GCGK", RaldaZa.QD2013.QDCommon.FeatureManager.Instance.Idx.GcgkItem_Sfch_All,
                    items.Select(i => GcgkGroup.Variable(i.MC, i.Key, i.Value)));
            }
        }

        /// <summary> The overview's groups (one: Gcgk). </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IEnumerable<GcgkGroup> GcgkItems
        {
            // One element, and Gcgk is rebuilt for it on every read.
            get { return new[] { this.Gcgk }; }
        }

        /// <summary> 甲方 (the employer): 建设单位. </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IEnumerable<System.Xml.Linq.XElement> JfItems
        {
            // An iterator, so the group is built again on each enumeration and reflects
            // JianSheDanWei at that moment.
            get { yield return new GcgkGroup("建设单位", "JSDW", RaldaZa.QD2013.QDCommon.FeatureManager.Instance.Idx.GcgkItem_Sfch_All, new[] { GcgkGroup.Variable("建设单位", "JianSheDanWei", this.JianSheDanWei) }).XElement; }
        }

        /// <summary> 乙方 (the contractor): 施工单位. </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IEnumerable<System.Xml.Linq.XElement> YfItems
        {
            // Same pattern as JfItems, with ShiGongDanWei.
            get { yield return new GcgkGroup("施工单位", "SGDW", RaldaZa.QD2013.QDCommon.FeatureManager.Instance.Idx.GcgkItem_Sfch_All, new[] { GcgkGroup.Variable("施工单位", "ShiGongDanWei", this.ShiGongDanWei) }).XElement; }
        }

        /// <summary> The overview's groups as the overview window's items (Caption, Mc, the items under GkXmList). </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IEnumerable<RaldaZa.QD2013.编制说明.GkXm> GxglGcgkItems
        {
            get
            {
                // Reads the Variable elements back out of each group's XML. The explicit string
                // cast gives null for an attribute that is absent instead of throwing.
                return this.GcgkItems.Select(g => new RaldaZa.QD2013.编制说明.GkXm
                {
                    Caption = g.Caption,
                    Mc = g.Name,
                    GkXmList = g.XElement.Descendants("Variable").Select(v => new RaldaZa.QD2013.编制说明.GkXm { Caption = (string)v.Attribute("Caption"), Mc = (string)v.Attribute("Name"), Value = (string)v.Attribute("Value") }).ToList()
                });
            }
        }

        /// <summary> The project's overview as an XML document (root: Gcgk's element). </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Xml.Linq.XDocument XDocument
        {
            // A new XDocument per read, rooted at a freshly built Gcgk element.
            get { return new System.Xml.Linq.XDocument(this.Gcgk.XElement); }
        }

        /// <summary>
        /// Writes a project's XML to the page data file (WorkspaceConfig.JSFilePath); nothing when no file is set.
        /// </summary>
        public static void SaveDocumentEvent(string xml, string path)
        {
            // A null or empty path writes nothing. Otherwise the whole file is replaced with xml.
            if (string.IsNullOrEmpty(path)) return;
            File.WriteAllText(path, xml);
        }

        /// <summary>
        /// 预算清单: the project's whole bill, every catalog's items.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GcCatalog YsqdItem
        {
            get { return this; }
        }

        /// <summary>
        /// The single project (单项工程) of the unit project the commands work on; null without one.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dxgc Dxgc
        {
            get
            {
                // Climbs Parent links from the current Dwgc until a Dxgc appears. It is null when
                // there is no Dwgc or no Dxgc above it.
                GcCatalog catalog = Dwgc;
                while (catalog != null && !(catalog is Dxgc))
                    catalog = catalog.Parent as GcCatalog;
                return catalog as Dxgc;
            }
        }

        /// <summary>
        /// The first sub-item work (分项工程) of the unit project the commands work on; null without one.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Fxgc Fxgc
        {
            get
            {
                // Walks only under the current Dwgc and keeps the first Fxgc met.
                Fxgc found = null;
                if (Dwgc != null)
                    Dwgc.ForEachDescendants(c => { if (found == null && c is Fxgc) found = (Fxgc)c; });
                return found;
            }
        }

        /// <summary>
        /// The project's rations and their lines (the whole project).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GcCatalog RationItem
        {
            get { return this; }
        }

        private string _documentId;

        /// <summary>
        /// The document's id while the program runs (the conversion dialogs' pages are named after it); LargeDocumentId
        /// names the document by its file (the id when it has none).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string DocumentId
        {
            // Made once per document instance and kept, so it stays stable while the program runs.
            // A document read again gets a new GUID.
            get { return _documentId ?? (_documentId = System.Guid.NewGuid().ToString()); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string LargeDocumentId
        {
            // Prefers the file path, so two instances opened from one file share this value even
            // though their DocumentId differs.
            get { return string.IsNullOrEmpty(this.FileName) ? this.DocumentId : this.FileName; }
        }

        [NonSerialized]
        private Dictionary<string, List<HLItem>> _pageHlItems;

        /// <summary>
        /// The ration lines a conversion dialog loaded, kept with the document under the dialog's page.
        /// </summary>
        public void AddHlItems(List<HLItem> list, RaldaZa.QD2013.DataProcess.PageInfo page)
        {
            // Lines are stored per page tab. A null tabId is keyed as "", and a second call for
            // the same tab replaces the earlier list.
            if (_pageHlItems == null)
                _pageHlItems = new Dictionary<string, List<HLItem>>();
            _pageHlItems[page.tabId ?? ""] = list;
        }

        /// <summary>
        /// The ration of the conversion's relation id keeps the conversion's coefficients and operator (Deds, Deds_2 人工,
        /// Deds_3 机械, dedj_mark), which the unit-price dialog shows the next time.
        /// </summary>
        public void SetContentHsDeForAllValues(XmItem item, XmItem deda)
        {
            // Only the ration found by the item's RationRelationGuid changes. When item or deda is
            // null, or nothing matches, the call does nothing. The four values are copied as they
            // are, with no conversion.
            XmItem ration = item == null || deda == null ? null : this.FindElementById(item.RationRelationGuid);
            if (ration == null)
                return;
            ration.Deds = deda.Deds;
            ration.Deds_2 = deda.Deds_2;
            ration.Deds_3 = deda.Deds_3;
            ration.dedj_mark = deda.dedj_mark;
        }

        /// <summary>
        /// 统一定额人工费、材料费和机械费: the conversion takes the coefficient.
        /// </summary>
        public static void UpdateDeMc(RaldaZa.QD2013.QDBusiness.CrHsItem item, double xs)
        {
            // Only sets the coefficient on the given item.
            item.Xs = xs;
        }

        /// <summary>
        /// The conversion's log with the step added: the kind, the errata (when any) and the value before → after.
        /// </summary>
        public static string ApplyDeHslogByDeKw(string log, string dedesc, string deKw, string oldValue, string newValue)
        {
            // Each step is appended straight onto the log with no separator. For example, log
            // "A;", dedesc "人工", no errata, old "1", new "1.2" give "A;人工 1→1.2". When old and new
            // are equal, the arrow part is left out.
            string step = dedesc + (string.IsNullOrEmpty(deKw) ? "" : "(" + deKw + ")") + " " + oldValue + (oldValue == newValue ? "" : "→" + newValue);
            return (log ?? "") + step;
        }

        /// <summary>
        /// The ration of the conversion's relation id takes the conversion's 人工费/机械费 coefficients when its price
        /// comes from its own analysis (DeCustom) or the change is forced.
        /// </summary>
        public void ChangeMethodUpdate(RaldaZa.QD2013.QDBusiness.MethodEnum state, RaldaZa.QD2013.QDBusiness.CrHsItem item, RaldaZa.QD2013.QDBusiness.MethodEnum method, bool force)
        {
            // Returns early when no ration matches, or when state equals method and force is
            // false, so force makes the update run even without a method change.
            XmItem ration = this.FindElementById(item.RationRelationGuid);
            if (ration == null || (!force && state == method))
                return;
            ration.Deds_2 = Convert.ToDouble(item.PropertyMath.XmrgfPropValue ?? ration.Deds_2);
            ration.Deds_3 = Convert.ToDouble(item.PropertyMath.XmjxfPropValue ?? ration.Deds_3);
        }

        /// <summary>
        /// The ration selected for the conversion (its code), kept by the unit-price dialog's caller; an empty one when
        /// none is.
        /// </summary>
        [NonSerialized]
        private RaldaZa.QD2013.QDBusiness.CrHsItem _selectedDeInfo;

        public RaldaZa.QD2013.QDBusiness.CrHsItem GetSelectedDeInfo()
        {
            // When nothing is selected, a new empty CrHsItem comes back on every call; it is not
            // stored, so changes to it are lost.
            return _selectedDeInfo ?? new RaldaZa.QD2013.QDBusiness.CrHsItem();
        }

        /// <summary>
        /// 重新分析单价机械费: the project's ration of the item's id takes the item's 人工 and 机械 adjustments.
        /// </summary>
        public void ReanalyzationPriceMachineFee(XmItem xm)
        {
            // Uses the relation id when set, else the item's own Guid. When that leads back to xm
            // itself, nothing is copied.
            XmItem ration = this.FindElementById(xm.RationRelationGuid ?? xm.Guid);
            if (ration == null || ration == xm)
                return;
            ration.RgdxXs = xm.RgdxXs;
            ration.JxdxXs = xm.JxdxXs;
        }

        /// <summary>
        /// 重新计算: the element (its bill item for a line) is marked not calculated, so the next calculation takes it.
        /// </summary>
        public void RecalculateCost(Element element)
        {
            // A line is resolved to its XmItem, and RealValue runs on that item. The whole
            // document is then marked uncalculated, not just the element.
            HLItem hl = element as HLItem;
            XmItem xm = hl != null ? hl.GetXmItem() : element as XmItem;
            if (xm != null)
                xm.RealValue();
            this.SetCalcState(false);
        }

        /// <summary>
        /// The project's lines, each number once (the first line of it).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<HLItem> unRepeatedHLList
        {
            get
            {
                // Walks items in GetXmItems order and keeps the first line of each BH, so earlier
                // items win on duplicate numbers.
                return this.GetXmItems(true, true).Where(xm => xm != null).SelectMany(xm => xm.HLItems).GroupBy(hl => hl.BH).Select(g => g.First()).ToList();
            }
        }

        /// <summary>
        /// After a rate changed: the project's items are marked for calculation (their rate cells then show anew).
        /// </summary>
        public void RefreshHslCell()
        {
            // Marks the whole document, whichever rate changed.
            this.SetCalcState(false);
        }

        private RaldaZa.QD2013.工作特征.ProjectItemLists _currentProject;

        /// <summary>
        /// The item lists of the whole project (its bills and rations) as the bill filter reads them.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public RaldaZa.QD2013.工作特征.ProjectItemLists CurrentProject
        {
            // Lazy and kept, so the lists are built over the document once per instance.
            get { return _currentProject ?? (_currentProject = new RaldaZa.QD2013.工作特征.ProjectItemLists(this)); }
        }

        // 计价文件 and 工程文件 settings the unit-project settings window (DWGCConfigForm) reads.
        private RaldaZa.QD2013.UnitProjectSettings.PricingFile _pricingFile;
        private RaldaZa.QD2013.UnitProjectSettings.DocumentProjectFile _projectFileName;

        [System.Xml.Serialization.XmlIgnore]
        public RaldaZa.QD2013.UnitProjectSettings.PricingFile PricingFile
        {
            // Created on first read and kept, like ProjectFileName below.
            get { return _pricingFile ?? (_pricingFile = new RaldaZa.QD2013.UnitProjectSettings.PricingFile()); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public RaldaZa.QD2013.UnitProjectSettings.DocumentProjectFile ProjectFileName
        {
            get { return _projectFileName ?? (_projectFileName = new RaldaZa.QD2013.UnitProjectSettings.DocumentProjectFile()); }
        }


        /// <summary>
        /// The project's fee items set by the fee settings (kept for the session).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<FyItem> GcFyItems { get; } = new List<FyItem>();
        /// <summary>
        /// The project's fee items of the fee settings.
        /// </summary>
        public IEnumerable<FyItem> GetGclFyItems()
        {
            // Hands out the same list object as GcFyItems, so callers see and make the same
            // changes.
            return this.GcFyItems;
        }

        /// <summary>
        /// 工程的标识（GuidId）是否为 aid
        /// </summary>
        public bool IsEqualsAid(string aid)
        {
            // Plain string equality: a null aid matches only a null GuidId.
            return this.GuidId == aid;
        }

        /// <summary>
        /// The project's setting components by name (五支杆专业分类系数设定, ...).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public CatalogComponents Components
        {
            // A new components wrapper on every read.
            get { return new CatalogComponents(this); }
        }

        /// <summary>
        /// The 五支杆 classification rate the setting component holds (0 when none is set).
        /// </summary>
        public double GetRateFromFbfxSet(object memento)
        {
            // Reads the Document passed in, not this one. Anything else gives 0, as does an unset
            // rate; for example, FivePoleFl null gives 0.
            Document document = memento as Document;
            return document == null ? 0 : document.FivePoleFl ?? 0;
        }

        /// <summary>
        /// Whether the setting component classifies 五支杆 rations automatically.
        /// </summary>
        public bool GetIsAutoFivePoleFenLeiFromFbfxSet(object memento)
        {
            // Also reads the passed Document. Any other object gives false.
            Document document = memento as Document;
            return document != null && document.IsAutoFivePoleFl;
        }

        /// <summary>
        /// The project's catalog tree: its root, the project itself.
        /// </summary>
        public GcCatalog[] GetCatalog()
        {
            // A one-element array with the document as the root.
            return new GcCatalog[] { this };
        }

        /// <summary>
        /// What holds the project (its owner; null for a project on its own).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public object Container
        {
            // Evaluated on each read through GetOwner.
            get { return GetOwner(); }
        }

        /// <summary>
        /// The sub-item works (分项) of the catalog with that number: the catalog itself when it is one, and those below it.
        /// </summary>
        public List<Fxgc> GetFxGcsByCatalogId(int? objectId)
        {
            // This document is checked first, then the first descendant with that ObjectId. The
            // result holds that catalog when it is an Fxgc, followed by every Fxgc below it. No
            // match gives an empty list.
            var result = new List<Fxgc>();
            GcCatalog catalog = this.ObjectId == objectId ? this : null;
            if (catalog == null)
                this.ForEachDescendants(c => { if (catalog == null && c.ObjectId == objectId) catalog = c; });
            if (catalog == null)
                return result;
            if (catalog is Fxgc)
                result.Add((Fxgc)catalog);
            catalog.ForEachDescendants(c => { if (c is Fxgc) result.Add((Fxgc)c); });
            return result;
        }

        /// <summary>
        /// Whether the catalog with that number may be changed: not while the project is read-only.
        /// </summary>
        public bool CanSave(int objectId)
        {
            // Depends only on IsReadOnly.
            return !IsReadOnly;
        }

        /// <summary>
        /// Whether the item list may be changed: not while the project is read-only.
        /// </summary>
        public bool CanSave(XmList list)
        {
            // A null list also gives false.
            return !IsReadOnly && list != null;
        }

        /// <summary>
        /// 工程的云端设置(数据来源、造价编码、版本号、投标检查模型)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GcSetup GcSetup { get; } = new GcSetup();

        /// <summary>
        /// 工程的价格日期设置
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public DateSetup DateSetup { get; } = new DateSetup();

        /// <summary>
        /// 定额版本号(如 201710)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string VersionNumber { get; set; }

        /// <summary>
        /// 工程的动态设置项
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<DySectionItem> DySection { get; } = new List<DySectionItem>();

        /// <summary>
        /// 接口设置中第 group 组第 index 项的值；本程序的工程不带接口设置，都为空
        /// </summary>
        public string Interface84(int group, int index)
        {
            return string.Empty;
        }

        [NonSerialized]
        private TdFileData _tdFileData;

        /// <summary>
        /// 招投标文件的数据（分层分步试算所看）, kept while the project is open.
        /// </summary>
        public TdFileData TdFileData
        {
            // Lazy and not serialized, so the data lasts only while the instance lives.
            get { return _tdFileData ?? (_tdFileData = new TdFileData()); }
        }

        /// <summary>
        /// The project list (立项工程): the document's units.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public LjgcList LjgcList
        {
            // A new list wrapper over the document per read.
            get { return new LjgcList(this); }
        }

        /// <summary>
        /// The project's specialities: the current one (its key names it).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<specialityType> SpecialityClassify
        {
            get
            {
                // At most one entry: the current speciality, used as both value and ration. An
                // empty CurRationspeciality gives an empty list.
                var list = new List<specialityType>();
                if (!string.IsNullOrEmpty(CurRationspeciality))
                    list.Add(new specialityType { Value = CurRationspeciality, Ration = CurRationspeciality });
                return list;
            }
        }

        /// <summary>
        /// Keyed by part name. SetPart with null removes the entry, so FindPart then returns null.
        /// Clone shares this dictionary.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, IPart> _parts = new System.Collections.Generic.Dictionary<string, IPart>();
        /// <summary>
        /// Handlers of any T are stored together under one name. PostEvent picks out the ones whose
        /// type matches the posted T.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Delegate>> _eventHandlers = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Delegate>>();

        /// <summary>
        /// 工程的专业名称
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string SpecialtyName { get; set; }

        /// <summary>
        /// 对应清单：工程专业对应的清单部分（取时没有就按当前专业建立）
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public XmSpecialtyName 对应清单
        {
            // A new object per read, built from SpecialtyName at that moment.
            get { return new XmSpecialtyName(this.SpecialtyName); }
        }

        /// <summary>
        /// 挂在工程上的部分（按名称）；没有为 null
        /// </summary>
        public IPart FindPart(string name)
        {
            IPart part;
            // An unknown name gives null. A null name makes the Dictionary lookup throw.
            return this._parts.TryGetValue(name, out part) ? part : null;
        }

        /// <summary>
        /// 部分挂到（或离开）工程
        /// </summary>
        internal void SetPart(string name, IPart part)
        {
            // Passing null removes the part and passing a part replaces any earlier one of that
            // name, so each name holds at most one part.
            if (part == null)
            {
                this._parts.Remove(name);
            }
            else
            {
                this._parts[name] = part;
            }
        }

        /// <summary>
        /// A speciality's project categories: the categories (zylb) its units are filed under.
        /// </summary>
        public gcfl GetSpecialityfl(specialityType speciality)
        {
            // Collects the distinct non-empty zylb values across all Dwgcs, each used as both text
            // and value.
            return new gcfl
            {
                Items = Dwgcs.Select(d => d.zylb).Where(z => !string.IsNullOrEmpty(z)).Distinct()
                    .Select(z => new GclbItem { Text = z, Value = z }).ToArray()
            };
        }

        /// <summary>
        /// The unit categories the project holds.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<DwgcTypeItem> DwgcTypeList
        {
            get
            {
                // Same distinct zylb set as GetSpecialityfl, each marked has = true.
                return Dwgcs.Select(d => d.zylb).Where(z => !string.IsNullOrEmpty(z)).Distinct()
                    .Select(z => new DwgcTypeItem { has = true, value = z }).ToList();
            }
        }

        /// <summary>
        /// 收听工程的命名事件
        /// </summary>
        public void AddEventHandler<T>(string eventName, EventHandler<T> handler)
        {
            // The list for a name is created on first use. The same handler added twice is called
            // twice per post.
            System.Collections.Generic.List<Delegate> list;
            if (!this._eventHandlers.TryGetValue(eventName, out list))
            {
                this._eventHandlers[eventName] = list = new System.Collections.Generic.List<Delegate>();
            }
            list.Add(handler);
        }

        /// <summary>
        /// 发出工程的命名事件：收听它的（同一参数类型的）都收到
        /// </summary>
        public void PostEvent<T>(string eventName, T args)
        {
            System.Collections.Generic.List<Delegate> list;
            if (this._eventHandlers.TryGetValue(eventName, out list))
            {
                // ToList takes a snapshot, so a handler that adds handlers during a post does not
                // disturb the loop. Handlers registered for the name with another T are skipped.
                // An unknown name does nothing.
                foreach (EventHandler<T> handler in list.OfType<EventHandler<T>>().ToList())
                {
                    // The document is always the sender, so handlers can reach the posting
                    // document through it.
                    handler(this, args);
                }
            }
        }

        /// <summary>
        /// The document as the filing forms read it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public QdgfDocument RaldaZaDoc
        {
            // A new wrapper per read, built over this document.
            get { return new QdgfDocument(this); }
        }

        /// <summary>
        /// The project's file list (文件管理): each file's name and its last change.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, RaldaZa.QD2013.WorkSpace.业绩备案.FileManagerOperation> FileManagers { get; } = new Dictionary<string, RaldaZa.QD2013.WorkSpace.业绩备案.FileManagerOperation>();

        public void AddFileManager(string name, RaldaZa.QD2013.WorkSpace.业绩备案.FileManagerOperation operation)
        {
            // Keyed by name, so a second operation for the same name replaces the first.
            FileManagers[name] = operation;
        }

        /// <summary>
        /// Runs the action on each unit project of the document.
        /// </summary>
        public void ForEach(Action<Dwgc> action)
        {
            // Runs over a freshly built Dwgcs list, so adding or removing Dwgcs in the action does
            // not affect this loop.
            Dwgcs.ForEach(action);
        }

        /// <summary>
        /// Takes a change in and gives the committed record back, so its caller can mark it.
        /// </summary>
        public NamedMemento Commit(NamedMemento memento)
        {
            // Marks the document as Commit(IMemento) does and returns the same memento instance.
            this.Commit((IMemento)memento);
            return memento;
        }

        /// <summary>
        /// Takes a change made outside an undo step (a switch of a unit project) into the project's data.
        /// </summary>
        public void UpdateData(IMemento memento)
        {
            // Same effect as Commit: DocDataChanged and Dirty are set.
            this.Commit(memento);
        }

        /// <summary>
        /// After a change: the project is marked for calculation, so its views show the new values.
        /// </summary>
        public void UpdateViews(IMemento memento)
        {
            // Only marks the document for calculation.
            this.SetCalcState(false);
        }

        /// <summary> 工程信息 </summary>
        [System.Xml.Serialization.XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public TempleteInfo ProjectInfo
        {
            // Returns Info as is, with no copy made.
            get { return this.Info; }
        }

        /// <summary>
        /// A copy of the project to work on (its catalog and items are shared, as Clone shares them).
        /// </summary>
        public Document DeepCopy()
        {
            // Goes through Clone, so the result is a MemberwiseClone with only the material
            // summary replaced.
            return this.Clone();
        }

        /// <summary>
        /// 收集本工程改动的撤销记录
        /// </summary>
        public IHistoryMemento CreateMemento()
        {
            // Made with a null first argument and this document, and a new monitor on every call.
            return new GenAndSetMementoMonitor(null, this);
        }

        /// <summary>
        /// Ties a catalog whose items changed into the project's calculation again: it is worked out anew.
        /// </summary>
        public void 关联(GcCatalog catalog)
        {
            // Null is ignored. Only the given catalog is marked, not the document.
            if (catalog != null)
                catalog.SetCalcedFalse();
        }

        /// <summary>
        /// The project's catalogs and their fee items, as the fee windows read them.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public RaldaZa.QD2013.MeasuresFee.GcService GcService
        {
            // GcService, SFGCJSFDB, YHCSData and DataProvider below are each built fresh over this
            // document on every read.
            get { return new RaldaZa.QD2013.MeasuresFee.GcService(this); }
        }

        /// <summary>
        /// The unified fee amounts (统一费) of the project's unit projects.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public RaldaZa.QD2013.MeasuresFee.SfgcJsfDb SFGCJSFDB
        {
            get { return new RaldaZa.QD2013.MeasuresFee.SfgcJsfDb(this); }
        }

        /// <summary>
        /// The store of the project's control-price fee settings.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public RaldaZa.QD2013.MeasuresFee.YhcsData YHCSData
        {
            get { return new RaldaZa.QD2013.MeasuresFee.YhcsData(this); }
        }

        /// <summary>
        /// The project's data as the fee windows work it out (sub items, amounts).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public RaldaZa.QD2013.MeasuresFee.DocumentDataProvider DataProvider
        {
            get { return new RaldaZa.QD2013.MeasuresFee.DocumentDataProvider(this); }
        }

        /// <summary>
        /// The folder the project's fee settings are kept in: QuotaFee beside the project file (in the temporary
        /// folder for a project not yet saved).
        /// </summary>
        public string GetAbsoluteQuotaFeePath()
        {
            // GetFullPath resolves a relative FileName against the current directory. For example,
            // "work\p.x" run from "C:\d" gives "C:\d\work\QuotaFee". Without a FileName, the
            // folder is QuotaFee under the temp path.
            string folder = string.IsNullOrEmpty(FileName) ? System.IO.Path.GetTempPath() : System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(FileName));
            return System.IO.Path.Combine(folder, "QuotaFee");
        }

        /// <summary>
        /// The project's cached data changed: it is to be saved.
        /// </summary>
        public void SaveFileCacheData(Document package)
        {
            // Marks the given document, which may differ from this one; null is ignored.
            if (package != null)
                package.DirtyFlags.Dirty = true;
        }

        /// <summary>
        /// The calculation bases (计算基础数据) are worked out again: the project is calculated anew.
        /// </summary>
        public void UpdateJSJCSJ(DateTime time)
        {
            // Marks the document uncalculated, so the next calculation works everything out again.
            SetCalcedFalse();
        }
}
}
