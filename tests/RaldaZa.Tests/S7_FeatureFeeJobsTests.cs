using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkFeatures.Forms;
using RaldaZa.UIControl;
using Xunit;
using 费用编辑.Forms;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The work-feature and fee-editing commands run from their views through the workspace's runner
    /// on a project's items and fee tables, then saved and opened again (issue 13).
    /// </summary>
    public class S7_FeatureFeeJobsTests
    {
        private static Document SaveAndOpen(DocumentWorkspace workspace, string path)
        {
            ((DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(workspace.Document);
            return DocumentUtils.Load(path);
        }

        private static DocumentWorkspace NewProject(string path)
        {
            DocumentWorkspace workspace = CommandsTests_h2.NewWorkspace(path);
            workspace.AppWorkspace = Global.AppWorkspace;
            workspace.Document.GcInfo = new GcInfo { PrName = "教学楼" };
            return workspace;
        }

        [Fact]
        public void WorkFeatureMoveDown_OfAnItemsFirstFeature_PutsItAfterTheSecond_TheTextFollowsAndTheFileKeepsIt()
        {
            string path = Path.GetTempFileName() + FileExtension.Document_Ex;
            DocumentWorkspace workspace = NewProject(path);
            var item = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            item.XmTz = new XmTz { XmTzItems = new GcKeyValueList<XmTzItem>() };
            foreach (string name in new[] { "砖品种", "砂浆", "墙厚" })
                item.XmTz.XmTzItems.Add(new XmTzItem { MC = name, Ms = "甲", GC = new KeyValue { Key = name }, ParentGC = new KeyValue { Key = "Root" } });
            CommandsTests_h2.Find(workspace, "单位1").XmItems.Add(item);
            try
            {
                using (var view = new WorkFeaturesFrm { Workspace = workspace })
                {
                    view.XmItem = item;
                    view.TreeList.FocusedNode = view.TreeList.AllNodes().First(node => node.Tag is XmTzItem);
                    view.TreeList.SetSelectNodes(true);

                    Assert.True(view.InvokeAction("工作特征.下移"));

                    Assert.Equal(new[] { "砂浆", "砖品种", "墙厚" }, item.XmTz.XmTzItems.Select(f => f.MC));
                    Assert.Equal("砂浆:甲\r\n砖品种:甲\r\n墙厚:甲", item.XmTz.GetGCTZText());
                    Assert.Equal("砖品种", ((XmTzItem)view.TreeList.FocusedNode.ParentNode.Nodes[1].Tag).MC);
                }
                XmItem opened = CommandsTests_h2.Find(new DocumentWorkspace { Document = SaveAndOpen(workspace, path) }, "单位1").XmItems[0];
                Assert.Equal(new[] { "砂浆", "砖品种", "墙厚" }, opened.XmTz.XmTzItems.Select(f => f.MC));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void CostSummaryInsert_OnAnOpenedProjectsFeeTable_PutsTheRowBeforeTheFocusedOne_WhichTheTableCalculatesAndTheFileKeeps()
        {
            string path = Path.GetTempFileName() + FileExtension.Document_Ex;
            DocumentWorkspace workspace = NewProject(path);
            GcCatalog unit = CommandsTests_h2.Find(workspace, "单位1");
            unit.FyTables = new FyTableList();
            FyTable table = unit.FyTables.FindOrCreateTable(FyTableType.FyZjhz);
            table.FyItems = new FyList(table);
            FyItem direct = table.FyItems.Insert();
            direct.Xh = "1";
            direct.Jsjg = "1000";
            table.FyItems.Insert().Xh = "2";
            try
            {
                var openedWorkspace = new DocumentWorkspace { Document = SaveAndOpen(workspace, path), AppWorkspace = Global.AppWorkspace };
                table = CommandsTests_h2.Find(openedWorkspace, "单位1").FyTables.Single();
                var tree = new cxTreeList();
                var view = new BaseFeeFormExpansion { FyTable = table, OperatingTreeList = tree, Workspace = openedWorkspace };
                tree.AddNode(table.FyItems[0], null);
                tree.FocusedNode = tree.AddNode(table.FyItems[1], null);
                using (var timer = new Timer { Interval = 50 })
                {
                    // 是否已当前所选费用为同级费用？ is answered Yes.
                    timer.Tick += (sender, e) =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                        Button yes = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                        if (yes != null) yes.PerformClick();
                    };
                    timer.Start();
                    Assert.True(view.InvokeAction("费用编辑.造价汇总_插入"));
                }

                FyItem inserted = table.FyItems[1];
                Assert.Equal(new[] { "1", null, "2" }, table.FyItems.Select(f => f.Xh));
                Assert.Equal("0", inserted.FindInAttExtention("CJLX"));
                inserted.Xh = "3";
                inserted.Jsjg = "$1";
                inserted.FLBL = "3.5";
                table.DoCalcEx();
                Assert.Equal(35, inserted.HJ);
                Assert.Empty(openedWorkspace.History.UndoStack);
                FyTable reopened = CommandsTests_h2.Find(new DocumentWorkspace { Document = SaveAndOpen(openedWorkspace, path) }, "单位1").FyTables.Single();
                Assert.Equal(new double[] { 1000, 35, 0 }, reopened.FyItems.Select(f => f.HJ));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
