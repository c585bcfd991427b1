using System;
using System.IO;
using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// Framework code and stand-ins written by earlier sessions, followed through the jobs that reach them.
    /// </summary>
    public class S7_SessionFrameworkTests
    {
        [Fact]
        public void SmallConsumptionQuantity_SavedByTheSaveCommand_OpensUnchanged()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-small-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            IDocumentWorkspace dw = null;
            try
            {
                DocumentWorkspace built = CommandsTests_h2.NewWorkspace(path);
                built.Document.GcInfo = new GcInfo { PrName = "车间" };
                var item = new XmItem { BH = "A5-10", MC = "钢筋", SL = 2 };
                item.HLItems.Add(new HLItem { BH = "0101001", MC = "铁丝", DW = "kg", DJ = 6, SL = 0.00005 });
                CommandsTests_h2.Find(built, "分项1").XmItems.Add(item);
                dw = app.NewDocumentView(built.Document);
                CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);

                HLItem opened = CommandsTests_h2.Find(new DocumentWorkspace { Document = DocumentUtils.Load(path) }, "分项1").XmItems.Single().HLItems.Single();
                Assert.Equal(0.00005, opened.SL);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
                File.Delete(path);
            }
        }
    }
}
