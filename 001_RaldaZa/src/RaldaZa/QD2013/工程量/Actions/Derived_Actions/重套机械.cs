/*
 * After a confirmation whose text depends on FrmMainForm.BbType, rewrites lines of the sub-items
 * under the selected bill items. Each line that passes AllowReplace is looked up by code, first in
 * AssistItems and then in the JJGlobalData.CurJj cache. A found line takes that material's code,
 * name, specification, unit and price. Grouped materials whose group entry has a quantity above 1
 * are left alone. The cache must report ChangeReplace, or nothing changes. No undo step is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.DataCenter;
using RaldaZa.QD2013.QDCommon;
using System.Runtime.Remoting;
using System.Linq;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.DataCenter.DataCache;
using RaldaZa.QD2013.Interface;
using RaldaZa.QD2013.PrjCalc;
using log4net;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    [Cmd("工程量.重套机械")]
    public class 重套机械 : FbfxViewAction
    {
        /// <summary>
        /// GetMaterialData searches this before the library cache. The first entry in any of the
        /// lists whose clybh equals the code wins.
        /// </summary>
        public Dictionary<string, List<JxAssistItem>> AssistItems { get; } = new Dictionary<string, List<JxAssistItem>>();

        /// <summary>
        /// Read on every access, so it always follows JJGlobalData.CurJj.
        /// </summary>
        private IJjDataCache curJxk { get { return JJGlobalData.CurJj; } }

        private bool IsExec { get; set; }
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            this.GetView(workspace);
            //杭州补充定额不需要替换换算后机械，郑州需要包含
            if (FrmMainForm.BbType == BbType.杭州标准 || FrmMainForm.BbType == BbType.北京标准)
            {
                if (!MessageService.AskQuestion("重套机械将会以模糊匹配方式替换所选工程量清单中所有定额子目中的机械数据，是否确定？然后使用本功能时不会替换带“换”字样的机械"))
                    return null;
            }
            else
            {
                if (!MessageService.AskQuestion("重套机械将会以模糊匹配方式替换所选工程量清单中所有定额子目中的机械、换算后机械数据，是否确定？"))
                    return null;
            }

            // Works only on the selected items, not the whole view, and leaves deleted ones out.
            var xms = this.SelectedXmItems.Where(x => !x.Deleted).ToArray();
            if (!xms.Any())
            {
                MessageService.ShowMessage("未发现相关定额子目！");
                return null;
            }
            if (!this.curJxk.ChangeReplace)
            {
                MessageService.ShowMessage("定额库中缺少替换文件或为空");
                return null;
            }

            foreach(var xm in xms)
            {
                foreach(var de in xm.XmItems.Cast<XmItem>())
                {
                    // Only lines accepted by AllowReplace are candidates; the other lines of each
                    // sub-item stay untouched.
                    var cls = de.HLItems.Cast<HLItem>().Where(AllowReplace).ToArray();
                    if (!cls.Any())
                        continue;
                    // The predicate rewrites hl.BH to the material's code as a side effect. ToArray
                    // runs it exactly once; a deferred query would rewrite on every enumeration.
                    var options = cls.Where(
                        (hl) =>
                        {
                            // A code found neither in AssistItems nor in the cache drops the line.
                            var material = this.GetMaterialData(hl.BH);
                            if (material == null)
                                return false;
                            // A grouped material is skipped when its group entry has a quantity
                            // over 1. The group must contain the material's code, or candidate is
                            // null.
                            if (material.Group() != null)
                            {
                                var group = this.GetMaterialData(material.Group().BH);
                                if(group != null)
                                {
                                    var candidate = group.Contents().FirstOrDefault(m => m.BH == material.BH);
                                    if(candidate.SL > 1)
                                        return false;
                                }
                            }
                            hl.BH = material.BH;
                            return true;
                        }
                        ).ToArray();
                    if (!options.Any())
                        continue;
                    // Each kept line is filled from the material of its rewritten code.
                    options.ForEach(ResetHlByAssistFile);
                }
            }
            
            return null;
        }

        /// <summary> 查询工料机文件中是否存在
        /// </summary>
        /// <param name="bh"></param>
        /// <returns></returns>
        private string GetCLYBH(string bh)
        {
            if (!IsExec)
            {
                this.curJxk.LoadData();
                IsExec = true;
            }
            var de = this.curJxk.GetClforbh(bh);
            return null == de ? string.Empty : de.BH;
        }
        #region AllowReplace
        /// <summary>
        /// 判断是否可以替换
        /// </summary>
        /// <param name="hl"></param>
        /// <returns></returns>
        private bool AllowReplace(HLItem hl)
        {
            // Lines of type 归类内容, and lines flagged IsDzyRltClmc or IsTzgf, are never replaced.
            // Otherwise the trimmed code must start with 1-, or start with C and be at most 3
            // characters long: C12 qualifies, while C123 and 2-5 do not.
            var hlCode = hl.BH;

            // 如果是归类的内容：
            if (hl.MaterialType == (int)MaterialType.归类内容 || hl.IsDzyRltClmc || hl.IsTzgf)
                return false;
            // 如果是机械库中存在，且机械费大于或等于人工费+材料费的机械：
            if (hlCode.Trim().StartsWith("1-") || (hlCode.Trim().StartsWith("C") && hlCode.Trim().Length <= 3))
                return true;

            return false;
        }
        #endregion
        private IMaterialData GetMaterialData(string bh)
        {
            // A missing entry, or one whose JObj is null, falls back to curJxk.GetClforbh.
            var jobj = AssistItems.Values.SelectMany(x=>x).FirstOrDefault(x=>x.clybh==bh)?.JObj;
            if(jobj == null)
                jobj = this.curJxk.GetClforbh(bh);
            return jobj;
        }
        #region UpdateSqShDj
        private void UpdateSqShDj(IDocumentWorkspace workspace, HLItem selecthl)
        {
            if (selecthl == null)
                return;

            var curXm = workspace.CurrentData as XmItem;
            var curDe = workspace.CurrentData as XmItem ?? ((workspace.CurrentData as HLItem)?.GetXmItem(workspace.Document));
            curXm.QuantityGuidOp = string.Empty;

            int i = curDe.RefCollections.ToList().FindIndex(x => x.GetElement == selecthl);
            if (i < 0)
                return;

            (curDe.RefCollections.FirstOrDefault(x => x is GclHzItem) as GclHzItem)?.PostData(new NotifyArgs());

            if (CommonHelper.IsRisingRemote((MaterialType)selecthl.MaterialType))
                curDe.postXML = null;

            QdDeStateCalc.RaiseSelfCheck(workspace.Document);
        }
        #endregion
        #region ResetHlByAssistFile
        /// <summary>
        /// 根据辅助参数替换: the line takes the name, specification, unit and price of the machine of
        /// its (new) code in the library
        /// </summary>
        /// <param name="hl"></param>
        private void ResetHlByAssistFile(HLItem hl)
        {
            // A code with no material leaves the line as it is.
            var material = this.GetMaterialData(hl.BH);
            if (material == null)
                return;
            hl.MC = material.MC;
            hl.GG = material.GG;
            hl.DW = material.DW;
            hl.DJ = material.DJ;
        }
        #endregion
    }
}
