using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.ValuationBasis;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The valuation-basis page (计价依据) as the document workspace makes it from its plugin, on a project made by 新建工程.
    /// </summary>
    public class ValuationBasisJobsTests
    {
        [Fact]
        public void ValuationBasisPage_SafetyFeeSetByHand_MarksTheUnitsSafetyFeeAsKeptByHand()
        {
            AppStart.Init(null);
            DocumentWorkspace workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            Document document = TemplateProjectTests.NewProject();
            GcCatalog unit = document.Add().Add();
            unit.Name = "单位1";
            unit.FyTables = new FyTableList();
            FyTable measures = unit.FyTables.FindOrCreateTable(FyTableType.FyCs, "T_06 措施项目费");
            measures.FyItems = new FyList(measures);
            FyItem fee = measures.FyItems.Insert();
            fee.MC = "安全文明措施费";
            workspace.Document = document;
            workspace.ActiveCatalog = unit;
            try
            {
                workspace.ShowArea("计价依据");
                var page = Assert.IsType<ValuationBasisForm>(workspace.ActiveExpansionView);
                var auto = (CheckBox)page.Controls.Find("cb_AutoAQMMSGF", true).Single();
                Assert.True(auto.Checked);

                auto.Checked = false;

                Assert.Equal("*[J1]", fee.GcSelector);
                Assert.True(fee.IsDirectModification);
                Assert.False(FyItemNames.AutoCalcAqwmbzf(workspace));
                Assert.Equal("安全文明施工费采用手工维护", auto.Text);
                Assert.True(document.DirtyFlags.Dirty);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
    }
}
