namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 对象的编辑状态
    /// </summary>
    public enum EditStatus
    {
        Normal = 0,
        Deleted
    }
}
