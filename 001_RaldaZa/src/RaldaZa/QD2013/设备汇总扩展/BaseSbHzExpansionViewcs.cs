namespace RaldaZa.QD2013.设备汇总扩展
{
    /// <summary>
    /// 设备汇总扩展视图的基类：放在工程文档工作区里的扩展视图（见 设备汇总.Forms.EquipmentSummaryForm 的同一基类）。
    /// </summary>
    public class BaseSbHzExpansionViewcs : RaldaZa.QD2013.BaseDocumentExpansionView
    {
    }
}
