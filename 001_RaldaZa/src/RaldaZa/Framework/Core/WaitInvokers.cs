namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// The calls a wait dialog marshals to the thread that owns its form.
    /// </summary>
    public delegate void SetDescriptionInvoke(string description);

    public delegate void SetCaptionInvoke(string caption);

    public delegate void CloseInvoke();
}
