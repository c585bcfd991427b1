namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// 工程信息内容 数据访问层类
    /// </summary>
    public class Listing : BaseSqliteDbDal, RaldaZa.QD2013.Data.Core.Listing.Interface.IListing
    {
        public Listing(string path, string pwd)
            : base(path, pwd)
        { }
    }
}
