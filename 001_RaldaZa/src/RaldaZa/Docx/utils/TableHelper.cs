using System.Collections.Generic;

namespace RaldaZa.Docx.utils
{
    public static class TableHelper
    {
        /// <summary>
        /// The value equals one of the values given.
        /// </summary>
        public static bool EqualsAny<T>(T value, params T[] values)
        {
            foreach (T v in values)
                if (EqualityComparer<T>.Default.Equals(value, v))
                    return true;
            return false;
        }
    }
}
