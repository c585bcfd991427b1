/*
 * Abstract utility keeping a static dictionary of JgFileDb objects keyed by string, plus an
 * internal shared instance.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public abstract class CljgUtils
    {
        private static Dictionary<string, JgFileDb> _JgFileDbs = new Dictionary<string, JgFileDb>();
        internal static CljgUtils SharedInstance;
    }
}
