using System.Xml.Linq;
using RaldaZa.QD2013.Model;

namespace DianZiWinform.ZltJi
{
    /// <summary>
    /// 设置默认属性值: a new row takes the values a node gives (each child element names a text property of the
    /// row); a row value already set is kept.
    /// </summary>
    public static class 设置默认属性值
    {
        public static void SetDefaultValue(XmItem xm, XElement node)
        {
            if (xm == null || node == null)
                return;
            foreach (var element in node.Elements())
            {
                var property = typeof(XmItem).GetProperty(element.Name.LocalName);
                if (property != null && property.CanWrite && property.PropertyType == typeof(string)
                    && string.IsNullOrEmpty((string)property.GetValue(xm, null)))
                {
                    property.SetValue(xm, element.Value, null);
                }
            }
        }
    }
}
