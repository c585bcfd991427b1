namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 导则版本匹配帮助类
    /// </summary>
    public class DzVerMatchHelper : XmlConfigHelper<VerMatchItem>
    {
    }
}
