namespace RaldaZa.QD2013.取费设置.Actions.Derived_Actions.综合单价
{
    /// <summary>
    /// 导出命令
    /// </summary>
    [Cmd("取费设置.导出")]
    public class 导出 : FeeConfigViewAction
    {
    }
}
