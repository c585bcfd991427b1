using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.清单定额导航;
using RaldaZa.QdParametric;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The bill-parameter panes (清单特征, 清单指引) of the bill view's 新清单指引 pane, which follow the
    /// active bill item, over a bill parameter library (SQLite) made for the test.
    /// </summary>
    public class BillParameterTests
    {
        /// <summary>
        /// The ration pane at its designed size: 应用 and 批量 lie inside the bottom panel, clear of 上一个/下一个.
        /// </summary>
        [Fact]
        public void GuidePaneButtons_AtTheDesignedSize_LieInsideTheBottomPanel_ClearOfTheNavigationButtons()
        {
            using (var form = new Form())
            {
                var pane = new QdParamControl();
                form.Controls.Add(pane);
                form.ClientSize = pane.Size;
                form.Show();
                Application.DoEvents();
                Control panel = pane.Controls.Find("btnPrev", true).Single().Parent.Parent;
                Func<string, System.Drawing.Rectangle> inPanel = name =>
                {
                    Control c = pane.Controls.Find(name, true).Single();
                    return panel.RectangleToClient(c.RectangleToScreen(c.ClientRectangle));
                };

                foreach (string button in new[] { "btnApply", "btnBatch" })
                {
                    Assert.True(panel.ClientRectangle.Contains(inPanel(button)), button + " " + inPanel(button));
                    Assert.False(inPanel(button).IntersectsWith(inPanel("flowLayoutPanel1")), button);
                }
            }
        }

        [Fact]
        public void GuidePane_ShowsTheRationsTheLibraryRecommendsForTheBillItem()
        {
            string saved = QdParamDb.Path;
            QdParamDb.Path = Path.Combine(Path.GetTempPath(), "raldaza-qdparam-" + Guid.NewGuid().ToString("N") + ".db");
            try
            {
                QdParamDb.Execute("INSERT INTO Specialties (Specialty, Text, Options, Selected) VALUES ('建筑', '', '', 1)");
                var store = new SqliteRationStore();
                store.Insert("010401003001", "0401031", new Ration { MC = "M5水泥砂浆砖墙", DW = "10m3", DJ = 3200 });
                store.Insert("010401003001", "0401035", new Ration { MC = "M7.5水泥砂浆砖墙", DW = "10m3", DJ = 3350 });
                store.Insert("011101001001", "1101001", new Ration { MC = "水泥砂浆找平层", DW = "100m2", DJ = 1500 });
                QdParamDb.Execute("INSERT INTO GclXs (Qdybh, Debh, Xs) VALUES ('010401003', '0401031', 0.1)");
                QdParamDb.Execute("INSERT INTO ListingProperties (QdybhKey, QDBH, Name, Value, Exp) VALUES ('010401003', '010401003001', '砂浆强度', 'M5', '砂浆强度')");
                QdParamDb.Execute("INSERT INTO ListingProperties (QdybhKey, QDBH, Name, Value, Exp) VALUES ('010401001', '010401001001', '基础类型', '条形', '基础深度')");

                // The bill view shows the wall focused: the pane follows the active bill item.
                var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", DW = "m3", SL = 12, ContentFeatrues = "M5水泥砂浆" };
                var footing = new XmItem { BH = "010401001001", MC = "砖基础", DW = "m3", SL = 5, ContentFeatrues = "条形" };
                DocumentWorkspace workspace = null;
                try
                {
                    var bill = BillQuantityCommandsTests.BillOf(out workspace, wall, footing);
                    var bar = WorkspaceFormsTests.Descendants((Control)workspace.ActiveExpansionView).OfType<NavigationBar>().Single(b => b.Text == "新清单指引");
                    var pane = (RaldaZa.QD2013.清单定额导航.新清单指引.NewQdzyForm)bar.Views.Single();

                    // The two rations of 010401003 in the library's order, each recommended as itself.
                    Assert.Equal(new[] { "0401031 M5水泥砂浆砖墙", "0401035 M7.5水泥砂浆砖墙" }, pane.GuideItems.Select(item => item.Name).ToArray());
                    Assert.Equal("0401031", pane.GuideItems[0].RecommendItems.Single().Ration.BH);
                    Assert.Equal("0.1", pane.GuideItems[0].RecommendItems.Single().GclExpr);
                    // The bill item's code and the feature the library's property reads from its text.
                    var boxes = WorkspaceFormsTests.Descendants(pane).OfType<TextBox>().ToList();
                    Assert.Equal("010401003001", boxes.Single(box => box.Name == "txtQdTz").Text);
                    Assert.Equal("砂浆强度:M5水泥砂浆", boxes.Single(box => box.Name == "txtDeTz").Text);

                    // The second work content's ration chosen, 应用 (the button's Apply) puts it under the wall.
                    pane.GuideItems[1].SelectedItem = pane.GuideItems[1].RecommendItems.Single();
                    WorkspaceFormsTests.Descendants(pane).OfType<QdParamControl>().Single().Apply();
                    Assert.Equal(new[] { "0401035" }, wall.XmItems.Cast<XmItem>().Select(item => item.BH).ToArray());

                    // A stored expression that reads a name the library holds no property of gets the feature text too.
                    bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(footing);
                    Assert.Equal("基础深度:条形", boxes.Single(box => box.Name == "txtDeTz").Text);
                }
                finally
                {
                    if (workspace != null)
                        ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
                }
            }
            finally
            {
                QdParamDb.Path = saved;
            }
        }
    }
}
