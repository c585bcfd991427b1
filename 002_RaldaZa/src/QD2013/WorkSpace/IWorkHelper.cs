/*
 * Workspace helper contract to clear its contents and add a WinForms control under a group name.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace
{
    /// <summary>
    /// 应用程序工作空间辅助对象
    /// </summary>
    public interface IWorkHelper
    {
        void Clear();
        void AddControl(Control control, string groupName);
    }
}
