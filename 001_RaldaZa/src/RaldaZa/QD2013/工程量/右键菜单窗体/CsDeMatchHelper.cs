namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// 措施定额匹配: the ration-update window keeps one; it holds nothing the window reads.
    /// </summary>
    public class CsDeMatchHelper
    {
    }
}
