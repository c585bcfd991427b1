namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 元素和工程的数据版本（V2 的元素用 CompFormula/CompRation，SuperVersion 的工程显示工程量系数后的量）
    /// </summary>
    public enum VersionNumber
    {
        V1,
        V2,
        SuperVersion,
    }
}
