/*
 * Runs the work-feature commands end to end. Each test builds an XmItem with features and loads it
 * into a WorkFeaturesFrm, either standalone or as the 工作特征 item page of a shown project's bill
 * page. It then focuses and selects rows, runs a command by its Chinese name, and checks the
 * feature list, the tree rows, the undo history and, where a path is given, the document after it
 * is saved and loaded again. Commands that open modal windows are answered by a WinForms Timer:
 * its Tick runs inside the dialog's message loop, finds the visible form and sets its fields and
 * result. Helpers here and in sibling test classes build projects, pump events, click rows and
 * close views, and shown-app tests close their view in finally whether or not an assertion fails.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkFeatures.Forms;
using RaldaZa.QD2013.工作特征.Actions;
using RaldaZa.QD2013.工作特征;
using RaldaZa.QD2013;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The work-feature (项目特征) page and its commands run from the view of a bill item, and the catalog tree's own editing, then saved and opened.
    /// </summary>
    public class WorkFeatureJobsTests
    {
        /// <summary>
        /// A work-feature view showing an item with the features A, B, C, the row of B focused and selected.
        /// </summary>
        private static WorkFeaturesFrm ViewWithFeatureBFocused(out XmItem xmItem)
        {
            // A new XmTz and an empty GcKeyValueList are set by hand, so the three features added
            // below are the item's only ones.
            xmItem = new XmItem();
            xmItem.XmTz = new XmTz();
            xmItem.XmTz.XmTzItems = new GcKeyValueList<XmTzItem>();
            foreach (string name in new[] { "A", "B", "C" })
                xmItem.XmTz.XmTzItems.Add(new XmTzItem { MC = name });
            // XmItem is assigned once the view exists, and the rows are searched right after, so
            // that assignment is what fills view.TreeList.
            var view = new WorkFeaturesFrm();
            view.XmItem = xmItem;
            // Rows are matched by the XmTzItem in Tag and its MC. The tree also holds rows whose
            // Tag is not a feature, such as the branch row the delete test reaches through
            // ParentNode. First throws if no row matches.
            TreeListNode rowOfB = view.TreeList.AllNodes().First(node => node.Tag is XmTzItem && ((XmTzItem)node.Tag).MC == "B");
            view.TreeList.FocusedNode = rowOfB;
            // Focus alone is not enough, because the commands read the selection. The focused row
            // is also selected with SetSelectNodes(true), and every helper and test that refocuses
            // repeats the pair.
            view.TreeList.SetSelectNodes(true);
            return view;
        }

        /// <summary>
        /// Runs a command by name without menus. The factory builds the action for the name, and
        /// the cast throws if that name yields an action that is not a WorkFeaturesViewAction.
        /// PerformAction(null) returns the history memento, which the tests expect to be non-null
        /// when something changed and null when the command did nothing.
        /// </summary>
        private static IHistoryMemento Run(string command, WorkFeaturesFrm view)
        {
            var action = (WorkFeaturesViewAction)new WorkspaceActionFactory().NewAction(command, 0);
            action.View = view;
            return action.PerformAction(null);
        }

        /// <summary>
        /// Reads MC of every feature in list order, so assertions compare the item's own data
        /// rather than the tree's rows.
        /// </summary>
        private static string[] Names(XmItem xmItem)
        {
            return xmItem.XmTz.XmTzItems.Select(item => item.MC).ToArray();
        }

        [Fact]
        public void WorkFeatureMoveUp_MovesTheFocusedFeatureBeforeItsPredecessorAndRenumbers()
        {
            XmItem xmItem;
            using (WorkFeaturesFrm view = ViewWithFeatureBFocused(out xmItem))
            {
                // A non-null memento means the move was recorded as an undoable step.
                Assert.NotNull(Run("工作特征.上移", view));

                Assert.Equal(new[] { "B", "A", "C" }, Names(xmItem));
                // XH is rewritten from the new positions: B, now first, gets "1", A gets "2" and C
                // keeps "3".
                Assert.Equal(new[] { "1", "2", "3" }, xmItem.XmTz.XmTzItems.Select(item => item.XH).ToArray());
                // The focused row still holds B after the move, so its ParentNode is the branch
                // row grouping the features, and that row's first child must now be B.
                TreeListNode branch = view.TreeList.FocusedNode.ParentNode;
                Assert.Equal("B", ((XmTzItem)branch.Nodes[0].Tag).MC);

                // On the first feature it changes nothing.
                view.TreeList.FocusedNode = branch.Nodes[0];
                // With nothing above the first feature, the command returns null and leaves the
                // order A, B, C moved once and no more.
                Assert.Null(Run("工作特征.上移", view));
                Assert.Equal(new[] { "B", "A", "C" }, Names(xmItem));
            }
        }

        [Fact]
        public void WorkFeatureDelete_WithTheBranchRowSelected_RefusesAndKeepsTheFeatures()
        {
            XmItem xmItem;
            using (WorkFeaturesFrm view = ViewWithFeatureBFocused(out xmItem))
            {
                // Focus goes from B to its parent, the branch row whose Tag is not an XmTzItem,
                // and the selection is reset to that row.
                view.TreeList.FocusedNode = view.TreeList.FocusedNode.ParentNode;
                view.TreeList.SetSelectNodes(true);

                // Assert.Throws matches the exact type, so the command must raise System.Exception
                // itself, not a subclass, with the message checked below.
                var error = Assert.Throws<System.Exception>(() => Run("工作特征.删除", view));

                Assert.Equal("当前节点不是工作特征节点！", error.Message);
                // The refusal comes before anything is removed: all three features remain, in
                // their order.
                Assert.Equal(new[] { "A", "B", "C" }, Names(xmItem));
            }
        }

        /// <summary>
        /// Gives ElementListBandHelper a null runner so that its Band method can be called directly
        /// on a bare tree.
        /// </summary>
        private class ListBand : ElementListBandHelper
        {
            protected override IRuner GetRuner()
            {
                return null;
            }
        }

        [Fact]
        public void ElementListBand_ShowsTheFilteredElementsAndFocusesTheLastIdent()
        {
            // Three elements with Ident 1, 2 and 3, named e1, e2 and e3, each with IsZeroLeaf set.
            var elements = new[] { 1L, 2L, 3L }.Select(ident => new Element { Ident = ident, Name = "e" + ident, IsZeroLeaf = true }).ToList();
            using (var tree = new RaldaZa.UIControl.cxTreeList())
            {
                // The tree gets one visible column bound to Name before the elements are banded
                // into it.
                tree.Columns.AddField("Name").Visible = true;

                // 2L is passed, the filter drops the element with Ident 3, and isKeepTop is false.
                // The expected rows are idents 1 and 2, with 2 focused.
                new ListBand().Band(tree, elements, 2L, element => element.Ident != 3L, isKeepTop: false);

                // Row values are read through Meta.IDENT and come back boxed as long, hence the
                // object[] of 1L and 2L.
                Assert.Equal(new object[] { 1L, 2L }, tree.AllNodes().Select(node => node.GetValue(Meta.IDENT)).ToArray());
                Assert.Equal(2L, tree.FocusedNode.GetValue(Meta.IDENT));
                // FindNodeByIdent(2) must return the very node that holds focus, not merely one
                // with an equal value.
                Assert.Same(tree.FindNodeByIdent(2L), tree.FocusedNode);
            }
        }

        /// <summary>
        /// A work-feature view of an item with the given features (name, type), the row of the first one
        /// focused and selected.
        /// </summary>
        private static WorkFeaturesFrm ViewWithFirstFeatureSelected(out XmItem xmItem, params string[][] features)
        {
            xmItem = new XmItem();
            xmItem.XmTz = new XmTz();
            xmItem.XmTz.XmTzItems = new GcKeyValueList<XmTzItem>();
            // Each pair gives MC and Type. Type takes an enum member's name as text, which is why
            // the tests pass XmTzItemType values through ToString.
            foreach (string[] feature in features)
                xmItem.XmTz.XmTzItems.Add(new XmTzItem { MC = feature[0], Type = feature[1] });
            var view = new WorkFeaturesFrm();
            view.XmItem = xmItem;
            // The first row tagged with a feature is focused, which skips rows such as the branch
            // row that carry other tags.
            view.TreeList.FocusedNode = view.TreeList.AllNodes().First(node => node.Tag is XmTzItem);
            view.TreeList.SetSelectNodes(true);
            return view;
        }

        /// <summary>
        /// Runs 工作特征.批量替换 in the view, its dialog answered with the text to find and its replacement.
        /// </summary>
        private static void ReplaceInView(WorkFeaturesFrm view, string find, string replace)
        {
            // The timer is started before the action because PerformAction blocks inside the modal
            // dialog. A WinForms Timer ticks on the UI thread's message loop, which the dialog
            // keeps running, so the handler can fill in and close the dialog. It looks again every
            // 50 ms until the dialog is visible.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // The dialog is found by its caption 批量替换 among the visible open forms. While it
                // has not appeared, the tick returns and waits for the next one.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "批量替换" && f.Visible);
                if (dialog == null) return;
                // Stopped on the first hit, so the answer is given once and any later dialog with
                // the same caption is left alone.
                timer.Stop();
                // The first TextBox in the dialog's Controls gets the text to find and the last
                // gets the replacement, so this relies on the order in which the dialog holds its
                // boxes.
                dialog.Controls.OfType<TextBox>().First().Text = find;
                dialog.Controls.OfType<TextBox>().Last().Text = replace;
                // Setting DialogResult on a modally shown form closes it, and ShowDialog returns
                // OK to the action.
                dialog.DialogResult = DialogResult.OK;
            };
            timer.Start();
            var action = (WorkFeaturesViewAction)new WorkspaceActionFactory().NewAction("工作特征.批量替换", 0);
            action.View = view;
            action.PerformAction(null);
            // Disposed only after the action returns. If the dialog never appeared, the timer kept
            // ticking until this point.
            timer.Dispose();
        }

        [Fact]
        public void WorkFeatureBatchReplace_OnAUnitFeature_LeavesItAsItIs()
        {
            XmItem xmItem;
            // One feature named m3 whose Type is 计量单位. Replacing m3 by m2 must leave its MC as m3.
            using (WorkFeaturesFrm view = ViewWithFirstFeatureSelected(out xmItem, new[] { "m3", XmTzItemType.计量单位.ToString() }))
            {
                ReplaceInView(view, "m3", "m2");

                Assert.Equal("m3", xmItem.XmTz.XmTzItems[0].MC);
            }
        }

        [Fact]
        public void ShowRules_OnASelectedFeature_SetsItsRuleTipToItsType()
        {
            XmItem xmItem;
            using (WorkFeaturesFrm view = ViewWithFirstFeatureSelected(out xmItem, new[] { "实心砖墙", XmTzItemType.项目名称.ToString() }))
            {
                // 清单特征.显示规则 goes through the same factory and cast as the 工作特征 commands; its
                // memento is not checked.
                Run("清单特征.显示规则", view);

                // The expected Tips is the text of the feature's Type, 项目名称.
                Assert.Equal("项目名称", xmItem.XmTz.XmTzItems[0].Tips);
            }
        }

        [Fact]
        public void BatchReplaceTextWindow_AnUnclosedBracketTypedInAFindBox_FindsNothingInsteadOfThrowing()
        {
            // The window is created but never shown, and its TextBox controls are read in Controls
            // order.
            using (var window = new 特征批量替换文本窗口())
            {
                TextBox[] boxes = window.Controls.OfType<TextBox>().ToArray();

                // Setting Text raises TextChanged while typing would. The two texts open a named
                // group and a character class without closing them, and Record.Exception returns
                // null only when neither assignment throws.
                Assert.Null(Record.Exception(() => boxes[2].Text = "(?<item>墙"));
                Assert.Null(Record.Exception(() => boxes[3].Text = "[M5"));
            }
        }

        /// <summary>
        /// Resolves under the test assembly's base directory to SystemData/DataCommon/默认模式 with the
        /// document extension; ProjectWithItem hands it to creator_ZybgGcmb for each document.
        /// </summary>
        private static readonly string Template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "DataCommon", "默认模式" + FileExtension.Document_Ex);

        /// <summary>
        /// A project made from the shipped template with one unit holding a bill item whose features
        /// (name, value, type) come in as the program's text reader makes them (the value in Ms).
        /// </summary>
        private static DocumentWorkspace ProjectWithItem(string path, out XmItem item, params string[][] features)
        {
            // AppStart.Init(null) runs before the template is read. Global.AppWorkspace, used at
            // the end of this method and by the save helpers, is read only after it.
            AppStart.Init(null);
            Document document = new creator_ZybgGcmb(Template).Do();
            document.FileName = path;
            // document.Add().Add() makes a catalog inside a new top catalog, and the inner one is
            // the unit that receives the item.
            GcCatalog unit = document.Add().Add();
            item = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            item.XmTz = new XmTz { XmTzItems = new GcKeyValueList<XmTzItem>() };
            // Each row gives MC, Ms and Type. GC.Key is the feature's name and ParentGC.Key is
            // "Root", which keeps every feature out of any group; the nesting test later points
            // one ParentGC.Key at a group to put a feature under it.
            foreach (string[] feature in features)
                item.XmTz.XmTzItems.Add(new XmTzItem { MC = feature[0], Ms = feature[1], Type = feature[2], GC = new KeyValue { Key = feature[0] }, ParentGC = new KeyValue { Key = "Root" } });
            unit.XmItems.Add(item);
            // The workspace is never shown; it only pairs the document with the app workspace so
            // commands and saving can reach both.
            return new DocumentWorkspace { Document = document, AppWorkspace = Global.AppWorkspace };
        }

        /// <summary>
        /// Saves through the app's DataProvider to document.FileName, loads the file back and walks
        /// every catalog. Each catalog with items overwrites found with its first item, so with one
        /// unit and one item the result is that item, and it is null when no catalog holds items.
        /// </summary>
        private static XmItem SavedAndOpened(DocumentWorkspace workspace, string path)
        {
            ((DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(workspace.Document);
            XmItem found = null;
            DocumentUtils.Load(path).ForEachDescendants(c => { if (c.XmItems != null && c.XmItems.Count > 0) found = c.XmItems[0]; });
            return found;
        }

        /// <summary>
        /// The item's view with the row of the named feature focused and selected.
        /// </summary>
        private static WorkFeaturesFrm ViewFocusedOn(DocumentWorkspace workspace, XmItem item, string feature)
        {
            // Workspace is set in the initializer, before XmItem fills the tree. The row is
            // matched by MC, and the first match wins if two features share a name.
            var view = new WorkFeaturesFrm { Workspace = workspace };
            view.XmItem = item;
            view.TreeList.FocusedNode = view.TreeList.AllNodes().First(node => node.Tag is XmTzItem && ((XmTzItem)node.Tag).MC == feature);
            view.TreeList.SetSelectNodes(true);
            return view;
        }

        /// <summary>
        /// Answers the forms the command shows while it runs: each message box with the button named
        /// (its text kept in shown), the replace dialog with find/replace.
        /// </summary>
        private static void RunAnswered(Action run, List<string> shown, string button, string find = null, string replace = null)
        {
            // Unlike ReplaceInView, this timer never stops itself. Each tick answers every visible
            // form it recognises, so a command showing several boxes in turn gets each one
            // answered, and the using disposes the timer once run returns.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // The open forms are copied with ToList because answering closes forms, which
                    // changes Application.OpenForms during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    {
                        // A TextReplaceForm gets find and replace in its txtFind and txtReplace
                        // boxes and closes with OK.
                        var replaceForm = form as TextReplaceForm;
                        if (replaceForm != null)
                        {
                            replaceForm.txtFind.Text = find;
                            replaceForm.txtReplace.Text = replace;
                            replaceForm.DialogResult = DialogResult.OK;
                        }
                        else if (form.GetType().Name == "MessageBoxForm")
                        {
                            // The message box's text is read from its non-public msgbox_text field
                            // when the form type has one, and from its caption otherwise. It is
                            // recorded in shown so callers can assert the messages in order.
                            var text = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                            shown.Add(text == null ? form.Text : (string)text.GetValue(form));
                            Button answer = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text == button);
                            // If no button has that text, which includes a null button, the box is
                            // closed instead, and the command still goes on.
                            if (answer != null) answer.PerformClick(); else form.Close();
                        }
                    }
                };
                timer.Start();
                run();
            }
        }

        [Fact]
        public void WorkFeatureValue_ShownInTheView_ReplacedOrTyped_ReachesTheItemsFeatureTextAndTheFile()
        {
            // GetTempFileName yields a unique name. The document goes to that name with the
            // document extension added, and that same path is deleted in finally.
            string path = Path.GetTempFileName() + FileExtension.Document_Ex;
            XmItem item;
            // Two features, 砂浆 with value M5 and 墙厚 with 240, both with an empty Type.
            DocumentWorkspace workspace = ProjectWithItem(path, out item, new[] { "砂浆", "M5", "" }, new[] { "墙厚", "240", "" });
            try
            {
                using (WorkFeaturesFrm view = ViewFocusedOn(workspace, item, "砂浆"))
                {
                    // The Value column of a feature row shows the Ms it was loaded with.
                    Assert.Equal("M5", view.TreeList.FocusedNode.GetValue("Value"));

                    // No button name is given, so any message box is simply closed. The replace
                    // dialog gets M5 to find and M7.5 to put in its place.
                    RunAnswered(() => view.InvokeAction("工作特征.批量替换"), new List<string>(), null, "M5", "M7.5");

                    Assert.Equal("M7.5", view.TreeList.FocusedNode.GetValue("Value"));
                    // GetGCTZText joins name:value pairs with CRLF in list order, so the replaced
                    // 砂浆 value and the untouched 墙厚 both appear.
                    Assert.Equal("砂浆:M7.5\r\n墙厚:240", item.XmTz.GetGCTZText());

                    // A value typed into the 特征值 cell of another feature.
                    view.Show();
                    // The view is shown and the message queue pumped before editing. The IsEditing
                    // assertion below checks that ShowEditor really opened an in-place editor on
                    // the Value cell.
                    Application.DoEvents();
                    view.TreeList.FocusedNode = view.TreeList.FindNodeByTag(item.XmTz.XmTzItems.Last());
                    view.TreeList.FocusedColumn = view.TreeList.Columns.ColumnByFieldName("Value");
                    view.TreeList.ShowEditor();
                    Assert.True(view.TreeList.IsEditing);
                    // EditingValue sets the editor's value and CloseEditor posts it to the row.
                    // The next checks read it back both from the row and from the feature text.
                    view.TreeList.EditingValue = "370";
                    view.TreeList.CloseEditor();
                    Assert.Equal("370", view.TreeList.FocusedNode.GetValue("Value"));
                    Assert.Equal("砂浆:M7.5\r\n墙厚:370", item.XmTz.GetGCTZText());
                }
                // Checked after the view is disposed: the saved and reloaded text must match, so
                // both edits reached the item and not only the tree.
                Assert.Equal("砂浆:M7.5\r\n墙厚:370", SavedAndOpened(workspace, path).XmTz.GetGCTZText());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void CatalogTree_ANodeTheUserClosesOrOpens_StaysSoAfterASaveAndOpen()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // A GUID in the file name keeps this document apart from any other in the temp folder.
            string path = Path.Combine(Path.GetTempPath(), "raldaza-expand-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            DocumentWorkspace dw = MainMenu.NewProject(app);
            GcCatalog single = dw.Document.Add();
            single.Name = "教学楼";
            // The single catalog starts expanded, while the unit and 砌筑 keep their defaults.
            single.Expanded = true;
            GcCatalog unit = single.Add();
            unit.Name = "土建";
            unit.Add().Name = "砌筑";
            // RefreshCatalog(null) rebuilds the catalog tree so that FindNodeByTag can reach the
            // new catalogs.
            dw.RefreshCatalog(null);
            try
            {
                cxTreeList tree = dw.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
                // The user's clicks are mimicked on the nodes: 教学楼 is collapsed though it was
                // created expanded, and 土建 is opened though its parent is closed.
                tree.FindNodeByTag(single).Expanded = false;
                tree.FindNodeByTag(unit).Expanded = true;
                dw.Document.FileName = path;
                // The file is written through the miSave menu item, and the assertions need the
                // tree's expand state to have reached the catalogs by then.
                MainMenu.Click(app, "miSave");

                // The loaded document is wrapped in a DocumentWorkspace only so that
                // CatalogCommandsTests.Find can search it by name.
                var opened = new DocumentWorkspace { Document = DocumentUtils.Load(path) };
                Assert.False(CatalogCommandsTests.Find(opened, "教学楼").Expanded);
                Assert.True(CatalogCommandsTests.Find(opened, "土建").Expanded);
            }
            finally
            {
                // The project view is closed even when an assertion failed, and only then is the
                // file deleted.
                ProjectFileJobsTests.CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void WorkFeatureDelete_RefusedWhileTheToBeAllocatedGroupHoldsFeatures_OnceEmptyAsksFirst_CancelKeepsTheRow_OkRemovesIt()
        {
            string path = Path.GetTempFileName() + FileExtension.Document_Ex;
            XmItem item;
            // The first feature is typed 待分配工作特征 and becomes a group. Below, 强度 is moved under it
            // by pointing its ParentGC.Key at the group's GC.Key, "待分配".
            DocumentWorkspace workspace = ProjectWithItem(path, out item, new[] { "待分配", "", XmTzItemType.待分配工作特征.ToString() },
                new[] { "强度", "C20", "" }, new[] { "砖品种", "MU10", "" }, new[] { "砂浆", "M5", "" });
            XmTzItem held = item.XmTz.XmTzItems[1];
            held.ParentGC.Key = "待分配";
            using (WorkFeaturesFrm view = ViewFocusedOn(workspace, item, "砖品种"))
            {
                // Confirms the nesting before any command runs: the group row's first child is 强度.
                Assert.Same(held, view.TreeList.FindNodeByTag(item.XmTz.XmTzItems[0]).Nodes[0].Tag);
                var shown = new List<string>();
                RunAnswered(() => view.InvokeAction("工作特征.删除"), shown, "OK");
                // The refusal is the only message, and no delete confirmation appears while the
                // group holds a feature. Answering "OK" just closes it.
                Assert.Equal(new[] { "待分配工作特征不为空，操作不成功！请先清空待分配工作特征" }, shown);
                // The focused 砖品种 row is still in the tree.
                Assert.NotNull(view.TreeList.FindNodeByTag(item.XmTz.XmTzItems[2]));

                // Emptying the group by hand and reassigning XmItem rebuilds the rows. The old
                // focused node is gone, so focus and selection are set again on 砖品种, which is now
                // at index 1.
                item.XmTz.XmTzItems.Remove(held);
                view.XmItem = item;
                view.TreeList.FocusedNode = view.TreeList.FindNodeByTag(item.XmTz.XmTzItems[1]);
                view.TreeList.SetSelectNodes(true);
                shown.Clear();
                // The delete runs twice, answered first Cancel and then OK. Both runs show the
                // same confirmation, and only the OK run removes 砖品种.
                foreach (string button in new[] { "Cancel", "OK" })
                    RunAnswered(() => view.InvokeAction("工作特征.删除"), shown, button);

                Assert.Equal(new[] { "确定要删除此节点吗？", "确定要删除此节点吗？" }, shown);
                // Only the focused row is deleted, so the 待分配 group row stays along with 砂浆.
                Assert.Equal(new[] { "待分配", "砂浆" }, view.TreeList.AllNodes().Where(n => n.Tag is XmTzItem).Select(n => ((XmTzItem)n.Tag).MC));
            }
        }

        [Fact]
        public void WorkFeaturePage_TwoFeaturesClickedWithCtrl_BatchReplaceReplacesInBoth()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            // ShownProjectWithWall gives a shown project whose 单位1 holds the wall item.
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位1");
                // Features gives each of the three features the value 甲, which the replace then
                // changes.
                WorkFeatureJobsTests.Features(wall, "砖品种", "砂浆", "墙厚");
                CalculateDetailView bill;
                WorkFeaturesFrm features = WorkFeatureJobsTests.FeaturePage(workspace, unit, out bill);
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                // Pump lets the page follow the bill's focus before its rows are read.
                RowSelectionTests.Pump();

                // The user clicks the first feature and the third with CTRL, then 批量替换 甲 by 乙.
                var rows = features.TreeList.AllNodes().Where(node => node.Tag is XmTzItem).ToList();
                RowSelectionTests.Click(rows[0]);
                // XkControl is passed as the modifier for the second click, so both rows end up
                // selected and not only the last one clicked.
                RowSelectionTests.Click(rows[2], RowSelectionTests.XkControl);
                DialogJobsTests.RunAnswered<TextReplaceForm>(() => features.InvokeAction("工作特征.批量替换"), form =>
                {
                    form.txtFind.Text = "甲";
                    form.txtReplace.Text = "乙";
                    form.DialogResult = DialogResult.OK;
                });

                // Only the two clicked features change, and the middle one's Value stays 甲.
                Assert.Equal(new[] { "乙", "甲", "乙" }, wall.XmTz.XmTzItems.Select(f => f.Value));
                // The tree holds a fourth feature-tagged row, the view's 待分配工作特征 group, whose
                // Value is null.
                Assert.Equal(new object[] { "乙", "甲", "乙", null }, features.TreeList.AllNodes().Where(node => node.Tag is XmTzItem).Select(node => node.GetValue("Value")));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void WorkFeaturePage_DeleteOnAClickedFeature_TakesItOutOfTheItem_AsOneStepUndoPutsItBack()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                Features(wall, "土壤类别", "弃土运距");
                CalculateDetailView bill;
                WorkFeaturesFrm features = FeaturePage(workspace, CatalogCommandsTests.Find(workspace, "单位1"), out bill);
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                RowSelectionTests.Pump();
                RowSelectionTests.Click(features.TreeList.FindNodeByTag(wall.XmTz.XmTzItems[0]));
                // The undo count is taken right before the command, so the delete must add exactly
                // one step.
                int steps = workspace.History.UndoStack.Count;

                // The delete is clicked from the tree's context menu item 工作特征.删除, with the box
                // answered OK. ClickItem returns each shown message as caption: text.
                List<string> shown = MainMenu.ClickItem(ProjectWindowJobsTests.MenuItem(features.TreeList.ContextMenuStrip.Items, "工作特征.删除"), null, DialogResult.OK);

                Assert.Equal(new[] { "系统提示: 确定要删除此节点吗？" }, shown);
                Assert.Equal(new[] { "弃土运距" }, wall.XmTz.XmTzItems.Select(f => f.MC));
                // The 待分配工作特征 row is added by the view and is not part of the item's features.
                Assert.Equal(new[] { "弃土运距", "待分配工作特征" }, Shown(features));
                Assert.Equal(steps + 1, workspace.History.UndoStack.Count);
                // 工程.撤销 runs through the workspace runner and puts 土壤类别 back in first place.
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(new[] { "土壤类别", "弃土运距" }, wall.XmTz.XmTzItems.Select(f => f.MC));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// Replaces the item's whole XmTz, so any earlier features are dropped. Every new feature
        /// gets Ms 甲, its name as GC.Key and "Root" as ParentGC.Key. It is internal so other test
        /// classes can reuse it.
        /// </summary>
        internal static void Features(XmItem item, params string[] names)
        {
            item.XmTz = new XmTz { XmTzItems = new GcKeyValueList<XmTzItem>() };
            foreach (string name in names)
                item.XmTz.XmTzItems.Add(new XmTzItem { MC = name, Ms = "甲", GC = new KeyValue { Key = name }, ParentGC = new KeyValue { Key = "Root" } });
        }

        /// <summary>
        /// Gives the MC of every feature-tagged row in tree order, including the group row the view
        /// adds, so it shows what the user sees rather than the item's own list.
        /// </summary>
        private static string[] Shown(WorkFeaturesFrm view)
        {
            return view.TreeList.AllNodes().Where(node => node.Tag is XmTzItem).Select(node => ((XmTzItem)node.Tag).MC).ToArray();
        }

        /// <summary>
        /// The user chooses the catalog in the window's tree, shows 分部分项 and brings its 工作特征 item page to the front.
        /// </summary>
        internal static WorkFeaturesFrm FeaturePage(DocumentWorkspace workspace, GcCatalog catalog, out CalculateDetailView bill)
        {
            // Single throws unless the window holds exactly one catalog view.
            var catalogs = workspace.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
            catalogs.FocusedNode = catalogs.FindNodeByTag(catalog);
            // ClickTab selects the 分部分项 tab; IsType then fails unless the active expansion view is
            // a CalculateDetailView.
            ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
            bill = Assert.IsType<CalculateDetailView>(workspace.ActiveExpansionView);
            // Find with true searches all nested controls by name, and Single requires exactly one
            // tcItemViews.
            var itemPages = (XtraTabControl)bill.Controls.Find("tcItemViews", true).Single();
            XtraTabPage page = itemPages.TabPages.Cast<XtraTabPage>().Single(p => p.Text == "工作特征");
            // Selecting the page brings it to the front; the one WorkFeaturesFrm on it is
            // returned.
            itemPages.SelectedTabPage = page;
            return page.Controls.OfType<WorkFeaturesFrm>().Single();
        }

        [Fact]
        public void WorkFeaturePage_IsAnItemPageOfTheBillPage_FollowsTheFocusedItem_AndRunsItsCommands()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位1");
                Features(wall, "砖品种", "砂浆");
                // A second item with a single feature lets the test move focus between items in
                // the bill page.
                var floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 80 };
                Features(floor, "厚度");
                unit.XmItems.Add(floor);
                CalculateDetailView bill;
                WorkFeaturesFrm features = FeaturePage(workspace, unit, out bill);

                // The page shows the features of the focused item and follows another item focused in the bill page.
                Assert.Equal(new[] { "砖品种", "砂浆", "待分配工作特征" }, Shown(features));
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(floor);
                Assert.Equal(new[] { "厚度", "待分配工作特征" }, Shown(features));

                // A command of the page acts on the item it shows.
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                // ElementAt(1) is 砂浆, the second feature row, so moving it up swaps it with 砖品种.
                features.TreeList.FocusedNode = features.TreeList.AllNodes().Where(node => node.Tag is XmTzItem).ElementAt(1);
                features.TreeList.SetSelectNodes(true);
                // InvokeAction is expected to report true for a command that ran.
                Assert.True(features.InvokeAction("工作特征.上移"));
                Assert.Equal(new[] { "砂浆", "砖品种" }, wall.XmTz.XmTzItems.Select(f => f.MC));
                Assert.Equal(new[] { "砂浆", "砖品种", "待分配工作特征" }, Shown(features));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// A project with one bill item in 单位1 whose features are named (each with the value 甲 plus its name).
        /// </summary>
        private static DocumentWorkspace ProjectWithItem(string path, out XmItem item, params string[] features)
        {
            // Unlike the template overload, this one starts from
            // CatalogCommandsTests.NewWorkspace, which provides the 单位1 catalog found below. The
            // project name goes into GcInfo.
            DocumentWorkspace workspace = CatalogCommandsTests.NewWorkspace(path);
            workspace.AppWorkspace = Global.AppWorkspace;
            workspace.Document.GcInfo = new GcInfo { PrName = "教学楼" };
            item = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            item.XmTz = new XmTz { XmTzItems = new GcKeyValueList<XmTzItem>() };
            // Each feature's Ms is 甲 followed by its name, for example 甲砖品种 for 砖品种, so values
            // stay distinct and show their source after copy and paste.
            foreach (string name in features)
                item.XmTz.XmTzItems.Add(new XmTzItem { MC = name, Ms = "甲" + name, Type = "", GC = new KeyValue { Key = name }, ParentGC = new KeyValue { Key = "Root" } });
            CatalogCommandsTests.Find(workspace, "单位1").XmItems.Add(item);
            return workspace;
        }

        /// <summary>
        /// Only sets Workspace and then XmItem; nothing is focused or selected.
        /// </summary>
        private static WorkFeaturesFrm View(DocumentWorkspace workspace, XmItem item)
        {
            var view = new WorkFeaturesFrm { Workspace = workspace };
            view.XmItem = item;
            return view;
        }

        private static void Focus(WorkFeaturesFrm view, string feature)
        {
            view.TreeList.FocusedNode = view.TreeList.AllNodes().First(node => node.Tag is XmTzItem && ((XmTzItem)node.Tag).MC == feature);
            view.TreeList.SetSelectNodes(true);
        }

        /// <summary>
        /// Saves, loads and returns the first XmItem of 单位1 in the loaded file; OfType skips
        /// entries that are not XmItem.
        /// </summary>
        private static XmItem SavedAndOpenedFirstItemOfUnit1(DocumentWorkspace workspace, string path)
        {
            ((DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(workspace.Document);
            return CatalogCommandsTests.Find(new DocumentWorkspace { Document = DocumentUtils.Load(path) }, "单位1").XmItems.OfType<XmItem>().First();
        }

        [Fact]
        public void WorkFeatureInsert_PutsAnEmptyFeatureBeforeTheFocusedOne_FocusesItsRow_AndTheFileKeepsIt()
        {
            string path = Path.GetTempFileName() + FileExtension.Document_Ex;
            XmItem item;
            DocumentWorkspace workspace = ProjectWithItem(path, out item, "砖品种", "砂浆");
            try
            {
                using (WorkFeaturesFrm view = View(workspace, item))
                {
                    Focus(view, "砂浆");
                    // Inserting with 砂浆 focused puts the new feature at 砂浆's index, 1, and pushes
                    // 砂浆 down.
                    Assert.True(view.InvokeAction("工作特征.插入"));

                    Assert.Equal(new[] { "砖品种", "", "砂浆" }, item.XmTz.XmTzItems.Select(f => f.MC));
                    Assert.Equal(new[] { "1", "2", "3" }, item.XmTz.XmTzItems.Select(f => f.XH));
                    Assert.Same(item.XmTz.XmTzItems[1], view.TreeList.FocusedNode.Tag);

                    // 工程.撤销 takes the feature out again, its redo puts it back.
                    Assert.True(workspace.History.Undo());
                    // History.Undo and Redo are called directly, and each returns true when there
                    // was a step to apply.
                    Assert.Equal(new[] { "砖品种", "砂浆" }, item.XmTz.XmTzItems.Select(f => f.MC));
                    Assert.True(workspace.History.Redo());
                    Assert.Equal(new[] { "砖品种", "", "砂浆" }, item.XmTz.XmTzItems.Select(f => f.MC));
                }
                // Saved after the redo, so the file holds the inserted empty feature.
                Assert.Equal(new[] { "砖品种", "", "砂浆" }, SavedAndOpenedFirstItemOfUnit1(workspace, path).XmTz.XmTzItems.Select(f => f.MC));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void WorkFeatureCopy_ThenCoverPaste_OnAnotherFeature_OverwritesItsNameAndValue_AndTheFileKeepsIt()
        {
            string path = Path.GetTempFileName() + FileExtension.Document_Ex;
            XmItem item;
            DocumentWorkspace workspace = ProjectWithItem(path, out item, "砖品种", "砂浆", "墙厚");
            try
            {
                using (WorkFeaturesFrm view = View(workspace, item))
                {
                    Focus(view, "砂浆");
                    Assert.True(view.InvokeAction("工作特征.复制"));
                    // CopyNode keeps the copied row, whose Tag is the 砂浆 feature object itself.
                    Assert.Same(item.XmTz.XmTzItems[1], view.CopyNode.Tag);
                    // Copy changes no data and records no undo step.
                    Assert.Empty(workspace.History.UndoStack);

                    Focus(view, "墙厚");
                    // 覆盖粘贴 on 墙厚 writes over it in place. The list keeps three entries, and the
                    // third now carries 砂浆's MC and its value 甲砂浆.
                    Assert.True(view.InvokeAction("工作特征.覆盖粘贴"));

                    Assert.Equal(new[] { "砖品种", "砂浆", "砂浆" }, item.XmTz.XmTzItems.Select(f => f.MC));
                    Assert.Equal("甲砂浆", item.XmTz.XmTzItems[2].Ms);
                    Assert.Equal("甲砂浆", view.TreeList.FocusedNode.GetValue("Value"));
                }
                // The file keeps the values by position: 甲砖品种 and then 甲砂浆 twice, with 墙厚's own
                // 甲墙厚 gone.
                Assert.Equal(new[] { "甲砖品种", "甲砂浆", "甲砂浆" }, SavedAndOpenedFirstItemOfUnit1(workspace, path).XmTz.XmTzItems.Select(f => f.Ms));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void WorkFeatureCopyAll_ThenPasteOnAnotherItem_AddsAllTheCopiedItemsFeatures_AndTheFileKeepsThem()
        {
            string path = Path.GetTempFileName() + FileExtension.Document_Ex;
            XmItem item;
            DocumentWorkspace workspace = ProjectWithItem(path, out item, "砖品种", "砂浆");
            var other = new XmItem { BH = "010401003002", MC = "多孔砖墙", SL = 5 };
            other.XmTz = new XmTz { XmTzItems = new GcKeyValueList<XmTzItem>() };
            // other's single feature 墙厚 has "1" as GC.Key rather than its name.
            other.XmTz.XmTzItems.Add(new XmTzItem { MC = "墙厚", Ms = "240", Type = "", GC = new KeyValue { Key = "1" }, ParentGC = new KeyValue { Key = "Root" } });
            CatalogCommandsTests.Find(workspace, "单位1").XmItems.Add(other);
            try
            {
                using (WorkFeaturesFrm view = View(workspace, item))
                {
                    // Focused by position: the first row under the first top-level row. Copy all
                    // then takes the item's features as a whole.
                    view.TreeList.FocusedNode = view.TreeList.Nodes[0].Nodes[0];
                    view.TreeList.SetSelectNodes(true);
                    Assert.True(view.InvokeAction("工作特征.复制全部"));

                    // Reassigning XmItem switches the view to other while the copy is kept, so the
                    // paste lands on the second item.
                    view.XmItem = other;
                    Focus(view, "墙厚");
                    Assert.True(view.InvokeAction("工作特征.粘贴"));

                    // Pasted features follow other's own 墙厚 in copied order.
                    Assert.Equal(new[] { "墙厚", "砖品种", "砂浆" }, other.XmTz.XmTzItems.Select(f => f.MC));
                    Assert.Equal(new[] { "墙厚", "砖品种", "砂浆", "待分配工作特征" }, view.TreeList.AllNodes().Where(n => n.Tag is XmTzItem).Select(n => ((XmTzItem)n.Tag).MC));
                }
                ((DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(workspace.Document);
                // Last() is other, since it was the second item added to 单位1.
                XmItem opened = CatalogCommandsTests.Find(new DocumentWorkspace { Document = DocumentUtils.Load(path) }, "单位1").XmItems.OfType<XmItem>().Last();
                // The pasted values survive as 甲砖品种 and 甲砂浆, beside 墙厚's own 240.
                Assert.Equal("墙厚:240\r\n砖品种:甲砖品种\r\n砂浆:甲砂浆", opened.XmTz.GetGCTZText());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void WorkFeatureCopyAll_KeepsTheWholeGroupAsTheCopy_WhichCoverPasteDoesNotPutOnAFeature()
        {
            string path = Path.GetTempFileName() + FileExtension.Document_Ex;
            XmItem item;
            DocumentWorkspace workspace = ProjectWithItem(path, out item, "砖品种", "砂浆");
            try
            {
                using (WorkFeaturesFrm view = View(workspace, item))
                {
                    Focus(view, "砂浆");
                    // Focus moves from 砂浆 to its parent, the group row, before copy all runs.
                    view.TreeList.FocusedNode = view.TreeList.FocusedNode.ParentNode;
                    view.TreeList.SetSelectNodes(true);
                    Assert.True(view.InvokeAction("工作特征.复制全部"));
                    // With the group row focused, CopyNode is that very row and not a feature row.
                    Assert.Same(view.TreeList.FocusedNode, view.CopyNode);

                    Focus(view, "砂浆");
                    // Cover paste still reports true, yet the names stay the same and no undo step
                    // is recorded: the copied group is not written over a feature.
                    Assert.True(view.InvokeAction("工作特征.覆盖粘贴"));
                    Assert.Equal(new[] { "砖品种", "砂浆" }, item.XmTz.XmTzItems.Select(f => f.MC));
                    Assert.Empty(workspace.History.UndoStack);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void WorkFeatureAdd_PutsAnEmptyFeatureLast_AndAllocatesAToBeAllocatedFeatureTheOrdinaryFeaturesText()
        {
            string path = Path.GetTempFileName() + FileExtension.Document_Ex;
            XmItem item;
            DocumentWorkspace workspace = ProjectWithItem(path, out item, "砖品种", "待分配");
            // The second feature becomes the to-be-allocated one through its Type. Its Text,
            // 规格数据值, is extended by the add.
            XmTzItem toAllocate = item.XmTz.XmTzItems[1];
            toAllocate.Type = XmTzItemType.待分配工作特征.ToString();
            toAllocate.Text = "规格数据值";
            try
            {
                using (WorkFeaturesFrm view = View(workspace, item))
                {
                    Focus(view, "砖品种");
                    // Adding with 砖品种 focused appends the empty feature at the end of the list,
                    // not beside the focus.
                    Assert.True(view.InvokeAction("工作特征.增加"));

                    Assert.Equal(new[] { "砖品种", "待分配", "" }, item.XmTz.XmTzItems.Select(f => f.MC));
                    // With a feature allocated, the group's row is focused.
                    Assert.Same(view.TreeList.FindNodeByTag(item.XmTz.XmTzItems[2]).ParentNode, view.TreeList.FocusedNode);
                    Assert.Equal("已分配工作特征", toAllocate.Type);
                    // Worked case: Text 规格数据值 plus 砖品种, a colon and its Ms 甲砖品种 gives
                    // 规格数据值砖品种:甲砖品种. Only the ordinary feature is taken, not 待分配 itself or the new
                    // empty one.
                    Assert.Equal("规格数据值砖品种:甲砖品种", toAllocate.Text);
                    // Only the presence of an undo step is checked here, not how many.
                    Assert.NotEmpty(workspace.History.UndoStack);
                }
                Assert.Equal(new[] { "砖品种", "待分配", "" }, SavedAndOpenedFirstItemOfUnit1(workspace, path).XmTz.XmTzItems.Select(f => f.MC));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void WorkFeatureDelete_AnsweredOk_TakesTheFeatureOutOfTheItem_AndTheFileKeepsItOut()
        {
            string path = Path.GetTempFileName() + FileExtension.Document_Ex;
            XmItem item;
            DocumentWorkspace workspace = ProjectWithItem(path, out item, "待分配", "砖品种", "砂浆");
            // The first feature is typed 待分配工作特征 but has no children, since every ParentGC.Key is
            // Root. So deleting another feature is allowed and asks first.
            item.XmTz.XmTzItems[0].Type = XmTzItemType.待分配工作特征.ToString();
            try
            {
                using (WorkFeaturesFrm view = View(workspace, item))
                {
                    Focus(view, "砖品种");
                    // Each tick clicks OK on any visible MessageBoxForm, until the command returns
                    // and the using disposes the timer.
                    using (var timer = new Timer { Interval = 50 })
                    {
                        // 确定要删除此节点吗？ is answered OK.
                        timer.Tick += (sender, e) =>
                        {
                            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                            Button ok = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                            if (ok != null) ok.PerformClick();
                        };
                        timer.Start();
                        Assert.True(view.InvokeAction("工作特征.删除"));
                    }

                    Assert.Equal(new[] { "待分配", "砂浆" }, item.XmTz.XmTzItems.Select(f => f.MC));
                    // The to-be-allocated feature's own pair stays in GetGCTZText: 待分配:甲待分配 and
                    // then 砂浆:甲砂浆.
                    Assert.Equal("待分配:甲待分配\r\n砂浆:甲砂浆", item.XmTz.GetGCTZText());

                    // 工程.撤销 brings the feature back in its place; its redo takes it out again.
                    Assert.True(workspace.History.Undo());
                    Assert.Equal(new[] { "待分配", "砖品种", "砂浆" }, item.XmTz.XmTzItems.Select(f => f.MC));
                    // The redo takes 砖品种 out again before the save, so the file must not contain
                    // it.
                    Assert.True(workspace.History.Redo());
                }
                Assert.Equal(new[] { "待分配", "砂浆" }, SavedAndOpenedFirstItemOfUnit1(workspace, path).XmTz.XmTzItems.Select(f => f.MC));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void WorkFeaturePaste_OnAnotherItemsGroupRow_AddsTheCopiedFeatureToThatItem_AndTheFileKeepsIt()
        {
            string path = Path.GetTempFileName() + FileExtension.Document_Ex;
            XmItem item;
            DocumentWorkspace workspace = ProjectWithItem(path, out item, "砖品种", "砂浆");
            var other = new XmItem { BH = "010401003002", MC = "多孔砖墙", SL = 5 };
            // other gets no XmTz set here, and the paste must give it a feature list.
            CatalogCommandsTests.Find(workspace, "单位1").XmItems.Add(other);
            try
            {
                using (WorkFeaturesFrm view = View(workspace, item))
                {
                    Focus(view, "砂浆");
                    Assert.True(view.InvokeAction("工作特征.复制"));

                    view.XmItem = other;
                    // other has no features to match by name, so its row is taken by position: the
                    // first row under the first top-level row.
                    view.TreeList.FocusedNode = view.TreeList.Nodes[0].Nodes[0];
                    view.TreeList.SetSelectNodes(true);
                    Assert.True(view.InvokeAction("工作特征.粘贴"));

                    Assert.Equal(new[] { "砂浆" }, other.XmTz.XmTzItems.Select(f => f.MC));
                    // The pasted feature carries the copied Ms, 甲砂浆.
                    Assert.Equal("甲砂浆", other.XmTz.XmTzItems[0].Ms);
                    Assert.Same(other.XmTz.XmTzItems[0], view.TreeList.FocusedNode.Tag);
                    // The source item is unchanged: both of its features remain.
                    Assert.Equal(new[] { "砖品种", "砂浆" }, item.XmTz.XmTzItems.Select(f => f.MC));
                }
                ((DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(workspace.Document);
                XmItem opened = CatalogCommandsTests.Find(new DocumentWorkspace { Document = DocumentUtils.Load(path) }, "单位1").XmItems.OfType<XmItem>().Last();
                Assert.Equal("砂浆:甲砂浆", opened.XmTz.GetGCTZText());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void BatchAppend_OfTheDataValueFeature_InsertsTheFeatureTextsNamedInIt()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                wall.XmTz = new XmTz { XmTzItems = new GcKeyValueList<XmTzItem>() };
                // The 数据值 feature's Text, 厚度数据值, contains the type name 厚度. thickness has Type 厚度
                // and Text 240, the value that gets inserted.
                var dataValue = new XmTzItem { MC = "墙厚", Type = XmTzItemType.数据值.ToString(), Text = "厚度数据值", GC = new KeyValue { Key = "墙厚" }, ParentGC = new KeyValue { Key = "Root" } };
                var thickness = new XmTzItem { MC = "厚度", Type = "厚度", Text = "240", GC = new KeyValue { Key = "厚度" }, ParentGC = new KeyValue { Key = "Root" } };
                wall.XmTz.XmTzItems.Add(dataValue);
                wall.XmTz.XmTzItems.Add(thickness);
                CalculateDetailView bill;
                WorkFeaturesFrm features = FeaturePage(workspace, CatalogCommandsTests.Find(workspace, "单位1"), out bill);
                Focus(features, "墙厚");
                // Runs 工作特征.批量追加 and answers its dialog: the entry of lstFeatures whose text
                // starts with chosen is checked, then btnOK is clicked. FindIndex gives -1 when no
                // entry matches, and SetItemChecked rejects that with an exception.
                Action<string> append = chosen =>
                {
                    using (var timer = new Timer { Interval = 50 })
                    {
                        timer.Tick += (sender, e) =>
                        {
                            var dialog = Application.OpenForms.OfType<UserWorkFeaturesAppend>().FirstOrDefault(f => f.Visible);
                            if (dialog == null) return;
                            timer.Stop();
                            // The list and the button are found by name among all nested controls
                            // of the dialog.
                            var list = (CheckedListBox)dialog.Controls.Find("lstFeatures", true).Single();
                            list.SetItemChecked(list.Items.Cast<object>().ToList().FindIndex(entry => entry.ToString().StartsWith(chosen)), true);
                            ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
                        };
                        timer.Start();
                        Assert.True(features.InvokeAction("工作特征.批量追加"));
                    }
                };
                append("墙厚");

                // The thickness is put after its type name in the data value's text, which then takes its data part once more.
                Assert.Equal("厚度240数据值数据值厚度240数据值", dataValue.Text);
                // The chosen source feature, thickness, is left as it was.
                Assert.Equal("240", thickness.Text);

                // With no data-value feature chosen there is nothing to insert: the texts stay.
                append("厚度");
                Assert.Equal("厚度240数据值数据值厚度240数据值", dataValue.Text);
                Assert.Equal("240", thickness.Text);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void MoveRight_PutsTheItemsFeatureContentIntoANewFeature_ShownAll_UndoTakesItOff()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                Features(wall, "砖品种");
                // ContentFeatrues has spaces at both ends and a CRLF between its two lines.
                wall.ContentFeatrues = "  砂浆:M5\r\n墙厚:240 ";
                CalculateDetailView bill;
                WorkFeaturesFrm features = FeaturePage(workspace, CatalogCommandsTests.Find(workspace, "单位1"), out bill);

                Assert.True(features.InvokeAction("工作特征.右移"));

                // Worked case: "  砂浆:M5\r\n墙厚:240 " is trimmed and its CRLF becomes LF, giving
                // 砂浆:M5\n墙厚:240. That result is written back to ContentFeatrues and used as the
                // new feature's Ms and shown name.
                Assert.Equal("砂浆:M5\n墙厚:240", wall.ContentFeatrues);
                XmTzItem added = wall.XmTz.XmTzItems.Last();
                Assert.Equal("砂浆:M5\n墙厚:240", added.Ms);
                Assert.Equal(new[] { "砖品种", "砂浆:M5\n墙厚:240", "待分配工作特征" }, Shown(features));
                // The item's Showxmtz is switched to 全部显示 as well.
                Assert.Equal(XmTzShowType.全部显示, wall.Showxmtz);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // Undo removes the added feature. ContentFeatrues and Showxmtz are not checked
                // after the undo.
                Assert.Equal(new[] { "砖品种" }, wall.XmTz.XmTzItems.Select(f => f.MC));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void BatchAppendWindow_ListsTheShownItem_OkAppendsTheChosenFeatures_UndoTakesThemOff()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                Features(wall, "砖品种");
                CalculateDetailView bill;
                // FeaturePage brings the wall into view, and the window takes it as the shown
                // item.
                FeaturePage(workspace, CatalogCommandsTests.Find(workspace, "单位1"), out bill);
                using (var form = new 特征批量追加窗口 { WorkSpace = workspace })
                {
                    // Init runs before SelectedTzItems is filled. The feature to append is added
                    // directly rather than picked in the window.
                    form.Init();
                    form.SelectedTzItems.Add(new XmTzItem { MC = "砂浆", Ms = "M5" });
                    form.Show();
                    // The window lists exactly the wall as the item to append to.
                    Assert.Equal(new[] { wall }, form.SelectedXmItems);
                    // AcceptButton is the window's OK. Clicking it sets DialogResult to OK and
                    // performs the append.
                    form.AcceptButton.PerformClick();
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                Assert.Equal(new[] { "砖品种", "砂浆" }, wall.XmTz.XmTzItems.Select(f => f.MC));
                Assert.Equal("M5", wall.XmTz.XmTzItems.Last().Ms);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(new[] { "砖品种" }, wall.XmTz.XmTzItems.Select(f => f.MC));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void MoveAllRight_PutsTheCopiedFeatureOnTheShownItem_WithItsTextAsContent_AndReportsDoneForBothLists()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            // Only string payloads published on AppEvent are collected, and the handler is removed
            // in finally so later tests' events are not recorded.
            var messages = new List<string>();
            Action<object> listen = payload => { if (payload is string) messages.Add((string)payload); };
            EventAggregatorStore.AppEvent.Published += listen;
            try
            {
                Features(wall, "砖品种", "砂浆");
                CalculateDetailView bill;
                WorkFeaturesFrm features = FeaturePage(workspace, CatalogCommandsTests.Find(workspace, "单位1"), out bill);
                Focus(features, "砂浆");
                // The copied 砂浆 is what 全部右移 puts on the shown item.
                Assert.True(features.InvokeAction("工作特征.复制"));

                Assert.True(features.InvokeAction("工作特征.全部右移"));

                Assert.Equal(new[] { "砖品种", "砂浆", "砂浆" }, wall.XmTz.XmTzItems.Select(f => f.MC));
                XmTzItem added = wall.XmTz.XmTzItems.Last();
                // The added feature is a new object, not the copied one, and its ParentXm is the
                // wall.
                Assert.NotSame(wall.XmTz.XmTzItems[1], added);
                Assert.Same(wall, added.ParentXm);
                // Tz of the new feature is the copied MC and Ms joined by a colon: 砂浆:甲.
                Assert.Equal("砂浆:甲", added.Tz);
                // Two 处理完成! strings are expected, one for each list, as the test name states.
                Assert.Equal(new[] { "处理完成!", "处理完成!" }, messages);
                // LastProcessing keeps the last progress message that was shown.
                Assert.Equal("正在添加特征内容，请稍后...", WorkFeaturesMainForm.LastProcessing.Message);
            }
            finally
            {
                EventAggregatorStore.AppEvent.Published -= listen;
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void ShowSetting_OnTheShownItem_ShowsAllItsFeaturesAgain_AndTheStatusSaysSo()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            var published = new List<object>();
            // Every payload is kept here, not only strings, so its type can be checked.
            Action<object> listen = published.Add;
            EventAggregatorStore.AppEvent.Published += listen;
            try
            {
                Features(wall, "砖品种");
                // Starts at 无特征, so the command has a setting to change.
                wall.Showxmtz = XmTzShowType.无特征;
                CalculateDetailView bill;
                WorkFeaturesFrm features = FeaturePage(workspace, CatalogCommandsTests.Find(workspace, "单位1"), out bill);

                Assert.True(features.InvokeAction("工作特征.显示设置"));

                Assert.Equal(XmTzShowType.全部显示, wall.Showxmtz);
                Assert.Equal("全部显示", WorkFeaturesMainForm.StatusLabel.Text);
                // Exactly one payload is published, and it must be a HistoryCommand.
                HistoryCommand command = Assert.IsType<HistoryCommand>(Assert.Single(published));
                // Hiding the feature and executing the published command again turns it back on.
                wall.XmTz.XmTzItems[0].Shown = false;
                command.Execute();
                Assert.True(wall.XmTz.XmTzItems[0].Shown);
            }
            finally
            {
                EventAggregatorStore.AppEvent.Published -= listen;
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void ShowSetting_WithNoItemShown_ShowsTheFeaturesOfEveryItemOfTheOpenProjects()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                Features(wall, "砖品种", "砂浆");
                // Every feature is hidden, and the command then runs through the workspace runner
                // with no feature page opened.
                wall.XmTz.XmTzItems.ForEach(feature => feature.Shown = false);

                Assert.True(WorkspaceRunnerTests.Run("工作特征.显示设置", workspace));

                Assert.Equal(new[] { true, true }, wall.XmTz.XmTzItems.Select(feature => feature.Shown));
                Assert.Equal("全部显示", WorkFeaturesMainForm.StatusLabel.Text);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void FilterBills_ShowsOnlyTheItemsHoldingTheFocusedItemsFeatures_UndoShowsAllAgain()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位1");
                Features(wall, "砖品种", "砂浆");
                // ration is a child item of the wall and is listed under it in the bill page.
                var ration = new XmItem { BH = "4-1", MC = "砖墙", SL = 12 };
                wall.XmItems.Add(ration);
                var otherWall = new XmItem { BH = "010401003002", MC = "多孔砖墙", SL = 20 };
                // otherWall holds both of the wall's features plus 墙厚, while floor holds neither.
                Features(otherWall, "砖品种", "砂浆", "墙厚");
                var floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 80 };
                Features(floor, "厚度");
                unit.XmItems.Add(otherWall);
                unit.XmItems.Add(floor);
                CalculateDetailView bill;
                FeaturePage(workspace, unit, out bill);
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                // The count from 师徒关系.current for 师徒关系.径zc is read before filtering, and the
                // command must raise it by exactly one.
                int uses = 师徒关系.current.Count(师徒关系.径zc);

                // With billCode null, the filter window is answered with 确定 and only listed bills
                // whose BH is null would be checked. The result then follows the focused wall.
                using (AnswerBillFilter(null))
                    Assert.True(WorkspaceRunnerTests.Run("工作特征.筛选清单", workspace));

                // The kept rows are the wall, its child ration and otherWall, which holds 砖品种 and
                // 砂浆. floor is hidden.
                Assert.Equal(new object[] { wall, ration, otherWall }, bill.tlItems.AllNodes().Select(node => node.Tag));
                Assert.Equal(uses + 1, 师徒关系.current.Count(师徒关系.径zc));

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // Undo brings floor back in its old place.
                Assert.Equal(new object[] { wall, ration, otherWall, floor }, bill.tlItems.AllNodes().Select(node => node.Tag));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void BillQuantityFormMenu_FilterBills_FiltersTheShownBillPage()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位1");
                Features(wall, "砖品种");
                var floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 80 };
                Features(floor, "厚度");
                unit.XmItems.Add(floor);
                CalculateDetailView bill;
                FeaturePage(workspace, unit, out bill);
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(floor);
                // A BillQuantityForm is created and initialised with the workspace but never
                // shown. Its tree's context menu item 筛选清单 is clicked directly.
                using (var form = new RaldaZa.QD2013.BillQuantity.BillQuantityForm())
                {
                    form.Init(workspace);

                    using (AnswerBillFilter(null))
                        form.tlItems.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == "筛选清单").PerformClick();

                    // The shown bill page is what gets filtered, down to floor, the focused item;
                    // the wall lacks 厚度.
                    Assert.Equal(new object[] { floor }, bill.tlItems.AllNodes().Select(node => node.Tag));
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void StructureTypePage_TakesTheTypedValueForTheActiveItem_AndUndoPutsTheOldOneBack()
        {
            XmItem item;
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            // new string[0][] binds to the jagged-array overload, so the item has no features and
            // the document comes from the template.
            using (DocumentWorkspace workspace = ProjectWithItem(path, out item, new string[0][]))
            {
                // The 结构类型 page is taken from the item view expansions, matched by GetName; Single
                // throws unless exactly one matches.
                ViewExpansion expansion = DocumentViewExpansions.GetXmViewExpansions().OfType<ViewExpansion>().Single(x => x.GetName() == "结构类型");
                using (var page = (XmValueView)expansion.GenerateControl())
                {
                    page.Init(workspace);
                    // OnActiveXmItemChanged announces the active item, and the page's XmItem must
                    // follow it.
                    workspace.OnActiveXmItemChanged(item);
                    Assert.Same(item, page.XmItem);

                    page.ValueBox.Text = "框架";
                    // OnValidated is protected on Control, so it is invoked by reflection to raise
                    // Validated as leaving the box would.
                    typeof(Control).GetMethod("OnValidated", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(page.ValueBox, new object[] { EventArgs.Empty });
                    Assert.Equal("框架", item.GetFieldValue("结构类型"));

                    Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                    // After the undo, a null field value counts as empty.
                    Assert.Equal("", item.GetFieldValue("结构类型") ?? "");
                    Assert.Equal("", page.ValueBox.Text);
                }
            }
        }

        /// <summary>
        /// Answers the bill filter window (清单筛选) as a user does: checks the listed bill of that code
        /// (none: checks nothing), then 确定.
        /// </summary>
        internal static Timer AnswerBillFilter(string billCode)
        {
            // Returned already started and never stopped by itself. Each tick answers every
            // visible 清单筛选 window, so callers wrap the command in using to end the answering when
            // it returns.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (清单筛选 form in Application.OpenForms.OfType<清单筛选>().Where(f => f.Visible).ToList())
                {
                    var list = (cxTreeList)form.Controls.Find("XhTypeList", true).Single();
                    // Nodes are checked when the XmItem's BH equals billCode exactly.
                    foreach (TreeListNode node in list.AllNodes().Where(n => n.Tag is XmItem && ((XmItem)n.Tag).BH == billCode))
                        node.Checked = true;
                    // button1 is clicked after the checks and closes the window as 确定 does.
                    form.Controls.Find("button1", true).OfType<Button>().Single().PerformClick();
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void FilterBills_ByTheBillCheckedInTheFilterWindow_ShowsTheItemsHoldingItsFeatures()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位1");
                Features(wall, "砖品种");
                var floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 80 };
                Features(floor, "厚度");
                unit.XmItems.Add(floor);
                CalculateDetailView bill;
                FeaturePage(workspace, unit, out bill);
                // The wall is focused, but floor's bill is the one checked, so the result follows
                // the checked bill.
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);

                using (AnswerBillFilter("011101001001"))
                    Assert.True(WorkspaceRunnerTests.Run("工作特征.筛选清单", workspace));

                Assert.Equal(new object[] { floor }, bill.tlItems.AllNodes().Select(node => node.Tag));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void FeatureCommands_ClickedWithNoRowSelected_TellTheUser_AndThePageGoesOn()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace;
            GcCatalog work;
            // BillPageOfNewWork opens a new project's bill page, and TypedBill enters the wall
            // there as a user would type it.
            CalculateDetailView bill = ProjectWindowJobsTests.BillPageOfNewWork(app, out workspace, out work);
            try
            {
                XmItem wall = ProjectWindowJobsTests.TypedBill(bill, "010401003001", "实心砖墙", "12", "A4-1");
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                cxTreeList rows = ProjectWindowJobsTests.ItemPage<WorkFeaturesFrm>(bill, "工作特征").TreeList;
                // The selection is cleared, so no row is selected even if one is focused.
                rows.Selection.Clear();

                // Each of the three commands must show the same single error, returned by
                // ClickItem as caption: text.
                foreach (string command in new[] { "工作特征.增加", "工作特征.删除", "工作特征.下移" })
                    Assert.Equal(new[] { "错误: 请选择要操作的项目才进行要进行的工作！" },
                        MainMenu.ClickItem(ProjectWindowJobsTests.MenuItem(rows.ContextMenuStrip.Items, command)));

                // The last row is then focused and selected, and 增加 must work, so the page is
                // still usable after the errors.
                rows.FocusedNode = rows.AllNodes().Last();
                rows.SetSelectNodes(true);
                MainMenu.ClickItem(ProjectWindowJobsTests.MenuItem(rows.ContextMenuStrip.Items, "工作特征.增加"));
                // XmTzs holds exactly one entry after the add.
                Assert.Single(wall.XmTzs);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
    }
}
