/*
 * Shows a dialog tree of catalogs in which each row holds an auto fee-rate flag and two fee
 * amounts, then writes the chosen flags and recomputed amounts back into the open document. When
 * the dialog is first shown, Init computes both amounts for each top-level catalog from the
 * document's fee database and fee items, and stores them in that catalog's YhCsKzj entries. During
 * editing, tree cells hold NodeData objects. DoGetNodeValueEvent turns each one into the value
 * shown, and DoSetNodeValueEvent pushes edits down to children, rolls flags and totals up to
 * parents, and rebuilds totals on the nodes up to the Dwgc catalog's node. OK converts the cells
 * to plain booleans on the workspace's main catalog tree, saves flagged nodes through SaveHelper,
 * recomputes amounts and totals, refreshes the workspace views, and brackets the change with two
 * AutoFillCatalogsMemento snapshots.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.Utils;
using System.Linq.Expressions;
using System.ServiceModel;
using RaldaZa.QD2013.Model.控制价;

namespace RaldaZa.QD2013.MeasuresFee.Forms
{
    /// <summary>
    /// Modal dialog with a fixed border, centred on its parent and kept out of the taskbar. It sets
    /// no result value: its effects reach the caller only through the document behind
    /// _DocumentWorkspace and through MementoList.
    /// </summary>
    public class SetAutoFlCatalogsFrm : Form
    {
        /// <summary>
        /// Workspace that supplies the Document, DockManager, StateEngine and views used by the
        /// handlers; the constructor sets it.
        /// </summary>
        private IDocumentWorkspace documentWorkspace;
        /// <summary>
        /// Snapshots of the document added by btnOK_Click, one before the change and one after it
        /// on success; the public property lets a caller read or replace the list.
        /// </summary>
        private List<IMemento> mementoList;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlBottom;
        /// <summary>
        /// Tree whose cells hold either NodeData objects or plain values; the get and set events
        /// hooked in the constructor translate between the two forms.
        /// </summary>
        private cxTreeList treeList1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        /// <summary>
        /// Check editor used by the auto fee-rate column; its CheckStateChanged handler switches
        /// between an enabled tree and an editable QTCSF column.
        /// </summary>
        private RepositoryItemCheckEdit chkAdjustFeeRate;
        /// <summary>
        /// Column bound to GcCatalogid; it is hidden at runtime but still read through
        /// node.GetValue(treeListColumn3) to match rows to catalogs.
        /// </summary>
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;

        /// <summary>
        /// The value events are wired after InitializeComponent because treeList1 exists only once
        /// the designer code has created it; subscribing earlier would dereference a null field.
        /// </summary>
        public SetAutoFlCatalogsFrm(IDocumentWorkspace documentWorkspace)
        {
            this._DocumentWorkspace = documentWorkspace;
            this.mementoList = new List<IMemento>();
            this.InitializeComponent();
            this.treeList1.DoGetNodeValueEvent += new GetNodeValueEventHandler(this.DoGetNodeValueEvent);
            this.treeList1.DoSetNodeValueEvent += new SetNodeValueEventHandler(this.DoSetNodeValueEvent);
            // Hiding only removes the column from view; the handlers still read GcCatalogid by
            // field name or through the column object.
            this.treeListColumn3.Visible = false;
        }

        public IDocumentWorkspace _DocumentWorkspace
        {
            get { return documentWorkspace; }
            set { documentWorkspace = value; }
        }

        public List<IMemento> MementoList
        {
            get { return mementoList; }
            set { mementoList = value; }
        }

        /// <summary>
        /// Runs once from the Shown handler. For every top-level, non-virtual catalog both totals
        /// are reset to zero before SetZJF, so a catalog without qualifying detail stores 0 rather
        /// than the previous catalog's amounts.
        /// </summary>
        private void Init()
        {
            double aqwmsgf = 0;
            double qtcsf = 0;
            foreach (GcCatalog catalog in this._DocumentWorkspace.Document.GcService.Catalogs)
            {
                if (!catalog.HasParent && !catalog.IsVirtual)
                {
                    aqwmsgf = qtcsf = 0;
                    SetZJF(catalog, ref aqwmsgf, ref qtcsf);
                    SetGcCatalogZJF(catalog, "aqwmsgf", aqwmsgf);
                    SetGcCatalogZJF(catalog, "qtcsf", qtcsf);
                }
            }
        }

        /// <summary>
        /// Computes the amounts only when the catalog has a package and a CatalogsDetail entry with
        /// at least one fee item; otherwise it leaves the refs unchanged and does not visit the
        /// children. The refs are assigned, not added to, so after the recursion they hold the
        /// values of the last qualifying catalog in pre-order: a parent yielding 10 and 5 whose
        /// only qualifying child yields 7 and 3 ends with 7 and 3.
        /// </summary>
        private void SetZJF(GcCatalog catalog, ref double aqwmsgf, ref double qtcsf)
        {
            if (catalog.Package != null && this._DocumentWorkspace.Document.GcService.CatalogsDetail.ContainsKey(catalog.Id) && (this._DocumentWorkspace.Document.GcService.CatalogsDetail[catalog.Id].FyItems != null) && (this._DocumentWorkspace.Document.GcService.CatalogsDetail[catalog.Id].FyItems.Count > 0))
            {
                // double.Parse uses the current culture and throws FormatException when the
                // database returns text that is not a number, which leaves Init unfinished.
                aqwmsgf = double.Parse(this._DocumentWorkspace.Document.SFGCJSFDB.GetAQWMSGFTYFByDWGC(catalog.Id));
                // The other-measures total is two database amounts plus the Katotal of fee items
                // with HwGcKind 3. The first Where takes items whose IsAqwmsgf is null or false
                // and the second takes those where it is true, so together they cover every such
                // item. Example: 100 + 20 + (30 + 12) = 162.
                qtcsf = (((double.Parse(this._DocumentWorkspace.Document.SFGCJSFDB.GetKCSFTYFByDWGC(catalog.Id)) + double.Parse(this._DocumentWorkspace.Document.SFGCJSFDB.GetTYTSXMFTYFByDWGC(catalog.Id))) + (this._DocumentWorkspace.Document.GcService.CatalogsDetail[catalog.Id].FyItems.Where(u => (u.HwGcKind == 3) && (!u.IsAqwmsgf.HasValue || (u.IsAqwmsgf.HasValue && !u.IsAqwmsgf.Value))).Sum(u => u.Katotal))) + (this._DocumentWorkspace.Document.GcService.CatalogsDetail[catalog.Id].FyItems.Where(u => (u.HwGcKind == 3) && u.IsAqwmsgf.HasValue && u.IsAqwmsgf.Value).Sum(u => u.Katotal)));

                // Children are visited only after the parent qualified, and each child that
                // qualifies overwrites the refs again.
                foreach (GcCatalog temp in catalog.Children)
                {
                    SetZJF(temp, ref aqwmsgf, ref qtcsf);
                }
            }
        }

        /// <summary>
        /// Writes the amount into the first YhCsKzj whose Bl equals the given key. The break after
        /// one pass leaves later entries with the same key untouched, and a catalog with no
        /// matching entry is not changed.
        /// </summary>
        private void SetGcCatalogZJF(GcCatalog catalog, string bl, double kzj)
        {
            foreach (YhCsKzj model in catalog.YhCsKzjs.Where(model => (model.Bl == bl)))
            {
                model.Kzj = kzj;
                model.KZJJSFW = YhcsJSFW.分部;
                // GenerateDfff may return null; DFFF then falls back to 清单注释, so the entry always
                // ends with a defined value.
                YhS.YhDfffBl? nullable = Helpers.GenerateDfff(_DocumentWorkspace.Document);
                if (nullable == null)
                    model.DFFF = YhS.YhDfffBl.清单注释;
                else
                    model.DFFF = nullable.Value;

                model.JZLX = JZLX.无;
                break;
            }
        }

        /// <summary>
        /// Read side of the cell translation. When a cell stores a NodeData, the value the tree
        /// receives is replaced by one property picked by field name. Values that are not NodeData
        /// pass through unchanged, as do NodeData cells in columns not listed here, such as
        /// GcCatalogid.
        /// </summary>
        public void DoGetNodeValueEvent(object sender, GetNodeValueEventArgs e)
        {
            if (e.Value is NodeData)
            {
                string fieldName = e.FieldName;
                if (fieldName != null)
                {
                    if (fieldName != "colName")
                    {
                        if (fieldName == "colAllowAutoFl")
                        {
                            // Produces a boxed bool, so the check editor column receives true or
                            // false instead of the NodeData object.
                            e.Value = ((NodeData)e.Value).AllowAutoFl ? true : false;
                        }
                        else
                        {
                            if (fieldName == "colAQWMSGF")
                            {
                                e.Value = ((NodeData)e.Value).AQWMSGF;
                            }
                            else
                            {
                                if (fieldName == "colQTCSF")
                                {
                                    e.Value = ((NodeData)e.Value).QTCSF;
                                }
                                else
                                {
                                    if (fieldName == "colJS")
                                    {
                                        // Formats the sum AQWMSGF + QTCSF with two decimals in the
                                        // current culture, for example 12.5 + 3 gives 15.50.
                                        e.Value = ((NodeData)e.Value).JS.ToString("f2");
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        e.Value = ((NodeData)e.Value).Catalog.Name;
                    }
                }
            }
        }

        /// <summary>
        /// Recursive pass over the visible children of currentNode for one field, called by
        /// DoSetNodeValueEvent when an edited node has children. The continue skips a hidden child
        /// together with its whole subtree, because the recursion sits inside the same loop body.
        /// </summary>
        public void EffectChildNodes(TreeListNode currentNode, string fieldName)
        {
            TreeListNodes children = currentNode.Nodes;
            if (children.Count > 0)
            {
                foreach (TreeListNode node in children)
                {
                    if (!node.Visible)
                    {
                        continue;
                    }

                    NodeData data;
                    // Each visible child's flag, read from its NodeData or from a plain bool, is
                    // written onto currentNode's NodeData. Every iteration overwrites the last, so
                    // after the loop currentNode carries the flag of its last visible child. When
                    // currentNode holds no NodeData, the child's raw value is stored instead.
                    if (fieldName.Equals("colAllowAutoFl"))
                    {
                        data = currentNode.GetValue(fieldName) as NodeData;
                        if (data != null)
                            data.AllowAutoFl = node.GetValue(fieldName) as NodeData != null ? (node.GetValue(fieldName) as NodeData).AllowAutoFl : node.GetValue(fieldName).Equals(true) ? true : false;
                        currentNode.SetValue(fieldName, (data != null) ? data : node.GetValue(fieldName));
                    }
                    else
                    {
                        // The parent's NodeData comes from its colAQWMSGF cell, or is created with
                        // zero amounts for the catalog named by its GcCatalogid. Writing it back
                        // below puts that one object into whichever amount column is being
                        // processed. First throws InvalidOperationException when no catalog has
                        // that id.
                        data = ((currentNode.GetValue("colAQWMSGF") == null) || (currentNode.GetValue("colAQWMSGF") as NodeData) == null ? new NodeData() { Catalog = this._DocumentWorkspace.Document.GcService.Catalogs.First(u => u.Id == currentNode.GetValue("GcCatalogid").ToString()), AQWMSGF = 0, QTCSF = 0 } : (currentNode.GetValue("colAQWMSGF") as NodeData));
                        if (fieldName.Equals("colAQWMSGF"))
                        {
                            // The child's amount is added to whatever the parent already holds
                            // rather than assigned: a parent at 0 with visible children at 4 and 6
                            // ends at 10.
                            data.AQWMSGF += Convert.ToDouble(node.GetValue(fieldName));
                        }
                        else
                        {
                            data.QTCSF += Convert.ToDouble(node.GetValue(fieldName));
                        }
                        currentNode.SetValue(fieldName, data);
                    }

                    // Recursion descends only after the child's value has been read into the
                    // parent, so each deeper level then updates its own parent.
                    if (node.Nodes.Count > 0)
                    {
                        EffectChildNodes(node, fieldName);
                    }
                }
            }
        }

        /// <summary>
        /// Write side of the cell translation, raised after a cell is set. It first pushes the edit
        /// into the edited node's children. One branch, which also walks parents upward, runs when
        /// the edited node is the last top-level node and its id matches the last child of its root
        /// node; the other branch runs otherwise. Both branches end with the same depth-first walk,
        /// which stops at the Dwgc catalog's node.
        /// </summary>
        public void DoSetNodeValueEvent(object sender, SetNodeValueEventArgs e)
        {
            // Only nodes with children push the edit downward; a leaf edit goes straight to the
            // roll-up below.
            if (e.Node.HasChildren)
            {
                switch (e.FieldName)
                {
                    case "colAllowAutoFl":
                        this.EffectChildNodes(e.Node, "colAllowAutoFl");
                        break;
                    case "colAQWMSGF":
                        this.EffectChildNodes(e.Node, "colAQWMSGF");
                        break;
                    case "colQTCSF":
                        this.EffectChildNodes(e.Node, "colQTCSF");
                        break;
                    default:
                        break;
                }
            }

            if ((e.Node == e.TreeList.Nodes.LastNode) && (e.Node.Id == e.Node.RootNode.LastNode.Id))
            {
                foreach (TreeListNode cNode in e.Node.RootNode.Nodes)
                {
                    // Only a child without a parent node starts the upward walk, and the break
                    // after EffectParentNodes limits the pass to the first such child.
                    if (cNode.ParentNode == null)
                    {
                        // These locals hide the EffectChildNodes method inside this block. Each
                        // starts as null so that its delegate body can refer to itself
                        // recursively.
                        System.Action<TreeListNode> EffectChildNodes = null;
                        System.Action<TreeListNode> EffectParentNodes = null;

                        EffectChildNodes = delegate(TreeListNode currentNode)
                        {
                            if (currentNode.ParentNode != null)
                            {
                                NodeData data = currentNode.ParentNode.GetValue(e.FieldName) as NodeData;
                                if (e.FieldName.Equals("colAllowAutoFl"))
                                {
                                    data.AllowAutoFl = currentNode.GetValue(e.FieldName) as NodeData != null ? (currentNode.GetValue(e.FieldName) as NodeData).AllowAutoFl : currentNode.GetValue(e.FieldName).Equals(true) ? true : false;
                                    currentNode.ParentNode.SetValue(e.FieldName, (data != null) ? data : currentNode.GetValue(e.FieldName));
                                }
                                else
                                {
                                    currentNode.ParentNode.SetValue(e.FieldName, data);
                                }
                            }

                            if (currentNode.Nodes.Count > 0)
                            {
                                EffectChildNodes(currentNode);
                            }
                        };

                        // Walks upward from a node. The parent's flag becomes true if any sibling,
                        // the node itself included, is flagged, and the parent's amounts become
                        // the sum over all siblings. Example: siblings flagged false, true, false
                        // with AQWMSGF 2, 3 and 5 give the parent true and 10.
                        EffectParentNodes = delegate(TreeListNode currentNode)
                        {
                            if (currentNode.ParentNode != null)
                            {
                                bool isTureAllowAutoFlParent = false;
                                foreach (TreeListNode node in currentNode.ParentNode.Nodes)
                                {
                                    // A cell holds either a NodeData or a plain bool, so both
                                    // forms are read; the first true sibling ends the scan.
                                    if (((node.GetValue("colAllowAutoFl") as NodeData) != null ? ((NodeData)node.GetValue("colAllowAutoFl")).AllowAutoFl : ((bool)node.GetValue("colAllowAutoFl"))))
                                    {
                                        isTureAllowAutoFlParent = true;
                                        break;
                                    }
                                }

                                // A fresh NodeData replaces the parent's flag cell, so the
                                // parent's amounts start at zero before the siblings are summed
                                // into it.
                                NodeData nodeData = new NodeData()
                                {
                                    Catalog = this._DocumentWorkspace.Document.GcService.Catalogs.First(u => u.Id == currentNode.ParentNode.GetValue("GcCatalogid").ToString()),
                                    AllowAutoFl = isTureAllowAutoFlParent

                                };
                                currentNode.ParentNode.SetValue("colAllowAutoFl", nodeData);

                                foreach (TreeListNode node in currentNode.ParentNode.Nodes)
                                {
                                    // A sibling with an empty amount cell gets a zero placeholder
                                    // first, so the sums below read a NodeData. The placeholder
                                    // takes its catalog from the edited node's GcCatalogid.
                                    if (node.GetValue("colAQWMSGF") == null)
                                    {
                                        node.SetValue("colAQWMSGF", new NodeData { Catalog = this._DocumentWorkspace.Document.GcService.Catalogs.First(u => u.Id == e.Node.GetValue("GcCatalogid").ToString()), AQWMSGF = 0, QTCSF = 0 });
                                    }

                                    nodeData.AQWMSGF += ((node.GetValue("colAQWMSGF") as NodeData) == null ? 0 : ((NodeData)(node.GetValue("colAQWMSGF"))).AQWMSGF);
                                    nodeData.QTCSF += ((node.GetValue("colQTCSF") as NodeData) == null ? 0 : ((NodeData)(node.GetValue("colQTCSF"))).QTCSF);
                                }

                                // The same NodeData now sits in the parent's flag cell and in both
                                // amount cells, so the display reads AllowAutoFl, AQWMSGF and
                                // QTCSF from one object.
                                currentNode.ParentNode.SetValue("colAQWMSGF", nodeData);
                                currentNode.ParentNode.SetValue("colQTCSF", nodeData);
                            }

                            // Recursion continues while the parent is not top-level, so the walk
                            // ends once a top-level node has been updated.
                            if (currentNode.ParentNode != null && currentNode.ParentNode.ParentNode != null)
                            {
                                EffectParentNodes(currentNode.ParentNode);
                            }
                        };

                        EffectParentNodes(cNode);
                        
                        break;
                    }
                }

                {
                    TreeListNodes nodes = this.treeList1.Nodes;
                    // The Dwgc catalog whose ParentID is "-1" and which is not virtual marks the
                    // node at which the walk below stops.
                    Dwgc dwgc = this._DocumentWorkspace.Document.GcService.Catalogs.OfType<Dwgc>().FirstOrDefault(u => (u.ParentID == "-1") && (!u.IsVirtual));
                    bool bLocated = false;

                    System.Action<TreeListNodes> loopNodes = null;
                    // Depth-first walk in display order. Once the Dwgc node is handled, bLocated
                    // ends every further iteration at any depth, so only nodes before it and their
                    // subtrees are recomputed.
                    loopNodes = new System.Action<TreeListNodes>(delegate(TreeListNodes nodes1)
                    {
                        foreach (TreeListNode node in nodes1)
                        {
                            if (bLocated)
                            {
                                break;
                            }

                            if (node.GetValue("GcCatalogid").ToString() == dwgc.Id)
                            {
                                // Empty flag and amount cells on the Dwgc node get NodeData
                                // defaults (not flagged, zero amounts), and the node is expanded
                                // so its children show.
                                if (node.GetValue("colAllowAutoFl") == null)
                                {
                                    node.SetValue("colAllowAutoFl", new NodeData { Catalog = dwgc, AllowAutoFl = false });
                                }

                                if (!node.Expanded)
                                {
                                    node.Expanded = true;
                                }

                                if (node.GetValue("colAQWMSGF") == null)
                                {
                                    node.SetValue("colAQWMSGF", new NodeData { Catalog = dwgc, AQWMSGF = 0, QTCSF = 0 });
                                }

                                // Adds the amounts of each child of e.Node's root that hangs
                                // directly under the Dwgc node; QTCSF comes from that child's
                                // colQTCSF cell.
                                foreach (TreeListNode cNode in e.Node.RootNode.Nodes)
                                {
                                    if (cNode.ParentNode == node)
                                    {
                                        (node.GetValue("colAQWMSGF") as NodeData).AQWMSGF += (cNode.GetValue("colAQWMSGF") as NodeData).AQWMSGF;
                                        (node.GetValue("colAQWMSGF") as NodeData).QTCSF += (cNode.GetValue("colQTCSF") as NodeData).QTCSF;
                                    }
                                }

                                // The colAQWMSGF object is written back to its own cell and also
                                // into colQTCSF, so both amount cells share one NodeData.
                                node.SetValue("colAQWMSGF", node.GetValue("colAQWMSGF"));
                                node.SetValue("colQTCSF", node.GetValue("colAQWMSGF"));
                                // Focus moves to the Dwgc node, with FocusCellOnSelect set on its
                                // row.
                                node.Focused = true;
                                node.OptionsRow.FocusCellOnSelect = true;

                                bLocated = true;
                            }
                            else
                            {
                                // Any other node gets a new NodeData for its catalog. GcCatalogid
                                // decides when it matches a catalog; otherwise the catalog already
                                // held in the node's colName cell is used.
                                NodeData gcCatalog;
                                if (this._DocumentWorkspace.Document.GcService.Catalogs.FirstOrDefault(u => (u.Id == node.GetValue(treeListColumn3).ToString())) == null)
                                {
                                    gcCatalog = new NodeData { Catalog = this._DocumentWorkspace.Document.GcService.Catalogs.First(u => u.Id == ((NodeData)(node.GetValue("colName"))).Catalog.Id), AllowAutoFl = false };
                                }
                                else
                                {
                                    gcCatalog = new NodeData { Catalog = this._DocumentWorkspace.Document.GcService.Catalogs.First(u => u.Id == node.GetValue(treeListColumn3).ToString()), AllowAutoFl = false };
                                }

                                // Parentless root children are matched first by the GcCatalogid
                                // field name and then through the column object bound to the same
                                // field. A match by name adds its AQWMSGF when that is nonzero,
                                // otherwise its QTCSF, and a match through the column adds its
                                // QTCSF. Both go into AQWMSGF: a child with AQWMSGF 0 and QTCSF 8
                                // adds 8.
                                foreach (TreeListNode n in e.Node.RootNode.Nodes)
                                {
                                    if ((n.ParentNode == null) && (n.GetValue("GcCatalogid").ToString() == gcCatalog.Catalog.Id))
                                    {
                                        var v = ((n.GetValue("colAQWMSGF") as NodeData).AQWMSGF != 0 ? (n.GetValue("colAQWMSGF") as NodeData).AQWMSGF : (n.GetValue("colQTCSF") as NodeData).QTCSF);
                                        gcCatalog.AQWMSGF += v;
                                    }
                                    else
                                    {
                                        if ((n.ParentNode == null) && (n.GetValue(treeListColumn3).ToString() == gcCatalog.Catalog.Id))
                                        {
                                            gcCatalog.AQWMSGF += (n.GetValue("colQTCSF") as NodeData).QTCSF;
                                        }
                                    }
                                }

                                // The object goes into both amount cells before the child sums
                                // below and is written again after each child.
                                node.SetValue("colAQWMSGF", gcCatalog);
                                node.SetValue("colQTCSF", gcCatalog);
                                // Each root child whose parent's colName catalog is this node's
                                // catalog has its amounts added. It first receives a zero
                                // placeholder if its amount cell is empty.
                                foreach (TreeListNode s1 in e.Node.RootNode.Nodes)
                                {
                                    if ((s1.ParentNode != null) && (((NodeData)(node.GetValue("colName"))).Catalog == ((NodeData)(s1.ParentNode.GetValue("colName"))).Catalog))
                                    {
                                        if (s1.GetValue("colAQWMSGF") == null)
                                        {
                                            s1.SetValue("colAQWMSGF", new NodeData { Catalog = this._DocumentWorkspace.Document.GcService.Catalogs.First(u => u.Id == s1.GetValue("GcCatalogid").ToString()), AQWMSGF = 0, QTCSF = 0 });
                                        }

                                        if (s1.GetValue("colAQWMSGF") != null)
                                        {
                                            gcCatalog.AQWMSGF += ((NodeData)(s1.GetValue("colAQWMSGF"))).AQWMSGF;
                                        }

                                        if (s1.GetValue("colQTCSF") != null)
                                        {
                                            gcCatalog.QTCSF += ((NodeData)(s1.GetValue("colQTCSF"))).QTCSF;
                                        }
                                    }

                                    // These writes sit inside the loop, so they run once per root
                                    // child, matching or not, and leave the node focused.
                                    node.SetValue("colAQWMSGF", gcCatalog);
                                    node.SetValue("colQTCSF", gcCatalog);
                                    node.Focused = true;
                                    node.OptionsRow.FocusCellOnSelect = true;
                                }
                            }

                            // The walk descends into children after the node itself is updated,
                            // still subject to bLocated.
                            if (node.Nodes.Count > 0)
                            {
                                loopNodes(node.Nodes);
                            }
                        }
                    });
                    loopNodes(nodes);
                }
            }
            else
            {
                {
                    // When the edited node is not the last top-level node, no upward walk runs.
                    // The same depth-first walk follows and differs only in how parentless root
                    // children feed a node's totals.
                    TreeListNodes nodes = this.treeList1.Nodes;
                    Dwgc dwgc = this._DocumentWorkspace.Document.GcService.Catalogs.OfType<Dwgc>().FirstOrDefault(u => (u.ParentID == "-1") && (!u.IsVirtual));
                    bool bLocated = false;

                    System.Action<TreeListNodes> loopNodes = null;
                    loopNodes = new System.Action<TreeListNodes>(delegate(TreeListNodes nodes1)
                    {
                        foreach (TreeListNode node in nodes1)
                        {
                            if (bLocated)
                            {
                                break;
                            }

                            if (node.GetValue("GcCatalogid").ToString() == dwgc.Id)
                            {
                                if (node.GetValue("colAllowAutoFl") == null)
                                {
                                    node.SetValue("colAllowAutoFl", new NodeData { Catalog = dwgc, AllowAutoFl = false });
                                }

                                if (!node.Expanded)
                                {
                                    node.Expanded = true;
                                }

                                if (node.GetValue("colAQWMSGF") == null)
                                {
                                    node.SetValue("colAQWMSGF", new NodeData { Catalog = dwgc, AQWMSGF = 0, QTCSF = 0 });
                                }

                                foreach (TreeListNode cNode in e.Node.RootNode.Nodes)
                                {
                                    if (cNode.ParentNode == node)
                                    {
                                        (node.GetValue("colAQWMSGF") as NodeData).AQWMSGF += (cNode.GetValue("colAQWMSGF") as NodeData).AQWMSGF;
                                        (node.GetValue("colAQWMSGF") as NodeData).QTCSF += (cNode.GetValue("colQTCSF") as NodeData).QTCSF;
                                    }
                                }

                                node.SetValue("colAQWMSGF", node.GetValue("colAQWMSGF"));
                                node.SetValue("colQTCSF", node.GetValue("colAQWMSGF"));
                                node.Focused = true;
                                node.OptionsRow.FocusCellOnSelect = true;

                                bLocated = true;
                            }
                            else
                            {
                                NodeData gcCatalog;
                                if (this._DocumentWorkspace.Document.GcService.Catalogs.FirstOrDefault(u => (u.Id == node.GetValue(treeListColumn3).ToString())) == null)
                                {
                                    gcCatalog = new NodeData { Catalog = this._DocumentWorkspace.Document.GcService.Catalogs.First(u => u.Id == ((NodeData)(node.GetValue("colName"))).Catalog.Id), AllowAutoFl = false };
                                }
                                else
                                {
                                    gcCatalog = new NodeData { Catalog = this._DocumentWorkspace.Document.GcService.Catalogs.First(u => u.Id == node.GetValue(treeListColumn3).ToString()), AllowAutoFl = false };
                                }

                                foreach (TreeListNode n in e.Node.RootNode.Nodes)
                                {
                                    // Here a GcCatalogid match adds AQWMSGF to AQWMSGF and a match
                                    // through the hidden column adds QTCSF to QTCSF, so the two
                                    // amounts stay apart rather than both feeding AQWMSGF.
                                    if ((n.ParentNode == null) && (n.GetValue("GcCatalogid").ToString() == gcCatalog.Catalog.Id))
                                    {
                                        gcCatalog.AQWMSGF += (n.GetValue("colAQWMSGF") as NodeData).AQWMSGF;
                                    }
                                    else
                                    {
                                        if ((n.ParentNode == null) && (n.GetValue(treeListColumn3).ToString() == gcCatalog.Catalog.Id))
                                        {
                                            gcCatalog.QTCSF += (n.GetValue("colQTCSF") as NodeData).QTCSF;
                                        }
                                    }
                                }

                                node.SetValue("colAQWMSGF", gcCatalog);
                                node.SetValue("colQTCSF", gcCatalog);
                                foreach (TreeListNode s1 in e.Node.RootNode.Nodes)
                                {
                                    if ((s1.ParentNode != null) && (((NodeData)(node.GetValue("colName"))).Catalog == ((NodeData)(s1.ParentNode.GetValue("colName"))).Catalog))
                                    {
                                        if (s1.GetValue("colAQWMSGF") == null)
                                        {
                                            s1.SetValue("colAQWMSGF", new NodeData { Catalog = this._DocumentWorkspace.Document.GcService.Catalogs.First(u => u.Id == s1.GetValue("GcCatalogid").ToString()), AQWMSGF = 0, QTCSF = 0 });
                                        }

                                        if (s1.GetValue("colAQWMSGF") != null)
                                        {
                                            gcCatalog.AQWMSGF += ((NodeData)(s1.GetValue("colAQWMSGF"))).AQWMSGF;
                                        }

                                        if (s1.GetValue("colQTCSF") != null)
                                        {
                                            gcCatalog.QTCSF += ((NodeData)(s1.GetValue("colQTCSF"))).QTCSF;
                                        }
                                    }

                                    node.SetValue("colAQWMSGF", gcCatalog);
                                    node.SetValue("colQTCSF", gcCatalog);
                                    node.Focused = true;
                                    node.OptionsRow.FocusCellOnSelect = true;
                                }
                            }

                            if (node.Nodes.Count > 0)
                            {
                                loopNodes(node.Nodes);
                            }
                        }
                    });
                    loopNodes(nodes);
                }
            }
        }

        /// <summary>
        /// Closes without saving flags or adding mementos; the amounts Init already wrote into the
        /// catalogs' YhCsKzj entries stay as they are.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Applies the dialog in a fixed order: snapshot, save flagged catalogs, recompute YhCsKzj
        /// amounts and fee totals, refresh the views, then snapshot again. When the main tree list
        /// cannot be found, an error is shown and the dialog closes after only the first snapshot.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // 选择时保存记忆操作
            this.MementoList.Add(new AutoFillCatalogsMemento(this._DocumentWorkspace.Document));

            cxTreeList dtlTreeCatalogDetails = null;
            // The main tree list is the first control of the main dock panel, either directly or
            // inside Panel1 of a SplitContainerControl; any other layout leaves it null and takes
            // the error path.
            var dtlLayout = this._DocumentWorkspace.DockManager.FindPanel(WorkspaceLayout.MAIN_TREELIST_DOCKPANEL_ID);
            if ((dtlLayout != null) && (dtlLayout.Controls.Count > 0))
            {
                if (dtlLayout.Controls[0] is cxTreeList)
                {
                    dtlTreeCatalogDetails = (cxTreeList)dtlLayout.Controls[0];
                }
                else
                {
                    if (dtlLayout.Controls[0] is SplitContainerControl)
                    {
                        var splitContainerControl = (SplitContainerControl)dtlLayout.Controls[0];
                        dtlTreeCatalogDetails = (cxTreeList)splitContainerControl.Panel1.Controls[0];
                    }
                }
            }

            if (dtlTreeCatalogDetails != null)
            {
                // Only top-level nodes and their direct children are processed here; deeper levels
                // are not visited.
                foreach (TreeListNode node in dtlTreeCatalogDetails.Nodes)
                {
                    if (node.GetValue("colAllowAutoFl") != null)
                    {
                        // Replaces the NodeData with its plain bool, so the cell holds a bool for
                        // the casts that follow.
                        node.SetValue("colAllowAutoFl", (node.GetValue("colAllowAutoFl") as NodeData).AllowAutoFl);
                    }

                    if (node.Nodes.Count > 0)
                    {
                        List<TreeListNode> zCodeClistNodes = new List<TreeListNode>();

                        // Each parent with children gets its own FastZip instance with
                        // CreateEmptyDirectories set to true, and all saves of that parent's
                        // children share it.
                        ICSharpCode.SharpZipLib.Zip.FastZip fastZip = new ICSharpCode.SharpZipLib.Zip.FastZip();
                        fastZip.CreateEmptyDirectories = true;

                        // Progress counts one step per direct child while the flags are converted.
                        UIBase.WaitTextToDisplay("正在进行保存。。。", node.Nodes.Count);
                        int i = 0;
                        foreach (TreeListNode node1 in node.Nodes)
                        {
                            if (node1.GetValue("colAllowAutoFl") != null)
                            {
                                node1.SetValue("colAllowAutoFl", (node1.GetValue("colAllowAutoFl") as NodeData).AllowAutoFl);
                            }

                            // Children whose cell reads true after conversion are collected for
                            // saving.
                            if ((bool)node1.GetValue("colAllowAutoFl"))
                            {
                                zCodeClistNodes.Add(node1);
                            }

                            i++;
                            UIBase.SetWaitTextPosition(i);
                        }
                        UIBase.WaitClose();

                        if (zCodeClistNodes.Count > 0)
                        {
                            GcCatalog catalog = null;

                            if (node.HasChildren)
                            {
                                UIBase.WaitTextToDisplay("正在进行保存。。。", node.Nodes.Count);
                                i = 0;
                                foreach (TreeListNode cNode in zCodeClistNodes)
                                {
                                    // Each flagged child is saved against its parent's catalog,
                                    // the non-virtual catalog with the parent's GcCatalogid, using
                                    // the document's quota fee path.
                                    catalog = this._DocumentWorkspace.Document.GcService.Catalogs.First(u => (u.Id == node.GetValue("GcCatalogid").ToString()) && (!u.IsVirtual));
                                    SaveHelper.SaveAutoFl(this._DocumentWorkspace.Document, cNode, this._DocumentWorkspace.Document.GetAbsoluteQuotaFeePath(), catalog, fastZip);

                                    i++;
                                    UIBase.SetWaitTextPosition(i);
                                }
                                UIBase.WaitClose();
                            }
                        }
                    }

                    // A flagged top-level node is saved itself. When it is not flagged and has
                    // children, CheckAll(false) clears every check in the main tree.
                    if ((bool)node.GetValue("colAllowAutoFl"))
                    {
                        ICSharpCode.SharpZipLib.Zip.FastZip fastZip = new ICSharpCode.SharpZipLib.Zip.FastZip();
                        fastZip.CreateEmptyDirectories = true;

                        SaveHelper.SaveAutoFl(this._DocumentWorkspace.Document, node, this._DocumentWorkspace.Document.GetAbsoluteQuotaFeePath(), this._DocumentWorkspace.Document.GcService.Catalogs.First(u => (u.Id == node.GetValue("GcCatalogid").ToString()) && (!u.IsVirtual)), fastZip);
                    }
                    else if (node.GetValue("colAllowAutoFl").Equals(false) && node.HasChildren)
                    {
                        dtlTreeCatalogDetails.CheckAll(false);
                        continue;
                    }
                }


                // One wait window covers the recomputation and the total refresh; its position is
                // set to the full catalog count only at the end.
                UIBase.WaitTextToDisplay("正在进行保存。。。", this._DocumentWorkspace.Document.GcService.Catalogs.Count);
                foreach (GcCatalog catalog in this._DocumentWorkspace.Document.GcService.Catalogs)
                {
                    // For a child catalog, each parent YhCsKzj whose Bl starts with the fixed
                    // prefix is copied into the child's entry with the same Bl. The copy happens
                    // when the values differ and the child's entry is either not marked 用户 or was
                    // cleared by the db service. A copied entry is marked 自动 and persisted through
                    // YHCSData.Update.
                    if (catalog.HasParent)
                    {
                        foreach (YhCsKzj model in catalog.Parent.YhCsKzjs)
                        {
                            if (model.Bl.StartsWith("u5de5u7a0b"))
                            {
                                YhCsKzj gcKzjModel = catalog.YhCsKzjs.Find(t => t.Bl == model.Bl);

                                if (gcKzjModel != null)
                                {
                                    bool dirty = false;
                                    if (gcKzjModel != null && (gcKzjModel.Dirty != YhS.YhKzjDirty.用户 || gcKzjModel._IsClearBydbService == true) && model.Kzj != gcKzjModel.Kzj)
                                    {
                                        gcKzjModel.Dirty = YhS.YhKzjDirty.自动;
                                        gcKzjModel._IsClearBydbService = false;
                                        gcKzjModel.Kzj = model.Kzj;
                                        dirty = true;
                                    }

                                    if (dirty)
                                    {
                                        this._DocumentWorkspace.Document.YHCSData.Update(gcKzjModel);
                                    }
                                }
                            }
                        }
                    }

                    // For each leaf fee item keyed aqwmsgf or qtcsf, the amount is recomputed with
                    // the same formulas as SetZJF, but from this catalog alone, without recursion.
                    if (this._DocumentWorkspace.Document.GcService.CatalogsDetail.ContainsKey(catalog.Id)
                        && this._DocumentWorkspace.Document.GcService.CatalogsDetail[catalog.Id].FyItems != null
                        )
                    {
                        foreach (FyItem item in this._DocumentWorkspace.Document.GcService.CatalogsDetail[catalog.Id].FyItems)
                        {
                            if (!item.HasChild() && ((item.BL == "aqwmsgf") || (item.BL == "qtcsf")))
                            {
                                double value;
                                if (item.BL == "aqwmsgf")
                                {
                                    value = double.Parse(this._DocumentWorkspace.Document.SFGCJSFDB.GetAQWMSGFTYFByDWGC(catalog.Id));
                                }
                                else
                                {
                                    value = ((double.Parse(this._DocumentWorkspace.Document.SFGCJSFDB.GetKCSFTYFByDWGC(catalog.Id)) + double.Parse(this._DocumentWorkspace.Document.SFGCJSFDB.GetTYTSXMFTYFByDWGC(catalog.Id))) + this._DocumentWorkspace.Document.GcService.CatalogsDetail[catalog.Id].FyItems.Where(u => (u.HwGcKind == 3) && (!u.IsAqwmsgf.HasValue || (u.IsAqwmsgf.HasValue && !u.IsAqwmsgf.Value))).Sum(u => u.Katotal))
                                                + this._DocumentWorkspace.Document.GcService.CatalogsDetail[catalog.Id].FyItems.Where(u => (u.HwGcKind == 3) && u.IsAqwmsgf.HasValue && u.IsAqwmsgf.Value).Sum(u => u.Katotal);
                                }

                                // Only the first entry with that Bl whose Kzj differs is updated,
                                // marked 用户, persisted and reset in the item data; an equal value
                                // leaves everything unchanged.
                                foreach (YhCsKzj zj in catalog.YhCsKzjs.Where(model => (model.Bl == item.BL)).Where(zj => zj.Kzj != value))
                                {
                                    zj.Kzj = value;
                                    zj.Dirty = YhS.YhKzjDirty.用户;
                                    this._DocumentWorkspace.Document.YHCSData.Update(zj);
                                    this._DocumentWorkspace.Document.DataProvider.子目.ResetKZJ(catalog.Id, zj.Bl);
                                    break;
                                }
                                // The package cache is saved for every matching fee item, whether
                                // or not an entry changed.
                                this._DocumentWorkspace.Document.SaveFileCacheData(catalog.Package);
                            }
                        }
                    }
                }

                DateTime time = DateTime.Now;
                // time is passed by ref, so GetItemJineDic may change it, and the resulting value
                // is what UpdateJSJCSJ receives.
                Dictionary<long, double> itemjine = this._DocumentWorkspace.Document.DataProvider.APP().GetItemJineDic(ref time, false);
                //更新计算基础数据，获取管理费与利润数据
                this._DocumentWorkspace.Document.UpdateJSJCSJ(time);

                // Between turning Batching on and calling BatchUpdate, UpdateFromCollection is
                // called for each catalog's fee items with the one-element field list produced by
                // "金额".Split(','). Entries whose detail is null are skipped.
                GlobalConfigs.BatchLogger.Batching = true;
                foreach (var Item in this._DocumentWorkspace.Document.GcService.CatalogsDetail)
                {
                    if (Item.Value != null)
                        GlobalConfigs.BatchLogger.UpdateFromCollection(Item.Value.FyItems, "金额".Split(','));
                }
                GlobalConfigs.BatchLogger.BatchUpdate();

                UIBase.SetWaitTextPosition(this._DocumentWorkspace.Document.GcService.Catalogs.Count);
                UIBase.WaitClose();

                this._DocumentWorkspace.UpdateSectionJine();

                this._DocumentWorkspace.CxGridView2.RefreshData();

                // Both modes enter QdJe and clone the catalog tree before Restore; 工程计价 mode also
                // enters GLJSF in between.
                if (this._DocumentWorkspace._UiMode != DocumentWorkspaceUiMode.工程计价)
                {
                    this._DocumentWorkspace.StateEngine.Enter(DocumentWorkspaceState.QdJe);
                    this._DocumentWorkspace.cxCtrlTreeCatalog.CloneNodesTree();
                    this._DocumentWorkspace.StateEngine.Restore();
                }
                else
                {
                    this._DocumentWorkspace.StateEngine.Enter(DocumentWorkspaceState.QdJe);
                    this._DocumentWorkspace.cxCtrlTreeCatalog.CloneNodesTree();
                    this._DocumentWorkspace.StateEngine.Enter(DocumentWorkspaceState.GLJSF);
                    this._DocumentWorkspace.StateEngine.Restore();
                }

                // Open fee forms reload so they show the recomputed amounts.
                if (this._DocumentWorkspace.GcJsfForm != null)
                {
                    this._DocumentWorkspace.GcJsfForm.LoadData();
                }

                if (this._DocumentWorkspace.GcJsfForm2 != null)
                {
                    this._DocumentWorkspace.GcJsfForm2.LoadData();
                }

                this.MementoList.Add(new AutoFillCatalogsMemento(this._DocumentWorkspace.Document));
                this.Close();
            }
            else
            {
                UIBase.ShowError("子目清单错误, 操作失败！");
                this.Close();
            }
        }

        /// <summary>
        /// Makes the tree and the QTCSF column exclusive. Unchecked, which also covers a sender
        /// that is not a CheckEdit, as when called from the Shown handler, enables the tree and
        /// makes the column read-only but focusable. Checked disables the tree and makes the column
        /// editable and not focusable.
        /// </summary>
        private void chkAdjustFeeRate_CheckStateChanged(object sender, EventArgs e)
        {
            CheckEdit checkEdit = sender as CheckEdit;
            CheckState checkState = (checkEdit != null) ? checkEdit.CheckState : CheckState.Unchecked;
            this.treeList1.Enabled = checkState.Equals(CheckState.Unchecked);
            this.treeListColumn5.OptionsColumn.AllowEdit = !checkState.Equals(CheckState.Unchecked);
            
            this.treeListColumn5.OptionsColumn.AllowFocus = !this.treeListColumn5.OptionsColumn.AllowEdit;
        }

        /// <summary>
        /// Runs when the form is first displayed. Init computes and stores the amounts, then the
        /// check-state handler is called with a null sender, which applies the unchecked layout.
        /// </summary>
        private void SetAutoFlCatalogsFrm_Shown(object sender, EventArgs e)
        {
            this.Init();
            this.chkAdjustFeeRate_CheckStateChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The FieldName strings set here (colName, colAllowAutoFl, GcCatalogid,
        /// colAQWMSGF, colQTCSF) are the keys the handlers compare against, so renaming one here
        /// requires the same change in the handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.treeList1 = new cxTreeList();
            this.treeListColumn1 = new TreeListColumn();
            this.treeListColumn2 = new TreeListColumn();
            this.chkAdjustFeeRate = new RepositoryItemCheckEdit();
            this.treeListColumn3 = new TreeListColumn();
            this.treeListColumn4 = new TreeListColumn();
            this.treeListColumn5 = new TreeListColumn();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAdjustFeeRate)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 402);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(584, 40);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.Location = new Point(497, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOK.Location = new Point(416, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // treeList1
            // 
            this.treeList1.Columns.AddRange(new TreeListColumn[] {
                this.treeListColumn1,
                this.treeListColumn2,
                this.treeListColumn3,
                this.treeListColumn4,
                this.treeListColumn5});
            this.treeList1.Dock = DockStyle.Fill;
            this.treeList1.Location = new Point(0, 0);
            this.treeList1.Name = "treeList1";
            this.treeList1.RepositoryItems.AddRange(new RepositoryItem[] {
                this.chkAdjustFeeRate});
            this.treeList1.Size = new Size(584, 402);
            this.treeList1.TabIndex = 0;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "名称";
            this.treeListColumn1.FieldName = "colName";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 240;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "自动费率";
            this.treeListColumn2.ColumnEdit = this.chkAdjustFeeRate;
            this.treeListColumn2.FieldName = "colAllowAutoFl";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            this.treeListColumn2.Width = 80;
            // 
            // chkAdjustFeeRate
            // 
            this.chkAdjustFeeRate.AutoHeight = false;
            this.chkAdjustFeeRate.Name = "chkAdjustFeeRate";
            this.chkAdjustFeeRate.CheckStateChanged += new System.EventHandler(this.chkAdjustFeeRate_CheckStateChanged);
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "GcCatalogid";
            this.treeListColumn3.FieldName = "GcCatalogid";
            this.treeListColumn3.Name = "treeListColumn3";
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Caption = "安全文明施工费";
            this.treeListColumn4.FieldName = "colAQWMSGF";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.OptionsColumn.AllowEdit = false;
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 2;
            this.treeListColumn4.Width = 120;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.Caption = "其他措施费";
            this.treeListColumn5.FieldName = "colQTCSF";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 3;
            this.treeListColumn5.Width = 120;
            // 
            // SetAutoFlCatalogsFrm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 442);
            this.Controls.Add(this.treeList1);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetAutoFlCatalogsFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "设置自动费率";
            this.Shown += new System.EventHandler(this.SetAutoFlCatalogsFrm_Shown);
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAdjustFeeRate)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Cell payload holding a catalog, its flag and the two amounts, with JS as their sum. The
        /// handlers often store one instance in several cells of a node, so a change made through
        /// one cell also changes what the others show.
        /// </summary>
        private class NodeData
        {
            private GcCatalog catalog;
            public GcCatalog Catalog
            {
                get { return catalog; }
                set { catalog = value; }
            }

            private bool allowAutoFl;
            public bool AllowAutoFl
            {
                get { return allowAutoFl; }
                set { allowAutoFl = value; }
            }

            private double aqwmsgf;
            public double AQWMSGF
            {
                get { return aqwmsgf; }
                set { aqwmsgf = value; }
            }

            private double qtcsf;
            public double QTCSF
            {
                get { return qtcsf; }
                set { qtcsf = value; }
            }

            public double JS
            {
                get { return this.AQWMSGF + this.QTCSF; }
            }

            /// <summary>
            /// Copies AllowAutoFl onto the first YhCsKzj whose Bl is ZDSGFZJF and whose flag
            /// differs; the break limits the write to one entry, and entries that already match are
            /// skipped.
            /// </summary>
            public void SavedAllowAutoFlToCatalog()
            {
                foreach (YhCsKzj model in this.Catalog.YhCsKzjs.Where(model => (model.Bl == "ZDSGFZJF"))
                                                               .Where(model => this.AllowAutoFl != model.ZDSGFZJF))
                {
                    model.ZDSGFZJF = this.AllowAutoFl;
                    break;
                }
            }
        }
    }
}
