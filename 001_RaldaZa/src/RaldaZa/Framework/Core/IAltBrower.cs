namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 以网页显示内容的视图：设置 NavigateUrl 即转到该页
    /// </summary>
    public interface IAltBrower
    {
        string NavigateUrl { get; set; }
    }
}
