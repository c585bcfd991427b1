/*
 * Reports whether the code runs in a designer by asking LicenseManager for the current usage mode.
 */
using System.ComponentModel;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 是否在窗体设计器中运行
    /// </summary>
    public static class DesignModeHelper
    {
        public static bool IsInDesignMode
        {
            get { return LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }
    }
}
