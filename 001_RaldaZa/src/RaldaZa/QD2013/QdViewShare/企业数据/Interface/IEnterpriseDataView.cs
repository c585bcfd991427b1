namespace RaldaZa.QD2013.QdViewShare.企业数据.Interface
{
    /// <summary>
    /// 企业数据视图：会员数据导航按表节点类型选出的视图（人工、材料、机械、组价库等），由打开它的窗体显示。
    /// </summary>
    public interface IEnterpriseDataView
    {
    }
}
