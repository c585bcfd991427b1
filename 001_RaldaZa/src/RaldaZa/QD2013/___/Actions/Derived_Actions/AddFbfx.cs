using RaldaZa.Framework.Core;
using RaldaZa.QD2013.DataCenter;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.组价;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDCommon;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.Remoting;
using System.Windows.Forms;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    /// <summary>
    /// 强制修改清单综合单价
    /// </summary>
    [Cmd("工程量.强制修改清单综合单价")]
    public class 强制修改清单综合单价 : FbfxViewAction
    {      
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var curXm = workspace.CurItem as XmItem ;  
            if (curXm == null)
                return null;
            // Entry through QualityTester 1 with a non-zero valuation mode is refused.
            if(curXm.QualityTester == 1 && curXm.SelectOfValuation != 0)
            {
                MessageService.ShowMessage("已确定价走势录入不允许修改单价!");
                return null;
            }
            var nodes = curXm.RefCollections.FirstOrDefault(r => r is XmHz) as XmHz;
            // Mode 0 zeroes every summary row's KzJsljfshOfGcl and notifies.
            if (curXm.SelectOfValuation == 0)
            {
                if (nodes != null)
                {
                    nodes.HZxmList.ForEach(x => x.KzJsljfshOfGcl = 0);
                    nodes.PostData(new NotifyArgs(nodes, NotifyType.EntityChanged));
                }
            }
            // Mode 1 stops unless at least one summary row is non-zero.
            if (curXm.SelectOfValuation == 1 && nodes != null)
            {
                if (nodes.HZxmList.Count(x => x.KzJsljfshOfGcl != 0) == 0)
                {
                    MessageService.ShowMessage("暂无数据！");
                    return null;
                }
            }

            FrmGrJxTkd frmTkd = new FrmGrJxTkd();
            frmTkd.Workspace = workspace as ProjectSplitWorkspace;
            // The currency check applies only to columns other than tax-inclusive unit price and
            // the price calculation program.
            if (this.Columns != Columns.cs含税单价 && this.Columns != Columns.cs价格计算程序 && frmTkd.Currency == "金额币")
            {
                MessageService.ShowMessage("该项目示例不是美元项目！");
                return null;
            }
            workspace.ReLoadDataSource(this.Columns);
            return null;
        }
    }
}
