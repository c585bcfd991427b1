using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkFeatures.Forms;
using RaldaZa.QD2013.工作特征;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The work-feature commands run from the view of a bill item and the catalog tree's own editing,
    /// on a project made from the shipped template, then saved and opened (session 8).
    /// </summary>
    public class S8_FeatureCatalogJobsTests
    {
        private static readonly string Template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "DataCommon", "默认模式" + FileExtension.Document_Ex);

        /// <summary>
        /// A project made from the shipped template with one unit holding a bill item whose features
        /// (name, value, type) come in as the first commit's text reader makes them (the value in Ms).
        /// </summary>
        private static DocumentWorkspace ProjectWithItem(string path, out XmItem item, params string[][] features)
        {
            AppStart.Init(null);
            Document document = new creator_ZybgGcmb(Template).Do();
            document.FileName = path;
            GcCatalog unit = document.Add().Add();
            item = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            item.XmTz = new XmTz { XmTzItems = new GcKeyValueList<XmTzItem>() };
            foreach (string[] feature in features)
                item.XmTz.XmTzItems.Add(new XmTzItem { MC = feature[0], Ms = feature[1], Type = feature[2], GC = new KeyValue { Key = feature[0] }, ParentGC = new KeyValue { Key = "Root" } });
            unit.XmItems.Add(item);
            return new DocumentWorkspace { Document = document, AppWorkspace = Global.AppWorkspace };
        }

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
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    {
                        var replaceForm = form as TextReplaceForm;
                        if (replaceForm != null)
                        {
                            replaceForm.txtFind.Text = find;
                            replaceForm.txtReplace.Text = replace;
                            replaceForm.DialogResult = DialogResult.OK;
                        }
                        else if (form.GetType().Name == "MessageBoxForm")
                        {
                            var text = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                            shown.Add(text == null ? form.Text : (string)text.GetValue(form));
                            Button answer = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text == button);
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
            string path = Path.GetTempFileName() + FileExtension.Document_Ex;
            XmItem item;
            DocumentWorkspace workspace = ProjectWithItem(path, out item, new[] { "砂浆", "M5", "" }, new[] { "墙厚", "240", "" });
            try
            {
                using (WorkFeaturesFrm view = ViewFocusedOn(workspace, item, "砂浆"))
                {
                    Assert.Equal("M5", view.TreeList.FocusedNode.GetValue("Value"));

                    RunAnswered(() => view.InvokeAction("工作特征.批量替换"), new List<string>(), null, "M5", "M7.5");

                    Assert.Equal("M7.5", view.TreeList.FocusedNode.GetValue("Value"));
                    Assert.Equal("砂浆:M7.5\r\n墙厚:240", item.XmTz.GetGCTZText());

                    // A value typed into the 特征值 cell of another feature.
                    view.Show();
                    Application.DoEvents();
                    view.TreeList.FocusedNode = view.TreeList.AllNodes().Last();
                    view.TreeList.FocusedColumn = view.TreeList.Columns.ColumnByFieldName("Value");
                    view.TreeList.ShowEditor();
                    Assert.True(view.TreeList.IsEditing);
                    view.TreeList.EditingValue = "370";
                    view.TreeList.CloseEditor();
                    Assert.Equal("370", view.TreeList.FocusedNode.GetValue("Value"));
                    Assert.Equal("砂浆:M7.5\r\n墙厚:370", item.XmTz.GetGCTZText());
                }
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
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-expand-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            Document document = new creator_ZybgGcmb(Template).Do();
            GcCatalog single = document.Add();
            single.Name = "教学楼";
            single.Expanded = true;
            GcCatalog unit = single.Add();
            unit.Name = "土建";
            unit.Add().Name = "砌筑";
            var dw = (DocumentWorkspace)app.NewDocumentView(document);
            try
            {
                cxTreeList tree = dw.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
                tree.FindNodeByTag(single).Expanded = false;
                tree.FindNodeByTag(unit).Expanded = true;
                dw.Document.FileName = path;
                CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);

                var opened = new DocumentWorkspace { Document = DocumentUtils.Load(path) };
                Assert.False(CommandsTests_h2.Find(opened, "教学楼").Expanded);
                Assert.True(CommandsTests_h2.Find(opened, "土建").Expanded);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void WorkFeatureDelete_RefusedWhileTheToBeAllocatedGroupHoldsFeatures_OnceEmptyAsksFirst_CancelKeepsTheRow_OkRemovesIt()
        {
            string path = Path.GetTempFileName() + FileExtension.Document_Ex;
            XmItem item;
            DocumentWorkspace workspace = ProjectWithItem(path, out item, new[] { "待分配", "", XmTzItemType.待分配工作特征.ToString() },
                new[] { "强度", "C20", "" }, new[] { "砖品种", "MU10", "" }, new[] { "砂浆", "M5", "" });
            XmTzItem held = item.XmTz.XmTzItems[1];
            held.ParentGC.Key = "待分配";
            using (WorkFeaturesFrm view = ViewFocusedOn(workspace, item, "砖品种"))
            {
                Assert.Same(held, view.TreeList.FindNodeByTag(item.XmTz.XmTzItems[0]).Nodes[0].Tag);
                var shown = new List<string>();
                RunAnswered(() => view.InvokeAction("工作特征.删除"), shown, "OK");
                Assert.Equal(new[] { "待分配工作特征不为空，操作不成功！请先清空待分配工作特征" }, shown);
                Assert.NotNull(view.TreeList.FindNodeByTag(item.XmTz.XmTzItems[2]));

                item.XmTz.XmTzItems.Remove(held);
                view.XmItem = item;
                view.TreeList.FocusedNode = view.TreeList.FindNodeByTag(item.XmTz.XmTzItems[1]);
                view.TreeList.SetSelectNodes(true);
                shown.Clear();
                foreach (string button in new[] { "Cancel", "OK" })
                    RunAnswered(() => view.InvokeAction("工作特征.删除"), shown, button);

                Assert.Equal(new[] { "确定要删除此节点吗？", "确定要删除此节点吗？" }, shown);
                Assert.Equal(new[] { "待分配", "砂浆" }, view.TreeList.AllNodes().Where(n => n.Tag is XmTzItem).Select(n => ((XmTzItem)n.Tag).MC));
            }
        }
    }
}
