using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.FeeConfig;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.取费设置;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The fee-settings page (取费设置, FeeConfigForm) as the document workspace makes it from its plugin, on a project
    /// made by 新建工程, its commands (取费设置.*, 费率表.*) run from the page as the program runs them.
    /// </summary>
    public class FeeSettingsJobsTests
    {
        /// <summary>
        /// The 取费设置 page of a workspace on a new project (its template's 综合单价 table: 人工费, 材料费, 机械费,
        /// 综合单价) whose unit is the active catalog; arrange changes the project before the page is shown.
        /// </summary>
        private static FeeConfigForm Page(out DocumentWorkspace workspace, Action<Document, GcCatalog> arrange = null)
        {
            AppStart.Init(null);
            workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            Document document = TemplateProjectTests.NewProject();
            GcCatalog unit = document.Add().Add();
            unit.Name = "单位1";
            if (arrange != null)
                arrange(document, unit);
            workspace.Document = document;
            workspace.ActiveCatalog = unit;
            workspace.ShowArea("取费设置");
            return Assert.IsType<FeeConfigForm>(workspace.ActiveExpansionView);
        }

        private static FyList Zhdj(DocumentWorkspace workspace)
        {
            return workspace.Document.FyTables.Single(t => t.IsZhdjTable()).FyItems;
        }

        private static string[] Names(FyList list)
        {
            return list.Where(p => !p.NeedDelete).Select(p => p.MC).ToArray();
        }

        /// <summary>
        /// Focuses the node of the fee in the page's fee tree, as a click on its row does.
        /// </summary>
        private static TreeListNode Focus(FeeConfigForm page, FyItem item)
        {
            TreeListNode node = page.ZhfyTreeList.GetNodeByElement(item) ?? page.ZhfyTreeList.GetNodeByElement(item.HasFyItems() ? item.FyItems : null);
            Assert.NotNull(node);
            page.ZhfyTreeList.FocusedNode = node;
            return node;
        }

        private static void Close(DocumentWorkspace workspace)
        {
            ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
        }

        [Fact]
        public void FeeSettingsPage_ShowsTheProjectsFeeTablesWithTheirFees()
        {
            DocumentWorkspace workspace;
            FeeConfigForm page = Page(out workspace);
            try
            {
                FyList zhdj = Zhdj(workspace);
                TreeListNode listNode = page.ZhfyTreeList.Nodes.Cast<TreeListNode>().Single(n => n.Tag == zhdj);
                Assert.Equal(Names(zhdj), listNode.Nodes.Cast<TreeListNode>().Select(n => ((FyItem)n.Tag).MC));
                Assert.Equal(zhdj.Count, page.Zhdj_TreeList.Nodes.Count);
            }
            finally
            {
                Close(workspace);
            }
        }

        [Fact]
        public void Add_OnAFee_AddsACodedFeeToItsList_AndUndoTakesItAway()
        {
            DocumentWorkspace workspace;
            FeeConfigForm page = Page(out workspace);
            try
            {
                FyList zhdj = Zhdj(workspace);
                int count = zhdj.Count;
                Focus(page, zhdj[0]);

                Assert.True(page.InvokeAction("取费设置.增加"));

                Assert.Equal(count + 1, zhdj.Count);
                Assert.Equal("FY1", zhdj[count].BL);
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(count, zhdj.Count);
            }
            finally
            {
                Close(workspace);
            }
        }
    }
}
