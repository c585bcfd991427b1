/*
 * Enumerates the recognised feature kinds. None comes first, so it is also default(XmTzItemType).
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工作特征（XmTzItem.Type）的类型；XmTzItem.Type 存其名称
    /// </summary>
    public enum XmTzItemType
    {
        /// <summary>不是下列任何一种（Type 为空或是别的文字）</summary>
        None,
        项目编码,
        项目名称,
        计量单位,
        工程数量,
        工程量,
        数据值,
        数据值_无特殊删除与替换,
        千分比,
        直接费,
        取费专业,
        币种,
        待分配工作特征,
        待分配备选项,
        待分配专业措施特征,
        待分配分项特征,
    }
}
