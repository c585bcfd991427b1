/*
 * Identity card record with a static lookup of cards by string key, a fixed table of 18 weighting
 * values, and fields for address, birthday, isOld and sex.
 */
namespace RaldaZa.Framework.Core.Common
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Reflection.Emit;

    public class IdentityCard
    {
        /// <summary>
        /// The comparer is CurrentCultureIgnoreCase, so keys that differ only in letter case share
        /// one entry.
        /// </summary>
        private static Dictionary<string, IdentityCard> _Cache = new Dictionary<string, IdentityCard>(StringComparer.CurrentCultureIgnoreCase);
        private static List<int> _weightingFactor = new List<int>(new int[] { 7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2, 1 });
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string address;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime birthday;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isOld;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SexType sex;

        public bool IsOld { get; set; }

        /// <summary>
        /// Two values, Man then Woman, so Man has the underlying value 0.
        /// </summary>
        public enum SexType
        {
            Man,
            Woman
        }
    }
}
