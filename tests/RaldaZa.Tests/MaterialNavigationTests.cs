/*
 * Tests the material navigation manager and three navigation windows against throwaway SQLite
 * files. The first two tests point GlobalData's custom material database at a new file built with
 * the manager's tables, and put the old path back in finally. Both the manager and
 * MatNavigationFrm read that global setting. The bundled-material tests fill the folder named in
 * App.config through NewBundleLibraries and delete it afterwards, and the assembly test makes two
 * dlzj library folders itself. The windows are driven by finding controls by name, setting
 * selections and invoking the protected OnDoubleClick through reflection, as a user's double-click
 * would.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using RaldaZa.QD2013.BaseNavigation;
using System.Linq;
using RaldaZa.QD2013.Data.Core.Material.Model;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Modular;
using RaldaZa.QD2013.QDCommon;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// 材料导航（MaterialNavigationManager）在用户补充材料库上：类别、材料与其组成物的存取
    /// </summary>
    public class MaterialNavigationTests
    {
        [Fact]
        public void SupplementaryMaterial_KeptWithItsComponentsUnderItsCatalog_WhichStaysWhileItHoldsMaterials()
        {
            // The three tables carry the columns the manager reads and writes: catalogs, custom
            // materials and their components.
            string customDb = RationDataEngineTests.NewDb(
                "create table CLLB (ID integer, LBMC text, CLLB1 text, LBBM text, ParentID integer, Sort integer)",
                "create table CustomCLB (ID integer, CLDLBID integer, CLLBID integer, Sort integer, CLBH text, CLINFOBH text, CLMC text, CLDW text, CLGG text, PP text, CLDJ numeric, LBMC text, CLLB text, PYM text, RegDate text, ModDate text, IsDel text, BZ text)",
                "create table CustomCLZC (ID integer, ParentID integer, HL numeric, Sort integer, CLBH text, CLMC text, CLGG text, CLDW text, CLDJ numeric, CLHJ numeric, CLLB text, PP text, CLSL numeric, CLINFOBH text, BZ text)");
            // The old path is kept so the finally block can restore the global setting for other
            // tests.
            string oldDb = GlobalData.MaterialDatabaseCustom.DbFile;
            GlobalData.MaterialDatabaseCustom.DbFile = customDb;
            Constant.IsNeedMeachingMaterial = false;
            try
            {
                MaterialNavigationManager navigation = new MaterialNavigationManager();
                // InsertMaterialCatalog returns the new catalog's ID as a string. Parent 0 puts
                // the catalog at the top, and a sort value one past the current maximum places it
                // last.
                int catalog = int.Parse(navigation.InsertMaterialCatalog("钢材", 0, navigation.GetMaxSortId() + 1));
                // The component is tied to the material through ParentID 1, which matches the
                // material's ID 1.
                Assert.True(navigation.InsertAtCustomMaterials(
                    new List<BaseModel> { new CustomCLB { ID = 1, CLBH = "BC1001", CLMC = "角钢", CLDW = "t", CLDJ = 4500m, CLLBID = catalog } },
                    new List<BaseModel> { new CustomCLZC { ParentID = 1, CLBH = "C01", CLMC = "钢板", CLDW = "t", CLSL = 1.02m } }));

                // A second manager reads the row back from the file, so the check does not rest on
                // anything the first manager holds in memory.
                CustomCLB kept = new MaterialNavigationManager().GetCustomCl().Single();
                Assert.Equal("角钢", kept.CLMC);
                Assert.Equal(4500m, kept.CLDJ);
                Assert.Equal(catalog, kept.CLLBID);
                // Components are looked up by the material's code BC1001, not by its ID.
                Assert.Equal("钢板", navigation.GetMaterialPartData("BC1001").Rows[0]["CLMC"]);

                // A catalog that still holds a material cannot be deleted, and the call returns
                // false.
                Assert.False(navigation.DeleteMaterialCatalog(catalog));
                // Deleting the material also deletes its components, which leaves the catalog
                // empty and deletable.
                Assert.True(navigation.DeleteCustomMaterial(new List<BaseModel> { kept }));
                Assert.Empty(navigation.GetCustomClZc());
                Assert.True(navigation.DeleteMaterialCatalog(catalog));
            }
            finally
            {
                // Restoring the path here means later tests see the original library even if an
                // assertion failed.
                GlobalData.MaterialDatabaseCustom.DbFile = oldDb;
            }
        }
    
        /// <summary>
        /// The material navigation window on the supplementary material library: the user picks a sub-class in the
        /// class tree, sees its materials and double-clicks one; the window hands that material on with its code,
        /// name, unit and price and quantity 1.
        /// </summary>
        [Fact]
        public void MaterialNavigationWindow_ListsTheMaterialsOfThePickedClass_AndHandsOnTheDoubleClickedOne()
        {
            string customDb = RationDataEngineTests.NewDb(
                "create table CLLB (ID integer, LBMC text, CLLB1 text, LBBM text, ParentID integer, Sort integer)",
                "create table CustomCLB (ID integer, CLDLBID integer, CLLBID integer, Sort integer, CLBH text, CLINFOBH text, CLMC text, CLDW text, CLGG text, PP text, CLDJ numeric, LBMC text, CLLB text, PYM text, RegDate text, ModDate text, IsDel text, BZ text)",
                "create table CustomCLZC (ID integer, ParentID integer, HL numeric, Sort integer, CLBH text, CLMC text, CLGG text, CLDW text, CLDJ numeric, CLHJ numeric, CLLB text, PP text, CLSL numeric, CLINFOBH text, BZ text)");
            string oldDb = GlobalData.MaterialDatabaseCustom.DbFile;
            GlobalData.MaterialDatabaseCustom.DbFile = customDb;
            Constant.IsNeedMeachingMaterial = false;
            try
            {
                MaterialNavigationManager navigation = new MaterialNavigationManager();
                // 钢材 is a top class and 型钢 is made its child, giving the window a two-level class
                // tree.
                int steel = int.Parse(navigation.InsertMaterialCatalog("钢材", 0, navigation.GetMaxSortId() + 1));
                int shapes = int.Parse(navigation.InsertMaterialCatalog("型钢", steel, navigation.GetMaxSortId() + 1));
                // 角钢 belongs to the child class and 钢板 to the parent. No components are given.
                Assert.True(navigation.InsertAtCustomMaterials(
                    new List<BaseModel>
                    {
                        new CustomCLB { ID = 1, CLBH = "BC1001", CLMC = "角钢", CLDW = "t", CLDJ = 4500m, CLLBID = shapes },
                        new CustomCLB { ID = 2, CLBH = "BC1002", CLMC = "钢板", CLDW = "t", CLDJ = 5200m, CLLBID = steel }
                    },
                    new List<BaseModel>()));

                // The using block disposes the window and its controls at the end.
                using (MatNavigationFrm window = new MatNavigationFrm())
                {
                    List<CustomCLZC> handed = new List<CustomCLZC>();
                    // Every material the window hands on through AddCustomMat is collected here.
                    window.AddCustomMat += handed.Add;
                    // Init loads the class tree, and it runs before Show.
                    window.Init();
                    window.Show();

                    var classes = (TreeView)window.Controls.Find("tvClass", true).Single();
                    Assert.Equal("钢材", classes.Nodes[0].Text);
                    // Selecting the child class fills the material list, which then holds only 角钢;
                    // 钢板 of the parent class is not shown.
                    classes.SelectedNode = classes.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "型钢");
                    var materials = (TreeList)window.Controls.Find("tlRation", true).Single();
                    Assert.Equal(1, materials.Nodes.Count);

                    // The node is found by its code in the GljBh field.
                    materials.FocusedNode = materials.FindNodeByFieldValue(ChildDataName.GljBh, "BC1001");
                    // A focused column is set as well, so the double-click lands on a cell.
                    materials.FocusedColumn = materials.Columns[0];
                    // OnDoubleClick is protected, so reflection raises the DoubleClick event
                    // without mouse input.
                    typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(materials, new object[] { EventArgs.Empty });

                    CustomCLZC picked = handed.Single();
                    Assert.Equal(new[] { "BC1001", "角钢", "t" }, new[] { picked.CLBH, picked.CLMC, picked.CLDW });
                    Assert.Equal(4500m, picked.CLDJ);
                    // The handed material always starts with quantity 1, whatever the library
                    // holds.
                    Assert.Equal(1m, picked.CLSL);
                    // The window keeps the very object it handed on in its CustomCLZC property.
                    Assert.Same(picked, window.CustomCLZC);
                }
            }
            finally
            {
                GlobalData.MaterialDatabaseCustom.DbFile = oldDb;
            }
        }

        /// <summary>
        /// The bundled-material navigation window over the folder of material library files: the user picks a library
        /// file, sees its catalogue tree and bundled items, narrows them by catalogue (a catalogue shows its own
        /// items and those of the catalogues under it) and by a name or code search; a double-click on a bundle
        /// without sub-materials hands nothing on.
        /// </summary>
        [Fact]
        public void BundledMaterialWindow_ShowsThePickedFilesBundles_NarrowedByCatalogueAndSearch()
        {
            string folder = NewBundleLibraries();
            try
            {
                using (var window = new RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.DlBcZcMaterialNavigationFrm())
                {
                    int handedOn = 0;
                    // Every hand-on increments the counter, so a count of 0 shows that nothing was
                    // handed on.
                    window.OnInvokeDataHandler = (sender, e) => handedOn++;
                    window.Init();
                    window.Show();

                    var files = (ComboBox)window.Controls.Find("cmbFiles", true).Single();
                    // One combo entry is listed per library file in the folder.
                    Assert.Equal(2, files.Items.Count);
                    var catalogue = (TreeView)window.Controls.Find("treeView1", true).Single();
                    var items = (TreeList)window.Controls.Find("tlZcItems", true).Single();
                    Func<string[]> shown = () => items.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => (string)n.GetValue("BH")).OrderBy(b => b).ToArray();
                    // The file shown as the window opens is loaded: its catalogue is there.
                    Assert.Equal(new[] { "装材库" }, catalogue.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                    // B变电装材 has a catalogue but no bundles, so switching to it empties the list.
                    files.SelectedIndex = files.FindStringExact("B变电装材");
                    Assert.Empty(shown());
                    files.SelectedIndex = files.FindStringExact("A线路装材");
                    // A's sub-material ZC001-1 is not listed beside the bundles, only ZC001 and
                    // ZC002.
                    Assert.Equal(new[] { "ZC001", "ZC002" }, shown());
                    // 刷新 reads the file again and lists each bundle once.
                    catalogue.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "刷新").PerformClick();
                    // After the file is read again, the list still holds each bundle once, not
                    // twice.
                    Assert.Equal(new[] { "ZC001", "ZC002" }, shown());

                    TreeNode wires = catalogue.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "导线");
                    catalogue.SelectedNode = wires.Nodes.Cast<TreeNode>().Single(n => n.Text == "钢芯铝绞线");
                    // The leaf catalogue shows only the bundle whose Parent is its own ID 21.
                    Assert.Equal(new[] { "ZC001" }, shown());
                    catalogue.SelectedNode = wires;
                    // The parent catalogue 导线 shows its own ZC002 and also ZC001 from its child.
                    Assert.Equal(new[] { "ZC001", "ZC002" }, shown());

                    var search = (TextBox)window.Controls.Find("txtSearch", true).Single();
                    search.Text = "接续";
                    // Only ZC002's name 接续金具 contains the search text.
                    Assert.Equal(new[] { "ZC002" }, shown());

                    items.FocusedNode = items.Nodes[0];
                    typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(items, new object[] { EventArgs.Empty });
                    // ZC002 has no sub-material rows, so the double-click hands nothing on.
                    Assert.Equal(0, handedOn);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// In the bundled-material navigation window the user picks a library file and a catalogue, chooses excel导入 and
        /// the workbook: its rows become bundles of that catalogue in the file, listed at once.
        /// </summary>
        [Fact]
        public void BundledMaterialWindow_ExcelImport_AddsTheSheetsRowsAsBundlesOfThePickedCatalogue()
        {
            string folder = NewBundleLibraries();
            // A GUID in the name keeps the workbook apart from files of other runs.
            string workbook = Path.Combine(Path.GetTempPath(), "raldaza-zc-" + Guid.NewGuid().ToString("N") + ".xlsx");
            var book = new NPOI.XSSF.UserModel.XSSFWorkbook();
            // The first row names the columns. Every cell is written as text, including the price
            // 12.5 and the quantity 4.
            string[][] rows =
            {
                new[] { "BH", "MC", "DW", "GG", "DZ", "SL" },
                new[] { "ZC101", "并沟线夹", "套", "JB-1", "12.5", "4" }
            };
            // The sheet has the same name as the bundle table.
            var sheet = book.CreateSheet("绑材");
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    (sheet.GetRow(r) ?? sheet.CreateRow(r)).CreateCell(c).SetCellValue(rows[r][c]);
            using (var file = File.Create(workbook))
                book.Write(file);
            try
            {
                using (var window = new RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.DlBcZcMaterialNavigationFrm())
                {
                    window.Init();
                    window.Show();
                    var files = (ComboBox)window.Controls.Find("cmbFiles", true).Single();
                    // Choosing B and then A makes the selection change at least once, so A is
                    // loaded whichever file was shown first.
                    files.SelectedIndex = files.FindStringExact("B变电装材");
                    files.SelectedIndex = files.FindStringExact("A线路装材");
                    var catalogue = (TreeView)window.Controls.Find("treeView1", true).Single();
                    // The selected catalogue is the one the imported rows are added to.
                    catalogue.SelectedNode = catalogue.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "导线");

                    var import = catalogue.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "excel导入");
                    // The open-file dialog is answered with the workbook path while the import
                    // runs.
                    using (MainWindowTests.AnswerFileDialog(workbook))
                        import.PerformClick();

                    var items = (TreeList)window.Controls.Find("tlZcItems", true).Single();
                    var added = items.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().First(n => (string)n.GetValue("BH") == "ZC101");
                    Assert.Equal("并沟线夹", added.GetValue("MC"));
                    // The text cells come back as numbers: "12.5" becomes the double 12.5 and "4"
                    // becomes 4.0.
                    Assert.Equal(12.5, added.GetValue("DZ"));
                    Assert.Equal(4.0, added.GetValue("SL"));
                    // Selecting 导线 again reloads the list, and the imported bundle is still there.
                    catalogue.SelectedNode = catalogue.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "导线");
                    Assert.Contains("ZC101", items.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => (string)n.GetValue("BH")));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
                File.Delete(workbook);
            }
        }

        /// <summary>
        /// Fills the bundle library folder the test assembly's App.config names as ZhuangCaiFile with two files:
        /// A线路装材 (catalogue 装材库 > 导线 > 钢芯铝绞线, bundles ZC001 under 钢芯铝绞线 and ZC002 under 导线, and a
        /// sub-material of ZC001) and the empty B变电装材.
        /// </summary>
        private static string NewBundleLibraries()
        {
            // The test assembly's App.config names this folder as ZhuangCaiFile.
            string folder = System.Configuration.ConfigurationManager.AppSettings["ZhuangCaiFile"];
            // The window's pooled connections would keep reading files of an earlier test.
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            // Any earlier contents are removed so the folder holds only the two files made here.
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            string[] tables =
            {
                "create table 台帐 (CatalogID int, Parent int, MC text, BH text, Idx int)",
                "create table 绑材 (Idx int, Parent int, ParentZjId int, MatID int, BH text, MC text, BZXS double, DW text, GG text, DZ double, SL double, YSLX text, WZSX text, RY int, QY int, ZXS int, LB text)"
            };
            // In A, 钢芯铝绞线 (21) sits under 导线 (20). Each 绑材 row's Parent names its catalogue.
            // ZC001-1's ParentZjId of 1 ties it to the bundle with Idx 1.
            File.Move(RationDataEngineTests.NewDb(tables.Concat(new[]
            {
                "insert into 台帐 values (1, 0, '装材库', '', 0), (20, 13, '导线', 'D', 0), (21, 20, '钢芯铝绞线', 'D1', 0)",
                "insert into 绑材 values (1, 21, 0, 0, 'ZC001', '导线LGJ-95', 1.0, 'km', 'LGJ-95', 5200.0, 1.0, '', '', 0, 0, 0, '装材')",
                "insert into 绑材 values (2, 20, 0, 0, 'ZC002', '接续金具', 1.0, '套', 'JT-95', 35.0, 2.0, '', '', 0, 0, 0, '装材')",
                "insert into 绑材 values (3, 21, 1, 5, 'ZC001-1', '防振锤', 1.0, '个', 'FD-2', 40.0, 3.0, '', '', 0, 0, 0, '装材')"
            }).ToArray()), Path.Combine(folder, "A线路装材.db"));
            // B holds only the top catalogue and no 绑材 rows.
            File.Move(RationDataEngineTests.NewDb(tables.Concat(new[] { "insert into 台帐 values (1, 0, '装材库', '', 0)" }).ToArray()), Path.Combine(folder, "B变电装材.db"));

            return folder;
        }

        /// <summary>
        /// The assembly material window over the user's dlzj libraries: it opens the library folder, shows its
        /// category tree, lists the materials of a picked category (with those of the categories under it) or of a
        /// search, and a double-click hands the material on through the view's data handler and opens the edit
        /// dialog, which the user closes with 确定.
        /// </summary>
        [Fact]
        public void AssemblyMaterialWindow_ListsThePickedCategorysMaterials_AndHandsOnTheDoubleClickedOne()
        {
            // Each dlzj library is a folder holding a zc.db file. Any leftover folder is deleted
            // first, so an old file cannot change the listing.
            string library = Path.Combine(RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.FileUtils.GetExcelMatDir() + "\\dlzj", "线路装配");
            if (Directory.Exists(library))
                Directory.Delete(library, true);
            Directory.CreateDirectory(library);
            // 导线 and 金具 are top categories, with 钢芯铝绞线 under 导线. ZP001 is in category 3 and ZP002
            // in category 2.
            File.Move(RationDataEngineTests.NewDb(
                "create table Catalog (CatalogID int, Parent int, MC text, BH text, Idx int)",
                "create table ZcItem (CatalogId int, BH text, MC text, DW text, GG text, DZ double)",
                "insert into Catalog values (1, 0, '导线', 'D', 0), (2, 0, '金具', 'J', 0), (3, 1, '钢芯铝绞线', 'D1', 0)",
                "insert into ZcItem values (3, 'ZP001', 'LGJ-95导线', 'km', 'LGJ-95', 5200.0), (2, 'ZP002', '耐张线夹', '套', 'NLL-2', 85.0)"),
                Path.Combine(library, "zc.db"));
            // A second library with a single category.
            string single = Path.Combine(RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.FileUtils.GetExcelMatDir() + "\\dlzj", "单类装配");
            if (Directory.Exists(single))
                Directory.Delete(single, true);
            Directory.CreateDirectory(single);
            // This library has one category and no items.
            File.Move(RationDataEngineTests.NewDb(
                "create table Catalog (CatalogID int, Parent int, MC text, BH text, Idx int)",
                "create table ZcItem (CatalogId int, BH text, MC text, DW text, GG text, DZ double)",
                "insert into Catalog values (1, 0, '绝缘子', 'X', 0)"),
                Path.Combine(single, "zc.db"));
            try
            {
                using (var window = new RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.DlZjMaterialNavigationFrm())
                {
                    var handed = new List<object>();
                    // The handler records the data object each hand-on carries.
                    window.OnInvokeDataHandler = (sender, e) => handed.Add(e.Arg.Data);
                    window.Init();
                    window.Show();
                    var files = (ComboBox)window.Controls.Find("cmbFiles", true).Single();
                    // Each library is listed by its folder (its whole path where the separator is not "\\").
                    Action<string> pick = name => files.SelectedIndex = files.Items.Cast<object>().ToList().FindIndex(i => files.GetItemText(i).EndsWith(name));
                    // A library is found by the end of its combo text, whichever form that text
                    // takes.
                    pick("线路装配");

                    var catalogue = (TreeView)window.Controls.Find("treeView1", true).Single();
                    var items = (TreeList)window.Controls.Find("tlZcItems", true).Single();
                    Func<string[]> shown = () => items.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => (string)n.GetValue("BH")).OrderBy(b => b).ToArray();
                    // Top nodes read name(code). 钢芯铝绞线 is not at the top because its parent is 导线.
                    Assert.Equal(new[] { "导线(D)", "金具(J)" }, catalogue.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());

                    catalogue.SelectedNode = catalogue.Nodes[0];
                    // 导线 has no items of its own, so ZP001 comes from its child category 3.
                    Assert.Equal(new[] { "ZP001" }, shown());
                    catalogue.SelectedNode = catalogue.Nodes[1];
                    Assert.Equal(new[] { "ZP002" }, shown());

                    var search = (TextBox)window.Controls.Find("txtSearch", true).Single();
                    search.Text = "导线";
                    // The search matches ZP001's name LGJ-95导线.
                    Assert.Equal(new[] { "ZP001" }, shown());

                    items.FocusedNode = items.Nodes[0];
                    bool edited = false;
                    // The double-click opens the edit dialog modally and does not return until it
                    // closes. A 50 ms timer keeps ticking inside the dialog's message loop and
                    // presses its OK button.
                    var answer = new Timer { Interval = 50 };
                    answer.Tick += (sender, e) =>
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "EditZcItem" && f.Visible);
                        // Ticks before the dialog becomes visible do nothing.
                        if (dialog == null) return;
                        // The timer stops before answering, so the dialog is answered only once.
                        answer.Stop();
                        edited = true;
                        ((Button)dialog.Controls.Find("btnOk", true).Single()).PerformClick();
                    };
                    answer.Start();
                    typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(items, new object[] { EventArgs.Empty });
                    answer.Dispose();

                    object picked = handed.Single();
                    // The handed object's type is not named here, so its fields are read through
                    // reflection.
                    Assert.Equal("ZP001", picked.GetType().GetProperty("BH").GetValue(picked));
                    Assert.Equal(5200.0, picked.GetType().GetProperty("DZ").GetValue(picked));
                    Assert.True(edited);

                    // The library with a single category shows it.
                    pick("单类装配");
                    // Switching libraries rebuilds the tree with the single category as its only
                    // top node.
                    Assert.Equal(new[] { "绝缘子(X)" }, catalogue.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                }
            }
            finally
            {
                Directory.Delete(library, true);
                Directory.Delete(single, true);
            }
        }
    }
}
