/*
 * Bundles a command outcome with the data it used; either may be null if left unset.
 */
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 视图命令的结果及它取到的数据
    /// </summary>
    public class ViewCommandEventArgs
    {
        public CommandResult CommandResult { get; set; }

        public object Data { get; set; }
    }
}
