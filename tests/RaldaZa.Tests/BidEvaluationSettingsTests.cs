/*
 * Exercises the QB side of the program without a running application. It covers the template index
 * loader, the supplied-material XML export and its settings file, the tender-document settings,
 * the project and module lifecycle, and the HTML export. Controllers are built by hand, several
 * through non-public constructors via Activator, and fed small in-memory documents, stub message
 * and file services, and files written under the app or temp folders. The file-based tests first
 * assert that their paths are unused. They remove what they wrote in finally and reset static
 * state, such as the login and the preview report list.
 */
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
            // The folder must not exist before the test, so the cleanup below deletes only what
            // this test made.
            string folder = Path.Combine(Application.StartupPath, "Templates", "Project");
            string index = Path.Combine(folder, "Template.xml");
            Assert.False(Directory.Exists(folder));
            Directory.CreateDirectory(Path.Combine(folder, "土建", "计算"));
            try
            {
                // In the index, the OldProject catalog lists three files, two of them under 土建,
                // and c.wen is listed but never written. The NewProject catalog lists no files.
                File.WriteAllText(index,
                    "<TemplateMannage><Catalog TemplateKind=\"OldProject\" TemplateCategoryName=\"房建工程\" TemplateGuid=\"c1\">" +
                    "<Files TemplateKind=\"Template\"><File path=\"土建\\计算\\a.wen\" guid=\"g1\"/><File path=\"土建\\b.wen\" guid=\"g2\"/><File path=\"c.wen\" guid=\"g3\"/></Files>" +
                    "</Catalog><Catalog TemplateKind=\"NewProject\" TemplateCategoryName=\"新项目\" TemplateGuid=\"c2\"/></TemplateMannage>");
                // a.wen holds one table, which becomes the only calculation leaf. b.wen holds
                // none.
                File.WriteAllText(Path.Combine(folder, "土建", "计算", "a.wen"), "<Template><Table name=\"综合单价计算\" guid=\"t1\"/></Template>");
                File.WriteAllText(Path.Combine(folder, "土建", "b.wen"), "<Template/>");
                var catalogs = new TemPlateCatalogViewModel();
                I.I1.Register(catalogs);
                var process = new RviewProcessViewModel();

                // Initialize reads the index and the template files it lists, then fills both
                // catalog trees and process.Dictory.
                new TemplateManageController(process, new BigTemplateViewModel(), new CalcTemplateViewModel()).Initialize();

                var old = catalogs.OldTreeView.Nodes.Single();
                Assert.Equal("房建工程", old.Name);
                Assert.Same(catalogs.OldTreeView, old.NodeOwner);
                // Only 土建 appears under the catalog, because path segments become folder nodes.
                // c.wen, whose file was never written, gets no node.
                var tj = old.DirChildren.Single();
                Assert.Equal(new[] { "计算", "b.wen" }, tj.DirChildren.Select(x => x.Name));
                Assert.Empty(tj.DirChildren[1].CalcChildren);
                var leaf = tj.DirChildren[0].DirChildren.Single().CalcChildren.Single();
                // The leaf takes the table's name but the File entry's guid g1, not the table's
                // t1. Its parent is the a.wen node.
                Assert.Equal(new[] { "综合单价计算", "g1", "a.wen" }, new[] { leaf.Name, leaf.TemPlateGuid, leaf.Parent.Name });
                Assert.Equal("新项目", catalogs.NewTreeView.Nodes.Single().Name);
                // The keys keep index order, with the old catalog first.
                Assert.Equal(new[] { "房建工程", "新项目" }, process.Dictory.Keys.Select(x => x.Name));
            }
            finally
            {
                Directory.Delete(folder, true);
                // Templates is removed only when the test left it empty, so a folder that held
                // other content survives.
                if (!Directory.EnumerateFileSystemEntries(Path.GetDirectoryName(folder)).Any()) Directory.Delete(Path.GetDirectoryName(folder));
            }
        }

        [Fact]
        public void ZYSettings_ExportXml_WritesTheUnitWorkAndItsSuppliedMaterialsOnlyWhenLoggedIn()
        {
            // One unit 土建 with one bill item (RGF 100, JXF 20.5) and one supplied material priced
            // 4000 with ZYYSSL 3. The unit sits inside the single project 教学楼, under an unnamed
            // root.
            var unit = new QB.Model.Catalog { MC = "土建", Catalogs = new System.Collections.Generic.List<QB.Model.Catalog>(), ClItems = new System.Collections.Generic.List<QB.Model.ClItem>(),
                XmItems = new System.Collections.Generic.List<QB.Model.XmItem> { new QB.Model.XmItem { RGF = 100m, JXF = 20.5m, HJ = 300m } },
                JgclItems = new System.Collections.Generic.List<QB.Model.JgclItem> { new QB.Model.JgclItem { BH = "71030101", MC = "钢筋", DW = "t", SL = 2m, SQDJ = 4000m, ZYYSSL = 3m } } };
            var single = new QB.Model.Catalog { MC = "教学楼", Catalogs = new System.Collections.Generic.List<QB.Model.Catalog> { unit } };
            var document = new QB.Model.Document { GCMC = "学校", GuidelineVersion = "3", RootCatalog = new QB.Model.Catalog { Catalogs = new System.Collections.Generic.List<QB.Model.Catalog> { single } } };
            var controller = new ZYSettingsController(new QB.Fx.Presentation.Services.MessageService(), new ZYSettingsViewModel(), new CatalogTreeViewModel(), new ZYXMItemListViewModel(),
                new System.Lazy<ZYCLItemListViewModel>(() => new ZYCLItemListViewModel()), new System.Lazy<ZYXMItemListViewModel>(() => new ZYXMItemListViewModel())) { Document = document, BBType = "概算" };

            RaldaZa.QD2013.QDCommon.YJBACompanyInfo.Logout();
            // While logged out, the export throws UnauthorizedAccessException.
            Assert.Throws<System.UnauthorizedAccessException>(() => controller.ExportXml());
            try
            {
                // Login is set up through the static flags. finally logs out again so the flags
                // don't carry into other tests.
                RaldaZa.QD2013.QDCommon.YJBACompanyInfo.IsLogin = true;
                RaldaZa.QD2013.QDCommon.YJBACompanyInfo.Authcode = "A1";
                controller.ExportXml();
            }
            finally
            {
                RaldaZa.QD2013.QDCommon.YJBACompanyInfo.Logout();
            }

            var root = controller.XmlResult.Value.DocumentElement;
            Assert.Equal("GCZJZC", root.Name);
            // BBMinor carries the document's GuidelineVersion.
            Assert.Equal("3", root.GetAttribute("BBMinor"));
            var dxgc = (System.Xml.XmlElement)root.SelectSingleNode("GCXX/DXGC");
            // The single project's figures come from its unit's one item: DXGCZZ 100 is the item's
            // RGF, and DXGCJXF 20.5 is its JXF.
            Assert.Equal(new[] { "教学楼", "100", "20.5" }, new[] { dxgc.GetAttribute("DXGCMC"), dxgc.GetAttribute("DXGCZZ"), dxgc.GetAttribute("DXGCJXF") });
            var item = (System.Xml.XmlElement)root.SelectSingleNode("GCXX/DXGC/DWGC/JGCL/ZYITEM");
            // ZYDJ takes the material's SQDJ 4000, and ZYYSSL takes its ZYYSSL 3, not its SL 2.
            // The grandparent of ZYITEM is the unit's DWGC element.
            Assert.Equal(new[] { "土建", "71030101", "钢筋", "4000", "3" }, new[] { ((System.Xml.XmlElement)item.ParentNode.ParentNode).GetAttribute("DWGCMC"), item.GetAttribute("ZYBH"), item.GetAttribute("ZYMC"), item.GetAttribute("ZYDJ"), item.GetAttribute("ZYYSSL") });
        }

        [Fact]
        public void QbZYSettingsManager_Run_ReadsTheSettingsFileAndSaveWritesItBack()
        {
            // The settings file sits in Config under the base directory. The assertion below keeps
            // the test from overwriting an existing file.
            string folder = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Config");
            string file = Path.Combine(folder, "ZYSettings_国标计价依据.QBZY");
            Assert.False(File.Exists(file));
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllText(file, "<ZYSettings Name=\"国标\"><Catalog><XmItems BH=\"010101001\" MC=\"平整场地\" SL=\"12.5\" IsZY=\"true\"/>" +
                    "<CsItems BH=\"011701001\" MC=\"脚手架\"/><ClItems BH=\"C001\" MC=\"钢筋\" DJ=\"4000\"/></Catalog></ZYSettings>");
                // The manager type is looked up by name and built through its non-public
                // parameterless constructor, which CreateInstance allows when passed true. From
                // then on it is used through its ZYSettingsController base.
                var type = typeof(ZYSettingsController).Assembly.GetType("QB.App.Lite.QbZYSettingsManager");
                var manager = (ZYSettingsController)System.Activator.CreateInstance(type, true);

                // Run loads the file: the name from the root attribute, then the XmItems, CsItems
                // and ClItems entries with their numbers and flags.
                manager.Run();

                Assert.Equal("国标", manager.ZYSettingsName);
                Assert.Equal(12.5m, manager.RootCatalog.XmItems.Single().SL);
                Assert.True(manager.RootCatalog.XmItems.Single().IsZY);
                Assert.Equal("脚手架", manager.RootCatalog.CsItems.Single().MC);
                Assert.Equal(4000m, manager.RootCatalog.ClItems.Single().DJ);

                manager.RootCatalog.ClItems.Single().DJ = 4100m;
                // Save is public on the manager type itself, so it is invoked by reflection. The
                // second Run reloads from disk, so reading 4100 proves the new price was written.
                type.GetMethod("Save").Invoke(manager, null);
                manager.Run();
                Assert.Equal(4100m, manager.RootCatalog.ClItems.Single().DJ);
                // Saving also leaves a .bak file and an .ini file that holds a Name= line.
                Assert.True(File.Exists(file + ".bak"));
                Assert.Contains("Name=国标", File.ReadAllLines(file + ".ini"));
            }
            finally
            {
                // Only the three files are removed; the Config folder stays.
                foreach (string f in new[] { file, file + ".bak", file + ".ini" })
                    File.Delete(f);
            }
        }

        /// <summary>
        /// Message service stub that records every message in Shown. It answers both kinds of
        /// question with Answer, which stays false until a test sets it.
        /// </summary>
        private sealed class AnsweringMessages : QB.Fx.Applications.Services.IMessageService
        {
            public bool Answer;
            public readonly System.Collections.Generic.List<string> Shown = new System.Collections.Generic.List<string>();
            public void ShowMessage(object owner, string message) { Shown.Add(message); }
            public void ShowInformation(object owner, string message) { Shown.Add(message); }
            public void ShowWarning(object owner, string message) { Shown.Add(message); }
            public void ShowError(object owner, string message) { Shown.Add(message); }
            public bool? ShowQuestion(object owner, string message) { Shown.Add(message); return Answer; }
            public bool ShowYesNoQuestion(object owner, string message) { Shown.Add(message); return Answer; }
        }

        [Fact]
        public void ZBSettings_RunShowsTheLayoutAndDeleteRemovesTheChosenTenderDocumentOnYes()
        {
            var shell = new QB.Infrastructure.Modules.Applications.Services.ShellService(new System.Lazy<QB.Infrastructure.Modules.Applications.ViewModels.ShellViewModel>(() => new QB.Infrastructure.Modules.Applications.ViewModels.ShellViewModel()));
            var messages = new AnsweringMessages();
            var projects = new QB.Core.Services.ProjectService();
            var root = new QB.Model.DocumentRoot();
            var a = new QB.Model.Document { GCMC = "一标段" };
            var b = new QB.Model.Document { GCMC = "二标段" };
            // Only b carries a bills name and number. These are the values root.ZM is expected to
            // hold after Run.
            b.DocumentSettings.BillsForBidding.BillsName = "二标段清单";
            b.DocumentSettings.BillsForBidding.Number = "ZB-02";
            root.AddZBDocument(a);
            root.AddZBDocument(b);
            projects.Project = new QB.Main.Modules.Domain.Project { DocumentRoot = root };
            // The static root field is set by hand to the same root the project holds.
            DocumentController._documetRoot = root;
            var zy = new ZYSettingsController(messages, new ZYSettingsViewModel(), new CatalogTreeViewModel(), new ZYXMItemListViewModel(),
                new System.Lazy<ZYCLItemListViewModel>(() => new ZYCLItemListViewModel()), new System.Lazy<ZYXMItemListViewModel>(() => new ZYXMItemListViewModel()));
            // The constructor is not public, so Activator is used with the arguments in
            // constructor order. The nulls fill the slots this test supplies nothing for.
            var controller = (ZBSettingsController)System.Activator.CreateInstance(typeof(ZBSettingsController), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null,
                new object[] { shell, messages, null, null, new DocumentController(shell, null, null, messages, projects), projects, null, zy, new ZBSettingsLayoutViewModel(), new ZBDocumentListViewModel() }, null);

            controller.Initialize();
            controller.Run();

            // The view model sits behind a non-public property, so it is read by reflection.
            var settings = (ZBSettingsViewModel)typeof(ZBSettingsController).GetProperty("ZBSettingsViewModel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(controller);
            Assert.Same(root, settings.DocumentRoot);
            Assert.Same(settings.ZBSettingsLayoutViewModel.ZBSettingsLayoutView, shell.ContentView);
            // While the settings are shown, the shell's command for showing them is disabled.
            Assert.False(shell.ShowZBSettingsCommand.Enabled);
            Assert.Equal(new[] { "二标段清单", "ZB-02" }, new[] { root.ZM.ZbTitle, root.ZM.ZbCode });
            var delete = settings.ZBSettingsLayoutViewModel.ToolbarViewModel.DeleteCommand;
            // Delete cannot run while no document is chosen.
            Assert.False(delete.CanExecute(null));

            // With a chosen, the first delete is declined because Answer is still false, so both
            // documents remain. After Answer turns true, the second delete removes a and reports
            // 删除文档成功.
            settings.CurrentDocumentSettingsViewModels = new[] { new DocumentSettingsViewModel { Document = a } };
            delete.Execute(null);
            Assert.Equal(2, root.ZBDocuments.Count);
            messages.Answer = true;
            delete.Execute(null);
            Assert.Equal(new[] { b }, root.ZBDocuments);
            Assert.Equal("删除文档成功", messages.Shown.Last());
        }

        /// <summary>
        /// Builds a ProjectController with the shell, the message stub and the project service. The
        /// ZB settings controller is wrapped in a Lazy and built the same way as in the ZB test, so
        /// it exists only once the project asks for it.
        /// </summary>
        private static ProjectController NewProjectController(QB.Infrastructure.Modules.Applications.Services.ShellService shell, AnsweringMessages messages, QB.Core.Services.ProjectService projects)
        {
            var zy = new ZYSettingsController(messages, new ZYSettingsViewModel(), new CatalogTreeViewModel(), new ZYXMItemListViewModel(),
                new System.Lazy<ZYCLItemListViewModel>(() => new ZYCLItemListViewModel()), new System.Lazy<ZYXMItemListViewModel>(() => new ZYXMItemListViewModel()));
            var zb = new System.Lazy<ZBSettingsController>(() => (ZBSettingsController)System.Activator.CreateInstance(typeof(ZBSettingsController), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null,
                new object[] { shell, messages, null, null, new DocumentController(shell, null, null, messages, projects), projects, null, zy, new ZBSettingsLayoutViewModel(), new ZBDocumentListViewModel() }, null));
            return new ProjectController(shell, messages, null, null, null, null, projects, null, null, zb, null, null, null);
        }

        [Fact]
        public void Project_NewThenZBSettingsThenCloseAskingToSave()
        {
            var shell = new QB.Infrastructure.Modules.Applications.Services.ShellService(new System.Lazy<QB.Infrastructure.Modules.Applications.ViewModels.ShellViewModel>(() => new QB.Infrastructure.Modules.Applications.ViewModels.ShellViewModel()));
            var messages = new AnsweringMessages();
            var projects = new QB.Core.Services.ProjectService();
            var controller = NewProjectController(shell, messages, projects);

            // NewCommand opens an empty project named 新建项目 that has no tender documents.
            controller.NewCommand.Execute(null);
            Assert.Equal("新建项目", shell.ProjectName);
            Assert.Empty(controller.CurrentProject.DocumentRoot.ZBDocuments);
            // Showing the ZB settings from the project swaps the shell's content view and disables
            // the shell's own show command.
            controller.ShowZbSettingsCommand.Execute(null);
            Assert.IsType<QB.Core.Views.ZBSettingsLayoutView>(shell.ContentView);
            Assert.False(shell.ShowZBSettingsCommand.Enabled);

            // Marking the root modified makes Close ask about saving. The stub answers false, and
            // the project is still closed with its name cleared.
            controller.CurrentProject.DocumentRoot.DocumentInfo.IsModified = true;
            controller.CloseCommand.Execute(null);
            Assert.Equal("项目已修改，是否保存？", messages.Shown.Last());
            Assert.Null(controller.CurrentProject);
            Assert.Null(shell.ProjectName);
        }

        [Fact]
        public void Module_RunOpensADefaultProjectAndShutdownClosesIt()
        {
            var shell = new QB.Infrastructure.Modules.Applications.Services.ShellService(new System.Lazy<QB.Infrastructure.Modules.Applications.ViewModels.ShellViewModel>(() => new QB.Infrastructure.Modules.Applications.ViewModels.ShellViewModel()));
            var projects = new QB.Core.Services.ProjectService();
            var project = NewProjectController(shell, new AnsweringMessages(), projects);
            // ModuleController's constructor is non-public as well. The project controller goes in
            // the fifth slot.
            var module = (ModuleController)System.Activator.CreateInstance(typeof(ModuleController), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null,
                new object[] { shell, null, null, null, project }, null);

            // Run opens a default project through the project controller; Shutdown closes it again
            // and clears projects.Project.
            module.Run();
            Assert.NotNull(projects.Project);
            Assert.Equal("新建项目", shell.ProjectName);
            module.Shutdown();
            Assert.Null(projects.Project);
        }

        /// <summary>
        /// Environment stub that points every directory at one temp folder with a fresh GUID name.
        /// The initializer runs once, so all members agree and the test can delete everything at
        /// the end. NewTempDirectory hands back the same folder on every call.
        /// </summary>
        private sealed class ExportEnvironment : QB.Infrastructure.Modules.Applications.Services.IEnvironmentService
        {
            private readonly QB.Infrastructure.Modules.Applications.Services.HostApplicationContainer _host = new QB.Infrastructure.Modules.Applications.Services.HostApplicationContainer();
            public string RootDirectory { get; } = Path.Combine(Path.GetTempPath(), "raldaza-export-" + System.Guid.NewGuid().ToString("N"));
            public string ProjectFileName { get { return null; } }
            public string ConfigDirectory { get { return RootDirectory; } }
            public string DataDirectory { get { return RootDirectory; } }
            public string ProjectDirectory { get { return RootDirectory; } }
            public string TemplateDirectory { get { return Path.Combine(RootDirectory, "Templates"); } }
            public string NewTempDirectory() { return RootDirectory; }
            public string AppPath { get { return RootDirectory; } }
            /// <summary>
            /// Folders is rooted at Content, which is where the test writes Config.xml and
            /// ReProcess.xml.
            /// </summary>
            public QB.Infrastructure.Modules.Applications.Services.EnvironmentFolders Folders { get { return new QB.Infrastructure.Modules.Applications.Services.EnvironmentFolders(Path.Combine(RootDirectory, "Content")); } }
            public QB.Infrastructure.Modules.Applications.Services.HostApplicationContainer GetHostApplicationContainer() { return _host; }
        }

        /// <summary>
        /// File service stub in which only CreateDir does work and Shutdown does nothing. Every
        /// other member throws NotSupportedException, so an export that reached one of them would
        /// fail the test.
        /// </summary>
        private sealed class DirectoryMaker : QB.Infrastructure.Interfaces.Applications.IFileService
        {
            public void CreateDir(string path) { Directory.CreateDirectory(path); }
            public QB.Fx.Applications.RecentFileList RecentFileList { get { return null; } }
            public string FileName { get { return null; } }
            public bool OpenZip(string fileName, string deadline) { throw new System.NotSupportedException(); }
            public void SaveEntryStream(Stream entryStream, string passWord, string entryName, string fileName) { throw new System.NotSupportedException(); }
            public void SaveFile(string fileName) { throw new System.NotSupportedException(); }
            public void DeleteFileZip(string filename) { throw new System.NotSupportedException(); }
            public Stream GetEntryStream(string entryName) { throw new System.NotSupportedException(); }
            public string encrypt(string str) { throw new System.NotSupportedException(); }
            public void CloseZip() { throw new System.NotSupportedException(); }
            public string ReadText(string fileName) { throw new System.NotSupportedException(); }
            public string ReadText(Stream steam) { throw new System.NotSupportedException(); }
            public void WriteText(string content, string fileName) { throw new System.NotSupportedException(); }
            public void WriteText(string content, Stream stream) { throw new System.NotSupportedException(); }
            public void Shutdown() { }
        }

        [Fact]
        public void ExportHtml_Export_CopiesTheReportsWithAnIndexAndZipsTheBidsFolder()
        {
            var env = new ExportEnvironment();
            string config = Path.Combine(env.RootDirectory, "Content", "Config");
            Directory.CreateDirectory(config);
            File.WriteAllText(Path.Combine(config, "Config.xml"), "<Config/>");
            File.WriteAllText(Path.Combine(config, "ReProcess.xml"), "<ReProcess/>");
            string bidFolder = Path.Combine(env.RootDirectory, "bid");
            Directory.CreateDirectory(bidFolder);
            string bid = Path.Combine(bidFolder, "工程1.xml");
            // The bid file made by the exchange-file helper holds one bill item given 80 and 32.
            // Moving it into bid gives it the name 工程1.xml.
            File.Move(OtherProgramsTests.WriteExchangeFile("bid", OtherProgramsTests.Item("010101002001", "挖一般土方", 80m, 32m)), bid);
            string report = Path.Combine(env.RootDirectory, "分部分项.htm");
            File.WriteAllText(report, "<html/>");
            var templates = new TemplateController(env, new DirectoryMaker());
            templates.Initialize();
            I.I1.Register(templates);
            I.I1.Register<QB.Infrastructure.Modules.Applications.Services.IEnvironmentService>(env);
            // The report to export is supplied through the static preview list, which finally
            // clears.
            PreviewController.PreviewReports.Add(new PreviewReport { FilePath = report });
            try
            {
                var projects = new QB.Core.Services.ProjectService();
                var controller = new ExportHtmlController(projects, new DocumentController(null, env, new QB.Model.FJ.ParseService(), null, projects), new EvaluationController(new QB.Model.FJ.ParseService()), new QB.Core.Services.NonCompeteFeeOptions(), null);

                // Output is aimed at out/export.htm, and the checks below look beside it in out.
                controller.Export(bid, bid, Path.Combine(env.RootDirectory, "out", "export.htm"));

                string output = Path.Combine(env.RootDirectory, "out");
                Assert.True(File.Exists(Path.Combine(output, "分部分项.htm")));
                Assert.Contains("分部分项.htm", File.ReadAllText(Path.Combine(output, "index.htm")));
                // The zip must hold a file/ entry and 工程1.xml. .dll and .exe entries are filtered
                // out, so only these two are compared.
                using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(Path.Combine(output, "工程1.Zip")))
                    Assert.Equal(new[] { "file/", "工程1.xml" }, zip.Cast<ICSharpCode.SharpZipLib.Zip.ZipEntry>().Select(e => e.Name).Where(n => !n.EndsWith(".dll") && !n.EndsWith(".exe")));
                // TBZJ 2560 equals 80 × 32 from the bid's one item, which shows the export loaded
                // the bid as the current document.
                Assert.Equal(2560m, projects.CurrentDocument.TBZJ);
            }
            finally
            {
                PreviewController.PreviewReports.Clear();
                I.I1.Register<TemplateController>(null);
                I.I1.Register<QB.Infrastructure.Modules.Applications.Services.IEnvironmentService>(null);
                // Deleting RootDirectory removes Content, bid, the report and out together.
                Directory.Delete(env.RootDirectory, true);
            }
        }
    }
}
