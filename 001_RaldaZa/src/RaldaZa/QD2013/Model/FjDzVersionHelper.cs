/*
 * Compares two version strings as a major number and a minor number, returning 1, -1 or 0 the way
 * a comparer does.
 */
using System;
using System.Runtime.CompilerServices;
using RaldaZa.Framework.Extension;


namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 福建电子版本比较
    /// </summary>
    public class FjDzVersionHelper
    {
        /// <summary>
        /// 福建电子版本比较要求的
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int CompareDzVer(String verA, String verB)
        {
            // A null verA ranks above anything, even another null. A null verB ranks below any
            // non-null verA.
            if (verA == null) return 1;
            if (verB == null) return -1;

            int aMajorVer = (int)verA.AsDecimal(0);
            int bMajorVer = (int)verB.AsDecimal(0);

            if (aMajorVer > bMajorVer)
            {
                return 1;
            }
            if (aMajorVer < bMajorVer)
            {
                return -1;
            }

            // The minor part is the text after the first dot. With "2.10" and "2.9", the majors
            // tie at 2 and the minors compare 10 against 9, giving 1. A string with no dot has
            // minor 0.
            int aMinVer = verA.IndexOf('.') >= 0
                ? (int)verA.Substring(verA.IndexOf('.') + 1).AsDecimal(0)
                : 0;
            int bMinVer = verB.IndexOf('.') >= 0
                ? (int)verB.Substring(verB.IndexOf('.') + 1).AsDecimal(0)
                : 0;

            if (aMinVer > bMinVer)
            {
                return 1;
            }
            else if (aMinVer < bMinVer)
            {
                return -1;
            }

            return 0;
        }
    }    
}
