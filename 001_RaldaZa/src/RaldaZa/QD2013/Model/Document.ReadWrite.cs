/*
 * Reads and writes a document's extra parts and its main file within a pack. ReadFromAddtch sorts
 * each incoming part by name through GetReadType and loads it into the document. WriteToAddtch
 * writes the summary JSON, each catalog's kind writers and the print settings, then hands over to
 * SavePack, whose callback detaches the document and writes the main file. DefaultWriteTo and
 * DefaultReadFrom round-trip the document through a stream, and WriteToEx uses them to build an
 * in-memory copy that feeds an extract step. Two cache-file types record when a cache path was
 * made and whether it has been read.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.Security;
using RaldaZa.QD2013.Model.ReadWrite;
using RaldaZa.QD2013.BLL;
using RaldaZa.QD2013.Model.基础单价;
using RaldaZa.QD2013.Model.Analyze;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RaldaZa.Framework.Extension;
using RaldaZa.QD2013.DataCenter;

namespace RaldaZa.QD2013.Model {
    partial class Document {
        /// <summary>
        /// Explicit interface member: the document is its own IDocument.Document.
        /// </summary>
        Document IDocument.Document {
            get { return this; }
        }

        /// <summary>
        /// Items edited from outside (a conversion form) leave their computed values stale: every
        /// element of the document is marked for recalculation.
        /// </summary>
        public void ApplyXmItemsModified() {
            this.SetCalcState(false);
        }

        /// <summary>
        /// A new element of type T for this document, not yet in any list.
        /// </summary>
        public T CreateT<T>() where T : Element, new() {
            return new T();
        }

        /// <summary>
        /// Creates an element of type TChild and appends it to list, which becomes its owner.
        /// </summary>
        public static TChild NewItem<TChild>(IElementList list) where TChild : Element {
            // The constraint lacks new(), so a TChild without a public parameterless constructor
            // fails here at run time with MissingMethodException.
            TChild item = Activator.CreateInstance<TChild>();
            list.Add(item);
            return item;
        }

        /// <summary>
        /// Serializers that honour NonSerialized skip these lists, so they hold only data built in
        /// memory.
        /// </summary>
        [NonSerialized]
        public List<QdAnalzeItem> ZbGsAnalzeItems;
        [NonSerialized]
        public List<PrepareCalcedItem> ZbGsPrepareCalcedItems;


        public bool IsLockByZTB {
            get { return _isLockByZTB; }
            set { _isLockByZTB = value; }
        }
        public bool IsLockByCalc {
            get { return _isLockByCalc; }
            set { _isLockByCalc = value; }
        }

        /// <summary>
        /// XmlIgnore keeps this out of XML serialization. It has no setter, so it changes only
        /// through the field _isTbbj.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsTbbj {
            get {
                return _isTbbj;
            }
        }

        /// <summary>
        /// Only the part name decides how the part is read. The print-set name maps to PrintSet,
        /// the project names and FileFlag map to Gc, and anything else is Unknow and goes to the
        /// base reader.
        /// </summary>
        private ReadAddType GetReadType(string name, string comment) {
            if (name == "qdf_gczb.type") { return ReadAddType.PrintSet; }
            if (name == "qdf_gc.type") { return ReadAddType.Gc; }
            if (name == Document.FileFlag) { return ReadAddType.Gc; }
            return ReadAddType.Unknow;
        }

        /// <summary>
        /// Called for each extra part read from the pack, and loads that part's content according
        /// to its kind.
        /// </summary>
        protected override void ReadFromAddtch(string name, string comment, IPackReader reader) {
            switch (GetReadType(name, comment)) {
                case ReadAddType.SaveLog:
                    break;
                case ReadAddType.Gc:
                    // Finds the child element named by the reader.
                    Element el =GetChild(reader.Name,true);
                    if (null != el) {
                        // A match that is not a Dwgc is replaced by its parent. The parent can be
                        // null, hence the second check.
                        if (!(el is Dwgc)) {
                            el = el.Parent;
                        }
                        if (null != el) {
                            // Resets the calc state of every element under the top Dw with the
                            // ByAqwmsgf option.
                            el.ForEachInTopDw(x => x.ResetCalcState(ResetCalcStateOption.ByAqwmsgf));
                        }
                    }
                    break;
                case ReadAddType.Xxj:
                    ConvertHelper.ReadLargeFlex(reader, DataKind.xxjfile_Neo);
                    break;
                case ReadAddType.Jxtb:
                    ConvertHelper.ReadLargeFlex(reader, DataKind.jxtbfile_Neo);
                    break;
                case ReadAddType.Jsgz:
                    DefaultReadFrom(reader.GetStream());
                    break;
                case ReadAddType.PrintSet:
                    // The part is copied into memory and rewound so that the JSON parse starts at
                    // the first byte.
                    using (MemoryStream ms = new MemoryStream()) {
                        reader.Stream.CopyTo(ms);
                        ms.Position = 0;
                        PrintsetInfo = ms.AsJsonObject<PrintSetInfo>();
                    }
                    break;
                case ReadAddType.RyjInfoLog:
                    ReadNeoSettings(reader);
                    break;
                case ReadAddType.Zbkzj:
                    ReadZbkzjCache(name, comment, reader);
                    break;
                case ReadAddType.GsFy:
                    FyDeTables = qdfadXchangEx.ReadFaFile<FyDeTableList>(reader);
                    break;
                case ReadAddType.ZyclJgclConfig:

                    break;
                case ReadAddType.ZbTemplates:
                    using (MemoryStream ms = new MemoryStream(reader.ReadRawBytes()))
                    {
                        var ts = ms.AsProtobufObject<List<ZbTemplateRow>>();
                        for (int i = 0; i < ts.Count; i++) {
                            // Rows of type 0 are dropped, and stepping i back keeps the loop from
                            // skipping the row that moves into the freed slot. Example: types 0,
                            // 1, 0, 2 leave the rows of type 1 and 2.
                            if (ts[i].Type == 0) {
                                ts.RemoveAt(i);
                                i--;
                            }
                        }
                        // When every row was dropped, the current templates are left as they were
                        // rather than replaced with an empty list.
                        if (ts.Count > 0) {
                            this.ZbTemplatesForIgnoreAndRecv = ts;
                        }
                    }
                    return;
                case ReadAddType.Unknow:
                default:
                    // Parts whose name is not recognised are left to the base class.
                    base.ReadFromAddtch(name, comment, reader);
                    break;
            }
        }










        public double VerAsFloat() {
            double version;
            // Parsing uses the current culture. Version text that does not parse as a double falls
            // back to the fixed value below.
            if (double.TryParse(Version, out version)) {
                return version;
            }
            return 8.96;
        }

        public string GetHeaderInfo() {
            string result = "NBSDK_ACCIDENT=";
            return result;
        }

        /// <summary>
        /// Maps a fixed set of keys to upper-case codes; any key not listed comes back unchanged.
        /// </summary>
        private static string GetDisplayName(string key) {
            switch (key) {
                case "è¯ç®é¢":
                    return "HZMUPDATE";
                case "å·¥ç¨ä¸»ç®¡é¨é¨":
                    return "HZMZGBM";
                case "å·¥ç¨å¤ç§°":
                    return "HZMNAME";
                case "å·¥ç¨è´£ä»»äº«":
                    return "HZMZRW";
                case "å·¥ç¨æ»æ¡":
                    return "HZMYESZJ";
                case "è¿é¡¹è´¹":
                    return "HZMYF";
                case "èé¡¹è´¹":
                    return "HZMLF";
                case "éæ¶è´¹":
                    return "HZMGF";
                case "é¢å¤è´¹":
                    return "HZMYLF";
                case "è§å®è´¹":
                    return "HZMGDF";
                case "åæ´è´¹":
                    return "HZMQYF";
                case "å®åè´¹":
                    return "HZMANF";
                case "åéè´¹":
                    return "HZMSGF";
                case "å³éè´¹":
                    return "HZMSJF";
                case "ä¸åè´¹":
                    return "HZMZBF";
                case "å®å¨æä»¶æ½å·¥è´¹":
                    return "HZMAQZMJGF";
                case "å°éè´¹":
                    return "HZMDJF";
                case "é¦æ¹³å":
                    return "HZMJGLY";
                case "å¤¯å®åææ¸åæ¥»è´¹":
                    return "HZMSYAQBZF";
                case "è¿æå å¥è´£ä»»äº«çå°ãè¶³ãè®¾ç¸ä¸è´¹":
                    return "HZMWHJSF";
                case "ç¢æ°å·ä¸½ç¨é":
                    return "HZMZDF";
                case "æ°åé¢å":
                    return "HZMLYRXM";
                case "éæ¸¤æ":
                    return "HZMLIANXRDH";
                case "æ¹å¨æ¹é":
                    return "HZMCZ";
                case "ä¿æ¸©åä¿å¯æ":
                    return "HZMBWKMJSF";
                case "ä¾¹åè´¹":
                    return "HZMAPF";
                case "å¤åè´¹":
                    return "HZMTLWGF";
                case "åä½å·¥ç¨è´¹":
                    return "HZMTBGCF";
                case "æ»æ¬è¾ºå®å¨ææ¹åè´¹éå¹³åä¸ç´ä»£ç ç§°":
                    return "ZBMZFGWBFZZSYS";
                case "æ»æ¬è¾ºå®å¨æä»¶æ½å·¥è´¹è®¡è´¹åºæ¬å¼ä»£ç ç§°":
                    return "ZBMZFJSJDSYS";
                case "åæ´è´¹åä»£ç åç§°":
                    return "ZBMZFQYFSYS";
                case "å¤¯å®åææ¸åæ¥»è´¹è®¡ä»·åºæ¬å¼ä»£ç åç§°":
                    return "ZBMZFYSYFSYS";
                case "æçä»åå¾":
                    return "MJTLWLHCJHJ";
                case "ä¸»åç¡®è®¤æ¶é´":
                    return "SJGCLQR";
                case "ä¸»åè®¡ä»·æ¹å¼":
                    return "ZCJJSLB";
                case "ç´§ä¸»åä»£ç ":
                    return "MJZC";
                case "å ç¨æ¯äº§å®é ååæ¯å¤©æ°é":
                    return "ZBJYFZNSGTS";
                case "éæ¦è±":
                    return "BGFZGBM";
                case "è¯ç®æé´":
                    return "HZMSJ";
                case "ä¸»ç®¡é¨é¨ç¡®è®¤æ¶é´":
                    return "ZGBMQRSJ";
                case "éç¹å·¥ç¨":
                    return "BGBZGC";
                case "æ°¸ä¹ç±":
                    return "HZMZTZLJEDX";
                case "ä¸æ¬¡è¯ç®éé¢":
                    return "BGBSCYS";
                case "åæ¬¡è¯ç®éé¢":
                    return "BKBSCYS";
                case "ä¸æ¬¡è¯ç®ç¨é¢":
                    return "BGBSCSE";
                case "åæ¬¡è¯ç®ç¨é¢":
                    return "BKBSCSE";
                case "éæ¦è¾¹çå»å°":
                    return "ZBMBZJD";
                case "å¡¬è¨å®çå¡":
                    return "ZBZW";
                default:
                    break;
            }
            return key;
        }

        /// <summary>
        /// The getter is true only while a cache object exists and has been read. Assigning false
        /// keeps the object but stamps the current ticks, clears IsRead and forgets the cache path.
        /// Assigning true does nothing.
        /// </summary>
        public bool zbkzjCacheFileRead {
            get {
                return zbkzjCacheFile != null && zbkzjCacheFile.IsRead;
            }
            set {
                if (value == false) {
                    if (zbkzjCacheFile != null) {
                        zbkzjCacheFile.CacheUpdate = DateTime.Now.Ticks;
                        zbkzjCacheFile.IsRead = false;
                        zbkzjCacheFile.CacheFile = null;
                    }
                }

            }
        }

        /// <summary>
        /// Unlike assigning false to zbkzjCacheFileRead, this drops the cache object entirely, so
        /// its update ticks are lost too.
        /// </summary>
        public void ResetZbkzjCache() {
            zbkzjCacheFile = null;
        }

        protected override void WriteToAddtch(IPackWriter writer, QObjSaveOption option = null) {
            new QObjPackWriterEx(delegate (Stream stream) {
                // A fixed marker byte sequence is written before the indented JSON of
                // DalrenorGsHzInfo.
                stream.Write(QdJgInfoDal.CRLF_BYTE_101);
                using (var writerEx = new JsonPackWriter(writer, DataKind.text_Neo)) {
                    var json = JsonConvert.SerializeObject(DalrenorGsHzInfo, Newtonsoft.Json.Formatting.Indented);
                    var tmp = json.AsFromUtf8String();
                    writerEx.Write(tmp);
                }
                var fn = System.IO.Path.GetFileName(FileName);
                // The callback asks the progress step to stop with an error when the project info
                // holds an error, and to return normally otherwise.
                DefaultUpdateDebugLogs((elb) => {
                    return GcInfo.IsHaveErrInfo ? ProgressActionResult.ErrForce : ProgressActionResult.Return;
                }, writer as JsonPackWriter, refreshWaitInfo: ("写入二级日志", fn));
                printStyle pFfx = null;
                List<Action<Stream>> KindWriteActions = new List<Action<Stream>>();
                // Each catalog is visited in turn, and the callback answers Return unless an
                // exception escapes.
                ForEachGcCatalogV2(elb => {
                    var isBreak = false;
                    try {

                        var ftvs = elb.GetTblWcWidths();
                        // Kind writers run only for catalogs that report column widths. Each
                        // writer is called in list order on the pack's base stream.
                        if (ftvs != null) {
                            ftvs = ftvs.Clone() as xmRowColTblWidth[];
                            pFfx = elb.GetPFfx();
                            var pWidth = elb.GetPWidth(false);
                            // The count is taken once, so writers added while the loop runs are
                            // not called.
                            var tmp = elb.KindWriteActions.Count;
                            for (int i = 0; i < tmp; i++) {
                                var action = elb.KindWriteActions[i];
                                var actionKind = elb.KindWriteActionsAllocCaptionKinds[i];
                                KindWriteActions.Add(action);
                                action(writer.BaseStream);
                            }
                        }
                        DefaultUpdateDebugLogs((child) => {
                            return GcInfo.IsHaveErrInfo ? ProgressActionResult.ErrForce : ProgressActionResult.Return;
                        }, writer as JsonPackWriter, refreshWaitInfo: ("写入三级数据", elb.GetCaptionName()));

                    } catch (Exception ex) {
                        // A failure is logged, reported to the user with the file name, and
                        // rethrown unchanged.
                        Logger.Error(ex.Message, ex);
                        AssertHelper.Alert(fn + "\n在保存时出现问题，您可以尝试复制到助手或c/d盘中再进行保存...");
                        throw;
                    }
                    return ProgressActionResult.Return;
                });
                // For lists of type XmListType_HtZanGu, the total is rebuilt from the LxMxf values
                // of their HtZgItem entries before saving. For example, entries of 100 and 250
                // store 350 under the total line label.
                foreach (var gg in this.GetXmAllListInGczyqFx()) {
                    if (gg.XmListType == PubVariables.XmListType_HtZanGu) {
                        var hl = gg.XmItems.OfType<HtZgItem>().Select(p => p.LxMxf).Sum();
                        gg.SetLockedRateCostValue(this, "总  计 :", hl);
                        gg.AfterHlCalc(this);
                    }
                }
                SetFirstChild(null);
                GetPrintSetDatas(stream);
                writer.Flush();
                writer.Flush();
                writer.Flush();
                writer.Close();
            }).SavePack(name => {
                if (this.ParentList != null) {
                    // Before the main file is written, the document removes itself from its parent
                    // list. The match uses Equals, so only the first equal entry is removed.
                    var item = this.ParentList.FirstOrDefault(p => p.Equals(this));
                    if (item != null) {
                        this.ParentList.Remove(item);
                    }
                }
                WriteMainTo(writer);

            });
        }

        /// <summary>
        /// Writes the document to stream in the form DefaultReadFrom reads back (the framework's
        /// writer, QObject.SaveTo); false when it could not be written.
        /// </summary>
        public bool DefaultWriteTo(Stream stream) {
            return this.SaveTo(stream);
        }

        public bool DefaultReadFrom(Stream stream) {
            // The XML main file is read into this document by the framework's reader (QObject.ReadFrom).
            var ret = this.ReadFrom(stream);
            Exception error = null;
            // Each parameter of a JSON-object GcInfo.Params is rewritten as a JSON-serialised
            // string of its value. Nested objects go through ExpandoObject, and other values
            // through a plain object.
            if (this.GcInfo != null) {
                if (this.GcInfo.Params is JObject) {
                    foreach (JProperty pair in (dynamic)this.GcInfo.Params) {
                        object v = pair.Value.Type == JTokenType.Object ? pair.Value.ToObject<ExpandoObject>() : pair.Value.ToObject<object>();
                        if (v is string s) {
                            int i = s.IndexOf(ConvertHelper.NullStringFlag);
                            // Text from NullStringFlag onward is cut off. A flag found at position
                            // 0 leaves the string whole.
                            if (i > 0) {
                                s = s.Substring(0, i);
                                v = s;
                            }
                        }
                        try {
                            if (this.GcInfo.Params is JObject jObj) {
                                jObj[pair.Name] = JsonConvert.SerializeObject(v);
                            } else {
                                ((IDictionary<string, object>)this.GcInfo.Params)[pair.Name] = JsonConvert.SerializeObject(v);
                            }
                        } catch (Exception ex) {
                            // The error is kept rather than thrown, so the loop goes on with the
                            // next parameter. Any single failure makes the method return false.
                            error = ex;
                            Logger.Error(error.Message, error);
                        }
                    }
                }
            }
            return ret && error == null;
        }

        public void ReadFromEx(string name, string comment, IPackReader reader) {
            ReadFromAddtch(name, comment, reader);
            // GcInfo must be set once the part is read, because LogInfo is rebuilt from HdLogInfo
            // after every part, whatever its kind.
            this.GcInfo.LogInfo = this.HdLogInfo.CreateMyHzm3().ToXmlString();
        }

        public void WriteToEx(IPackWriter writer) {
            // When the registration list file exists, it is written first under FileFlag, with its
            // length and an open read stream.
            var fi = new FileInfo(Settings.RegListPath);
            if (fi.Exists) {
                writer.Write(Document.FileFlag, fi.Length, fi.OpenRead());
            }
            Document newCopy = new Document();
            // The document is written to memory and read back into a fresh Document, giving a
            // separate copy to extract from.
            using (MemoryStream ms = new MemoryStream()) {
                if (this.DefaultWriteTo(ms)) {
                    this.GenerateStoreInfo(StoreElementType.XmMc);
                    // Capacity is trimmed to the bytes written, then the stream is rewound so
                    // reading starts at the beginning.
                    ms.Capacity = (int)ms.Position;
                    ms.Position = 0;
                    if (newCopy.DefaultReadFrom(ms)) {
                        newCopy.AfterDeSerialize();
                        // The registration settings go to this document's HzCl, not to the copy's.
                        this.HzCl.RegIndex = this.Settings.RegIndex;
                        this.HzCl.RegList = this.Settings.RegList;
                        using (FyAnalzeVm vm = new FyAnalzeVm()) {
                            string tmpSrc = GetHelpers().GetTempDir();
                            // The copy is saved into the temp directory, and that directory is
                            // then handed to CreateExtractDatas.
                            newCopy.GetHelpers().SaveTempToFile(System.IO.Path.Combine(tmpSrc, FileExtension.Document_Ex_Norm));
                            DefaultWaitFormInstance.CloseWaitForm();
                            // The extract table is written under FileFlag, and the temp directory
                            // deleted, only when the extract succeeds.
                            if (vm.CreateExtractDatas(tmpSrc)) {
                                writer.WriteZXmllj(Document.FileFlag, vm.TblName, null);

                                Directory.Delete(tmpSrc, true);
                                // A working folder named after the table name's hash code, under
                                // the app's save path, is removed too if it exists.
                                var fileTemp = System.IO.Path.Combine(AppHelper.GetAppDirectory(), System.IO.Path.Combine(NpschemaHelper.GetQdsave365Path(), vm.TblName.GetHashCode().ToString()));
                                if (Directory.Exists(fileTemp)) {
                                    Directory.Delete(fileTemp, true);
                                }
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Tracks one cache file path together with its update stamp and read flag; the
        /// zbkzjCacheFileRead property reads and resets it.
        /// </summary>
        public class ZbkzjCacheFile : CacheFileSyBaseItem {

            /// <summary>Whether the cache file was read since it was last made new.</summary>
            public bool IsRead { get; set; }

            /// <summary>When (ticks) the cache file was last made new or dropped.</summary>
            public long CacheUpdate { get; set; }

            public void GetNewCachePath() {
                // Each call names a new file after the current tick count, so earlier cache files
                // are not overwritten. CacheUpdate comes from a second clock read and can differ
                // slightly from the name.
                string file = System.IO.Path.Combine(CommonSetting.GetCacheDir(), DateTime.Now.Ticks + FileExtension.DocumentZbkzj);
                this.CacheFile = file;
                CacheUpdate = DateTime.Now.Ticks;

            }

        }
        /// <summary>
        /// Same scheme as ZbkzjCacheFile, using the DocumentZcxx extension.
        /// </summary>
        public class ZcxxCacheFile : CacheFileSyBaseItem {

            /// <summary>Whether the cache file was read since it was last made new.</summary>
            public bool IsRead { get; set; }

            /// <summary>When (ticks) the cache file was last made new or dropped.</summary>
            public long CacheUpdate { get; set; }

            public void GetNewCachePath() {
                string file = System.IO.Path.Combine(CommonSetting.GetCacheDir(), DateTime.Now.Ticks + FileExtension.DocumentZcxx);
                this.CacheFile = file;
                CacheUpdate = DateTime.Now.Ticks;

            }

        }

        /// <summary>
        /// The kinds of extra part. The Description attributes give display names, and the int
        /// values are fixed.
        /// </summary>
        private enum ReadAddType : int {
            [System.ComponentModel.Description("未知格式")]
            Unknow = 0,
            [System.ComponentModel.Description("工程")]
            Gc = 1,
            [System.ComponentModel.Description("信息价")]
            Xxj = 2,
            [System.ComponentModel.Description("机械台班")]
            Jxtb = 3,
            [System.ComponentModel.Description("计算规则")]
            Jsgz = 4,
            [System.ComponentModel.Description("打印设置")]
            PrintSet = 5,
            [System.ComponentModel.Description("日志")]
            SaveLog = 6,
            [System.ComponentModel.Description("招标控制价")]
            Zbkzj = 7,
            [System.ComponentModel.Description("城建院概算")]
            GsFy = 8,
            [System.ComponentModel.Description("软硬件信息")]
            RyjInfoLog = 9,
            [System.ComponentModel.Description("自定义信息")]
            Info = 10,
            [System.ComponentModel.Description("主材甲供配置")]
            ZyclJgclConfig = 11,
            [System.ComponentModel.Description("指标模板方案")]
            ZbTemplates = 12,
        }
    }

}
