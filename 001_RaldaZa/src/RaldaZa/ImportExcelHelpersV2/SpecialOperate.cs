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
    /// 特殊操作标识对象
    /// </summary>
    public class SpecialOperate : XeItem
    {
        #region Properties
        public string Name { get; set; }
        public string HiddenCellValue { get; set; }

        #endregion

        #region Construector
        /// <summary>
        /// Stored in ExcelFaConfigHelper.SpecialOperates under Name. The constructor calls
        /// LoadElement directly rather than through the base constructor.
        /// </summary>
        public SpecialOperate(XElement element)
        {
            LoadElement(element);
        }

        #endregion

        public override void LoadElement(XElement element)
        {
        }

    }
}
