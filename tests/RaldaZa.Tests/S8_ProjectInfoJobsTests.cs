using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The project's information (its name as the window and the catalog tree show it, the save
    /// format chosen for a new project, the catalogs' properties) on projects made as 新建工程 makes
    /// them, saved and opened in the main window.
    /// </summary>
    public class S8_ProjectInfoJobsTests
    {
        private static readonly string Template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "DataCommon", "默认模式" + FileExtension.Document_Ex);

        private static string NewPath(string name)
        {
            return Path.Combine(Path.GetTempPath(), "raldaza-" + name + "-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
        }

        /// <summary>
        /// 新建工程's steps (its template beside the program is the runner's folder here): the project
        /// made from the shipped template, shown with the save format chosen in its ListTypeForm.
        /// </summary>
        private static IDocumentWorkspace NewProjectShown(AppWorkspace app, bool? saveType)
        {
            return app.NewDocumentView(new creator_ZybgGcmb(Template).Do(), saveType);
        }

        private static string TopCaption(IDocumentWorkspace dw)
        {
            return (string)((DocumentWorkspace)dw).Controls.OfType<GcCatalogView>().Single().tlCatalogs.Nodes[0].GetValue(0);
        }

        [Fact]
        public void NewProject_SaveAndSaveAs_NameItsTopCatalogAfterTheFileAsTheWindow_AndTheFileKeepsItsSaveFormat()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = NewPath("first"), other = NewPath("second");
            IDocumentWorkspace dw = null;
            try
            {
                dw = NewProjectShown(app, false);
                using (S5_AppCommandsTests.AnswerFileDialog(path))
                    CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);
                Assert.Equal(Path.GetFileNameWithoutExtension(path), ((Form)dw.WorkForm).Text);
                Assert.Equal(Path.GetFileNameWithoutExtension(path), TopCaption(dw));
                Assert.False(DocumentUtils.Load(path).IsDefaultProjectSaveType);

                using (S5_AppCommandsTests.AnswerFileDialog(other))
                    CommandsTests_h1.AppCommand("工程.另存为").PerformAction(app);
                Assert.Equal(Path.GetFileNameWithoutExtension(other), ((Form)dw.WorkForm).Text);
                Assert.Equal(Path.GetFileNameWithoutExtension(other), TopCaption(dw));
                Assert.False(DocumentUtils.Load(other).IsDefaultProjectSaveType);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
                File.Delete(path);
                File.Delete(other);
            }
        }

        [Fact]
        public void TheProjectsInformation_AndItsCatalogsProperties_OpenAgainAsSetAfterASave()
        {
            AppStart.Init(null);
            string path = NewPath("info");
            Document document = new creator_ZybgGcmb(Template).Do();
            GcCatalog unit = document.Add().Add();
            unit.PropItems = new GcPropList(unit);
            unit.PropItems.AddProp("GSL", "规费费率", "3.5").IsHide = true;
            unit.PropItems.JSGFXM = ConfirmedStatus.Yes;
            unit.PropItems.XESY = 7;
            document.Gcms = new Gcms(document);
            document.Gcms.Gcgk.Add(new GcgkItem { MC = "建筑面积", Value = "1200", BZ = "m2" });
            document.编制类别 = "招标控制价";
            document.JianSheDanWei = "某建设单位";
            document.PayTaxMode = GcPayTaxMode.jy;
            try
            {
                document.FileName = path;
                Global.AppWorkspace.DataProvider.CheckAndSaveDocument(document);
                Document opened = DocumentUtils.Load(path);

                GcCatalog openedUnit = opened.Catalogs[0].Catalogs[0];
                GcProp rate = openedUnit.PropItems.Single();
                Assert.Equal(new object[] { "GSL", "规费费率", "3.5", true }, new object[] { rate.Name, rate.MC, rate.Value, rate.IsHide });
                Assert.Equal(ConfirmedStatus.Yes, openedUnit.PropItems.JSGFXM);
                Assert.Equal(7, openedUnit.PropItems.XESY);
                GcgkItem area = opened.Gcms.Gcgk.Single();
                Assert.Equal(new[] { "建筑面积", "1200", "m2" }, new[] { area.MC, area.Value, area.BZ });
                Assert.Equal("招标控制价", opened.编制类别);
                Assert.Equal("某建设单位", opened.JianSheDanWei);
                Assert.Equal(GcPayTaxMode.jy, opened.PayTaxMode);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
