using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkFeatures.Forms;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The work-feature commands (工作特征.*) run from the item's feature view through the workspace's
    /// runner on a project made as 新建工程 makes it, then saved and opened again.
    /// </summary>
    public class WorkFeatureCommandsTests
    {
        /// <summary>
        /// A project with one bill item in 单位1 whose features are named (each with the value 甲 plus its name).
        /// </summary>
        private static DocumentWorkspace ProjectWithItem(string path, out XmItem item, params string[] features)
        {
            DocumentWorkspace workspace = CatalogCommandsTests.NewWorkspace(path);
            workspace.AppWorkspace = Global.AppWorkspace;
            workspace.Document.GcInfo = new GcInfo { PrName = "教学楼" };
            item = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            item.XmTz = new XmTz { XmTzItems = new GcKeyValueList<XmTzItem>() };
            foreach (string name in features)
                item.XmTz.XmTzItems.Add(new XmTzItem { MC = name, Ms = "甲" + name, Type = "", GC = new KeyValue { Key = name }, ParentGC = new KeyValue { Key = "Root" } });
            CatalogCommandsTests.Find(workspace, "单位1").XmItems.Add(item);
            return workspace;
        }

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

        private static XmItem SavedAndOpened(DocumentWorkspace workspace, string path)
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
                    Assert.True(view.InvokeAction("工作特征.插入"));

                    Assert.Equal(new[] { "砖品种", "", "砂浆" }, item.XmTz.XmTzItems.Select(f => f.MC));
                    Assert.Equal(new[] { "1", "2", "3" }, item.XmTz.XmTzItems.Select(f => f.XH));
                    Assert.Same(item.XmTz.XmTzItems[1], view.TreeList.FocusedNode.Tag);

                    // 工程.撤销 takes the feature out again, its redo puts it back.
                    Assert.True(workspace.History.Undo());
                    Assert.Equal(new[] { "砖品种", "砂浆" }, item.XmTz.XmTzItems.Select(f => f.MC));
                    Assert.True(workspace.History.Redo());
                    Assert.Equal(new[] { "砖品种", "", "砂浆" }, item.XmTz.XmTzItems.Select(f => f.MC));
                }
                Assert.Equal(new[] { "砖品种", "", "砂浆" }, SavedAndOpened(workspace, path).XmTz.XmTzItems.Select(f => f.MC));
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
                    Assert.Same(item.XmTz.XmTzItems[1], view.CopyNode.Tag);
                    Assert.Empty(workspace.History.UndoStack);

                    Focus(view, "墙厚");
                    Assert.True(view.InvokeAction("工作特征.覆盖粘贴"));

                    Assert.Equal(new[] { "砖品种", "砂浆", "砂浆" }, item.XmTz.XmTzItems.Select(f => f.MC));
                    Assert.Equal("甲砂浆", item.XmTz.XmTzItems[2].Ms);
                    Assert.Equal("甲砂浆", view.TreeList.FocusedNode.GetValue("Value"));
                }
                Assert.Equal(new[] { "甲砖品种", "甲砂浆", "甲砂浆" }, SavedAndOpened(workspace, path).XmTz.XmTzItems.Select(f => f.Ms));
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
            other.XmTz.XmTzItems.Add(new XmTzItem { MC = "墙厚", Ms = "240", Type = "", GC = new KeyValue { Key = "1" }, ParentGC = new KeyValue { Key = "Root" } });
            CatalogCommandsTests.Find(workspace, "单位1").XmItems.Add(other);
            try
            {
                using (WorkFeaturesFrm view = View(workspace, item))
                {
                    view.TreeList.FocusedNode = view.TreeList.Nodes[0].Nodes[0];
                    view.TreeList.SetSelectNodes(true);
                    Assert.True(view.InvokeAction("工作特征.复制全部"));

                    view.XmItem = other;
                    Focus(view, "墙厚");
                    Assert.True(view.InvokeAction("工作特征.粘贴"));

                    Assert.Equal(new[] { "墙厚", "砖品种", "砂浆" }, other.XmTz.XmTzItems.Select(f => f.MC));
                    Assert.Equal(3, view.TreeList.AllNodes().Count(n => n.Tag is XmTzItem));
                }
                ((DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(workspace.Document);
                XmItem opened = CatalogCommandsTests.Find(new DocumentWorkspace { Document = DocumentUtils.Load(path) }, "单位1").XmItems.OfType<XmItem>().Last();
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
                    view.TreeList.FocusedNode = view.TreeList.FocusedNode.ParentNode;
                    view.TreeList.SetSelectNodes(true);
                    Assert.True(view.InvokeAction("工作特征.复制全部"));
                    Assert.Same(view.TreeList.FocusedNode, view.CopyNode);

                    Focus(view, "砂浆");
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
            XmTzItem toAllocate = item.XmTz.XmTzItems[1];
            toAllocate.Type = XmTzItemType.待分配工作特征.ToString();
            toAllocate.Text = "规格数据值";
            try
            {
                using (WorkFeaturesFrm view = View(workspace, item))
                {
                    Focus(view, "砖品种");
                    Assert.True(view.InvokeAction("工作特征.增加"));

                    Assert.Equal(new[] { "砖品种", "待分配", "" }, item.XmTz.XmTzItems.Select(f => f.MC));
                    // With a feature allocated, the group's row is focused.
                    Assert.Same(view.TreeList.FindNodeByTag(item.XmTz.XmTzItems[2]).ParentNode, view.TreeList.FocusedNode);
                    Assert.Equal("已分配工作特征", toAllocate.Type);
                    Assert.Equal("规格数据值砖品种:甲砖品种", toAllocate.Text);
                    Assert.NotEmpty(workspace.History.UndoStack);
                }
                Assert.Equal(new[] { "砖品种", "待分配", "" }, SavedAndOpened(workspace, path).XmTz.XmTzItems.Select(f => f.MC));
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
            item.XmTz.XmTzItems[0].Type = XmTzItemType.待分配工作特征.ToString();
            try
            {
                using (WorkFeaturesFrm view = View(workspace, item))
                {
                    Focus(view, "砖品种");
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
                    Assert.Equal("待分配:甲待分配\r\n砂浆:甲砂浆", item.XmTz.GetGCTZText());

                    // 工程.撤销 brings the feature back in its place; its redo takes it out again.
                    Assert.True(workspace.History.Undo());
                    Assert.Equal(new[] { "待分配", "砖品种", "砂浆" }, item.XmTz.XmTzItems.Select(f => f.MC));
                    Assert.True(workspace.History.Redo());
                }
                Assert.Equal(new[] { "待分配", "砂浆" }, SavedAndOpened(workspace, path).XmTz.XmTzItems.Select(f => f.MC));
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
            CatalogCommandsTests.Find(workspace, "单位1").XmItems.Add(other);
            try
            {
                using (WorkFeaturesFrm view = View(workspace, item))
                {
                    Focus(view, "砂浆");
                    Assert.True(view.InvokeAction("工作特征.复制"));

                    view.XmItem = other;
                    view.TreeList.FocusedNode = view.TreeList.Nodes[0].Nodes[0];
                    view.TreeList.SetSelectNodes(true);
                    Assert.True(view.InvokeAction("工作特征.粘贴"));

                    Assert.Equal(new[] { "砂浆" }, other.XmTz.XmTzItems.Select(f => f.MC));
                    Assert.Equal("甲砂浆", other.XmTz.XmTzItems[0].Ms);
                    Assert.Same(other.XmTz.XmTzItems[0], view.TreeList.FocusedNode.Tag);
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
    }
}
