namespace RaldaZa.QD2013.Data
{
    /// <summary>
    /// 信息价数据库
    /// </summary>
    public class XxjMaterialDataDb : MyAccessDb<XxjMaterialDataDb>
    {
    }
}
