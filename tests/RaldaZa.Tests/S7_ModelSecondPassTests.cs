using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkFeatures.Forms;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// Model code written by earlier sessions, followed through the jobs that reach it (second pass).
    /// </summary>
    public class S7_ModelSecondPassTests
    {
        [Fact]
        public void WorkFeatureMovedDown_IsPutBackByUndo_AndMovedAgainByRedo()
        {
            DocumentWorkspace workspace = S6_WorkspaceRunnerTests.NewWorkspace();
            var item = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            item.XmTz = new XmTz { XmTzItems = new GcKeyValueList<XmTzItem>() };
            foreach (string name in new[] { "砖品种", "砂浆", "墙厚" })
                item.XmTz.XmTzItems.Add(new XmTzItem { MC = name, Ms = "甲", GC = new KeyValue { Key = name }, ParentGC = new KeyValue { Key = "Root" } });
            CommandsTests_h2.Find(workspace, "单位1").XmItems.Add(item);
            using (var view = new WorkFeaturesFrm { Workspace = workspace })
            {
                view.XmItem = item;
                view.TreeList.FocusedNode = view.TreeList.AllNodes().First(node => node.Tag is XmTzItem);
                view.TreeList.SetSelectNodes(true);
                Assert.True(view.InvokeAction("工作特征.下移"));
                Assert.Single(workspace.History.UndoStack);

                Assert.True(S6_WorkspaceRunnerTests.Run("工程.撤销", workspace));

                Assert.Equal(new[] { "砖品种", "砂浆", "墙厚" }, item.XmTz.XmTzItems.Select(f => f.MC));
                Assert.True(S6_WorkspaceRunnerTests.Run("工程.重做", workspace));
                Assert.Equal(new[] { "砂浆", "砖品种", "墙厚" }, item.XmTz.XmTzItems.Select(f => f.MC));
            }
        }
    }
}
