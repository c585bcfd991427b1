namespace RaldaZa.QD2013.Data
{
    /// <summary>
    /// 评价信息集数据库
    /// </summary>
    public class PjxxjDataDb : MyAccessDb<PjxxjDataDb>
    {
    }
}
