/*
 * Keeps DeInfo records in a readonly dictionary keyed by string.
 */
using System.Collections.Generic;
using RaldaZa.GDUtils;

namespace RaldaZa.QD2013.QDCommon
{
    public class DeBmCodeHelper
    {
        private readonly Dictionary<string, DeInfo> deInfos;
        internal static DeBmCodeHelper instance;
    }
}
