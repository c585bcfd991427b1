using System.Collections.Generic;

namespace RaldaZa.Framework.AppManager
{
    public class AgencyCategory : IAgencyCategory
    {
        private readonly List<IAppManagerEvents> _appEvents = new List<IAppManagerEvents>();

        /// <summary>
        /// The same handler object is kept once however often it is registered.
        /// </summary>
        public void RegisterAppEvents(IAppManagerEvents appEvents)
        {
            lock (_appEvents)
            {
                if (!_appEvents.Contains(appEvents))
                    _appEvents.Add(appEvents);
            }
        }
    }
}
