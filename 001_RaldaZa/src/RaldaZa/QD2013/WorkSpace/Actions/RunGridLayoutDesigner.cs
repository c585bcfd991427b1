using System;
using DevExpress.XtraEditors;
using RaldaZa.UIControl;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Actions
{
    /// <summary>
    /// 运行表格设置
    /// </summary>
    [Cmd("工程.表格设置")]
    internal sealed class RunGridLayoutDesigner : AppWorkspaceAction
    {
        /// <summary>
        /// user32 GetFocus returns the handle of the window with keyboard focus in the calling
        /// thread's message queue, or IntPtr.Zero when there is none.
        /// </summary>
        [DllImport("user32.dll")]
        public extern static IntPtr GetFocus();

        /// <param name="appWorkspace"></param>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            // The table the settings are for is the one holding the keyboard focus.
            cxTreeList treeList = FocusedTreeList(appWorkspace);
            if (treeList == null || string.IsNullOrEmpty(treeList.XmlLayout))
            {
                MessageBox.Show(appWorkspace.AsForm(), "请先点击要设置的表格，再进行表格设置。", "表格设置");
                return;
            }
            using (LayoutDesignerForm form = new LayoutDesignerForm())
            {
                form.TreeList = treeList;
                if (form.ShowDialog(appWorkspace.AsForm()) == DialogResult.OK)
                {
                    treeList.XmlLayout = form.XmlLayout;
                    treeList.Refresh();
                }
            }
        }

        /// <summary>
        /// The tree list holding the focus (GetFocus), or, where user32 is not there, the one that
        /// is the active control of the active project's window.
        /// </summary>
        private static cxTreeList FocusedTreeList(IAppWorkspace appWorkspace)
        {
            Control control = null;
            try
            {
                control = Control.FromChildHandle(GetFocus());
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }
            if (control == null)
            {
                ContainerControl container = appWorkspace.GetActiveDocumentWorkspace() as ContainerControl ?? appWorkspace.AsForm();
                while (container != null && !(control is cxTreeList))
                {
                    control = container.ActiveControl;
                    container = control as ContainerControl;
                }
            }
            while (control != null && !(control is cxTreeList))
                control = control.Parent;
            return (cxTreeList)control;
        }
    }
}
