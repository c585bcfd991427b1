using System;
using System.IO;
using System.Linq;
using RaldaZa.QD2013;
using System.Windows.Forms;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Main;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    public class CommandsTests_h2
    {
        /// <summary>
        /// A workspace of the program holding a project of one single project (单项) with two unit
        /// projects (单位1, 单位2), the first with two sub-item works (分项1, 分项2); with a path, the
        /// project's file is there.
        /// </summary>
        internal static DocumentWorkspace NewWorkspace(string path = null)
        {
            AppStart.Init(null);
            var document = path == null ? new Document() : new Document(path);
            GcCatalog dxgc = document.Add();
            dxgc.Name = "单项";
            GcCatalog first = dxgc.Add();
            first.Name = "单位1";
            dxgc.Add().Name = "单位2";
            first.Add().Name = "分项1";
            first.Add().Name = "分项2";
            return new DocumentWorkspace { Document = document };
        }

        internal static GcCatalog Find(IDocumentWorkspace workspace, string name)
        {
            GcCatalog found = null;
            workspace.Document.ForEachDescendants(c => { if (c.Name == name) found = c; });
            return found;
        }

        internal static void Run(string command, IDocumentWorkspace workspace)
        {
            IWorkspaceAction action = new WorkspaceActionFactory().NewAction(command, 0);
            Assert.Equal(command, action.CmdName);
            action.PerformAction(workspace);
        }

        [Fact]
        public void ExpandAll_ExpandsEveryCatalog()
        {
            var workspace = NewWorkspace();
            Run("目录.展开全部", workspace);
            Assert.True(workspace.Document.Expanded);
            Assert.True(Find(workspace, "分项2").Expanded);
        }

        [Fact]
        public void ExpandMainProject_ExpandsOnlyTheMainProject()
        {
            var workspace = NewWorkspace();
            Run("目录.展开全部", workspace);
            Run("目录.展开总工程", workspace);
            Assert.True(workspace.Document.Expanded);
            Assert.False(Find(workspace, "单项").Expanded);
            Assert.False(Find(workspace, "单位1").Expanded);
        }

        [Fact]
        public void ExpandUnitProjects_ExpandsDownToTheUnitsAndFoldsTheirSubItems()
        {
            var workspace = NewWorkspace();
            Run("目录.展开全部", workspace);
            Run("目录.展开单位工程", workspace);
            Assert.True(Find(workspace, "单项").Expanded);
            Assert.True(Find(workspace, "单位1").Expanded);
            Assert.False(Find(workspace, "分项1").Expanded);
        }

        [Fact]
        public void Delete_TakesTheActiveCatalogOutAndActivatesTheOneAbove()
        {
            var workspace = NewWorkspace();
            workspace.ActiveCatalog = Find(workspace, "分项1");
            Run("目录.删除", workspace);
            Assert.Null(Find(workspace, "分项1"));
            Assert.Same(Find(workspace, "单位1"), workspace.ActiveCatalog);
            Assert.Equal(new[] { "分项2" }, Find(workspace, "单位1").Catalogs.Select(c => c.Name));
            Assert.True(workspace.Document.DirtyFlags.DocDataChanged);

            // On the main project it leaves the project as it is.
            var other = NewWorkspace();
            other.ActiveCatalog = other.Document;
            Run("目录.删除", other);
            Assert.Single(other.Document.Catalogs);
            Assert.False(other.Document.DirtyFlags.DocDataChanged);
        }

        [Fact]
        public void CopyThenPaste_OnASibling_PutsACopyRightAfterIt()
        {
            var workspace = NewWorkspace();
            workspace.ActiveCatalog = Find(workspace, "单位1");
            Run("目录.复制", workspace);
            workspace.ActiveCatalog = Find(workspace, "单位1");
            Run("目录.粘贴", workspace);
            var units = Find(workspace, "单项").Catalogs;
            Assert.Equal(new[] { "单位1", "单位1", "单位2" }, units.Select(c => c.Name));
            Assert.NotSame(units[0], units[1]);
            Assert.Same(units[1], workspace.ActiveCatalog);
            Assert.Equal(new[] { "分项1", "分项2" }, units[1].Catalogs.Select(c => c.Name));
        }

        [Fact]
        public void CutThenPaste_OnTheUnitAbove_MovesTheSubItemThere()
        {
            var workspace = NewWorkspace();
            workspace.ActiveCatalog = Find(workspace, "分项2");
            Run("目录.剪切", workspace);
            Assert.Equal(new[] { "分项1" }, Find(workspace, "单位1").Catalogs.Select(c => c.Name));
            workspace.ActiveCatalog = Find(workspace, "单位2");
            Run("目录.粘贴", workspace);
            Assert.Equal(new[] { "分项2" }, Find(workspace, "单位2").Catalogs.Select(c => c.Name));
            Assert.Same(workspace.Document, workspace.ActiveCatalog.Document);
        }

        [Fact]
        public void CopyPasteAndDelete_OnAProjectSavedAndOpenedAgain_WorkOnItsCatalogs()
        {
            string path = Path.Combine(Path.GetTempPath(), "raldaza-catalogs-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            var built = NewWorkspace(path);
            built.Document.GcInfo = new GcInfo { PrName = "目录工程" };
            var provider = (DataProvider)Global.AppWorkspace.DataProvider;
            try
            {
                provider.CheckAndSaveDocument(built.Document);
                var workspace = new DocumentWorkspace { Document = DocumentUtils.Load(path) };
                workspace.ActiveCatalog = Find(workspace, "单位2");
                Run("目录.复制", workspace);
                workspace.ActiveCatalog = Find(workspace, "单项");
                Run("目录.粘贴", workspace);
                Assert.Equal(new[] { "单位1", "单位2", "单位2" }, Find(workspace, "单项").Catalogs.Select(c => c.Name));
                workspace.ActiveCatalog = Find(workspace, "分项2");
                Run("目录.删除", workspace);
                Assert.Equal(new[] { "分项1" }, Find(workspace, "单位1").Catalogs.Select(c => c.Name));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void Paste_OnACatalogOfAnotherLevel_AddsNothing()
        {
            var workspace = NewWorkspace();
            workspace.ActiveCatalog = Find(workspace, "分项1");
            Run("目录.复制", workspace);
            workspace.ActiveCatalog = workspace.Document;
            Run("目录.粘贴", workspace);
            Assert.Single(workspace.Document.Catalogs);
            Assert.Equal(2, Find(workspace, "单位1").Catalogs.Count);
        }

        [Fact]
        public void ClearProjectProperties_WithoutTheLock_LeavesThePropertiesAsTheyAre()
        {
            var workspace = NewWorkspace();
            GcCatalog unit = Find(workspace, "单位1");
            unit.PropItems = new GcPropList();
            GcProp prop = unit.PropItems.AddProp("结构类型", "框架");
            workspace.ActiveCatalog = unit;
            AppWorkspace app = Global.AppWorkspace;
            IDocumentWorkspace active = app.ActiveDocumentWorkspace;
            app.ActiveDocumentWorkspace = workspace;
            try
            {
                ActionUtils.CreateActionByAssembly<IAppAction>("工程属性.一键清除", 0).PerformAction(app);
                Assert.Equal("框架", prop.Value);
                Assert.False(workspace.Document.DirtyFlags.DocDataChanged);
            }
            finally
            {
                app.ActiveDocumentWorkspace = active;
            }
        }

        [Fact]
        public void Login_NameAndPasswordTheLockRefuses_SignsNobodyIn()
        {
            AppStart.Init(null);
            var answered = new System.Collections.Generic.List<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The lock's refusal (a message box 提示) is closed; the first sign-in dialog
                    // gets a name and password, the next one is cancelled.
                    if (form.Text == "提示")
                        form.Close();
                    else if (form.Text == "登录" && !answered.Contains(form))
                    {
                        answered.Add(form);
                        form.Controls.OfType<TextBox>().First().Text = "用户";
                        form.Controls.OfType<TextBox>().Last().Text = "口令";
                        form.DialogResult = answered.Count == 1 ? DialogResult.OK : DialogResult.Cancel;
                    }
                }
            };
            timer.Start();
            ActionUtils.CreateActionByAssembly<IAppAction>("用户.登录", 0).PerformAction(Global.AppWorkspace);
            timer.Dispose();
            Assert.Equal(2, answered.Count);
            Assert.Null(Session.dataProvider.Properties[SessionData.用户名]);
        }

        [Fact]
        public void ReadOnly_MakesTheProjectReadOnly()
        {
            var workspace = NewWorkspace();
            workspace.AppWorkspace = Global.AppWorkspace;
            Run("工程.只读", workspace);
            Assert.True(workspace.IsReadOnly);
        }

        [Fact]
        public void ExitWithoutSaving_LeavesTheChangedProjectsFileAsItWasAndClosesItsWorkspace()
        {
            AppStart.Init(null);
            AppWorkspace main = AppWorkspace.GoldAppWorkspace;
            var provider = (DataProvider)Global.AppWorkspace.DataProvider;
            string path = Path.Combine(Path.GetTempPath(), "raldaza-exit-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            var document = new Document(path);
            document.GcInfo = new GcInfo { PrName = "存过的工程" };
            var app = new AppWorkspace { DataProvider = provider };
            try
            {
                provider.CheckAndSaveDocument(document);
                byte[] saved = File.ReadAllBytes(path);
                document.GcInfo.PrName = "改过的工程";
                document.DirtyFlags.DocDataChanged = true;
                provider.DocumentWorkspaces[path] = new DocumentWorkspace { Document = document, AppWorkspace = app };

                ActionUtils.CreateActionByAssembly<IAppAction>("不存盘退出", 0).PerformAction(app);

                Assert.Equal(saved, File.ReadAllBytes(path));
                Assert.False(provider.DocumentWorkspaces.ContainsKey(path));
                Assert.Null(app.ActiveDocumentWorkspace);
            }
            finally
            {
                AppWorkspace.GoldAppWorkspace = main;
                File.Delete(path);
            }
        }
    }
}
