namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 导则测试匹配帮助类
    /// </summary>
    public class DzTestMatchHelper : XmlConfigHelper<TestMatchItem>
    {
    }
}
