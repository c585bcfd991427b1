/*
 * Adds a feature to the active item of the feature view as one composite step. The item is set to
 * show all features. When ShowVersion("309") holds, its JE is scaled by 1 +
 * FeaturesContentPreferenceFloatRate/100, so rate 10 turns 200 into 220. Its ContentFeatrues then
 * go through TzReplace before GetTzValue gives the new feature's text. Save, path-select and
 * grid-reload records are combined; any failure is logged and gives null.
 */
using RaldaZa.QD2013.QDCommon.Utils;
using RaldaZa.QD2013.Model;
using System;

namespace RaldaZa.QD2013.工作特征.Actions.Derived_Actions
{
    [Cmd("工作特征.右移")]
    public class 右移工作特征 : WorkFeaturesViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            try
            {
                var workspaceActiveModel = workspace.GetActiveModel();
                var wfViewFinder = new DocumentViewFinder(workspace);
                var wfViewModel = wfViewFinder.GetActiveDocumentViewModel();
                var xm = ((XmItem)wfViewModel.ActiveXm);
                var fxgc = (Fxgc)xm.ParentFx;
                var xmTz = new XmTzItem();
                xmTz.ParentXm = (XmItem)wfViewModel.ActiveXm;
                xmTz.ParentXm.Showxmtz = XmTzShowType.全部显示;
                var memput = new CompositeHistoryMemento();
                if (GlobalOptions.ShowVersion("309"))
                {
                    xm.JE = (1 + GlobalOptions.GetSngGlobalValue(GlobalOptions.FeaturesContentPreferenceFloatRate) / 100) * xm.JE;
                }

                xm.ContentFeatrues = TzReplace.Replace(xm.ContentFeatrues);
                xmTz.StrTz = GetTzValue(xm, xmTz);
                memput.AddMemento(xmTz.PerformSaveAction());
                memput.AddMemento(new PathSelectMemento(() => xmTz));
                memput.AddMemento(wfViewFinder.GetActiveDocumentView().PerformGridReloadDataAction());
                ShowFeaturesTree();
                return memput;
            }
            catch (Exception ex)
            {
                WriteLog(ex.ToString());
                return null;
            }
        }
    }
}
