using System.Collections.Generic;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// How the client signs in: automatically, with a licence code, or through the sign-in dialog;
    /// Properties carries what the sign-in takes along (licenseCode).
    /// </summary>
    public class ConfigClient
    {
        private readonly Dictionary<string, string> _properties = new Dictionary<string, string>();

        public bool AutoLogin { get; set; }

        public bool LoginWithLicense { get; set; }

        public Dictionary<string, string> Properties
        {
            get { return _properties; }
        }
    }
}
