using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.材料汇总;
using RaldaZa.QD2013.材料汇总.Actions;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The calculations and keys the built jobs rest on, run as the jobs run them: the price commands on the material
    /// summary of a project's page, whose items are made from the project's lines.
    /// </summary>
    public class S7_CalculationsTests
    {
        /// <summary>
        /// Runs the summary command from the page as its button does, closing (and recording) each message box it shows.
        /// </summary>
        internal static List<string> RunAnswered(string command, MaterialSummaryForm view, DocumentWorkspace workspace)
        {
            var shown = new List<string>();
            var action = (ClhzViewAction)new WorkspaceActionFactory().NewAction(command, 0);
            action.View = view;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        shown.Add(dialog.Text);
                        dialog.Close();
                    }
                };
                timer.Start();
                action.PerformAction(workspace);
            }
            return shown;
        }

        [Fact]
        public void MarketPriceEqualsControlPrice_OnAProjectsSummary_ReachesTheLinesOfEachCategory_AndLeavesMainMaterials()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = S6_MaterialSummaryTests.SummaryOfWallAndFloor(out workspace,
                new HLItem { BH = "0101001", MC = "钢筋", GG = "HRB400", DW = "t", LB = "材", DJ = 4000, SL = 1.5 },
                new HLItem { BH = "0501001", MC = "地砖", GG = "600*600", DW = "m2", LB = "主", Lx = (int)ClLxEnum.主要材料, DJ = 60, SL = 82 });
            try
            {
                view.ClHzList.ForEach(item => item.KzJg = item.DJ + 10);
                ClHzItem tile = view.ClHzList.Single(item => item.MC == "地砖");
                tile.Sj_Hsj = 65;
                tile.KzJg = 70;

                List<string> shown = RunAnswered("材料汇总.市场价等于控制价", view, workspace);

                Assert.Empty(shown);
                HLRec[] records = ParamsTls.Get<ClHzItems>(workspace).GetHlItems().ToArray();
                Assert.Equal(4010, records.Single(rec => rec.CLMC == "钢筋").Sj_Hsj);
                Assert.Equal(65, tile.Sj_Hsj);
            }
            finally
            {
                CommandsTests_h1.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void ByVatRate_OnAProjectsSummary_TaxesTheBasePriceOfTheLines()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = S6_MaterialSummaryTests.SummaryOfWallAndFloor(out workspace,
                new HLItem { BH = "0101001", MC = "钢筋", GG = "HRB400", DW = "t", LB = "材", JJ = 4000, DJ = 4100, SL = 1.5 });
            try
            {
                ClHzItem steel = view.ClHzList.Single(item => item.MC == "钢筋");
                steel.Shuil = 13;

                RunAnswered("材料汇总.按增值税率计算", view, workspace);

                Assert.Equal(4520, steel.Sj_Hsj, 6);
            }
            finally
            {
                CommandsTests_h1.CloseView(Global.AppWorkspace, workspace);
            }
        }
    }
}
