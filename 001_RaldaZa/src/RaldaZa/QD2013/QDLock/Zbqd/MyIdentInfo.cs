using System.Reflection;
using RaldaZa.QD2013.Main;

namespace RaldaZa.QD2013.QDLock.Zbqd
{
    /// <summary>
    /// The major version of the bill-of-quantities client.
    /// </summary>
    public class ZbqdVersion
    {
        public int Version { get; set; }
    }

    /// <summary>
    /// A lock identity of the bill-of-quantities client as the lock gives it: its id and the lock's
    /// information text (infoContent), with the version of the client it runs.
    /// </summary>
    public class MyIdentInfo : IdentInfo
    {
        private readonly string _infoContent;

        private readonly ZbqdVersion _majorZbqdVersion;

        private readonly string _softVersion;

        public MyIdentInfo(string infoContent)
        {
            this._infoContent = infoContent ?? "";
            System.Version version = Assembly.GetExecutingAssembly().GetName().Version;
            this._majorZbqdVersion = new ZbqdVersion { Version = version.Major };
            this._softVersion = version.Minor + "." + version.Build;
            this.clientType = ClientType.Zbqd;
        }

        public string infoContent
        {
            get { return this._infoContent; }
        }

        public ZbqdVersion MajorZbqdVersion
        {
            get { return this._majorZbqdVersion; }
        }

        public string SoftVersion
        {
            get { return this._softVersion; }
        }

        /// <summary>
        /// The lock's information text, with the id.
        /// </summary>
        public string AsString()
        {
            return "锁信息:" + this._infoContent + "\r\n锁Id:" + this.GetId();
        }
    }
}
