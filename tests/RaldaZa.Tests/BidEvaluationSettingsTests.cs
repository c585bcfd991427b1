using System.IO;
using System.Linq;
using System.Windows.Forms;
using QB.Core.Controllers;
using QB.Core.ViewModels;
using RaldaZa.Framework.DI;
using Xunit;

namespace RaldaZa.Tests
{
    public class BidEvaluationSettingsTests
    {
        [Fact]
        public void TemplateManage_Initialize_BuildsTheCatalogTreeFromTheTemplateIndex()
        {
            string folder = Path.Combine(Application.StartupPath, "Templates", "Project");
            string index = Path.Combine(folder, "Template.xml");
            Assert.False(Directory.Exists(folder));
            Directory.CreateDirectory(Path.Combine(folder, "土建", "计算"));
            try
            {
                File.WriteAllText(index,
                    "<TemplateMannage><Catalog TemplateKind=\"OldProject\" TemplateCategoryName=\"房建工程\" TemplateGuid=\"c1\">" +
                    "<Files TemplateKind=\"Template\"><File path=\"土建\\计算\\a.wen\" guid=\"g1\"/><File path=\"土建\\b.wen\" guid=\"g2\"/><File path=\"c.wen\" guid=\"g3\"/></Files>" +
                    "</Catalog><Catalog TemplateKind=\"NewProject\" TemplateCategoryName=\"新项目\" TemplateGuid=\"c2\"/></TemplateMannage>");
                File.WriteAllText(Path.Combine(folder, "土建", "计算", "a.wen"), "<Template><Table name=\"综合单价计算\" guid=\"t1\"/></Template>");
                File.WriteAllText(Path.Combine(folder, "土建", "b.wen"), "<Template/>");
                var catalogs = new TemPlateCatalogViewModel();
                I.I1.Register(catalogs);
                var process = new RviewProcessViewModel();

                new TemplateManageController(process, new BigTemplateViewModel(), new CalcTemplateViewModel()).Initialize();

                var old = catalogs.OldTreeView.Nodes.Single();
                Assert.Equal("房建工程", old.Name);
                Assert.Same(catalogs.OldTreeView, old.NodeOwner);
                var tj = old.DirChildren.Single();
                Assert.Equal(new[] { "计算", "b.wen" }, tj.DirChildren.Select(x => x.Name));
                Assert.Empty(tj.DirChildren[1].CalcChildren);
                var leaf = tj.DirChildren[0].DirChildren.Single().CalcChildren.Single();
                Assert.Equal(new[] { "综合单价计算", "g1", "a.wen" }, new[] { leaf.Name, leaf.TemPlateGuid, leaf.Parent.Name });
                Assert.Equal("新项目", catalogs.NewTreeView.Nodes.Single().Name);
                Assert.Equal(new[] { "房建工程", "新项目" }, process.Dictory.Keys.Select(x => x.Name));
            }
            finally
            {
                Directory.Delete(folder, true);
                if (!Directory.EnumerateFileSystemEntries(Path.GetDirectoryName(folder)).Any()) Directory.Delete(Path.GetDirectoryName(folder));
            }
        }
    }
}
