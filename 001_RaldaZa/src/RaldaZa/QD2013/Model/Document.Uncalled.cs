// Members of Document that nothing calls yet, moved here unchanged from Document.cs and Document.ReadWrite.cs:
// they go through classes and members that are not yet written, and the start needs Document. This
// file joins the build once they compile; DocSaveLogInfo is named only by UpdateLogInfo.
using RaldaZa.Algorithms;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.WinOwn;
using RaldaZa.QD2013.BLL;
using RaldaZa.QD2013.BLL.出量控制;
using RaldaZa.QD2013.BLL.地形系数;
using RaldaZa.QD2013.BLL.安全文明;
using RaldaZa.QD2013.BLL.工程范围.工程概况;
using RaldaZa.QD2013.BLL.工程范围.工程信息函;
using RaldaZa.QD2013.BLL.甲供材料_固定下浮;
using RaldaZa.QD2013.BLL.主材表.主材表;
using RaldaZa.QD2013.BLL.人机料配置;
using RaldaZa.QD2013.BLL.营改增数据兼容;
using RaldaZa.QD2013.BLL.造价文件;
using RaldaZa.QD2013.BLL.主材表.甲供主材配置;
using RaldaZa.QD2013.Lock;
using RaldaZa.QD2013.Model.Analyze;
using RaldaZa.QD2013.Model.U8;
using RaldaZa.QD2013.Model.标准换算;
using RaldaZa.QD2013.Model.ReadWrite;
using RaldaZa.QD2013.Model.工料机价格修正;
using RaldaZa.QD2013.Model.权限;
using RaldaZa.QD2013.Model.法规或定额调整;
using RaldaZa.QD2013.Model.类别变更;
using RaldaZa.QD2013.Model.基础单价;
using RaldaZa.QD2013.Model.地形系数;
using RaldaZa.QD2013.Model.工具类;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Documents;
using static RaldaZa.QD2013.BLL.地形系数.DxXsOption;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RaldaZa.QD2013.Dal;
using RaldaZa.QD2013.Model.甲供材料;
using RaldaZa.Framework.CxJsonRpc;
using RaldaZa.Framework.Core.Security;
using System.Collections;
using RaldaZa.QD2013.BLL.报告.施工组织设计;
using DevExpress.Spreadsheet;
using RaldaZa.QD2013.BLL.界面设计.辅助选材单;
using RaldaZa.QD2013.Model.伪工料机;
using RaldaZa.QD2013.Model.材料;
using RaldaZa.QD2013.BLL.成本审计;
using RaldaZa.QD2013.Model.定额勘误;
using RaldaZa.QD2013.BLL.变更签证;
using RaldaZa.QD2013.BLL.工具类;
using RaldaZa.QD2013.BLL.赶工费;
using System.ServiceModel;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Controls;
using static RaldaZa.QD2013.Model.GcInfo;
using RaldaZa.QD2013.Dal.KPI数据填报;
using RaldaZa.QD2013.Model.KPI数据填报;
using RaldaZa.QD2013.BLL.界面设计.KPI数据填报;
using RaldaZa.QD2013.BLL.界面设计;
using RaldaZa.QD2013.BLL.URL导出电子版CSGC5;
using NPOI.OpenXmlFormats.Dml;
using RaldaZa.QD2013.Dal.指标模板;
using RaldaZa.QD2013.Model.指标模板;
using RaldaZa.QD2013.BLL.指标模板导数变量;
using RaldaZa.QD2013.BLL.工料机价格修正;
using RaldaZa.QD2013.BLL.界面设计.工料机价格修正;
using System.Dynamic;
using RaldaZa.QD2013.BLL.指标模板b;
using RaldaZa.QD2013.BLL.FromXx;

namespace RaldaZa.QD2013.Model
{
    partial class Document
    {
        /// <summary>
        /// Not serialized with the document. UpdateLogInfo sets it to the log row it has just
        /// inserted, so it stays null until a named document has been logged.
        /// </summary>
        [NonSerialized]
        public DocSaveLogInfo DocSaveLogInfo;

        /// <summary>
        /// Runs in three stages. First it checks the stored hardware binding against the current
        /// machine. Then it writes an open-log row and its summary values. Last it settles the
        /// calculation-rule dialog and the print settings. Any exception is written to the log and
        /// not rethrown, so callers never see a failure. A second caller that arrives while a call
        /// is running returns at once.
        /// </summary>
        public void UpdateLogInfo(bool isUseTask = true, System.Nullable<System.Threading.CancellationToken> token = null)
        {
            // Interlocked.Exchange sets the flag to 1 and returns the old value. If the old value
            // is already 1, another call owns the flag, so this one logs and returns before the
            // try block. Its finally never runs and cannot clear the other call's flag.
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
                    // The hardware description is a multi-line string split on '\n'. Only its
                    // first line decides whether the binding has really changed.
                    var message = Document.GetMyHardwareInfo(true, false);
                    // If no binding is stored yet, the current description is simply adopted. The
                    // same happens when only later lines differ, so small changes below the first
                    // line silently refresh the binding.
                    if (!string.IsNullOrEmpty(RcCryptInfo.BindingMessage))
                    {
                        if (RcCryptInfo.BindingMessage != message)
                        {
                            if (RcCryptInfo.BindingMessage.Split('\n')[0] != message.Split('\n')[0])
                            {
                                int i = 0;
                                var str = message.Split('\n').SkipWhile(p => (i >= RcCryptInfo.BindingMessage.Split('\n').Length || p != RcCryptInfo.BindingMessage.Split('\n')[i++])
                                                 && !p.EndsWith("[Missing]")).FirstOrDefault().Trim('[', ']');
                                // From here the document is flagged through NeedClear, the change
                                // is logged, the crypt result is refreshed, and the user is shown
                                // the log form and an alert.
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
                // Writes the open-log entry. A document that has never been saved has no FileName
                // and is skipped.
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
                        // Keeps the inserted row so that other members of Document can reach it
                        // through the field.
                        this.DocSaveLogInfo = item;
                        // The summary object from GetDocInfo gets the project name and the
                        // GetDxjResult value of this document.
                        var xtzd = AppModelHelper.GetDocInfo(this);
                        xtzd.GcNameOr = this.GcInfo.GcName;

                        xtzd.Dxj = this.GetDxjResult();

                    }
                }, false);
                // Prepares the calculation-rule dialog and the print settings. isSqOrKzj only
                // matters when the document has no print settings yet.
                RaldaZa.Machine.AppHelper.Run(() =>
                {
                    bool isSqOrKzj = RaldaZa.QD2013.BLL.ModelHelper.IsCsOrQdBinding(this);
                    var dxInfo = GetDocDxInfo(false);
                    var dxInfoV2 = GetDocDxInfoV2();
                    // A null dxInfo becomes an empty string, so the rule record below always gets
                    // a non-null XML value.
                    string dxInfoStr = dxInfo == null ? "" : dxInfo.ToXmlString();
                    var vercodeNow = GetVCode();
                    var jsgzDal = JsGzDal.GetInstance();
                    //用来检查计算规则是否为近期编辑的默认模板。
                    var mCreatedTool = CheckGdjsVerAsCreatedTool();

                    if (true)
                    {
                        // The search record carries the default rule version, the XML text of
                        // dxInfo, the Csqy options from Jjyj.XmOption and the two schema flags
                        // from DbSchemaHelper.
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
                            // The create-or-get call runs only when CheckGdjsVerAsCreatedTool
                            // reports true.
                            JsGzInfo jsgz = jsgzDal.CreateOrGetCondialogByJsgzVer2(this);
                        }
                    }
                    // CondialogInfo may hold a JToken or a Dictionary instead of a JsgzDialog, for
                    // example after loading. Both shapes are converted here.
                    if (!(JsgzInfo.CondialogInfo is JsgzDialog))
                    {
                        // 尝试从自定义value对象恢复。
                        if (JsgzInfo.CondialogInfo is JToken)
                        {
                            // A JToken is converted only when it has a "ZSl" member. Without one
                            // it is left as it is.
                            var jObject = ((JToken)(JsgzInfo.CondialogInfo));
                            var sl_value = jObject["ZSl"];
                            if (sl_value != null)
                            {
                                JsGzInfo.CondialogCustom cc = jObject.ToObject<JsGzInfo.CondialogCustom>();
                                this.JsgzInfo.CondialogInfo = cc.ToJsgzDialog();
                            }
                        }
                        // This test runs after the JToken branch. A token that was just converted
                        // is now a JsgzDialog, so it cannot be converted a second time.
                        if (JsgzInfo.CondialogInfo is Dictionary<string, object>)
                        {
                            this.JsgzInfo.CondialogInfo = JsgzInfo.GetJsgzDialogFromValueDic((Dictionary<string, object>)JsgzInfo.CondialogInfo);
                        }
                    }
                    // With no print settings at all, binding documents load the entry stored under
                    // an empty name, and others share PrintSetInfo.Instance. Settings that exist
                    // but have no rows are reloaded by the name of the first catalog.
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
                // Clears the flag on every exit from the try block, including after a logged
                // exception, so the next call can run.
                System.Threading.Interlocked.Exchange(ref _Lock_updateLogInfo, 0);
            }
        }

        /// <summary>
        /// Sets NotInspect on the document. It then calls SetForceKeepAqwmsgfForFx on every child
        /// of every top-level child, which is exactly two levels down.
        /// </summary>
        public void SetForceKeepAqwmsgf()
        {
            NotInspect = true;
            foreach (var dw in TopChildren)
            {
                dw.TopChildren.ForEach(p => p.SetForceKeepAqwmsgfForFx());
            }
        }

        /// <summary>
        /// Refreshes RcCryptInfo.OnestResult through the IRcHelper. If the cast yields null or the
        /// helper throws, the exception is swallowed and OnestResult keeps its previous value.
        /// </summary>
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

        /// <summary>
        /// Loads the embedded gllj_Qd document into a temporary Document. Only when deserializing
        /// succeeds does it copy that document's BasicMaterialPrice into the global config document
        /// and its ZbOption into this one. Otherwise nothing changes.
        /// </summary>
        public void SetToGoldConfig()
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(RaldaZa.QD2013.Properties.Resources.gllj_Qd, 0, RaldaZa.QD2013.Properties.Resources.gllj_Qd.Length);
            // Write leaves the stream position at the end. Without this rewind, DeserializeFrom
            // would start reading at the end of the data.
            ms.Position = 0;
            Document d = new Document();
            if (d.DeserializeFrom(ms, null))
            {
                this.GetHelpers().GetGlobalConfigDocument().BasicMaterialPrice = d.BasicMaterialPrice;
                this.ZbOption = d.ZbOption;
            }
            ms.Close();
        }

        /// <summary>
        /// Sets up a new document by its kind. It fixes Version at "8" and mirrors it into
        /// GcInfo.StoreVersion, then sets the project type and options for the kind. Last, for Qdjj
        /// documents it creates or fetches the calculation-rule dialog. For NewGcYd with isRaldaza,
        /// it returns early and skips both the switch and the rule step.
        /// </summary>
        public void OnAfterNewDocument(NewDocKind kind, bool isRaldaza = false)
        {
            // Records whether the document was created with isRaldaza set.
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
            // Most kinds only set ZbOption.IsCallya, and some also turn off Options.IsEnableYaGl.
            // The plain NewGc and category kinds and NewGcDzSxzjy leave both as they were.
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
                    // The GCCheck kind also gets a starter tree: one checked Dwgc holding one
                    // checked Xmfxf, which holds one XmList of the Xmfxfrow type.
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
                    // This relies on a new XmList already holding an item at index 0. That item's
                    // Zls is set to 1.0.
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
                // Runs for every kind except the early return above, so JsgzInfo is replaced for
                // any Qdjj document.
                var jsgz = RaldaZa.QD2013.BLL.工程范围.工程信息函.JsGzDal.GetInstance().CreateOrGetCondialogByJsgzVer2(this);
                this.JsgzInfo = jsgz;

            }
        }

        /// <summary>
        /// Returns ModifiedWhichVer whenever its text differs from CreatedWhichVer. The two are
        /// built from different fields, Version and GcInfo.StoreVersion, and the modified text
        /// usually carries extra app details, so the created text is returned only when both
        /// strings match exactly.
        /// </summary>
        public string GetAppVer()
        {
            string appVer = this.CreatedWhichVer;
            if (this.ModifiedWhichVer != this.CreatedWhichVer)
            {
                appVer = ModifiedWhichVer;
            }
            return appVer;
        }

        /// <summary>
        /// Turns VerAsFloat into a whole-number string of at most four digits, rounded to
        /// hundredths. Example: 8.126 plus 0.005 gives 8.131, times 100 gives 813.1, the floor is
        /// 813, so Version becomes "813". Likewise 123.45 gives 12345, and the % 10000 reduces it
        /// to "2345".
        /// </summary>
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
                // If VerAsFloat throws, Version keeps its old value. It falls back to "8" only
                // when it was null.
                if (this.Version == null)
                {
                    Version = "8";
                }
            }
            // GcInfo.StoreVersion always ends up equal to Version, and the wait form is closed on
            // both paths.
            GcInfo.StoreVersion = this.Version;
            DefaultWaitFormInstance.CloseWaitForm();
        }

        /// <summary>
        /// Version joined with the store version info, or with the offline label "线下单机版" when that
        /// info is null. The setter writes the whole value into Version, so reading back does not
        /// give the same text.
        /// </summary>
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

        /// <summary>
        /// Built from GcInfo.StoreVersion rather than Version. If the text already contains "最新"
        /// nothing is added. Otherwise, when the info contains " - 过期" that marker is appended;
        /// other non-empty info gets the running app's AppVersion and AppVersionInfo; and null info
        /// gets the same pair. Empty info adds nothing.
        /// </summary>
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

        /// <summary>
        /// Marks the document changed. Outside Tbbj mode it then refreshes DalrenorGsHzInfo by
        /// update, regroup and transform, in that order. DocChanged is raised last, so its handlers
        /// see the refreshed summary.
        /// </summary>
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

        /// <summary>
        /// True on either of two tests. The first passes when the overview has a general "工程量"
        /// total of at least 1000 and none of the four specific totals. The second passes when the
        /// top-level item count is above xmLimit and the count of non-zero sections is above
        /// fxLimit. With the defaults, 5001 items and 31 sections give true, but exactly 5000 items
        /// give false.
        /// </summary>
        public bool IsBigGc(int fxLimit = 30, int xmLimit = 5000)
        {
            var gcMs = Gcms;
            if (gcMs != null)
            {
                string v1 = FindInGcgk(gcMs, "建筑工程量");
                string v2 = FindInGcgk(gcMs, "安装工程量");
                string v3 = FindInGcgk(gcMs, "市政工程量");
                string v4 = FindInGcgk(gcMs, "园林工程量");
                // "工程量" is a substring of the four specific keys, so v5 would also find one of
                // them. Requiring all four to be null makes sure v5 came from a key that is only
                // the general total.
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

        /// <summary>
        /// Returns the value of the first overview entry whose key contains both key and "总", or
        /// null when there is none.
        /// </summary>
        private static string FindInGcgk(Gcms gcms, string key)
        {
            var item = gcms.Gcgk.Find(x => x.Key.Contains(key) && x.Key.Contains("总"));
            return item == null ? null : item.Value;
        }

        /// <summary>
        /// Passes the DzInfo of ZbOption to CheckDzInfo and returns its result.
        /// </summary>
        public string GetLastMatchDzVer()
        {
            return CheckDzInfo(this.ZbOption.DzInfo);
        }

        /// <summary>
        /// Runs the pre-bid checks and reports them. It returns quietly in three cases: when there
        /// are no helpers, when no calculation sheet has been created, and after the warning about
        /// unmatched parent constraints. It throws an ApplicationException with no message when the
        /// user answers Yes in the error dialog, and when isTb is set and main-material supply
        /// errors exist. Callers must expect that exception.
        /// </summary>
        public void DoCheckZtbInfoError(bool isTb, bool isCheckIdentMcs)
        {
            if (GetHelpers() == null) { return; }
            DoUpdateTbrMcMatchInfo();
            var errorList = new List<CheckKind>();
            //这里是用来校验  主材甲供的引用量的问题的。
            var zcjgDocInfo = GetHelpers().GetZcjlMachineHelper().GetMachineInfoFromDoc(this);
            var checkZcjgError = GetHelpers().GetZcjlMachineHelper().CheckFromGlobal(zcjgDocInfo);
            // Main-material supply errors go into the warning list only when isTb is false. When
            // isTb is true they are reported separately near the end.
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
                // The labor, machine and measure costs returned here are used again by the
                // non-zero check and by the decimal-rate check further down.
                var checkRgjxError = this.GetHelpers().GetGcHelper().CheckMustHasPrice(this.Children, out var rgCost, out var jxCost, out var csCost);
                var checkGz = this.GetHelpers().GetGcHelper().CheckGzValuesError(jsgz);
                if (isTb == false && IsRecv == false)
                {
                    //检查人机费不足(在存在临时调差系数时)
                    var checkGzNotZero = this.GetHelpers().GetGcHelper().CheckGzDxMupliNotZero(jsgz, rgCost, jxCost, csCost, IsKzjGc());
                    errorList.AddRange(checkGzNotZero);
                }
                // Union drops duplicate CheckKind entries among the three result lists before they
                // are added.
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
                        // If the formula check found a FormulaHasError entry, that kind is removed
                        // from the stored CheckKindList. Otherwise the Sszj check runs. A null
                        // result removes the NoSzZiJin entries by Guid, and any other result is
                        // added as a warning.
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
                        // A non-zero design-fee ratio adds a warning. Its fee name is "设计费" when
                        // IsSjyhj23 is set and "技术服务费" otherwise, with "(待定)" appended when the
                        // fee table is a ZbkzjExRatesFlTable.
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
                // The formula errors are passed as the error list and the whole collected list as
                // warnings. The compared ItemCalcTime values go in as extra information.
                if (DialogResult.Yes == CheckError(null, checkFormula, isTb, hasBadMemo: false, somePropInfo: JsGzInfo.ItemCalcTime + ":" + jsgz.ItemCalcTime, warningList: errorList))
                {
                    if (checkFormula.Count > 0)
                    {
                        if (false == Options.IsRaldaZa)
                        {
                            // Expand(false) and ReSetReadOnly run only when Options.IsRaldaZa is
                            // false.
                            Expand(false);
                            ReSetReadOnly();
                        }
                        AssertHelper.Alert("请注意\n请使用校验程序对花名称表是否完成进行校验。");
                        GetHelpers().OpenTablePage(table, wk.Document);
                        // Selects the table cells covered by the range of the first conditional
                        // format in that rule collection, so the opened page lands on the flagged
                        // cells.
                        var aus = table.FormatStringRuleCells[6].ConditionalFormatCollection;
                        var rng = aus.FirstCell.ConditionalFormat.Range;
                        table.TableViewInfo.Selection = table.Range.GetIntersection(rng);
                        // Resets the workbook history's dirty flag after the selection change made
                        // above.
                        wk.History.IsDirty = false;
                    }
                    throw new ApplicationException();
                }
                else
                {
                    if (false == isTb)
                    {
                        // v1, v2 and v3 start as the dialog's ZSl, ZZf and ZJx. If labor cost is
                        // at or below its minimum, v1 becomes 2. If machine cost is at or below
                        // its minimum, v3 becomes 2 - v1. Example: ZSl 1.5 with both costs above
                        // their minimums gives 1.5 % 1 = 0.5, which adds the decimal warning. If
                        // both costs are at their minimums, v1 becomes 2 and v3 becomes 0, so that
                        // fractional ZSl is no longer reported.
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
                        // Shows the collected list once more, as both errors and warnings. The
                        // dialog result is ignored and the method ends.
                        CheckError(null, errorList, isTb, hasBadMemo: false, "", errorList);
                        return;
                    }
                    // This point is reached only when isTb is true. Supply errors then raise an
                    // alert whose hint depends on CheckHasQxSn, and the throw stops the caller.
                    if (checkZcjgError.Count > 0)
                    {
                        AssertHelper.Alert(StrUtility.Append(CheckHasQxSn() ? "在工具菜单中，点击 查看和修改当前工程的中期材料-价格-云表信息" : "请选择 编辑-- 主材甲供-远程价格云表信息--- 重新指定该工程文件的中期材料价格版本", Environment.NewLine, "当前文件定额模板", "\"", GcInfo.StoreVersionInfo, "\"", "，甲供主材较多时才能支持指定中期主材价格版本，请选择 编辑-- 主材甲供-中期市场主材价格信息-按工程主材价格表重新生成配置，能修复该问题"));
                        throw new ApplicationException();
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Resolves a named variable. The value starts at 0 and founded at false. GetQdIdentGz is
        /// tried first, and ModelHelper.LsGetJsgzValue is used only when that call returns false.
        /// </summary>
        public void DoOnVariable(string name, out double value, out bool founded)
        {
            value = 0;
            founded = false;
            if (this.GetHelpers().GetFzyzHelper().GetQdIdentGz(this, name, ref value, out founded)) { }
            else { ModelHelper.LsGetJsgzValue(this, name, ref value, out founded); }
        }

        /// <summary>
        /// Follows the first Xmfxf in the document to its first QdXxj list, then to the first
        /// XxjRow in that list, and returns the Gczjmc of that row's first holder. It returns null
        /// as soon as any step finds nothing.
        /// </summary>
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

        public int GetDwIndex(Dwgc dwgc)
        {
            var isBreak = false;
            var ret = 0;
            // The predicate counts catalogs in ret and returns false for catalogs and for the
            // list, item and measuring kinds. The first element of any other kind sets isBreak,
            // and from then on every call returns true.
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
            // ret is replaced by the index the helper returns, computed with the predicate above
            // over Children.
            ret = ElementHelper.IndexOfSiblingBeforeOrEqualsWithFromAction(dwgc, Children, dw);
            return ret;
        }

        /// <summary>
        /// Adds up the other-item rows whose name contains one of the four phrases and whose
        /// combined LfMxf is positive, using GetYbHejiVary. When no row qualifies, it returns the
        /// fixed value -0.123m instead of a total.
        /// </summary>
        public decimal GetKzjValue() {
            var ss = new string[] { "暂列金按招标控制价", "暂列金额按控制价", "暂列金参考招标控制价", "按招标控制价" };
            var qRows = GetHelpers().GetXmHelper().EnumXmItems(this).Where(x => x.XmInfo.ZqlxValue == XmInfo.ZqlxQtxm
                && ss.Any(y => x.LZjxmmc.Contains(y)) && RaldaZa.QD2013.BLL.工具类.XmHelper.GetAllHl(x).LfMxf > 0
            ).ToList();
            if (qRows.Count > 0) {
                return RaldaZa.QD2013.BLL.样式页面.Ybmx.GetYbHejiVary(qRows);
            }
            return -0.123m;
        }

        /// <summary>
        /// For each checked Dwgc that is a Dlpd root, it rewrites the Gczjmc of the first holder of
        /// every child section with that section's text. The text is passed through
        /// ReplaceComplexGjbGcDeclaration with false when IsRecv equals IsDlpdLk, and with true
        /// when it equals IsDlpdDj. Each section must have at least one holder, because First is
        /// used.
        /// </summary>
        private void UpdateDlpdGcLb() {
            var roots=DocumentParserHelper.GetChildRecursiveHasType<Dwgc>(this);
            var dwRoots = roots.Where(x => x.IsDlpdRoot && x.Checked);
            foreach (var a in dwRoots) {
                foreach (var x in a.FxgcChildrenEnumV2) {
                    var tmp = x.ToString();
                    if (a.IsRecv == Document.IsDlpdLk) {
                        tmp = RaldaZa.QD2013.BLL.工程范围.工程概况.GczjdshGcgk.ReplaceComplexGjbGcDeclaration(tmp, false);
                    }
                    else if (a.IsRecv == Document.IsDlpdDj) {
                        tmp = RaldaZa.QD2013.BLL.工程范围.工程概况.GczjdshGcgk.ReplaceComplexGjbGcDeclaration(tmp, true);
                    }
                    x.GetHLHolderEnum().First().Gczjmc=tmp;
                }
            }
        }

        /// <summary>
        /// Makes three passes in order. The first resets the list type of every item. The second,
        /// over the top-level unit only, sets PrintsetKind to 2 for the two Zb print kinds and to 0
        /// for all others, and deletes ZcJsz items with everything nested under them. The third,
        /// over all items, sets 2 for Zm and 3 for Zf, overriding what the second pass wrote.
        /// </summary>
        public void ResetXmListType() {
            ForEachHL(xm => xm.XmInfo.ResetXmListType());

            this.ForEachInTopDw(xm => {
                var myPrintSetItem = xm.GetHlHolder(0).ZbHuizhi;
                switch (myPrintSetItem) {
                    case PrintSetInfo.XfPrintZb:
                        xm.PrintsetKind = 2;
                        break;
                    case PrintSetInfo.FGXPrintZb:
                        xm.PrintsetKind = 2;
                        break;
                    default:
                        xm.PrintsetKind = 0;
                        break;
                }
                xm.DelSelfAndAllNested(x => x.XmInfo.ZqlxValue == XmInfo.ZqlxZcJsz);
            });
            ForEachHL(x => {
                if (x.XmInfo.ZqlxValue == XmInfo.ZqlxZm) {
                    x.PrintsetKind = 2;
                } else if (x.XmInfo.ZqlxValue == XmInfo.ZqlxZf) {
                    x.PrintsetKind = 3;
                }
            });
        }

        /// <summary>
        /// Each split runs only when its own GctzOption flag is set. When both flags are set, both
        /// run, with MakeGctzBgFenlie first.
        /// </summary>
        public void ResetGctzDiv() {
            if (this.GetHelpers().GetOptionHelper().GctzOption.IsApplyXzMergeToGctz) {
                MakeGctzBgFenlie();
            }
            if (GetHelpers().GetOptionHelper().GctzOption.ZyclEmphasize) {
                MakeGctzOptionFenlie();
            }
        }
    }
}
