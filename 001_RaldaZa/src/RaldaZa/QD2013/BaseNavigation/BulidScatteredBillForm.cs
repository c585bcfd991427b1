/*
 * Finds the first open instance among the application's open forms, or null if there is none;
 * binddgHsAndRe only calls Refresh, which invalidates the form and redraws it.
 */
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 零星清单生成窗体：清单导航改了换算系数后，打开着的它重新显示
    /// </summary>
    public class BulidScatteredBillForm : Form
    {
        /// <summary>
        /// 打开着的零星清单生成窗体；没有时为 null
        /// </summary>
        public static BulidScatteredBillForm GetForm()
        {
            return Application.OpenForms.OfType<BulidScatteredBillForm>().FirstOrDefault();
        }

        /// <summary>
        /// 换算与调整重新显示
        /// </summary>
        public void binddgHsAndRe()
        {
            this.Refresh();
        }
    }
}
