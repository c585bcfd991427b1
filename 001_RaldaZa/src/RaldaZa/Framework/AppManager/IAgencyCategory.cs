namespace RaldaZa.Framework.AppManager
{
    /// <summary>
    /// The agency category of the application and the event handlers registered for it.
    /// </summary>
    public interface IAgencyCategory
    {
        void RegisterAppEvents(IAppManagerEvents appEvents);
    }
}
