/*
 * Reprices quota rows against a price library for a batch fee adjustment. DoExecWjtz() loads the
 * assist table from the fixed export file once. It then drops rows in the five 软…定额 libraries, may
 * narrow the list through a dialog or message box, and sends each remaining row through DoAction
 * with updateXxj false. DoAction and the private helpers switch
 * document.Xm.CurrentContext.CcSaveJsFs to a temporary mode around row updates and put the prior
 * value back afterwards. IsUpdateRestoreJx stays set for a whole batch run, and while it is set
 * DoAction leaves rows with IsHandleSet alone. ResetHlByAssistFile applies the assist table to one
 * row by fee name and then recalculates the rows that draw on it.
 */
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.BLL;
using RaldaZa.QD2013.DataCenter.DataCache;
using RaldaZa.QD2013.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDBusiness {
    public class JxdeWjtxXm : WjtzXm {
        /// <summary>
        /// Maps a row BH (the BH attribute of an HlItem element in the assist file) to its
        /// Name/Value items. AssistFileInit fills it, and ResetHlByAssistFile reads it with
        /// TryGetValue.
        /// </summary>
        private Dictionary<string, List<JxAssistItem>> assistItems;
        public Dictionary<string, List<JxAssistItem>> AssistItems {
            get => assistItems;
            set => assistItems = value;
        }
        /// <summary>
        /// Set only after AssistFileInit has finished loading, so a load that throws leaves it
        /// false and the next run reads the file again.
        /// </summary>
        bool _assistFileInited;

        GcCatalog _curCatalog;
        /// <summary>
        /// Chooses the path in DoExecWjtz(). When true, the package-based CheckDialog is shown, or
        /// the three-way message box if neither package matches. When false, every row outside the
        /// five soft libraries is processed with no prompt.
        /// </summary>
        public static bool IsShowOptionDig;
        /// <summary>
        /// True while DoExecWjtz() runs, and reset in its finally block. During that time DoAction
        /// returns before any repricing for rows whose IsHandleSet is true.
        /// </summary>
        public bool IsUpdateRestoreJx;


        /// <summary>
        /// 设置当前预算书
        /// 批量调整安装费或市区费的时候，需要设置计算费用时的预算书
        /// 因为费用是先与预算书，再与工料机的
        /// </summary>
        /// <param name="catalog"></param>
        public void SetCurCatalog(GcCatalog catalog)
        {
            _curCatalog = catalog;
        }

        /// <summary>
        /// 清除当前预算书设置
        /// </summary>
        public void ClearCurCatalog()
        {
            _curCatalog = null;
        }

        /// <summary>
        /// The getter always returns the fixed name jdbqd.export. The setter only forwards to the
        /// base property, so an assigned value does not change what this getter reports.
        /// </summary>
        public override string AssistFile { get => "jdbqd.export"; set => base.AssistFile = value; }

        /// <summary>
        /// Looked up on every access from the cache of the current project's CmpId, so nothing has
        /// to be reset when the project changes.
        /// </summary>
        IJjDataCache curJjk => AppBll.GetCacheByCmpId(curXm.Project.CmpId).JjCache;
        /// <summary>
        /// Reprices one row from its library item. Both branches switch CcSaveJsFs to 5 and look up
        /// the item with AppBll.GetClhJjItem. If it exists, they update the row element, restore
        /// the prior mode and recalculate with CalcRow. Then CcFlag becomes 9, JC becomes the
        /// item's JSJC, LKJJJZS becomes 1, LKJJJZS_DZ becomes 100, and the row's YsCC gets the
        /// item's CC in AJXGJ and ZYCLF. With updateXxj true the work sits inside
        /// BeginReplace/EndReplace and ends with NotifyVisit; with false it is wrapped in try/catch
        /// instead.
        /// </summary>
        private void DoAction(HLItem hl, bool updateXxj = true)
        {
            // Rows already tagged with a MemoryData whose UpInfo is true are skipped before any
            // change, ResetDergf included.
            if (!AllowReplace(hl)) return;
            ResetDergf(hl);
            // ResetDergf has already run for these rows; only the repricing is skipped while a
            // batch run is active.
            if (IsUpdateRestoreJx && hl.IsHandleSet)
            {
                return;
            }
            // Kept so that every exit path can put the caller's calculation mode back.
            var sourceCcSaveJsFs = document.Xm.CurrentContext.CcSaveJsFs;
            if (updateXxj)
            {
                document.BeginReplace();
                document.Xm.CurrentContext.CcSaveJsFs = 5;
                var clh = AppBll.GetClhJjItem(hl);
                if (clh != null)
                {
                    var cc = curJjk.GetYsCC(hl);
                    new Element(ElementKind.Row, hl).Update();
                    // The mode is restored and the replace block closed before CalcRow, so the
                    // recalculation runs under the caller's mode.
                    document.Xm.CurrentContext.CcSaveJsFs = sourceCcSaveJsFs;
                    document.EndReplace();
                    GcCatalogBll.CalcRow(hl);
                    // CC is read after CalcRow has run, and the same value goes into both AJXGJ
                    // and ZYCLF.
                    var oCc = clh.CC;
                    hl.CcFlag = 9;
                    hl.JC = clh.JSJC;
                    cc.LKJJJZS = 1;
                    cc.LKJJJZS_DZ = 100;
                    cc.AJXGJ = oCc;
                    cc.ZYCLF = oCc;
                }
                else
                {
                    document.Xm.CurrentContext.CcSaveJsFs = sourceCcSaveJsFs;
                    document.EndReplace();
                }
                document.NotifyVisit();
            }
            else
            {
                // The row's own Tag is saved here and put back in the finally block. The
                // MemoryData that marks this pass sits on the row only while the repricing runs.
                var oTag = hl.Tag as MemoryData;
                try
                {
                    if (oTag == null)
                    {
                        hl.Tag = new MemoryData { };
                    }
                    (hl.Tag as MemoryData).IsUpdateRestoreJx = true;
                    document.Xm.CurrentContext.CcSaveJsFs = 5;
                    var clh = AppBll.GetClhJjItem(hl);
                    if (clh != null)
                    {
                        var cc = curJjk.GetYsCC(hl);
                        new Element(ElementKind.Row, hl).Update();
                        document.Xm.CurrentContext.CcSaveJsFs = sourceCcSaveJsFs;
                        GcCatalogBll.CalcRow(hl);
                        var oCc = clh.CC;
                        hl.CcFlag = 9;
                        hl.JC = clh.JSJC;
                        cc.LKJJJZS = 1;
                        cc.LKJJJZS_DZ = 100;
                        cc.AJXGJ = oCc;
                        cc.ZYCLF = oCc;
                    }
                    document.Xm.CurrentContext.CcSaveJsFs = sourceCcSaveJsFs;
                }
                catch
                {
                    // An exception from the repricing is swallowed once the mode is restored, so
                    // one failing row does not stop the batch loop in DoExecWjtz().
                    document.Xm.CurrentContext.CcSaveJsFs = sourceCcSaveJsFs;
                }
                finally
                {
                    beginSave();
                    hl.Tag = oTag;
                    endSave();
                }
            }
        }

        public override void DoExecWjtz(Element element) {

        }
        public void DoExecWjtzWithoutUpdateXxj(Element element)
        {
            IsUpdateRestoreJx = true;
            DoExecWjtz(element);
        }

        public override void DoExecWjtz() {
            IsUpdateRestoreJx = true;
            // LongOperation(1) is held for the whole run. The finally block below clears
            // IsUpdateRestoreJx even when one of the early returns is taken.
            using (wc.LongOperation(1)) {
                try {
                    // Loads the assist table only on the first call for this instance.
                    AssistFileInit();

                    // Rows in these five soft libraries are never repriced by this run.
                    var hlList = document.Xm.HLItems.Where(x=>x.Jj!="软机械定额"&&x.Jj!="软综合定额"
                        &&x.Jj!="软安防定额"&&x.Jj!="软智能化定额"&&x.Jj!="软弱电定额").ToList();
                    if (IsShowOptionDig) {
                        var curCfgCode = document.Xm.PublicContext.ProVersionCode;
                        // PackageInFile maps a package number to an index; package 1 controls the
                        // generate option and package 2 the reset option. A flag is true only when
                        // the number is in the file and the package at that index has a CfgName
                        // equal to the current ProVersionCode. For example, if 1 maps to a
                        // matching index and 2 is absent, allowGenJj is true, allowReset is false,
                        // and the dialog offers only the first option.
                        var packagesInFile = PublicProgram.PackageInFile(AssistFileFullPath);
                        var allowFlags = Enumerable.Range(1,2).Select(i => {
                            var hevePackage = packagesInFile.TryGetValue(i,out var index);
                            return hevePackage && curCfgCode == PublicProgram.GetPackageCfg(index)?.CfgName;
                        }).ToList();
                        var allowGenJj = allowFlags[0];
                        var allowReset = allowFlags[1];
                        if (allowGenJj|| allowReset) {
                            var dig = new CheckDialog(allowGenJj,allowReset);
                            if (dig.ShowDialog()==System.Windows.Forms.DialogResult.OK) {
                                if (dig.CheckGenJj) {
                                    // Every JjgdItem with GcRelated "0" is changed to "1", so
                                    // those fee items pass the GcRelated check in the filter
                                    // below.
                                    document.Xm.JjgdItems.ForEach(x => { if (x.GcRelated == "0") { x.GcRelated = "1"; } });
                                }
                                // Without CheckReset the method returns and no row is repriced,
                                // even if CheckGenJj has already changed GcRelated.
                                if (dig.CheckReset) {
                                    // Keeps rows whose fee item is related and whose FYCL project
                                    // item does not have ISSJ 1. A row must also be in JJLB 100,
                                    // have JS 1, or have JJSJLB 10. A row with a null FYCL or
                                    // XMItem passes the ISSJ test, because the null-conditional
                                    // gives null, which is not equal to 1.
                                    hlList = hlList
                                        .Where(x => x.JjgdItem.GcRelated != "0" && x.FYCL?.XMItem?.ISSJ != 1)
                                        .Where(x => x.JjgdItem.JJLB == "100" || x.JS == "1" || x.JJSJLB == "10").ToList();
                                } else {
                                    return;
                                }
                            } else {
                                return;
                            }
                        } else {
                            // Shown when neither package matches. A result of 1 sets GcRelated and
                            // narrows the rows as above. A result of 0 sets GcRelated and reprices
                            // the whole library-filtered list. Any other result returns with no
                            // change.
                            var jfResult = UI.QDDialog.ShowMessageBox("\n选择【是】进行计费处理，并重新恢复直接费用定额。重新恢复直接费用定额，原已做定额不予恢复。\n\n选择【否】仅进行计费处理。\n\n选择【取消】放弃操作。",
                                                                             UI.TipInfo.灰色提示框提示语_定额上机,UI.VBMessageBoxButton.YesNoCancel,1,UI.MessageBoxIcon.Query);
                            if (jfResult==1)
                            {
                                document.Xm.JjgdItems.ForEach(x => { if (x.GcRelated == "0") { x.GcRelated = "1"; } });
                                hlList = hlList
                                        .Where(x => x.JjgdItem.GcRelated != "0" && x.FYCL?.XMItem?.ISSJ != 1)
                                        .Where(x => x.JjgdItem.JJLB == "100" || x.JS == "1" || x.JJSJLB == "10").ToList();
                            } else if (jfResult==0) {
                                document.Xm.JjgdItems.ForEach(x => { if (x.GcRelated == "0") { x.GcRelated = "1"; } });
                            } else {
                                return;
                            }
                        }
                    }
                    // updateXxj false takes the try/catch path in DoAction, with no
                    // BeginReplace/EndReplace and no NotifyVisit.
                    hlList.ForEach(hl => DoAction(hl,false));
                }
                finally {
                    IsUpdateRestoreJx = false;
                }
            }
        }

        /// <summary>
        /// Applies only to rows whose fee item name contains 安装费. Replacing JjxsAggregate with a
        /// new AggregateData can change DerGf, and VisitData(DERGF) is called only when it does.
        /// For example, DerGf 12.5 before and 10 after triggers the call; 12.5 both times does not.
        /// </summary>
        private void ResetDergf(HLItem hLItem)
        {
            if (hLItem.JjgdItem is null) return;
            if (!hLItem.JjgdItem.GFMC.Contains("安装费")) return;
            var dergf = hLItem.DerGf;
            hLItem.JjxsAggregate = new AggregateData();
            if (dergf != hLItem.DerGf)
            {
                hLItem.VisitData(GLJMaterialCol.DERGF);
            }
        }

        private string GetCLYBH(string bh)
        {
            if (bh.Last()!='d') return bh;
            return bh.Take(bh.Length-1).Join("");
        }

        /// <summary>
        /// ResetHlByAssistFile puts such an UpInfo tag on 基价表人工费, 企业管理费, 三项费用 and 五项费用 rows once
        /// they are handled. This keeps later DoAction calls from repricing those rows again.
        /// </summary>
        private bool AllowReplace(HLItem hl)
        {
            return !(hl.Tag is MemoryData md && md.UpInfo);//不考虑自由子目
        }

        private void UpdateSqShDj(Document document,HLItem selecthl)
        {
            foreach (var cl in document.CheckEngine.FindReferenceItems(selecthl))
            {
            }
        }

        /// <summary>
        /// Tries the LK material data first and falls back to a BH lookup with silence set. Returns
        /// null when there is no cache.
        /// </summary>
        private IMaterialData GetMaterialData(string bh)
        {
            if (curJjk is null) return null;
            return curJjk.GetLKMaterialData(bh)??curJjk.GetLYMaterialDataByBH(bh,silence:true);
        }

        /// <summary>
        /// Reads every HlItem under any Root element into AssistItems, keyed by its BH attribute.
        /// Each Item child becomes a Name with its B1 value, and an empty B1 counts as 0. A BH that
        /// appears twice keeps the last list read. A missing BH, Name or B1 attribute makes .Value
        /// throw, which leaves the loaded flag unset.
        /// </summary>
        private void AssistFileInit()
        {
            if (_assistFileInited) return;
            AssistItems = new Dictionary<string,List<JxAssistItem>>();
            XElement.Load(AssistFileFullPath).Descendants("Root").ForEach(items => {
                items.Elements("HlItem").ForEach(item => AssistItems[item.Attribute("BH").Value] = item.Descendants("Item").Select(v =>
                    new JxAssistItem {
                        Name = v.Attribute("Name").Value,
                        Value = Convert.ToDouble(v.Attribute("B1").Value == "" ? "0" : v.Attribute("B1").Value),
                    }).ToList());
            });
            _assistFileInited = true;
        }

        /// <summary>
        /// Applies the assist table to one row. A row is left unchanged if it fails GclbFilter, has
        /// IsHandleSet, belongs to 安装费, or has no BH entry. Under calculation mode 3 the row is
        /// marked XiuGai 1 and recalculated in mode 1; under any other mode the fee name decides
        /// what changes. Afterwards the rows that draw on this row are recalculated. Exceptions are
        /// logged and not rethrown.
        /// </summary>
        private void ResetHlByAssistFile(HLItem hl)
        {
            if (!document.CheckArgs.GclbFilter(hl)) { return; }
            try {
                if (hl.IsHandleSet) return;
                if (hl.JjgdItem.GFMC.Contains("安装费")) return;
                AssistItems.TryGetValue(hl.BH,out var items);
                if (items != null) {
                    // The mode is back at 3 before this block ends, so the next block's != 3 test
                    // fails. A row therefore gets either the mode-3 recalculation or the fee-name
                    // handling, never both.
                    if (document.Xm.CurrentContext.CcSaveJsFs == 3 && hl.JJ != "软机械定额" && hl.JJ != "软综合定额"
                        && hl.JJ != "软安防定额" && hl.JJ != "软智能化定额" && hl.JJ != "软弱电定额") {
                        if (!hl.IsHandleSet) {
                            var sourceCcSaveJsFs = document.Xm.CurrentContext.CcSaveJsFs;
                            document.Xm.CurrentContext.CcSaveJsFs = 1;
                            hl.XiuGai = 1;
                            new Element(ElementKind.Row,hl).Update();
                            document.Xm.CurrentContext.CcSaveJsFs = sourceCcSaveJsFs;
                            GcCatalogBll.CalcRow(hl);
                        }
                    }
                    if (document.Xm.CurrentContext.CcSaveJsFs != 3 && hl.JJ != "软机械定额" && hl.JJ != "软综合定额"
                        && hl.JJ != "软安防定额" && hl.JJ != "软智能化定额" && hl.JJ != "软弱电定额")
                    {
                        // For 人工费 rows, each assist item names a material BH, and that material's
                        // FYCL row is repriced from library data. The three CCFS branches do the
                        // same work and differ only in the log text for CCFS 3. A name with no
                        // FYCL row is logged and skipped.
                        if (hl.JjgdItem.GFMC == "人工费") {
                            if (hl.JjgdItem.CCFS == "2") {
                                foreach (var item in items) {
                                    var cl = document.Xm.CL.FirstOrDefault(x => x.BH == item.Name && x.Position == PositionType.FYCL);
                                    if (cl is null) {
                                        BaseLoger.SysLoger.WriteLine($"人工费改命令：文件中材料【{item.Name}】信息不存在");
                                        continue;
                                    }
                                    GetMaterialData(item.Name)?.CalcPrice(cl);
                                }
                            }else if (hl.JjgdItem.CCFS == "3") {
                                foreach (var item in items) {
                                    var cl = document.Xm.CL.FirstOrDefault(x => x.BH == item.Name && x.Position == PositionType.FYCL);
                                    if (cl is null) {
                                        BaseLoger.SysLoger.WriteLine($"企业管理费调整：文件中材料【{item.Name}】信息不存在");
                                        continue;
                                    }
                                    GetMaterialData(item.Name)?.CalcPrice(cl);
                                }
                            } else {
                                foreach (var item in items) {
                                    var cl = document.Xm.CL.FirstOrDefault(x => x.BH == item.Name && x.Position == PositionType.FYCL);
                                    if (cl is null) {
                                        BaseLoger.SysLoger.WriteLine($"人工费改命令：文件中材料【{item.Name}】信息不存在");
                                        continue;
                                    }
                                    GetMaterialData(item.Name)?.CalcPrice(cl);
                                }
                            }
                        } else {
                            // ToChinese converts the fee name before matching. Names with no case
                            // and the three tax names change nothing here, but RecalcJjxsSources
                            // below still runs.
                            switch (hl.JjgdItem.GFMC.ToChinese()) {
                                case "基价表人工费":
                                    // Only CCFS 3 rows are repriced; other rows leave the switch
                                    // unchanged.
                                    if (hl.JjgdItem.CCFS != "3")
                                        break;
                                    DoAction(hl,false);
                                    // The UpInfo tag set after repricing makes AllowReplace reject
                                    // this row in later DoAction calls.
                                    hl.Tag=new MemoryData {
                                        UpInfo = true,
                                    };
                                    break;
                                case "主要材料费":
                                    // For each RGF material row, the matching XXJCLInfo row gets
                                    // its SJCLF from the sum of all assist values for this BH,
                                    // through UpSJCLF.
                                    foreach (var cl in document.Xm.RGFClFYCL(hl)) {
                                        if (document.Xm.CL.FirstOrDefault(x => x.Position == PositionType.XXJCLInfo && x.IdentKey == cl.IdentKey) is CLItem xxjc)
                                            xxjc.SJCLF = UpSJCLF(items.Sum(x => x.Value),cl,xxjc);
                                    }
                                    break;
                                case "辅助材料费":
                                    foreach (var cl in document.Xm.RGFClFYCL(hl)) {
                                        if (document.Xm.CL.FirstOrDefault(x => x.Position == PositionType.XXJCLInfo && x.IdentKey == cl.IdentKey) is CLItem xxjc)
                                            xxjc.SJCLF = UpSJCLF(items.Sum(x => x.Value),cl,xxjc);
                                    }
                                    break;
                                case "企业管理费":
                                    DoAction(hl,false);
                                    hl.Tag=new MemoryData {
                                        UpInfo = true,
                                    };
                                    break;
                                case "三项费用":
                                    hl.Tag=new MemoryData {
                                        UpInfo = true,
                                    };
                                    // The row is tagged as handled, then the summary rows that
                                    // draw on its fee item are updated.
                                    UpdateFeeGroupRow(hl);
                                    break;
                                case "五项费用":
                                    hl.Tag=new MemoryData {
                                        UpInfo = true,
                                    };
                                    UpdateFeeGroupRow(hl);
                                    break;
                                case "扣税":
                                    break;
                                case "增值税进项税额":
                                    break;
                                case "增值税销项税额":
                                    break;
                            }
                        }
                    }
                    // Runs for every row that has an assist entry, whichever fee branch was taken.
                    RecalcJjxsSources(hl);
                }
            }
            catch (Exception ex){
                BaseLoger.SysLoger.WriteLine(ex.Message);
                BaseLoger.SysLoger.WriteLine(ex.StackTrace);
            }
        }
        /// <summary>
        /// Scales the assist sum by the XXJCLInfo row's tax-inclusive value over the library price.
        /// For example, sum 30, price 15 and ChangeIncludeTaxValue 2 give 4. With no library data
        /// the sum is returned unchanged. A price of 0 makes the double result infinite, so
        /// Convert.ToDecimal throws OverflowException, which the caller logs.
        /// </summary>
        private decimal UpSJCLF(double sum,FYItem cl,CLItem xxjc)
        {
            var data = GetMaterialData(xxjc.BH);
            if (data == null) {
                return Convert.ToDecimal(sum);
            }
            return Convert.ToDecimal(sum / data.Price * Convert.ToDouble(xxjc.ChangeIncludeTaxValue));
        }
        /// <summary>
        /// For each of 三项费用 and 五项费用, finds the summary row (kind 1, ISSJ 0) whose fee components
        /// take a source from this row's fee item and XXJ item. It then finds the related CCFS 3
        /// fee item with the same name and refills that item's base total. Finally it updates the
        /// summary row matched by the item's Jj and No under mode 5. Failures are logged, and the
        /// mode is always restored.
        /// </summary>
        private void UpdateFeeGroupRow(HLItem cl)
        {
            foreach (var sItem in new[] { "三项费用","五项费用" }) {

                if (document.Xm.HLItems.FirstOrDefault(x => x.FYCL.Name == sItem && x.FYCL.XMItem.HLItemKindCode == "1"
                   && x.FYCL.XMItem.ISSJ == 0 && x.FYCL.FeeItemCmps.Any(y => y.SourceXxj == cl.JjgdItem.Jj 
                     && y.SourceGf == cl.JjgdItem.No && y.SourceCc == cl.XXJItem.No))?.JjgdItem is JjgdItem sitem) {


                    if (document.Xm.JjgdItems.FirstOrDefault(x => x.GFMC == sitem.GFMC && x.Related == 1
                        && x.CCFS == "3") is JjgdItem item) {


                        var sourceCcSaveJsFs = document.Xm.CurrentContext.CcSaveJsFs;
                        document.Xm.CurrentContext.CcSaveJsFs = 5;
                        if (item.JjBaseDatas is JjBaseDatas itemj) {
                            // Total is the sum of every JJCount across item.GF.Items, their Items
                            // and those Items. For example, two groups totalling 3 and 4.5 give
                            // 7.5.
                            itemj.Total = Convert.ToDecimal(item.GF.Items.Select(x =>
                                  x.Items.Sum(y => y.Items.Sum(o => o.JJCount))).Sum());
                        }
                        try {
                            beginSave();
                            // Matched on source library and fee number only, without the SourceCc
                            // test used in the lookup above.
                            var hl = document.Xm.HLItems.FirstOrDefault(x => x.FYCL.Name
                                  == sItem && x.FYCL.XMItem.HLItemKindCode == "1" &&
                                  x.FYCL.XMItem.ISSJ == 0 && x.FYCL.FeeItemCmps.Any(y => y.SourceXxj == item.Jj
                                  && y.SourceGf == item.No));
                         
                            new Element(ElementKind.Row,hl).Update();
                        } catch (Exception ex) {
                            BaseLoger.SysLoger.WriteLine(ex.Message);
                            BaseLoger.SysLoger.WriteLine(ex.StackTrace);
                        } finally {
                          
                            endSave();
                            document.Xm.CurrentContext.CcSaveJsFs = sourceCcSaveJsFs;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Recalculates the project row behind this row's FYCL item when its XXJ item uses CCFS 3.
        /// Then it follows each JjxsSources entry to the GCL row with that IdentKey and recurses.
        /// </summary>
        private void RecalcJjxsSources(HLItem p)
        {
            if (p.XXJItem.CCFS == 3)  GcCatalogBll.CalcRow(p.XXJItem.FYCLItem.XMItem.HLItem);
            foreach (var item in p.XXJItem.JjxsSources) {
                if (document.Xm.HLItems.FirstOrDefault(x => x.Position == PositionType.GCL && x.IdentKey == item.GCJIdentKey) is HLItem hl) {
                    // hlItemStack holds the rows on the current recursion path, so a reference
                    // loop ends. For A→B→A: B is pushed, A is pushed and processed a second time,
                    // and A's reference back to B is skipped. The starting row itself is never
                    // pushed.
                    if (hlItemStack.Contains(hl)) continue;
                    hlItemStack.Add(hl);
                    RecalcJjxsSources(hl);
                    hlItemStack.Remove(hl);
                }
            }
        }

        private void RecalcRgfClRows(HLItem p)
        {
            foreach (var cl in document.Xm.RGFClFYCL(p)) {
                if (document.Xm.CL.FirstOrDefault(x => x.ElementAutoId == cl.ElementAutoId && x.Position == PositionType.XXJCLInfo) is CLItem c) {
                    RecalcJjxsSources(c.IdentKey.ToHLItem(document.Xm.context));
                }
            }
        }
    }

    /// <summary>
    /// One assist entry. Name is a material BH matched against CL rows, and Value is its B1 number.
    /// </summary>
    public class JxAssistItem {
        string _name;
        public string Name {
            get => _name;
            set => _name = value;
        }
        double _value;
        public double Value {
            get => _value;
            set => _value = value;
        }
    }
}
