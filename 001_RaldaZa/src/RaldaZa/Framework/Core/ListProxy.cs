namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 挂在对象下的列表代理；取列表的顶层父对象时越过它向上找
    /// </summary>
    public class ListProxy
    {
    }
}
