using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// What an item of a bill list is: a heading (分部, 单项), a bill item (清单) or a ration under a bill item (定额).
    /// </summary>
    public enum XmItemKind
    {
        Project,
        Qingdan,
        Quota,
        /// <summary>An item a pricing made itself (自定义).</summary>
        SelfDefine
    }

    /// <summary>
    /// The file formats of a project.
    /// </summary>
    public enum DocumentFormat
    {
        Bin,
        OpenXml
    }

    /// <summary>
    /// The bill lists of a project's catalogs.
    /// </summary>
    public class DocumentXmLists
    {
        public System.Collections.Generic.List<XmList> Items { get; set; }
    }

    /// <summary>
    /// The key-value data of a project the pricing reads.
    /// </summary>
    public class DocumentKvData
    {
        private readonly Document _document;

        public DocumentKvData(Document document)
        {
            _document = document;
        }

        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>A value kept in the project by name (none: null).</summary>
        public object this[string name]
        {
            get { return _values.TryGetValue(name, out object value) ? value : null; }
            set { _values[name] = value; }
        }

        public string GetString(string name, string defaultValue)
        {
            return this[name] as string ?? defaultValue;
        }

        public bool GetBool(string name, bool defaultValue)
        {
            return this[name] is bool b ? b : defaultValue;
        }

        public AppendixInfo GetAppendixInfo()
        {
            return new AppendixInfo();
        }

        /// <summary>Each bill item with the item above it (null: a top item).</summary>
        public Dictionary<XmItem, XmItem> GetQdRelationWithParentInfo()
        {
            return _document.GetAllRange(new RaldaZa.QD2013.WorkSpace.WorkSpaceAction.Filter<RaldaZa.QD2013.Model.Interface.IXmItem>(), x => x.ItemKind == XmItemKind.Qingdan)
                .ToDictionary(x => x, x => x.Parent as XmItem);
        }
    }

    /// <summary>
    /// The appendix (附录) a project's bill items must come from: none named, so every item is allowed.
    /// </summary>
    public class AppendixInfo
    {
        public bool GetAppendix(string id, out int operation)
        {
            operation = 0;
            return true;
        }
    }
}
