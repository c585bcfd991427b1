using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace
{
    /// <summary>
    /// 窗口分组容器
    /// </summary>
    public interface IWorkHelper
    {
        /// <summary>
        /// 清空
        /// </summary>
        void Clear();
        /// <summary>
        /// 添加窗口到组
        /// </summary>
        void AddControl(Control control,string groupName);
    }
}
