/*
 * Holds one column's layout settings as plain public fields with no logic or validation; ints
 * start at 0 and strings at null until a caller sets them.
 */
namespace RaldaZa.UIControl
{
    /// <summary>
    /// 布局设计器中一列的设置(树节点的 Tag)，保存时写成布局 Xml 中 Column 元素的属性。
    /// fieldName 为 "#FROZEN" 的是冻结分隔行；冻结的列在 caption 后加锁定标记，oldCaption 记原标题。
    /// </summary>
    public class TypeSaveLayoutInfo
    {
        public string fieldName;
        public string caption;
        public string oldCaption;
        public int width;
        public string fixedWidth;
        public int minWidth;
        public int maxWidth;
        public string align;
        public string textAlignment;
        public bool allowEditing;
        public int decimals;
        public string PrecisionName;
        public string editorType;
        public string editorName;
        public string customizationCaption;
        public string autoVisible;
        public string customVar;
        public string customUnit;
        public string summaryType;
        public string formulaTemplate;
        public string lockFlag;
        /// <summary>
        /// columnAbsIndex, displayAbsIndex and parentIndex are separate values, and nothing here
        /// keeps them consistent with one another.
        /// </summary>
        public int columnAbsIndex;
        public int displayAbsIndex;
        public int parentIndex;
    }
}
