/*
 * Declares fields of a bindable item that implements IXmItem and ICanSetZY: an XML element
 * reference and a flag, both excluded from serialization.
 */
namespace QB.App.Lite.Models
{
    /// <summary>
    /// XXMItem 描述一个XM的信息
    /// </summary>
    internal partial class XXmItem : QB.Fx.BindableBase, QB.Model.IXmItem, QB.Model.ICanSetZY
    {
        /// <summary>
        /// XML节点
        /// </summary>
        [System.NonSerialized]
        readonly System.Xml.Linq.XElement element;

        [System.NonSerialized]
        bool zyxm;
    }
}
