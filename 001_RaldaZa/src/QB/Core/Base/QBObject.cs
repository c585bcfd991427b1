namespace QB.Core.Base
{
    /// <summary>
    /// The kinds of object QB's document service hands out (IDocService.GetDoc).
    /// </summary>
    public enum QBObject
    {
        Document,
    }
}
