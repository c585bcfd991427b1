/*
 * Keeps two readonly string-to-string dictionaries, codes and reverseCodes; readonly fixes the
 * references, not what the dictionaries contain.
 */
using System.Collections.Generic;
using RaldaZa.GDUtils;

namespace RaldaZa.QD2013.QDCommon
{
    public class ClBmCodeHelper
    {
        private readonly Dictionary<string, string> codes;
        private readonly Dictionary<string, string> reverseCodes;
        private static ClBmCodeHelper instance;
    }
}
