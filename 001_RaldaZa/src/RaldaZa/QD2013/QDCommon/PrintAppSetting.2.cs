/*
 * Keeps static state, an init flag and one ConfigRw, shared by all callers.
 */
using RaldaZa.Framework.Common;

namespace RaldaZa.QD2013.QDCommon
{
    public abstract class PrintAppSetting
    {
        private static bool _inited;
        private static ConfigRw _configRw;
    }
}
