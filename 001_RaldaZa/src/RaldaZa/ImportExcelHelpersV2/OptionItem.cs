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
    public class Optionitem : XeItem
    {
        #region Properties
        public string Name { get; set; }

        /// <summary>
        /// 单位工程,单项工程,项目工程
        /// </summary>
        public string Key { get; set; }

       #endregion

        #region Construector

        /// <summary>
        /// Optionitem, in this casing, is a separate type from the OptionItem held by
        /// ExcelFaConfigHelper.Options, since C# names are case-sensitive.
        /// </summary>
        public Optionitem(XElement element)
        {
            LoadElement(element);
        }
        #endregion

        public override void LoadElement(XElement element)
        {
        }
    }
}
