namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 导航视图执行命令时所处的场景
    /// </summary>
    public enum ExecuteScene
    {
        Unknow = 0
    }
}
