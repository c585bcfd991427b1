using System.IO;
using System.Linq;

namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// Path joining for the fee adjustment's library look-ups.
    /// </summary>
    public static class MiscHelper
    {
        /// <summary>
        /// The parts joined into one path; empty parts are passed over.
        /// </summary>
        public static string CombinePath(params string[] parts)
        {
            return Path.Combine(parts.Where(p => !string.IsNullOrEmpty(p)).ToArray());
        }
    }
}
