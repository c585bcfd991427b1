using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.Framework.UIBase.Forms;
using RaldaZa.QD2013.QdViewShare.问题分析.Actions;
using cmd=RaldaZa.QD2013.Commands;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class 问题分析窗体 : Form
    {
        private IDocumentWorkspace _workSpace;
        private IEnumerable<DocumentError> _documentErrors;
        private IContainer components;
        private DataGridView dataGridView1;
        private Panel panelBottom;
        private Button btnClose;
        private CheckBox checkBoxAll;
        private DataGridViewCheckBoxColumn colCheck;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colType;
        private DataGridViewTextBoxColumn colDescription;
        private DataGridViewButtonColumn colOperate;
        private Button btnCheck;

        /// <summary>
        /// 工程检查
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            var workSpace = WorkSpaceProvider.Instance.ActiveWorkSpace;
            // With no open document, the window just closes without running a check.
            if (!(workSpace is NullDocumentWorkspace))
            {
                Close();
                // The window is closed before the check starts, so the completion callback returns
                // early when the form has been disposed instead of updating it.
                new CheckProject(workSpace, false, true, 问题分析Categories.QdExam, true, () =>
                {
                    FrameEx.WaitClose();
                    if (IsDisposed)
                    {
                        return;
                    }
                    luckTreeListView1.SetRoot(DocumentErrorInfo.Instance.Root, false, false);
                    Text = luckTreeListView1.GetCountInfo();
                }).Run();
            }
            else
            {
                Close();
            }
        }
    }
}
