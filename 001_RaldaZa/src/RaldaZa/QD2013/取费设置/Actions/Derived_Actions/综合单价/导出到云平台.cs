/*
 * Opens the export dialog with the store's config turned into a cloud model by
 * ConfigToCloudTemplateModel. No workspace step is made, and null is returned whatever the
 * dialog's result.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.FeeConfig;

namespace RaldaZa.QD2013.取费设置.Actions.Derived_Actions.综合单价
{
    /// <summary>
    /// 导出到云平台命令
    /// </summary>
    [Cmd("取费设置.导出到云平台")]
    public class 导出到云平台 : FeeConfigViewAction
    {
        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="workspace">当前工作空间</param>
        /// <returns>历史备忘</returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ShowExportCloudTemplate(workspace);
            return null;
        }



        private void ShowExportCloudTemplate(IDocumentWorkspace workspace)
        {
            ExportCloudTemplatForm importCloudTempleForm = new ExportCloudTemplatForm(null, Store.ConfigToCloudTemplateModel());
            IDocumentFormActivator.CreateForm(importCloudTempleForm);
            // A Yes result leads to no further step in this method.
            if (importCloudTempleForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
            {

                
            }
        }

    }
}
