using System;
using System.Net;
using System.Reflection;

namespace RaldaZa.Framework.AppManager
{
    /// <summary>
    /// Asks the update service on start for the newest version of the program. Start calls it
    /// without a catch, so a service that does not answer is written to the console and the
    /// program carries on with no update.
    /// </summary>
    public class XP_ProcessForUpdate
    {
        public const String VersionPath = "Version";

        /// <summary>
        /// With isDefaultUri the update service of the system settings is asked.
        /// </summary>
        public XP_ProcessForUpdate(bool isDefaultUri, bool showMessage)
            : this(isDefaultUri ? new SystemIni().GetUri(true) : String.Empty, showMessage)
        {
        }

        public XP_ProcessForUpdate(String uri, bool showMessage)
        {
            if (String.IsNullOrEmpty(uri))
                return;
            try
            {
                var text = CloudServiceClient.Get(uri.TrimEnd('/') + "/" + VersionPath).Trim();
                Version newest;
                if (Version.TryParse(text, out newest))
                {
                    NewestVersion = newest;
                    IsUpdateAvailable = newest > Assembly.GetExecutingAssembly().GetName().Version;
                }
            }
            catch (WebException ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public Version NewestVersion { get; private set; }

        public bool IsUpdateAvailable { get; private set; }
    }
}
