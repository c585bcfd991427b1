using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// 从模板项目取特征
    /// </summary>
    public static class ModuleTemplateParseTool
    {
        /// <summary>
        /// 把模板行（templateNode）所属项目的特征（only 不为空时只有它）依次复制到 target 的特征列表最后，
        /// 各为顶层特征，键接着 target 的编号；模板或目标为空时不做任何事
        /// </summary>
        public static void LoadTheXmItemFromTempleCloneWithSortAndClassIdType(Element templateParent, XmItem target, TreeListNode templateNode, XmTzItem only)
        {
            // A group or branch row names its item in its TzKey (kept when the view shows another item).
            XmItem template = templateNode == null ? null : templateNode.Tag is TzKey ? ((TzKey)templateNode.Tag).XmItem : templateNode.GetValue(WorkfeaturesTreelst.CoulmsValue.XMBH.ToString()) as XmItem;
            GcKeyValueList<XmTzItem> source = XmKeyValueOperation.GetTzxx(template);
            if (target == null || source == null)
                return;
            foreach (XmTzItem item in source.Where(p => only == null || p == only).ToList())
            {
                XmTzItem copy = SetXmItemWhenNodeInsertAction.SetXmItemWhenNodeInsert(target, null, item.MC);
                copy.Ms = item.Ms;
                copy.Type = item.Type;
                copy.Unit = item.Unit;
                copy.Text = item.Text;
            }
        }
    }
}
