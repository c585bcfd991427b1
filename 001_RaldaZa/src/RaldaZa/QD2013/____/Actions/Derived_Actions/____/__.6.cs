namespace RaldaZa.QD2013.取费设置.Actions.Derived_Actions.综合单价
{
    /// <summary>
    /// 粘帖命令
    /// </summary>
    [Cmd("取费设置.粘帖")]
    public class 粘帖 : FeeConfigViewAction
    {
    }
}
