namespace RaldaZa.Framework.AppManager
{
    /// <summary>
    /// Receives the application manager's notices for one category of work.
    /// </summary>
    public interface IAppManagerEvents
    {
    }
}
