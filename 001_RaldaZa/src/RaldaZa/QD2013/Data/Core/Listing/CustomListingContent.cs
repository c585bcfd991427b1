/*
 * Data access class for listing work-content pricing links, built on BaseSqliteDbDal from a
 * database path and password.
 */
namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// 清单工作内容计价关联 数据访问层类
    /// </summary>
    public class CustomListingContent : BaseSqliteDbDal
    {
        public CustomListingContent(string path, string pwd)
            : base(path, pwd)
        { }
    }
}
