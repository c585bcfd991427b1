using System.IO;
using System.Reflection;
using RaldaZa.Framework.AppManager;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Main;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The main window and the framework under the jobs (session 9, h6): the start's settings as a project opens.
    /// </summary>
    public class S9_WindowFrameworkTests
    {
        [Fact]
        public void ProjectOpened_WithTheDeletedCharacterCheckOn_OpensWithTheCharacterTakenOutOfItsCatalogName()
        {
            // System.ini [System] IfCheckDocDelChar=1, read by SystemCfg.
            string ini = Path.GetTempFileName();
            File.WriteAllText(ini, "[System]\nIfCheckDocDelChar=1\n");
            FieldInfo setting = typeof(SystemCfg).GetField("_ini", BindingFlags.Instance | BindingFlags.NonPublic);
            object shipped = setting.GetValue(SystemCfg.Instance);
            setting.SetValue(SystemCfg.Instance, new SystemIni(ini));
            AppWorkspace app = CommandsTests_h1.ShownApp();
            IDocumentWorkspace dw = null;
            try
            {
                Document document = S6_WorkspaceRunnerTests.NewWorkspace().Document;
                GcCatalog first = CommandsTests_h2.Find(new DocumentWorkspace { Document = document }, "分项1");
                first.Name = "分项\u007f1";
                dw = app.NewDocumentView(document);
                Assert.Equal("分项1", first.Name);
                Assert.True(document.DirtyFlags.Dirty);
            }
            finally
            {
                setting.SetValue(SystemCfg.Instance, shipped);
                File.Delete(ini);
                CommandsTests_h1.CloseView(app, dw);
            }
        }
    }
}
