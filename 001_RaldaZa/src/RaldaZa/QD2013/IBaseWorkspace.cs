namespace RaldaZa.QD2013
{
    /// <summary>
    /// 工作区的共同接口：主工作区（IAppWorkspace）与工程工作区（IDocumentWorkspace）都实现它，
    /// 派发登录、操作员等动态拦截时以它传递当前工作区。
    /// </summary>
    public interface IBaseWorkspace
    {
    }
}
