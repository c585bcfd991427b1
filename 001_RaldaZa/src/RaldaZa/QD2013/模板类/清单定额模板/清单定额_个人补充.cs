namespace RaldaZa.QD2013.模板类.清单定额模板
{
    /// <summary>
    /// The kind of template the user's own supplementary bills and rations are kept as.
    /// </summary>
    public class 清单定额_个人补充
    {
    }
}
