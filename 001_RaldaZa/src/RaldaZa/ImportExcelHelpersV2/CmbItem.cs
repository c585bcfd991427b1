/*
 * Reads a drop-down item's name from the Name attribute of a configuration element, using an empty
 * string when the attribute is missing.
 */
using System.Xml.Linq;

namespace RaldaZa.ImportExcelHelpersV2
{
    /// <summary>
    /// 下拉项(配置节 Cmbitem)
    /// </summary>
    public class CmbItem : XeItem
    {
        public string Name { get; set; }

        public CmbItem(XElement element)
        {
            LoadElement(element);
        }

        public override void LoadElement(XElement element)
        {
            var name = element.Attribute("Name");
            Name = name != null ? name.Value : string.Empty;
        }
    }
}
