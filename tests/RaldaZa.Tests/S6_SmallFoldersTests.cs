using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.Framework.Core.YJBA;
using RaldaZa.QD2013.WorkSpace.工程目录;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The catalog commands of the small command folders (App, SubdirectoryCommands), found by name and run
    /// on a workspace of the program (CommandsTests_h2's project: 单项 / 单位1 (分项1, 分项2), 单位2).
    /// </summary>
    public class S6_SmallFoldersTests
    {
        [Fact]
        public void CatalogCode_ShowsTheStoredModeAndKeepsTheOneChosen()
        {
            var workspace = CommandsTests_h2.NewWorkspace();
            string path = YJBALoginHelper.XmlConfigPath;
            CatalogBmFrm.CatalogBmfs mode = YJBALoginHelper.CatalogBmfs;
            YJBALoginHelper.XmlConfigPath = Path.GetTempFileName();
            YJBALoginHelper.CatalogBmfs = CatalogBmFrm.CatalogBmfs.FsMix;
            bool shownMix = false;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var form = Application.OpenForms.OfType<CatalogBmFrm>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                var group = form.Controls["groupBox1"];
                shownMix = ((RadioButton)group.Controls["radioFsMix"]).Checked;
                ((RadioButton)group.Controls["radioFsPure"]).Checked = true;
                ((Button)form.Controls["btnOk"]).PerformClick();
            };
            try
            {
                timer.Start();
                CommandsTests_h2.Run("目录.目录编码", workspace);
                Assert.True(shownMix);
                Assert.Equal(CatalogBmFrm.CatalogBmfs.FsPure, YJBALoginHelper.CatalogBmfs);
                Assert.Contains(">2<", File.ReadAllText(YJBALoginHelper.XmlConfigPath));
            }
            finally
            {
                timer.Dispose();
                File.Delete(YJBALoginHelper.XmlConfigPath);
                YJBALoginHelper.XmlConfigPath = path;
                YJBALoginHelper.CatalogBmfs = mode;
            }
        }

        [Fact]
        public void AddSubdirectory_AddsAUnitProjectUnderTheActiveSingleProject()
        {
            var workspace = CommandsTests_h2.NewWorkspace();
            var single = CommandsTests_h2.Find(workspace, "单项");
            workspace.ActiveCatalog = single;
            CommandsTests_h2.Run("目录.增加子目录", workspace);
            Assert.Equal(3, single.Catalogs.Count);
            Assert.IsType<RaldaZa.QD2013.Model.Dwgc>(workspace.ActiveCatalog);
            Assert.Same(single.Catalogs[2], workspace.ActiveCatalog);
            Assert.True(workspace.Document.DirtyFlags.DocDataChanged);
        }

        [Fact]
        public void ShrinkMainProject_FoldsEveryCatalog()
        {
            var workspace = CommandsTests_h2.NewWorkspace();
            CommandsTests_h2.Run("目录.展开全部", workspace);
            CommandsTests_h2.Run("目录.收缩总工程", workspace);
            Assert.False(workspace.Document.Expanded);
            Assert.False(CommandsTests_h2.Find(workspace, "单项").Expanded);
            Assert.False(CommandsTests_h2.Find(workspace, "分项1").Expanded);
        }

        [Fact]
        public void ShrinkUnitProjects_ShowsTheUnitsFolded()
        {
            var workspace = CommandsTests_h2.NewWorkspace();
            CommandsTests_h2.Run("目录.展开全部", workspace);
            CommandsTests_h2.Run("目录.收缩单位工程", workspace);
            Assert.True(workspace.Document.Expanded);
            Assert.True(CommandsTests_h2.Find(workspace, "单项").Expanded);
            Assert.False(CommandsTests_h2.Find(workspace, "单位1").Expanded);
            Assert.False(CommandsTests_h2.Find(workspace, "分项1").Expanded);
        }
    }
}
