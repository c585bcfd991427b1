using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using Newtonsoft.Json.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.QdViewShare.智慧审核;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The smart-audit views: the match details of the current project against the matched projects.
    /// </summary>
    public class SmartAuditTests
    {
        /// <summary>
        /// The match-details window lays the returned match data out as a tree: roots in their order number,
        /// nested children under their node, and a node to be supplemented later (bcxi) under the node that
        /// carries it, shown as the project's own row.
        /// </summary>
        [Fact]
        public void MatchDetails_ShowsTheMatchDataAsATreeInOrder_WithNestedAndLaterSuppliedNodesUnderTheirParents()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            var data = JArray.Parse(@"[
                { 'id': 'b', 'pid': '0', 'xuHao': 2, 'projectName': '变电站工程', 'dataSource': '2' },
                { 'id': 'a', 'pid': '0', 'xuHao': 1, 'projectName': '线路工程', 'parameter': '电压等级',
                  'currentParameterValue': '110kV', 'matchParameterValue': '220kV',
                  'children': [ { 'id': 'a2', 'xuHao': 2, 'projectName': '基础工程' },
                                { 'id': 'a1', 'xuHao': 1, 'projectName': '架线工程' } ],
                  'bcxi': [ { 'id': 'a3', 'xuHao': 3, 'projectName': '接地工程', 'dataSource': '2' } ] }
            ]");
            using (var form = new SmartAuditMatchDetails(workspace, data))
            {
                var roots = form.tlAuditItem.Nodes.Cast<TreeListNode>().ToList();
                Assert.Equal(new object[] { "线路工程", "变电站工程" }, roots.Select(n => n.GetDisplayText("ProjectName")).ToArray());
                Assert.Equal(new object[] { "电压等级", "110kV", "220kV" },
                    new[] { roots[0].GetDisplayText("Parameter"), roots[0].GetDisplayText("CurrentParameterValue"), roots[0].GetDisplayText("MatchParameterValue") });
                var children = roots[0].Nodes.Cast<TreeListNode>().Select(n => (CompareNode)n.Tag).ToList();
                Assert.Equal(new[] { "架线工程", "基础工程", "接地工程" }, children.Select(n => n.ProjectName).ToArray());
                Assert.Equal("1", children[2].DataSource);
                Assert.Same(roots[0].Tag, children[0].parent);
                Assert.Empty(roots[1].Nodes);
            }
        }

        private static string[] Shown(SmartAuditControl control)
        {
            return control.tlAuditItem.Nodes.Cast<TreeListNode>()
                .Select(n => n.GetDisplayText("name") + "(" + string.Join(",", n.Nodes.Cast<TreeListNode>().Select(c => c.GetDisplayText("name"))) + ")").ToArray();
        }

        /// <summary>
        /// The audit list shows the audit items it is given as a tree; filtering the abnormal items keeps those whose
        /// result lies outside the normal range (and counts in the audit) with the items above them, and the reset
        /// shows all of them again.
        /// </summary>
        [Fact]
        public void AuditList_ShowsTheItems_FilterKeepsTheAbnormalOnesUnderTheirParents_AndResetShowsAllAgain()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            var items = new System.Collections.Generic.List<Gcregion>
            {
                new Gcregion { id = "A", name = "土建", iscalc = 1, children = new System.Collections.Generic.List<Gcregion>
                {
                    new Gcregion { id = "a1", pid = "A", name = "钢筋含量", result = "3.5", iscalc = 1 },
                    new Gcregion { id = "a2", pid = "A", name = "混凝土含量", result = "0~5|0~3", iscalc = 1 },
                } },
                new Gcregion { id = "B", name = "安装", result = "2", iscalc = 0 },
            };
            using (var control = new SmartAuditControl(workspace, AuditPageType.IndividualEntry))
            {
                control.SetData(items);
                Assert.Equal(new[] { "土建(钢筋含量,混凝土含量)", "安装()" }, Shown(control));

                control.FilterAbnormalData();
                Assert.Equal(new[] { "土建(钢筋含量)" }, Shown(control));
                Assert.True(control.IsAbnormalFiltered);
                Assert.Equal(1, control.GetAbnormalCount());

                control.ResetToOriginalData();
                Assert.Equal(new[] { "土建(钢筋含量,混凝土含量)", "安装()" }, Shown(control));
                Assert.False(control.IsAbnormalFiltered);
            }
        }
    }
}
