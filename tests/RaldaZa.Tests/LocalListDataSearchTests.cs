/*
 * Saves a project holding two bill items into a fresh temporary folder, points the local-history
 * search at that folder, then types into the search form's name-match fields and checks the list
 * the form binds. The test changes the shared search path and clears the shared cache. Its finally
 * block puts both back, closes the project and deletes the folder, so later tests do not see this
 * test's data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.工程历史数据查询;
using RaldaZa.QD2013.QdViewShare.我的本地工程数据;
using RaldaZa.QD2013.WorkSpace.WorkSpaceAction;
using Xunit;
using QdInfo = RaldaZa.QD2013.QDBusiness.工程历史数据查询.QdInfo;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The search of the bill items of the local history projects (本地工程数据清单).
    /// </summary>
    public class LocalListDataSearchTests
    {
        [Fact]
        public void MatchByName_ListsTheHistoryItemsHoldingTheTypedName_AndNoneForANameNoHistoryItemHas()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // A Guid in "N" form (32 hex digits, no hyphens) gives each run its own folder, so
            // leftovers from an earlier run cannot be searched.
            string folder = Path.Combine(Path.GetTempPath(), "raldaza-history-" + Guid.NewGuid().ToString("N"));
            // Kept so the finally block can restore the search path that other tests expect.
            string oldFolder = GcDataSearchPath.Default.GcFilesPath;
            DocumentWorkspace history = ProjectCalculationTests.NewProjectWithItems(out GcCatalog historyUnit);
            try
            {
                // The two codes differ only in their second digit pair (0101 against 0102), so a
                // match on the first code must leave the second one out.
                ProjectCalculationTests.Item(historyUnit, "010101001001", 10, 2, "人工", 0.5, 100.0);
                ProjectCalculationTests.Item(historyUnit, "010102001001", 4, 1, "材料", 1.0, 40.0);
                Directory.CreateDirectory(folder);
                history.Document.FileName = Path.Combine(folder, "历史工程" + FileExtension.Document_Ex);
                ((DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(history.Document);
                GcDataSearchPath.Default.GcFilesPath = folder;
                // Cleared after the path is switched, and again in finally, so no cached entries
                // carry into or out of this test.
                CommonUtil.DwZyClSbManagerCache.Clear();

                using (var form = new SearchByLocalListDataForm(GcDataSearchModel.Defalut))
                {
                    WorkspaceCommandsTests.Field<RadioButton>(form, "rbtMatch").Checked = true;
                    WorkspaceCommandsTests.Field<CheckBox>(form, "ckbMatchMC").Checked = true;
                    WorkspaceCommandsTests.Field<TextBox>(form, "txtMC").Text = "清单010101001001";

                    var found = Assert.IsAssignableFrom<IEnumerable<QdInfo>>(form.tlItems.DataSource);
                    // Single proves the 010102001001 item was not matched along with it.
                    QdInfo item = Assert.Single(found);
                    Assert.Equal("010101001001", item.BH);
                    Assert.Equal("历史工程", Path.GetFileNameWithoutExtension(item.XmInfo.FileName));

                    // "0109" appears in neither saved code, so the bound list must come back
                    // empty.
                    WorkspaceCommandsTests.Field<TextBox>(form, "txtMC").Text = "清单0109";
                    Assert.Empty(Assert.IsAssignableFrom<IEnumerable<QdInfo>>(form.tlItems.DataSource));
                }
            }
            finally
            {
                // When no path was set before, the temporary folder is assigned instead of null.
                GcDataSearchPath.Default.GcFilesPath = oldFolder ?? folder;
                CommonUtil.DwZyClSbManagerCache.Clear();
                ProjectFileJobsTests.CloseView(app, history);
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }
    }
}
