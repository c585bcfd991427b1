/*
 * Before a change, files one ElementPropsMemento per feature item of the project, so each item's
 * properties are snapshotted but the list itself is not; a null list records nothing.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// 特征变更的记录
    /// </summary>
    public static class HistoryInserTool
    {
        /// <summary>
        /// 特征变更前记下项目的各特征（报给撤销记录，MementoMonitorVistor），记录的名称为变更种类和用户
        /// </summary>
        public static void TzBgCreateZbBgLogHistoryMementos(XmItem xmItem, string userInfo, string kind)
        {
            GcKeyValueList<XmTzItem> list = XmKeyValueOperation.GetTzxx(xmItem);
            if (list == null)
                return;
            foreach (XmTzItem item in list)
            {
                // Copied to a local so each lambda captures its own item.
                XmTzItem current = item;
                MementoMonitorVistor.Notify(() => new ElementPropsMemento(current));
            }
        }
    }
}
