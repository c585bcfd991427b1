namespace RaldaZa.Framework
{
    /// <summary>
    /// The buttons shown on start; Init prepares them once.
    /// </summary>
    public interface IButtonShowUp
    {
        void Init();
    }
}
