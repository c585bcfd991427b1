namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// An object that can be told which object holds it.
    /// </summary>
    public interface ISetOwner
    {
        void SetOwner(object owner);
    }

    /// <summary>
    /// An object that knows which object holds it.
    /// </summary>
    public interface IGetOwner
    {
        object GetOwner();
    }
}
