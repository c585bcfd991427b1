using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    /// <summary>
    /// 计算程序赋值走势
    /// </summary>
    [Cmd("工程量.更新控制价量价")]
    public class 更新控制价量价 : FbfxViewAction
    {        
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // TZType is null for entry from the quantity column. On that path the current item
            // must be an XmItem, because curXm is used unchecked.
            XmItem curXm = workspace.CurItem as XmItem;
            
            #region 受约束破口为进入的设置
            /*
             * 破口为点击工程量量，进行计算程序计算赋值
             * 设计为为TZType为null
             * 比如分部部项计算 TZType为null 进行计算程序计算赋值
             
             */
            if (TZType == null)
            {
                // With TZType null, only the quantity column is recalculated.
                if (Columns == Columns.cs数量)
                {
                    curXm.CalculatedQuantityValue();
                    curXm.PostData(new NotifyArgs(curXm, NotifyType.EntityChanged));
                }
            }
            else
            {
                //计价变量
                if (Columns == Columns.cs价格计算程序)
                {
                    // The price calculation column reloads. Any other column marks ValuationBasis
                    // instead.
                    workspace.ReLoadDataSource(Columns.cs价格计算程序);
                }
                else
                {
                    if (workspace.CurItem is XmItem)
                    {
                        workspace.CurItem.ValuationBasis = true;
                    }
                }
            }
#endregion
            // Unit prices are refreshed for all collections on every path, and then the
            // tax-inclusive unit price column reloads.
            if (workspace.CurItem as XmItem != null)
            {
                List<int> nodeindex = new List<int>();
                workspace.CurItem.GatSpeDataCollection().ForEach(x => nodeindex.Add(workspace.CurItem.GatSpeDataCollection().IndexOf(x)));
                LibTools_Action.UpUnitPrice(workspace, nodeindex);
                
            }
            workspace.ReLoadDataSource(Columns.cs含税单价);
            return null;
        }

    }
}
