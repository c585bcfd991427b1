namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 定额编号匹配帮助类
    /// </summary>
    public class DeBhMatchHelper : XmlConfigHelper<DeBmMatchItem>
    {
    }
}
