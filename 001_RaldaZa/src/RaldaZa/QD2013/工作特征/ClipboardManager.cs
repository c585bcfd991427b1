/*
 * Turns the clipboard object into the type a paste asks for: the object itself when it already is
 * that type, else a one-item XmTz built from a copied tree row. AllowPaste tests that same
 * conversion for null, so the two always agree.
 */
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// 剪贴板上复制的数据：工作特征页复制的行（其 Tag 为特征）、一组特征（XmTz）或一条特征信息（Tz）
    /// </summary>
    public static class ClipboardManager
    {
        /// <summary> 剪贴板上有可作 T 粘贴的数据 </summary>
        public static bool AllowPaste<T>(object clipboard) where T : class
        {
            return GetMementoDataSource<T>(clipboard) != null;
        }

        /// <summary> 剪贴板上的数据作 T；不能时为 null。复制的特征行作 XmTz 时，TZ 为其文字 </summary>
        public static T GetMementoDataSource<T>(object clipboard) where T : class
        {
            if (clipboard is T)
                return (T)clipboard;
            TreeListNode node = clipboard as TreeListNode;
            XmTzItem item = node == null ? null : node.Tag as XmTzItem;
            // Rows convert only to XmTz; asking for XmTzItem with a row gives null.
            if (item != null && typeof(T) == typeof(XmTz))
            {
                var tz = new XmTz { XmTzItems = new GcKeyValueList<XmTzItem>(), TZ = item.GetTzText() };
                tz.XmTzItems.Add(item);
                return tz as T;
            }
            return null;
        }
    }
}
