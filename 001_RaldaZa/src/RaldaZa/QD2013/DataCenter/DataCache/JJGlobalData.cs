/*
 * Holds the current material cache. While none is set, each read of CurJj builds a new
 * XxjDataCache without storing it.
 */
namespace RaldaZa.QD2013.DataCenter.DataCache
{
    /// <summary>
    /// 当前所用的工料机库（按编号取工料机及其价格）：未另设时为信息价库
    /// </summary>
    public static class JJGlobalData
    {
        private static IJjDataCache _curJj;

        public static IJjDataCache CurJj
        {
            get { return _curJj ?? new XxjDataCache(); }
            set { _curJj = value; }
        }
    }
}
