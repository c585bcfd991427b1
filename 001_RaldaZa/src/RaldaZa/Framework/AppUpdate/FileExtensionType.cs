namespace RaldaZa.Framework.AppUpdate
{
    /// <summary>
    /// Kinds of documents the update fetches.
    /// </summary>
    public enum FileExtensionType
    {
        All = 0,
        WebFile = 1,
    }
}
