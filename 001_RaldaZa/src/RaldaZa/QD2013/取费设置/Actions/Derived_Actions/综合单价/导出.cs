/*
 * Writes the current fee template config to a .cxjfmb file picked in a save dialog, with
 * 取费模板.cxjfmb offered as the default name.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.取费设置.Actions.Derived_Actions.综合单价
{
    /// <summary>
    /// 导出命令
    /// </summary>
    [Cmd("取费设置.导出")]
    public class 导出 : FeeConfigViewAction
    {
        /// <summary>
        /// 执行：取费模板写成模板文件（*.cxjfmb，所选的文件）；不改工程，不记撤销
        /// </summary>
        /// <param name="workspace">当前工作空间</param>
        /// <returns>历史备忘</returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            string path;
            // A cancelled dialog returns before anything is written.
            if (!workspace.OP.SaveFile(LayoutSerializer.FileFilter("cxjfmb"), "取费模板.cxjfmb", out path))
            {
                return null;
            }
            FeeConfigFileIO.Save(Store.config, path);
            return null;
        }
    }
}
