namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 文件类型 of an open file: a project (建设项目), an engineering (单项/单位工程) or a budget package (预算包).
    /// </summary>
    public enum BmType
    {
        Project,
        Engineering,
        Package,
    }
}
