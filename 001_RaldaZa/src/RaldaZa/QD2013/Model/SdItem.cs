namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 审定项目：工作特征可属于它（本程序不建审定项目）
    /// </summary>
    public class SdItem : XmItem
    {
    }
}
