namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// ExtensionMethod
    /// </summary>
    public static class ExtensionMethod
    {
    }
}
