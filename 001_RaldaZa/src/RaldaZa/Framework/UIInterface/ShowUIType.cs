namespace RaldaZa.Framework.UIInterface
{
    /// <summary>
    /// How a component's window is shown when it is loaded with its UI.
    /// </summary>
    public enum ShowUIType
    {
        Normal = 0,
        Top = 1,
    }
}
