using System.Collections.Generic;
using System.Linq;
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
    /// 选项
    /// </summary>
    public class OptionItem : XeItem
    {
        #region Properties
        public string Name { get; set; }

        /// <summary>
        /// 单位工程,单项工程,项目工程
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 当前值(Value 属性以逗号分隔)
        /// </summary>
        public List<object> Value { get; set; }

       #endregion

        #region Construector

        public OptionItem(XElement element)
        {
            LoadElement(element);
        }
        #endregion

        public override void LoadElement(XElement element)
        {
            var name = element.Attribute("Name");
            var key = element.Attribute("Key");
            var value = element.Attribute("Value");
            Name = name != null ? name.Value : string.Empty;
            Key = key != null ? key.Value : string.Empty;
            Value = value != null ? value.Value.Split(',').Cast<object>().ToList() : new List<object>();
        }
    }
}
