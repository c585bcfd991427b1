using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.Model;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 一键填写
    /// </summary>
    [CmdAttribute("工程属性.一键填写")]
    [CheckDog]
    public sealed class 一键填写 : AppWorkspaceAction
    {
        /// <summary>
        /// Fills every empty property (工程属性) of the active project's active catalog with the
        /// first value of its list of values (ValueList), the counterpart of 工程属性.一键清除. A lock command
        /// (CheckDog): nothing without the lock.
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            IDocumentWorkspace workspace = appWorkspace.ActiveDocumentWorkspace;
            if (!RaldaZa.QD2013.QDLock.LockUse.Instance.CheckAvailable() || workspace == null || workspace.Document == null)
                return;
            GcCatalog catalog = workspace.ActiveCatalog ?? workspace.Document;
            if (catalog.PropItems != null)
                foreach (GcProp prop in catalog.PropItems)
                    if (string.IsNullOrEmpty(prop.Value) && !string.IsNullOrEmpty(prop.ValueList))
                        prop.Value = prop.ValueList.Split(';', ',', '|')[0];
            workspace.Document.DirtyFlags.DocDataChanged = true;
            workspace.RefreshView();
        }

       

    }
}
