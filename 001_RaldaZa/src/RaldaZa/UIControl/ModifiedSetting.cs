/*
 * Reads the node's fieldName value and returns its ToString text; a null node or a null value
 * gives null, while DBNull becomes its string form.
 */
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// 特征树单元格的取值
    /// </summary>
    public static class ModifiedSetting
    {
        /// <summary>
        /// 节点 fieldName 单元格的文字；节点或单元格为空时为空
        /// </summary>
        public static string GetPropertyValue(XmItem xmItem, XmTzItem xmTzItem, TreeListNode node, string fieldName)
        {
            object value = node == null ? null : node.GetValue(fieldName);
            return value == null ? null : value.ToString();
        }
    }
}
