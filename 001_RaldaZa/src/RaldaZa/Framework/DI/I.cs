using System;

using RaldaZa.Framework.AppManager;
using RaldaZa.Framework.AppManager.Security;
using RaldaZa.Framework.Modality;
using RaldaZa.Framework.Progress;

namespace RaldaZa.Framework.DI
{
    /// <summary>
    /// The program's service locator. I1 to I7 are seven names for one store, so a service
    /// registered through any of them is found through all of them.
    /// </summary>
    public static class I
    {
        private static readonly ServiceLocator Shared = new ServiceLocator();

        public static readonly ServiceLocator I1 = Shared;
        public static readonly ServiceLocator I2 = Shared;
        public static readonly ServiceLocator I3 = Shared;
        public static readonly ServiceLocator I4 = Shared;
        public static readonly ServiceLocator I5 = Shared;
        public static readonly ServiceLocator I6 = Shared;
        public static readonly ServiceLocator I7 = Shared;

        /// <summary>
        /// The program's services are registered before the first lookup, so AppStart.Init finds
        /// every one it asks for. IColorToolSetManager is registered later by AppStart itself.
        /// </summary>
        static I()
        {
            Shared.Register<IComponentModule>(new ComponentModule());
            Shared.Register<IAssistantInterface>(new AssistantInterface());
            Shared.Register<IAppSystemInfo>(new AppSystemInfo());
            Shared.Register<IRcCryptListLimit>(new RcCryptListLimit());
            Shared.Register<INotifyGather>(new NotifyGather());
            Shared.Register<IButtonShowUp>(new ButtonShowUp());
            Shared.Register<IAgencyCategory>(new AgencyCategory());
            Shared.Register<ILMMessageBox>(new LMMessageBox());
        }
    }
}
