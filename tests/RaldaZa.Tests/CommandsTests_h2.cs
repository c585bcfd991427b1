using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    public class CommandsTests_h2
    {
        /// <summary>
        /// A workspace of the program holding a project of one single project with two unit projects,
        /// the first with two sub-item works.
        /// </summary>
        private static DocumentWorkspace NewWorkspace()
        {
            AppStart.Init(null);
            var document = new Document();
            GcCatalog dxgc = document.Add();
            dxgc.Name = "单项";
            GcCatalog first = dxgc.Add();
            first.Name = "单位1";
            dxgc.Add().Name = "单位2";
            first.Add().Name = "分项1";
            first.Add().Name = "分项2";
            return new DocumentWorkspace { Document = document };
        }

        private static void Run(string command, IDocumentWorkspace workspace)
        {
            IWorkspaceAction action = new WorkspaceActionFactory().NewAction(command, 0);
            Assert.NotNull(action);
            action.PerformAction(workspace);
        }

        [Fact]
        public void Explore()
        {
            var ws = NewWorkspace();
            var doc = ws.Document;
            var dx = doc.Catalogs[0];
            var dw = dx.Catalogs[0];
            System.Console.WriteLine("dx.Parent=" + dx.Parent + " dw.Parent=" + dw.Parent + " dw.Type=" + dw.GetType() + " fx=" + dw.Catalogs.Count + " " + (dw.Catalogs.Count > 0 ? dw.Catalogs[0].GetType().ToString() + dw.Catalogs[0].Parent : ""));
            System.Console.WriteLine("XML=" + RaldaZa.Framework.Core.XDocSerializerUtils.XWriteToString(dw, false, false));
            System.Console.WriteLine("same=" + (dw.Parent == dx) + " " + (dw.Parent == doc) + " " + (dx.Parent == doc)+ " own=" + dw.OwnerAsList());
            var clone = (GcCatalog)dw.DeepClone();
            System.Console.WriteLine("clone=" + clone.GetType() + " name=" + clone.Name + " children=" + clone.Catalogs.Count);
        }
    }
}
