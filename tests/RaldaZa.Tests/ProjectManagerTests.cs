/*
 * Drives the project manager form in a throwaway working folder. It makes a folder and a project,
 * copies one project and deletes the copy, then opens fresh forms on a copy of the folder
 * database. Those forms check that what was filed reads back, and that deleting a folder takes its
 * projects out of the database. Message boxes are answered by a timer that clicks them while the
 * blocking click is still running. The working folder is switched for the test and switched back
 * before the temp folder is removed.
 */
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
        /// <summary>Runs the action, answering each message box it shows with its first button (OK).</summary>
        private static void AnsweringOk(Action run)
        {
            // This is a Windows Forms timer, so it ticks on the UI thread and is serviced by the
            // modal loop a message box runs while run() is blocked. Each 50 ms tick clicks
            // whatever box is up, so an action that asks two questions in turn gets both answered.
            // Disposing the timer at the end stops the clicking.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Boxes are found by type name among the open, visible forms. When no box is
                    // up, the tick does nothing.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                    if (box != null)
                        box.Controls.OfType<Button>().First().PerformClick();
                };
                timer.Start();
                run();
            }
        }

        [Fact]
        public void ProjectManager_FilesNewFoldersAndProjects_CopiesAndDeletesProjects_ReadsItAllBack_AndDeletingAFolderDropsItsProjects()
        {
            // A fresh GUID keeps runs apart. The form reads and writes MyProject under the working
            // folder, which is why the working folder is switched to this one.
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
                    // Ending the label edit with cancel set leaves the new folder named 工程1, the
                    // name the later paths are built from.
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
                    // The list is sorted before comparing, so the order in which the copy is
                    // listed does not matter.
                    Assert.Equal(new[] { "副本", "新建工程1" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));

                    // Deleting 副本 (answered OK) moves it to the deleted projects and unfiles it.
                    list.Items.Cast<ListViewItem>().ToList().ForEach(i => i.Selected = i.Text == "副本");
                    AnsweringOk(() => WorkspaceCommandsTests.Field<ToolStripButton>(form, "tsBtnDelete").PerformClick());
                    Assert.Equal(new[] { "新建工程1" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                    Assert.True(File.Exists(Path.Combine(dir, "MyProject", "已删除工程", "副本.gcwj")));
                }

                // Another working folder holding the same folder database: the tree and the files are read back from it.
                Directory.CreateDirectory(Path.Combine(dir, "again", "MyProject"));
                // Only the folder database is copied, not the .gcwj files. Everything the second
                // form shows therefore comes from that database alone.
                File.Copy(Path.Combine(dir, "MyProject", "工程目录.xml"), Path.Combine(dir, "again", "MyProject", "工程目录.xml"));
                Environment.CurrentDirectory = Path.Combine(dir, "again");
                using (var form = new ProjectManagerFrm1())
                {
                    form.Show();
                    RowSelectionTests.Pump();
                    var tree = WorkspaceCommandsTests.Field<TreeView>(form, "tvProjectDirectory");
                    var list = WorkspaceCommandsTests.Field<ListViewEx>(form, "lvProjectFile");
                    // The list follows the selected folder, so seeing 新建工程1 here means the
                    // database still files it under 工程1.
                    Assert.Equal("我的工程\\工程1", tree.SelectedNode.FullPath);
                    Assert.Equal(new[] { "新建工程1" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

                    // Deleting the folder (both questions answered OK) drops it with the projects filed in it.
                    AnsweringOk(() => WorkspaceCommandsTests.Field<ToolStripButton>(form, "tsBtnDeleteDirectory").PerformClick());
                    // The root is selected again so that the list shows the root's projects, and
                    // none are left.
                    tree.SelectedNode = tree.Nodes[0];
                    Assert.Empty(tree.Nodes[0].Nodes);
                    Assert.Empty(list.Items);
                }
                // A third form on the same working folder shows that the deletion was written to
                // the folder database, not only to the second form's tree.
                using (var form = new ProjectManagerFrm1())
                {
                    form.Show();
                    RowSelectionTests.Pump();
                    Assert.Empty(WorkspaceCommandsTests.Field<TreeView>(form, "tvProjectDirectory").Nodes[0].Nodes);
                }
            }
            finally
            {
                // The working folder is restored before the delete, so the temp folder is no
                // longer the working folder when it is removed.
                Environment.CurrentDirectory = oldDir;
                Directory.Delete(dir, true);
            }
        }
    }
}
