namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// 定额项: the ration-merge window keeps a list of them per catalog; it reads no member of one.
    /// </summary>
    public class QuotaItems
    {
        public class QuotaItem
        {
        }
    }
}
