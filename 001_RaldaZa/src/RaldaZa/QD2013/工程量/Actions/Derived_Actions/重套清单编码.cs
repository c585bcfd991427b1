/*
 * After confirmation, rewrites the code of each non-deleted, non-catalog bill item of the view
 * whose original code has more than one entry in CommonHelper.qdcodes. The last entry replaces the
 * original-code part and the rest of the code is kept. No undo step is returned.
 */
using System.Linq;
using System.ComponentModel.Composition;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    [Cmd("工程量.重置清单编码")]
    public class 重套清单编码 : FbfxViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var xms = (GetView(workspace) == null ? new System.Collections.Generic.List<XmItem>() : AllXmList).Where(x => !x.Deleted && !x.IsCatalog()).ToArray();
            if (!xms.Any())
            {
                MessageService.ShowMessage("未发现可替换清单编码的子目！");
                return null;
            }

            if (!MessageService.AskQuestion("重置清单编码将会以模糊匹配方式[前7位匹配]重置所选工程量清单中所有清单子目编码，是否确定？"))
                return null;

            // An item is kept only when the code list for its original code exists and holds at
            // least two entries; with none left, the user is told and nothing changes.
            xms = xms.Where(x => 
            {
                var origin = BusinessHelper.GetOriginalQDCode(x.BH);
                var orign_codes = CommonHelper.qdcodes.TryGet(origin);
                return orign_codes != null && orign_codes.Length > 1;
            }).ToArray();
            if (!xms.Any())
            {
                MessageService.ShowMessage("不存在最新的清单编码！");
                return null;
            }

            foreach (var xm in xms)
            {
                var origin = BusinessHelper.GetOriginalQDCode(xm.BH);
                var code = CommonHelper.qdcodes.TryGet(origin).Last();
                // The first origin.Length characters are replaced by the last entry. Example: BH
                // 010101001002 with original 010101001 and last entry 010101002 becomes
                // 010101002002.
                xm.BH = code + xm.BH.Substring(origin.Length);
            }

            return null;
        }
    }
}
