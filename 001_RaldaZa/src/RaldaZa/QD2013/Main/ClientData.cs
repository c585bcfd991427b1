using System;
using RaldaZa.Framework.AppManager;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// What the client knows of its user, its lock identity and its settings. Nothing is signed in
    /// and no lock identity is known until ClientService signs in and CheckMyIdent reads the lock.
    /// </summary>
    public static class ClientData
    {
        /// <summary>
        /// The sub-system of the lock that carries the export of the performance record guideline.
        /// </summary>
        public const string 子系统锁_业绩备案导则 = "子系统锁_业绩备案导则";

        /// <summary>
        /// Service 302 of the version: the answers to ration questions.
        /// </summary>
        public const int 服务定额问题解答302 = 302;

        /// <summary>
        /// The user id of nobody signed in.
        /// </summary>
        public const string NoUserId = "-1";

        private static string _userId = NoUserId;

        private static readonly ConfigClient _configClient = new ConfigClient();

        /// <summary>
        /// How fee rates are loaded into a document: 0 the active settings, 2 the default setting.
        /// </summary>
        public static int RateType { get; set; }

        public static string UserId
        {
            get { return _userId; }
            set { _userId = string.IsNullOrEmpty(value) ? NoUserId : value; }
        }

        /// <summary>
        /// The work number of the signed-in user.
        /// </summary>
        public static string GongHao { get; set; }

        /// <summary>
        /// The version of the rations data in use.
        /// </summary>
        public static string TempRatVersion { get; set; }

        /// <summary>
        /// The identity read from the lock, kept as the client's default.
        /// </summary>
        public static IdentInfo DefaultLockIdent { get; set; }

        /// <summary>
        /// The identity of the lock in use.
        /// </summary>
        public static IdentInfo CurrentLockIdent { get; set; }

        /// <summary>
        /// False when the System section's ComponentUpdate is N.
        /// </summary>
        public static bool AllowCheckForUpdate
        {
            get
            {
                string value = SystemIni.GetIni().KeyValue(CommonParam.Constant_Start_Key);
                return !string.Equals(value, CommonParam.Constant_N_Key, StringComparison.OrdinalIgnoreCase);
            }
        }

        public static ConfigClient ConfigClient
        {
            get { return _configClient; }
        }
    }
}
