/*
 * Runs the project check on the workspace's document through DocumentCheck, in one of two ways
 * chosen by Plan. With no plan, the user picks check items, every check runs, and the document's
 * views are reopened to show the result. With a plan, only the fee check for that plan runs, and
 * it is used for fee totals.
 */
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare;
using RaldaZa.QD2013.QdViewShare.Check;
using RaldaZa.QD2013.工程量.Forms;

namespace RaldaZa.QD2013.Actions
{
    /// <summary>
    /// 检查工程
    /// </summary>
    [Cmd("工程.一键检查")]
    public sealed class DocumentCheckAction : DocumentWorkspaceAction
    {
        private string _plan;

        /// <summary>
        /// 取费方案
        /// </summary>
        private string Plan
        {
            get
            {
                return _plan;
            }
            set
            {
                _plan = value;
            }
        }

        /// <summary>
        /// 一键检查工程
        /// </summary>
        public DocumentCheckAction()
        {
            
        }

        /// <summary>
        /// 以取费方案进行汇总
        /// </summary>
        /// <param name="aPlan"></param>
        public DocumentCheckAction(string aPlan = "")
        {
            // Plan is null with the parameterless constructor and empty here by default;
            // IsNullOrEmpty treats both as a request for the full check.
            Plan = aPlan;
        }

        /// <summary>
        /// 执行动作。将会在工作空间动作执行管理器中调用。
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var document = workspace.Document;
            var documentCheck = new DocumentCheck(document);

            //检查
            if (string.IsNullOrEmpty(Plan))
            {
                var dialog = new CheckItemsForm(document);
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                var success = documentCheck.CheckAll();

                // Closing and reopening the document refreshes its views after CheckAll, and the
                // success box shows only when CheckAll returns true.
                workspace.Close();
                workspace.ViewOpenManager.OpenElement(document);
                workspace.Activate();

                if (success)
                {
                    MessageBox.Show(Constants.RESULT_CHECK_SUCCESS);
                }
            }
            else
            { // 指定方案检查，用于费用汇总
                documentCheck.CheckFy(Plan);
            }

            return null;
        }
    }
}
