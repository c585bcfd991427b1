using RaldaZa.QD2013;
using System.Windows.Forms;

namespace ImportActions
{
    /// <summary>
    /// 导入合并工程
    /// </summary>
    [Cmd("目录.导入(合并)工程")]
    internal class MergeProjectCommand : HxTkNIkfSTvUnTDV2Lh
    {
    }
}
