/*
 * Opens workspace windows on projects built by WorkspaceCommandsTests.ProjectWithWall and drives
 * them as a user would. Tests reach non-public controls through WorkspaceCommandsTests.Field and
 * answer modal windows and message boxes through RunAnswered. Each test starts from
 * ProjectFileJobsTests.ShownApp and closes the project's view in a finally block. Describe and
 * Flatten turn a WinForms tree into a bracketed string or a flat pre-order list for assertions.
 * Protected mouse and double-click handlers are raised by reflection to stand in for a real click.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.Forms;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The windows of the workspace (QD2013/WorkSpace/Forms) that no command, view or button of the program opens:
    /// each is opened on a project made as 新建工程 makes it and answered as a user answers it.
    /// </summary>
    public class WorkspaceWindowsTests
    {
        [Fact]
        public void TaxModeConversionPrompt_ListsTheActiveProjectsMaterialSummary_AndItsTaxMode_AndExitCloses()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // The wall item holds the two material lines given here; the sums asserted below come
            // from its 12 units.
            DocumentWorkspace workspace = WorkspaceCommandsTests.ProjectWithWall(app,
                new HLItem { BH = "0403001", MC = "中砂", DW = "m3", DJ = 80, SL = 1.2 },
                new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", DJ = 450, SL = 0.31 });
            try
            {
                string[][] rows = null;
                bool general = false, simple = true;
                DialogResult result = DialogResult.None;
                // The prompt is modal, so it is shown inside RunAnswered, and its list and options
                // are read in the answer callback before Exit closes it.
                WorkspaceCommandsTests.RunAnswered(() =>
                {
                    using (var prompt = new 计税方式转换提示())
                        result = prompt.ShowDialog();
                }, form =>
                {
                    var tree = ((计税方式转换提示)form).treeListClList;
                    // Only the first seven visible columns are read, as display text. Worked:
                    // cement 0.31 × 12 = 3.72 t, and 3.72 × 450 = 1674; sand 1.2 × 12 = 14.4 m3,
                    // and 14.4 × 80 = 1152.
                    rows = tree.Nodes.Cast<TreeListNode>().Select(node => tree.VisibleColumns.Cast<TreeListColumn>().Take(7)
                        .Select(column => node.GetDisplayText(column)).ToArray()).ToArray();
                    // radioButton1 is expected ticked and radioButton2 not, for a project made the
                    // default way.
                    general = WorkspaceCommandsTests.Field<RadioButton>(form, "radioButton1").Checked;
                    simple = WorkspaceCommandsTests.Field<RadioButton>(form, "radioButton2").Checked;
                    WorkspaceCommandsTests.Field<Button>(form, "buttonExit").PerformClick();
                });

                // The wall's 12 units summed per material, in material-code order.
                Assert.Equal(new[]
                {
                    new[] { "0401031", "水泥", "P.O42.5", "t", "3.72", "450", "1674" },
                    new[] { "0403001", "中砂", "", "m3", "14.4", "80", "1152" },
                }, rows);
                Assert.True(general);
                Assert.False(simple);
                // Exit closes the prompt with Cancel.
                Assert.Equal(DialogResult.Cancel, result);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void RationCorrection_ApproachAKeepsItsChoice_ListSelectionShowsThePaths_AndCancelCloses()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // The setting object is read once; because the checkbox writes into this same object,
            // Enable follows the box both ways.
            var setting = RaldaZa.QD2013.WorkSpace.AppConfig.Instance.WindowContent.ConsumeCorrectShow.IncludeFirstSecond;
            using (var form = new 定额勘误窗体())
            {
                form.Show();
                Application.DoEvents();
                // The window takes the shown application as its owner.
                Assert.Same(app, form.Owner);

                WorkspaceCommandsTests.Field<CheckBox>(form, "chkBxApproachA").Checked = true;
                Assert.True(setting.Enable);
                WorkspaceCommandsTests.Field<CheckBox>(form, "chkBxApproachA").Checked = false;
                Assert.False(setting.Enable);

                // 按列表选择 shows the list of catalogs to limit the rations to.
                Assert.False(WorkspaceCommandsTests.Field<Control>(form, "userControlPath").Visible);
                // Choosing 按列表选择 makes userControlPath visible.
                WorkspaceCommandsTests.Field<RadioButton>(form, "rdBtnListSelect").Checked = true;
                Assert.True(WorkspaceCommandsTests.Field<Control>(form, "userControlPath").Visible);

                WorkspaceCommandsTests.Field<Button>(form, "btnCancel").PerformClick();
                // Cancel hides the window, while the using block still disposes it.
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void StepwiseTrial_WithoutTheTenderControlLine_AsksForIt_AndWithItTheAnalysisListsTheCatalogsItems()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = WorkspaceCommandsTests.ProjectWithWall(app,
                new HLItem { BH = "0401031", MC = "水泥", DW = "t", DJ = 450, SL = 0.31 });
            try
            {
                // The form works on the active catalog, here 分项1, which holds the wall.
                workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "分项1");
                using (var form = new PretrialControlPriceForm { WorkSpace = workspace })
                {
                    form.Show();
                    Application.DoEvents();
                    var make = WorkspaceCommandsTests.Field<DevExpress.XtraEditors.SimpleButton>(form, "simpleButton1");
                    var analysis = WorkspaceCommandsTests.Field<DevExpress.XtraEditors.SimpleButton>(form, "simpleButton2");

                    // The project has no tender control line: each step asks for it and does nothing.
                    Assert.Equal(new[] { "提示: 请分层分步计算验证！" }, WorkspaceCommandsTests.RunAnswered(make.PerformClick, f => f.Close()));
                    Assert.Equal(new[] { "提示: 请分层分步计算验证" }, WorkspaceCommandsTests.RunAnswered(analysis.PerformClick, f => f.Close()));

                    // Setting 是否招标控制线 to 1 lets the analysis run without a message; its grid then
                    // lists 分项1's single item.
                    workspace.Document.TdFileData.是否招标控制线 = 1;
                    string[][] rows = null;
                    List<string> shown = WorkspaceCommandsTests.RunAnswered(analysis.PerformClick, f =>
                    {
                        var grid = (DataGridView)f.Controls.Find("dgvItems", true).Single();
                        // Columns 0, 1 and 3 are read as strings: the item's code, its name and
                        // its quantity of 12.
                        rows = grid.Rows.Cast<DataGridViewRow>().Select(r => new[] { r.Cells[0].Value, r.Cells[1].Value, r.Cells[3].Value }.Select(v => System.Convert.ToString(v)).ToArray()).ToArray();
                        f.Close();
                    });
                    Assert.Empty(shown);
                    Assert.Equal(new[] { new[] { "010401003001", "实心砖墙", "12" } }, rows);
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void ProjectPriceInfo_KeepsTheTypedPriceBasis_AndPricesTheActiveProject()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = WorkspaceCommandsTests.ProjectWithWall(app,
                new HLItem { BH = "0401031", MC = "水泥", DW = "t", DJ = 450, SL = 0.31 });
            try
            {
                // TitleDisplay is the name the form is expected to show in tbxProjectName.
                workspace.Document.TitleDisplay = "教学楼";
                string name = null;
                bool defaultBasis = false;
                DialogResult result = DialogResult.None;
                WorkspaceCommandsTests.RunAnswered(() =>
                {
                    using (var form = new ProjectPriceInfoFrm())
                        result = form.ShowDialog();
                }, form =>
                {
                    name = WorkspaceCommandsTests.Field<TextBox>(form, "tbxProjectName").Text;
                    var useDefault = WorkspaceCommandsTests.Field<CheckBox>(form, "checkPriceInfo");
                    defaultBasis = useDefault.Checked;
                    // The default basis is unticked so that the text typed in tbxPriceInfo is what
                    // gets kept.
                    useDefault.Checked = false;
                    WorkspaceCommandsTests.Field<TextBox>(form, "tbxPriceInfo").Text = "按2024年定额计价";
                    WorkspaceCommandsTests.Field<Button>(form, "btnOk").PerformClick();
                });

                Assert.Equal("教学楼", name);
                Assert.True(defaultBasis);
                Assert.Equal(DialogResult.OK, result);
                // The price information is kept in the engineering's state table: not the default, and the basis typed.
                var state = Base1EngineeringLoader.Instance.GetTable("BM_State");
                state.Fill();
                Assert.Equal(new[] { "0", "按2024年定额计价" }, new[] { state.Data[0], state.Data[1] });
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void PretrialControlPriceRange_ShowsTheProjectsCatalogTree_AndOkKeepsTheOptionsAndTheTickedCatalogs()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = WorkspaceCommandsTests.ProjectWithWall(app);
            try
            {
                GcCatalog part = CatalogCommandsTests.Find(workspace, "分项1");
                workspace.ActiveCatalog = part;
                var chosen = new List<GcCatalog>();
                // chosen is handed in as the form's catalog list, and SelectElements starts empty,
                // so the first OK is refused.
                using (var form = new PretrialControlPriceRangeForm { WorkSpace = workspace, ToType = DataChangeType.JSGCChange, SelectElements = new List<ValuationElement>(), SelectCatalogList = chosen })
                {
                    form.Init();
                    form.Show();
                    Application.DoEvents();
                    var tree = WorkspaceCommandsTests.Field<TreeView>(form, "tvCatalog");
                    var ok = WorkspaceCommandsTests.Field<DevExpress.XtraEditors.SimpleButton>(form, "btnOk");
                    Assert.Equal("表达式范围变更", form.Text);
                    // The tree mirrors the project: 单项 holds 单位1, which holds 分项1 and 分项2, and
                    // also holds 单位2.
                    Assert.Equal("单项[单位1[分项1,分项2],单位2]", Describe(tree.Nodes));

                    // No bill item chosen: it says so and keeps none of the options.
                    Assert.Equal(new[] { "提示: 请选定工程量!" }, WorkspaceCommandsTests.RunAnswered(ok.PerformClick, f => f.Close()));
                    // The refused OK leaves IsIncludeCl false.
                    Assert.False(form.IsIncludeCl);

                    form.SelectElements.Add(part.XmItems[0]);
                    // Ticking chkShowNode enables the tree and ticks every node in it.
                    WorkspaceCommandsTests.Field<CheckBox>(form, "chkShowNode").Checked = true;
                    Assert.True(tree.Enabled);
                    Assert.All(Flatten(tree.Nodes), n => Assert.True(n.Checked));
                    // Unticking the project clears the tree; ticking 分项1 ticks the catalogs above it, and each of them its own.
                    tree.Nodes[0].Checked = false;
                    Assert.DoesNotContain(Flatten(tree.Nodes), n => n.Checked);
                    tree.Nodes[0].Nodes[0].Nodes[0].Checked = true;
                    Assert.All(Flatten(tree.Nodes), n => Assert.True(n.Checked));
                    WorkspaceCommandsTests.Field<CheckBox>(form, "chkZc").Checked = false;
                    ok.PerformClick();
                    // Only chkZc was unticked, so only IsIncludeZc comes back false.
                    Assert.Equal(new[] { true, false, true }, new[] { form.IsIncludeCl, form.IsIncludeZc, form.IsIncludeYzgj });
                    // After this OK the list handed in as SelectCatalogList is still empty.
                    Assert.Empty(chosen);
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        private static string Describe(TreeNodeCollection nodes)
        {
            // E.g. a root A with leaves B and C gives "A[B,C]"; leaves get no brackets.
            return string.Join(",", nodes.Cast<TreeNode>().Select(n => n.Text + (n.Nodes.Count > 0 ? "[" + Describe(n.Nodes) + "]" : "")));
        }

        private static IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes)
        {
            // Pre-order: each node comes before its children, e.g. A, B, C for A[B,C].
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Flatten(n.Nodes)));
        }

        [Fact]
        public void ProjectExamination_Search_ListsTheItemsHoldingTheText_AndDoubleClickShowsTheItemInTheWorkspace()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = WorkspaceCommandsTests.ProjectWithWall(app);
            try
            {
                XmList items = CatalogCommandsTests.Find(workspace, "分项1").XmItems;
                // footing has a child item, so the search result should show that child one level
                // under it.
                var footing = new XmItem { BH = "6.1", MC = "砖基础" };
                footing.XmItems.Add(new XmItem { BH = "A3-1", MC = "砖基础 M5" });
                items.Add(footing);
                items.Add(new XmItem { BH = "010101001001", MC = "平整场地" });
                string[] rows = null;
                WorkspaceCommandsTests.RunAnswered(() =>
                {
                    using (var form = new ProjectExaminationFrm { DocumentWorkspace = workspace })
                        form.ShowDialog();
                }, form =>
                {
                    WorkspaceCommandsTests.Field<TextBox>(form, "edtFilterNum").Text = "砖";
                    WorkspaceCommandsTests.Field<ComboBox>(form, "cbbOrderby").SelectedIndex = 0;
                    WorkspaceCommandsTests.Field<Button>(form, "btnSearch").PerformClick();
                    var tree = WorkspaceCommandsTests.Field<RaldaZa.UIControl.cxTreeList>(form, "treeListXmsc");
                    // Each row is indented by one space per node level, which is how the child
                    // A3-1 shows under 6.1.
                    rows = tree.GetAllNodeList().Select(n => new string(' ', n.Level) + n.GetDisplayText(tree.Columns[0])).ToArray();
                    // Nodes[1] is 砖基础; the double-click is raised through Control's protected
                    // OnDoubleClick.
                    tree.FocusedNode = tree.Nodes[1];
                    typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(tree, new object[] { System.EventArgs.Empty });
                    form.Close();
                });

                // Ordered by code: the items with 砖 in code or name, each with the items under it.
                Assert.Equal(new[] { "010401003001        实心砖墙", "6.1        砖基础", " A3-1        砖基础 M5" }, rows);
                // The double-click locates the item, leaving it last on the workspace's
                // BackwardStack.
                Assert.Same(footing, workspace.Locations.BackwardStack.Last().Element);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
    
        [Fact]
        public void CentralizedPricingSelection_ListsTheProjectsCatalogs_AndExecuteKeepsTheOptionsAndActivatesTheFirstTickedUnit()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = WorkspaceCommandsTests.ProjectWithWall(app);
            try
            {
                // 单位2 starts as the active catalog, so 单位1 being active at the end shows that OK
                // switched it.
                workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "单位2");
                using (var form = new JzzjTjFrm(workspace))
                {
                    form.Show();
                    Application.DoEvents();
                    var tree = form.tlMain;
                    System.Func<TreeListNodes, string> describe = null;
                    describe = nodes => string.Join(",", nodes.Cast<TreeListNode>().Select(n =>
                        n.GetDisplayText(tree.Columns["Mc"]) + (n.Nodes.Count > 0 ? "[" + describe(n.Nodes) + "]" : "")));
                    Assert.Equal("单项[单位1[分项1,分项2],单位2]", describe(tree.Nodes));
                    // A click on a unit's 合并项 ticks it; the 单项 row (no rights) cannot be ticked.
                    tree.ExpandAll();
                    System.Action<TreeListNode> click = n =>
                    {
                        // Raises the tree's protected OnMouseDown with a left click at the centre
                        // of the Xz cell.
                        System.Drawing.Rectangle cell = tree.GetCellBounds(n, tree.Columns["Xz"]);
                        tree.GetType().GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0) });
                    };
                    click(tree.Nodes[0].Nodes[1]);
                    click(tree.Nodes[0]);
                    // The unit's row is ticked by the click, and the 单项 root stays unticked.
                    Assert.True(((JzzjItem)tree.Nodes[0].Nodes[1].Tag).Xz);
                    Assert.False(((JzzjItem)tree.Nodes[0].Tag).Xz);

                    WorkspaceCommandsTests.Field<Button>(form, "btnSelectAll").PerformClick();
                    Assert.All(tree.GetAllNodeList(), n => Assert.True(((JzzjItem)n.Tag).Xz));
                    // 全消, then only 单位1's 合并项 ticked: the first ticked unit becomes the active one.
                    WorkspaceCommandsTests.Field<Button>(form, "btnUnselectAll").PerformClick();
                    Assert.All(tree.GetAllNodeList(), n => Assert.False(((JzzjItem)n.Tag).Xz));
                    ((JzzjItem)tree.Nodes[0].Nodes[0].Tag).Xz = true;
                    WorkspaceCommandsTests.Field<CheckBox>(form, "chkFilterKZJSLZero").Checked = true;
                    WorkspaceCommandsTests.Field<CheckBox>(form, "cbEnableHistory").Checked = true;
                    WorkspaceCommandsTests.Field<Button>(form, "btnOk").PerformClick();

                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    JzzjOption option = workspace.Document.JzzjOption;
                    // chkFilterKZJSLZero and cbEnableHistory map to LdZjSLValueIsZeroFiltItem and
                    // IsEnableHistory; IsChooseAllQd is also expected true.
                    Assert.True(option.LdZjSLValueIsZeroFiltItem && option.IsEnableHistory && option.IsChooseAllQd);
                    // XzCheckNodeIds is empty even though 单位1's row was ticked.
                    Assert.Empty(option.XzCheckNodeIds);
                    Assert.Same(CatalogCommandsTests.Find(workspace, "单位1"), workspace.ActiveCatalog);
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
    
        [Fact]
        public void BidExportWindow_NamesTheFileAfterTheProject_ModeButtonsRenameIt_AndOkKeepsTheChoices()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = WorkspaceCommandsTests.ProjectWithWall(app);
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N"));
            try
            {
                // The file name is taken from the document path, and the export path keeps its
                // folder with the extension .KZJ.
                workspace.Document.Path = System.IO.Path.Combine(folder, "教学楼.jj");
                using (var form = new 招投标导出窗口(ReportMode.Zbqd, workspace, new RaldaZa.QD2013.WorkSpace.AppAction.DefaultReportBuilder()))
                {
                    form.Show();
                    Application.DoEvents();
                    Assert.Equal("教学楼", WorkspaceCommandsTests.Field<TextBox>(form, "tbFileName").Text);
                    Assert.Equal(System.IO.Path.Combine(folder, "教学楼.KZJ"), WorkspaceCommandsTests.Field<TextBox>(form, "tbPath").Text);
                    Assert.True(WorkspaceCommandsTests.Field<RadioButton>(form, "rbtCallBid").Checked);
                    var formats = WorkspaceCommandsTests.Field<ComboBox>(form, "cbDzVer");
                    Assert.Equal(4, formats.Items.Count);

                    // 招标工程量清单 renames the file; the third format stores all files as PDF.
                    WorkspaceCommandsTests.Field<RadioButton>(form, "rbtBidZZ").Checked = true;
                    // Choosing rbtBidZZ renames the file and sets WorkingContext.ModeChanged,
                    // while tbPath still shows 教学楼.KZJ.
                    Assert.Equal("招标工程量清单", WorkspaceCommandsTests.Field<TextBox>(form, "tbFileName").Text);
                    Assert.True(workspace.Document.WorkingContext.ModeChanged);
                    formats.SelectedIndex = 2;
                    RaldaZa.QD2013.QDBusiness.FjdzExportOption option = null;
                    // GetOption fills the option passed by ref; here it starts null. Format index
                    // 2 gives DzFileFormat.PDF文件版本.
                    form.GetOption(ref option);
                    Assert.Equal(new object[] { "招标工程量清单", System.IO.Path.Combine(folder, "教学楼.KZJ"), RaldaZa.QD2013.QDBusiness.DzFileFormat.PDF文件版本, true },
                        new object[] { option.Path, option.FullPath, option.DzVersion, option.IsChecked });
                    WorkspaceCommandsTests.Field<CheckBox>(form, "cbZbqd").Checked = true;
                    // Ticking cbZbqd makes GetParams report QdLx.ExportQdLxZbqd.
                    Assert.Equal(QdLx.ExportQdLxZbqd, form.GetParams().QDLX);

                    WorkspaceCommandsTests.Field<Button>(form, "btnOK").PerformClick();
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    // After OK, EnableZbqdDeExport reads false even though the default passed is
                    // true.
                    Assert.False(workspace.Document.Properties.GetBoolOrDefault(SpecalProp.EnableZbqdDeExport, true));
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
    
        [Fact]
        public void PerformanceFilingExport_ListsTheSubProjectsWithItems_AndTheAreas_AndExportAsksForTheArea()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = WorkspaceCommandsTests.ProjectWithWall(app);
            try
            {
                using (var form = new RaldaZa.QD2013.WorkSpace.业绩备案.ExportYJBAForm())
                {
                    form.InitData(workspace);
                    form.Show();
                    Application.DoEvents();
                    // The wall sits only in 分项1, so it is the one catalog listed; 分项2 and the
                    // units get no row.
                    var catalogs = WorkspaceCommandsTests.Field<RaldaZa.UIControl.cxTreeList>(form, "CatalogTreeList");
                    // Only the sub-project holding a bill item gets a row.
                    Assert.Equal(new[] { "分项1" }, catalogs.Nodes.Cast<TreeListNode>().Select(n => (string)n.GetValue("Value")).ToArray());
                    var infos = WorkspaceCommandsTests.Field<RaldaZa.UIControl.cxTreeList>(form, "tvProjectInfos");
                    Assert.Equal(new[] { "单项" }, infos.Nodes.Cast<TreeListNode>().Select(n => (string)n.GetValue("Value")).ToArray());
                    var areas = WorkspaceCommandsTests.Field<TreeView>(form, "tvArea");
                    // The area tree is filled by the form itself, with 广州市 first and its districts
                    // under it.
                    Assert.Equal("广州市", areas.Nodes[0].Text);
                    Assert.Contains("天河区", areas.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

                    // No area chosen: 输出 says so and writes nothing.
                    var shown = WorkspaceCommandsTests.RunAnswered(WorkspaceCommandsTests.Field<Button>(form, "btnExport").PerformClick, f => f.Close());
                    Assert.Equal(new[] { "提示: 项目区域必须填写" }, shown);
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
    }
}
