/*
 * Tests the ration-correction commands on a project that ProjectCalculationTests builds with one
 * or two priced items. One test writes the consumption mapping file into the system data Config
 * folder and runs the command by name. The others write a correction file into the project's KWWJ_
 * folder and drive the correction window through its menu item, trees and buttons. Each test
 * checks the ration's lines, its recalculated unit price, and a single undo step that puts
 * everything back. Every file written, the window and the project view are removed in finally
 * blocks, because their paths and instances are shared across the program.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.WorkSpace.Forms;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Utils;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The ration corrections (定额勘误): the consumption corrections of the mapping file (定额勘误清单映射) applied to a
    /// project's rations.
    /// </summary>
    public class RationErrataTests
    {
        /// <summary>
        /// The consumption mapping file, where the command reads it: one correction file whose statement names the
        /// ration (its name, its code) and the correction of one of its lines: the line named 定额值 takes the
        /// consumption of the line named 清单值.
        /// </summary>
        private static string WriteConsumptionMapping(string deBh, string deMc, string line, string from, string to)
        {
            // The statement is built as its own element and stored as the text of SmWj, so it is
            // saved as escaped text inside the file rather than as child elements.
            var statement = new XElement("勘误",
                new XElement("定额", new XElement("定额编号范围", deBh), new XElement("定额名称", deMc),
                    new XElement("换量", new XElement("定额编号范围", deBh), new XElement("换量名称", line),
                        new XElement("勘误说明清单值", from), new XElement("勘误说明定额值", to), new XElement("位置类型", "材料"),
                        new XElement("勘误说明清单单位", "kg"), new XElement("勘误说明定额单位", "kg"))));
            // This is a fixed path under SystemData, so the file written here replaces any mapping
            // already there; that is why the test deletes it afterwards.
            string path = Path.Combine(ProgramSetup.GetInstance().ContextSettingInfo.SystemDataPath, "Config", "DeKw", "定额勘误清单映射.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            new XElement("定额勘误", new XElement("FXDKW2015",
                new XElement("KWFILE", new XElement("Id", 1), new XElement("Mc", "定额消耗量勘误"), new XElement("SmWj", statement.ToString()),
                    new XElement("Bz", ""), new XElement("Tz", "1"), new XElement("KWDEList")))).Save(path);
            return path;
        }

        [Fact]
        public void ConsumptionErrata_GivesTheNamedLineTheCorrectConsumption_CalculatesTheProject_AndUndoPutsItBack()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            // The three lines are priced 0.5 × 100, 0.25 × 400 and 0.3 × 400, so the ration's unit
            // price is 50 + 100 + 120 = 270.
            XmItem item = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0, "材料", 0.3, 400.0);
            XmItem de = item.XmItems[0];
            // The second line, 材料3, is to take the consumption of the third line, 材料6.
            string mapping = WriteConsumptionMapping(de.BH, de.MC, "材料3", "材料6", "材料3");
            try
            {
                workspace.CalcProject(true);
                Assert.Equal(270, de.DJ);

                // The command's result is read from the message it shows, and the answering
                // callback closes that form so the run can finish.
                List<string> shown = WorkspaceCommandsTests.RunAnswered(() => Assert.True(WorkspaceRunnerTests.Run("定额消耗量勘误", workspace)), form => form.Close());

                Assert.Equal(new[] { "定额消耗量勘误: 已勘误1条定额消耗量。" }, shown);
                // The second line now holds 0.3, so the price is 50 + 120 + 120 = 290, and the
                // item total of 580 is twice that.
                Assert.Equal(new[] { 0.5, 0.3, 0.3 }, de.HLItems.Cast<HLItem>().Select(l => l.SL));
                Assert.Equal(290, de.DJ);
                Assert.Equal(580, item.HJ);
                // The whole correction and its recalculation form one undo step, so a single undo
                // restores 0.25 and 270.
                Assert.Single(workspace.History.UndoStack);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(new[] { 0.5, 0.25, 0.3 }, de.HLItems.Cast<HLItem>().Select(l => l.SL));
                Assert.Equal(270, de.DJ);
            }
            finally
            {
                // The mapping is deleted in finally so that a failing assertion does not leave it
                // behind for later tests.
                File.Delete(mapping);
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// A correction file in the project's correction folder (KWWJ_ under SystemData, named by the project's kind
        /// and id), in the format the correction window reads: the ration of the code given has its line of the old
        /// name corrected to the new name and the new consumption, code 0401031, unit t and price 450.
        /// </summary>
        private static string WriteErrataFile(Document doc, string deBh, string oldMc, double oldSl, string newMc, double newSl)
        {
            // The folder name comes from the project's type and id, so each new project gets a
            // folder of its own.
            string dir = Path.Combine(ProgramSetup.GetInstance().ContextSettingInfo.SystemDataPath, "KWWJ_" + doc.ProjectType + "_" + doc.Id);
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "2024-01.xml");
            new XElement("定额勘误", new XAttribute("Id", 1),
                new XElement("文件信息", new XAttribute("文件名称", "2024年第一期定额勘误"), new XAttribute("文件执行", 0), new XAttribute("文件特征", 1),
                    new XAttribute("修改配置文件", ""), new XAttribute("修改说明文件", path), new XAttribute("备注", "材料消耗量"), new XAttribute("发布时间", "2024-01-15")),
                new XElement("计算规则",
                    new XElement("专业", new XAttribute("编号范围", deBh), new XAttribute("操作类型", ""), new XAttribute("专业名称", "土建"),
                        new XElement("混凝土", new XAttribute("片体层次", ""), new XAttribute("原名称", oldMc), new XAttribute("查找子串", ""), new XAttribute("分段", ""),
                            new XAttribute("新名称", newMc), new XAttribute("原消耗量", oldSl), new XAttribute("原预算量", ""), new XAttribute("原扣损量", ""),
                            new XAttribute("新消耗量", newSl), new XAttribute("扣损量单位", ""), new XAttribute("片体清单", ""),
                            new XAttribute("新编号", "0401031"), new XAttribute("新单位", "t"), new XAttribute("新单价", 450))))).Save(path);
            // The method returns the folder, not the file, so cleanup can delete the folder with
            // everything in it.
            return dir;
        }

        [Fact]
        public void RationErrata_ListsTheProjectsRationTheFileNames_AndExecutingGivesItTheCorrectedLine_AsOneStepThatIsUndone()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            // The lines are priced 0.5 × 100, 0.25 × 400 and 0.1 × 800, giving 50 + 100 + 80 =
            // 230. The second item has another code, outside the file's code range, and the
            // results leave it out.
            XmItem item = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0, "机械", 0.1, 800.0);
            ProjectCalculationTests.Item(unit, "010101002001", 4, 4, "人工", 1.0, 120.0, "材料", 2.0, 35.0);
            XmItem de = item.XmItems[0];
            string dir = WriteErrataFile(workspace.Document, de.BH, "材料3", 0.25, "水泥3", 0.3);
            try
            {
                workspace.CalcProject(true);
                Assert.Equal(230, de.DJ);

                // The menu item opens the correction window, which checks the project as it opens.
                // DoEvents lets the window finish loading before its controls are read.
                MainMenu.Click(Global.AppWorkspace, "定额勘误ToolStripMenuItem", box: DialogResult.OK);
                新定额勘误窗体 form = 新定额勘误窗体._Form;
                Assert.NotNull(form);
                Application.DoEvents();
                var results = (RaldaZa.UIControl.cxTreeList)form.Controls.Find("tl检测结果", true).Single();
                // Column 3 of the result tree shows the file's name. Column 4 of each child shows
                // the ration found and its count of corrections.
                Assert.Equal(new[] { "2024年第一期定额勘误" }, results.Nodes.Cast<TreeListNode>().Select(n => n.GetDisplayText(results.Columns[3])));
                Assert.Equal(new[] { "定额[010101001001-定额]定额010101001001：勘误1处" },
                    results.Nodes[0].Nodes.Cast<TreeListNode>().Select(n => n.GetDisplayText(results.Columns[4])));
                // Shown only while a box of its kinds (a line changed and renamed) is ticked.
                var changed = (CheckBox)form.Controls.Find("cbx显示修改", true).Single();
                var renamed = (CheckBox)form.Controls.Find("cbx显示替换", true).Single();
                changed.Checked = false;
                Assert.Single(results.Nodes[0].Nodes);
                renamed.Checked = false;
                Assert.Empty(results.Nodes[0].Nodes);
                changed.Checked = renamed.Checked = true;

                ((Button)form.Controls.Find("button3", true).Single()).PerformClick();

                // After executing, the second line carries the new name and consumption from the
                // file.
                Assert.Equal(new[] { "人工0", "水泥3", "机械6" }, de.HLItems.Cast<HLItem>().Select(l => l.MC));
                Assert.Equal(new[] { 0.5, 0.3, 0.1 }, de.HLItems.Cast<HLItem>().Select(l => l.SL));
                HLItem corrected = (HLItem)de.HLItems[1];
                // The code, unit and price also come from the file, so the price becomes 50 + 0.3
                // × 450 + 80 = 50 + 135 + 80 = 265.
                Assert.Equal(new object[] { "0401031", "t", 450.0 }, new object[] { corrected.BH, corrected.DW, corrected.DJ });
                Assert.Equal(265, de.DJ);
                Assert.Single(workspace.History.UndoStack);
                // Checked again, the project holds nothing more to correct.
                Assert.Empty(results.Nodes);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(new[] { "人工0", "材料3", "机械6" }, de.HLItems.Cast<HLItem>().Select(l => l.MC));
                Assert.Equal(0.25, de.HLItems[1].SL);
                // The variable corrected is the same line object that the undo restored in place,
                // so it reads the old code 010101001001-3 and the old price 400 again.
                Assert.Equal(new object[] { "010101001001-3", 400.0 }, new object[] { corrected.BH, corrected.DJ });
                Assert.Equal(230, de.DJ);

                // A gap row (空缺行) the ration lacks is one more correction of it.
                新定额勘误窗体.CloseInstance();
                string path = Path.Combine(dir, "2024-01.xml");
                XElement file = XElement.Load(path);
                // A 空缺行 with material node 0401032, search text 砂子 and consumption 0.2 is added to
                // the rule, and the window is reopened so it reads the edited file.
                file.Element("计算规则").Element("专业").Add(new XElement("空缺行", new XAttribute("工料机节点", "0401032"), new XAttribute("查找子串", "砂子"), new XAttribute("新消耗量", 0.2)));
                file.Save(path);
                MainMenu.Click(Global.AppWorkspace, "定额勘误ToolStripMenuItem", box: DialogResult.OK);
                Application.DoEvents();
                results = (RaldaZa.UIControl.cxTreeList)新定额勘误窗体._Form.Controls.Find("tl检测结果", true).Single();
                // The gap row and the renamed line count together as two corrections of the same
                // ration.
                Assert.Equal(new[] { "定额[010101001001-定额]定额010101001001：勘误2处" },
                    results.Nodes[0].Nodes.Cast<TreeListNode>().Select(n => n.GetDisplayText(results.Columns[4])));
            }
            finally
            {
                // CloseInstance runs again in finally, so a failure partway through does not leave
                // the window open for the next test.
                新定额勘误窗体.CloseInstance();
                Directory.Delete(dir, true);
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// Edits a cell of the window's tree as a user does (editor opened, value given, editor closed).
        /// </summary>
        private static void EditCell(RaldaZa.UIControl.cxTreeList tree, TreeListNode node, string column, object value)
        {
            // Focusing the node and column first makes ShowEditor open on that cell. CloseEditor
            // then posts EditingValue to the node, as a user's edit would.
            tree.FocusedNode = node;
            tree.FocusedColumn = tree.Columns[column];
            tree.ShowEditor();
            tree.EditingValue = value;
            tree.CloseEditor();
        }

        [Fact]
        public void RationErrata_AFileMarkedCancelled_IsCheckedInReverse_AndExecutingPutsTheOldLineBack()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            // The two lines are priced 0.5 × 100 and 0.3 × 400.
            XmItem item = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.3, 400.0);
            XmItem de = item.XmItems[0];
            // The project as the correction left it: its material line renamed and its consumption changed.
            ((HLItem)de.HLItems[1]).MC = "水泥3";
            string dir = WriteErrataFile(workspace.Document, de.BH, "材料3", 0.25, "水泥3", 0.3);
            try
            {
                MainMenu.Click(Global.AppWorkspace, "定额勘误ToolStripMenuItem", box: DialogResult.OK);
                新定额勘误窗体 form = 新定额勘误窗体._Form;
                Application.DoEvents();
                var files = (RaldaZa.UIControl.cxTreeList)form.Controls.Find("tl勘误文件列表", true).Single();
                var results = (RaldaZa.UIControl.cxTreeList)form.Controls.Find("tl检测结果", true).Single();
                Assert.Empty(results.Nodes);

                // Ticking T取消执行 marks the file to be reversed. Then button2 checks the project
                // again, this time in reverse.
                EditCell(files, files.Nodes[0], "T取消执行", true);
                ((Button)form.Controls.Find("button2", true).Single()).PerformClick();
                Assert.Equal(new[] { "定额[010101001001-定额]定额010101001001：还原1处" },
                    results.Nodes[0].Nodes.Cast<TreeListNode>().Select(n => n.GetDisplayText(results.Columns[4])));
                ((Button)form.Controls.Find("button3", true).Single()).PerformClick();

                // The old name and the consumption 0.25 return, so the price is 0.5 × 100 + 0.25 ×
                // 400 = 50 + 100 = 150.
                Assert.Equal(new[] { "人工0", "材料3" }, de.HLItems.Cast<HLItem>().Select(l => l.MC));
                Assert.Equal(0.25, de.HLItems[1].SL);
                Assert.Equal(150, de.DJ);
            }
            finally
            {
                新定额勘误窗体.CloseInstance();
                Directory.Delete(dir, true);
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
    }
}
