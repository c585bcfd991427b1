/*
 * Disables a form's controls when the workspace has no open document, leaving only its cancel
 * button usable; when a document is open it changes nothing.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// 窗体控件的屏蔽：工作区没有工程时，窗体中除“取消”外的控件不可用
    /// </summary>
    public class CadLayerControlHelper
    {
        public static CadLayerControlHelper Instance { get; } = new CadLayerControlHelper();

        public void SetControlShield(IDocumentWorkspace workspace, Form form)
        {
            if (workspace != null && workspace.Document != null)
                return;
            // Only top-level controls are disabled; their children become unusable through their
            // disabled parents.
            foreach (Control control in form.Controls)
                control.Enabled = false;
            if (form.CancelButton is Control)
                ((Control)form.CancelButton).Enabled = true;
        }
    }
}
