/*
 * Imports a fee template from a local file inside one workspace action. isEdit is cleared and
 * offLineMode is reloaded from the user config. Only in offline mode is a file picked with the
 * cxjfmb filter and loaded into Store.config, together with the composite-price table's fee items
 * when that table exists. A cancelled pick or a file that is not a template returns null;
 * otherwise, including when not offline, 径取费 is upgraded and a memento returned.
 */
using RaldaZa.UIControl;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.FeeConfig;
using System.Security.Cryptography;
using System.ServiceModel;

namespace RaldaZa.QD2013.取费设置.Actions.Derived_Actions.综合单价
{
    /// <summary>
    /// 导入命令
    /// </summary>
    [Cmd("取费设置.导入")]
    public class 导入 : FeeConfigViewAction
    {
        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="workspace">当前工作空间</param>
        /// <returns>历史备忘</returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return workspace.DoAction(work =>
            {
                DocumentView.QdGridView.ClearSelection();
                string filter = LayoutSerializer.FileFilter("cxjfmb");
                string path;
                //***1. 导入规范/标准模板
                {
                    Store.isEdit = false; //当导入模板时，就不用判断是否费用汇总表修改了
                    // The cast requires the stored config value to be a boolean.
                    Store.offLineMode = (bool)RaldaZa.Cloud.UserInfoManage.GetConfig("offLineMode");
                    if (Store.offLineMode)
                    {
                        if (!workspace.OP.LoadFile(filter, out path))
                        {
                            return null;
                        }
                        // The chosen template file's lists replace the lists of the same code; a file
                        // that is no template is said so and changes nothing.
                        if (!FeeConfigFileIO.Load(Store.config, path, Store.Zhdj_Table == null ? null : Store.Zhdj_Table.FyItems))
                        {
                            System.Windows.Forms.MessageBox.Show("所选文件不是取费模板文件：" + path, "导入");
                            return null;
                        }
                        // The template display is refreshed only after a successful load.
                        Store.RefreshMBShow();
                    }
                }
                师徒关系.current.upgrade(师徒关系.径取费);
                return Store.CreateMemento();
            });
        }
    }
}
