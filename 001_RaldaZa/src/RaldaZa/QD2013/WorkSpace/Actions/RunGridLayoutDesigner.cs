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
        }
    }
}
