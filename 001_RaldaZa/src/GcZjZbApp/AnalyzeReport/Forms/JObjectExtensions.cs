using Newtonsoft.Json.Linq;

namespace GcZjZbApp.AnalyzeReport.Forms
{
    /// <summary>
    /// JSON 对象扩展
    /// </summary>
    public static class JObjectExtensions
    {
        /// <summary>
        /// The object holds a property of that name (false for no object).
        /// </summary>
        public static bool HaveProperty(this JObject obj, string name)
        {
            return obj != null && obj.Property(name) != null;
        }
    }
}
