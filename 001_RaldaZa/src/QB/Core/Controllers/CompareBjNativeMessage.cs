namespace QB.Core.Controllers
{
    /// <summary>
    /// 标价比较's step, posted to the progress window.
    /// </summary>
    public class CompareBjNativeMessage
    {
    }
}
