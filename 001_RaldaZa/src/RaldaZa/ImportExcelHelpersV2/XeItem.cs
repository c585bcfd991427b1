using System.Xml.Linq;
using RaldaZa.ImportExcelHelpersV2.Common;

/// <summary>
/// 为达到通用性，excel转FA文件
/// 在项目中为TZJ或者进度款时竖向栏目名称为 清单编码 而此次为 编码
/// 现在通过配制实现 将需调整的栏目名称+value写到配制文件中
/// 转换时替换即可
/// </summary>
namespace RaldaZa.ImportExcelHelpersV2
{
    public class XeItem
    {
        public XeItem()
        {

        }
        /// <summary>
        /// Calls the virtual LoadElement, so an override runs before the derived constructor body
        /// and cannot rely on anything that body sets.
        /// </summary>
        public XeItem(XElement element)
        {
            LoadElement(element);
        }

        public virtual void LoadElement(XElement element)
        { }
    }
}
