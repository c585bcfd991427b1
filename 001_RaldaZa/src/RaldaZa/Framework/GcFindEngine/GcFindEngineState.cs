namespace RaldaZa.Framework.GcFindEngine
{
    /// <summary>
    /// Whether the bill search engine has finished loading.
    /// </summary>
    public enum GcFindEngineState
    {
        NotReady,
        Ready,
    }
}
