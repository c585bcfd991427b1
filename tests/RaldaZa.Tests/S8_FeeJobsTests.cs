using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using Xunit;
using 费用编辑.Forms;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The fee jobs followed end to end (session 8): the fee-editing commands run from a fee view
    /// through the workspace's runner on a unit's fee table of a project made from the shipped
    /// template, the table worked out (FyTable.DoCalcEx), saved and opened again.
    /// </summary>
    public class S8_FeeJobsTests
    {
        /// <summary>
        /// Runs the command from the view as its menu item does, answering Yes to the question it asks.
        /// </summary>
        private static bool RunAnsweredYes(BaseFeeFormExpansion view, string command)
        {
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                    Button yes = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                    if (yes != null) yes.PerformClick();
                };
                timer.Start();
                return view.InvokeAction(command);
            }
        }

        [Fact]
        public void CostSummaryAdd_OnAMaterialRow_GivesTheNewRowACopyOfItsComposition_WhichTheTableWorksOutAndTheFileKeeps()
        {
            string path = Path.Combine(Path.GetTempPath(), "raldaza-fee-material-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            AppStart.Init(null);
            Document document = new creator_ZybgGcmb(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "DataCommon", "默认模式" + FileExtension.Document_Ex)).Do();
            document.FileName = path;
            GcCatalog unit = document.Add().Add();
            unit.FyTables = new FyTableList();
            FyTable table = unit.FyTables.FindOrCreateTable(FyTableType.FyZjhz);
            table.FyItems = new FyList(table);
            FyItem direct = table.FyItems.Insert();
            direct.MC = "直接费";
            FyItem material = table.FyItems.Insert();
            material.MC = "材料";
            material.SetPropValue("CJLX", "2");
            FyItem steel = table.FyItems.Insert(material);
            steel.MC = "钢筋";
            steel.Xh = "1";
            steel.Jsjg = "400";
            FyItem loss = table.FyItems.Insert(material);
            loss.MC = "损耗";
            loss.Xh = "2";
            loss.Jsjg = "$1";
            loss.FLBL = "2";
            var tree = new cxTreeList();
            var view = new BaseFeeFormExpansion { FyTable = table, OperatingTreeList = tree, Workspace = new DocumentWorkspace { Document = document, AppWorkspace = Global.AppWorkspace } };
            tree.AddNode(direct, null);
            tree.FocusedNode = tree.AddNode(material, null);
            try
            {
                // 你选择的节点为素材节点，可选择插入该节点 ... is answered Yes.
                Assert.True(RunAnsweredYes(view, "造价汇总_增加"));

                FyItem added = table.FyItems[1];
                Assert.Equal(new[] { "直接费", "", "材料" }, table.FyItems.Select(f => f.MC));
                Assert.Equal("2", added.FindInAttExtention("CJLX"));
                Assert.Equal(new[] { "钢筋", "损耗" }, added.FyItems.Select(f => f.MC));
                Assert.NotSame(steel, added.FyItems[0]);
                table.DoCalcEx();
                Assert.Equal(new double[] { 400, 8 }, added.FyItems.Select(f => f.HJ));
                ((DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(document);
                FyItem opened = DocumentUtils.Load(path).Catalogs[0].Catalogs[0].FyTables.Single().FyItems[1];
                Assert.Equal(new[] { "钢筋", "损耗" }, opened.FyItems.Select(f => f.MC));
                Assert.Equal(new double[] { 400, 8 }, opened.FyItems.Select(f => f.HJ));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
