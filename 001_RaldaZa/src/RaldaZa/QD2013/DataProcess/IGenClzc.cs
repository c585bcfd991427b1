namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>
    /// 能给出材料组成（人材机）的数据管理类：定额导航（RationNavigationManager）与材料导航（MaterialNavigationManager）
    /// </summary>
    public interface IGenClzc
    {
    }
}
