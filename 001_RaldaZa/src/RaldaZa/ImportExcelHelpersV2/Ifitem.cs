/*
 * Holds one condition of a match item: Key comes from the lowercase key attribute, and Value from
 * the selected attribute, which the config helper splits on commas.
 */
using System.Xml.Linq;

/// <summary>
/// 为达到通用性，excel转FA文件
/// 在项目中为TZJ或者进度款时竖向栏目名称为 清单编码 而此次为 编码
/// 现在通过配制实现 将需调整的栏目名称+value写到配制文件中
/// 转换时替换即可
/// </summary>
namespace RaldaZa.ImportExcelHelpersV2
{
    /// <summary>
    /// 判断值
    /// </summary>
    public class Ifitem : XeItem
    {
        public string Match { get; set; }
        public string Key { get; set; }

        public string Value { get; set; }

        public Ifitem(XElement element)
        {
            LoadElement(element);
        }

        public override void LoadElement(XElement element)
        {
            // An element without key leaves Key null, and adding that item to the match item's
            // dictionary then throws.
            if (element.Attribute("key") != null)
            {
                Key = element.Attribute("key").Value;
            }
            if (element.Attribute("selected") != null)
            {
                Value = element.Attribute("selected").Value;
            }
        }
    }
}
