namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// An object that knows its parent; QObject.GetParent returns it, or null for an object without one.
    /// </summary>
    public interface IQParent
    {
        object Parent { get; }
    }
}
