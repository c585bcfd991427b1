/*
 * Adds two lookup helpers for forms: one finds a list view row and scrolls to it, the other
 * flattens a control tree into a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// 清单综合单价反算窗体用的控件查找
    /// </summary>
    public static class FormControlExtensions
    {
        /// <summary>
        /// 列表中第一个满足 match 的行，并使其可见；没有时为 null
        /// </summary>
        public static ListViewItem FindAndStyle(this ListView listView, Func<ListViewItem, bool> match)
        {
            var item = listView.Items.Cast<ListViewItem>().FirstOrDefault(match);
            // EnsureVisible is skipped until the list has a window handle, so the search also
            // works before the form is shown.
            if (item != null && listView.IsHandleCreated)
                item.EnsureVisible();
            return item;
        }

        /// <summary>
        /// 控件所含的各层控件（includeSelf 时连同控件本身）
        /// </summary>
        public static List<Control> GetAllChildControl(this Control control, bool includeSelf)
        {
            var result = new List<Control>();
            if (includeSelf)
                result.Add(control);
            foreach (Control child in control.Controls)
                result.AddRange(child.GetAllChildControl(true));
            return result;
        }
    }
}
