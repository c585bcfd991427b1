/*
 * Applies a labour-cost ratio revision to quota rows, using settings from the assist file. The
 * constructor fills two lists from ADSZKZ/RGFXSWJCONFIG: the CFG entries (BH, ratio, code range,
 * JSS) and the children of XSREVERSE/DE, which each give a replacement code prefix and a type.
 * DoExecWjtz(Element) runs inside one BeginReplace/EndReplace pair. It warns and stops when no
 * 一至五章定额 row uses a configured BH, then asks for confirmation. It then either applies the BH "0"
 * ratio to rows or rewrites row codes and XmItem DBBH values for each configured BH. The BH "0"
 * entry is removed from the list at the end of each run.
 */
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.QDBusiness {
    public class RgfXsWjtzXm : WjtzXm {

        /// <summary>
        /// The file is loaded twice, once per list. A missing element on either path leaves that
        /// list empty, because the null-conditional chain skips the ForEach. A missing RGF_JSS
        /// defaults to 13.5, and the parsed number is turned back into a string, so "13.50" is
        /// stored as "13.5".
        /// </summary>
        public RgfXsWjtzXm() {
            rgfXsWjtzCfgItems = new List<RgfXsWjtzCfgItem>();
            XElement.Load(AssistFileFullPath).Element("ADSZKZ")?.Element("RGFXSWJCONFIG")?.Elements("CFG").ForEach(x => {
                rgfXsWjtzCfgItems.Add(new RgfXsWjtzCfgItem {
                    BH = x.Attribute("BH")?.Value ?? "",
                    BL = x.Attribute("RGBL")?.Value ?? "",
                    DeBhFw = x.Attribute("DEBH_FW")?.Value ?? "",
                    JSS = double.Parse(x.Attribute("RGF_JSS")?.Value??"13.5").ToString(),
                });
            });
            rgfXsInvertDeItems = new List<RgfXsInvertDeItem>();
            // Each child element of DE becomes one item, with the element name stored as Type.
            // Type "Aggregate" later sets IsUpdateRestoreJx in the row's MemoryData.
            XElement.Load(AssistFileFullPath).Element("ADSZKZ")?.Element("RGFXSWJCONFIG")?.Element("XSREVERSE")?.Element("DE")?.Elements().ForEach(x => {
                rgfXsInvertDeItems.Add(new RgfXsInvertDeItem {
                    DEBH = x.Attribute("BH")?.Value ?? "",
                    DEMC = x.Attribute("MC")?.Value ?? "",
                    Type = x.Name.ToString(),
                });
            });
        }

        List<RgfXsWjtzCfgItem> rgfXsWjtzCfgItems;
        public List<RgfXsWjtzCfgItem> RgfXsWjtzCfgItems {
            get => rgfXsWjtzCfgItems;
        }

        List<RgfXsInvertDeItem> rgfXsInvertDeItems;
        public List<RgfXsInvertDeItem> RgfXsInvertDeItems {
            get => rgfXsInvertDeItems;
        }

        /// <summary>
        /// Shown in the confirmation message: 专家 for a file ending in sp.zj, 炬祥 for sp.jx, and 孤品仔
        /// otherwise.
        /// </summary>
        string _specialtyName;

        public override void LoadDataFile() {
            base.LoadDataFile();

            _specialtyName = AssistFileFullPath.EndsWith("sp.zj") ? "专家" : AssistFileFullPath.EndsWith("sp.jx") ? "炬祥" : "孤品仔";
        }
        /// <summary>
        /// replaceEnded makes EndReplace run exactly once. Every normal or early exit sets it, and
        /// the finally block ends the replace only while it is still false, for example when a
        /// lookup throws.
        /// </summary>
        public override void DoExecWjtz(Element element) {
            using (new UI.ControlsStyle()) {
                var replaceEnded = false;
                document.BeginReplace();
                try {
                    // Runs only if some 一至五章定额 row holds a configured BH in the FYCL, OPTION or
                    // OPTION_FEE position. EndReplace is called by hand on each early return; the
                    // finally block calls it only if it has not run yet.
                    var hasMatchedRow = document.Xm.HLItems.Any(x => x.Jj=="一至五章定额" &&
                   x.FYCL.XXJCLItems.Any(y => RgfXsWjtzCfgItems.Select(z =>
                          z.BH).Contains(y.BH) && (y.Position==PositionType.FYCL ||
                          y.Position==PositionType.OPTION||y.Position==PositionType.OPTION_FEE)));
                    if (!hasMatchedRow) {
                        UI.QDDialog.ShowMessageBox(UI.TipInfo.灰色提示框内容_运行人工费修订不匹配,UI.TipInfo.灰色提示框提示语_运行人工费修订不匹配,
                           UI.VBMessageBoxButton.OK,0,UI.MessageBoxIcon.Warning);
                        document.EndReplace();
                        replaceEnded = true;
                        return;
                    }
                    var tipResult = UI.QDDialog.ShowMessageBox($"不包括装饰、市政、经济三章，其中本次按{_specialtyName}专业文件勾选执行",
                        UI.TipInfo.灰色提示框提示语_运行索引滞后,UI.VBMessageBoxButton.OKCancel,0,UI.MessageBoxIcon.Query);
                    // Only a result of 0 continues. Any other result closes the replace, refreshes
                    // with CallDbars and returns.
                    if (0!=tipResult) {
                        document.EndReplace();
                        replaceEnded = true;
                        document.CallDbars();
                        return;
                    } 
                    // When a BH "0" entry is configured, every matched row takes the ratio path,
                    // so the code-rewrite branches of funcHlAction never run.
                    var item = rgfXsWjtzCfgItems.FirstOrDefault(x => x.BH=="0");
                    Action<HLItem> funcHlAction = (hl) => {
                        // Picks the first reverse entry whose DEBH contains the first character of
                        // the row code.
                        var Invert = rgfXsInvertDeItems?.FirstOrDefault(x => x.DEBH.Contains(hl.DEBH?.Substring(0,1)));
                        if (item != null) {
                            // Rows for which hl.Tag.IsIMplicit() is true are left as they are.
                            if (!hl.Tag.IsIMplicit()) {
                                var value = Convert.ToDouble(item.BL);
                                hl.Tag = () =>
                                      new MemoryData {
                                          UpInfo = true,
                                          BeforeValue = hl.RGF * Convert.ToDouble(hl.GCL),
                                          BeforeJSS = hl.XXJItem.JSS,
                                          BeforeAdState = hl.AdState,
                                      };
                                // VisitData receives the ratio for the DERGF, TAOJIFEI and
                                // MATERIALCN columns. JjxsAggregate is then reset to a fresh
                                // AggregateData.
                                hl.VisitData(GLJMaterialCol.DERGF | GLJMaterialCol.TAOJIFEI | GLJMaterialCol.MATERIALCN,value);
                                hl.JjxsAggregate = new AggregateData();
                                hl.Tag=null;
                            }
                        } else if (document.Element.GetHLItems().Any(x => x.Jj!="装饰定额"&&x.Jj!="市政定额"&&x.Jj!="经济定额"
                                   &&x.DEBH==hl.DEBH&&x.ElementAutoId!=hl.ElementAutoId&&x.FYCL.XXJCLItems.Any(y => rgfXsWjtzCfgItems.Select(z =>
                                        z.BH).Contains(y.BH)&&( y.Position==PositionType.OPTION_FEE))))
                        { 
                        }else if (hl.Casing != "-" && Invert !=null) {
                            // Reached when Casing is not "-" and a reverse entry exists. The row
                            // keeps its code and takes the quota named by Casing as its source.
                            // Casing then becomes "-", so a later call on the same row goes to the
                            // last branch instead.
                            if (hl.Casing!="-") {
                                hl.IsOverridesceil = true;
                                var sourceDg = document.ViewDgs.First(y => y.Code == hl.Casing);
                                hl.Tag=() => new MemoryData {
                                    BeforeHlItem = sourceDg,
                                    IsUpdateRestoreJx = Invert.Type == "Aggregate",
                                    ChangeDePriceItemKind = 5,
                                };
                                hl.DGItem.DgMcRelationItems = RaldaZa.QD2013.DataCenter.DataCache.JfV2SpTacheBll.ToDgMcRelations(sourceDg);
                                hl.Casing = "-";
                            }
                        } else {
                            // Rewrites the first character of the code to the reverse entry's
                            // DEBH. For example, DEBH "A2-10" with reverse DEBH "B" becomes
                            // "B2-10" in both DEBH and YSDEBH, and JJ becomes the entry's Type.
                            // ViewDgs.First throws if no quota with the new code is listed.
                            if (Invert == null) return;
                            hl.JJ = Invert.Type;
                            hl.DEBH = $"{Invert.DEBH}{hl.DEBH.Substring(1)}";
                            hl.YSDEBH = hl.DEBH;
                            var sourceDg = document.ViewDgs.First(y => y.Code == hl.DEBH);
                            hl.VisitData(DergfHlCol.JJ);
                            hl.Tag=() => new MemoryData {
                                BeforeHlItem = sourceDg,
                                IsUpdateRestoreJx = Invert.Type == "Aggregate",
                                ChangeDePriceItemKind = 5,
                            };
                            
                            hl.DGItem.DgMcRelationItems = RaldaZa.QD2013.DataCenter.DataCache.JfV2SpTacheBll.ToDgMcRelations(sourceDg);
                        }
                    };
                    // Entries whose BH has at least five characters are rewrite targets. Those
                    // whose second character equals the first character of some reverse DEBH are
                    // split off as exception items. For example, with a reverse DEBH "Q1", BH
                    // "AQ001" is an exception and "AB001" is not.
                    var items = rgfXsWjtzCfgItems.Where(x => x.BH.Length>=5);
                    var exceptionItems = rgfXsWjtzCfgItems.Where(x => x.BH.Length>=5 && rgfXsInvertDeItems.Any(y => x.BH[1]==y.DEBH[0]));
                    items = items.Except(exceptionItems);
                    // Progress is sized at two steps per target entry.
                    using (wc.LongOperation((items.Count()+exceptionItems.Count()) * 2)) {
                        foreach (var itemCfg in items) {
                            // Direct matches use the full BH. Range matches use its first
                            // character plus DeBhFw, so BH "A1001" with DeBhFw "1050" gives
                            // "A1050". XmItems match by prefix and are renamed to that code, so
                            // DBBH "A1001-2" becomes "A1001". Range XmItems are matched only when
                            // DeBhFw is non-empty.
                            var hlRelateItmes = document.Xm.HLItems.Where(x => x.DEBH==itemCfg.BH)
                                 .Select(y => y).ToList();
                            var xmRelateItmes = document.Xm.XmItems.Where(x => x.DBBH.StartsWith(itemCfg.BH))
                                 .Select(y => y).ToList();

                            var hlFullRelateItmes = document.Xm.HLItems.Where(x => x.DEBH==itemCfg.BH.Substring(0,1)+itemCfg.DeBhFw)
                                .Select(y => y).ToList();
                            var xmFullRelateItmes = document.Xm.XmItems.Where(x => !itemCfg.DeBhFw.IsNullOrEmpty() && x.DBBH.StartsWith(itemCfg.BH.Substring(0,1)+itemCfg.DeBhFw))
                                 .Select(y => y).ToList();


                            hlRelateItmes.Apply(funcHlAction);
                            xmRelateItmes.Apply(xm => xm.DBBH=itemCfg.BH);

                            hlFullRelateItmes.Apply(funcHlAction);
                            xmFullRelateItmes.Apply(xm => xm.DBBH=itemCfg.BH.Substring(0,1)+itemCfg.DeBhFw);

                        }
                        // With the BH "0" entry, the base option routine runs on rows only,
                        // limited to rows whose GCJItem has IsRgfGc 1. Exception items are not
                        // handled in this case.
                        if (item != null) {
                            hlFuncElementKindList.Clear();
                            hlFuncElementKindList.Add(ElementKind.Row);
                            document.Element.GetHLItems().Where(x => x.GCJItem != null&&x.GCJItem.IsRgfGc==1).Apply(x => {
                                hlFuncAutoIds.Add(x.AutoId);
                            });
                            ExecOption("修正7.5许可的工料机本身价格", DoChangeHlList);
                        } else {
                            foreach (var itemCfg in exceptionItems) {
                                // Each exception entry is processed with its own JSS. The reverse
                                // entry found here always exists, because the entry was picked by
                                // the same character match.
                                var jss = itemCfg.JSS.ToDouble();
                                var Invert = rgfXsInvertDeItems.First(x => x.DEBH.Contains(itemCfg.BH[1]));

                                var hlRelateItmes = document.Xm.HLItems.Where(x => x.DEBH==itemCfg.BH)
                                    .Select(y => y).ToList();

                                Action<HLItem> funcHlActionException = (hl) => {
                                    // A row is taken only when the entry has a JSS and the row's
                                    // XXJ JSS equals it exactly, and the row passes GclbFilter.
                                    // For example, entry "13.5" matches 13.5 but not 13.6.
                                    if (itemCfg.JSS.IsNullOrEmpty() || hl.XXJItem.JSS != jss) { return; }
                                    if (!document.CheckArgs.GclbFilter(hl))  return ;
                                    // The XmItem must have the range code (BH first character plus
                                    // DeBhFw) and a Name equal to the joined names FindByLevel
                                    // returns for the row's level. Without such an XmItem the row
                                    // is skipped.
                                    var xm = document.Xm.XmItems.FirstOrDefault(y => y.DBBH == itemCfg.BH.Substring(0, 1) + itemCfg.DeBhFw
                                         && y.Name == document.Xm.HLItems.FindByLevel(hl.Level, z => z.Level).Select(level => level.Name).Join(""));
                                    if (xm is null) return;
                                    // A range row with the same joined name, whose DEBH differs
                                    // from its YSDEBH, supplies the code tail. The row's YSDEBH
                                    // and DEBH become the reverse DEBH plus that row's code after
                                    // its first character, and the quota with that code becomes
                                    // the source. Rows with Casing "-" are not changed in this
                                    // step.
                                    document.Xm.HLItems.FirstOrDefault(y => y.DEBH == itemCfg.BH.Substring(0, 1) + itemCfg.DeBhFw
                                             && y.DEBH != y.YSDEBH && y.Name == document.Xm.HLItems.FindByLevel(hl.Level, z => z.Level).Select(child => child.Name).Join(""))
                                             .ForEach(matched => {
                                                 if(hl.Casing == "-") { return;}
                                                 hl.IsOverridesceil = true;
                                                 hl.DEBH = hl.YSDEBH = $"{Invert.DEBH}{matched.DEBH.Substring(1)}";
                                                 var sourceDg = document.ViewDgs.First(y=>y.Code==hl.DEBH);
                                                 hl.VisitData(DergfHlCol.JJ);
                                                 hl.Tag=() => new MemoryData {
                                                     BeforeHlItem = sourceDg,
                                                     IsUpdateRestoreJx = Invert.Type == "Aggregate",
                                                     ChangeDePriceItemKind = 5,
                                                 };
                                                     
                                                 hl.DGItem.DgMcRelationItems = RaldaZa.QD2013.DataCenter.DataCache.JfV2SpTacheBll.ToDgMcRelations(sourceDg);
                                                 
                                             });
                                    // Whatever happened above, the XmItem and the row end with the
                                    // configured BH as their code. The row's source becomes the
                                    // quota with that BH, while YSDEBH keeps any value set in the
                                    // match step.
                                    xm.DBBH=itemCfg.BH;
                                    hl.DEBH=itemCfg.BH;
                                    hl.VisitData(DergfHlCol.JJ);
                                    hl.Tag=() => new MemoryData {
                                        BeforeHlItem = document.Element.Document.ViewDgs.First(y=>y.Code== itemCfg.BH),
                                        IsUpdateRestoreJx = Invert.Type == "Aggregate",
                                        ChangeDePriceItemKind = 5,
                                    };
                                    hl.DGItem.DgMcRelationItems = RaldaZa.QD2013.DataCenter.DataCache.JfV2SpTacheBll.ToDgMcRelations(document.Element.Document.ViewDgs.First(y=>y.Code==itemCfg.BH));
                                      
                                };
                                hlRelateItmes.Apply(funcHlActionException);
                            }
                        }
                        // Normal end: setting the flag stops the finally block from ending the
                        // replace a second time.
                        document.EndReplace();
                        replaceEnded = true;
                        document.CallDbars();
                    }
                } finally {
                    // Removes the BH "0" entry after each run. The list is filled only in the
                    // constructor, so later runs on this instance take the rewrite path.
                    rgfXsWjtzCfgItems.FirstOrDefault(x => x.BH=="0").Apply(x => rgfXsWjtzCfgItems.Remove(x));
                    if (!replaceEnded) document.EndReplace();
                }
            }
            
        }

        /// <summary>
        /// Wraps the full run in a BeginWork/EndWork progress block and passes null as the element.
        /// </summary>
        public override void DoExecWjtz() {
            wc.BeginWork("运行中....");
            try {
                DoExecWjtz(null);
            }
            finally {
                wc.EndWork();
            }
        }
        /// <summary>
        /// Opens and closes a replace block around a CallDbars refresh, then selects the row view.
        /// </summary>
        public override void UndoExecWjtz(Element element) {
            using (new UI.ControlsStyle()) {
                try {
                    document.BeginReplace();

                    document.CallDbars();
                } finally {
                    document.EndReplace();
                    document.Element.Select(ElementKind.Row);
                }
            } 
        }
        /// <summary>
        /// Syncs the files in SyncFilePaths. A file's spec is a comma list; after SyncFilesName is
        /// dropped, each remaining token must be "-", empty, or contained in ProVersionCode. For
        /// example, spec "GD,-" qualifies when the code is "GD2013". The callback keeps the check
        /// box it receives, which is clicked after the prompt when one was given.
        /// </summary>
        public override void ExecSyncFile() {
            DevExpress.XtraEditors.CheckEdit edit = null;
            SyncFileX(SyncFilePaths.Values.Select(x => x.Value).ToArray(),(spec) => {
                return spec.Split(',').Except(new[] { SyncFilesName }).All((x =>x=="-"|| x.IsNullOrEmpty()||curXm.PublicContext.ProVersionCode.Contains(x)));
            },(item) => edit = item);
            "请选择文件同步功能所在工程项目".Info();
            if (edit!=null) edit.PerformClick();

        }
    }
    /// <summary>
    /// One child of XSREVERSE/DE. DEBH is the replacement prefix taken from the BH attribute, DEMC
    /// comes from MC, and Type is the element name.
    /// </summary>
    public class RgfXsInvertDeItem {
        public string DEBH {
            get => debh;
            set => debh = value;
        }
        string debh;
        public string DEMC {
            get => demc;
            set => demc = value;
        }
        string demc;
        public string Type {
            get => type;
            set => type = value;
        }
        string type;
    }
    /// <summary>
    /// One CFG entry. BH is a quota code or "0", BL comes from RGBL, DeBhFw from DEBH_FW and JSS
    /// from RGF_JSS. The constructor does not fill MC.
    /// </summary>
    public class RgfXsWjtzCfgItem {

        public string BH {
            get => _BH;
            set => _BH = value;
        }
        string _BH;
        public string DeBhFw {
            get => _DeBhFw;
            set => _DeBhFw = value;
        }
        string _DeBhFw;
        public string MC {
            get => _MC;
            set => _MC = value;
        }
        string _MC;
        public string JSS { 
            get => _JSS;
            set => _JSS = value;
        }
        string _JSS;
        public string BL {
            get => _BL;
            set => _BL = value;
        }
        string _BL;
    }
}
