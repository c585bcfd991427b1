using System;
using RaldaZa.Framework.AppManager;
using RaldaZa.QD2013.Lock;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// The client's system configuration: the System section of System.ini (EasyType,
    /// IfCheckDocDelChar, NeedShowExpirationInfo), the features the signed-in role allows, and the
    /// lock's sub-systems.
    /// </summary>
    public class SystemCfg
    {
        public static readonly SystemCfg Instance = new SystemCfg(SystemIni.GetIni());

        private readonly SystemIni _ini;

        public SystemCfg(SystemIni ini)
        {
            this._ini = ini;
        }

        /// <summary>
        /// 0 hides the central pricing buttons.
        /// </summary>
        public int EasyType
        {
            get { return this.ReadInt("EasyType", 0); }
        }

        /// <summary>
        /// Not 0: an opened document's tree is checked for deleted characters.
        /// </summary>
        public int IfCheckDocDelChar
        {
            get { return this.ReadInt("IfCheckDocDelChar", 0); }
        }

        /// <summary>
        /// Whether the licence's expiry is shown on start (default yes; 0 or N turns it off).
        /// </summary>
        public bool NeedShowExpirationInfo
        {
            get
            {
                string value = this._ini.KeyValue("NeedShowExpirationInfo");
                return value == null || !(value == "0" || string.Equals(value, "N", StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// The features the signed-in role allows, one character ('0' or '1') a feature; null until
        /// someone signs in.
        /// </summary>
        public string RoleAllowFeatures { get; set; }

        /// <summary>
        /// A sub-system is locked unless the lock carries it.
        /// </summary>
        public bool IsRoleFunLocked(string subSystem)
        {
            return !JjLock.CheckId(subSystem);
        }

        private int ReadInt(string key, int defaultValue)
        {
            int value;
            return int.TryParse(this._ini.KeyValue(key), out value) ? value : defaultValue;
        }
    }
}
