namespace RaldaZa.QD2013
{
    /// <summary>
    /// 工程工作区中当前选中的元素（IDocumentWorkspace.Selection）。
    /// </summary>
    public interface IElementSelection
    {
    }
}
