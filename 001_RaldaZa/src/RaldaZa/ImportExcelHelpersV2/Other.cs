/*
 * Reads an XML element into a two-level map, keyed first by each child element's local name and
 * then by that child's attribute local names, and keeps the element's Name attribute apart as
 * Name.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace RaldaZa.ImportExcelHelpersV2
{
    /// <summary>
    /// 其他配置(配置节 Other)
    /// 每个子节点按节点名存一组 属性名-属性值,如 ChangeCaption 下的 Sbfb: 分部分项="..." 
    /// </summary>
    public class Other : Dictionary<string, Dictionary<string, string>>
    {
        /// <summary>
        /// Name 属性,没有时取节点名
        /// </summary>
        public string Name { get; set; }

        public Other(XElement element)
        {
            var name = element.Attribute("Name");
            // For example, an element named Other with no Name attribute and one child
            // ChangeCaption carrying Sbfb gets Name "Other" and this["ChangeCaption"]["Sbfb"] set
            // to that attribute's value.
            Name = name != null ? name.Value : element.Name.LocalName;
            foreach (var child in element.Elements())
            {
                var values = new Dictionary<string, string>();
                foreach (var attribute in child.Attributes())
                {
                    // The indexer is used rather than Add, so a repeated key overwrites and never
                    // throws.
                    values[attribute.Name.LocalName] = attribute.Value;
                }
                // If two children share a name, the later child's attributes replace the earlier
                // child's.
                this[child.Name.LocalName] = values;
            }
        }
    }

    /// <summary>
    /// 期初金额配置节,与 Other 同样读取
    /// </summary>
    public class Qcje : Other
    {
        /// <summary>
        /// Adds nothing, so reading follows the base constructor exactly.
        /// </summary>
        public Qcje(XElement element) : base(element)
        {
        }
    }
}
