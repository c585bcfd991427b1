namespace RaldaZa.QD2013.Model.组价
{
    /// <summary>
    /// 定额汇总的取整方式；Dex.XmHzPropName 的名称与它一一对应，其他名称都归为分部分项取整。
    /// </summary>
    public enum XmHzType
    {
        分部分项取整,
        四舍五入,
        取十门槛调1,
    }
}
