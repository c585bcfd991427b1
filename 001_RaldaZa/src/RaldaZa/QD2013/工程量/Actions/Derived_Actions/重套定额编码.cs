/*
 * After the user confirms, replaces the code of every sub-item under the view's non-deleted,
 * non-catalog bill items with the ration code that RationNavigationManager returns for it. The
 * DePubHsLog references of every sub-item are first gathered into FrmMainForm.Hslogs, keyed by
 * DBId. No undo step is returned.
 */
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
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Interface;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    /// <summary>
    /// 按定额子目库重套定额单价
    /// </summary>
    [Cmd("工程量.重置定额编码")]
    public class 重套定额编码 : FbfxViewAction
    {
       public RationNavigationManager RationNavigationManager { get; } = new RationNavigationManager();
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var xms = (GetView(workspace) == null ? new List<XmItem>() : AllXmList).Where(x => !x.Deleted && !x.IsCatalog()).ToArray();
            if (!xms.Any())
            {
                MessageService.ShowMessage("未发现可替换定额编码的子目！");
                return null;
            }
            var allDe = xms.SelectMany(x => x.XmItems);
            if (!MessageService.AskQuestion("重置定额编码将会以模糊匹配方式[前5位匹配]替换所选工程量清单中所有定额子目编码为最新编码，是否确定？"))
                return null;
            // Hslogs is cleared first, so it holds only the logs gathered by this run.
            FrmMainForm.Hslogs.Clear();
            foreach(var de in allDe)
            {
                var hss = de.RefCollections.Where(r => r is DePubHsLog).ToArray();
                if (hss.Any())
                    FrmMainForm.Hslogs.Add(de.DBId, new List<IMemento>(hss));
            }
            // Grouping by code means each code is looked up once. A code with no ration keeps all
            // its sub-items unchanged.
            var groups = allDe.GroupBy(p => p.BH);
            foreach(var group in groups)
            {
                var ration = this.RationNavigationManager.GetRationByQdCode(group.Key);
                if (ration == null)
                    continue;
                foreach(var de in group)
                {
                    // Codes accepted by IsEquipmentFee keep their code even when a ration matches.
                    if (CommonHelper.IsEquipmentFee(de.BH))//不修改机械费
                        continue;

                    de.BH = ration.RationBh;
                    // Besides the code, the ration's name and unit are written through the fill
                    // handler, then EntityChanged is posted for the sub-item.
                    de.QdStandardColumnFillHandler.SetRationAttribute(de, de.BH, null, ration.RationMc, ration.RationUnit);
                    de.PostData(new NotifyArgs(de, NotifyType.EntityChanged));
                }
            }
            return null;
        }
    }
}
