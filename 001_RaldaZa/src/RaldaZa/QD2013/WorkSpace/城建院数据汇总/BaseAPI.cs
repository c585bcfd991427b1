namespace RaldaZa.QD2013.WorkSpace.城建院数据汇总 {
    /// <summary>
    /// 数据中心接口
    /// </summary>
    public class BaseAPI {
        /// <summary>
        /// URL格式
        /// </summary>
        public const string ContentTypeURL = "application/x-www-form-urlencoded";
        /// <summary>
        /// JSON格式
        /// </summary>
        public const string ContentTypeJSON = "application/json";

        /// <summary>
        /// Points at a local port, so calls through it reach only a service on this machine.
        /// </summary>
        internal const string HostUrl = "http://localhost:28241/API";
    }
}
