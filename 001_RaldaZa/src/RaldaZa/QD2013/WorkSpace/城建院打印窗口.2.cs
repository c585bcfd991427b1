/*
 * A print window tied to one document workspace that also holds a report builder, a report-file
 * tree list, five buttons and a context menu. Workspace admits only three workspace kinds, and
 * PrjName derives the project name from the stored workspace's file.
 */
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Utility;
using DevExpress.XtraEditors;
using RaldaZa.Extensions.UserControls;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon.Interface;
using RaldaZa.UIControl;


namespace RaldaZa.QD2013.WorkSpace
{
    public class 城建院打印窗口 : Form
    {
        private IReportBuilder reportBuilder;
        /// <summary>
        /// 当前文档工作区。
        /// </summary>
        private IDocumentWorkspace workspace;

        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private Button button1;
        private Button button2;
        private Button button3;
        /// <summary>
        /// Public, so outside code can fill or read the report-file list directly.
        /// </summary>
        public cxTreeList tlReportFile;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private TreeListColumn treeListColumn1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private TreeListColumn treeListColumn2;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private TreeListBand treeListBand1;
        private TreeListBand treeListBand2;
        private Button button4;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private Button button5;

        public string PrjName
        {
            get
            {
                // For a file named Bridge.gs this gives Bridge; it throws NullReferenceException
                // if workspace is null.
                return workspace.File.NameWithoutExtension;
            }
        }

        /// <summary>
        /// 当前文档工作区。
        /// </summary>
        public IDocumentWorkspace Workspace
        {
            get { return workspace; }
            set
            {
                // Only an IDalrenorGsWorkspace, BridgePrjWorkSpace or WaterLandWorkSpace is stored; any
                // other value leaves the previous workspace in place.
                if (value is IDalrenorGsWorkspace || value is BridgePrjWorkSpace || value is WaterLandWorkSpace)
                {
                    // Replaces any earlier workspace, and PrjName then reads from this one.
                    workspace = value;
                }
                else
                {
                    // The message blocks until dismissed, then the window closes instead of
                    // staying open with an unsupported workspace.
                    MessageBox.Show("阿木--很抱歉，打印功能必须从构造项目概算书的文档窗口中进行调用。");
                    this.Close();
                }
            }
        }
    }
}
