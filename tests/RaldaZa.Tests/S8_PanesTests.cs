using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkFeatures.Forms;
using RaldaZa.QD2013.工作特征;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The bill page's item pages as the first commit's commands read them: the main window, a unit chosen in its
    /// catalog tree, 分部分项 shown, an item focused, the item page used (session 8).
    /// </summary>
    public class S8_PanesTests
    {
        [Fact]
        public void WorkFeaturePage_TwoFeaturesClickedWithCtrl_BatchReplaceReplacesInBoth()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = S7_WrittenCodeJobsTests.ShownProjectWithWall(app, "单位1", out wall);
            try
            {
                GcCatalog unit = CommandsTests_h2.Find(workspace, "单位1");
                S8_PluginPagesTests.Features(wall, "砖品种", "砂浆", "墙厚");
                CalculateDetailView bill;
                WorkFeaturesFrm features = S8_PluginPagesTests.FeaturePage(workspace, unit, out bill);
                bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(wall);
                S8_MultiSelectTests.Pump();

                // The user clicks the first feature and the third with CTRL, then 批量替换 甲 by 乙.
                var rows = features.TreeList.AllNodes().Where(node => node.Tag is XmTzItem).ToList();
                S8_MultiSelectTests.Click(rows[0]);
                S8_MultiSelectTests.Click(rows[2], S8_MultiSelectTests.XkControl);
                S8_DialogJobsTests.RunAnswered<TextReplaceForm>(() => features.InvokeAction("工作特征.批量替换"), form =>
                {
                    form.txtFind.Text = "甲";
                    form.txtReplace.Text = "乙";
                    form.DialogResult = DialogResult.OK;
                });

                Assert.Equal(new[] { "乙", "甲", "乙" }, wall.XmTz.XmTzItems.Select(f => f.Value));
                Assert.Equal(new object[] { "乙", "甲", "乙" }, features.TreeList.AllNodes().Where(node => node.Tag is XmTzItem).Select(node => node.GetValue("Value")));
            }
            finally
            {
                CommandsTests_h1.CloseView(app, workspace);
            }
        }
    }
}
