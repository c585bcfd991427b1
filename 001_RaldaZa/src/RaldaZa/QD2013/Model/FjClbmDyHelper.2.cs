/*
 * A helper holding a mutable current name and a read-only string-to-string dictionary.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public class FjClbmDyHelper
    {
        private string currentName;
        private readonly Dictionary<string, string> codeMap;
    }
}
