/*
 * Asks the active document workspace to refresh its expansion view when an app workspace and an
 * active document both exist; otherwise nothing happens.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 清单界面的刷新：模型改了价格后重绘当前工作区的视图（含人材机价格面板）
    /// </summary>
    public static class QDControl
    {
        public static void UpdatePriceClPanel()
        {
            var workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.ActiveDocumentWorkspace;
            if (workspace != null)
            {
                workspace.RefreshActiveExpansionView(true);
            }
        }
    }
}
