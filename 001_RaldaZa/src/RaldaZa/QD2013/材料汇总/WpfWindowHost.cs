/*
 * Wraps a control in a form that it fills, and opens forms within a workspace. ImportWindow sets
 * the title and shows the window modelessly, returning at once. It is owned by the workspace only
 * when the workspace is a visible Form.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 承载一个视图的窗口（视图充满窗口），标题为 title
    /// </summary>
    public class WpfWindowHost : Form
    {
        public WpfWindowHost(Control view, string title)
        {
            this.View = view;
            view.Dock = DockStyle.Fill;
            this.Controls.Add(view);
            this.Text = title;
            // The window's client area is sized to the view's size at construction time, so set
            // the view's size before passing it in.
            this.ClientSize = view.Size;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary> 承载的视图 </summary>
        public Control View { get; private set; }
    }

    public static class WorkspaceWindowExpansions
    {
        /// <summary>
        /// 在工作区中打开窗口 window（不等其关闭），标题为 title
        /// </summary>
        public static void ImportWindow(this IDocumentWorkspace workspace, string title, Form window)
        {
            // The title passed here replaces any title the window already had, including one set
            // by WpfWindowHost.
            window.Text = title;
            var owner = workspace as Form;
            // An owned window stays above the workspace and is centred on it; otherwise it opens
            // unowned.
            if (owner != null && owner.Visible)
                window.Show(owner);
            else
                window.Show();
        }
    }
}
