/*
 * Runs commands that open modal dialogs and then checks the project. RunAnswered starts a WinForms
 * timer before the command, and while the command's dialog runs its modal message loop, the
 * timer's ticks find the dialog and answer it as a user would. Each test then looks at the catalog
 * tree, the dirty flag, the saved file or the item's feature text. Each finally block closes the
 * shown view and deletes any temp file, so the shared app is left as it was found.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkFeatures.Forms;
using RaldaZa.QD2013.WorkSpace.工程目录;
using RaldaZa.QD2013.工作特征;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The dialogs the built commands open, followed end to end: the command run as the program runs it, its form answered as a user does, then the project looked at (the view, the unsaved mark, the file after a save and open).
    /// </summary>
    public class DialogJobsTests
    {
        /// <summary>
        /// Answers the next visible form of type T with the answer given, while the command runs.
        /// </summary>
        internal static void RunAnswered<T>(Action run, Action<T> answer) where T : Form
        {
            // This is a WinForms timer, so Tick runs on the UI thread inside the message loop that
            // the command's modal dialog pumps; the 50 ms interval polls until the dialog is
            // visible.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Only a visible form counts, so a form of type T that exists but is not yet
                    // shown is passed over until a later tick.
                    T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (form == null) return;
                    // Stopping before answering makes the answer run once, even if answering pumps
                    // messages that let more ticks fire. If no form of type T ever shows, the
                    // timer keeps ticking until run returns and the using disposes it.
                    timer.Stop();
                    answer(form);
                };
                timer.Start();
                // run blocks here until the command and its dialog finish, which is why the answer
                // has to come from the timer.
                run();
            }
        }

        [Fact]
        public void AddSubItem_OnAShownProject_CancelLeavesTheProject_OkAddsTheNamedWorkUnsavedShownAndKept()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "分项1", out wall);
            // A GUID in the name keeps repeated runs from sharing a file; the document extension
            // lets the save and DocumentUtils.Load treat it as a project.
            string path = Path.Combine(Path.GetTempPath(), "raldaza-add-sub-item-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            try
            {
                // With 分项1 active, the new work is added under unit 单位1, which is where the
                // asserts look.
                workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "分项1");
                RunAnswered<AddFXGCName>(() => WorkspaceRunnerTests.Run("目录.增加分项工程", workspace), form =>
                    ((Button)form.Controls["btnCancel"]).PerformClick());
                // Cancel must leave the unit's works and the dirty flag exactly as they were.
                Assert.Equal(new[] { "分项1", "分项2" }, CatalogCommandsTests.Find(workspace, "单位1").Catalogs.Select(c => c.Name));
                Assert.False(workspace.Document.DirtyFlags.Dirty);

                RunAnswered<AddFXGCName>(() => WorkspaceRunnerTests.Run("目录.增加分项工程", workspace), form =>
                {
                    form.Controls["txtFxgcName"].Text = "分项3";
                    ((Button)form.Controls["btnOK"]).PerformClick();
                });

                // OK marks the document unsaved, makes 分项3 the active catalog and puts a node for
                // it in the catalog view's tree.
                Assert.True(workspace.Document.DirtyFlags.Dirty);
                Assert.Same(CatalogCommandsTests.Find(workspace, "分项3"), workspace.ActiveCatalog);
                var view = workspace.Controls.OfType<GcCatalogView>().Single();
                Assert.NotNull(view.tlCatalogs.FindNode(n => view.tlCatalogs.GetTagByNode<GcCatalog>(n).Name == "分项3"));
                // Giving the document a file name lets miSave write to the temp path; loading that
                // file into a fresh workspace shows 分项3 was kept, after 分项1 and 分项2.
                workspace.Document.FileName = path;
                MainMenu.Click(app, "miSave");
                var opened = new DocumentWorkspace { Document = DocumentUtils.Load(path) };
                Assert.Equal(new[] { "分项1", "分项2", "分项3" }, CatalogCommandsTests.Find(opened, "单位1").Catalogs.Select(c => c.Name));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
            }
        }

        [Fact]
        public void WorkFeatureBatchReplace_FromTheViewOfAProjectsItem_CancelChangesNothing_OkReplacesInTheFeatureText()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            var item = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            item.XmTz = new XmTz { XmTzItems = new GcKeyValueList<XmTzItem>() };
            // A single feature line whose name holds "C20"; GetGCTZText joins name and Ms, giving
            // "C20混凝土:甲".
            item.XmTz.XmTzItems.Add(new XmTzItem { MC = "C20混凝土", Ms = "甲", GC = new KeyValue { Key = "砼" }, ParentGC = new KeyValue { Key = "Root" } });
            CatalogCommandsTests.Find(workspace, "单位1").XmItems.Add(item);
            using (var view = new WorkFeaturesFrm { Workspace = workspace })
            {
                view.XmItem = item;
                // The command acts on the focused feature node, so the first node tagged with an
                // XmTzItem is focused and selected.
                view.TreeList.FocusedNode = view.TreeList.AllNodes().First(node => node.Tag is XmTzItem);
                view.TreeList.SetSelectNodes(true);
                // Cancel runs first so its check sees the original text; OK then replaces C20 with
                // C30 once, both in the item and in the tree's MC cell.
                foreach (bool ok in new[] { false, true })
                {
                    RunAnswered<TextReplaceForm>(() => view.InvokeAction("工作特征.批量替换"), form =>
                    {
                        form.txtFind.Text = "C20";
                        form.txtReplace.Text = "C30";
                        // Setting DialogResult on a modal form closes it with that result, as
                        // pressing the button would.
                        form.DialogResult = ok ? DialogResult.OK : DialogResult.Cancel;
                    });

                    Assert.Equal(ok ? "C30混凝土:甲" : "C20混凝土:甲", item.XmTz.GetGCTZText());
                    Assert.Equal(ok ? "C30混凝土" : "C20混凝土", view.TreeList.FocusedNode.GetValue("MC"));
                }
            }
        }

        [Fact]
        public void RelatedItemsQuery_FromTheMaterialSummaryPageOfAShownProject_ListsTheItemsUsingTheSelectedMaterial()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "分项1", out wall);
            try
            {
                // The 分部分项 page is shown first so that 分项1 can be made active; the 材料汇总 page then
                // summarizes that work's materials.
                workspace.ShowArea("分部分项");
                workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "分项1");
                workspace.ShowArea("材料汇总");
                var page = (MaterialSummaryForm)workspace.ActiveExpansionView;
                // The first summary row is selected; the expected list shows it is cement 0401031,
                // used by the wall 010401003001.
                page.OperatingTreeList.SelectNode(page.OperatingTreeList.Nodes[0]);
                string[] listed = null;
                RunAnswered<CodeRelevantWindow>(() => page.InvokeAction("材料汇总.查询相关子目"), form =>
                {
                    // Every row's cells are flattened in order, so the expected array reads
                    // material code and name, then the bill item's code and name.
                    listed = form.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>()
                        .SelectMany(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text)).ToArray();
                    form.Close();
                });

                Assert.Equal(new[] { "0401031", "水泥", "010401003001", "实心砖墙" }, listed);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
    }
}
