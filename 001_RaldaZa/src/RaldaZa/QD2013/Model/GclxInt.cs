namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 分项工程的工程类型
    /// </summary>
    public enum GclxInt
    {
        清单项目 = 0,
        定额子目 = 1,
    }
}
