using System;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Excel
{
    /// <summary>
    /// 用来表示标准列类型的项目
    /// </summary>
    public class FieldItem : XeItem
    {
        /// <summary>
        /// 字段类型
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 显示类型
        /// </summary>
        public string Caption { get; set; }
        /// <summary>
        /// 匹配模式
        /// </summary>
        public string Match { get; set; }

        /// <summary>
        /// 初始化对象
        /// </summary>
        public FieldItem()
        {
        }
        /// <summary>
        /// 用配置节构造对象
        /// </summary>
        /// <param name="element"></param>
        public FieldItem(XElement element)
        {
            LoadElement(element);
        }
        /// <summary>
        /// 载入配置节
        /// </summary>
        /// <param name="element"></param>
        public override void LoadElement(XElement element)
        {
            // Absent attributes become empty strings, never null. Name is what SheetHelper uses as
            // the value key for a mapped column.
            var name = element.Attribute("Name");
            var caption = element.Attribute("Caption");
            var match = element.Attribute("Match");

            Match = match != null ? match.Value : string.Empty;
            Name = name != null ? name.Value : string.Empty;
            Caption = caption != null ? caption.Value : string.Empty;
        }        
    }
}
