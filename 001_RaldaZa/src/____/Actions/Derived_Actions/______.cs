using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.DataCenter;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.UIControl;
using RaldaZa.QD2013.工程概况.Actions;
using System.Windows.Forms;
using 费用编辑.Forms;
using RaldaZa.Framework;




namespace 费用编辑.Actions.Derived_Actions
{
    /// <summary>
    /// Fills the current sub-project's fee tables from a template. Which branch runs depends on
    /// where the sub-project's template name sits in the sorted MBMC list.
    /// </summary>
    [Cmd("增加默认费用")]
    public class 增加默认费用 : FeeViewAction<IBaseFeeFormExpansion>
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            SetQtfDefaultByMbMc(workspace);
            return null;
        }

        void SetQtfDefaultByMbMc(IDocumentWorkspace workspace)
        {
            var doc = workspace as DocumentWorkspace;
            if (doc == null) return;
            var fxgcRep = doc.GetDockingView<IFxgcRepository>() as IFxgcRepository;
            if (fxgcRep == null) return;
            var currentFxgc = fxgcRep.GetCurrentFxgc();
            var sMbMc = currentFxgc.FbFxTree.Mbmc;
            // The answer is a free-text list of fee column names. The second-entry branch splits
            // it on ',', and the first-entry branch tests names against the whole string.
            var range = FormsExtended.ShowInputBox("费率汇总表", "有哪些费列需要增加费用？", "");
            var equivalent =
                currentFxgc.FyTables.FirstOrDefault(x => x.Qtfylb == QtfyType.其他.GetDescription());
            // Nothing changes unless the sub-project already has a fee table whose category equals
            // the 其他 description.
            if (equivalent == null) return; //不存在其他费用
            var mbs =
                FormsExtended.GetFieldValueFromAndCmd("FyTable", "MBMC").OrderBy(x => x);
            // The three checks are not exclusive. When the list holds one name, that name is both
            // first and last, so both of the first two branches run.
            if (sMbMc == mbs.First())
            {
                GetQtxmMxb(currentFxgc, range, currentFxgc.FyTables, sMbMc);
            }
            if (sMbMc == mbs.Last())
            {
                // Covers every sub-project under the current one's parent.
                var Fxgcs =currentFxgc.ParentTreeItem.Descendants(x => x is Fxgc).Cast<Fxgc>().ToList();
                GetQtxmTdMxb(Fxgcs, currentFxgc.FyTables, sMbMc);
            }
            if (sMbMc == mbs.Skip(1).First())
            {
                // A table is marked 是 when its category contains any entered name as a substring.
                // For example, "AB" contains "A", so entering "A" also marks "AB".
                var list = range.Split(',');
                foreach (var fyTable in currentFxgc.FyTables)
                {
                    var qtfYesOrNo = list.Any(x => fyTable.Qtfylb.Contains(x));
                    fyTable.Isqtf = qtfYesOrNo ? QtfYesOrNoType.是.GetDescription() : QtfYesOrNoType.否.GetDescription();
                    fyTable.Fylx = qtfYesOrNo ? FyType.定额计价费用.GetDescription() : FyType.定额计价费用.GetDescription();
                }
                // Afterwards every sub-project under the same parent is passed to SetParentQTFJSS.
                foreach (var fxgc in currentFxgc.ParentTreeItem.Descendants(x => x is Fxgc).Cast<Fxgc>().ToList())
                {
                    SetParentQTFJSS(fxgc, equivalent);
                }
            }
        }

        /// <summary>
        /// Adds one FyTable per template entry with KeyId 2, in template order. The 是/否 flag comes
        /// from a substring test against the raw input text.
        /// </summary>
        void GetQtxmMxb(Fxgc currentFxgc, string range, List<FyTable> fyTables, string sMbmc)
        {
            var content = TemplateService.Instance.GetTemplateContentByName(sMbmc, RaldaZa.QD2013.TemplateCenter
                .TemplateInfoItem.Exec_Mode.导出不替换数据.GetDescription());
            var json = Newtonsoft.Json.JsonConvert.DeserializeObject<List<QtxmXxFyTable>>(content);
            // Read once before the loop, so every new table is paired with the table that was last
            // before this call, not with one just added.
            var lastOrDefault = currentFxgc.FyTables.LastOrDefault();
            foreach (var qtxmXxFyTable in json.Where(c => c.KeyId == 2))
            {
                var fyTable = new FyTable
                {
                    Qtfylb = qtxmXxFyTable.QtxmMc,
                    Isqtf =
                                (range.Contains(qtxmXxFyTable.QtxmMc) ? QtfYesOrNoType.是 : QtfYesOrNoType.否)
                                    .GetDescription(),
                    Fylx =
                                (range.Contains(qtxmXxFyTable.QtxmMc) ? FyType.定额计价费用 : FyType.定额计价费用)
                                    .GetDescription()
                };
                if (lastOrDefault != null) fyTable.CopyPropertyTo(lastOrDefault);
                // The FyList descendants of each template fee item are recorded under it through
                // SetMemento.AddOnly.
                foreach (var y in qtxmXxFyTable.FbFyTableItems)
                {
                    var descendants = y.Descendants(x => x is FyList);
                    var jsy = y as FyList;
                    foreach (FyList dy in descendants)
                        SetMemento.AddOnly(dy, jsy);
                }
                fyTables.Add(fyTable);
            }
        }

        /// <summary>
        /// For each sub-project, adds the KeyId 2 template entries it lacks. New tables are 否,
        /// 自定义费用 and marked UsedTable.
        /// </summary>
        void GetQtxmTdMxb(List<Fxgc> Fxgcs, List<FyTable> fyTables, string sMbmc)
        {
            if (Fxgcs.Count == 0) return;
            Fxgcs.ForEach(fxgc =>
            {
                // The template is read and deserialized again for each sub-project, so no two
                // sub-projects share table instances.
                var qtxmMxb = TemplateService.Instance.GetTemplateContentByName(sMbmc,
                    RaldaZa.QD2013.TemplateCenter.TemplateInfoItem.Exec_Mode.导出不替换数据.GetDescription());
                var list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<QtxmXxFyTable>>(qtxmMxb);
                List<QtxmXxFyTable> qtxmXxFyTables = list.Where(c => c.KeyId == 2).ToList();
                qtxmXxFyTables.ForEach(qtxmXxFyTable =>
                {
                    // An entry counts as present when an existing category contains its name.
                    if (fxgc.FyTables.FirstOrDefault(c => c.Qtfylb.Contains(qtxmXxFyTable.QtxmMc)) == null)
                    {
                        var fyTable = new FyTable
                        {
                            Qtfylb = qtxmXxFyTable.QtxmMc,
                            Isqtf = QtfYesOrNoType.否.GetDescription(),
                            Fylx = FyType.自定义费用.GetDescription()
                        };
                        var fbFyTableItemFirstOrDefault = fxgc.FyTables.FirstOrDefault(x => x.Isqtf == "是" && x.Qtfc==0);
                        if (fbFyTableItemFirstOrDefault != null)
                        {
                            fyTable.CopyPropertyTo(fbFyTableItemFirstOrDefault);
                        }
                        fyTable.UsedTable = true;
                        fyTable.CopyPropertyTo(fyTables.LastOrDefault());
                        fxgc.FyTables.Add(fyTable);
                    }
                });
                // Runs once per sub-project, after all of its missing tables are added.
                SetParentQTFJSS(fxgc, fyTables.LastOrDefault());
            });
        }
        /// <summary>
        /// Acts only when no descendant sub-project has an empty FyTables list. Fee lists with Csbl
        /// "20" become "1". Tables marked 是 with Qtfc 0 or 1 get SSFYT set to the parent's sum
        /// table through SetMemento, and their properties are then copied onto fee lists whose Id
        /// matches their Ssfyt.
        /// </summary>
        void SetParentQTFJSS(Fxgc fxgc, FyTable fyTable)
        {
            var fxgcs = fxgc.Descendants(x => x is Fxgc && x != fxgc).Cast<Fxgc>().Where(c => !c.FyTables.Any()).ToList();
            if (!fxgcs.Any())
            {
                fxgc.FyListCollection.Where(c => c.Csbl == "20").ForEach(fyList => fyList.Csbl = "1");
                fxgc.FyTables.Where(c => c.Isqtf.Contains("是") && (c.Qtfc == 0 || c.Qtfc == 1)).ForEach(fyTables =>
                {
                    if (fxgc.ParentFxgc != null) SetMemento.SetPropertyValue(fyTables, "SSFYT", fxgc.ParentFxgc.FySumTable);
                    var list = fxgc.FyListCollection.Where(c => c.Id == fyTables.Ssfyt).ToList();
                    list.ForEach(c =>
                    {
                        fyTables.CopyPropertyTo(c);
                    });
                });
            }
        }
    }
}
