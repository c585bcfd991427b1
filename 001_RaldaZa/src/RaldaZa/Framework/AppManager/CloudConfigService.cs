using System;
using System.Collections.Generic;

namespace RaldaZa.Framework.AppManager
{
    /// <summary>
    /// The settings the product's service hands out, as key=value lines.
    /// </summary>
    public class CloudConfigService
    {
        public const String ConfigPath = "CloudConfig";

        private readonly Dictionary<String, String> _settings = new Dictionary<String, String>();

        /// <summary>
        /// Replaces the settings with those of the service; throws when it does not answer.
        /// </summary>
        public void Load()
        {
            var text = CloudServiceClient.Get(CloudServiceClient.ServiceUri(false, ConfigPath));
            _settings.Clear();
            foreach (var line in text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var pos = line.IndexOf('=');
                if (pos > 0)
                    _settings[line.Substring(0, pos).Trim()] = line.Substring(pos + 1).Trim();
            }
        }
    }
}
