namespace RaldaZa.QD2013.QdViewShare.Check
{
    /// <summary>
    /// 检查common内容提供者
    /// </summary>
    public abstract class ElementCheckCommonAction
    {
    }
}
