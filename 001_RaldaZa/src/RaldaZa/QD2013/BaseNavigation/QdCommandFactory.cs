/*
 * Creates a new command object on every call, returning the first three through their interfaces
 * so callers depend only on those; the last one is returned as its concrete class.
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 定额选择窗口用到的工程命令：定额勘误查找、按定额找工程中的项目、取定额的勘误展示信息、取当前工程
    /// </summary>
    public static class QdCommandFactory
    {
        public static IDekwSearchCommand NewDekwSearchCommand()
        {
            return new DekwSearchCommand();
        }

        public static IGczjFindFromRaIdCommand NewGczjFindFromRaIdCommand()
        {
            return new GczjFindFromRaIdCommand();
        }

        public static IDekwGetRationDisplayInfoCommand NewDekwGetRationDisplayInfoCommand()
        {
            return new DekwGetRationDisplayInfoCommand();
        }

        public static GssrCurQdXmInfoCommand NewGssrCurQdXmInfoCommand()
        {
            return new GssrCurQdXmInfoCommand();
        }
    }
}
