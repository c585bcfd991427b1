using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.Framework.UIBase;
using RaldaZa.QD2013.ProjectManager.Forms;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// 工程管理器 (ProjectManagerFrm1), which nothing in the program opens: its folders and the project files filed
    /// in them, kept in the folder database of the working folder's MyProject.
    /// </summary>
    public class ProjectManagerTests
    {
        [Fact]
        public void ProjectManager_NewFolderAndNewProjectAreFiledAndListed_QuickCopyListsTheCopy_AndAllIsThereOnReopening()
        {
            string dir = Path.Combine(Path.GetTempPath(), "raldaza-project-manager-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string oldDir = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try
            {
                using (var form = new ProjectManagerFrm1())
                {
                    form.Show();
                    RowSelectionTests.Pump();
                    var tree = WorkspaceCommandsTests.Field<TreeView>(form, "tvProjectDirectory");
                    var list = WorkspaceCommandsTests.Field<ListViewEx>(form, "lvProjectFile");
                    Assert.Equal(new[] { "我的工程" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));

                    WorkspaceCommandsTests.Field<ToolStripSplitButton>(form, "tsBtnNewDirectory").PerformButtonClick();
                    Assert.Equal("我的工程\\工程1", tree.SelectedNode.FullPath);
                    tree.SelectedNode.EndEdit(true);

                    WorkspaceCommandsTests.Field<ToolStripButton>(form, "tsBtnNew").PerformClick();
                    Assert.Equal(new[] { "新建工程1" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                    Assert.True(File.Exists(Path.Combine(dir, "MyProject", "我的工程", "工程1", "新建工程1.gcwj")));

                    list.Items[0].Selected = true;
                    DialogJobsTests.RunAnswered<CopyForm>(() => WorkspaceCommandsTests.Field<ToolStripButton>(form, "tsBtnCopy").PerformClick(), copy =>
                    {
                        copy.Controls["txtName"].Text = "副本";
                        ((Button)copy.Controls["btnOk"]).PerformClick();
                    });
                    Assert.Equal(new[] { "副本", "新建工程1" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
                }

                using (var form = new ProjectManagerFrm1())
                {
                    form.Show();
                    RowSelectionTests.Pump();
                    var tree = WorkspaceCommandsTests.Field<TreeView>(form, "tvProjectDirectory");
                    Assert.Equal("我的工程\\工程1", tree.SelectedNode.FullPath);
                    Assert.Equal(new[] { "副本", "新建工程1" }, WorkspaceCommandsTests.Field<ListViewEx>(form, "lvProjectFile").Items.Cast<ListViewItem>()
                        .Select(i => i.Text).OrderBy(t => t));
                }
            }
            finally
            {
                Environment.CurrentDirectory = oldDir;
                Directory.Delete(dir, true);
            }
        }
    }
}
