using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// 造价调整 (the price adjustment the batch conversion dialog runs).
    /// </summary>
    public static class ZzjsFormBase
    {
        /// <summary>
        /// 造价调整主程序的状态和检查
        /// </summary>
        public static class ZZZJTZZCX
        {
            /// <summary>
            /// 分部分项按清单接受换算: set by the dialog's OK
            /// </summary>
            public static bool QdfbfxIsAcceptQD { get; set; }

            /// <summary>
            /// 所选清单中有负数: a ticked row whose item's quantity is below zero
            /// </summary>
            public static bool QdIsSelectQdMinus(ListView list)
            {
                return list.CheckedItems.Cast<ListViewItem>().Select(row => row.Tag as XmItem).Any(item => item != null && item.SL < 0);
            }

            /// <summary>
            /// 清单中找不到来源 (负数): a listed item of a negative amount
            /// </summary>
            public static bool QdIsTxFindSoureMinus(ListView list)
            {
                return list.Items.Cast<ListViewItem>().Select(row => row.Tag as XmItem).Any(item => item != null && item.HJ < 0);
            }
        }
    }
}
