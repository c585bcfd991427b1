using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkFeatures.Forms;
using RaldaZa.QD2013.工作特征.Actions;
using Xunit;

namespace RaldaZa.Tests
{
    public class S6_WorkFeatureViewTests
    {
        /// <summary>
        /// A work-feature view of an item with the given features (name, type), the row of the first one
        /// focused and selected.
        /// </summary>
        private static WorkFeaturesFrm ViewWithFirstFeatureSelected(out XmItem xmItem, params string[][] features)
        {
            xmItem = new XmItem();
            xmItem.XmTz = new XmTz();
            xmItem.XmTz.XmTzItems = new GcKeyValueList<XmTzItem>();
            foreach (string[] feature in features)
                xmItem.XmTz.XmTzItems.Add(new XmTzItem { MC = feature[0], Type = feature[1] });
            var view = new WorkFeaturesFrm();
            view.XmItem = xmItem;
            view.TreeList.FocusedNode = view.TreeList.AllNodes().First(node => node.Tag is XmTzItem);
            view.TreeList.SetSelectNodes(true);
            return view;
        }

        /// <summary>
        /// Runs 工作特征.批量替换 in the view, its dialog answered with the text to find and its replacement.
        /// </summary>
        private static void ReplaceInView(WorkFeaturesFrm view, string find, string replace)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "批量替换" && f.Visible);
                if (dialog == null) return;
                timer.Stop();
                dialog.Controls.OfType<TextBox>().First().Text = find;
                dialog.Controls.OfType<TextBox>().Last().Text = replace;
                dialog.DialogResult = DialogResult.OK;
            };
            timer.Start();
            var action = (WorkFeaturesViewAction)new WorkspaceActionFactory().NewAction("工作特征.批量替换", 0);
            action.View = view;
            action.PerformAction(null);
            timer.Dispose();
        }

        [Fact]
        public void WorkFeatureBatchReplace_OnAUnitFeature_LeavesItAsItIs()
        {
            XmItem xmItem;
            using (WorkFeaturesFrm view = ViewWithFirstFeatureSelected(out xmItem, new[] { "m3", XmTzItemType.计量单位.ToString() }))
            {
                ReplaceInView(view, "m3", "m2");

                Assert.Equal("m3", xmItem.XmTz.XmTzItems[0].MC);
            }
        }
    }
}
