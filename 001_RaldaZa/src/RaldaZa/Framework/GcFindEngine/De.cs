namespace RaldaZa.Framework.GcFindEngine
{
    /// <summary>
    /// 定额
    /// </summary>
    public class De : Xm
    {
    }
}
