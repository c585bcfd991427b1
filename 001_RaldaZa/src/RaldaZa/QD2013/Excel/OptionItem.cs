using System;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Excel
{
    /// <summary>
    /// 可供选择的选项项目
    /// </summary>
    public class OptionItem : XeItem
    {
        /// <summary>
        /// 选项名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 选项列表
        /// </summary>
        public string Items { get; set; }
        /// <summary>
        /// 当前值
        /// </summary>
        public object Value { get; set; }
        /// <summary>
        /// 初始化对象
        /// </summary>
        public OptionItem()
        {
        }
        /// <summary>
        /// 用配置节构造对象
        /// </summary>
        /// <param name="element"></param>
        public OptionItem(XElement element)
        {
            LoadElement(element);
        }
        /// <summary>
        /// 载入配置节
        /// </summary>
        /// <param name="element"></param>
        public override void LoadElement(XElement element)
        {
            // Items is kept as the raw attribute text.
            var items = element.Attribute("Items");
            var name = element.Attribute("Name");
            var value = element.Attribute("Value");


            Name = name != null ? name.Value : string.Empty;
            Items = items != null ? items.Value : string.Empty;
            // Unlike Name and Items, a missing Value attribute leaves null rather than an empty
            // string. When present, the value is held as a string even though the property is
            // object.
            Value = value != null ? value.Value : null;
        }
    }
}
