/*
 * Holds the model objects a feature row's property extensions work with, and the small types they
 * use: an extension list, the unit and exchange-rate row toggle, field-name constants and a
 * permission flag. The context resolves the feature and its work item from one element. Its
 * Property stays null, so code reading it finds no extensions.
 */
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// 特征行的属性扩展：行的特征、它所属的项目和特征属性的扩展
    /// </summary>
    public class PropertyExtensionContext
    {
        public PropertyExtensionContext(Element element)
        {
            this.XmTzItem = element as XmTzItem;
            // A feature yields its ParentXm; a work item yields itself with XmTzItem left null;
            // any other element leaves both null.
            this.XmItem = this.XmTzItem == null ? element as XmItem : this.XmTzItem.ParentXm;
            // The features of this model carry no property extensions.
            this.Property = null;
        }

        public XmItem XmItem { get; private set; }

        public XmTzItem XmTzItem { get; private set; }

        /// <summary>
        /// 特征的属性；没有扩展时为空
        /// </summary>
        public ExtendedProperty Property { get; private set; }
    }

    /// <summary>
    /// 带扩展的特征属性
    /// </summary>
    public class ExtendedProperty
    {
        public ExtendedProperty()
        {
            // The list starts empty rather than null, so callers can add to it at once.
            this.Extension = new List<PropertyExtension>();
        }

        public List<PropertyExtension> Extension { get; private set; }
    }

    /// <summary>
    /// 属性的一个扩展：名称和参数
    /// </summary>
    public class PropertyExtension
    {
        public string Name { get; set; }

        public object Parameter { get; set; }
    }

    /// <summary>
    /// “显示汇率”扩展的参数：特征为币种时显示单位和汇率两行，否则隐藏
    /// </summary>
    public class ShowHlCondition
    {
        public void ShowStateChange(TreeListNode dwNode, TreeListNode hlNode, bool show)
        {
            // A null node is skipped, so one row can be toggled on its own.
            if (dwNode != null)
                dwNode.Visible = show;
            if (hlNode != null)
                hlNode.Visible = show;
        }
    }

    /// <summary>
    /// 工料人材备选项列表的字段
    /// </summary>
    public class GlrcbzjList : Element
    {
        public static class FieldName
        {
            /// <summary>备选项代码</summary>
            public const string BXDM = "BXDM";
            /// <summary>可见项目</summary>
            public const string KJXM = "KJXM";
        }

        public static class KJXMCategory
        {
            /// <summary>备选项</summary>
            public const string bxx = "bxx";
        }
    }

    /// <summary>
    /// 用户权限
    /// </summary>
    public static class UserPopedom
    {
        /// <summary>
        /// 保存外观设置的权限: the program keeps no signed-in user, so none
        /// </summary>
        public static bool WGCZ_WGKZ_NeedSave
        {
            // Returns false on every read, so appearance settings are not saved.
            get { return false; }
        }
    }
}
