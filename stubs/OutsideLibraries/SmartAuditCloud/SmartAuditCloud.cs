// Stands in for the cloud of the smart audit (智慧审核): its web API, its configuration of service names, its
// workgroup permissions, its signed-in user, its database and its web configuration. No cloud can be reached:
// every request is answered with nothing, every permission is refused, no one is signed in, every query finds
// nothing and no configuration value is set.
using System.Threading.Tasks;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// The cloud's web API.
    /// </summary>
    public static class APIHelper
    {
        /// <summary>
        /// Sends a request to the named service; the answer is empty (no cloud answers).
        /// </summary>
        public static Task<string> GetDataAsync(string service, object args)
        {
            return Task.FromResult(string.Empty);
        }
    }

    /// <summary>
    /// The names of the cloud's services and databases.
    /// </summary>
    public static class CloudConfig
    {
        public const string FilterSmartReviewItem = "FilterSmartReviewItem";
        public const string GetBcBbLSGcLiangData = "GetBcBbLSGcLiangData";
        public const string QDFILEDB2022 = "QDFILEDB2022";
    }

    /// <summary>
    /// The cloud's workgroup permissions: every one is refused.
    /// </summary>
    public static class SecurityManager
    {
        public static Task<bool> QueryWorkgroupPermissionAsync(string permission)
        {
            return Task.FromResult(false);
        }
    }

    /// <summary>
    /// A user signed in to the cloud.
    /// </summary>
    public class User
    {
        public string Id { get; set; }

        /// <summary>
        /// The signed-in user: none, as no sign-in is ever accepted.
        /// </summary>
        public static User CurrentUser()
        {
            return null;
        }
    }

    /// <summary>
    /// The cloud's database: every query finds nothing.
    /// </summary>
    public static class DB
    {
        public static object ExecuteScalarAsync(string database, string sql)
        {
            return null;
        }
    }

    /// <summary>
    /// The cloud's web configuration: no value is set.
    /// </summary>
    public static class HyConfigHelper
    {
        public static string GetValue(string key)
        {
            return null;
        }
    }
}
