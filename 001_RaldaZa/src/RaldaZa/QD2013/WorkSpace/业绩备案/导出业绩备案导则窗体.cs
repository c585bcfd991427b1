/*
 * Drives a form that fills and exports a water-project performance filing as a .doc and an .xls
 * file, and lets the user browse the project data behind it. InitData must run first, because it
 * stores the document that every later step reads. RefreshData then recalculates that document and
 * rebuilds two trees: a catalog tree of specialities and project categories, and an area tree.
 * Selecting a catalog node filters the shared GcgkItems list and shows the matching unit items in
 * the tree list. The export button either fills and saves the embedded templates, or runs the fill
 * methods against an existing template and copies its attachments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using RaldaZa.UIControl;
using RaldaZa.Utility;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Application = System.Windows.Forms.Application;
using RaldaZa.QD2013.Model;
using Window = System.Windows.Window;
using RaldaZa.Framework;

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    public partial class 导出业绩备案导则窗体 : BaseDocumentExpansionView
    {
        /// <summary>
        /// Holds the value of every entry in the document's DwgcTypeList whose has flag is set. It
        /// is filled by InitData.
        /// </summary>
        private List<string> dwgcTypeList;
        /// <summary>
        /// Static XML tree that GetGcgkRootNode searches by the name and ration attributes of its
        /// elements.
        /// </summary>
        private static readonly XElement RootXElement;
        /// <summary>
        /// The document being exported, set only by InitData. RefreshData, LoadArea, the filter and
        /// the export all dereference it, so InitData must be called before any of them.
        /// </summary>
        private Document _doc;
        private TreeView _tv;
        private cxTreeList _tl;
        private IContainer components;
        private Panel panel1;
        private Panel panel2;
        private Button button3;
        private Button button2;
        private Button button1;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private cxSplitter ultraSplitter1;
        private cxTreeList tvProjectInfos;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn2;
        /// <summary>
        /// Popup editor given to value cells of optional or non-required items in
        /// tvProjectInfos_CustomNodeCellEdit.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit spanEdit1;
        /// <summary>
        /// Plain text editor given to every other value cell in those four value columns.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        /// <summary>
        /// Catalog tree built by BandGcgkCatalog. Its AfterSelect event drives the filter in
        /// OnFocusedNodeChanged.
        /// </summary>
        private TreeView tvOverviewDirectory;
        private PopupContainerControl popupCtlArea;
        /// <summary>
        /// Area tree filled by LoadArea. It is left empty when the document yields no tree nodes.
        /// </summary>
        public TreeView tvArea;

        /// <summary>
        /// Replaced with a new list on each BandGcgkCatalog call. OnFocusedNodeChanged binds and
        /// filters it, so the catalog must be built before any node is selected.
        /// </summary>
        public RaldaZa.QD2013.Model.GcKeyValueList<GcgkItem> GcgkItems { get; set; }
        public 导出业绩备案导则窗体()
        {
            InitializeComponent();
            // The handler is attached after InitializeComponent because spanEdit1 is created
            // inside that call.
            this.spanEdit1.Closed += spanEdit1_Closed;
        }

        private void spanEdit1_Closed(object ss, DevExpress.XtraEditors.Controls.ClosedEventArgs ee)
        {
            
        }

        public override void BandActions()
        {
        }

        /// <summary>
        /// The document is passed through CommandHelper.CalcDocument before either tree is rebuilt,
        /// so the catalog and area trees read the recalculated document.
        /// </summary>
        public override void RefreshData()
        {
            CalcDocument();
            BandGcgkCatalog(tvOverviewDirectory, _doc);
            LoadArea();
            tvProjectInfos.ExpandAll();
        }



        /// <summary>
        /// Rebuilds tvArea from the document's Ljgc list, which is arranged by
        /// DefaultLjgcTreeStrategy for the current speciality. An empty or null result clears the
        /// tree and adds no root.
        /// </summary>
        private void LoadArea()
        {
            tvArea.Nodes.Clear();
            List<LjgcTreeNode> ljgctreeNodes = _doc.LjgcList.GetTree(new DefaultLjgcTreeStrategy(_doc.CurRationspeciality));

            if (ljgctreeNodes == null || ljgctreeNodes.Count == 0) return;
            // The root is tagged with the string "Root", which separates it from the XAttribute or
            // null tags that the selector below gives to other nodes.
            System.Windows.Forms.TreeNode root = new System.Windows.Forms.TreeNode() { Text = "工程目录", Tag = "Root" };
            tvArea.Nodes.Add(root);
            tvArea.SetTreeViewNodeTag<LjgcTreeNode>(ljgctreeNodes, root,
                t =>
                {
                    // A node gets a null tag when it has no Ljgc node, no element, or no
                    // SpecialtyItemEle descendant. Otherwise its tag is the SSZYId attribute of
                    // the first such descendant.
                    if (t.LjgcNode == null || t.LjgcNode.Element == null) return null;
                    XElement element = t.LjgcNode.Element;
                    XElement ration = element.Descendants(XmlConst.SpecialtyItemEle).FirstOrDefault();
                    if (ration == null) return null;
                    return ration.Attribute(XmlConst.SSZYId);
                });
            tvArea.ExpandAll();
        }

        /// <summary>
        /// Rebuilds tv as one "工程分类" root with a child for each speciality that has category items.
        /// Each child is numbered with two counters: i for its numbered groups and n for its
        /// lettered categories. For example, Rationspeciality1 gets "（1）工程", then "（2）单体工程", then
        /// categories lettered from "（B）", and ends with "（2）检测评定与认定".
        /// </summary>
        public void BandGcgkCatalog(System.Windows.Forms.TreeView tv, Document doc)
        {
            tv.Nodes.Clear();

            System.Windows.Forms.TreeNode gcfl = new System.Windows.Forms.TreeNode("工程分类") { Tag = GcgkCatalogTagEnum.Catalog };
            GcgkItems = new RaldaZa.QD2013.Model.GcKeyValueList<GcgkItem>(doc, null);
            // A speciality whose category list is null or empty is skipped entirely, so it gets no
            // node.
            foreach (RaldaZa.QD2013.Model.specialityType specialityType in doc.SpecialityClassify)
            {
                RaldaZa.QD2013.Model.gcfl gcfl1 = doc.GetSpecialityfl(specialityType);
                if (gcfl1 == null ||
                    gcfl1.Items == null
                    || gcfl1.Items.Length <= 0)
                    continue;

                System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode(specialityType.Value) { Tag = GcgkCatalogTagEnum.SpecialityCatalog };
                // The counters start at 'A' and 1. They move to 'B' and 2 only when the speciality
                // is one of the eight listed below, because a "（1）" group then takes the first
                // slot.
                char n = 'A';
                int i = 1;
                // This node is added to the tree only for Rationspeciality1. For all others it is
                // built but not placed.
                System.Windows.Forms.TreeNode treeNode = new System.Windows.Forms.TreeNode("（1）单体工程") { Tag = GcgkCatalogTagEnum.ComprehensiveCatalog };
                if((specialityType.Ration == "Qdgf_Item_Rationspeciality1")
                   || (specialityType.Ration == "Qdgf_Item_Rationspeciality2")
                   || (specialityType.Ration == "Qdgf_Item_Rationspeciality9")
                   || (specialityType.Ration == "Qdgf_Item_Rationspeciality12")
                   || (specialityType.Ration == "Qdgf_Item_Rationspeciality13")
                   || (specialityType.Ration == "Qdgf_Item_Rationspeciality6")
                   || (specialityType.Ration == "Qdgf_Item_Rationspeciality10")
                   || (specialityType.Ration == "Qdgf_Item_Rationspeciality8")
                    )
                {
                    // Rationspeciality6 labels its first group "（1）一般工程" while the others use
                    // "（1）工程". Rationspeciality9 builds this node but does not add it.
                    System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode($"（1）{(specialityType.Ration == "Qdgf_Item_Rationspeciality6" ? "一般" : "")}工程") { Tag = GcgkCatalogTagEnum.Catalog };
                    if(specialityType.Ration != "Qdgf_Item_Rationspeciality9")
                        node.Nodes.Add(treeNode1);
                    AddDwgcNode(null, specialityType.Ration, treeNode1);
                    n = 'B';
                    i = 2;
                    treeNode.Text = $"（{i}）单体工程";
                    
                    if (specialityType.Ration == "Qdgf_Item_Rationspeciality1")
                        node.Nodes.Add(treeNode);
                }
                AddDwgcNode(doc, specialityType.Ration, treeNode);
                foreach (GclbItem gclbItem in gcfl1.Items)
                {
                    // The 堤防工程 category is dropped for Rationspeciality10 and 渠系工程 is dropped for
                    // Rationspeciality8. The second loop below applies the same two exclusions.
                    if(specialityType.Ration == "Qdgf_Item_Rationspeciality10"
                       && gclbItem.Text == "堤防工程")
                        continue;
                    if (specialityType.Ration == "Qdgf_Item_Rationspeciality8" && gclbItem.Text == "渠系工程")
                        continue;
                    // For these six specialities, every category is labelled "（1.1）" with "工程"
                    // removed, so "水闸工程" becomes "（1.1）水闸", and n does not advance. Every other
                    // speciality gets consecutive letters, starting at 'B' if it was in the first
                    // list and at 'A' otherwise.
                    if (specialityType.Ration == "Qdgf_Item_Rationspeciality6" ||
                        specialityType.Ration == "Qdgf_Item_Rationspeciality9" ||
                        specialityType.Ration == "Qdgf_Item_Rationspeciality13"
                        || specialityType.Ration == "Qdgf_Item_Rationspeciality10"
                        || specialityType.Ration == "Qdgf_Item_Rationspeciality8"
                        || specialityType.Ration == "Qdgf_Item_Rationspeciality12")
                    {
                        System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode($"（1.1）{gclbItem.Text}".Replace("工程", "")) { Tag = GcgkCatalogTagEnum.Catalog };
                        AddDwgcNode(null, gclbItem.Value, treeNode2);
                        node.Nodes.Add(treeNode2);
                    }
                    else
                    {
                        System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode($"（{n}）{gclbItem.Text}") { Tag = GcgkCatalogTagEnum.Catalog };
                        AddDwgcNode(null, gclbItem.Value, treeNode2);
                        node.Nodes.Add(treeNode2);
                        n++;
                    }
                }
                // These six specialities also get a second pass with labels "（2.n）". Since all six
                // are in the first list and the first pass left n at 'B', the labels run "（2.B）",
                // "（2.C）" and so on.
                if (specialityType.Ration == "Qdgf_Item_Rationspeciality6" || specialityType.Ration == "Qdgf_Item_Rationspeciality9" || specialityType.Ration == "Qdgf_Item_Rationspeciality13"
                    || specialityType.Ration == "Qdgf_Item_Rationspeciality10"
                    || specialityType.Ration == "Qdgf_Item_Rationspeciality8"
                    || specialityType.Ration == "Qdgf_Item_Rationspeciality12"
                   )
                {
                    System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("（2）合并单元工程") { Tag = GcgkCatalogTagEnum.ComprehensiveCatalog };
                    AddDwgcNode(doc, specialityType.Ration, treeNode2);
                    foreach (GclbItem gclbItem in gcfl1.Items)
                    {
                        if (specialityType.Ration == "Qdgf_Item_Rationspeciality10" && gclbItem.Text == "堤防工程")
                            continue;
                        if (specialityType.Ration == "Qdgf_Item_Rationspeciality8" && gclbItem.Text == "渠系工程")
                            continue;

                        System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode($"（2.{n}）{gclbItem.Text}") { Tag = GcgkCatalogTagEnum.Catalog };
                        AddDwgcNode(null, gclbItem.Value, treeNode1);
                          node.Nodes.Add(treeNode1);
                        n++;
                    }
                }
                // The closing group reuses i, so it reads "（2）" after a "（1）" group and "（1）"
                // otherwise. Its child's Name lets SrchTxtInSelectTreeViewNode find it by name.
                System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode($"（{i}）检测评定与认定", new[] { new System.Windows.Forms.TreeNode("大坝安全评价认定") { Name = "大坝安全评价认定", Tag = GcgkCatalogTagEnum.ComprehensiveCatalog } }) { Tag = GcgkCatalogTagEnum.Catalog };
                node.Nodes.Add(treeNode3);
                
                gcfl.Nodes.Add(node);
                
            }
            tv.Nodes.Add(gcfl);
        }
        /// <summary>
        /// Stores the workspace document and derives dwgcTypeList. It must precede RefreshData and
        /// the export.
        /// </summary>
        public void InitData(IDocumentWorkspace workSpace)
        {
            _doc = workSpace.Document;
            dwgcTypeList = _doc.DwgcTypeList.Where(x => x.has).Select(x => x.value).ToList();
        }

        /// <summary>
        /// Rebinds tvProjectInfos to the document's Jbxx and builds a "工程概况" node. The node's
        /// children come from three sets of RootXElement elements: the descendants of "基本信息"; the
        /// "项目" elements under the current ration's "专业" element that contain a "工程情况" value; and
        /// the current ration's "数据库采集字段" elements. Every element scanned must carry the attributes
        /// read, or Value throws. First throws when nothing matches.
        /// </summary>
        public System.Windows.Forms.TreeNode GetGcgkRootNode(Document doc)
        {

            System.Windows.Forms.TreeNode rootNode = new System.Windows.Forms.TreeNode("工程概况") { Tag = GcgkCatalogTagEnum.GcgkRoot };
            tvProjectInfos.RootValue = doc.RaldaZaDoc.Qdgf.Item.Jbxx;
            var baseInfo = RootXElement.Descendants().First(ele => ele.Attribute("name").Value == "基本信息");
            baseInfo.Descendants().Concat(RootXElement.Descendants().First(ele => ele.Attribute("ration").Value == doc.CurRationspeciality && ele.Attribute("name").Value == "专业")
                .Descendants()
                .Where(ele => ele.Attribute("name").Value == "项目")
                .Where(ele => ele.Descendants().Any(x => x.Value == "工程情况"))).
                Concat(RootXElement.Descendants().Where(ele => ele.Attribute("ration").Value == doc.CurRationspeciality && ele.Attribute("name").Value == "数据库采集字段")).
                ForEach(x => { rootNode.Nodes.Add(x.GetElementTreeNode(doc.RaldaZaDoc.Qdgf.Item.Jbxx)); });
            return rootNode;
        }


        private void CalcDocument()
        {
            CommandHelper.CalcDocument(_doc);
        }


        private XElement _baxxElement;

        /// <summary>
        /// Exports using the project category that GetZylb maps from the current ration.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            ExportData(GetZylb(_doc.CurRationspeciality));

        }

        /// <summary>
        /// An item counts as zero when Bl is blank or "1", IsBtx is false, Mc is not blank, and
        /// DefVal parses to 0. Such an item adds a line numbered nodeNum+1 in three digits, so 4
        /// gives "005.", and returns true without visiting its children. Any other item recurses
        /// into its children and returns false. Because nodeNum is a value parameter, siblings
        /// number on from this call's local counter: a parent called with 0 whose two children
        /// match writes "001" and "002".
        /// </summary>
        public bool FindEmptyNode(GkXm gkXm, int nodeNum, System.Collections.Generic.List<string> zeros)
        {
            if ((string.IsNullOrWhiteSpace(gkXm.Bl)
                || gkXm.Bl == "1"
                ) && !gkXm.IsBtx
                && !string.IsNullOrWhiteSpace(gkXm.Mc)
                && (double.TryParse(gkXm.DefVal, out double result) && result == 0.0)
                )
            {
                nodeNum++;
                zeros.Add($"{nodeNum:000}.\t{gkXm.Mc}\t\t\t{gkXm.DefVal}");
                return true;
            }

            if (gkXm.GkXmList != null)
                foreach (var gkXmList in gkXm.GkXmList)
                {
                    if (FindEmptyNode(gkXmList, nodeNum, zeros))
                        nodeNum++;
                }
            return false;
        }

        public System.Windows.Forms.TreeNode SrchTxtInSelectTreeView(System.Windows.Forms.TreeView trvToSrch, string strToSrch)
        {
            // Searches below the first root only. An empty tree makes Nodes[0] throw.
            return SrchTxtInSelectTreeViewNode(trvToSrch.Nodes[0], strToSrch);

        }
        /// <summary>
        /// Depth-first, in preorder. It compares Name, not Text, and never compares trvNode itself.
        /// It returns the first match, or null when none is found.
        /// </summary>
        public System.Windows.Forms.TreeNode SrchTxtInSelectTreeViewNode(System.Windows.Forms.TreeNode trvNode, string strToSrch)
        {
            System.Windows.Forms.TreeNode FoundNode = null;
            foreach (System.Windows.Forms.TreeNode CurNode in trvNode.Nodes)
            {
                if (CurNode.Name == strToSrch)
                {
                    FoundNode = CurNode;
                    break;
                }
                FoundNode = SrchTxtInSelectTreeViewNode(CurNode, strToSrch);
                if (FoundNode != null)
                {
                    break;
                }
            }
            return FoundNode;
        }


        /// <summary>
        /// Copies in 32 KB chunks until Read returns 0. Neither stream is closed here; the callers'
        /// using blocks close them.
        /// </summary>
        private void CopyStream(Stream source, Stream destination)
        {
            byte[] buffer = new byte[32768];
            int bytesRead;
            do
            {
                bytesRead = source.Read(buffer, 0, buffer.Length);
                destination.Write(buffer, 0, bytesRead);
            } while (bytesRead != 0);
        }

        /// <summary>
        /// Takes one of two paths, depending on whether the project has a gkbg template. Without
        /// one, it writes the embedded .doc and .xls into the project's dat folder and fills them.
        /// With one, it runs the fill methods and marks the Gc XML and XLS templates modified.
        /// Afterwards it either copies the folder's files to rootDir or prepares a clone of the
        /// template with its attachments.
        /// </summary>
        private void ExportData(string gcZylb)
        {
            Template template = _doc.Project.Context.GetGkbgTemplate();
            if (template == null)
            {
                // This is the same folder that is later copied to rootDir or used as the clone's
                // path.
                string filePath = _doc.Project.Context.ProjectDirectory + @"\dat\预留文件\业绩备案表\";
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                // The relative URI is resolved by the WPF Application against this assembly's
                // resources. FileMode.Create overwrites any earlier export in the folder.
                using (Stream source = System.Windows.Application.GetResourceStream(new Uri("RaldaZa.QD2013.WorkSpace.业绩备案/Resources/水利水电工程业绩备案表(DOC).doc", UriKind.Relative)).Stream)
                using (FileStream destination = new FileStream(filePath + @"水利水电工程业绩备案表(DOC).doc", FileMode.Create))
                {
                    CopyStream(source, destination);
                }
                using (Stream source2 = System.Windows.Application.GetResourceStream(new Uri("RaldaZa.QD2013.WorkSpace.业绩备案/Resources/水利水电工程业绩备案表(XLS).xls", UriKind.Relative)).Stream)
                using (FileStream destination2 = new FileStream(filePath + @"水利水电工程业绩备案表(XLS).xls", FileMode.Create))
                {
                    CopyStream(source2, destination2);
                }
                // One Core instance receives both fills and the later fill calls, and then writes
                // both the doc file and the workbook.
                Core input = new Core();
                if (ModelViewResource.IsRaldaZaQdgfBase)
                {
                    #region soure修改
                    // Both files are registered as added before their templates are looked up, and
                    // registered again as modified after they are saved.
                    _doc.AddFileManager("水利水电工程业绩备案表(DOC).doc", FileManagerOperation.Add);
                    _doc.AddFileManager("水利水电工程业绩备案表(XLS).xls", FileManagerOperation.Add);
                    template = _doc.Project.Context.TemplateService().GetTemplate("水利水电工程业绩备案表(DOC).doc");
                    var xlxTemplate = _doc.Project.Context.TemplateService().GetTemplate("水利水电工程业绩备案表(XLS).xls");
                    // The workbook is attached to the doc template by its full path inside the
                    // export folder.
                    template.AttachFiles = new List<string>()
                    {
                        filePath + @"水利水电工程业绩备案表(XLS).xls"
                    };
                    // IsCaiJin chooses between caiJin and zhanDoubab for the doc. IsYeZmb chooses
                    // between yzmb and zhanDoub for the workbook. The same choice is made in every
                    // branch below.
                    if(ModelViewResource.IsCaiJin)
                        input.FillWithExcel(template.FilePath, caiJin(gcZylb));
                    else
                        input.FillWithExcel(template.FilePath, zhanDoubab(gcZylb));
                    if(ModelViewResource.IsYeZmb)
                        input.FillWithExcel(xlxTemplate.FilePath, yzmb(gcZylb));
                    else
                        input.FillWithExcel(xlxTemplate.FilePath, zhanDoub(gcZylb));
                    // This path passes false to both fills and also calls fillBS; the stream path
                    // below passes true and skips fillBS.
                    FillJcpdrdb(input,false);
                    FillRdjcsInfo(input,false);
                    fillBS(input);
                    input.SaveToFile(filePath + @"水利水电工程业绩备案表(DOC).doc");
                    input.SaveToWorkbookFile(filePath + @"水利水电工程业绩备案表(XLS).xls");
                    #endregion

                    _doc.AddFileManager("水利水电工程业绩备案表(DOC).doc", FileManagerOperation.Modify);
                    _doc.AddFileManager("水利水电工程业绩备案表(XLS).xls", FileManagerOperation.Modify);
                }
                else
                {
                    if (IsSelectTz)
                    {
                        #region 疏通填充
                        // The using block closes both streams before the saves below write to the
                        // same two paths. OpenOrCreate opens the copies just written.
                        using (FileStream sourceStream = new FileStream(filePath + @"水利水电工程业绩备案表(DOC).doc", FileMode.OpenOrCreate))
                        using (FileStream sourceStream2 = new FileStream(filePath + @"水利水电工程业绩备案表(XLS).xls", FileMode.OpenOrCreate))
                        {
                            if (ModelViewResource.IsCaiJin)
                                input.FillWithExcel(sourceStream, caiJin(gcZylb));
                            else
                                input.FillWithExcel(sourceStream, zhanDoubab(gcZylb));
                            if (ModelViewResource.IsYeZmb)
                                input.FillWithExcel(sourceStream2, yzmb(gcZylb));
                            else
                                input.FillWithExcel(sourceStream2, zhanDoub(gcZylb));
                        }

                        FillJcpdrdb(input,true);
                        FillRdjcsInfo(input,true);
                        input.SaveToFile(filePath + @"水利水电工程业绩备案表(DOC).doc");
                        input.SaveToWorkbookFile(filePath + @"水利水电工程业绩备案表(XLS).xls");
                        #endregion
                    }
                    if (IsSelectDir)
                    {
                        // A missing folder ends ExportData at once, which also skips MergeTemplate
                        // and the copy below.
                        var sfileInfo = new DirectoryInfo(filePath);
                        if (!sfileInfo.Exists)
                            return;
                        DirectoryInfo tfile = new DirectoryInfo(rootDir);
                        sfileInfo.CopyTo(tfile.FullName, "水利水电工程业绩备案表(DOC).doc");
                        sfileInfo.CopyTo(tfile.FullName, "水利水电工程业绩备案表(XLS).xls");
                    }
                }


                // Runs after either sub-branch of the no-template path, provided the return above
                // was not taken.
                _doc.Project.Context.TemplateService().MergeTemplate(_doc);
            }
            else
            {
                #region Template
                // On the template path the fill methods are called without a Core, and FillJcpdrdb
                // and FillRdjcsInfo use their parameterless overloads.
                if (ModelViewResource.IsYeZmb)
                    yzmb(gcZylb);
                else
                    zhanDoub(gcZylb);
                if(ModelViewResource.IsCaiJin)
                    caiJin(gcZylb);
                else
                    zhanDoubab(gcZylb);

                FillJcpdrdb();
                FillRdjcsInfo();
                #endregion


                // Marks the project's Gc XML and XLS templates as modified in the file manager.
                _doc.AddFileManager(_doc.Project.Context.GetGcXmlTemplate().Name, FileManagerOperation.Modify);
                _doc.AddFileManager(_doc.Project.Context.GetGcXlsTemplate().Name,FileManagerOperation.Modify);
            }
            string doucmentPath = _doc.Project.Context.ProjectDirectory + @"\dat\预留文件\业绩备案表\";
            // When a directory export is chosen, every file in the folder is copied into rootDir
            // and overwrites any file of the same name. This runs on both paths.
            if (IsSelectDir && Directory.Exists(doucmentPath))
            {
                List<string> files = Directory.GetFiles(doucmentPath).ToList();
                DirectoryInfo tfile = new DirectoryInfo(rootDir);
                foreach (var file in files)
                {
                    File.Copy(file,tfile.FullName + @"\" + Path.GetFileName(file), true);
                }
            }
            else if (template != null)
            {
                #region 疏通

                // The fill methods run again before the template clone is prepared.
                if (ModelViewResource.IsCaiJin)
                    caiJin(gcZylb);
                else
                {
                    zhanDoub(gcZylb);
                }
                if(ModelViewResource.IsYeZmb)
                    yzmb(gcZylb);
                else
                {
                    zhanDoub(gcZylb);
                }


                // The clone is pointed at the export folder and given the attachment list checked
                // below.
                Template temp = template.Clone();
                temp.FilePath = doucmentPath;
                List<string> attachFilePaths = temp.AttachFiles;
                // A null attachment list is replaced by an empty one. Otherwise each non-blank
                // path is copied into the folder when the file exists, or handed to
                // UnzipTemplateFilesIfNeeded together with the application's Template directory.
                if (attachFilePaths == null)
                {
                    attachFilePaths = new List<string>();
                    temp.AttachFiles = attachFilePaths;
                }
                else
                {
                    attachFilePaths.ForEach(delegate (string str)
                    {
                        if (!string.IsNullOrWhiteSpace(str))
                        {
                            if (System.IO.File.Exists(str))
                            {
                                System.IO.File.Copy(str, doucmentPath + Path.GetFileName(str), true);
                            }
                            else
                            {
                                ProjectContextHelper.UnzipTemplateFilesIfNeeded(ModelViewResource.AppBaseInfo.RootPath + @"\Template", doucmentPath, str);
                            }
                        }
                    });
                }
                temp.AttachFiles = attachFilePaths;
                // The constant tags are replaced on the prepared clone after its attachments are
                // in place.
                GkbgHelper.ReplaceConstTag(temp);
                #endregion

            }
        }
        
        
        /// <summary>
        /// A tree of items read by FindEmptyNode, which tests Bl, IsBtx, Mc and DefVal. A null
        /// GkXmList marks a leaf.
        /// </summary>
        public class GkXm
        {
            public string Mc { get; set; }
            public string Bl { get; set; }
            public bool CanEdit { get; set; }
            public string Bjlx { get; set; }
            public string Xzfw { get; set; }
            public string DefVal { get; set; }
            public string Bz { get; set; }
            public bool IsBtx { get; set; }
            private System.Collections.Generic.List<GkXm> _gkXmList;

            public System.Collections.Generic.List<GkXm> GkXmList
            {
                get
                {
                    return _gkXmList;
                }
                set { _gkXmList = value; }
            }
        }

        /// <summary>
        /// A catalog entry with a caption, a filter id, a speciality name and optional child
        /// entries.
        /// </summary>
        public class GcgkCatalogItem
        {
            public string Capation { get; set; }
            public string FilterId { get; set; }
            public string ZyMc { get; set; }

            private System.Collections.Generic.List<GcgkCatalogItem> _catalogItems;
            public System.Collections.Generic.List<GcgkCatalogItem> CatalogItems
            {
                get
                {
                    return _catalogItems;
                }
                set { _catalogItems = value; }
            }
        }

        /// <summary>
        /// Pairs a caption with its list of GkXm items.
        /// </summary>
        public class ZyItem
        {
            public string Caption
            {
                get;
                set;
            }

            private System.Collections.Generic.List<GkXm> _gkXmList;
            public System.Collections.Generic.List<GkXm> GkXmList
            {
                get
                {
                    return _gkXmList;
                }

                set
                {
                    _gkXmList = value;
                }
            }
        }

        /// <summary>
        /// Binds GcgkItems to tvProjectInfos and filters it according to the selected catalog node.
        /// The root tag clears the "completegc" filter. A Catalog tag takes the text between the
        /// full-width brackets: "（2.B）水闸" gives "2.B". Nodes whose text has no "（" and nodes with
        /// other tags change nothing but the binding.
        /// </summary>
        private void OnFocusedNodeChanged(System.Windows.Forms.TreeNode curNode)
        {

            if (curNode != null && curNode.Tag != null)
            {
                tvProjectInfos.RootValue = GcgkItems;
                //指定专业的名称
                const string specialityStr = "指定专业";
                // Passed to ZhidingzhuanyeFilter for Rationspeciality6.
                string[] lostZhidingZyGclbs = new[] { "渠道工程", "专业渠道工程", "水渠工程", "渠系工程" };
                switch (curNode.Tag)
                {
                    case GcgkCatalogTagEnum.GcgkRoot:
                        GcgkItems.Filter("completegc", string.Empty);
                        break;
                    case GcgkCatalogTagEnum.Catalog:
                        string key = curNode.Text;
                        if (key.IndexOf("（", StringComparison.Ordinal) >= 0)
                        {

                            int gclbBeginIndex = key.IndexOf("（", StringComparison.Ordinal);
                            // Text that has "（" but no "）" gives a negative length, and Substring
                            // then throws.
                            int gclbEndIndex = key.IndexOf("）", StringComparison.Ordinal);
                            string gcbh = key.Substring(gclbBeginIndex + 1, gclbEndIndex - gclbBeginIndex - 1);
                            // Maps the current ration to a marker letter, with '0' for rations not
                            // listed. When the marker appears anywhere in the number, the last
                            // character is removed: with Rationspeciality13, "3I" becomes "3".
                            // Under '0', "10" becomes "1", while "2.B" is left unchanged.
                            char specialitychar = _doc.CurRationspeciality == "Qdgf_Item_Rationspeciality13" ? 'I' : _doc.CurRationspeciality == "Qdgf_Item_Rationspeciality10" ? 'J' : _doc.CurRationspeciality == "Qdgf_Item_Rationspeciality8" ? 'H' : _doc.CurRationspeciality == "Qdgf_Item_Rationspeciality12" ? 'H' : _doc.CurRationspeciality == "Qdgf_Item_Rationspeciality15" ? 'H' : _doc.CurRationspeciality == "Qdgf_Item_Rationspeciality16" ? 'H' : '0';
                            if (gcbh.Contains(specialitychar))
                            {
                                gcbh = gcbh.Substring(0, gcbh.Length - 1);
                            }
                            string zylb1 = "";
                            // Keywords in the node text override the category, and the first match
                            // wins. Without a match the category comes from GetZylb, which gives
                            // "" for rations it does not list.
                            if (curNode.Text.Contains("堤防"))
                            {
                                zylb1 = "堤防工程";
                            }
                            else if (curNode.Text.Contains("档潮堤"))
                            {
                                zylb1 = "防潮堤工程";
                            }
                            else if (curNode.Text.Contains("潮水导流"))
                            {
                                zylb1 = "潮水导流工程";
                            }
                            else if (curNode.Text.Contains("渠系"))
                            {
                                zylb1 = "渠系建筑物";
                            }
                            string zylb = zylb1 == "" ? GetZylb(_doc.CurRationspeciality) : zylb1;


                            if (GcgkItems.Filter("dwgcRepropertied", x =>
                            {
                                // Items whose xish contains "归并" are rejected before any other
                                // test.
                                var val = !x.xish.Contains("归并");
                                if (!val)
                                    return val;
                                // Nodes whose text has "检测评定" or "指定专业" accept every remaining
                                // item.
                                if (curNode.Text.Contains("检测评定"))
                                {
                                    return true;
                                }
                                if (curNode.Text.Contains(specialityStr))
                                    return true;
                                // For Rationspeciality6, an item passes either
                                // ZhidingzhuanyeFilter or a match of its zylb against GetGclb,
                                // which receives the parsed number and whether the text contains
                                // "二:".
                                if (_doc.CurRationspeciality == "Qdgf_Item_Rationspeciality6")
                                {

                                    //施工导流中无堤防专业
                                    if (ZhidingzhuanyeFilter(x, gclbBeginIndex, lostZhidingZyGclbs))
                                    {
                                        return true;
                                    }

                                    return (x.zylb == GetGclb(zylb, gcbh, curNode.Text.Contains("二:")));
                                }
                                else if (_doc.CurRationspeciality == "Qdgf_Item_Rationspeciality14")
                                {
                                    // Rationspeciality14 rejects every item.
                                    if (x.specialityStanderFeatureInfo == null)
                                        return false;
                                    return false;
                                }
                                else if (_doc.CurRationspeciality == "Qdgf_Item_Rationspeciality9")
                                {
                                    if (x.specialityStanderFeatureInfo == null)
                                        return false;

                                    if (string.IsNullOrWhiteSpace(x.specialityStanderFeatureInfo.GlDlmc))
                                        return false;
                                    if (string.Equals(x.specialityStanderFeatureInfo.GlDlmc, "林区公路(等外公路)"))
                                    {
                                        if (curNode.Text.Contains("林区公路"))
                                            return true;
                                        return false;
                                    }
                                    if (curNode.Text.Contains("林区公路"))
                                        return false;
                                    if (string.Equals(x.specialityStanderFeatureInfo.GlDlmc, "县乡公路"))
                                    {
                                        if (curNode.Text.Contains("县乡公路"))
                                            return true;
                                        return false;
                                    }
                                    if (curNode.Text.Contains("县乡公路"))
                                        return false;
                                    if (string.Equals(x.specialityStanderFeatureInfo.GlDlmc, "省级公路"))
                                    {
                                        if (curNode.Text.Contains("省级公路"))
                                            return true;
                                        return false;
                                    }
                                    if (curNode.Text.Contains("省级公路"))
                                        return false;
                                    if (string.Equals(x.specialityStanderFeatureInfo.GlDlmc, "省际公路"))
                                    {
                                        if (curNode.Text.Contains("省际公路"))
                                            return true;
                                        return false;
                                    }
                                    if (curNode.Text.Contains("省际公路"))
                                        return false;
                                    if (string.Equals(x.specialityStanderFeatureInfo.GlDlmc, "国家高速公路"))
                                    {
                                        if (curNode.Text.Contains("国家高速公路"))
                                            return true;
                                        return false;
                                    }
                                    if (curNode.Text.Contains("国家高速公路"))
                                        return false;
                                    if (string.Equals(x.specialityStanderFeatureInfo.GlDlmc, "国道") == false
                                        && string.Equals(x.specialityStanderFeatureInfo.GlDlmc, ModelViewResource.GwcDlmc) == false
                                        )
                                    {
                                        if (curNode.Text.Contains("其他公路"))
                                            return true;

                                        return false;
                                    }
                                    if (curNode.Text.Contains("其他公路"))
                                        return false;
                                    // "特大桥" is tested before "大桥", and "特长隧道" before "长隧道",
                                    // because Contains("大桥") also matches "特大桥" and would send
                                    // such nodes to the wrong size.
                                    if (curNode.Text.Contains("特大桥"))
                                    {
                                        if (string.Equals(x.specialityStanderFeatureInfo.GlDlmc, "国道") || string.Equals(x.specialityStanderFeatureInfo.GlDlmc, ModelViewResource.GwcDlmc))
                                        {
                                            if (string.Equals(x.specialityStanderFeatureInfo.TDQId, "特大桥"))
                                                return true;
                                            return false;
                                        }
                                        return false;
                                    }
                                    if (curNode.Text.Contains("大桥"))
                                    {
                                        if (string.Equals(x.specialityStanderFeatureInfo.GlDlmc, "国道") || string.Equals(x.specialityStanderFeatureInfo.GlDlmc, ModelViewResource.GwcDlmc))
                                        {
                                            if (string.Equals(x.specialityStanderFeatureInfo.TDQId, "大桥"))
                                                return true;
                                            return false;
                                        }
                                        return false;
                                    }
                                    if (curNode.Text.Contains("中桥"))
                                    {
                                        if (string.Equals(x.specialityStanderFeatureInfo.GlDlmc, "国道") || string.Equals(x.specialityStanderFeatureInfo.GlDlmc, ModelViewResource.GwcDlmc))
                                        {
                                            if (string.Equals(x.specialityStanderFeatureInfo.TDQId, "中桥"))
                                                return true;
                                            return false;
                                        }
                                        return false;
                                    }
                                    if (curNode.Text.Contains("小桥"))
                                    {
                                        if (string.Equals(x.specialityStanderFeatureInfo.GlDlmc, "国道") || string.Equals(x.specialityStanderFeatureInfo.GlDlmc, ModelViewResource.GwcDlmc))
                                        {
                                            if (string.Equals(x.specialityStanderFeatureInfo.TDQId, "小桥"))
                                                return true;
                                            return false;
                                        }
                                        return false;
                                    }
                                    if (curNode.Text.Contains("特长隧道"))
                                    {
                                        if (string.Equals(x.specialityStanderFeatureInfo.GlDlmc, "国道") || string.Equals(x.specialityStanderFeatureInfo.GlDlmc, ModelViewResource.GwcDlmc))
                                        {
                                            if (string.Equals(x.specialityStanderFeatureInfo.TDQId, "特长隧道"))
                                                return true;
                                            return false;
                                        }
                                        return false;
                                    }
                                    if (curNode.Text.Contains("长隧道"))
                                    {
                                        if (string.Equals(x.specialityStanderFeatureInfo.GlDlmc, "国道") || string.Equals(x.specialityStanderFeatureInfo.GlDlmc, ModelViewResource.GwcDlmc))
                                        {
                                            if (string.Equals(x.specialityStanderFeatureInfo.TDQId, "长隧道"))
                                                return true;
                                            return false;
                                        }
                                        return false;
                                    }
                                    if (curNode.Text.Contains("中隧道"))
                                    {
                                        if (string.Equals(x.specialityStanderFeatureInfo.GlDlmc, "国道") || string.Equals(x.specialityStanderFeatureInfo.GlDlmc, ModelViewResource.GwcDlmc))
                                        {
                                            if (string.Equals(x.specialityStanderFeatureInfo.TDQId, "中隧道"))
                                                return true;
                                            return false;
                                        }
                                        return false;
                                    }
                                    if (curNode.Text.Contains("短隧道"))
                                    {
                                        if (string.Equals(x.specialityStanderFeatureInfo.GlDlmc, "国道") || string.Equals(x.specialityStanderFeatureInfo.GlDlmc, ModelViewResource.GwcDlmc))
                                        {
                                            if (string.Equals(x.specialityStanderFeatureInfo.TDQId, "短隧道"))
                                                return true;
                                            return false;
                                        }
                                        return false;
                                    }
                                    if (curNode.Text.Contains("沥青"))
                                    {
                                        if (string.Equals(x.specialityStanderFeatureInfo.GlDlmc, "国道") || string.Equals(x.specialityStanderFeatureInfo.GlDlmc, ModelViewResource.GwcDlmc))
                                        {
                                            if (string.Equals(x.specialityStanderFeatureInfo.LQMHLQJGFS, "沥青"))
                                                return true;
                                            return false;
                                        }
                                        return false;
                                    }
                                    // "水泥" accepts every national-road item whose pavement is not
                                    // "沥青". Text with none of these keywords falls through to the
                                    // category test below.
                                    if (curNode.Text.Contains("水泥"))
                                    {
                                        if (string.Equals(x.specialityStanderFeatureInfo.GlDlmc, "国道") || string.Equals(x.specialityStanderFeatureInfo.GlDlmc, ModelViewResource.GwcDlmc))
                                        {
                                            if (string.Equals(x.specialityStanderFeatureInfo.LQMHLQJGFS, "沥青"))
                                                return false;
                                            return true;
                                        }
                                        return false;
                                    }
                                }

                                // For Rationspeciality1, a node whose text contains "合并单元工程" asks
                                // GetGclb for the merged-unit category. Every node here passes an
                                // empty number.
                                bool isGczhPdj = false;
                                if (_doc.CurRationspeciality == "Qdgf_Item_Rationspeciality1"
                                    && _doc.CurRationspeciality == "Qdgf_Item_Rationspeciality1")
                                    isGczhPdj = curNode.Text.Contains("合并单元工程");
                                return x.zylb == GetGclb(zylb, "", isGczhPdj);
                            }))
                            {
                                // Runs only when Filter returns true, and writes the MC text of
                                // the filtered "dwgcRepropertied" items into the tree list.
                                tvProjectInfos.SetTreeListNodeText<Model.Dwgc>(GcgkItems.Get("dwgcRepropertied"), tvProjectInfos, "MC");
                            }

                            tvProjectInfos.ExpandAll();


                        }
                        break;
                }
            }



        }

        #region 获取分局

        private void tvArea_DoubleClick(object sender, EventArgs e)
        {
            if (tvArea.SelectedNode == null || tvArea.SelectedNode.Tag is Document || tvArea.SelectedNode.Tag == null|| !(tvArea.SelectedNode.Tag is XElement))
                return;
        }
        #endregion
        /// <summary>
        /// Cells of items whose clsx is "区域", and cells of nodes without a GcgkItem tag, keep their
        /// default editor. Only Value1 through Value4 are switched: they get the popup when the
        /// item is optional (IsPotional "1" or sfbt "0") and has a completegc value, and the text
        /// editor otherwise.
        /// </summary>
        private void tvProjectInfos_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Node.Tag is RaldaZa.QD2013.Model.GcgkItem && (e.Node.Tag as RaldaZa.QD2013.Model.GcgkItem).clsx == "区域")
            {
                return;
            }
            GcgkItem item = e.Node.Tag as GcgkItem;
            if (item == null)
                return;
            string ss = e.Column.FieldName;
            if (ss == "Value1" || ss == "Value2" || ss == "Value3" || ss == "Value4")
            {
                if ((item.IsPotional == "1" || item.sfbt == "0") && !string.IsNullOrWhiteSpace(item.completegc))
                {
                    e.RepositoryItem = spanEdit1;
                }
                else
                {
                    e.RepositoryItem = repositoryItemTextEdit1;
                }
            }

        }

        /// <summary>
        /// Wraps the indicator text only for rows bound to a GcgkItem.
        /// </summary>
        private void tvProjectInfos_CustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e)
        {

            if (e.Node.Tag is GcgkItem)
            {
                e.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            }
        }


        private void tvOverviewDirectory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            OnFocusedNodeChanged(e.Node);
        }

        /// <summary>
        /// GetGcgkRootNode runs even when tv is null, so tvProjectInfos is rebound to Jbxx in every
        /// case. With a tree, the root replaces its nodes and is selected, and the resize handler
        /// is attached and invoked once so the layout is set before the tree expands.
        /// </summary>
        public void BandGcgkInfo(TreeView tv, cxTreeList tl, Document doc)
        {
            Func<XElement, TreeNode> fun = x =>
            {
                if (x.Name == XmlConst.GCGKMessage)
                    return GetGcgkRootNode(doc);
                return null;
            };
            TreeNode rootNode = GetGcgkRootNode(doc);
            if (tv != null)
            {
                tv.Nodes.Clear();
                tv.Nodes.Add(rootNode);
                tv.SelectedNode = rootNode;
                tvProjectInfos.Risize += TlGcgkOnRisize;
                TlGcgkOnRisize(tvProjectInfos, null);
                tvProjectInfos.ExpandAll();
            }
        }

        /// <summary>
        /// Maps a ration to a project category name. Rationspeciality15 and 16 both give "泵站工程",
        /// and any unlisted ration gives "".
        /// </summary>
        private string GetZylb(string ration)
        {
            if (ration == "Qdgf_Item_Rationspeciality1")
            {
                return "枢纽工程";
            }
            if (ration == "Qdgf_Item_Rationspeciality2")
            {
                return "水库工程";
            }
            if (ration == "Qdgf_Item_Rationspeciality13")
            {
                return "施工导流工程";
            }
            if (ration == "Qdgf_Item_Rationspeciality12")
            {
                return "水闸工程";
            }
            if (ration == "Qdgf_Item_Rationspeciality15")
            {
                return "泵站工程";
            }
            if (ration == "Qdgf_Item_Rationspeciality16")
            {
                return "泵站工程";
            }
            if (ration == "Qdgf_Item_Rationspeciality10")
            {
                return "堤防工程";
            }
            if (ration == "Qdgf_Item_Rationspeciality6")
            {
                return "渠道工程";
            }
            return "";
        }

        /// <summary>
        /// Sums jsgzzj over the document's units. Because &amp;&amp; binds tighter than ||, the
        /// empty-Guid check guards only the gclb comparison. For example, units in gclb with 10 and
        /// 5 plus a unit in otherGclbs with 3 give 18. A null doc gives 0.
        /// </summary>
        private double CollectGczj(Document doc, string gclb, string otherGclbs = "")
        {
            double je = 0.0;
            if (doc != null)
            {
                doc.ForEach(dwgc =>
                {
                    if (dwgc.zylb != Guid.Empty.ToString() && dwgc.zylb == gclb || (otherGclbs != "" && dwgc.zylb == otherGclbs))
                    {
                        je += dwgc.jsgzzj;
                    }
                });
            }
            return je;
        }

        /// <summary>
        /// Disposes the designer components only when disposing is true, then defers to the base
        /// view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
