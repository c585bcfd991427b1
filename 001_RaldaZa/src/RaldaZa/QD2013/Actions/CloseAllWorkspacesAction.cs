using System.Linq;
using RaldaZa.Framework.Extension;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.Check;

namespace RaldaZa.QD2013.Actions
{
    /// <summary>
    /// 关闭全部工程
    /// </summary>
    [Cmd("工程.关闭全部")]
    internal sealed partial class CloseAllWorkspacesAction : AppWorkspaceAction
    {
        /// <summary>
        /// True when any document is still dirty after the close pass, meaning at least one project
        /// was left open with changes.
        /// </summary>
        public bool Cancelled { get; private set; }

        /// <summary>
        /// 执行动作。将会在工作空间动作执行管理器中调用。
        /// </summary>
        /// <param name="appWorkspace"></param>
        /// <returns></returns>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            // Selects only documents that have a non-empty BackupFullPath. Workspaces without a
            // document are skipped.
            var arr = appWorkspace.Cast<IDocumentWorkspace>().Where(_ =>
            {
                var doc = _.Document;
                return (doc != null && (!doc.BackupFullPath.IsEmpty()));
            }).ToArray();

            // Before closing, each selected document is named after the template store (see
            // NameAfterTemplates).
            NameAfterTemplates(arr);

            // The helper decides which documents actually close. Only the confirmation text is
            // supplied from here.
            WorkFlowHelper.CloseDocumentsIfNoChanged(appWorkspace, Lang._("C_REQ_CONFIRM_CLOSE"));

            // Evaluated after the close pass, so it reflects only what that pass left open.
            Cancelled = appWorkspace.Cast<IDocumentWorkspace>().Any(_ =>
            {
                var doc = _.Document;
                return (doc != null && doc.DirtyFlags.Dirty);
            });
        }

        /// <summary>
        /// Gives each of the documents the template store's save path for its kind as its file name
        /// and clears FullPathBack. Written in CloseAllWorkspacesAction.Template.cs.
        /// </summary>
        partial void NameAfterTemplates(IDocumentWorkspace[] arr);
    }

    /// <summary>
    /// Closes the whole application workspace, with no check or prompt of its own.
    /// </summary>
    internal sealed class CloseAction : AppWorkspaceAction
    {
        /// <summary>
        /// 执行动作。将会在工作空间动作执行管理器中调用。
        /// </summary>
        /// <param name="appWorkspace"></param>
        /// <returns></returns>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            appWorkspace.Close();
        }
    }
}
