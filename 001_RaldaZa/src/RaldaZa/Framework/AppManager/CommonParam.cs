using System;

namespace RaldaZa.Framework.AppManager
{
    /// <summary>
    /// Fixed parameters of the product and the keys of its system settings (SystemIni).
    /// </summary>
    public static class CommonParam
    {
        /// <summary>
        /// The year of this product; a licence of this year or later runs it as the single-user
        /// edition.
        /// </summary>
        public const String ProductYear = "2013";

        /// <summary>
        /// When set, the table templates, calculation rules and XML templates are fetched from the
        /// cloud service on start.
        /// </summary>
        public static bool UpdateDocument = true;

        /// <summary>
        /// Key of the System section whose value N turns the component update on start off.
        /// </summary>
        public const String Constant_Start_Key = "ComponentUpdate";

        public const String Constant_N_Key = "N";

        /// <summary>
        /// Section of the sign-in settings.
        /// </summary>
        public const String Constant_LoginIn_Key = "LoginIn";

        /// <summary>
        /// Present in the sign-in section when waiting usage records are to be pushed on start.
        /// </summary>
        public const String Constant_IsRasieAppDealEventForcefully_Key = "IsRasieAppDealEventForcefully";

        /// <summary>
        /// Section and keys of the service addresses.
        /// </summary>
        public const String Constant_Service_Key = "Service";

        public const String Constant_ServiceUri_Key = "Uri";

        public const String Constant_UpdateServiceUri_Key = "UpdateUri";

        /// <summary>
        /// Address used when the settings name none: this machine, where no service of the product
        /// runs, so every call fails and the caller's catch carries on.
        /// </summary>
        public const String Constant_DefaultServiceUri = "http://127.0.0.1:9";
    }
}
