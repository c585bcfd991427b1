namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 清单项目特征的显示方式；XmItem.Showxmtz 未设置时按全部显示。
    /// </summary>
    public enum XmTzShowType
    {
        全部显示,
        部分显示,
        无特征,
    }
}
