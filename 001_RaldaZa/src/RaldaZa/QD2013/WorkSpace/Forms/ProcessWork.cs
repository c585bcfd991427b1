using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// Who starts a piece of work.
    /// </summary>
    public enum StarterKey
    {
        /// <summary>工程计价（预算包计算）</summary>
        ProjectPriceCalc,
    }

    /// <summary>
    /// What a piece of work runs on and who starts it.
    /// </summary>
    public class ProcessWorkInfo
    {
        public IDocumentWorkspace Workspace { get; set; }

        public StarterKey Starter { get; set; }
    }

    /// <summary>
    /// A piece of work on a workspace: the project's calculation, or a check of the project (checkProject) of a kind.
    /// </summary>
    public class ProcessWork : IDisposable
    {
        /// <summary>The work of checking the project.</summary>
        public const string checkProject = "checkProject";

        private readonly IDocumentWorkspace _workspace;
        private readonly string _work;
        private readonly string _examineType;

        public ProcessWork(ProcessWorkInfo info)
        {
            _workspace = info.Workspace;
        }

        public ProcessWork(IDocumentWorkspace workspace, string work, string examineType)
        {
            _workspace = workspace;
            _work = work;
            _examineType = examineType;
        }

        /// <summary>
        /// Runs the work: the project's calculation (forced), or for a check its problems are told the user.
        /// </summary>
        public void Start()
        {
            if (_work == checkProject)
            {
                var errors = 问题分析窗体.CheckProject(_workspace);
                MessageBoxCheck(errors.Count);
                return;
            }
            _workspace.Calcer.CalcProject(true);
        }

        /// <summary>
        /// Runs the work for the parts given (the calculation does the whole project).
        /// </summary>
        public void Start(List<string> parts)
        {
            Start();
        }

        /// <summary>
        /// Runs the work; waiting for it changes nothing here, as it runs on the caller's thread.
        /// </summary>
        public void Start(bool wait)
        {
            Start();
        }

        private void MessageBoxCheck(int count)
        {
            System.Windows.Forms.MessageBox.Show(count == 0 ? "没有发现问题。" : "发现 " + count + " 个问题。", _examineType ?? "检查");
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Tells the user a calculation failed.
    /// </summary>
    public static class ProcessWorkShow
    {
        public static void CalculatePackageErrorCatch(Exception error)
        {
            System.Windows.Forms.MessageBox.Show("计算失败：" + error.Message, "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
    }
}
