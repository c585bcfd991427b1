/*
 * Lets the user tick items in the bill-quantity form's project lists and copy them into newly
 * added projects. There is one shared instance. InitAndShow stores the IAddXmCopy interface, then
 * runs tlv_DoubleClick to rebuild the catalog tree from the current document and reset the match
 * options, and only then shows the form. The radio-button handlers write match flags into the
 * interface's CopyToModel, and Rdbtnclick recomputes those flags from whichever button is checked.
 * btnOK_Click adds one new project per ticked list, copies a few flags onto destination elements
 * of the same name, appends the items with CopyView2Doc, and hands the active projects to
 * AssembleWork.RecallDJ. Closing the form disposes the shared instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Core.Base;
using RaldaZa.UIControl;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.BillQuantity
{

    public partial class CopyProjectDataForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the list returned by GoldXmLists while btnOK_Click and button1_Click clear it and
        /// add new projects to it. At the end of btnOK_Click it is replaced by a new list of the
        /// XmItem of every active project.
        /// </summary>
        private List<RaldaZa.QD2013.Model.XmItem> xmlist;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private RaldaZa.UIControl.cxSplitter cxSplitter1;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// Read into isRepCljg by btnOK_Click and passed on to CopyView2Doc.
        /// </summary>
        private System.Windows.Forms.CheckBox chkIsRepCljg;
        private System.Windows.Forms.CheckBox chkIsWjtz;
        /// <summary>
        /// Checked by default; its state reaches CopyView2Doc as isCopyGcl and decides whether item
        /// quantities are kept or set to 0.
        /// </summary>
        private System.Windows.Forms.CheckBox chkIsCopyGcl;
        private System.Windows.Forms.CheckBox chkAllowdoubleclk;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Read by Band: when checked, CheckCodeTreeNode is applied to the matched node itself,
        /// otherwise to its first child; 添加 is checked by default.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonInsert;
        private System.Windows.Forms.RadioButton radioButtonAdd;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        /// <summary>
        /// Catalog tree rebuilt by tlv_DoubleClick; its selection feeds ActiveCatalog and, through
        /// tvCatalogs_AfterSelect, XmCopyIntf.Catalog.
        /// </summary>
        private System.Windows.Forms.TreeView tvCatalogs;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;
        /// <summary>
        /// The three match radio buttons; Rdbtnclick reads them in the order 分部分项, 技术措施, 计日工 to
        /// choose one CopyCondition.
        /// </summary>
        private System.Windows.Forms.RadioButton rdbtnjrg;
        private System.Windows.Forms.RadioButton rdbtnjscs;
        private System.Windows.Forms.RadioButton rdbtnfbfx;
        /// <summary>
        /// Item tree with check boxes; Band binds it to a list of CheckedElement, and its numeric
        /// column field names are the codes GetNodeValueBase maps.
        /// </summary>
        private RaldaZa.UIControl.cxTreeList tlv;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnMC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;

        public CopyProjectDataForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives column "1" (编号) as indicator text only for parent nodes whose value is non-empty;
        /// leaf nodes, null or empty values, and an unbound tree all give null.
        /// </summary>
        private string DoGetIndicatorDrawedString(TreeListNode node)
        {
            if (this.tlv.DataSource == null) return null;
            object nodeValue = node.GetNodeValue("1");
            if (node.HasChildren && nodeValue != null && (nodeValue.ToString() != ""))
            {
                return nodeValue.ToString();
            }

            return null;
        }

        /// <summary>
        /// Created by InitAndShow and disposed and reset to null in CopyProjectDataForm_FormClosed,
        /// so it is null while no form is open.
        /// </summary>
        private static CopyProjectDataForm _goldCopyProjectDataForm = null;
        public static CopyProjectDataForm GoldCopyProjectDataForm
        {
            get
            {
                return _goldCopyProjectDataForm;
            }
        }
        /// <summary>
        /// Reuses the shared form if one is open, so a second call only swaps the interface and
        /// rebuilds the trees. The interface is set before tlv_DoubleClick because that method
        /// reads CopyToModel and the document through it.
        /// </summary>
        public static void InitAndShow(IAddXmCopy xmCopyIntf)
        {

            if (_goldCopyProjectDataForm == null)
                _goldCopyProjectDataForm = new CopyProjectDataForm();
            _goldCopyProjectDataForm.XmCopyIntf = xmCopyIntf;
            // Called with null arguments only to rebuild the catalog tree and reset the match
            // options.
            _goldCopyProjectDataForm.tlv_DoubleClick(null, null);
            _goldCopyProjectDataForm.Show();
        }

        /// <summary>
        /// Supplies the bill-quantity form, its lists and document, the CopyToModel and the target
        /// catalog; the handlers dereference it, so it must be set before the form is used.
        /// </summary>
        private IAddXmCopy _xmCopyIntf;
        public IAddXmCopy XmCopyIntf
        {
            get { return _xmCopyIntf; }
            set { _xmCopyIntf = value; }
        }
        RaldaZa.QD2013.Model.Document _doc;
        /// <summary>
        /// Forwards to XmCopyIntf, so reading it throws while no interface is set.
        /// </summary>
        public BillQuantityForm View { get { return this.XmCopyIntf.IBillquantitform; } }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The list object from GoldXmLists is cleared, then receives each project added below.
            xmlist = this.XmCopyIntf.IBillquantitform.GoldXmLists;
            xmlist.Clear();
            List<XmList2> xmlists = this.XmCopyIntf.IBillquantitform.xmlists;
            // The options are read once, so every ticked list is copied with the same choices.
            bool isRepCljg = this.chkIsRepCljg.Checked;
            bool isWjtz = this.chkIsWjtz.Checked;
            bool isCopyGcl = chkIsCopyGcl.Checked;

            foreach (var item in xmlists)
            {
                // Only ticked lists are copied, and each one gets its own new project.
                if (item.isChecked)
                {
                    // Clears both relate flags on every child of every element before NewXmlList
                    // builds the source copy from this list.
                    item.elementList.List.ForEach(p =>
                    {
                        p.List.ForEach(p2 => p2.IsDjIjsRellateElement = false);
                        p.List.ForEach(p2 => p2.IsDjSjsRellateElement = false);
                    });

                    // The new project is named after the list's first element, so an empty element
                    // list throws here.
                    XmItem xmitem = this.XmCopyIntf.IBillquantitform.AddNewXm(item.elementList.List[0].Name);
                    xmlist.Add(xmitem);

                    XmList source = null;

                    MemoryStreamExt qdMemoryStreamExt = new MemoryStreamExt();
                    // source is produced from item.elementList through a fresh stream; the loop
                    // below reads its elements but takes the flag values from the original list.
                    source = item.elementList.NewXmlList(qdMemoryStreamExt);

                    XmList dest = xmitem.XmItems;
                    // Finds the wrapper whose ID matches the new project's list; if none is found,
                    // the flag copy is skipped for every element.
                    XmList2 destXmList2 = this.XmCopyIntf.IBillquantitform.xmlists.Where(t => t.ID == dest.ID).FirstOrDefault();
                    // Moves the match radio buttons to the list's stored condition before its
                    // items are copied.
                    this.CheckCondition(item);
                    foreach (var element in source.List.Where(p => p.IsGcdlElement))
                    {
                        if (destXmList2 == null) continue;
                        var list = destXmList2.elementList.List.Where(p => p.Name == element.Name);
                        // A name found more than once in the destination is skipped, because no
                        // single target element can be chosen.
                        if (list.Count() > 1) continue;
                        RaldaZa.QD2013.Model.Element destElement = list.FirstOrDefault();
                        if (destElement != null)
                        {
                            // listitem is found in the original list by the same IsGcdlElement and
                            // name test that selected element from its copy.
                            XmList ark = item.elementList;
                            var listitem = ark.List.Where(p => p.IsGcdlElement && p.Name == destElement.Name).FirstOrDefault();
                            destElement.IsDjJgclYes = listitem.IsDjJgclYes;
                            destElement.IsDjSafeYes = listitem.IsDjSafeYes;
                            destElement.IsDjJgclxishuYes = listitem.IsDjJgclxishuYes;
                        }
                    }
                    // Runs after the flag copy and appends the copied items to the new project's
                    // XmItems.
                    CopyView2Doc(source, xmitem.XmItems, isRepCljg, isWjtz, null, isCopyGcl);
                }
            }
            // Collects every list whose ActiveFlag is set, whether or not it was copied just now,
            // and passes these projects to RecallDJ together with the document's current catalog.
            xmlist = xmlists.FindAll(p => p.XmList.ActiveFlag).Select(p => p.XmList.Xm).ToList();
            var document = this.XmCopyIntf.IBillquantitform.iDocument;
            RaldaZa.QD2013.BillQuantity.InteropClass.AssembleWork.RecallDJ(document, document.CurrentCatalog, xmlist, null);
        }

        /// <summary>
        /// 清空: empties the GoldXmLists list without changing the trees or the option check boxes.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            xmlist = this.XmCopyIntf.IBillquantitform.GoldXmLists;
            xmlist.Clear();
        }



        /// <summary>
        /// Gives null for an empty tree, for no selection, or for a node with image index 2, which
        /// is the level whose tags ReBuildCatalog replaces with a new Fxgc.
        /// </summary>
        public GcCatalog ActiveCatalog
        {
            get
            {
                if (this.tvCatalogs.Nodes.Count > 0 && this.tvCatalogs.SelectedNode != null && this.tvCatalogs.SelectedNode.ImageIndex != 2)
                {
                    return (GcCatalog)this.tvCatalogs.SelectedNode.Tag;
                }
                return null;
            }
        }

        /// <summary>
        /// Opens the file read-only and shared through the XmlReportFile factory, parses it into a
        /// new Document, and copies the file flags and header keys onto it.
        /// </summary>
        private Document LoadDoc(string fileName)
        {
            Document doc = new Document();
            RaldaZa.TaskSet.TaskProgressReport progressReport = new RaldaZa.TaskSet.TaskProgressReport();
            // Progress events are received and ignored.
            progressReport.OnProgressReport += new IOEventHandler((p, e) =>
            {
            });
            IFileFactory fileFactory = FileFactoryFinder.GetFileFactory(CxFileType.XmlReportFile.ToString());
            fileFactory.ProgressReport = progressReport;
            IFileRead fileRead = fileFactory.OpenFile(fileName, CxOpenFileType.ReadOnly, CxFileShare.Shared);
            DocumentStream qdMemoryStream = new DocumentStream() { IsReadOnly = false };
            // The whole document data goes into the stream first; ToStringAll then gives the text
            // that LoadXml parses.
            qdMemoryStream.Write(fileRead.GetDocumentData());
            try
            {
                doc.LoadXml(qdMemoryStream.ToStringAll());
            }
            catch (Exception ex)
            {
                // Only the parse is guarded; a parse error shows the exception text with a request
                // to repair the file, and null is returned.
                CommonOperate.ShowErrorBox(ex.ToString() + "\r\n" + "请修复文件后打开！");
                return null;
            }
            // The format, version, name, path and header keys are set only after a successful
            // parse.
            doc.FileFormat = FileType.Xml;
            doc.FileVersion = fileRead.FileVersion;
            doc.Name = System.IO.Path.GetFileName(fileName);
            doc.FilePath = fileName;
            doc.IsNewFile = false;
            doc.IsReadOnly = fileRead.IsReadOnly;
            doc.UCodeKey = fileRead.Header.QDHeaderItem.UCodeKey;
            doc.UserID = fileRead.Header.QDHeaderItem.UserID;
            doc.MachineKey = fileRead.Header.QDHeaderItem.MachineKey;
            doc.CreateIdentifier = fileRead.Header.QDHeaderItem.CreateIdentifier;
            return doc;
        }

        /// <summary>
        /// Binds the document's XmLists to tlv and expands every node; a null document leaves the
        /// tree as it was.
        /// </summary>
        private void BandTree(Document document)
        {
            if (document == null)
                return;
            cxTreeList treeList = this.tlv;

            XmList elementList = document.XmLists;
            this.Band(treeList, elementList);
            treeList.ExpandAll();
        }

        /// <summary>
        /// Binds elementList.List to the tree, then walks the nodes. Under parent nodes named 建筑工程
        /// or 单位工程, or under any parent while the selected catalog node has image index 8, it calls
        /// CheckCodeTreeNode once for each element in the whole list that has more than one child,
        /// passing the element's IsChecked text. doLoopNodes tests depths 0, 2, 4 and so on, and
        /// loopNodes passes through the depths between them.
        /// </summary>
        private void Band(cxTreeList treeList, XmList elementList)
        {
            // An empty list returns before DataSource is set, so the tree keeps its previous
            // binding.
            if (elementList.List.Count <= 0) return;

            List<CheckedElement> list = elementList.List;
            treeList.DataSource = list;

            Action<TreeListNode, IList> fun = (treeListNode, elements) =>
            {
                for (int i = 0; i < elements.Count; i++)
                {
                    CheckedElement element = (CheckedElement)elements[i];
                    // Elements with zero or one child are skipped.
                    if (element.List.Count <= 1) continue;
                    treeList.CheckCodeTreeNode(treeListNode, element, element.IsChecked.ToString());
                }
            };
            // Starts as null so that doLoopNodes can refer to it; the two lambdas then call each
            // other recursively.
            Action<TreeListNodes> loopNodes = null;
            Action<TreeListNodes> doLoopNodes = (nodes) =>
            {
                foreach (TreeListNode node in nodes)
                {
                    var nodeValue = node.GetNodeValue("Name").ToString();
                    if (node.HasChildren && nodeValue == "建筑工程")
                    {
                        // The same list is applied whichever node matched; only the target node
                        // changes with the 插入/添加 choice.
                        if (radioButtonInsert.Checked)
                            fun(node, list);
                        else
                            fun(node.Nodes[0], list);
                    }
                    else if (node.HasChildren && (nodeValue == "单位工程" || (this.tvCatalogs.SelectedNode != null && this.tvCatalogs.SelectedNode.ImageIndex == 8)))
                    {
                        if (radioButtonInsert.Checked)
                            fun(node, list);
                        else
                            fun(node.Nodes[0], list);
                    }
                    if (node.HasChildren) loopNodes(node.Nodes);
                }
            };
            loopNodes = (nodes) =>
            {
                foreach (TreeListNode node in nodes)
                {
                    if (node.Nodes.Count != 0)
                        doLoopNodes(node.Nodes);
                    else
                    {
                        var nodeValue = node.GetNodeValue("Name").ToString();
                        if (node.HasChildren && (nodeValue == "单位工程" || this.tvCatalogs.SelectedNode.ImageIndex == 8))
                        {
                            if (radioButtonInsert.Checked)
                                fun(node, list);
                            else
                                fun(node.Nodes[0], list);
                        }
                    }
                }
            };
            doLoopNodes(treeList.Nodes);
        }
        /// <summary>
        /// Walks node and all its descendants. Each node with image index 2 gets a new Fxgc as its
        /// Tag, with IsCatalogOrWork false and catalog's Work. Other nodes keep their tags, but
        /// their children are still visited.
        /// </summary>
        public void ReBuildCatalog(TreeNode node, GcCatalog catalog)
        {
            if (node.ImageIndex == 2)
            {

                GcCatalog newCatalog = new Fxgc();
                newCatalog.IsCatalogOrWork = false;
                newCatalog.Work = catalog.Work;
                node.Tag = newCatalog;
            }

            foreach (TreeNode newNode in node.Nodes)
            {
                this.ReBuildCatalog(newNode, catalog);
            }

        }

        /// <summary>
        /// Takes the element from e.Element when there is no node, otherwise from the node's Tag;
        /// if no Element is found, e.Value is left unset.
        /// </summary>
        protected void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            Element element = e.Node == null ? e.Element : e.Node.Tag as Element;
            if (element == null)
                return;
            e.Value = GetNodeValueBase(element, e.FieldName);
        }
        /// <summary>
        /// Numeric field names 0 to 7 map in order to Xh, Code, Name, the DW field, Qty, dj, hj and
        /// Remark; for example "4" gives Qty. Other names go to the second switch, and unknown
        /// names give null.
        /// </summary>
        private object GetNodeValueBase(Element element, string fieldname)
        {
            int num = -1;
            // TryParse leaves 0 on failure, which would select Xh; resetting num to -1 sends text
            // names such as "koujian" to the second switch.
            if (!int.TryParse(fieldname, out num)) num = -1;
            switch (num)
            {
                case 0:
                    return element.Xh;
                case 1:
                    return element.Code;
                case 2:
                    return element.Name;
                case 3:
                    return element.GetFieldAsString("DW");
                case 4:
                    return element.Qty;
                case 5:
                    return element.dj;
                case 6:
                    return element.hj;
                case 7:
                    return element.Remark;
            }
            switch (fieldname)
            {
                case "isMarked1":
                    return element.IsMarkFlag;
                case "koujian":
                    return element.IsKouJianDelete();
                case "xishuan":
                    return element.IsXiShuNotNull();
            }
            return null;
        }

        /// <summary>
        /// 分部分项: sets the FxFb condition and derives each match flag from its bits. The start-word
        /// or hit-word keyword is taken from tbStartWord only when one of those bits is present.
        /// Rdbtnclick then recomputes the main flags from the checked radio button.
        /// </summary>
        private void rdbtnfbfx_Click(object sender, EventArgs e)
        {
            if (this.XmCopyIntf == null)
                return;
            CopyToModel model = this.XmCopyIntf.CopyToModel;
            model.Condition = CopyCondition.FxFb;
            // A flag becomes true only when every bit of that CopyCondition value is present. For
            // example, if FxFb held the Code and Name bits but not Unit, IsCodeEquation and
            // IsNameEquation would be true and IsUnitEquation false.
            model.IsCodeEquation = (model.Condition & CopyCondition.Code) == CopyCondition.Code;
            model.IsNameEquation = (model.Condition & CopyCondition.Name) == CopyCondition.Name;
            model.IsUnitEquation = (model.Condition & CopyCondition.Unit) == CopyCondition.Unit;
            model.IsExpEquation = (model.Condition & CopyCondition.NoExpr) == CopyCondition.NoExpr;
            model.IsToolMaterEquation = false;

            model.IsStartWordEquation = (model.Condition & CopyCondition.StartWord) == CopyCondition.StartWord;
            // When no keyword bit is set, KeyWord keeps its earlier value.
            if (model.IsStartWordEquation)
                model.KeyWord = this.tbStartWord.Text.ToU16();

            model.IsHitWordEquationForName = (model.Condition & CopyCondition.HitWordForName) == CopyCondition.HitWordForName;
            model.IsHitWordEquationForCode = (model.Condition & CopyCondition.HitWordForCode) == CopyCondition.HitWordForCode;
            if (model.IsHitWordEquationForName || model.IsHitWordEquationForCode)
                model.KeyWord = this.tbStartWord.Text.ToU16();

            model.IsThreeMatchEquation = (model.Condition & CopyCondition.ThreeFullMatch) == CopyCondition.ThreeFullMatch;
            this.Rdbtnclick();
        }

        /// <summary>
        /// 技术措施: uses JscsFb with code matching off, and takes the keyword from tbStartWord only
        /// when the tool-material bit is present.
        /// </summary>
        private void rdbtnjscs_Click(object sender, EventArgs e)
        {
            if (this.XmCopyIntf == null)
                return;
            CopyToModel model = this.XmCopyIntf.CopyToModel;
            model.Condition = CopyCondition.JscsFb;
            model.IsExpEquation = true;
            model.IsCodeEquation = false;
            model.IsNameEquation = (model.Condition & CopyCondition.Name) == CopyCondition.Name;
            model.IsUnitEquation = (model.Condition & CopyCondition.Unit) == CopyCondition.Unit;
            model.IsExpEquation = (model.Condition & CopyCondition.NoExpr) == CopyCondition.NoExpr;
            model.IsToolMaterEquation = (model.Condition & CopyCondition.ToolMaterKeyWord) == CopyCondition.ToolMaterKeyWord;
            if (model.IsToolMaterEquation)
                model.KeyWord = this.tbStartWord.Text.ToU16();

            model.IsThreeMatchEquation = (model.Condition & CopyCondition.ThreeFullMatch) == CopyCondition.ThreeFullMatch;
            this.Rdbtnclick();
        }

        /// <summary>
        /// 计日工: uses NoExpr alone, so IsExpEquation is always true and the other flags depend on
        /// the bits they share with NoExpr.
        /// </summary>
        private void rdbtnjrg_Click(object sender, EventArgs e)
        {
            if (this.XmCopyIntf == null)
                return;
            CopyToModel model = this.XmCopyIntf.CopyToModel;
            model.Condition = CopyCondition.NoExpr;
            model.IsCodeEquation = (model.Condition & CopyCondition.Code) == CopyCondition.Code;
            model.IsNameEquation = (model.Condition & CopyCondition.Name) == CopyCondition.Name;
            model.IsUnitEquation = (model.Condition & CopyCondition.Unit) == CopyCondition.Unit;
            model.IsExpEquation = (model.Condition & CopyCondition.NoExpr) == CopyCondition.NoExpr;
            model.IsToolMaterEquation = (model.Condition & CopyCondition.ToolMaterKeyWord) == CopyCondition.ToolMaterKeyWord;
            if (model.IsToolMaterEquation)
                model.KeyWord = this.tbStartWord.Text.ToU16();

            model.IsThreeMatchEquation = (model.Condition & CopyCondition.ThreeFullMatch) == CopyCondition.ThreeFullMatch;
            this.Rdbtnclick();
        }

        /// <summary>
        /// Rebuilds Condition from the checked radio button and recomputes the code, name, unit,
        /// expression, tool-material and three-match flags from it. It never touches the start-word
        /// or hit-word flags. A null CopyToModel is skipped, but XmCopyIntf must be set.
        /// </summary>
        private void Rdbtnclick()
        {
            var model = this.XmCopyIntf.CopyToModel;
            if (model != null)
            {
                model.Condition = 0;
                // The tests run in order, so 分部分项 is taken before 技术措施 and 计日工; with no button
                // checked, Condition is 0.
                model.Condition = this.rdbtnfbfx.Checked ? CopyCondition.FxFb :
                                    this.rdbtnjscs.Checked ? CopyCondition.JscsFb :
                                        this.rdbtnjrg.Checked ? CopyCondition.NoExpr : 0;
                model.IsCodeEquation = (model.Condition & CopyCondition.Code) == CopyCondition.Code;
                model.IsNameEquation = (model.Condition & CopyCondition.Name) == CopyCondition.Name;
                model.IsUnitEquation = (model.Condition & CopyCondition.Unit) == CopyCondition.Unit;
                model.IsExpEquation = (model.Condition & CopyCondition.NoExpr) == CopyCondition.NoExpr;
                model.IsToolMaterEquation = (model.Condition & CopyCondition.ToolMaterKeyWord) == CopyCondition.ToolMaterKeyWord;
                if (model.IsToolMaterEquation)
                    model.KeyWord = this.tbStartWord.Text.ToU16();

                model.IsThreeMatchEquation = (model.Condition & CopyCondition.ThreeFullMatch) == CopyCondition.ThreeFullMatch;
            }
        }
        /// <summary>
        /// Passes the selected node's tag on as the target catalog; a tag that is not a GcCatalog
        /// gives null.
        /// </summary>
        private void tvCatalogs_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.XmCopyIntf.Catalog = e.Node.Tag as GcCatalog;

        }

        /// <summary>
        /// 全选: sets IsChecked on every element and on its direct children in all lists, then ticks
        /// every tree node through button2_Click.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {

            foreach (var item in this.XmCopyIntf.IBillquantitform.xmlists)
            {
                if (item.elementList != null && item.elementList.List != null)
                {
                    foreach (var element in item.elementList.List)
                    {
                        element.IsChecked = true;
                        if (element.List != null)
                        {
                            foreach (var el in element.List)
                            {
                                el.IsChecked = true;
                            }
                        }
                    }
                }
            }
            this.button2_Click(sender, null);
        }

        /// <summary>
        /// 全不选: clears IsChecked the same way, then unticks every tree node through button3_Click.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            foreach (var item in this.XmCopyIntf.IBillquantitform.xmlists)
            {
                if (item.elementList != null && item.elementList.List != null)
                {
                    foreach (var element in item.elementList.List)
                    {
                        element.IsChecked = false;
                        if (element.List != null)
                        {
                            foreach (var el in element.List)
                            {
                                el.IsChecked = false;
                            }
                        }
                    }
                }
            }

            this.button3_Click(sender, null);
        }

        /// <summary>
        /// Changes only tree nodes; elements' IsChecked values are set by button4_Click and
        /// button5_Click.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            //全部选中
            TreeListNodes nodes = this.tlv.Nodes;
            foreach (TreeListNode node in nodes)
            {
                node.Checked = true;
                this.SelectAll(node, true);

            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            //全部关闭
            TreeListNodes nodes = this.tlv.Nodes;
            foreach (TreeListNode node in nodes)
            {
                node.Checked = false;
                this.SelectAll(node, false);
            }
        }

        /// <summary>
        /// Also run by InitAndShow. Recomputes the match flags, rebuilds tvCatalogs with the
        /// document as its single root, unbinds tlv, and selects the first 单位工程 node under the
        /// root's first child. When that node is found, all match flags and radio buttons are
        /// cleared. Any exception is shown in an error box.
        /// </summary>
        private void tlv_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Uses the field directly, so the interface must already be set, as InitAndShow
                // ensures.
                var CopyToModelc = this._xmCopyIntf.CopyToModel;
                if (CopyToModelc != null)
                    Rdbtnclick();
                var CopyToModel = this.XmCopyIntf.CopyToModel;
                this.tvCatalogs.Nodes.Clear();
                tvCatalogs.SuspendLayout();
                this.tvCatalogs.BeginUpdate();

                RaldaZa.QD2013.Model.Document doc = this.XmCopyIntf.IBillquantitform.iDocument;
                TreeNode newNode = tvCatalogs.Nodes.Add(doc.Name, doc.Name, doc.ImageIndex, doc.ImageIndex);
                newNode.Tag = doc;
                AddCatalogNode_New(newNode, doc);
                this.tvCatalogs.EndUpdate();
                var Nodes = this.tvCatalogs.Nodes;
                this.tlv.Nodes.Clear();
                this.tlv.DataSource = null;
                Nodes.Cast<TreeNode>().ToList().ForEach(node =>
               {
                   node.Expand();
               });
                this.tvCatalogs.EndUpdate();
                // The only root is the document, so its name must be 建筑工程 and it must have a
                // child; otherwise First throws and the error box shows the message.
                TreeNode tn = Nodes.Cast<TreeNode>().First(t => t.Text == "建筑工程");
                TreeNode needExpand = tn.Nodes.Cast<TreeNode>().First();
                needExpand.Expand();
                foreach (TreeNode t in needExpand.Nodes)
                {
                    // The match is by node text and only the first 单位工程 found is used; Condition
                    // itself is not reset.
                    if (t.Text == "单位工程")
                    {
                        tn = t;
                        CopyToModel.IsCodeEquation = false;
                        CopyToModel.IsNameEquation = false;
                        CopyToModel.IsUnitEquation = false;
                        CopyToModel.IsExpEquation = false;
                        CopyToModel.IsToolMaterEquation = false;
                        CopyToModel.IsStartWordEquation = false;
                        CopyToModel.IsHitWordEquationForName = false;
                        CopyToModel.IsHitWordEquationForCode = false;
                        CopyToModel.IsThreeMatchEquation = false;
                        this.rdbtnjscs.Checked = false;
                        this.rdbtnfbfx.Checked = false;
                        this.rdbtnjrg.Checked = false;
                        break;
                    }
                }
                // If no 单位工程 node exists, tn is still the root, and the root is selected instead;
                // the selection raises tvCatalogs_AfterSelect, which updates XmCopyIntf.Catalog.
                tn.Expand();
                tn.EnsureVisible();
                this.tvCatalogs.SelectedNode = tn;
                this.tvCatalogs.ResumeLayout();
            }
            catch (Exception e11)
            {
                CommonOperate.ShowErrorBox(e11.Message + e11.StackTrace);
            }
        }

        /// <summary>
        /// A stored condition of -1 leaves the buttons alone. Any other value that differs from the
        /// current condition checks the matching radio button, with unknown values falling back to
        /// 计日工, and Rdbtnclick then recomputes the flags.
        /// </summary>
        private void CheckCondition(RaldaZa.QD2013.Model.XmItem item)
        {
            if (item.condition == -1)
                return;
            if (item.condition != this.XmCopyIntf.CopyToModel.Condition)
            {
                switch (item.condition)
                {
                    case CopyCondition.FxFb:
                        this.rdbtnfbfx.Checked = true;
                        break;
                    case CopyCondition.JscsFb:
                        this.rdbtnjscs.Checked = true;
                        break;
                    case CopyCondition.NoExpr:
                        this.rdbtnjrg.Checked = true;
                        break;
                    default:
                        this.rdbtnjrg.Checked = true;
                        break;
                }
                this.Rdbtnclick();
            }
        }
        

        /// <summary>
        /// Disposes and forgets the shared instance, so the next InitAndShow builds a new form.
        /// </summary>
        private void CopyProjectDataForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_goldCopyProjectDataForm != null)
            {
                _goldCopyProjectDataForm.Dispose();
                _goldCopyProjectDataForm = null;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs Band again on the tree list found from sender with the current document's XmLists,
        /// so each handled draw event rebinds and re-checks the nodes.
        /// </summary>
        private void tlv_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            cxTreeList cxTlv = RaldaZa.UIControl.WinformTool.FindAncestorTreelist(sender);
            this.Band(cxTlv, this._xmCopyIntf.IBillquantitform.iDocument.XmLists);
        }

        /// <summary>
        /// Passes each check change, with its node, to AssembleWork as the Input_ZdsrCheckState
        /// command.
        /// </summary>
        private void tlv_AfterCheckNode(object sender, NodeEventArgs e)
        {
            RaldaZa.QD2013.BillQuantity.InteropClass.AssembleWork.RunBJCommand(CommandState.Input_ZdsrCheckState, e.Node);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 起始字/关键字
        /// </summary>
        private System.Windows.Forms.TextBox tbStartWord;

        /// <summary>
        /// 勾选（或取消）node 之下的各行
        /// </summary>
        private void SelectAll(TreeListNode node, bool check)
        {
            // Depth-first; a node without children returns at once.
            foreach (TreeListNode child in node.Nodes)
            {
                child.Checked = check;
                this.SelectAll(child, check);
            }
        }

        /// <summary>
        /// 在 node 下加上文档的各级类别（节点的图为其级别：单项 1，单位 2 ...）
        /// </summary>
        private void AddCatalogNode_New(TreeNode node, RaldaZa.QD2013.Model.GcCatalog catalog)
        {
            // Each child's image index is its depth: the document root is depth 0, its children
            // get image 1 and their children image 2, and ActiveCatalog and ReBuildCatalog test
            // that value.
            foreach (RaldaZa.QD2013.Model.GcCatalog child in ((System.Collections.IEnumerable)catalog).Cast<RaldaZa.QD2013.Model.GcCatalog>())
            {
                int level = node.Level + 1;
                TreeNode childNode = node.Nodes.Add(child.Name, child.Name, level, level);
                childNode.Tag = child;
                this.AddCatalogNode_New(childNode, child);
            }
        }

        /// <summary>
        /// 把 source 的各项目复制到 dest 末尾：编号、名称、单位及其工料（数量、单价）；isCopyGcl 时连工程量，否则工程量为 0。
        /// isRepCljg、isWjtz 与 options 不改变复制。
        /// </summary>
        private void CopyView2Doc(XmList source, XmList dest, bool isRepCljg, bool isWjtz, object options, bool isCopyGcl)
        {
            // Null items are skipped, and ToList takes a snapshot of source before dest changes.
            // For example, an item with SL 12 is copied with SL 0 when isCopyGcl is false, while
            // its HLItems keep their SL and DJ.
            foreach (XmItem item in source.Where(item => item != null).ToList())
            {
                XmItem copy = new XmItem { BH = item.BH, MC = item.MC, DW = item.DW, SL = isCopyGcl ? item.SL : 0 };
                foreach (HLItem line in item.HLItems)
                    copy.HLItems.Add(new HLItem { BH = line.BH, MC = line.MC, DW = line.DW, LB = line.LB, SL = line.SL, DJ = line.DJ });
                dest.Add(copy);
            }
        }

        /// <summary>
        /// The controls the form's code uses: the catalog tree and the items tree side by side, the match options
        /// (分部分项, 技术措施, 计日工; 起始字), the copy options, the add/insert choice, and the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.panel5 = new Panel();
            this.panel6 = new Panel();
            this.cxSplitter1 = new cxSplitter();
            this.tvCatalogs = new TreeView();
            this.tlv = new cxTreeList();
            this.chkIsRepCljg = new CheckBox();
            this.chkIsWjtz = new CheckBox();
            this.chkIsCopyGcl = new CheckBox();
            this.chkAllowdoubleclk = new CheckBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.button4 = new Button();
            this.button5 = new Button();
            this.groupBox1 = new GroupBox();
            this.radioButtonInsert = new RadioButton();
            this.radioButtonAdd = new RadioButton();
            this.rdbtnfbfx = new RadioButton();
            this.rdbtnjscs = new RadioButton();
            this.rdbtnjrg = new RadioButton();
            this.tbStartWord = new TextBox();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // tvCatalogs
            this.tvCatalogs.Name = "tvCatalogs";
            this.tvCatalogs.Dock = DockStyle.Left;
            this.tvCatalogs.Width = 200;
            this.tvCatalogs.HideSelection = false;
            this.tvCatalogs.AfterSelect += this.tvCatalogs_AfterSelect;
            // tlv
            this.tlv.Name = "tlv";
            this.tlv.Dock = DockStyle.Fill;
            this.tlv.OptionsView.ShowCheckBoxes = true;
            this.treeListColumnMC = this.tlv.AddColumn("名称", "Name", 200, false);
            this.treeListColumn1 = this.tlv.AddColumn("序号", "0", 50, false);
            this.treeListColumn2 = this.tlv.AddColumn("编号", "1", 90, false);
            this.treeListColumn3 = this.tlv.AddColumn("单位", "3", 60, false);
            this.treeListColumn4 = this.tlv.AddColumn("工程量", "4", 80, false);
            this.treeListColumn5 = this.tlv.AddColumn("合价", "6", 80, false);
            this.tlv.DoubleClick += this.tlv_DoubleClick;
            this.tlv.AfterCheckNode += this.tlv_AfterCheckNode;
            // cxSplitter1
            this.cxSplitter1.Name = "cxSplitter1";
            this.cxSplitter1.Dock = DockStyle.Left;
            // panel2: the two trees
            this.panel2.Name = "panel2";
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Controls.Add(this.tlv);
            this.panel2.Controls.Add(this.cxSplitter1);
            this.panel2.Controls.Add(this.tvCatalogs);
            // panel4: match options
            this.rdbtnfbfx.Name = "rdbtnfbfx";
            this.rdbtnfbfx.Text = "分部分项";
            this.rdbtnfbfx.Location = new System.Drawing.Point(8, 6);
            this.rdbtnfbfx.Click += this.rdbtnfbfx_Click;
            this.rdbtnjscs.Name = "rdbtnjscs";
            this.rdbtnjscs.Text = "技术措施";
            this.rdbtnjscs.Location = new System.Drawing.Point(110, 6);
            this.rdbtnjscs.Click += this.rdbtnjscs_Click;
            this.rdbtnjrg.Name = "rdbtnjrg";
            this.rdbtnjrg.Text = "计日工";
            this.rdbtnjrg.Location = new System.Drawing.Point(212, 6);
            this.rdbtnjrg.Click += this.rdbtnjrg_Click;
            this.tbStartWord.Name = "tbStartWord";
            this.tbStartWord.Location = new System.Drawing.Point(314, 6);
            this.tbStartWord.Width = 120;
            this.panel4.Name = "panel4";
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Height = 32;
            this.panel4.Controls.AddRange(new Control[] { this.rdbtnfbfx, this.rdbtnjscs, this.rdbtnjrg, this.tbStartWord });
            // panel5: copy options
            this.chkIsRepCljg.Name = "chkIsRepCljg";
            this.chkIsRepCljg.Text = "替换材料价格";
            this.chkIsRepCljg.Location = new System.Drawing.Point(8, 6);
            this.chkIsWjtz.Name = "chkIsWjtz";
            this.chkIsWjtz.Text = "文件调整";
            this.chkIsWjtz.Location = new System.Drawing.Point(130, 6);
            this.chkIsCopyGcl.Name = "chkIsCopyGcl";
            this.chkIsCopyGcl.Text = "复制工程量";
            this.chkIsCopyGcl.Checked = true;
            this.chkIsCopyGcl.Location = new System.Drawing.Point(252, 6);
            this.chkAllowdoubleclk.Name = "chkAllowdoubleclk";
            this.chkAllowdoubleclk.Text = "允许双击";
            this.chkAllowdoubleclk.Location = new System.Drawing.Point(374, 6);
            this.panel5.Name = "panel5";
            this.panel5.Dock = DockStyle.Top;
            this.panel5.Height = 32;
            this.panel5.Controls.AddRange(new Control[] { this.chkIsRepCljg, this.chkIsWjtz, this.chkIsCopyGcl, this.chkAllowdoubleclk });
            // groupBox1: add or insert
            this.radioButtonAdd.Name = "radioButtonAdd";
            this.radioButtonAdd.Text = "添加";
            this.radioButtonAdd.Checked = true;
            this.radioButtonAdd.Location = new System.Drawing.Point(8, 16);
            this.radioButtonInsert.Name = "radioButtonInsert";
            this.radioButtonInsert.Text = "插入";
            this.radioButtonInsert.Location = new System.Drawing.Point(110, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Text = "复制方式";
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Height = 44;
            this.groupBox1.Controls.AddRange(new Control[] { this.radioButtonAdd, this.radioButtonInsert });
            // panel6: the buttons
            this.button4.Name = "button4";
            this.button4.Text = "全选";
            this.button4.Location = new System.Drawing.Point(8, 6);
            this.button4.Click += this.button4_Click;
            this.button5.Name = "button5";
            this.button5.Text = "全不选";
            this.button5.Location = new System.Drawing.Point(90, 6);
            this.button5.Click += this.button5_Click;
            this.button2.Name = "button2";
            this.button2.Text = "展开勾选";
            this.button2.Location = new System.Drawing.Point(172, 6);
            this.button2.Click += this.button2_Click;
            this.button3.Name = "button3";
            this.button3.Text = "取消勾选";
            this.button3.Location = new System.Drawing.Point(254, 6);
            this.button3.Click += this.button3_Click;
            this.button1.Name = "button1";
            this.button1.Text = "清空";
            this.button1.Location = new System.Drawing.Point(336, 6);
            this.button1.Click += this.button1_Click;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.Location = new System.Drawing.Point(430, 6);
            this.btnOK.Click += this.btnOK_Click;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new System.Drawing.Point(512, 6);
            this.btnCancel.Click += this.btnCancel_Click;
            this.panel6.Name = "panel6";
            this.panel6.Dock = DockStyle.Bottom;
            this.panel6.Height = 36;
            this.panel6.Controls.AddRange(new Control[] { this.button4, this.button5, this.button2, this.button3, this.button1, this.btnOK, this.btnCancel });
            // panel3: the options above the trees
            this.panel3.Name = "panel3";
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Height = 108;
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Controls.Add(this.panel5);
            this.panel3.Controls.Add(this.panel4);
            // panel1
            this.panel1.Name = "panel1";
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel6);
            // CopyProjectDataForm
            this.ClientSize = new System.Drawing.Size(760, 520);
            this.Controls.Add(this.panel1);
            this.Name = "CopyProjectDataForm";
            this.Text = "复制工程数据";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosed += this.CopyProjectDataForm_FormClosed;
            this.ResumeLayout(false);
        }
    }
}
