using System.Collections.Generic;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// Shared state of the bill windows for this run of the program.
    /// </summary>
    public static class CommonUtility
    {
        /// <summary>
        /// The last choices of the 主要项目/主要材料 marking window (key → value), read back when it opens again.
        /// </summary>
        public static ChoiceMemory LastZhushi { get; } = new ChoiceMemory();
    }

    /// <summary>
    /// Remembered choices by key, each read back as the type it was stored as.
    /// </summary>
    public class ChoiceMemory : Dictionary<string, object>
    {
        public bool TryGetValue<T>(string key, out T value)
        {
            object stored;
            if (base.TryGetValue(key, out stored) && stored is T)
            {
                value = (T)stored;
                return true;
            }
            value = default(T);
            return false;
        }
    }
}
