using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The bill items and rations (子目) of a sub-item work as the bill view (分部分项) shows them, followed
    /// through the jobs that carry them in the built program: the catalog commands, the runner's element
    /// change from the view, the save and the open.
    /// </summary>
    public class S8_BillEditingJobsTests
    {
        /// <summary>
        /// The rows of the bill view, a child item's row after its item's and indented.
        /// </summary>
        private static string[] Rows(CalculateDetailView view)
        {
            var rows = new List<string>();
            view.tlItems.NodesIterator.DoOperation(node => rows.Add((node.ParentNode == null ? "" : "  ") + node.GetValue("BH") + "/" + node.GetValue("SL")));
            return rows.ToArray();
        }

        [Fact]
        public void PastedSubItemWork_ShowsCopiesOfItsItemsAndRations_ChangedApartFromTheOriginals_AndBothOpenAfterASave()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-h11-" + System.Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            Document document = S6_WorkspaceRunnerTests.NewWorkspace().Document;
            document.GcInfo = new GcInfo { PrName = "教学楼" };
            document.FileName = path;
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            var ration = new XmItem { BH = "A3-1", MC = "砖墙", SL = 12 };
            ration.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", DJ = 80, SL = 1.2 });
            wall.XmItems.Add(ration);
            GcCatalog work = CommandsTests_h2.Find(new DocumentWorkspace { Document = document }, "分项1");
            work.XmItems.Add(new XmItem { BH = "010101001001", MC = "平整场地", SL = 100 });
            work.XmItems.Add(wall);
            var workspace = (DocumentWorkspace)app.NewDocumentView(document);
            try
            {
                workspace.ActiveCatalog = work;
                workspace.ShowArea("分部分项");
                var bill = (CalculateDetailView)workspace.ActiveExpansionView;
                S6_WorkspaceRunnerTests.Run("目录.复制", workspace);
                S6_WorkspaceRunnerTests.Run("目录.粘贴", workspace);

                GcCatalog pasted = workspace.ActiveCatalog;
                Assert.NotSame(work, pasted);
                Assert.Equal(new[] { "010101001001/100", "010401003001/12", "  A3-1/12" }, Rows(bill));
                XmItem pastedRation = pasted.XmItems[1].XmItems.Single();
                Assert.NotSame(ration, pastedRation);
                Assert.True(bill.PerformElementChange(pastedRation, x => { x.SL = 3; x.HLItems[0].SL = 0.3; }));
                Assert.Equal(12, ration.SL);
                Assert.Equal(1.2, ration.HLItems[0].SL);

                CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);
                GcCatalog unit = DocumentUtils.Load(path).Catalogs[0].Catalogs[0];
                Assert.Equal(new[] { "分项1:A3-1/12/1.2", "分项1:A3-1/3/0.3", "分项2:" },
                    unit.Catalogs.Select(c => c.Name + ":" + string.Join(",", c.XmItems.SelectMany(x => x.XmItems).Select(r => r.BH + "/" + r.SL + "/" + r.HLItems[0].SL))));
            }
            finally
            {
                CommandsTests_h1.CloseView(app, workspace);
                File.Delete(path);
            }
        }
    }
}
