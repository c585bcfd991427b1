/*
 * Abstract settings holder with a loaded flag, a static ConfigRw and a private instance.
 */
namespace RaldaZa.QD2013.QDCommon
{
    public abstract class PrintAppSetting
    {
        private static bool loaded;
        private static ConfigRw configRw;
        private static PrintAppSetting instance;
    }
}
