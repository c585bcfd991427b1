using ListViewSorting;
using RaldaZa.QD2013;

namespace PH5AeWxae27YkxA8AMc
{
    /// <summary>
    /// 增加单项工程
    /// </summary>
    [Cmd("目录.增加单项工程")]
    internal class AddSingleProjectCommand : HxTkNIkfSTvUnTDV2Lh
    {
    }
}
