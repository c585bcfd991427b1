/*
 * Keeps a template catalog backed by Template.xml under the application's Templates\Project
 * folder. It parses that XML into nodes on two catalog trees held by a shared
 * TemPlateCatalogViewModel fetched from ServiceLocator, and turns add and remove actions on the
 * selected node into edits of the in-memory XDocument. Initialize must run before any save,
 * because it sets the environment service that SaveXML, Creatembkxml and the change readers use to
 * write and read template documents. Each add or remove method checks the loaded document and the
 * selection, changes the tree and the XML together, then calls SaveXML, which copies the selected
 * node's name into matching index entries and writes the whole document back. Creatembkxml starts
 * an external editor for one template file and records what was opened in the registry and in a
 * small side XML.
 */
using DevExpress.Xpf.Core;
using QB.Core.DataModels;
using QB.Core.ViewModels;
using QB.Core.Views;
using QB.Infrastructure;
using QB.Infrastructure.Modules.Applications.Services;
using QB.Main.Modules.Domain;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using System.Xml.XPath;

namespace QB.Core.Controllers
{
    /// <summary>
    /// 模板配置
    /// </summary>
    [Export]
    [ComVisible(false)]
    public partial class TemplateManageController
    {
        #region 字段
        private bool UpdateTemPlateItem = false;
        /// <summary>
        /// In-memory copy of Template.xml, set by LoadTree and null until a load succeeds. Every
        /// add and remove method checks it first and mutates it, and SaveXML serializes it back, so
        /// edits made since the last load live only here until a save succeeds.
        /// </summary>
        private XDocument _XmlDoc = null;
        /// <summary>
        /// 记录打开的模板文档
        /// </summary>
        private XElement _OpenedInnerTemplate = null;
        /// <summary>
        /// Guid-to-flag map for data templates. ShowProcessView recreates it and adds each rview or
        /// frview table with false, and GetProcessChange adds entries with true, so
        /// GetProcessChange needs ShowProcessView to have created it first. Adding a guid already
        /// present throws ArgumentException.
        /// </summary>
        private Dictionary<string, bool> OldDataDictory { get; set; }
        /// <summary>
        /// Same kind of map for calculation templates: LoadTree and ShowZdkzjView recreate it with
        /// false entries, and GetCalcChange adds true entries on top of whatever is already there.
        /// </summary>
        private Dictionary<string, bool> OldCalcDictory { get; set; }
        /// <summary>
        /// Environment service used to read and write template documents by a path relative to the
        /// templates folder; null until Initialize runs.
        /// </summary>
        private IEnvironmentService service;
        #endregion
        #region 属性
        /// <summary>
        /// These three view models come from MEF through the importing constructor; LoadTree hands
        /// each category node and its XML element to their LoadDictory.
        /// </summary>
        internal RviewProcessViewModel _rviewProcessViewModel { get; }
        internal BigTemplateViewModel _bigTemplateViewModel { get; }
        internal CalcTemplateViewModel _calcTemplateViewModel { get; }
        /// <summary>
        /// Owner of the dialogs opened here. It is cast with as, so any value other than a WPF
        /// Window leaves the dialog without an owner.
        /// </summary>
        public object OwnerWindow { get; set; }
        /// <summary>
        /// 增加模板目录
        /// </summary>
        public ICommand AddTemPlateCommand { get; set; }
        /// <summary>
        /// 删除模板目录
        /// </summary>
        public ICommand RemoveTemPlateCommand { get; set; }

        #endregion
        #region 构造方法
        /// <summary>
        /// MEF builds the controller through this constructor because of ImportingConstructor, and
        /// the Export attribute on the class lets other parts import it.
        /// </summary>
        [ImportingConstructor]
        public TemplateManageController(RviewProcessViewModel rviewProcessViewModel, BigTemplateViewModel bigTemplateViewModel, CalcTemplateViewModel calcTemplateViewModel)
        {
            this._rviewProcessViewModel = rviewProcessViewModel;
            this._bigTemplateViewModel = bigTemplateViewModel;
            this._calcTemplateViewModel = calcTemplateViewModel;
        }

        #endregion
        #region 方法

        public void Initialize()
        {
            // The service must be set before any save; LoadTree reads Template.xml from disk
            // directly and does not use it.
            service = ServiceLocator.GetService<IEnvironmentService>();
            LoadTree();
        }

        public void Run()
        {
            TemPlateCatalogViewModel templateCatalogViewModel = ServiceLocator.GetService<TemPlateCatalogViewModel>();
            // Both trees are emptied first, so the reload below does not append a second copy of
            // each category.
            if (templateCatalogViewModel.OldTreeView != null) templateCatalogViewModel.OldTreeView.Nodes.Clear();
            if (templateCatalogViewModel.NewTreeView != null) templateCatalogViewModel.NewTreeView.Nodes.Clear();
            TemPlateCatalogWindow TemplateConfigMannageDialog = new TemPlateCatalogWindow();
            // The trees are refilled only when Catalog is set; otherwise the dialog opens with the
            // emptied trees.
            if (templateCatalogViewModel.Catalog != null)
            {
                LoadTree();
            }
            TemplateConfigMannageDialog.Owner = this.OwnerWindow as Window;
            // ShowDialog blocks until the catalog window closes, so Run returns only after the
            // user is done with it.
            TemplateConfigMannageDialog.ShowDialog();
        }

        public void Shutdown()
        {

        }

        /// <summary>
        /// 加载树目录
        /// </summary>
        private void LoadTree()
        {
            TemPlateCatalogViewModel templateCatalogViewModel = ServiceLocator.GetService<TemPlateCatalogViewModel>();
            FileInfo file = new FileInfo(System.Windows.Forms.Application.StartupPath + @"\Templates\Project\Template.xml");
            // When the file is missing a message is shown and _XmlDoc keeps whatever it held
            // before, so later add or remove calls still act on an earlier load if there was one.
            if (!file.Exists) 
            {
                ShowMessage("当前模板Template.xml不存在！");
                return;
            }
            // A parse failure throws here, before any node is added to either tree.
            _XmlDoc = XDocument.Load(file.FullName);

            // Only direct children of the root are scanned. Each one's TemplateKind attribute
            // picks the tree it goes to, and children with any other kind or none fall to the
            // default case and are skipped.
            var nodes = _XmlDoc.Root.Elements();
            TemPlateCatalogDateModel catalog = null;
            foreach (XElement node in nodes)
            {
                string teplateKind = node.Attribute("TemplateKind")?.Value;
                switch (teplateKind)
                {
                    case "OldProject":
                        {
                            catalog = new TemPlateCatalogDateModel();
                            catalog.Name = node.Attribute("TemplateCategoryName")?.Value;
                            catalog.TemPlateGuid = node.Attribute("TemplateGuid")?.Value;
                            // The category becomes a top-level OldTreeView node before its
                            // children are built, so it stays in the tree even if building them
                            // stops early.
                            templateCatalogViewModel.OldTreeView.Nodes.Add(catalog);
                            // Each view model receives the same category node and XML element and
                            // fills its own share of the node.
                            this._rviewProcessViewModel.LoadDictory(catalog, node);
                            this._bigTemplateViewModel.LoadDictory(catalog, node);
                            this._calcTemplateViewModel.LoadDictory(catalog, node);
                            #region 计算程序模板
                            // Recreated for every category node, so after the loop it holds only
                            // the entries of the last category that reached this line.
                            this.OldCalcDictory = new Dictionary<string, bool>();
                            // Only the first Files descendant marked TemplateKind="Template" is
                            // read. The continue inside the switch moves on to the next root child
                            // and skips the calculation-template part for this category.
                            var item = node.Descendants("Files").Where(x => x.Attribute("TemplateKind")?.Value == "Template").FirstOrDefault();
                            if (item == null) continue;
                            var items = item.Elements();
                            foreach (var p in items)
                            {
                                #region 获取路径
                                // The path attribute is relative to Templates\Project. GetPathDirs
                                // returns an empty list for a path with a single segment, so files
                                // lying directly in that folder get no node; a missing attribute
                                // gives null and makes Split throw.
                                string oldpath = p.Attribute("path")?.Value;

                                List<string> paths = this.GetPathDirs(oldpath);
                                if (paths.Count == 0)
                                    continue;
                                #endregion

                                #region 创建相应的目录
                                TemPlateCatalogDateModel pcatalog = null;
                                // Walks the segments, reusing a same-named child at each level or
                                // creating one, so files in the same folder share a branch.
                                // Example: "A\B\x.wen" gives A under the category, B under A and
                                // x.wen under B; the last segment is the file name itself, so
                                // pcatalog ends on a node named after the file.
                                foreach (var path in paths)
                                {
                                    if (pcatalog == null)
                                    {
                                        // The first segment is looked up among the category's own
                                        // directory children, and each later segment among the
                                        // children of the node found one level up.
                                        if (catalog.DirChildren.Any(x => x.Name == path))
                                        {
                                            pcatalog = catalog.DirChildren.Where(x => x.Name == path).FirstOrDefault();
                                        }
                                        else
                                        {
                                            pcatalog = new TemPlateCatalogDateModel();
                                            pcatalog.Name = path;

                                            catalog.DirChildren.Add(pcatalog);
                                        }
                                    }
                                    else
                                    {
                                        if (pcatalog.DirChildren.Any(x => x.Name == path))
                                        {
                                            pcatalog = pcatalog.DirChildren.Where(x => x.Name == path).FirstOrDefault();
                                        }
                                        else
                                        {
                                            var model = new TemPlateCatalogDateModel();
                                            model.Name = path;

                                            pcatalog.DirChildren.Add(model);
                                            pcatalog = model;
                                        }

                                    }
                                }
                                #endregion

                                #region 最后子节点
                                //创建大节点子节点
                                var wewFile = new Infrastructure.FileHelper.WEWFile(System.Windows.Forms.Application.StartupPath + @"\Templates\Project\" + oldpath);
                                string catalogGuid = p.Attribute("guid")?.Value;
                                // The file is loaded and its variables read before the name check
                                // below, so a file that fails to load throws out of LoadTree even
                                // if it would have been skipped.
                                wewFile.Load();
                                wewFile.LoadVariables();

                                // GetTempLateName parses the same file again as plain XML and
                                // takes the name of its first Table. An empty or null name skips
                                // the entry, but the directory branch built above stays in the
                                // tree.
                                string name = this.GetTempLateName(System.Windows.Forms.Application.StartupPath + @"\Templates\Project\" + oldpath.Replace(@"\", "\\"));
                                if (string.IsNullOrEmpty(name))
                                {
                                    continue;
                                }

                                var subCatalog = new TemPlateCatalogDateModel();
                                subCatalog.Name = name;
                                subCatalog.TemPlateGuid = catalogGuid;

                                // The guid is recorded with false before the node is attached. A
                                // guid repeated within one category throws ArgumentException, and
                                // a missing guid attribute throws ArgumentNullException; either
                                // one aborts LoadTree.
                                this.OldCalcDictory.Add(catalogGuid, false);
                                // Calculation templates go into CalcChildren of the last path
                                // node, not into its DirChildren.
                                pcatalog.CalcChildren.Add(subCatalog);
                                #endregion
                            }
                            #endregion
                        }
                        break;
                    // Same steps as OldProject, except the category node goes into NewTreeView; it
                    // still restarts OldCalcDictory and writes its calculation guids there.
                    case "NewProject":
                        {
                            catalog = new TemPlateCatalogDateModel();
                            catalog.Name = node.Attribute("TemplateCategoryName")?.Value;
                            catalog.TemPlateGuid = node.Attribute("TemplateGuid")?.Value;
                            templateCatalogViewModel.NewTreeView.Nodes.Add(catalog);
                            this._rviewProcessViewModel.LoadDictory(catalog, node);
                            this._bigTemplateViewModel.LoadDictory(catalog, node);
                            this._calcTemplateViewModel.LoadDictory(catalog, node);
                            #region 计算程序模板
                            this.OldCalcDictory = new Dictionary<string, bool>();
                            var item = node.Descendants("Files").Where(x => x.Attribute("TemplateKind")?.Value == "Template").FirstOrDefault();
                            if (item == null) continue;
                            var items = item.Elements();
                            foreach (var p in items)
                            {
                                #region 获取路径
                                string oldpath = p.Attribute("path")?.Value;

                                List<string> paths = this.GetPathDirs(oldpath);
                                if (paths.Count == 0)
                                    continue;
                                #endregion

                                #region 创建相应的目录
                                TemPlateCatalogDateModel pcatalog = null;
                                foreach (var path in paths)
                                {
                                    if (pcatalog == null)
                                    {
                                        if (catalog.DirChildren.Any(x => x.Name == path))
                                        {
                                            pcatalog = catalog.DirChildren.Where(x => x.Name == path).FirstOrDefault();
                                        }
                                        else
                                        {
                                            pcatalog = new TemPlateCatalogDateModel();
                                            pcatalog.Name = path;

                                            catalog.DirChildren.Add(pcatalog);
                                        }
                                    }
                                    else
                                    {
                                        if (pcatalog.DirChildren.Any(x => x.Name == path))
                                        {
                                            pcatalog = pcatalog.DirChildren.Where(x => x.Name == path).FirstOrDefault();
                                        }
                                        else
                                        {
                                            var model = new TemPlateCatalogDateModel();
                                            model.Name = path;

                                            pcatalog.DirChildren.Add(model);
                                            pcatalog = model;
                                        }

                                    }
                                }
                                #endregion

                                #region 最后子节点
                                //创建大节点子节点
                                var wewFile = new Infrastructure.FileHelper.WEWFile(System.Windows.Forms.Application.StartupPath + @"\Templates\Project\" + oldpath);
                                string catalogGuid = p.Attribute("guid")?.Value;
                                wewFile.Load();
                                wewFile.LoadVariables();

                                string name = this.GetTempLateName(System.Windows.Forms.Application.StartupPath + @"\Templates\Project\" + oldpath.Replace(@"\", "\\"));
                                if (string.IsNullOrEmpty(name))
                                {
                                    continue;
                                }

                                var subCatalog = new TemPlateCatalogDateModel();
                                subCatalog.Name = name;
                                subCatalog.TemPlateGuid = catalogGuid;

                                // Because the map is recreated per category, a guid only has to be
                                // unique within one category's Files list.
                                this.OldCalcDictory.Add(catalogGuid, false);
                                pcatalog.CalcChildren.Add(subCatalog);
                                #endregion
                            }
                            #endregion
                        }
                        break;
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// 显示模板
        /// </summary>
        private void ShowProcessView(string path)
        {
            // The path is relative to Templates\Project, and Load runs before file.Document is
            // read below.
            Infrastructure.FileHelper.WEWFile file = new Infrastructure.FileHelper.WEWFile(System.Windows.Forms.Application.StartupPath + @"\Templates\Project\" + path);
            file.Load();

            // Starts a fresh map, which drops entries from earlier calls and from
            // GetProcessChange.
            OldDataDictory = new Dictionary<string, bool>();

            TemPlateCatalogViewModel templateCatalogViewModel = ServiceLocator.GetService<TemPlateCatalogViewModel>();
            // Takes Table elements at any depth whose type attribute is rview or frview. A missing
            // attribute yields null through FirstOrDefault()?.Value and matches neither.
            var tables = file.Document.Descendants("Table").Where(xe => xe.Attributes("type").FirstOrDefault()?.Value == "rview" || xe.Attributes("type").FirstOrDefault()?.Value == "frview");

            foreach (var item in tables)
            {
                TemPlateCatalogDateModel catalog = new TemPlateCatalogDateModel();

                catalog.Name = item.Attributes("name").FirstOrDefault()?.Value;

                catalog.TemPlateGuid = item.Attributes("guid").FirstOrDefault()?.Value;
                catalog.OldModelName = item.Attributes("templatepath").FirstOrDefault()?.Value;

                // Each table becomes a top-level NewTreeView node. A repeated or missing guid
                // throws from Add after that node is already in the tree.
                templateCatalogViewModel.NewTreeView.Nodes.Add(catalog);
                OldDataDictory.Add(catalog.TemPlateGuid, false);
            }
        }

        /// <summary>
        /// Uses the same table selection as ShowProcessView but collects the guids in
        /// OldCalcDictory, recreating that map and dropping the entries LoadTree put there.
        /// </summary>
        private void ShowZdkzjView(string path)
        {
            Infrastructure.FileHelper.WEWFile file = new Infrastructure.FileHelper.WEWFile(System.Windows.Forms.Application.StartupPath + @"\Templates\Project\" + path);
            file.Load();

            OldCalcDictory = new Dictionary<string, bool>();

            TemPlateCatalogViewModel templateCatalogViewModel = ServiceLocator.GetService<TemPlateCatalogViewModel>();
            var tables = file.Document.Descendants("Table").Where(xe => xe.Attributes("type").FirstOrDefault()?.Value == "rview" || xe.Attributes("type").FirstOrDefault()?.Value == "frview");

            foreach (var item in tables)
            {
                TemPlateCatalogDateModel catalog = new TemPlateCatalogDateModel();

                catalog.Name = item.Attributes("name").FirstOrDefault()?.Value;

                catalog.TemPlateGuid = item.Attributes("guid").FirstOrDefault()?.Value;

                catalog.OldModelName = item.Attributes("templatepath").FirstOrDefault()?.Value;

                templateCatalogViewModel.NewTreeView.Nodes.Add(catalog);
                OldCalcDictory.Add(catalog.TemPlateGuid, false);
            }
        }

        /// <summary>
        /// Lists every Table under the root, with no type filter, as top-level NewTreeView nodes,
        /// and records no guids.
        /// </summary>
        private void ShowBigTemplateView(string path)
        {
            Infrastructure.FileHelper.WEWFile file = new Infrastructure.FileHelper.WEWFile(System.Windows.Forms.Application.StartupPath + @"\Templates\Project\" + path);
            file.Load();

            // Variables are loaded here, unlike in ShowProcessView, and the last name fallback
            // below reads one through Variable.
            file.LoadVariables();

            TemPlateCatalogViewModel templateCatalogViewModel = ServiceLocator.GetService<TemPlateCatalogViewModel>();
            var xElems = file.Document.Root.Descendants("Table");


            foreach (var xe in xElems)
            {
                TemPlateCatalogDateModel catalog = new TemPlateCatalogDateModel();

                catalog.Name = xe.Attribute("name")?.Value;

                catalog.TemPlateGuid = xe.Attribute("guid")?.Value;

                catalog.OldModelName = xe.Attribute("templatepath")?.Value;
                catalog.Version = xe.Attribute("version")?.Value;
                // The name falls back in order: the name attribute, then the temname attribute,
                // then the Name variable. If all are empty, the node keeps an empty or null name.
                if (string.IsNullOrEmpty(catalog.Name))
                {
                    catalog.Name = xe.Attribute("temname")?.Value;
                }
                if (string.IsNullOrEmpty(catalog.Name))
                {
                    catalog.Name = xe.Variable("Name")?.Value;
                }

                templateCatalogViewModel.NewTreeView.Nodes.Add(catalog);
            }

        }

        /// <summary>
        /// The message box, kept in its own method so that loading the tree does not need WPF.
        /// </summary>
        private static void ShowMessage(string text)
        {
            DXMessageBoxHelper.Show(text);
        }

        /// <summary>
        /// Splits on backslash and drops empty segments, so leading, trailing or doubled separators
        /// make no blank names. Fewer than two segments give an empty list: "x.wen" returns
        /// nothing, and "A\x.wen" returns A and x.wen. A null argument throws, so callers must pass
        /// an existing path.
        /// </summary>
        private List<string> GetPathDirs(string dirs)
        {
            List<string> names = new List<string>();

            var paths = dirs.Split('\\').Where(x => x != "");
            if (paths.Count() <= 1)
                return names;

            foreach (var item in paths)
            {
                names.Add(item);
            }

            return names;
        }

        /// <summary>
        /// Parses the file at parentPath as XML and returns the name attribute of the first Table
        /// element anywhere under the root. The result is an empty string when there is no Table
        /// and null when the first Table has no name, and callers skip both. Setting xdoc to null
        /// only drops the local reference.
        /// </summary>
        private string GetTempLateName(string parentPath)
        {
            XDocument xdoc = XDocument.Load(parentPath);
            var xElems = xdoc.Root.Descendants("Table");
            if (xElems.Count() <= 0)
            {
                xdoc = null;
                return "";
            }
            var xe = xElems.FirstOrDefault();
            xdoc = null;
            return xe.Attribute("name")?.Value;
        }

        /// <summary>
        /// Reads a property named value by reflection from the runtime type of e, so e must be a
        /// subclass of PropertyChangedEventArgs that declares it; otherwise GetProperty returns
        /// null and the GetValue call throws.
        /// </summary>
        private void _temPlateCatalogViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

            TemPlateCatalogViewModel templateCatalogViewModel = ServiceLocator.GetService<TemPlateCatalogViewModel>();

            object o = e.GetType().GetProperty("value").GetValue(e, null);
            if (e.PropertyName == "OldTreeView")
            {

                var s = o as TemPlateCatalogDateModel;
                // A node that already has directory children is left as it is. Otherwise its
                // DirChildren is replaced with the list built by CreateTreeNode.
                if (s.DirChildren.Count > 0)
                {
                    return;
                }
                s.DirChildren = CreateTreeNode("连城标准(2013)定额工程");
            }
        }

        /// <summary>
        /// Returns a list of ten new blank nodes. The named catalog exists only inside this method;
        /// the first blank node is added to its DirChildren through a List cast, so DirChildren
        /// must be a List or ls is null and Add throws.
        /// </summary>
        private ObservableCollection<TemPlateCatalogDateModel> CreateTreeNode(string name)
        {
            ObservableCollection<TemPlateCatalogDateModel> s_y1Nodes = new ObservableCollection<TemPlateCatalogDateModel>();
            var catalog = new TemPlateCatalogDateModel();
            catalog.Name = name;

            List<TemPlateCatalogDateModel> ls = catalog.DirChildren as List<TemPlateCatalogDateModel>;
            for (int i = 0; i < 10; i++)
            {
                s_y1Nodes.Add(new TemPlateCatalogDateModel());
            }
            ls.Add(s_y1Nodes.FirstOrDefault());
            return s_y1Nodes;
        }

        /// <summary>
        /// 增加目录
        /// </summary>
        private void AddTemPlate()
        {
            // The progress dialog is disposed when the using block ends, including on the early
            // returns below.
            using (ProgressDialogManage progressDialog = new ProgressDialogManage())
            {
                TemPlateCatalogViewModel templateCatalogViewModel = ServiceLocator.GetService<TemPlateCatalogViewModel>();
                //没有获取文档
                if (this._XmlDoc == null)
                {
                    DXMessageBoxHelper.ShowWarning("当前文档不存在！");
                    return;
                }
                //没有选中节点
                if (templateCatalogViewModel.SelectedNode == null)
                {
                    DXMessageBoxHelper.ShowWarning("请选中递归目录！");
                    return;
                }

                // The index comes from the static-data row whose FieldCell is lcjdedgb.JEIndex,
                // and is 101 when there is no row. FieldValue must convert to int: "7" gives 7,
                // and non-numeric text throws FormatException. The value is only read here, so two
                // adds with the row unchanged produce nodes with the same names.
                DataRow[] rows = ServiceLocator.GetService<SystemDbContext>().StaticData.Select("FieldCell='lcjdedgb.JEIndex'");
                TemPlateCatalogDateModel catalog = null;
                int addIndex;
                if (rows.Length <= 0)
                {
                    addIndex = 101;
                }
                else
                {
                    addIndex = Convert.ToInt32(rows[0]["FieldValue"]);
                }

                //创建目录
                catalog = new TemPlateCatalogDateModel();
                catalog.Name = "新建目录" + addIndex;
                catalog.IsEdit = true;
                catalog.TemPlateGuid = Guid.NewGuid().ToString();
                //添加目录
                templateCatalogViewModel.SelectedNode.DirChildren.Add(catalog);
                // The XML entry is appended under TemplateMannage/Files with TypeSort 4 and the
                // selected node's name as CategoryName. Its TemplateGuid is generated inside
                // InitFileHeadInfo, so it does not equal catalog.TemPlateGuid, and lookups by node
                // guid do not find this entry.
                InitFileHeadInfo(_XmlDoc, catalog.Name, 4, templateCatalogViewModel.SelectedNode.Name);

                #region 增加计算程序模板目录

                // Each new directory gets one calculation-template child whose name ends with the
                // same index; with index 101 both names end in 101.
                var calcCatalog = new TemPlateCatalogDateModel();
                calcCatalog.Name = "计算程序模板-" + addIndex;
                calcCatalog.IsEdit = false;
                calcCatalog.TemPlateGuid = Guid.NewGuid().ToString();
                catalog.CalcChildren.Add(calcCatalog);

                #endregion

                // SaveXML runs with the original node still selected, so UpdateAttribute writes
                // that node's name, not the new directory's.
                SaveXML();
            }
        }

        /// <summary>
        /// 新增模板目录节点
        /// </summary>
        private void InitFileHeadInfo(XDocument doc, string newTemplateName, int maxTypeSort, string categoryName, string templatePath = "")
        {
            // A new guid is made on every call, independent of any tree node.
            XElement templateAddElement = new XElement("TemplateGuid");
            templateAddElement.Value = Guid.NewGuid().ToString();

            XElement typeSortElement = new XElement("TypeSort");
            typeSortElement.Value = maxTypeSort.ToString();

            XElement templateNameAddElement = new XElement("TemplateName");
            templateNameAddElement.Value = newTemplateName;

            // doc must have a root TemplateMannage with a Files child. If TemplateMannage is
            // missing, the Element call on null throws; if only Files is missing, the Add below
            // throws.
            XElement addFielElement = doc.Element("TemplateMannage").Element("Files");

            XElement addElement = new XElement("TemplateCategory");
            addElement.Add(templateNameAddElement);
            addElement.Add(templateAddElement);
            addElement.Add(typeSortElement);
            addElement.Add(new XElement("CategoryName", categoryName));

            addElement.Add(new XElement("TemplatePath", templatePath));

            addFielElement.Add(addElement);


        }

        /// <summary>
        /// 增加大模板子项
        /// </summary>
        private void AddBigItem()
        {
            using (ProgressDialogManage progressDialog = new ProgressDialogManage())
            {
                TemPlateCatalogViewModel templateCatalogViewModel = ServiceLocator.GetService<TemPlateCatalogViewModel>();
                if (this._XmlDoc == null)
                {
                    DXMessageBoxHelper.ShowWarning("当前文档不存在！", "提示");
                    return;
                }
                if (templateCatalogViewModel.SelectedNode == null)
                {
                    DXMessageBoxHelper.ShowWarning("请选中目录！");
                    return;
                }
                TemplateNewConfigMannageDialog TemplateConfigMannageDialog = new TemplateNewConfigMannageDialog();

                TemplateConfigMannageDialog.SelectedNode = templateCatalogViewModel.SelectedNode;
                TemplateConfigMannageDialog.Owner = this.OwnerWindow as Window;
                // Nothing is written unless the dialog returns true; cancelling leaves both the
                // tree and the XML unchanged.
                if (TemplateConfigMannageDialog.ShowDialog() == true)
                {

                    foreach (var item in TemplateConfigMannageDialog.Catalogs)
                    {
                        // An item with exactly this name is not added as a big template.
                        if (item.Name == "计算程序模板")
                        {
                            continue;
                        }
                        item.SelectedNode = templateCatalogViewModel.SelectedNode;
                        // The tree node is added before the XML lookups below, so an early return
                        // leaves it in the tree with no matching entry.
                        templateCatalogViewModel.SelectedNode.BigChildren.Add(item);
                        if (this._XmlDoc == null)
                        {
                            return;
                        }
                        // BigTemplate is created under the root on first use and is added to
                        // _XmlDoc before the lookup, so it stays in memory even if the method then
                        // returns without saving.
                        var t = this._XmlDoc.Element("TemplateMannage").Element("BigTemplate");
                        if (t == null)
                        {
                            t = new XElement("BigTemplate");
                            this._XmlDoc.Element("TemplateMannage").Add(t);
                        }
                        XElement templateAddElement = new XElement("TemplateGuid");
                        templateAddElement.Value = item.TemPlateGuid;

                        XElement typeSortElement = new XElement("TypeSort");
                        typeSortElement.Value = item.TemplateSort;

                        XElement templateNameAddElement = new XElement("TemplateName");
                        templateNameAddElement.Value = item.Name;

                        XElement addElement = new XElement("TemplateCategory");
                        addElement.Add(templateNameAddElement);
                        addElement.Add(templateAddElement);
                        addElement.Add(typeSortElement);
                        addElement.Add(new XElement("CategoryName", templateCatalogViewModel.SelectedNode.Name));

                        addElement.Add(new XElement("TemplatePath", item.TemplatePath));

                        //双击项目为大模板,在“新增大模板”时,往"大模板目录"添加
                        string bigGuid = templateCatalogViewModel.SelectedNode.Parent.TemPlateGuid;
                        // The entry is nested under the BigTemplate child whose TemplateGuid
                        // equals the selected node's parent guid, so the selected node must have a
                        // Parent or this throws. When no such child exists, the method returns at
                        // once, so later dialog items are not processed and SaveXML is not called.
                        var bigTemplate = t.Elements().Where(x => x.Element("TemplateGuid")?.Value == bigGuid).FirstOrDefault();
                        if (bigTemplate == null)
                        {
                            return;
                        }

                        bigTemplate.Add(addElement);
                    }

                    // Saves once, after all items have been added.
                    SaveXML();
                }
            }

        }

        /// <summary>
        /// 移除子项
        /// </summary>
        private void ReMoveBigItem()
        {
            using (ProgressDialogManage progressDialog = new ProgressDialogManage())
            {
                TemPlateCatalogViewModel templateCatalogViewModel = ServiceLocator.GetService<TemPlateCatalogViewModel>();
                if (this._XmlDoc == null)
                {
                    DXMessageBoxHelper.ShowWarning("当前文档不存在！");
                    return;
                }
                if (null == templateCatalogViewModel.SelectedNode)
                {
                    DXMessageBoxHelper.ShowWarning("请选中大模板！");
                    return;
                }
                // Deletion happens only when the user answers Yes.
                if (DXMessageBoxHelper.Show("确定删除" + templateCatalogViewModel.SelectedNode.Name + "？", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    if (this._XmlDoc == null)
                    {
                        return;
                    }
                    var t = this._XmlDoc.Element("TemplateMannage")?.Element("BigTemplate");
                    if (t == null)
                    {
                        return;
                    }
                    string bigGuid = templateCatalogViewModel.SelectedNode.TemPlateGuid;//被删掉的大模板guid
                    //子目录被清空了，在这里备份下父项才能找回原有关系
                    var parent = templateCatalogViewModel.SelectedNode.Parent;
                    // Matches only direct children of BigTemplate by TemplateGuid; entries that
                    // AddBigItem nests one level deeper are not reached by this lookup.
                    var bigTemplate1 = t.Elements().Where(x => x.Element("TemplateGuid")?.Value == bigGuid).FirstOrDefault();
                    // With no XML entry, the node is still removed from both of its parent's
                    // collections, but nothing is saved.
                    if (bigTemplate1 == null)
                    {
                        parent.BigChildren.Remove(templateCatalogViewModel.SelectedNode);
                        parent.DirChildren.Remove(templateCatalogViewModel.SelectedNode);
                        return;
                    }
                    bigTemplate1.Remove();
                    parent.BigChildren.Remove(templateCatalogViewModel.SelectedNode);
                    parent.DirChildren.Remove(templateCatalogViewModel.SelectedNode);
                    // Passing parent makes SaveXML remove the node from parent.DirChildren again
                    // after writing, and skip the NodeOwner update.
                    SaveXML(parent);
                }
            }

        }

        /// <summary>
        /// 增加项目节点
        /// </summary>
        private void AddProcessItem()
        {
            using (ProgressDialogManage progressDialog = new ProgressDialogManage())
            {
                TemPlateCatalogViewModel templateCatalogViewModel = ServiceLocator.GetService<TemPlateCatalogViewModel>();

                if (this._XmlDoc == null)
                {
                    DXMessageBoxHelper.ShowWarning("当前文档不存在！", "提示");
                    return;
                }
                if (templateCatalogViewModel.SelectedNode == null)
                {
                    DXMessageBoxHelper.ShowWarning("请选中递归目录！");
                    return;
                }
                TemplateConfigMannageDialog TemplateConfigMannageDialog = new TemplateConfigMannageDialog();
                TemplateConfigMannageDialog.SelectedNode = templateCatalogViewModel.SelectedNode;
                TemplateConfigMannageDialog.DirName = templateCatalogViewModel.SelectedNode.Name;

                TemplateConfigMannageDialog.Owner = this.OwnerWindow as Window;

                if (TemplateConfigMannageDialog.ShowDialog() == true)
                {
                    // The dialog supplies the new node, and its own TemPlateGuid is written as
                    // TemplateGuid, so ReMoveProcessItems can later find this entry by the node's
                    // guid.
                    var catalog = TemplateConfigMannageDialog.Catalog;
                    catalog.SelectedNode = templateCatalogViewModel.SelectedNode;
                    // Process items go into Children, which is separate from DirChildren,
                    // CalcChildren and BigChildren.
                    templateCatalogViewModel.SelectedNode.Children.Add(catalog);
                    XElement templateAddElement = new XElement("TemplateGuid");
                    templateAddElement.Value = catalog.TemPlateGuid;
                    XElement typeSortElement = new XElement("TypeSort");
                    typeSortElement.Value = catalog.TemplateSort;
                    XElement templateNameAddElement = new XElement("TemplateName");
                    templateNameAddElement.Value = catalog.Name;
                    XElement addElement = new XElement("TemplateCategory");
                    addElement.Add(templateNameAddElement);
                    addElement.Add(templateAddElement);
                    addElement.Add(typeSortElement);
                    addElement.Add(new XElement("CategoryName", templateCatalogViewModel.SelectedNode.Name));

                    addElement.Add(new XElement("TemplatePath", catalog.TemplatePath));

                    if (this._XmlDoc == null)
                    {
                        return;
                    }
                    // Appended to TemplateMannage/Files, the same list that InitFileHeadInfo
                    // writes to.
                    this._XmlDoc.Element("TemplateMannage").Element("Files").Add(addElement);
                    SaveXML();
                }
            }

        }

        /// <summary>
        /// 移除项目节点
        /// </summary>
        private void ReMoveProcessItems()
        {
            using (ProgressDialogManage progressDialog = new ProgressDialogManage())
            {
                TemPlateCatalogViewModel templateCatalogViewModel = ServiceLocator.GetService<TemPlateCatalogViewModel>();
                if (this._XmlDoc == null)
                {
                    DXMessageBoxHelper.ShowWarning("当前文档不存在！", "提示");
                    return;
                }
                if (templateCatalogViewModel.SelectedNode == null)
                {
                    DXMessageBoxHelper.ShowWarning("请选中项目节点！", "提示");
                    return;
                }
                if (DXMessageBoxHelper.Show("确定删除" + templateCatalogViewModel.SelectedNode.Name + "？", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    string otherGuid = templateCatalogViewModel.SelectedNode.TemPlateGuid;
                    // Only direct children of TemplateMannage/Files are searched. If none has the
                    // node's guid, the method returns and the tree is left unchanged.
                    var v = this._XmlDoc.Element("TemplateMannage").Element("Files").Elements().Where(x => x.Element("TemplateGuid")?.Value == otherGuid).FirstOrDefault();
                    if (v == null)
                    {
                        return;
                    }
                    v.Remove();
                    // A node with a parent is removed from that parent's Children; a node without
                    // one is treated as a root of NewTreeView.
                    if (templateCatalogViewModel.SelectedNode.Parent != null)
                    {
                        templateCatalogViewModel.SelectedNode.Parent.Children.Remove(templateCatalogViewModel.SelectedNode);
                    }
                    else
                    {
                        templateCatalogViewModel.NewTreeView.Nodes.Remove(templateCatalogViewModel.SelectedNode);
                    }
                    // With a null parent, SaveXML takes its default path and sets the removed
                    // node's NodeOwner to OldTreeView. With a parent, it also removes the node
                    // from that parent's DirChildren.
                    SaveXML(templateCatalogViewModel.SelectedNode.Parent);
                }
            }
        }

        /// <summary>
        /// Copies big.Name onto its selected node, then passes a fresh TreeItemModel carrying each
        /// sibling's name to that sibling's FormatFullName. The models are not kept, so any effect
        /// comes from FormatFullName itself. big.SelectedNode and its Parent must both be set.
        /// </summary>
        private void GetPaths(BigTemplateDataModel big)
        {
            big.SelectedNode.Name = big.Name;

            List<TemPlateCatalogDateModel> alls = new List<TemPlateCatalogDateModel>();
            alls = big.SelectedNode.Parent.DirChildren.ToList();

            for (int i = 0; i < alls.Count; i++)
            {
                // The is test is false only for null entries, which are skipped.
                if (alls[i] is TemPlateCatalogDateModel)
                {
                    string name = alls[i].Name;
                    TreeItemModel treeItemModel = new TreeItemModel();
                    treeItemModel.Text = name;
                    alls[i].FormatFullName(treeItemModel);
                }
            }
        }

        private void SaveXML(object oldCatalog = null)
        {
            using (ProgressDialogManage progressDialog = new ProgressDialogManage())
            {
                TemPlateCatalogViewModel templateCatalogViewModel = ServiceLocator.GetService<TemPlateCatalogViewModel>();
                // Without a selected node, a warning is shown and nothing is saved, even if the
                // caller has already changed _XmlDoc.
                if (templateCatalogViewModel.SelectedNode == null)
                {
                    DXMessageBoxHelper.ShowWarning("请选中递归模板目录！", "提示");
                    return;
                }

                // Names are copied into the XML before serializing, so a renamed node is saved
                // with its new name.
                UpdateAttribute();

                FileInfo file = new FileInfo(System.Windows.Forms.Application.StartupPath + @"\Templates\Project\Template.xml");
                // When Template.xml is missing, nothing is written and no message is shown.
                if (file.Exists)
                {
                    if (file.IsReadOnly)
                    {
                        // A read-only Template.xml is made writable, with a 5 ms pause, before the
                        // service writes the document.
                        file.IsReadOnly = false;
                        Thread.Sleep(5);
                    }

                    // XDocument.ToString serializes without the XML declaration. Every literal
                    // xml:space="preserve" attribute text is then removed from the string before
                    // it is handed to the service.
                    this.service.SaveTemplateDocument("Project\\Template.xml", this._XmlDoc.ToString().Replace(" xml:space=\"preserve\"", ""));
                    // With oldCatalog, the selected node is taken out of that node's DirChildren
                    // and the NodeOwner update is skipped. oldCatalog must be a
                    // TemPlateCatalogDateModel, or the as cast gives null and Remove throws.
                    if (oldCatalog != null)
                    {
                        var target = oldCatalog as TemPlateCatalogDateModel;
                        target.DirChildren.Remove(templateCatalogViewModel.SelectedNode);

                        return;
                    }
                    // Otherwise, the selected node takes its parent's NodeOwner, or OldTreeView
                    // when it has no parent.
                    if (templateCatalogViewModel.SelectedNode.Parent != null)
                    {
                        templateCatalogViewModel.SelectedNode.NodeOwner = templateCatalogViewModel.SelectedNode.Parent.NodeOwner;
                    }
                    else
                    {
                        templateCatalogViewModel.SelectedNode.NodeOwner = templateCatalogViewModel.OldTreeView;
                    }
                }
            }

        }

        /// <summary>
        /// 创建编辑模板，并保存为mbk.xml文件
        /// </summary>
        private void Creatembkxml(string path)
        {
            Infrastructure.FileHelper.WEWFile wewFile = null;
            TemPlateCatalogDateModel currentSelectedNode = ServiceLocator.GetService<TemPlateCatalogViewModel>()?.SelectedNode;
            string _targetFullPath = "";

            string _openedInnerTemplateGuid = "";
            try
            {
                //取出内部模板路径
                XElement getTargetXElement = new XElement("TargetFullPath");
                getTargetXElement.Value = System.Windows.Forms.Application.StartupPath + @"\Templates\Project\" + path;

                // This local shadows the _OpenedInnerTemplate field, which this method leaves
                // untouched.
                XElement _OpenedInnerTemplate = new XElement("OpenedInnerTemplate");
                //取出内部模板路径及其Guid
                if (currentSelectedNode != null)
                {
                    // The guid element is added only when a node is selected. Its guid must be
                    // non-null, or ToString throws and the catch below shows the error.
                    XElement openedInnerTemplateGuidXElement = new XElement("OpenedInnerTemplateGuid");
                    openedInnerTemplateGuidXElement.Value = currentSelectedNode.TemPlateGuid.ToString();

                    _openedInnerTemplateGuid = currentSelectedNode.TemPlateGuid.ToString();

                    _OpenedInnerTemplate.Add(openedInnerTemplateGuidXElement);
                }



                _OpenedInnerTemplate.Add(getTargetXElement);
                // The registry value holds the guid, if any, and the full target path as XML text,
                // and it is written before any editor starts.
                App.RegistryHelper.SetRegKeyValue("OpenedInnerTemplate", _OpenedInnerTemplate.ToString());

                _targetFullPath = System.Windows.Forms.Application.StartupPath + @"\Templates\Project\" + path;

                // Paths ending in .mbk go to the calculation-template editor; every other
                // extension goes to the inner-template editor.
                if (path.EndsWith(".mbk"))
                {
                    // An empty result ends the method with only the registry value written.
                    var path2 = Infrastructure.CalcTemplate.CalcTemplateHelper.StartEdittingSystemTemplate(_targetFullPath);
                    if (string.IsNullOrEmpty(path2))
                    {
                        return;
                    }
                    if (currentSelectedNode != null)
                    {
                        // The side file repeats the guid and target path and adds mbkFile; it is
                        // saved only when a node is selected.
                        XElement OpenedInnerTemplate = new XElement(nameof(OpenedInnerTemplate));
                        XElement OpenedInnerTemplateGuid = new XElement(nameof(OpenedInnerTemplateGuid));
                        OpenedInnerTemplateGuid.Value = _openedInnerTemplateGuid;
                        OpenedInnerTemplate.Add(OpenedInnerTemplateGuid);
                        XElement TargetFullPath = new XElement(nameof(TargetFullPath));
                        OpenedInnerTemplate.Add(TargetFullPath);
                        TargetFullPath.Value = _targetFullPath;
                        XElement mbkFile = new XElement(nameof(mbkFile));
                        OpenedInnerTemplate.Add(mbkFile);
                        mbkFile.Value = path2;

                        _OpenedInnerTemplate.SetAttributeValue("TargetFullPath", _targetFullPath);

                        XDocument mbkXDocument = new XDocument(OpenedInnerTemplate);

                        // Named after the template: for path "Calc\x.mbk" and guid g, the name is
                        // Project\Calc\x_g_mbk.xml. Replace removes every ".mbk" in the path, not
                        // just the suffix.
                        this.service.SaveTemplateDocument(@"Project\" + path.Replace(".mbk", "") + "_" + currentSelectedNode.TemPlateGuid + "_mbk.xml", mbkXDocument.ToString());
                    }
                }
                else
                {
                    // The wait window is stopped in finally, so it closes on the false return
                    // below and on exceptions.
                    QB.Main.Modules.Applications.Views.Dialogs.PleaseWaitWindow win = new QB.Main.Modules.Applications.Views.Dialogs.PleaseWaitWindow("正在打开编程界面...", false);
                    try
                    {
                        win.Start();
                        if (Infrastructure.TemplateEditorHelper.TemplateEditorHelper.StartEdittingInnerTemplate(_targetFullPath) == false)
                        {
                            return;
                        }
                        if (currentSelectedNode != null)
                        {
                            XElement OpenedInnerTemplate = new XElement(nameof(OpenedInnerTemplate));
                            XElement OpenedInnerTemplateGuid = new XElement(nameof(OpenedInnerTemplateGuid));
                            OpenedInnerTemplateGuid.Value = _openedInnerTemplateGuid;
                            OpenedInnerTemplate.Add(OpenedInnerTemplateGuid);
                            XElement TargetFullPath = new XElement(nameof(TargetFullPath));
                            OpenedInnerTemplate.Add(TargetFullPath);
                            TargetFullPath.Value = _targetFullPath;
                            XElement mbkFile = new XElement(nameof(mbkFile));
                            OpenedInnerTemplate.Add(mbkFile);
                            // Each ".wen" is replaced with "expr.xml", so "a\b.wen" becomes
                            // "a\bexpr.xml".
                            mbkFile.Value = path.Replace(".wen", "expr.xml");

                            _OpenedInnerTemplate.SetAttributeValue("TargetFullPath", _targetFullPath);

                            XDocument mbkXDocument = new XDocument(OpenedInnerTemplate);

                            // Same naming scheme with a _wmk.xml suffix, for example
                            // Project\a\b_g_wmk.xml.
                            this.service.SaveTemplateDocument(@"Project\" + path.Replace(".wen", "") + "_" + currentSelectedNode.TemPlateGuid + "_wmk.xml", mbkXDocument.ToString());
                        }
                    }
                    finally
                    {
                        win.Stop();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the registry write, the editors or the saves is shown as an
                // error message instead of being propagated.
                DXMessageBoxHelper.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Adds every file listed in the first Files element under the root's OldProject element to
        /// OldTreeView. Directory nodes are built from each path at the top level of the tree, not
        /// under a category, and each guid is recorded with true. OldDataDictory must already
        /// exist, and a guid already in it throws.
        /// </summary>
        private void GetProcessChange()
        {
            TemPlateCatalogViewModel templateCatalogViewModel = ServiceLocator.GetService<TemPlateCatalogViewModel>();
            FileInfo file = new FileInfo(System.Windows.Forms.Application.StartupPath + @"\Templates\Project\Template.xml");
            if (!file.Exists)
            {
                DXMessageBoxHelper.Show("当前模板Template.xml不存在！");
                return;
            }
            XDocument XmlDoc;
            try
            {
                // The service's copy is preferred; if reading or parsing it throws, the file on
                // disk is parsed instead.
                XmlDoc = XDocument.Parse(this.service.GetTemplateDocument("Project\\Template.xml"));
            }
            catch
            {
                XmlDoc = XDocument.Load(file.FullName);
            }
            // OldProject is read here as an element name, whereas LoadTree reads it as a
            // TemplateKind attribute value, and no TemplateKind filter is applied to Files.
            var nodes1 = XmlDoc.Root.Element("OldProject")?.Descendants("Files").FirstOrDefault();
            if (nodes1 == null)
                return;

            var nodes = nodes1.Elements();

            foreach (XElement node in nodes)
            {
                #region 获取路径
                string oldpath = node.Attribute("path")?.Value;

                List<string> paths = this.GetPathDirs(oldpath);
                if (paths.Count == 0)
                    continue;
                #endregion

                #region 创建相应的目录
                TemPlateCatalogDateModel catalog = null;
                foreach (var path in paths)
                {
                    if (catalog == null)
                    {
                        // The first segment matches an existing OldTreeView root by name or
                        // becomes a new root.
                        if (templateCatalogViewModel.OldTreeView.Nodes.Any(x => x.Name == path))
                        {
                            catalog = templateCatalogViewModel.OldTreeView.Nodes.Where(x => x.Name == path).FirstOrDefault();
                        }
                        else
                        {
                            catalog = new TemPlateCatalogDateModel();
                            catalog.Name = path;

                            templateCatalogViewModel.OldTreeView.Nodes.Add(catalog);
                        }
                    }
                    else
                    {
                        if (catalog.DirChildren.Any(x => x.Name == path))
                        {
                            catalog = catalog.DirChildren.Where(x => x.Name == path).FirstOrDefault();
                        }
                        else
                        {
                            var model = new TemPlateCatalogDateModel();
                            model.Name = path;

                            catalog.DirChildren.Add(model);
                            catalog = model;
                        }

                    }
                }
                #endregion

                #region 最后子节点
                //创建大节点子节点
                var wewFile = new Infrastructure.FileHelper.WEWFile(System.Windows.Forms.Application.StartupPath + @"\Templates\Project\" + oldpath);
                string catalogGuid = node.Attribute("guid")?.Value;
                wewFile.Load();
                wewFile.LoadVariables();

                string name = this.GetTempLateName(System.Windows.Forms.Application.StartupPath + @"\Templates\Project\" + oldpath.Replace(@"\", "\\"));
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }

                var subCatalog = new TemPlateCatalogDateModel();
                subCatalog.Name = name;
                subCatalog.TemPlateGuid = catalogGuid;

                this.OldDataDictory.Add(catalogGuid, true);
                // Files go into Children of the last path node, which is the node named after the
                // file.
                catalog.Children.Add(subCatalog);
                #endregion
            }
        }

        /// <summary>
        /// Mirrors GetProcessChange for the NewProject element. Only a Files element marked
        /// TemplateKind="Template" is read, nodes go to NewTreeView, and guids are added to
        /// OldCalcDictory with true, on top of the entries LoadTree or ShowZdkzjView left there.
        /// </summary>
        private void GetCalcChange()
        {
            TemPlateCatalogViewModel templateCatalogViewModel = ServiceLocator.GetService<TemPlateCatalogViewModel>();
            FileInfo file = new FileInfo(System.Windows.Forms.Application.StartupPath + @"\Templates\Project\Template.xml");
            if (!file.Exists)
            {
                DXMessageBoxHelper.Show("当前计算程序模板Template.xml不存在！");
                return;
            }
            XDocument XmlDoc;
            try
            {
                XmlDoc = XDocument.Parse(this.service.GetTemplateDocument("Project\\Template.xml"));
            }
            catch
            {
                XmlDoc = XDocument.Load(file.FullName);
            }
            var item = XmlDoc.Root.Element("NewProject")?.Descendants("Files").Where(x => x.Attribute("TemplateKind")?.Value == "Template").FirstOrDefault();
            if (item == null)
                return;
            var nodes = item.Elements();

            foreach (XElement node in nodes)
            {
                #region 获取路径
                string oldpath = node.Attribute("path")?.Value;

                List<string> paths = this.GetPathDirs(oldpath);
                if (paths.Count == 0)
                    continue;
                #endregion

                #region 创建相应的目录
                TemPlateCatalogDateModel catalog = null;
                foreach (var path in paths)
                {
                    if (catalog == null)
                    {
                        if (templateCatalogViewModel.NewTreeView.Nodes.Any(x => x.Name == path))
                        {
                            catalog = templateCatalogViewModel.NewTreeView.Nodes.Where(x => x.Name == path).FirstOrDefault();
                        }
                        else
                        {
                            catalog = new TemPlateCatalogDateModel();
                            catalog.Name = path;

                            templateCatalogViewModel.NewTreeView.Nodes.Add(catalog);
                        }
                    }
                    else
                    {
                        if (catalog.DirChildren.Any(x => x.Name == path))
                        {
                            catalog = catalog.DirChildren.Where(x => x.Name == path).FirstOrDefault();
                        }
                        else
                        {
                            var model = new TemPlateCatalogDateModel();
                            model.Name = path;

                            catalog.DirChildren.Add(model);
                            catalog = model;
                        }

                    }
                }
                #endregion

                #region 最后子节点
                //创建大节点子节点
                var wewFile = new Infrastructure.FileHelper.WEWFile(System.Windows.Forms.Application.StartupPath + @"\Templates\Project\" + oldpath);
                string catalogGuid = node.Attribute("guid")?.Value;
                wewFile.Load();
                wewFile.LoadVariables();

                string name = this.GetTempLateName(System.Windows.Forms.Application.StartupPath + @"\Templates\Project\" + oldpath.Replace(@"\", "\\"));
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }

                var subCatalog = new TemPlateCatalogDateModel();
                subCatalog.Name = name;
                subCatalog.TemPlateGuid = catalogGuid;

                // A guid that LoadTree already recorded with false makes Add throw, which ends the
                // scan.
                this.OldCalcDictory.Add(catalogGuid, true);
                catalog.Children.Add(subCatalog);
                #endregion
            }
        }

        /// <summary>
        /// Writes the selected node's name into its entries of the index (TemplateName of each
        /// TemplateCategory whose TemplateGuid is the node's guid).
        /// </summary>
        private void UpdateAttribute()
        {
            TemPlateCatalogDateModel node = ServiceLocator.GetService<TemPlateCatalogViewModel>()?.SelectedNode;
            if (this._XmlDoc == null || node == null || string.IsNullOrEmpty(node.TemPlateGuid))
            {
                return;
            }
            // Searches the whole document, so entries under Files and under BigTemplate are both
            // renamed. SetElementValue adds a TemplateName child if one is missing, and removes it
            // if the node's name is null.
            foreach (var category in this._XmlDoc.Descendants("TemplateCategory").Where(x => x.Element("TemplateGuid")?.Value == node.TemPlateGuid))
            {
                category.SetElementValue("TemplateName", node.Name);
            }
        }

        /// <summary>
        /// Accepts a null guid or one that is 32 characters long after trimming, such as
        /// Guid.ToString("N") output. The 36-character hyphenated form from
        /// Guid.NewGuid().ToString(), which this class uses elsewhere, returns false, as do empty
        /// strings and other lengths.
        /// </summary>
        private bool IsCatalogGuidValid(TemPlateCatalogDateModel i)
        {
            if (i.TemPlateGuid == null)
            {
                return true;
            }
            if (i.TemPlateGuid.Trim().Length == 32)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same rule, applied to EvalItemGuid.
        /// </summary>
        private bool IsEvalItemGuidValid(EvalItem i)
        {
            if (i.EvalItemGuid == null)
            {
                return true;
            }
            if (i.EvalItemGuid.Trim().Length == 32)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
