/*
 * Shows a modal information box titled 提示 with a single OK button, and returns only after the user
 * closes it.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 材料汇总命令的窗体工具
    /// </summary>
    public static class WinFormTls
    {
        /// <summary>
        /// 向用户显示一段操作日志（如找不到对应材料而没有更新的记录），用户确认后返回
        /// </summary>
        public static void ShowLog(string log)
        {
            MessageBox.Show(log, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
