namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 承包人提供的主要材料和设备清单窗体列出的一条材料或设备
    /// </summary>
    public class ContractorVm
    {
    }
}
