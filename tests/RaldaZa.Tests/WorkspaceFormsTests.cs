/*
 * These tests drive the workspace's WinForms forms and its listing/ration navigation panes. Each
 * test builds a document workspace, either directly or through helpers from other test classes. It
 * finds controls by name with Descendants, sets their text or clicks them, and asserts on the
 * texts, nodes and tags they show. Two tests change process-wide state, the user cache and the
 * filing config file, and restore it before they finish.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.WorkSpace.Forms;
using RaldaZa.QD2013.WorkSpace.YunReport;
using RaldaZa.QD2013.清单定额导航;
using RaldaZa.QD2013.清单定额导航.目录导航;
using RaldaZa.QD2013.清单定额导航.相同清单组价应用;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The workspace forms and the listing/ration navigation panes.
    /// </summary>
    public class WorkspaceFormsTests
    {
        /// <summary>
        /// Gives each call its own temp folder. The GUID in "N" format is 32 hex digits with no
        /// dashes, so tests never share a database file. The folder is not removed afterwards.
        /// </summary>
        private static string NewDirectory()
        {
            string path = Path.Combine(Path.GetTempPath(), "raldaza-forms-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Walks the control tree depth-first and lazily, yielding each child before its own
        /// subtree. Deeply nested controls therefore come after their parents, and the recursion
        /// goes as deep as the nesting.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control descendant in Descendants(child))
                    yield return descendant;
            }
        }

        [Fact]
        public void BillView_ShowsTheNavigationPanesAmongItsItemViewsStartedOnItsWorkspace()
        {
            // Runs before any use of Global.AppWorkspace below.
            AppStart.Init(null);
            var document = new RaldaZa.QD2013.Model.Document();
            var unit = document.Add();
            DocumentWorkspace workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            workspace.Document = document;
            workspace.ActiveCatalog = unit;

            // Switching to the 分部分项 tab makes ActiveExpansionView the view whose pane bars are
            // searched next.
            ProjectPagesTests.ClickTab<object>(workspace, "分部分项");

            var bars = Descendants((Control)workspace.ActiveExpansionView).OfType<NavigationBar>().ToList();
            // The panes must appear in exactly this order, because the indexes below depend on it.
            // Index 0 is 目录导航 and index 3 is 新清单指引.
            Assert.Equal(new[] { "目录导航", "清单导航", "相同清单组价应用", "新清单指引", "换算信息", "正常定额库", "清单指引" }, bars.Select(b => b.Text).ToArray());
            Assert.IsType<GclCatalogNavigationForm>(bars[0].Views.Single());
            Assert.Same(workspace, bars[0].Views.Single().Workspace);
            var guidePane = bars[3].Views.Single();
            Assert.IsType<RaldaZa.QD2013.清单定额导航.新清单指引.NewQdzyForm>(guidePane);
            // Given an empty argument dictionary, the 新清单指引 pane is expected to report DealQd as
            // not handled.
            Assert.False(guidePane.PerformExpansionViewAction("DealQd", new System.Collections.Generic.Dictionary<string, object>()));
        }

        [Fact]
        public void SharedMaterialDatabase_CatalogsLeaveOutRowsWithoutDescription()
        {
            string path = Path.Combine(NewDirectory(), "share.db");
            var db = new SqLiteDbHelper(path);
            db.ExecuteNonQuery("CREATE TABLE zj_area (des TEXT, qycode INTEGER, cname TEXT, 册属性 TEXT)");
            // Only the first row has a usable des. The row with an empty des and the row with a
            // NULL des must both be left out of GetCatalogs, which leaves just 建筑.
            db.ExecuteNonQuery("INSERT INTO zj_area VALUES ('土建', 3, '建筑', '城区'), ('', 4, '空', '城区'), (NULL, 5, '无', '郊区')");
            db.ExecuteNonQuery("CREATE TABLE zj_cl (qycode INTEGER, cl_code TEXT, name TEXT)");
            db.ExecuteNonQuery("INSERT INTO zj_cl VALUES (3, '1', '水泥'), (4, '2', '砂')");
            // Closes the writer before sqlhelper opens the same file.
            db.Close();

            var helper = new sqlhelper(path);
            Assert.Equal(new[] { "建筑" }, helper.GetCatalogs().Rows.Cast<System.Data.DataRow>().Select(r => r["cname"]).ToArray());
            Assert.Equal("水泥", helper.GetMatarials("3").Rows.Cast<System.Data.DataRow>().Single()["name"]);
            // This requires the argument to be compared as a single value. If it were pasted into
            // the SQL text, the OR clause would match both material rows instead of none.
            Assert.Equal(0, helper.GetMatarials("3 or 1=1").Rows.Count);
        }
    

        [Fact]
        public void PerformanceFilingSignIn_AsksForTheUserName_KeepsTheTypedPassword_FillsTheRememberedOne_AndIsRefusedWithoutTheService()
        {
            ProjectFileJobsTests.ShownApp();
            var shown = new System.Collections.Generic.List<string>();
            string passwordAfter = null, typedKept = null, remembered = null;
            DialogResult result = DialogResult.None;
            using (var form = new RaldaZa.QD2013.WorkSpace.业绩备案.LoginForm())
            {
                // Each nested RunAnswered returns the messages raised by that click, and they are
                // collected in shown in click order.
                WorkspaceCommandsTests.RunAnswered(() => result = form.ShowDialog(), login =>
                {
                    var user = (TextBox)Descendants(login).Single(c => c.Name == "txt_userName");
                    var password = (TextBox)Descendants(login).Single(c => c.Name == "txt_password");
                    var signIn = (Button)Descendants(login).Single(c => c.Name == "btnLogin");
                    // With a password but no user name, the first click is refused for the empty
                    // name.
                    password.Text = "secret";
                    shown.AddRange(WorkspaceCommandsTests.RunAnswered(() => signIn.PerformClick(), f => { }));
                    user.Text = "company-user";
                    // Read before the second click. It shows that the empty-name refusal leaves
                    // the typed password in place.
                    typedKept = password.Text;
                    shown.AddRange(WorkspaceCommandsTests.RunAnswered(() => signIn.PerformClick(), f => { }));
                    // Read after the second click. It shows that a wrong-credentials refusal
                    // clears the password box.
                    passwordAfter = password.Text;
                    // Caching a password and then typing its user name should fill the password
                    // box. The entry is removed straight after so it does not leak into other
                    // tests.
                    RaldaZa.Framework.Core.YJBA.LocalUserCache.Instance.CacheCloudUserPwd("kept-user", "kept-pw");
                    user.Text = "kept-user";
                    remembered = password.Text;
                    RaldaZa.Framework.Core.YJBA.LocalUserCache.Instance.RemoveDefaultCloudUserPwd();
                    login.Close();
                });
            }
            Assert.Equal(new[] { "业绩备案登录: 用户名不能为空！", "业绩备案登录: 用户名或密码输入错误！" }, shown);
            Assert.Equal("secret", typedKept);
            Assert.Equal("", passwordAfter);
            Assert.Equal("kept-pw", remembered);
            Assert.NotEqual(DialogResult.OK, result);
        }

        [Fact]
        public void CatalogUseDialog_OnTheIndexAnalysisSheet_NamesTheSheet_AndListsTheProjectUsesUnderTheirClasses()
        {
            // The config file is shared by the whole process. Its text is saved here and restored
            // in finally, or the file is deleted if it did not exist before.
            string file = RaldaZa.QD2013.WorkSpace.业绩备案.UserConfig.ConfigFile;
            string before = File.Exists(file) ? File.ReadAllText(file) : null;
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out RaldaZa.QD2013.Model.GcCatalog unit);
            AppWorkspace app = Global.AppWorkspace;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                // SJ links each use to its parent code: 0101 sits under class 01, 010101 under
                // 0101, and 0201 under 02. The root node takes the GcProp MC text, giving the
                // indented list checked in the last assertion.
                File.WriteAllText(file, "<YJBA><GcProp Key='XMYT' MC='项目用途'/><Catalog Ident='1' Name='住宅楼' ParentId='0' Props='XMYT'/>"
                    + "<XmytClass Code='01' Name='居住建筑'/><XmytClass Code='02' Name='公共建筑'/>"
                    + "<Xmyt Code='0101' Name='住宅' SJ='01'/><Xmyt Code='010101' Name='高层住宅' SJ='0101'/><Xmyt Code='0201' Name='办公' SJ='02'/></YJBA>");
                string title = null, sheetName = null;
                var uses = new System.Collections.Generic.List<string>();
                var catalogs = new System.Collections.Generic.List<string>();
                // Opens the 工程.指标分析 menu entry and hands the form it shows to the lambda.
                MainMenu.Invoke(app, "工程.指标分析", analysis =>
                {
                    var sheet = (DevExpress.XtraSpreadsheet.SpreadsheetControl)analysis.Controls.Find("sheetCtl", true).Single();
                    // The dialog title is expected to end with this sheet name in full-width
                    // parentheses.
                    sheet.Text = "土建指标";
                    using (var dialog = new RaldaZa.QD2013.WorkSpace.业绩备案.CorresTZ())
                    {
                        dialog.InitData(workspace);
                        title = dialog.Text;
                        catalogs.AddRange(WorkspaceCommandsTests.Field<RaldaZa.UIControl.cxTreeList>(dialog, "TzTreeList").Nodes
                            .Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => (string)n.GetValue("name")));
                        // Declared null first so the lambda can call itself. Each level adds one
                        // space, so the indent records a node's depth.
                        System.Action<TreeNodeCollection, string> walk = null;
                        walk = (nodes, indent) =>
                        {
                            foreach (TreeNode node in nodes)
                            {
                                uses.Add(indent + node.Text);
                                walk(node.Nodes, indent + " ");
                            }
                        };
                        walk(dialog.tvXmyt.Nodes, "");
                    }
                    analysis.Close();
                });
                Assert.EndsWith("（土建指标）", title);
                Assert.Equal(new[] { "住宅楼" }, catalogs);
                Assert.Equal(new[] { "项目用途", " 01:居住建筑", "  0101:住宅", "   010101:高层住宅", " 02:公共建筑", "  0201:办公" }, uses);
            }
            finally
            {
                // Runs even when an assertion fails, so the project view is closed and the config
                // file put back.
                ProjectFileJobsTests.CloseView(app, workspace);
                if (before == null)
                    File.Delete(file);
                else
                    File.WriteAllText(file, before);
            }
        }

        [Fact]
        public void FilingGuideExportView_ListsTheSpecialityCategories_AndShowsTheUnitsOfTheChosenCategory()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out RaldaZa.QD2013.Model.GcCatalog unit);
            AppWorkspace app = Global.AppWorkspace;
            try
            {
                // The unit's zylb has to match a category in the guide tree so that the unit is
                // listed once that category is chosen.
                workspace.Document.CurRationspeciality = "Qdgf_Item_Rationspeciality1";
                ((RaldaZa.QD2013.Model.Dwgc)unit).zylb = "枢纽工程";
                using (var view = new RaldaZa.QD2013.WorkSpace.业绩备案.导出业绩备案导则窗体())
                {
                    view.InitData(workspace);
                    view.RefreshData();
                    view.Show();
                    var tree = (TreeView)view.Controls.Find("tvOverviewDirectory", true).Single();
                    var texts = new System.Collections.Generic.List<string>();
                    System.Action<TreeNodeCollection, string> walk = null;
                    walk = (nodes, indent) =>
                    {
                        foreach (TreeNode node in nodes)
                        {
                            texts.Add(indent + node.Text);
                            walk(node.Nodes, indent + " ");
                        }
                    };
                    // Starts three levels down. Among the nodes at that level, 枢纽工程 is at index 2,
                    // after （1）工程 and （2）单体工程; the indented 土建 is a child node and is not counted.
                    walk(tree.Nodes[0].Nodes[0].Nodes, "");
                    Assert.Equal(new[] { "（1）工程", "（2）单体工程", " 土建", "（B）枢纽工程", "（2）检测评定与认定", " 大坝安全评价认定" }, texts);

                    // Selecting the category refreshes tvProjectInfos. Its single node's Tag must
                    // be the unit object itself.
                    tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[2];
                    var list = (RaldaZa.UIControl.cxTreeList)view.Controls.Find("tvProjectInfos", true).Single();
                    Assert.Same(unit, list.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single().Tag);
                    view.Close();
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
    }
}
