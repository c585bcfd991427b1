using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The consumption page's commands run from the page of a project's bill item (the wall's lines), as its menu
    /// runs them: found by name, handed the page, through the workspace's runner.
    /// </summary>
    public class S7_ConsumptionJobsTests
    {
        /// <summary>
        /// Runs the command from the page with the wall's first line focused, answering its dialogs: a message box is
        /// closed, the material dialog is read and answered with the material (picked as from its library list) or cancelled.
        /// </summary>
        internal static List<string> RunAnswered(string command, ConsumeCompositionsFrm consumption, XXJMaterial material)
        {
            var shown = new List<string>();
            consumption.gridViewEngineeringConsumption.FocusedNode = consumption.gridViewEngineeringConsumption.Nodes[0];
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && (f is SelectMaterialFrm || f.GetType().Name == "MessageBoxForm")).ToList())
                    {
                        var select = dialog as SelectMaterialFrm;
                        if (select == null)
                        {
                            shown.Add("message");
                            dialog.Close();
                            continue;
                        }
                        shown.Add(select.BtnOKText + " " + select.SetSelectType + (select.comboBoxEdit1.Enabled ? "" : " locked"));
                        ListBox list = select.Controls.OfType<ListBox>().Single();
                        if (material != null)
                            list.SelectedIndex = list.Items.Add(material);
                        select.DialogResult = material == null ? DialogResult.Cancel : DialogResult.OK;
                    }
                };
                timer.Start();
                Assert.True(consumption.InvokeAction((object)command));
            }
            return shown;
        }

        private static string[] Lines(XmItem item)
        {
            return item.HLItems.Cast<HLItem>().Select(line => string.Join("/", line.BH, line.MC, line.GG, line.DW, line.LB, line.DJ, line.SL)).ToArray();
        }

        [Fact]
        public void ReplaceLine_TakesThePickedMaterial_UndoPutsTheLineBack()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = S6_LineAndSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            try
            {
                string[] before = Lines(wall);
                var whiteCement = new XXJMaterial { BH = "0401032", MC = "白水泥", GG = "P.W32.5", DW = "t", LB = "材", DJ = 620 };

                Assert.Equal(new[] { "替换 XHL" }, RunAnswered("消耗量.替换项目工料机", consumption, whiteCement));

                Assert.Equal(new[] { "0401032/白水泥/P.W32.5/t/材/620/0.31", before[1] }, Lines(wall));
                Assert.Equal("白水泥", consumption.gridViewEngineeringConsumption.Nodes[0].GetValue("MC"));
                Assert.True(S6_WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(before, Lines(wall));
                Assert.True(S6_WorkspaceRunnerTests.Run("工程.重做", workspace));
                Assert.Equal("白水泥", ((HLItem)wall.HLItems[0]).MC);
            }
            finally
            {
                CommandsTests_h1.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// 查找材料 opens the material dialog as written and changes no line, whatever is picked.
        /// </summary>
        [Theory]
        [InlineData("消耗量.查找材料", "确定 SHJSQD locked")]
        public void DialogCommands_OpenTheMaterialDialogAsWritten_AndChangeNoLine(string command, string dialogs)
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ConsumeCompositionsFrm consumption = S6_LineAndSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            try
            {
                string[] before = Lines(wall);

                Assert.Equal(dialogs, string.Join("|", RunAnswered(command, consumption, new XXJMaterial { BH = "0401032", MC = "白水泥" })));

                Assert.Equal(before, Lines(wall));
                Assert.Empty(workspace.History.UndoStack);
            }
            finally
            {
                CommandsTests_h1.CloseView(Global.AppWorkspace, workspace);
            }
        }
    }
}
