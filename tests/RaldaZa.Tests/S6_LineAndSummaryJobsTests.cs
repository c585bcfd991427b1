using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.QD2013.材料汇总.Actions;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The material summary's commands on the summary of a project (its lines summed), shown in the program's window.
    /// </summary>
    public class S6_LineAndSummaryJobsTests
    {
        /// <summary>
        /// Runs the command on the view with the summary row of the named material selected, as the view's button does.
        /// </summary>
        private static IHistoryMemento RunOnRow(string command, MaterialSummaryForm view, DocumentWorkspace workspace, string material)
        {
            var tree = view.OperatingTreeList;
            tree.Selection.Clear();
            tree.Selection.Add(tree.Nodes.Cast<TreeListNode>().Single(node => ((ClHzItem)tree.GetDataItem(node)).MC == material));
            var action = (ClhzViewAction)new WorkspaceActionFactory().NewAction(command, 0);
            action.View = view;
            return action.PerformAction(workspace);
        }

        [Fact]
        public void SetEvaluationMaterial_OnTheSelectedRow_LeavesOnlyItsMaterialMarked()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = S6_MaterialSummaryTests.SummaryOfWallAndFloor(out workspace);
            try
            {
                view.ClHzList.ForEach(item => item.IsEvaluationMaterial = "是");

                Assert.NotNull(RunOnRow("材料汇总.设置评标用主要材料", view, workspace, "中砂"));

                Assert.Equal("否", view.ClHzList.Single(item => item.MC == "水泥").IsEvaluationMaterial);
                Assert.Equal("是", view.ClHzList.Single(item => item.MC == "中砂").IsEvaluationMaterial);
            }
            finally
            {
                CommandsTests_h1.CloseView(Global.AppWorkspace, workspace);
            }
        }
    
        /// <summary>
        /// The consumption page under the bill view of a project whose unit holds a wall with cement and sand, the wall focused.
        /// </summary>
        internal static ConsumeCompositionsFrm ConsumptionOfWall(out DocumentWorkspace workspace, out XmItem wall)
        {
            var document = new Document { GcInfo = new GcInfo { PrName = "教学楼" } };
            GcCatalog unit = document.Add();
            wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", SL = 0.31, DJ = 450 });
            wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", SL = 1.2, DJ = 80 });
            unit.XmItems.Add(wall);
            AppStart.Init(null);
            workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            workspace.Document = document;
            workspace.ActiveCatalog = unit;
            workspace.ShowArea("分部分项");
            var bill = (CalculateDetailView)workspace.ActiveExpansionView;
            bill.tlItems.FocusedNode = bill.tlItems.Nodes[0];
            return Descendants(bill).OfType<ConsumeCompositionsFrm>().Single();
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
        }
    }
}
