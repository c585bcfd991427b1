using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.Model.控制价;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// The values of a set of setting items by name; the control-price settings (Kzjsz) are kept
    /// under 输入设置.Core.KzjszKey, made from the items named as its members.
    /// </summary>
    public class CfgItemMemento
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public CfgItemMemento(IEnumerable<CfgItem> items)
        {
            foreach (CfgItem item in items)
            {
                if (item.Element != null && item.Element.Attribute(Constant.CFG_ATTR_NAME) != null && item.Element.Attribute(Constant.CFG_ATTR_VALUE) != null)
                    values[item.Name] = item.Value;
            }
            if (values.ContainsKey("Fbfxkzj") || values.ContainsKey("Cskzj") || values.ContainsKey("Fljsdj") || values.ContainsKey("ReportColor"))
            {
                values[RaldaZa.QD2013.WorkSpace.输入设置.Core.KzjszKey] = new Kzjsz
                {
                    Fbfxkzj = GetValue("Fbfxkzj") as string,
                    Cskzj = GetValue("Cskzj") as string,
                    Fljsdj = GetValue("Fljsdj") as string,
                    ReportColor = GetValue("ReportColor") as string,
                };
            }
        }

        /// <summary>
        /// The value kept under the name; null when there is none.
        /// </summary>
        public object GetValue(string name)
        {
            object value;
            return values.TryGetValue(name, out value) ? value : null;
        }
    }

    public static class CfgItemMementoExtensions
    {
        public static CfgItemMemento GetMemento(this IEnumerable<CfgItem> items)
        {
            return new CfgItemMemento(items);
        }

        /// <summary>
        /// Shows the colour kept as text (#RRGGBB or a colour's name); blank text leaves the editor
        /// as it is.
        /// </summary>
        public static void SetColorMemento(this ColorEdit edit, string color)
        {
            if (!string.IsNullOrWhiteSpace(color))
                edit.Color = ColorTranslator.FromHtml(color);
        }
    }
}
