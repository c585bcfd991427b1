namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 文件状态 of an open file: normal, or made by converting a file into a new package, or a converted file whose
    /// check found errors.
    /// </summary>
    public enum GCFileState
    {
        Normal,
        ConvertNewPackage,
        ConvertNewTextError,
    }
}
