using System;
using System.IO;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// Jobs followed through the running program: its commands found by name and run on the main window.
    /// </summary>
    public class S6_RunningJobsTests
    {
        [Fact]
        public void NewProjectFromTheTemplate_WithABillItem_IsSavedAndOpensBackWithIt()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-h9-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            IDocumentWorkspace dw = null;
            try
            {
                // The shipped template of 默认模式, as 新建工程 reads it beside the program.
                string template = Path.Combine(Path.GetDirectoryName(typeof(S6_RunningJobsTests).Assembly.Location), "SystemData", "DataCommon", "默认模式" + FileExtension.Document_Ex);
                dw = app.NewDocumentView(new creator_ZybgGcmb(template).Do());
                CommandsTests_h2.Run("目录.增加单项工程", dw);
                GcCatalog unit = dw.ActiveCatalog.Add();
                unit.Name = "土建";
                unit.XmItems.Add(new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 });
                dw.Document.FileName = path;
                CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);
                XmItem saved = CommandsTests_h2.Find(new DocumentWorkspace { Document = DocumentUtils.Load(path) }, "土建").XmItems[0];
                Assert.Equal("实心砖墙", saved.MC);
                Assert.Equal(12, saved.SL);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
                File.Delete(path);
            }
        }
    }
}
