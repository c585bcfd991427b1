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
using RaldaZa.QD2013.DataProcess;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    [Cmd("调用其它材料库")]
    public class 调用其它材料库 : FbfxViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (workspace.CurItem as XmItem != null)
            {
                List<int> nodeindex = new List<int>();
                // Collects each collection's index; for 3 collections this gives [0, 1, 2].
                // IndexOf returns the first match, so a repeated reference repeats its index.
                workspace.CurItem.GatSpeDataCollection().ForEach(x => nodeindex.Add(workspace.CurItem.GatSpeDataCollection().IndexOf(x)));
                LibTools_Action.UpUnitPrice(workspace, nodeindex, false);
                workspace.CurItem.ValuationBasis = true;
            }
            // The column is reloaded even when no XmItem is selected.
            workspace.ReLoadDataSource(Columns.cs含税单价);
            return null;
        }
    }
}
