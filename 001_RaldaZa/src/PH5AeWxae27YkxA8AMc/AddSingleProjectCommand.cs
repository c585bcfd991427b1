using ListViewSorting;
using RaldaZa.QD2013;
using RaldaZa.QD2013.UserControls.AccoutDocTree;
using r1iX5Bk5xIAT2q0wT44;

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
