/*
 * Drives the main window's application commands from end to end, as a user would. Each test takes
 * the shown main window, often with the runner tests' project holding a wall item. It starts a
 * command by a main-menu click, by AppWorkspace.InvokeAction or by the workspace command runners,
 * then checks the project, files or session settings the command leaves. The two RunAnswered
 * helpers answer what a command shows: a Windows Forms timer ticks on the UI thread inside the
 * command's modal loops, records each message box as "caption: text" and closes it with a chosen
 * result, and hands every other modal form once to a callback. That callback fills and presses the
 * form's controls, reaching them by name through Field. Files and shared settings the commands
 * read or write (the price library, the test share folder, the history search path, the session
 * font size, settings files beside the program) are saved first and put back in finally blocks,
 * where project views are also closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The application commands of the main window's menus (QD2013/WorkSpace/AppAction), found by
    /// name as the window's object factory finds them and run on a project open in the window; the
    /// questions and messages they show are answered as a user answers them.
    /// </summary>
    public class WorkspaceCommandsTests
    {
        /// <summary>
        /// Runs the command as a click on a main-menu item that carries it runs it (AppWorkspace.InvokeAction), for
        /// a command no item of the menu carries, while every message box it shows is answered with the given
        /// answer; returns the texts of the boxes ("caption: text").
        /// </summary>
        internal static List<string> RunAnswered(string command, AppWorkspace app, DialogResult answer = DialogResult.OK)
        {
            // Boxes are added in the order the timer finds them. The list is returned only after
            // the command itself has returned, so it holds every box the command showed while it
            // ran.
            var shown = new List<string>();
            // A Windows Forms timer raises Tick on the UI thread, and a modal box runs its own
            // message loop, so ticks keep coming while InvokeAction is blocked inside the box.
            // Disposing the timer at the end of the using block stops the ticks before later code
            // runs.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // ToList copies the matches first, because setting DialogResult closes a box
                    // and so changes Application.OpenForms while it is being walked.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        // The box's text sits in a non-public instance field that is read by
                        // reflection. When the field is not there, the part recorded after the
                        // caption is empty, e.g. "锁实名工具: ".
                        FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        shown.Add(box.Text + ": " + (text == null ? "" : text.GetValue(box)));
                        // Setting DialogResult on a modal form ends its loop, so the command
                        // carries on as if the user had pressed that button.
                        box.DialogResult = answer;
                    }
                };
                // The timer starts before the command, so a box shown at once is already covered
                // by the first tick.
                timer.Start();
                app.InvokeAction(command);
            }
            return shown;
        }

        /// <summary>
        /// Runs the command while each visible form it shows is handed to answer (a message box is
        /// recorded as "caption: text" and answered with box).
        /// </summary>
        internal static List<string> RunAnswered(Action run, Action<Form> answer, DialogResult box = DialogResult.Cancel)
        {
            // Holds the texts of the message boxes only; other forms are not recorded here but
            // handed to answer.
            var shown = new List<string>();
            // Forms already handed to answer. A dialog stays open over many 50 ms ticks while
            // answer works or while its own boxes are up, and this set keeps it from being handed
            // over again.
            var answered = new HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Only visible modal forms are looked at, so the main window and modeless
                    // windows are left alone. A modeless window a command opens has to be found
                    // through Application.OpenForms after the run, as the node statistics test
                    // does.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        // Message boxes are answered with box on every tick they are seen. Any
                        // other modal form is added to the set before answer runs, so a nested
                        // tick that comes while answer's own click shows a box passes that form by
                        // and answers only the box.
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                            shown.Add(form.Text + ": " + (text == null ? "" : text.GetValue(form)));
                            form.DialogResult = box;
                        }
                        else if (answered.Add(form))
                            answer(form);
                    }
                };
                timer.Start();
                // run is called on this thread and returns only once every modal form it showed
                // has closed, so a form that answer leaves open keeps it from returning.
                run();
            }
            return shown;
        }

        internal static T Field<T>(Form form, string name)
        {
            // Looks a field up by name on the form's runtime type, public or not. GetField does
            // not see private fields of base types. A name it does not find gives null and so a
            // NullReferenceException, and a field of another type fails the cast; either way the
            // test fails at that call.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>
        /// The runner tests' project made from the menu, with a wall whose lines are the ones given in 分项1.
        /// </summary>
        internal static DocumentWorkspace ProjectWithWall(AppWorkspace app, params HLItem[] lines)
        {
            // The runner tests' project: 单项 with 单位1 (holding 分项1 and 分项2) and 单位2, as the project
            // structure test reads back.
            DocumentWorkspace made = ProjectPagesTests.RunnersProjectInTheMainWindow(app);
            // Later tests look for this wall's code, name and quantity of 12, e.g. the structure
            // row "010401003001 实心砖墙" and the saved template's single item.
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            // Lines are added in the order given; with none, the wall has no lines.
            foreach (HLItem line in lines)
                wall.HLItems.Add(line);
            // The wall is appended to 分项1's items. Tests that take XmItems[0] or Single() of 分项1
            // rely on it being the only item there.
            CatalogCommandsTests.Find(made, "分项1").XmItems.Add(wall);
            return made;
        }

        [Fact]
        public void WebPages_EachOpensItsOwnPageOfTheServiceAddress_AndSaysSoWhenNoBrowserStarts()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // 帮助's items are clicked; the pages no item shown carries run as a click runs them.
            var pages = new Dictionary<string, Func<List<string>>>
            {
                { "/gljxxw", () => MainMenu.Click(app, "省工料机信息网GToolStripMenuItem") },
                { "/dewtjd", () => RunAnswered("定额问题解答", app) },
                { "/czsm", () => RunAnswered("软件操作说明", app) },
                { "/fydebz", () => MainMenu.Click(app, "miFyDeHelp") },
                { "/", () => RunAnswered("晨曦科技首页", app) },
            };
            // The service root from the system settings, with a trailing '/' cut off so that
            // joining each key gives one slash, e.g. root + "/czsm". The key "/" gives root + "/".
            string address = new RaldaZa.Framework.AppManager.SystemIni().GetUri(false).TrimEnd('/');
            foreach (KeyValuePair<string, Func<List<string>>> page in pages)
            {
                // Each page is opened on its own, so its list holds only that page's boxes.
                List<string> shown = page.Value();
                // This machine has no browser the system opens addresses with: the page's address is named.
                Assert.Single(shown);
                // The text after the address is the reason the system gave, which varies, so only
                // the part up to the full-width colon is matched.
                Assert.Contains("无法打开网页 " + address + page.Key + "：", shown[0]);
            }
        }

        [Fact]
        public void LockRealNameTool_WithoutTheLock_IsRefused()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // Without a lock the command stops at one box. The exact caption and text are
            // compared, so a second box would fail the test.
            List<string> shown = RunAnswered("锁实名工具", app);
            Assert.Equal(new[] { "锁实名工具: 未检测到加密锁，不能使用锁实名工具。" }, shown);
        }

        [Fact]
        public void FillProjectProperties_WithoutTheLock_LeavesTheEmptyPropertiesEmpty()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app);
            try
            {
                GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位1");
                // A fresh property list holds only the property added next, so there is nothing
                // else the fill could change.
                unit.PropItems = new GcPropList();
                // The property starts empty and offers two choices separated by ';', so any filled
                // value would differ from "".
                GcProp prop = unit.PropItems.AddProp("结构类型", "");
                prop.ValueList = "框架;砖混";
                // The unit is made active, so the command works on this property list.
                workspace.ActiveCatalog = unit;
                RunAnswered("工程属性.一键填写", app);
                Assert.Equal("", prop.Value);
                // DocDataChanged stays false: the refused fill changes none of the document's
                // data.
                Assert.False(workspace.Document.DirtyFlags.DocDataChanged);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void UpdateFeeRationVersion_No_LeavesTheRates_Yes_SetsEveryCatalogsRatesAnew()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app);
            try
            {
                var catalogs = new List<GcCatalog> { CatalogCommandsTests.Find(workspace, "单位1"), CatalogCommandsTests.Find(workspace, "分项2") };
                foreach (GcCatalog catalog in catalogs)
                {
                    // Each catalog's fee tables are emptied and its automatic rates turned off, so
                    // the checks after Yes can show that both catalogs were set anew.
                    catalog.FyTables = new FyTableList();
                    catalog.AllowAutoFl = false;
                }

                // The single question is answered No here and Yes below. No leaves both catalogs
                // as set up and the document clean.
                List<string> asked = MainMenu.Click(app, "miUpdateFydeVer", box: DialogResult.No);
                Assert.Single(asked);
                Assert.All(catalogs, catalog => Assert.False(catalog.AllowAutoFl));
                Assert.False(workspace.Document.DirtyFlags.Dirty);

                // Yes sets AllowAutoFl on the unit and on 分项2 alike, and marks the document dirty.
                MainMenu.Click(app, "miUpdateFydeVer", box: DialogResult.Yes);
                Assert.All(catalogs, catalog => Assert.True(catalog.AllowAutoFl));
                Assert.True(workspace.Document.DirtyFlags.Dirty);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void UpdateCalculationRule_Yes_PutsTheDefaultRuleInPlaceOfTheProjectsOwn()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app);
            try
            {
                // The project's own rule object carries condition text. After Yes the document
                // holds a different object whose condition text is null.
                JsGzInfo own = new JsGzInfo { CondialogInfo = "{\"条件\":1}" };
                workspace.Document.JsgzInfo = own;

                List<string> asked = MainMenu.Click(app, "miUpdateJsGz", box: DialogResult.Yes);

                Assert.Equal(new[] { "更新计算规则: 是否将工程的计算规则更新为默认计算规则？" }, asked);
                Assert.NotSame(own, workspace.Document.JsgzInfo);
                Assert.Null(workspace.Document.JsgzInfo.CondialogInfo);
                Assert.True(workspace.Document.DirtyFlags.Dirty);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void InformationPriceLibrary_TheChosenLibraryBecomesTheOneThePriceLookupsOpen()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // The chosen file has a unique name in the temp folder and four known bytes, so the
            // copy can be recognised byte for byte.
            string chosen = Path.Combine(Path.GetTempPath(), "raldaza-xxj-" + Guid.NewGuid().ToString("N") + ".db");
            string library = Xlib.JgXxjDbFilePath;
            // When the library file exists, a copy is kept beside it under ".kept". The finally
            // block copies it back, or deletes the library when there was none, so the machine's
            // library ends as it was found.
            string kept = File.Exists(library) ? library + ".kept" : null;
            File.WriteAllBytes(chosen, new byte[] { 1, 2, 3, 4 });
            try
            {
                if (kept != null)
                    File.Copy(library, kept, true);
                // The file dialog the command shows is answered with the chosen path. The form
                // callback does nothing.
                using (MainWindowTests.AnswerFileDialog(chosen))
                    MainMenu.Click(app, "信息价库维护ToolStripMenuItem", form => { });
                // The library that the price lookups open now holds the chosen file's bytes, {1,
                // 2, 3, 4}.
                Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(library));
            }
            finally
            {
                if (kept != null)
                    File.Copy(kept, library, true);
                else
                    File.Delete(library);
                File.Delete(chosen);
                // The backup is removed last, after it has been copied back.
                if (kept != null)
                    File.Delete(kept);
            }
        }

        [Fact]
        public void UserSupplementaryMaterials_ListsTheProjectsSupplementaryLinesOnce_AndNotTheOthers()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // The wall gets one supplementary line (LB 补充材料) and one ordinary material line (LB
            // 材).
            DocumentWorkspace workspace = ProjectWithWall(app,
                new HLItem { BH = "BC001", MC = "防水卷材", GG = "3mm", DW = "m2", LB = "补充材料", DJ = 25, SL = 1 },
                new HLItem { BH = "0401031", MC = "水泥", DW = "t", LB = "材", DJ = 450, SL = 0.31 });
            try
            {
                // 分项2 gets a second item carrying the same supplementary line with another
                // quantity. The list must show that line once, not once per use, and the quantity
                // plays no part in the shown text.
                CatalogCommandsTests.Find(workspace, "分项2").XmItems.Add(new XmItem { MC = "防水层", HLItems = { new HLItem { BH = "BC001", MC = "防水卷材", GG = "3mm", DW = "m2", LB = "补充材料", DJ = 25, SL = 2 } } });

                List<string> shown = RunAnswered("用户补充材料", app);

                // One box with one row: code, name, spec, unit and price 25, joined by two spaces.
                // 水泥, of kind 材, is not listed.
                Assert.Equal(new[] { "用户补充材料: BC001  防水卷材  3mm  m2  25" }, shown);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void SaveAsSystemTemplate_WritesTheProjectAsTheTemplateChosen_AndLeavesTheProjectsOwnFileAndState()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app, new HLItem { BH = "0401031", MC = "水泥", DW = "t", DJ = 450, SL = 0.31 });
            // The template file goes into the folder of the default template, under a unique name
            // with the document extension, and is deleted in finally.
            string template = Path.Combine(Path.GetDirectoryName(Document1.DefModeTemplate), "raldaza-template-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            try
            {
                string fileName = workspace.Document.FileName;
                // The project is marked dirty first, so the check below shows that the command
                // leaves the flag as it was.
                workspace.Document.DirtyFlags.Dirty = true;
                using (MainWindowTests.AnswerFileDialog(template))
                    CatalogCommandsTests.Run("工程.存为系统模版", workspace);

                // The open project keeps its own file name and flag. The template is read back
                // from disk with DocumentUtils.Load and holds the project's name 教学楼 and its one
                // wall item.
                Assert.Equal(fileName, workspace.Document.FileName);
                Assert.True(workspace.Document.DirtyFlags.Dirty);
                Document saved = DocumentUtils.Load(template);
                Assert.Equal("教学楼", saved.GcInfo.PrName);
                Assert.Equal("实心砖墙", saved.GetXmItems(false, true).Single().MC);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(template);
            }
        }

        [Fact]
        public void SetPassword_TheNewPasswordTyped_IsTheProjectsAfterASaveAndOpen_AndTheNextChangeAsksForIt()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app);
            string path = TemplateProjectTests.NewPath("password");
            try
            {
                // The password form is handed over once. With no password set yet, its
                // old-password box is hidden.
                List<string> shown = RunAnswered(() => CatalogCommandsTests.Run("工程.设置密码", workspace), form =>
                {
                    Assert.False(Field<TextBox>(form, "txtPasswordOrg").Visible);
                    Field<TextBox>(form, "txtPassword").Text = "abc123";
                    Field<TextBox>(form, "txtPasswordAgain").Text = "abc123";
                    Field<Button>(form, "btnOK").PerformClick();
                });
                // The success box has an empty caption, so its recorded text starts with ": ". The
                // password reaches the file only after a save.
                Assert.Equal(new[] { ": 设置成功！请保存工程文件以使您的设置生效。" }, shown);
                Assert.True(workspace.Document.DirtyFlags.Dirty);

                // The document gets a fresh path, is saved and is loaded anew, so the check reads
                // the password from the file and not from memory.
                workspace.Document.FileName = path;
                app.DataProvider.CheckAndSaveDocument(workspace.Document);
                Document opened = DocumentUtils.Load(path);
                Assert.True(opened.RcCryptInfo.CheckPwd("abc123"));
                Assert.False(opened.RcCryptInfo.CheckPwd("abc124"));

                // Once a password is set, the form shows the old-password box; Cancel leaves the
                // password as it was.
                RunAnswered(() => CatalogCommandsTests.Run("工程.设置密码", workspace), form =>
                {
                    Assert.True(Field<TextBox>(form, "txtPasswordOrg").Visible);
                    Field<Button>(form, "btnCancel").PerformClick();
                });
                Assert.True(workspace.Document.RcCryptInfo.CheckPwd("abc123"));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
            }
        }

        [Fact]
        public void ProjectStructure_ShowsTheCatalogsWithTheirItemsAndLines()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app, new HLItem { BH = "0401031", MC = "水泥", DW = "t", DJ = 450, SL = 0.31 });
            try
            {
                var tree = new List<string>();
                MainMenu.Click(app, "tsmiGcCalogView", form =>
                {
                    Assert.Equal("工程结构", form.Text);
                    // walk is declared null first, so the lambda can call itself for each node's
                    // children.
                    Action<TreeNodeCollection, string> walk = null;
                    walk = (nodes, indent) =>
                    {
                        foreach (TreeNode node in nodes)
                        {
                            // Each level adds one space, so the depth of a row is the count of its
                            // leading spaces.
                            tree.Add(indent + node.Text);
                            walk(node.Nodes, indent + " ");
                        }
                    };
                    walk(Field<TreeView>(form, "treeView1").Nodes, "");
                    // The form is closed here so the modal run returns.
                    form.Close();
                });
                // Rows in tree order: the project (empty text when its name is null), 单项, 单位1, 分项1
                // with the wall and its cement line, then 分项2 and 单位2.
                Assert.Equal(new[] { workspace.Document.Name ?? "", " 单项", "  单位1", "   分项1", "    010401003001 实心砖墙", "     0401031 水泥", "   分项2", "  单位2" }, tree);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void DataAdaptation_ListsTheSharedDatabasesCatalogs_AndCopiesTheChosenMaterialRoundedIntoTheMaterials()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app);
            string folder = RaldaZa.QD2013.WorkSpace.Forms.PathHelper.GetTestSharePath();
            // The files directly in the test share folder are held in memory and deleted, so only
            // the database made here is listed. The finally block deletes that database and writes
            // the held files back; subfolders are not touched.
            var kept = Directory.GetFiles(folder).ToDictionary(file => file, File.ReadAllBytes);
            foreach (string file in kept.Keys)
                File.Delete(file);
            string db = Path.Combine(folder, "shared.db");
            // A new SQLite file: zj_area rows give the adaptation window's catalog tree, and zj_cl
            // rows give the materials of an area, linked by qycode.
            System.Data.SQLite.SQLiteConnection.CreateFile(db);
            using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + db))
            {
                connection.Open();
                // Each statement is run on the open connection, which is closed at the end of the
                // using block before the window opens the file.
                foreach (string sql in new[]
                {
                    "CREATE TABLE zj_area (des TEXT, qycode INTEGER, cname TEXT, 册属性 TEXT)",
                    "CREATE TABLE zj_cl (qycode INTEGER, cl_code TEXT, name TEXT, unit TEXT, bcj REAL)",
                    "INSERT INTO zj_area VALUES ('砌体', 7, '福州', '福建')",
                    "INSERT INTO zj_cl VALUES (7, '1', '水泥', 't', 452.456)",
                })
                    new System.Data.SQLite.SQLiteCommand(sql, connection).ExecuteNonQuery();
            }
            try
            {
                object[] copied = null;
                MainMenu.Click(app, "数据适配ToolStripMenuItem", form =>
                {
                    TreeView catalogs = Field<TreeView>(form, "catalogtree");
                    // The first root holds one child per 册属性 value, keyed by that value. Below it,
                    // each area is keyed by its qycode as text and shown by cname, so the row
                    // ('砌体', 7, '福州', '福建') becomes node "7", text 福州, under 福建.
                    TreeNode area = catalogs.Nodes[0].Nodes["福建"];
                    Assert.Equal("福州", area.Nodes["7"].Text);
                    // Selecting the area fills the material tree with that area's zj_cl rows,
                    // keyed by cl_code and shown by name.
                    catalogs.SelectedNode = area.Nodes["7"];
                    TreeView materials = Field<TreeView>(form, "cltree");
                    Assert.Equal("水泥", materials.Nodes["1"].Text);
                    materials.SelectedNode = materials.Nodes["1"];
                    // The window's single tool strip holds the button that copies the selected
                    // material into the grid.
                    form.Controls.OfType<ToolStrip>().Single().Items["toolStripButton1"].PerformClick();
                    // The grid is bound to a DataTable, and its one row is read as an object
                    // array.
                    var table = (System.Data.DataTable)Field<DataGridView>(form, "dgvMaterial").DataSource;
                    copied = table.Rows.Cast<System.Data.DataRow>().Single().ItemArray;
                    // button1 ends the window, so the modal run can return.
                    Field<Button>(form, "button1").PerformClick();
                });
                // The row holds code, name, unit, the price rounded to two places (452.456 becomes
                // 452.46) and 0.0 last.
                Assert.Equal(new object[] { "1", "水泥", "t", 452.46, 0.0 }, copied);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(db);
                foreach (KeyValuePair<string, byte[]> file in kept)
                    File.WriteAllBytes(file.Key, file.Value);
            }
        }

        [Fact]
        public void SetFont_TheSizeChosen_GoesToTheGridsAndIsKeptForTheSession_CancelKeepsIt()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // The size reaches the active project's window: a project is open in the main window.
            DocumentWorkspace workspace = ProjectWithWall(app);
            // The session size before the test, from 1 to 3 for 小, 中 and 大. The finally block
            // restores it with before - 1 as the index, e.g. 2 gives "中".
            int before = RaldaZa.QD2013.Main.Session.GridUseFontManager.FontSize;
            try
            {
                // The form lists 小, 中 and 大. Choosing 大 and pressing button1 puts size 3 on the
                // session's grid font manager and into the session properties under 窗体字体大小.
                RunAnswered(() => app.InvokeAction("设置字体"), form =>
                {
                    var sizes = Field<ListBox>(form, "listBox1");
                    Assert.Equal(new[] { "小", "中", "大" }, sizes.Items.Cast<string>());
                    sizes.SelectedItem = "大";
                    Field<Button>(form, "button1").PerformClick();
                });
                Assert.Equal(3, RaldaZa.QD2013.Main.Session.GridUseFontManager.FontSize);
                Assert.Equal(3, RaldaZa.QD2013.Main.Session.dataProvider.Properties[RaldaZa.QD2013.Main.SessionData.窗体字体大小]);

                // The form opens on the size now in use, 大. Choosing 小 and pressing button2 leaves
                // the size at 3.
                RunAnswered(() => app.InvokeAction("设置字体"), form =>
                {
                    var sizes = Field<ListBox>(form, "listBox1");
                    Assert.Equal("大", sizes.SelectedItem);
                    sizes.SelectedItem = "小";
                    Field<Button>(form, "button2").PerformClick();
                });
                Assert.Equal(3, RaldaZa.QD2013.Main.Session.GridUseFontManager.FontSize);
            }
            finally
            {
                // The size before goes back the same way, to the grids and the project's pages.
                app.SetFontSize(new[] { "小", "中", "大" }[before - 1]);
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void MultiFunctionCalculator_WorksOutTheExpressionTyped_KeepsItInTheList_AndSaysSoOfOneItCannot()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            var results = new List<string>();
            MainMenu.Click(app, "miMultFuncCalc", form =>
            {
                // Full-width brackets and the × and ÷ signs are accepted: (3+4)×2.5 = 7×2.5 =
                // 17.5, and 10÷4-1 = 2.5-1 = 1.5. "3+" ends on an operator and "2*x" has a letter,
                // so both give 表达式有误.
                foreach (string expression in new[] { "（3+4）×2.5", "10÷4-1", "3+", "2*x" })
                {
                    Field<TextBox>(form, "txtExpression").Text = expression;
                    Field<Button>(form, "btnCalc").PerformClick();
                    results.Add(Field<Label>(form, "lblResult").Text);
                }
                // The history holds only the two expressions that worked, newest first, each
                // written as expression=result.
                results.AddRange(Field<ListBox>(form, "lstHistory").Items.Cast<string>());
                Field<Button>(form, "btnClose").PerformClick();
            });
            Assert.Equal(new[] { "17.5", "1.5", "表达式有误", "表达式有误", "10÷4-1=1.5", "（3+4）×2.5=17.5" }, results);
        }

        [Fact]
        public void CommonCharacters_TheCharacterClickedAndInserted_GoesIntoTheFocusedTextBoxOfTheActiveProjectsWindow()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app);
            // A text box is put on the project's window and made its active control with the caret
            // after its text, so the inserted character is appended: "面积20" + "㎡".
            var window = (Form)workspace.WorkForm;
            var box = new TextBox { Text = "面积20" };
            window.Controls.Add(box);
            try
            {
                window.ActiveControl = box;
                box.SelectionStart = box.Text.Length;
                var offered = new List<string>();
                RunAnswered(() => app.InvokeAction("常用字符"), form =>
                {
                    Panel chars = Field<Panel>(form, "panel1");
                    // Each control in the panel offers one character, in panel order.
                    offered.AddRange(chars.Controls.Cast<Control>().Select(c => c.Text));
                    ((Button)chars.Controls.Cast<Control>().Single(c => c.Text == "㎡")).PerformClick();
                    Assert.Equal("㎡", Field<Label>(form, "lblPreview").Text);
                    Field<Button>(form, "btnIns").PerformClick();
                    Field<Button>(form, "btnCancel").PerformClick();
                });
                // The offered characters are DefaultChars split on single spaces, in the same
                // order.
                Assert.Equal(RaldaZa.QD2013.WorkSpace.Forms.FrequentlyUsedChars.DefaultChars.Split(' '), offered);
                Assert.Equal("面积20㎡", box.Text);
            }
            finally
            {
                // The box is taken off the window and disposed before the view closes.
                window.Controls.Remove(box);
                box.Dispose();
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void SetReadOnlyPassword_TheNewPasswordTyped_IsTheProjectsReadOnlyPasswordAfterASaveAndOpen()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app);
            string path = TemplateProjectTests.NewPath("readonly-password");
            try
            {
                List<string> shown = RunAnswered(() => CatalogCommandsTests.Run("工程.设置工程只读密码", workspace), form =>
                {
                    Assert.False(Field<TextBox>(form, "txtPasswordOrg").Visible);
                    Field<TextBox>(form, "txtPassword").Text = "ro123";
                    Field<TextBox>(form, "txtPasswordAgain").Text = "ro123";
                    Field<Button>(form, "btnOK").PerformClick();
                });
                Assert.Equal(new[] { ": 设置成功！请保存工程文件以使您的设置生效。" }, shown);
                Assert.True(workspace.Document.DirtyFlags.Dirty);
                // Setting the read-only password leaves RcCryptInfo, which holds the open
                // password, null; the two are kept apart.
                Assert.Null(workspace.Document.RcCryptInfo);

                workspace.Document.FileName = path;
                app.DataProvider.CheckAndSaveDocument(workspace.Document);
                Document opened = DocumentUtils.Load(path);
                // After the save and load, the read-only password checks true for ro123 and false
                // for a near miss.
                Assert.True(opened.ReadOnlycCryptInfo.CheckPwd("ro123"));
                Assert.False(opened.ReadOnlycCryptInfo.CheckPwd("ro124"));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
            }
        }

        [Theory]
        [InlineData("清单说明", "miQdHelp")]
        [InlineData("定额说明", null)]
        public void Explanations_ShowTheExplanationsTextOfTheSystemData(string command, string item)
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // The explanation file lives under the program's SystemData/DataCommon folder and is
            // named after the command, e.g. 清单说明.txt. The folder is created when missing, and only
            // the file is deleted afterwards.
            string folder = Path.Combine(Application.StartupPath, "SystemData", "DataCommon");
            string text = Path.Combine(folder, command + ".txt");
            Directory.CreateDirectory(folder);
            File.WriteAllText(text, command + "：第一章 总说明");
            try
            {
                string title = null, shownText = null;
                // 帮助 > 清单帮助 is clicked; 定额说明, which no item of the menu carries, runs as a click runs it.
                RunAnswered(() => { if (item == null) app.InvokeAction(command); else MainMenu.Item(app, item).PerformClick(); }, form =>
                {
                    // The window's title is the command name, and its txtExplain box shows the
                    // file's text unchanged.
                    title = form.Text;
                    shownText = Field<TextBox>(form, "txtExplain").Text;
                    form.Close();
                });
                Assert.Equal(command, title);
                Assert.Equal(command + "：第一章 总说明", shownText);
            }
            finally
            {
                File.Delete(text);
            }
        }

        [Fact]
        public void PackageDatabaseCommands_WithNobodySignedIn_ShowNothingAndLeaveTheProject()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app);
            try
            {
                // The flag is cleared first, so the last check shows that neither command dirties
                // the project.
                workspace.Document.DirtyFlags.Dirty = false;
                var forms = new List<string>();
                // 系统 > 基础数据库维护 is clicked; 系统用户补充定额, which no item carries, runs as a click runs it.
                foreach (Action run in new Action[] { () => app.InvokeAction("系统用户补充定额"), MainMenu.Item(app, "miBaseDatabaseEditor").PerformClick })
                {
                    // Any form is recorded and closed. Neither command may show a box or a modal
                    // form while nobody is signed in.
                    List<string> shown = RunAnswered(run, form => { forms.Add(form.Text); form.Close(); });
                    Assert.Empty(shown);
                }
                Assert.Empty(forms);
                Assert.False(workspace.Document.DirtyFlags.Dirty);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void BatchExportReports_CopiesTheTickedReportFoldersIntoTheDatedFolderOfTheVersionTyped()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app);
            string templates = Path.Combine(Application.StartupPath, "SystemData", "批量输出报表");
            string output = Path.Combine(Path.GetTempPath(), "raldaza-reports-" + Guid.NewGuid().ToString("N"));
            // Two template folders, each with one file. The form lists full paths, and the ticks
            // choose what is copied.
            Directory.CreateDirectory(Path.Combine(templates, "输出报表"));
            Directory.CreateDirectory(Path.Combine(templates, "造价文件"));
            File.WriteAllText(Path.Combine(templates, "输出报表", "封面.txt"), "封面");
            File.WriteAllText(Path.Combine(templates, "造价文件", "工程.txt"), "工程");
            try
            {
                workspace.Document.DirtyFlags.Dirty = false;
                List<string> listed = null;
                List<string> shown = RunAnswered(() => CatalogCommandsTests.Run("工程.批量输出报表", workspace), form =>
                {
                    Assert.Equal("批量输出报表", form.Text);
                    Field<TextBox>(form, "tbOutputPath").Text = output;
                    Field<TextBox>(form, "tbVrn").Text = "V1";
                    CheckedListBox list = Field<CheckedListBox>(form, "lstReports");
                    // Each listed path has the template root and its separator cut off, e.g. root
                    // + "\输出报表" becomes "输出报表".
                    listed = list.Items.Cast<string>().Select(p => p.Substring(templates.Length + 1)).ToList();
                    // 输出报表 is ticked as a whole folder; inside 造价文件 only the file 工程.txt is
                    // ticked.
                    list.SetItemChecked(list.Items.IndexOf(Path.Combine(templates, "输出报表")), true);
                    list.SetItemChecked(list.Items.IndexOf(Path.Combine(templates, "造价文件", "工程.txt")), true);
                    Field<Button>(form, "btnOk").PerformClick();
                });
                Assert.Empty(shown);
                Assert.Contains("输出报表", listed);
                Assert.Contains("造价文件", listed);
                // The command writes into a folder under output named by today's date as yyMMdd,
                // followed by the version typed, V1.
                string dated = Path.Combine(output, DateTime.Now.ToString("yyMMdd") + "V1");
                // A ticked folder is copied with its contents. 造价文件 was not ticked as a folder, so
                // no such folder is made.
                Assert.Equal("封面", File.ReadAllText(Path.Combine(dated, "输出报表", "封面.txt")));
                Assert.False(Directory.Exists(Path.Combine(dated, "造价文件")));
                // A ticked file is copied as it is.
                Assert.Equal("工程", File.ReadAllText(Path.Combine(dated, "工程.txt")));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                // The shipped folders stay; the test's own files go.
                File.Delete(Path.Combine(templates, "输出报表", "封面.txt"));
                Directory.Delete(Path.Combine(templates, "造价文件"), true);
                if (Directory.Exists(output))
                    Directory.Delete(output, true);
                // The output root typed in the form is kept on the shared WorkSpaceParams
                // instance. Clearing it keeps this temp path out of later runs of the command.
                RaldaZa.QD2013.WorkSpace.WorkSpaceAction.WorkSpaceParams.Instance.OutputReportRootDir = null;
            }
        }

        /// <summary>
        /// The runner tests' project with a wall, open in the main window as a centralized-pricing
        /// workspace shows it: its review window and pricing settings panel hosted, its first
        /// sub-part work the first-level one.
        /// </summary>
        private static DocumentWorkspace CentralPricingProject(AppWorkspace app)
        {
            DocumentWorkspace workspace = ProjectWithWall(app);
            // Both windows are added to the workspace's controls, where the central-pricing
            // commands look for them. Without them, 工程.集中组价 answers that the workspace lacks its
            // review window.
            workspace.Controls.Add(new RaldaZa.QD2013.BaseWnd.JJRWNW());
            workspace.Controls.Add(new RaldaZa.QD2013.BaseWnd.JjConfigWnd());
            var first = (Fxgc)CatalogCommandsTests.Find(workspace, "分项1");
            // 分项1 is marked with Sfyjcd and given a fee table made for it, so it is the part kept
            // when the mode starts.
            first.Sfyjcd = true;
            first.FlTable = new FlTable(first);
            return workspace;
        }

        private static List<string> RunCommand(string command, IDocumentWorkspace workspace, Action<Form> answer = null)
        {
            // The command must be found and run, so Run has to return true. A form it shows is
            // closed unless answer is given, and the message box texts are returned.
            return RunAnswered(() => Assert.True(WorkspaceRunnerTests.Run(command, workspace)), answer ?? (form => form.Close()));
        }

        [Fact]
        public void CentralPricing_WithoutItsReviewWindow_SaysSo_WithIt_LocksTheTabAndKeepsOnlyTheFirstLevelPart()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace plain = ProjectWithWall(app);
            DocumentWorkspace workspace = null;
            try
            {
                // A workspace made by ProjectWithWall alone lacks the review window, so there is
                // one box and the tab lock stays off.
                Assert.Equal(new[] { "提示: 该工作区没有包含集中组价核查界面，请重新打开项目！" }, RunCommand("工程.集中组价", plain));
                Assert.False(plain.WorkspaceRuntimeProperties.GetBool(TabCommand.LockedName));

                workspace = CentralPricingProject(app);
                Dwgc unit = workspace.CurrentProject.Dwgc;
                // The unit holds 分项1 and 分项2 before the mode starts; afterwards only 分项1 is left.
                Assert.Equal(2, unit.Catalogs.Count);
                Assert.Empty(RunCommand("工程.集中组价", workspace));
                // Entering the mode sets three runtime flags: the tab lock, the open-catalog flag
                // and IsJJ. The next test shows that leaving clears all three.
                Assert.True(workspace.WorkspaceRuntimeProperties.GetBool(TabCommand.LockedName));
                Assert.True(workspace.WorkspaceRuntimeProperties.GetBool("__Create.JJCatlog.Open__"));
                Assert.True(workspace.WorkspaceRuntimeProperties.GetBool("IsJJ"));
                Assert.Equal(new[] { "分项1" }, unit.Catalogs.Select(p => p.Name).ToArray());
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, plain);
                if (workspace != null)
                    ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void LeaveCentralPricing_AfterASave_UnlocksTheTabAndLeavesTheModeWithTheProjectOpen()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = CentralPricingProject(app);
            try
            {
                // The mode is entered first, then IsSaveData is set as a save would set it, so the
                // leave command goes through without a box.
                RunCommand("工程.集中组价", workspace);
                workspace.WorkspaceRuntimeProperties.SetBool("IsSaveData", true);
                Assert.Empty(RunCommand("工程.退出集中组价", workspace));
                Assert.False(workspace.WorkspaceRuntimeProperties.GetBool(TabCommand.LockedName));
                Assert.False(workspace.WorkspaceRuntimeProperties.GetBool("__Create.JJCatlog.Open__"));
                Assert.False(workspace.WorkspaceRuntimeProperties.GetBool("IsJJ"));
                // The workspace is not disposed: leaving the mode keeps the project open.
                Assert.False(workspace.IsDisposed);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void CentralPricingSave_CopiesTheProjectFileToItsConfigurationFile_AndRecordsTheUnitProject()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = CentralPricingProject(app);
            string path = Path.Combine(Path.GetTempPath(), "raldaza-jj-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            try
            {
                // The project is saved to a fresh temp path first, so there is a project file to
                // copy. Yjccsz is cleared so the check sees only what this run records.
                workspace.Document.FileName = path;
                Assert.True(workspace.DoSave(false, false, false));
                RaldaZa.QD2013.Model.CxUtils.OperationRecord.Operations.Value.Yjccsz = null;
                Assert.Empty(RunCommand("工程.集中组价保存", workspace));
                // The configuration file named by JjpzdbFileName exists and is not empty after the
                // copy.
                Assert.True(new FileInfo(workspace.Document.JjpzdbFileName).Length > 0);
                Assert.Contains("单位1", RaldaZa.QD2013.Model.CxUtils.OperationRecord.Operations.Value.Yjccsz);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                // Both the project file and a file of the same name with the .jjpz extension are
                // removed if present.
                foreach (string file in new[] { path, Path.ChangeExtension(path, ".jjpz") })
                    if (File.Exists(file))
                        File.Delete(file);
            }
        }

        [Fact]
        public void CentralPricingOpenConfiguration_TakesTheChosenFilesItemKindsAndMarksWhatItChanges()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app);
            string config = Path.Combine(Path.GetTempPath(), "raldaza-jjpz-" + Guid.NewGuid().ToString("N") + ".json");
            // A configuration written in the system's default encoding: Lx 0, the import item id
            // "cxcostitem", one Xf entry, one ScItem and an empty Fl.
            File.WriteAllText(config, "{\"Lx\":0,\"导入清单项\":\"cxcostitem\",\"导入指标\":\"\",\"Xf\":[{\"Bh\":\"A\",\"Bz\":\"324080\"}],\"ScItem\":[{\"Sfyj\":false}],\"Fl\":{}}", System.Text.Encoding.Default);
            try
            {
                // The wall's Sid matches the configuration's 导入清单项. Its Csv and CsNum are joined
                // by the command into CsInfo as "墙厚|2".
                XmItem wall = CatalogCommandsTests.Find(workspace, "分项1").XmItems.Cast<XmItem>().Single();
                wall.Sid = "cxcostitem";
                wall.Csv = "墙厚";
                wall.CsNum = 2;
                // The file dialog is answered with the configuration path, and no box may appear.
                using (MainWindowTests.AnswerFileDialog(config))
                    Assert.Empty(RunCommand("工程.集中组价打开配置", workspace, form => { }));
                Assert.Equal("墙厚|2", wall.CsInfo);
                // JJ.Lx is the flag value 3, with bits 1 and 2 set.
                Assert.Equal(1 | 2, workspace.WorkspaceRuntimeProperties["JJ.Lx"]);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(config);
            }
        }

        [Fact]
        public void CentralPricingSaveConfiguration_KeepsThePathsHashAndSetsTheCheckBack()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = CentralPricingProject(app);
            try
            {
                Dwgc unit = workspace.CurrentProject.Dwgc;
                // One Bgcz and one merge entry are added, so the checks can show that the save
                // clears both collections.
                unit.BgczCollection.Add(new Bgcz { Zbbh = "-" });
                unit.JjhbCollection.Add("合并");
                Assert.Empty(RunCommand("工程.集中组价保存配置", workspace));
                // KzjHash holds the project's file path passed through MD5EncryptTwo, and the
                // check result is set back to unchecked.
                Assert.Equal(RaldaZa.QD2013.WorkSpace.WorkSpaceAction.集中组价Extensions.MD5EncryptTwo(workspace.Document.FilePath), unit.KzjHash.Value);
                Assert.False(unit.KzjChkResult.Value.IsChecked);
                Assert.Empty(unit.BgczCollection);
                Assert.Empty(unit.JjhbCollection);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void AcceptanceValuation_WithoutTheToolInstalled_SaysSoAndNamesTheDownloadPage()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app);
            try
            {
                // Two boxes: the first says the tool is missing or too old, the second that the
                // download page could not be opened.
                List<string> shown = MainMenu.Click(app, "验工计价ToolStripMenuItem");
                Assert.StartsWith("提示: 晨曦工程计价系统2015尚未安装或其版本过低", shown[0]);
                Assert.Contains("无法打开网页 http://download.example/view/download.aspx：", shown[1]);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void CheckBidHardwareInformation_ReadsTheBidFolderOnce_AndSaysSoOfTheRegionWithoutSupport()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app);
            string supp = RaldaZa.QD2013.Model.CxUtils.QdBinSuppInfoJs;
            string project = Path.Combine(Path.GetTempPath(), "raldaza-bid-" + Guid.NewGuid().ToString("N"));
            try
            {
                // While the support file QdBinSuppInfoJs is missing, the command refuses with one
                // box.
                Assert.Equal(new[] { "提示: 全国清单不支持地区" }, RunCommand("工程.检查投标硬件信息", workspace));
                // Writing "{}" makes the support file exist; it is deleted in finally.
                File.WriteAllText(supp, "{}");
                // The project's path points at a fresh temp location, which is removed with
                // everything under it in finally.
                workspace.Document.FilePath = project;
                // One file under 投标硬件信息 in the project's bid folder gives the command something to
                // read.
                Directory.CreateDirectory(Path.Combine(workspace.Document.DzzbPath, "投标硬件信息"));
                File.WriteAllText(Path.Combine(workspace.Document.DzzbPath, "投标硬件信息", "锁.dat"), "x");
                Assert.Empty(RunCommand("工程.检查投标硬件信息", workspace));
                // A successful read sets IsHasTbhardwareInfo and stores an HdLogInfo under SjPwsj.
                Assert.True(workspace.WorkspaceRuntimeProperties.GetBool("IsHasTbhardwareInfo"));
                Assert.IsType<HdLogInfo>(workspace.WorkspaceRuntimeProperties["SjPwsj"]);
                // A second run finds the information already imported and refuses with a box.
                Assert.Equal(new[] { "提示: 投标硬件信息已导入,请勿重新点击该按钮" }, RunCommand("工程.检查投标硬件信息", workspace));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(supp);
                if (Directory.Exists(project))
                    Directory.Delete(project, true);
            }
        }

        [Fact]
        public void ResetIndexTemplateCodes_GivesEachPartTheUnitsIndexCodes_LeavingOutThoseItsTemplateHolds()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = CentralPricingProject(app);
            try
            {
                Dwgc unit = workspace.CurrentProject.Dwgc;
                // The part's Logo, "A01B02", holds its template codes, and the unit's index codes
                // are A01 and C03. Each unit code becomes one entry on the part. Mbstate is false
                // where the Logo holds the code and true where it does not: A01 is in "A01B02",
                // giving A01:False, while C03 is not, giving C03:True.
                var part = new ZFxgc { Name = "分部1", Logo = "A01B02" };
                unit.Division["分部1"] = part;
                unit.ZbmCollection["A01"] = new XmItem("A01");
                unit.ZbmCollection["C03"] = new XmItem("C03");
                // The command runs through the menu's invoke helper and shows no box.
                Assert.Empty(MainMenu.Invoke(app, "工程.重置指标模板编码"));
                Assert.Equal(new[] { "A01:False", "C03:True" }, part.ZbmMbCollection.Select(p => p.Zbm + ":" + p.Mbstate).ToArray());
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void ProjectReview_WithoutTheReviewService_SaysSoAndLeavesTheProject()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app);
            try
            {
                // The flag is cleared first, so the check shows that the refused review leaves the
                // project unchanged.
                workspace.Document.DirtyFlags.Dirty = false;
                Assert.Equal(new[] { "提示: 项目审查需要登录审查服务，本机无法连接该服务。" }, MainMenu.Click(app, "项目审查ToolStripMenuItem"));
                Assert.False(workspace.Document.DirtyFlags.Dirty);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void EnterpriseOAIntegration_ShowsItsWindowSayingTheOAServiceCannotBeReached()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app);
            try
            {
                // The integration window is modeless: the click returns with it still open. It is
                // found in Application.OpenForms, read, and closed by its own button.
                MainMenu.Click(app, "对接企业OA系统ToolStripMenuItem");
                Form shown = Application.OpenForms.OfType<RaldaZa.QD2013.WorkSpace.Forms.EntOAIntegrationFrm>().Single();
                Assert.Equal("企业OA集成", shown.Text);
                Assert.Equal("企业OA集成需要连接企业OA服务，本机无法连接该服务。", Field<Label>(shown, "lblState").Text);
                Field<Button>(shown, "btnClose").PerformClick();
                Assert.Empty(Application.OpenForms.OfType<RaldaZa.QD2013.WorkSpace.Forms.EntOAIntegrationFrm>());
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void TableSettings_OpensTheFocusedTablesLayout_AndOkKeepsTheColumnTheUserHid()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app);
            try
            {
                // The catalog view's tree list gets a layout with two visible columns, 编号 and 名称.
                RaldaZa.UIControl.cxTreeList tree = workspace.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
                tree.XmlLayout = "<Layout ScrollRows=\"1\"><Columns>" +
                    "<Column FieldName=\"BH\" Caption=\"编号\" Visible=\"true\" VisibleIndex=\"1\" Width=\"80\" />" +
                    "<Column FieldName=\"MC\" Caption=\"名称\" Visible=\"true\" VisibleIndex=\"2\" Width=\"120\" />" +
                    "</Columns></Layout>";
                // Focusing the tree makes it the table the settings command opens.
                workspace.ActiveControl = tree;
                RunAnswered(() => app.InvokeAction("工程.表格设置"), form =>
                {
                    var columns = Field<TreeView>(form, "tvColumns");
                    Assert.Equal(new[] { "编号", "名称" }, columns.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                    // Unticking the second column and pressing OK writes Visible="false" for MC
                    // into the tree's layout XML, while BH stays true.
                    columns.Nodes[1].Checked = false;
                    Field<Button>(form, "btnOk").PerformClick();
                });
                // The layout is parsed and its columns are keyed by FieldName.
                var saved = System.Xml.Linq.XDocument.Parse(tree.XmlLayout).Descendants("Column").ToDictionary(c => (string)c.Attribute("FieldName"));
                Assert.Equal("true", (string)saved["BH"].Attribute("Visible"));
                Assert.Equal("false", (string)saved["MC"].Attribute("Visible"));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void InputSettings_OkKeepsTheEditorParametersTyped_InTheInputSetFile()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // The input set file's text is kept, or noted as absent, and put back or deleted in
            // finally.
            string file = RaldaZa.QD2013.WorkSpace.Forms.PathHelper.GetInputSetFile();
            string before = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                RunAnswered(() => app.InvokeAction("输入设置"), form =>
                {
                    // The typed text has spaces at both ends; the file gets it trimmed.
                    Field<TextBox>(form, "txtParameters").Text = " 回车跳到下一列 ";
                    Field<Button>(form, "btnEnter").PerformClick();
                });
                Assert.Equal("回车跳到下一列", File.ReadAllText(file));
            }
            finally
            {
                if (before == null)
                    File.Delete(file);
                else
                    File.WriteAllText(file, before);
            }
        }

        [Fact]
        public void RemoteControl_WithoutTheRemoteAssistanceProgram_SaysSo()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // With no 远程协助.exe found, the command shows one box and nothing else.
            Assert.Equal(new[] { "远程控制: 未找到远程协助程序（远程协助.exe），不能进行远程协助。" }, RunAnswered("远程控制", app));
        }

        [Fact]
        public void PrecisionSettings_OkPutsTheDecimalPlacesTyped_IntoTheProjectsAccuracySetting_KeptInItsFile_CancelLeavesThem()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app);
            string path = TemplateProjectTests.NewPath("precision");
            try
            {
                // IsModified is cleared, so the check shows that OK marks the project changed.
                workspace.Document.IsModified = false;
                MainMenu.Click(app, "mmiGcSet", form =>
                {
                    // numXmDj opens on the project's 2 places for 清单.综合单价. Here 4 goes there and 0
                    // goes to 主材.合价 through numZchj, and button1 is the OK.
                    Assert.Equal(2, Field<NumericUpDown>(form, "numXmDj").Value);
                    Field<NumericUpDown>(form, "numXmDj").Value = 4;
                    Field<NumericUpDown>(form, "numZchj").Value = 0;
                    Field<Button>(form, "button1").PerformClick();
                });
                AccuracySetting setting = workspace.Document.Settings.AccuracySetting;
                Assert.Equal(4, setting.GetAccuracyGroupByKey("清单.综合单价").GetAccuracyRuleByKey("清单.综合单价").Value);
                Assert.Equal(0, setting.GetAccuracyGroupByKey("主材.合价").GetAccuracyRuleByKey("主材.合价").Value);
                Assert.True(workspace.Document.IsModified);
                // Saving to a fresh path and loading it back shows that the 4 places are kept in
                // the file.
                workspace.Document.FileName = path;
                app.DataProvider.CheckAndSaveDocument(workspace.Document);
                Document opened = DocumentUtils.Load(path);
                Assert.Equal(4, opened.Settings.AccuracySetting.GetAccuracyGroupByKey("清单.综合单价").GetAccuracyRuleByKey("清单.综合单价").Value);

                // The form now opens on 4. Setting 1 and pressing button2, the cancel, leaves the
                // rule at 4.
                MainMenu.Click(app, "mmiGcSet", form =>
                {
                    Assert.Equal(4, Field<NumericUpDown>(form, "numXmDj").Value);
                    Field<NumericUpDown>(form, "numXmDj").Value = 1;
                    Field<Button>(form, "button2").PerformClick();
                });
                Assert.Equal(4, setting.GetAccuracyGroupByKey("清单.综合单价").GetAccuracyRuleByKey("清单.综合单价").Value);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(path);
            }
        }

        [Fact]
        public void CatalogSetProperties_OpensTheProjectPropertiesWindow_WhoseOkPutsTheTotalsDecimalPlacesIntoTheProject()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app);
            try
            {
                workspace.Document.IsModified = false;
                // The catalog command opens the form type named 工程属性窗体. Setting numZj to 0 and
                // pressing button1 gives 工程.总造价 0 places and marks the project changed.
                RunAnswered(() => WorkspaceRunnerTests.Run("目录.设置属性", workspace), form =>
                {
                    Assert.Equal("工程属性窗体", form.GetType().Name);
                    Field<NumericUpDown>(form, "numZj").Value = 0;
                    Field<Button>(form, "button1").PerformClick();
                });
                AccuracySetting setting = workspace.Document.Settings.AccuracySetting;
                Assert.Equal(0, setting.GetAccuracyGroupByKey("工程.总造价").GetAccuracyRuleByKey("工程.总造价").Value);
                Assert.True(workspace.Document.IsModified);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void LocalSmartComposition_CopiesTheRationsOfTheHistoryItemOfTheSameCodeAndName_IntoItemsWithoutRations_UndoTakesThemOut()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // The history search path is a shared setting. Its old value is kept and put back in
            // finally, and the history project is saved into a fresh temp folder that the search
            // is pointed at. The local-composition settings file in the program's cache folder is
            // kept as text and restored or deleted afterwards.
            string folder = Path.Combine(Path.GetTempPath(), "raldaza-history-" + Guid.NewGuid().ToString("N"));
            string oldFolder = RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchPath.Default.GcFilesPath;
            DocumentWorkspace history = ProjectCalculationTests.NewProjectWithItems(out GcCatalog historyUnit);
            DocumentWorkspace workspace = null;
            string ini = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cache", "localcomposition.ini");
            string iniBefore = File.Exists(ini) ? File.ReadAllText(ini) : null;
            try
            {
                // The history unit gets one bill item coded 010101001001 with two lines: 人工 at 100
                // and 材料 at 400.
                ProjectCalculationTests.Item(historyUnit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0);
                Directory.CreateDirectory(folder);
                history.Document.FileName = Path.Combine(folder, "历史工程" + FileExtension.Document_Ex);
                ((DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(history.Document);
                RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchPath.Default.GcFilesPath = folder;

                workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
                // wall has a code other than the history item's, the name 清单010101001001 and no
                // rations. other has a name that matches nothing.
                var wall = new XmItem { BH = "010101001002", MC = "清单010101001001", SL = 5 };
                unit.XmItems.Add(wall);
                // priced is made by the helper with its own ration and a 人工 line, then given
                // wall's name. It keeps that single ration 010101001003-定额 and is not given the
                // history one.
                XmItem priced = ProjectCalculationTests.Item(unit, "010101001003", 1, 1, "人工", 1.0, 10.0);
                priced.MC = "清单010101001001";
                var other = new XmItem { BH = "010102001001", MC = "清单010102001001", SL = 1 };
                unit.XmItems.Add(other);

                MainMenu.Click(app, "本地数据智能组价ToolStripMenuItem1", form =>
                {
                    Assert.IsType<RaldaZa.QD2013.WorkSpace.Forms.LocalSmartCompositionForm>(form);
                    // The rbnWzjQd choice is ticked before start. With it, wall gets the history
                    // ration and other stays empty.
                    Field<RadioButton>(form, "rbnWzjQd").Checked = true;
                    Field<Button>(form, "btnStart").PerformClick();
                });

                // wall's one new ration is the history item's, with its lines at 100 and 400, and
                // wall's total HJ comes to 300.
                XmItem de = Assert.Single(wall.XmItems.Cast<XmItem>());
                Assert.Equal("010101001001-定额", de.BH);
                Assert.Equal(new[] { "人工", "材料" }, de.HLItems.Select(l => l.LB));
                Assert.Equal(new double[] { 100, 400 }, de.HLItems.Select(l => l.DJ));
                Assert.Equal(300, wall.HJ);
                Assert.Equal("010101001003-定额", Assert.Single(priced.XmItems.Cast<XmItem>()).BH);
                Assert.Empty(other.XmItems);

                // One undo takes out everything the run added to wall.
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Empty(wall.XmItems);

                // Saved settings with a fixed range of a 专业 part price the same way.
                File.WriteAllText(ini, "{\"ApplyRange\":{\"IsFixed\":true,\"SearchScopeGuides\":[{\"Tp\":\"专业\",\"TargetFx\":{\"Id\":0},\"Pth\":-1}]}}");
                // With the fixed range saved, the run gives wall the same history ration again.
                MainMenu.Click(app, "本地数据智能组价ToolStripMenuItem1", form =>
                {
                    Field<RadioButton>(form, "rbnWzjQd").Checked = true;
                    Field<Button>(form, "btnStart").PerformClick();
                });
                Assert.Equal("010101001001-定额", Assert.Single(wall.XmItems.Cast<XmItem>()).BH);
            }
            finally
            {
                RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchPath.Default.GcFilesPath = oldFolder ?? folder;
                ProjectFileJobsTests.CloseView(app, history);
                if (workspace != null)
                    ProjectFileJobsTests.CloseView(app, workspace);
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
                if (iniBefore != null)
                    File.WriteAllText(ini, iniBefore);
                else if (File.Exists(ini))
                    File.Delete(ini);
            }
        }
    

        [Fact]
        public void SmartComposition_FillsTheItemsOfTheFxWithoutRationsFromTheHistoryItemOfTheSameKey_InOneUndoableStep()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string folder = Path.Combine(Path.GetTempPath(), "raldaza-history-" + Guid.NewGuid().ToString("N"));
            string oldFolder = RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchPath.Default.GcFilesPath;
            DocumentWorkspace history = ProjectCalculationTests.NewProjectWithItems(out GcCatalog historyUnit);
            string saved = Path.Combine(Path.GetTempPath(), "raldaza-smart-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            DocumentWorkspace workspace = null;
            try
            {
                ProjectCalculationTests.Item(historyUnit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0);
                Directory.CreateDirectory(folder);
                history.Document.FileName = Path.Combine(folder, "历史工程" + FileExtension.Document_Ex);
                ((DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(history.Document);
                RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchPath.Default.GcFilesPath = folder;

                workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
                // The unit is renamed and gets a new sub-part. Both items go into that sub-part,
                // so the run is shown working below the unit.
                unit.Mc = "分项工程";
                var fx = (Fxgc)unit.Add();
                var wall = new XmItem { BH = "010101001002", MC = "清单010101001001", SL = 5 };
                fx.XmItems.Add(wall);
                var other = new XmItem { BH = "010102001001", MC = "清单010102001001", SL = 1 };
                fx.XmItems.Add(other);
                // The pricing asks for a saved project.
                workspace.Document.FileName = saved;
                ((DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(workspace.Document);

                // The run shows no box and gives wall the history ration in one step, which one
                // undo takes back whole.
                Assert.Empty(MainMenu.Click(app, "一键组价ToolStripMenuItem", form =>
                {
                    Assert.IsType<RaldaZa.QD2013.WorkSpace.Forms.NewSmartCompositionForm>(form);
                    Field<RadioButton>(form, "rbnWzjQd").Checked = true;
                    Field<Button>(form, "btnStart").PerformClick();
                }));

                XmItem de = Assert.Single(wall.XmItems.Cast<XmItem>());
                Assert.Equal("010101001001-定额", de.BH);
                Assert.Equal(new double[] { 100, 400 }, de.HLItems.Select(l => l.DJ));
                Assert.Empty(other.XmItems);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Empty(wall.XmItems);
            }
            finally
            {
                RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchPath.Default.GcFilesPath = oldFolder ?? folder;
                ProjectFileJobsTests.CloseView(app, history);
                if (workspace != null)
                {
                    ProjectFileJobsTests.CloseView(app, workspace);
                    // The saved project file is deleted only when the workspace was made, since
                    // the file is written after the workspace.
                    File.Delete(saved);
                }
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void CloudReports_WithoutTheEnterpriseSignIn_SaysSoAndClosesOnCancel()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app);
            var windows = new List<string>();
            string message = null;
            try
            {
                // The cloud report window comes first, then the network error window. Cancelling
                // the error leaves no report window open.
                RunAnswered(() => app.InvokeAction("云报表"), form =>
                {
                    windows.Add(form.Text);
                    // Only the error window is acted on; the report window is handed over and left
                    // as it is.
                    if (form is RaldaZa.QD2013.WorkSpace.YunReport.NetworkErrorForm)
                    {
                        message = Field<Label>(form, "lblMsg").Text;
                        Field<Button>(form, "btnCancel").PerformClick();
                    }
                });
                Assert.Equal(new[] { "云报表", "网络错误" }, windows);
                Assert.Equal("未登录企业账号，无法连接云报表服务。", message);
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is RaldaZa.QD2013.WorkSpace.YunReport.YunReportForm);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void PrecisionSettings_SettingTreesShowTheProjectAndItsUnits_AUnitRenamedInItsRowIsTheProjectsOnOk()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app);
            try
            {
                var units = new List<GcCatalog>();
                // Unit projects are gathered in the order ForEachDescendants visits them; the
                // first one is renamed below.
                workspace.Document.ForEachDescendants(c => { if (c is Dwgc) units.Add(c); });
                string[] before = units.Select(u => u.Name).ToArray();
                workspace.Document.IsModified = false;
                GcCatalog[] unifiedRows = null;
                string[] unitRows = null;
                MainMenu.Click(app, "mmiGcSet", form =>
                {
                    // On the tpGcl tab, each row of the unified tree carries a UnifiedFeeType tag,
                    // and the catalog it names is read.
                    Field<TabControl>(form, "tabGclJdSetting").SelectedTab = Field<TabPage>(form, "tpGcl");
                    RaldaZa.UIControl.cxTreeList unified = Field<RaldaZa.UIControl.cxTreeList>(form, "tlUnifiedItems");
                    unifiedRows = unified.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => ((PropertySettingsModel.UnifiedFeeType)n.Tag).Catalog).ToArray();
                    // rbtnDw switches to the unit tree, whose Name column shows each unit's name.
                    Field<RadioButton>(form, "rbtnDw").Checked = true;
                    RaldaZa.UIControl.cxTreeList unitTree = Field<RaldaZa.UIControl.cxTreeList>(form, "tlDwItems");
                    unitRows = unitTree.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => n.GetDisplayText("Name")).ToArray();
                    // The first row's Name cell is edited through the tree's own editor, as a user
                    // types in it, and CloseEditor posts the value to the row.
                    unitTree.FocusedNode = unitTree.Nodes[0];
                    unitTree.FocusedColumn = unitTree.Columns["Name"];
                    unitTree.ShowEditor();
                    unitTree.ActiveEditor.EditValue = "土建一标段";
                    unitTree.CloseEditor();
                    // OK (button1) gives the first unit the new name and marks the project
                    // changed.
                    Field<Button>(form, "button1").PerformClick();
                });
                // The unified tree's row is the project's own, the unit tree's rows are its unit works.
                Assert.Equal(new GcCatalog[] { workspace.Document }, unifiedRows);
                Assert.Equal(before, unitRows);
                Assert.Equal("土建一标段", units[0].Name);
                Assert.True(workspace.Document.IsModified);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
    

        [Fact]
        public void NodeStatistics_MenuItemShowsTheCountsOfEachCatalog_ADoubleClickedRowBecomesTheActiveCatalog()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectWithWall(app);
            RaldaZa.QD2013.WorkSpace.Forms.工程节点统计信息窗口 window = null;
            try
            {
                XmItem wall = CatalogCommandsTests.Find(workspace, "分项1").XmItems[0];
                // A ration, A3-1, under the wall, so the counts include one bill item and one
                // ration.
                wall.XmItems.Add(new XmItem { BH = "A3-1", MC = "砖墙", SL = 12 });
                // The menu item is reached as a field of the main window and clicked. The
                // statistics window stays open after the click and is found in
                // Application.OpenForms.
                Field<ToolStripMenuItem>(app, "工程节点统计ToolStripMenuItem").PerformClick();
                window = Application.OpenForms.OfType<RaldaZa.QD2013.WorkSpace.Forms.工程节点统计信息窗口>().Single();
                // Each row: its single projects, unit projects, sub-item catalogs below it, its bill items and rations.
                Func<DevExpress.XtraTreeList.Nodes.TreeListNode, string> counts = node => string.Join(",",
                    new[] { "ListGraphicWork", "GongchengGuimo", "Fee", "Fee5", "Fee6" }.Select(field => Convert.ToString(node[field])));
                DevExpress.XtraTreeList.Nodes.TreeListNode project = window.tlBatchConfigs.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single();
                Assert.Same(workspace.Document, project.Tag);
                // The project row counts 1 single project, 2 unit projects (单位1 and 单位2), 2
                // sub-item catalogs (分项1 and 分项2), 1 bill item and 1 ration. 单位1 counts the same
                // catalogs and items but no projects, and 单位2 counts nothing.
                Assert.Equal("1,2,2,1,1", counts(project));
                DevExpress.XtraTreeList.Nodes.TreeListNode unit = window.tlBatchConfigs.FindNodeByTag(CatalogCommandsTests.Find(workspace, "单位1"));
                Assert.Equal("0,0,2,1,1", counts(unit));
                Assert.Equal("0,0,0,0,0", counts(window.tlBatchConfigs.FindNodeByTag(CatalogCommandsTests.Find(workspace, "单位2"))));
                window.tlBatchConfigs.FocusedNode = unit;
                // OnDoubleClick is protected, so it is raised through reflection on the focused
                // row, as a double click raises it.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window.tlBatchConfigs, new object[] { EventArgs.Empty });
                Assert.Same(unit.Tag, workspace.ActiveCatalog);
            }
            finally
            {
                // The window is still open after the test body, so it is disposed here.
                window?.Dispose();
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void AutoRation_MenuItemOpensTheWindow_ExecuteGivesTheBillItemTheRationsOfTheMatchingHistoryItem_UndoTakesThemOff()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string folder = Path.Combine(Path.GetTempPath(), "raldaza-history-" + Guid.NewGuid().ToString("N"));
            string oldFolder = RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchPath.Default.GcFilesPath;
            DocumentWorkspace history = ProjectCalculationTests.NewProjectWithItems(out GcCatalog historyUnit);
            DocumentWorkspace workspace = null;
            RaldaZa.QD2013.WorkSpace.Forms.自动套定额窗口 window = null;
            try
            {
                ProjectCalculationTests.Item(historyUnit, "010101001001", 10, 2, "人工", 0.5, 100.0);
                Directory.CreateDirectory(folder);
                history.Document.FileName = Path.Combine(folder, "历史工程" + FileExtension.Document_Ex);
                ((DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(history.Document);
                RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchPath.Default.GcFilesPath = folder;
                workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
                var wall = new XmItem { BH = "010101001002", MC = "清单010101001001", SL = 5 };
                unit.XmItems.Add(wall);

                // The auto-ration window stays open after the click. Its btnExe gives wall the
                // matching history ration, and one undo takes it off.
                Field<ToolStripMenuItem>(app, "自动套定额ToolStripMenuItem").PerformClick();
                window = Application.OpenForms.OfType<RaldaZa.QD2013.WorkSpace.Forms.自动套定额窗口>().Single();
                Field<Button>(window, "btnExe").PerformClick();

                Assert.Equal("010101001001-定额", Assert.Single(wall.XmItems.Cast<XmItem>()).BH);
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Empty(wall.XmItems);
            }
            finally
            {
                window?.Dispose();
                RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchPath.Default.GcFilesPath = oldFolder ?? folder;
                ProjectFileJobsTests.CloseView(app, history);
                if (workspace != null)
                    ProjectFileJobsTests.CloseView(app, workspace);
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ControlPrice_ShowsTheControlPriceSettingsKeptBesideTheProgram()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            string file = RaldaZa.QD2013.WorkSpace.输入设置.KzjszAction.SettingsFile;
            // The settings file beside the program is kept as text, or noted as absent, and put
            // back or deleted in finally.
            string before = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                // Items are read by Name. Fbfxkzj and Cskzj fill the two text boxes, Fljsdj '最大值'
                // ticks chkDjBig, and ReportColor '#FF0000' turns the colour editor red.
                File.WriteAllText(file, "<config><Item Name='Fbfxkzj' Value='120000'/><Item Name='Cskzj' Value='8000'/>"
                    + "<Item Name='Fljsdj' Value='最大值'/><Item Name='ReportColor' Value='#FF0000'/></config>");
                string fbfx = null, cs = null;
                bool big = false;
                System.Drawing.Color color = System.Drawing.Color.Empty;
                RunAnswered(() => app.InvokeAction("btnShowKzj"), form =>
                {
                    fbfx = Field<TextBox>(form, "txtFbfxKzj").Text;
                    cs = Field<TextBox>(form, "txtCsKzj").Text;
                    big = Field<CheckBox>(form, "chkDjBig").Checked;
                    color = Field<DevExpress.XtraEditors.ColorEdit>(form, "cedtColor").Color;
                    form.Close();
                });
                Assert.Equal("120000", fbfx);
                Assert.Equal("8000", cs);
                Assert.True(big);
                // Colours are compared by ToArgb, because Color equality also compares how a
                // colour was made, not only its value.
                Assert.Equal(System.Drawing.Color.FromArgb(255, 0, 0).ToArgb(), color.ToArgb());
            }
            finally
            {
                if (before == null)
                    File.Delete(file);
                else
                    File.WriteAllText(file, before);
            }
        }

        /// <summary>
        /// Hands the main window a WM_COPYDATA message carrying the text, as another program sends it.
        /// </summary>
        private static void SendCopyData(AppWorkspace app, string text)
        {
            // The COPYDATASTRUCT that the window reads is a non-public type nested in
            // AppWorkspace, so it is built by reflection.
            Type structType = typeof(AppWorkspace).GetNestedType("COPYDATASTRUCT", BindingFlags.NonPublic);
            // The text goes as ASCII bytes, and cbData gives their count; any character outside
            // ASCII becomes '?'.
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(text);
            // Two unmanaged blocks, one for the bytes and one for the struct. Both are freed in
            // finally, after WndProc has returned, because the message only points at them.
            IntPtr data = System.Runtime.InteropServices.Marshal.AllocHGlobal(bytes.Length);
            IntPtr block = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(structType));
            try
            {
                System.Runtime.InteropServices.Marshal.Copy(bytes, 0, data, bytes.Length);
                object copyData = Activator.CreateInstance(structType);
                // cbData is the byte count and lpData the address of the copied bytes.
                structType.GetField("cbData").SetValue(copyData, bytes.Length);
                structType.GetField("lpData").SetValue(copyData, data);
                // The struct is copied into its block, with false because the fresh block holds
                // nothing to free.
                System.Runtime.InteropServices.Marshal.StructureToPtr(copyData, block, false);
                // 74 is WM_COPYDATA (0x4A). wParam, the sending window, is zero, and lParam points
                // at the struct.
                object message = Message.Create(app.Handle, 74, IntPtr.Zero, block);
                // WndProc is protected and is called through reflection on this thread, so the
                // window has handled the message before this returns. The boxed Message is passed
                // as the ref argument.
                typeof(AppWorkspace).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(app, new[] { message });
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(block);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(data);
            }
        }

    }
}
