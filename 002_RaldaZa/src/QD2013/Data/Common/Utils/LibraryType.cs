/*
 * Library kinds; None is 0, so default(LibraryType) is None.
 */
namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// 库类型
    /// </summary>
    public enum LibraryType
    {
        None = 0,
        Quota = 1,
        List = 2,
        Template = 3,
        Guide = 4
    }
}
