/*
 * Edits a grid column layout held as an XML document. Assigning TreeList loads the tree's
 * XmlLayout into _XmlLayoutDoc. AddColumnNodes then builds one tree node per Column element, and
 * LoadLayoutFromXmlDocument copies each element's attributes into the TypeSaveLayoutInfo in that
 * node's Tag, pairing them by position. The editor controls' handlers write into the Tag of the
 * selected node. Freezing is kept as a grey marker node with image 15 and field name "#FROZEN",
 * plus a caption suffix and lockFlag on the frozen columns. OK and "save layout" call
 * SaveCustomLayoutToXmlDocument, which writes the grid options and every node back into the same
 * document; XmlLayout then returns its text.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace RaldaZa.UIControl
{
    public partial class LayoutDesignerForm : Form
    {
        /// <summary>
        /// InitializeComponent wires the designer handlers; no columns exist until TreeList is
        /// assigned.
        /// </summary>
        public LayoutDesignerForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Holds a reference to the live node chosen by Copy or Clone, not a snapshot. A later
        /// paste copies the node's tag values as they are at paste time.
        /// </summary>
        private TreeNode _CopyNode;
        /// <summary>
        /// Nodes taken out of the tree. RecoverHiddenTreeNodes puts them back before saving, and
        /// SaveCustomLayoutToXmlDocument does not reuse the stored VisibleIndex for them.
        /// </summary>
        private List<TreeNode> _hiddenTreeNodes = new List<TreeNode>();
        /// <summary>
        /// The one document that is both loaded and saved. Saving edits it in place, so attributes
        /// this form does not write survive a round trip.
        /// </summary>
        private XmlDocument _XmlLayoutDoc = new XmlDocument();
        private cxTreeList _TreeList;
        private Color _DefaultColor;
        private string _currentEditorName;

        /// <summary>
        /// LoadLayoutFromXmlDocument adds one for each checked node at any depth and does not clear
        /// it first. Paste and clone overwrite it with the number of top-level nodes.
        /// </summary>
        public int MaxDisplayIndex { get; set; }

        /// <summary>
        /// TreeList must be assigned before this setter runs. Loading walks tvColumns.Nodes, and the
        /// height combo's TextChanged handler writes to TreeList.
        /// </summary>
        public string XmlLayout
        {
            // Returns the document as it stands; it does not read the controls. SaveLayout writes
            // them in first.
            get
            {
                return _XmlLayoutDoc.OuterXml;
            }
            set
            {
                string unifiedHeight;
                // Replaces the whole document, including the Columns element that the existing
                // nodes will be matched against.
                _XmlLayoutDoc.LoadXml(value);
                // GetAttribute returns an empty string for a missing attribute, so a layout
                // without UnifiedHeight leaves the box unchecked.
                unifiedHeight = _XmlLayoutDoc.DocumentElement.GetAttribute("UnifiedHeight");
                cbIsUseUnifiedHeight.Checked = unifiedHeight == "true";
                // A missing or non-numeric ScrollRows attribute arrives as text int.Parse cannot
                // read and throws a FormatException.
                nudScrollRows.Value = int.Parse(_XmlLayoutDoc.DocumentElement.GetAttribute("ScrollRows"));
                cbUnifiedHeight.Text = _XmlLayoutDoc.DocumentElement.GetAttribute("UnifiedHeightValue");
                // These four flags are compared with "True", the form bool.ToString produces in
                // SaveCustomLayoutToXmlDocument. UnifiedHeight instead uses the lower-case "true"
                // that the save method writes explicitly.
                chkEnterMovesNextColumn.Checked = _XmlLayoutDoc.DocumentElement.GetAttribute("IsEnterMovesNextColumn") == "True";
                chkOnlyScrollWithoutSelect.Checked = _XmlLayoutDoc.DocumentElement.GetAttribute("IsOnlyScrollWithoutSelect") == "True";
                chkAutoSelectAllInEditor.Checked = _XmlLayoutDoc.DocumentElement.GetAttribute("AutoSelectAllInEditor") == "True";
                chkEnterMovesNextRow.Checked = _XmlLayoutDoc.DocumentElement.GetAttribute("IsEnterMovesNextRow") == "True";
                if (string.IsNullOrEmpty(unifiedHeight))
                    unifiedHeight = "false";

                cbIsUseUnifiedHeight.Checked = unifiedHeight == "true";
                // Reads the new document onto the nodes already in tvColumns, pairing them by
                // position. It does not build nodes, so these come from the TreeList setter.
                LoadLayoutFromXmlDocument();
                InitCbUnifiedHeight();
            }
        }

        /// <summary>
        /// Fills the height list with the integers 0 to 149, so an item's index equals its value.
        /// Selecting index 60 updates the text, which raises TextChanged and sets
        /// TreeList.RowHeight to 60.
        /// </summary>
        public void InitCbUnifiedHeight()
        {
            cbUnifiedHeight.Items.Clear();
            for (int i = 0; i < 150; i++)
            {
                cbUnifiedHeight.Items.Add(i);
            }
            cbUnifiedHeight.SelectedIndex = 60;
        }

        /// <summary>
        /// Order matters: the controls and tree are written into _XmlLayoutDoc before its text is
        /// read.
        /// </summary>
        public string SaveLayout()
        {
            SaveCustomLayoutToXmlDocument();
            return XmlLayout;
        }

        public cxTreeList TreeList
        {
            get
            {
                return _TreeList;
            }

            set
            {
                _TreeList = value;
                // Starts from the tree's own layout and discards any document loaded earlier.
                _XmlLayoutDoc.LoadXml(TreeList.XmlLayout);
                tvColumns.Nodes.Clear();
                // SelectSingleNode returns null when the root has no Columns child, and reading
                // ChildNodes from it then throws.
                AddColumnNodes(tvColumns.Nodes, _XmlLayoutDoc.DocumentElement.SelectSingleNode("Columns").ChildNodes);
                // Nodes hold only field names and captions at this point; this pass fills in
                // widths, flags, editors and check state.
                LoadLayoutFromXmlDocument();
            }
        }
        /// <summary>
        /// Sets enable states for the field menu items and buttons from the focused node. With no
        /// node, only adding a child stays enabled. A node whose Tag text is "excludeColumn" cannot
        /// take children or be deleted or copied, and its children cannot be inserted before or
        /// moved.
        /// </summary>
        private void OnFocusedNodeChanged(TreeNode focusedNode)
        {
            ToolStripMenuItem itemAppendChildField = miAppendField.DropDownItems["miAppendChildField"] as ToolStripMenuItem;
            if (focusedNode == null)
            {
                itemAppendChildField.Enabled = true;
                miInsertField.Enabled = false;
                miMoveUpField.Enabled = false;
                miMoveDownField.Enabled = false;
                miDeleteField.Enabled = false;
                miMoveLeftField.Enabled = false;
                miMoveRightField.Enabled = false;

                btnAddChildField.Enabled = true;
                btnInsertField.Enabled = false;
                btnMoveUpField.Enabled = false;
                btnMoveDownField.Enabled = false;
                btnDeleteField.Enabled = false;
                return;
            }
            itemAppendChildField.Enabled = focusedNode.Tag == null || focusedNode.Tag.ToString() != "excludeColumn";
            // Insert and move up need a parent and a previous sibling, so top-level nodes and
            // first children never qualify. Move up shares this result.
            miInsertField.Enabled = focusedNode.Parent != null && focusedNode.PrevNode != null && (focusedNode.Parent == null || focusedNode.Parent.Tag == null || focusedNode.Parent.Tag.ToString() != "excludeColumn");
            miMoveUpField.Enabled = miInsertField.Enabled;
            miMoveDownField.Enabled = focusedNode.Parent != null && focusedNode.NextNode != null && (focusedNode.Parent == null || focusedNode.Parent.Tag == null || focusedNode.Parent.Tag.ToString() != "excludeColumn");
            miDeleteField.Enabled = focusedNode.Tag == null || focusedNode.Tag.ToString() != "excludeColumn";
            miMoveLeftField.Enabled = focusedNode.Parent != null;
            miMoveRightField.Enabled = false;
            if (focusedNode.Parent != null)
            {
                int index = focusedNode.Parent.Nodes.IndexOf(focusedNode);
                // A node is moved right only if it is not its parent's last child. For three
                // children, indexes 0 and 1 enable it and index 2 does not.
                miMoveRightField.Enabled = index < focusedNode.Parent.Nodes.Count && (index != focusedNode.Parent.Nodes.Count - 1);
            }
            btnAddChildField.Enabled = focusedNode.Tag == null || focusedNode.Tag.ToString() != "excludeColumn";
            btnInsertField.Enabled = focusedNode.Parent != null && focusedNode.PrevNode != null && (focusedNode.Parent == null || focusedNode.Parent.Tag == null || focusedNode.Parent.Tag.ToString() != "excludeColumn");
            btnMoveUpField.Enabled = btnInsertField.Enabled;
            btnMoveDownField.Enabled = focusedNode.Parent != null && focusedNode.NextNode != null && (focusedNode.Parent == null || focusedNode.Parent.Tag == null || focusedNode.Parent.Tag.ToString() != "excludeColumn");
            btnDeleteField.Enabled = focusedNode.Tag == null || focusedNode.Tag.ToString() != "excludeColumn";
            miCopyField.Enabled = focusedNode.Tag == null || focusedNode.Tag.ToString() != "excludeColumn";
            // Paste needs something copied and a target whose Tag is null, the same test
            // miPasteField_Click makes.
            miPasteField.Enabled = _CopyNode != null && focusedNode.Tag == null;
            // Clone inserts beside the source under the same parent, so a top-level node cannot be
            // cloned.
            miCloneField.Enabled = miCopyField.Enabled && focusedNode.Parent != null;
        }

        private void SaveCustomLayoutToXmlDocument()
        {
            // Writes lower-case "true"/"false", which the XmlLayout setter compares against.
            _XmlLayoutDoc.DocumentElement.SetAttribute("UnifiedHeight", cbIsUseUnifiedHeight.Checked ? "true" : "false");
            _XmlLayoutDoc.DocumentElement.SetAttribute("ScrollRows", nudScrollRows.Value.ToString());
            _XmlLayoutDoc.DocumentElement.SetAttribute("UnifiedHeightValue", cbUnifiedHeight.Text);
            _XmlLayoutDoc.DocumentElement.SetAttribute("IsEnterMovesNextColumn", chkEnterMovesNextColumn.Checked.ToString());
            _XmlLayoutDoc.DocumentElement.SetAttribute("IsOnlyScrollWithoutSelect", chkOnlyScrollWithoutSelect.Checked.ToString());
            _XmlLayoutDoc.DocumentElement.SetAttribute("AutoSelectAllInEditor", chkAutoSelectAllInEditor.Checked.ToString());
            _XmlLayoutDoc.DocumentElement.SetAttribute("IsEnterMovesNextRow", chkEnterMovesNextRow.Checked.ToString());
            // Every save stamps version 2.0 on the root, whatever version was loaded.
            _XmlLayoutDoc.DocumentElement.SetAttribute("Version", "2.0");//增加版本
            // A document with no Columns element gets an empty one, so the walk below always has a
            // parent to append to.
            XmlNode columnsOfXml = _XmlLayoutDoc.DocumentElement.SelectSingleNode("Columns");
            if (columnsOfXml == null)
            {
                columnsOfXml = _XmlLayoutDoc.CreateElement("Columns");
                _XmlLayoutDoc.DocumentElement.AppendChild(columnsOfXml);
            }
            // One counter runs over the whole tree depth-first. Starting at -1 lets the first new
            // node get 0 after the increment.
            int visibleIndex = -1;//可见序号
            Action<XmlNode, TreeNodeCollection> appendColumns = null;
            // Each tree node is matched to an existing Column element by FieldName. Only direct
            // children of the current XML parent are searched, so a node moved under another band
            // gets a new element.
            appendColumns = delegate (XmlNode columnsOfXml1, TreeNodeCollection columnsOfTreeView)
            {
                foreach (TreeNode columnOfTreeView in columnsOfTreeView)
                {
                    XmlElement item = null;
                    foreach (XmlNode node2 in columnsOfXml1)
                    {
                        if (node2.Name == "Column" && ((XmlElement)node2).GetAttribute("FieldName") == (columnOfTreeView.Tag as TypeSaveLayoutInfo).fieldName)
                        {
                            item = (XmlElement)node2;
                            break;
                        }
                    }
                    // The increment happens before the branch, so new elements continue from the
                    // previous node's index.
                    visibleIndex++;
                    if (item == null)
                    {
                        item = _XmlLayoutDoc.CreateElement("Column");
                        item.SetAttribute("FieldName", (columnOfTreeView.Tag as TypeSaveLayoutInfo).fieldName);
                        columnsOfXml1.AppendChild(item);
                        item.SetAttribute("Visible", columnOfTreeView.Checked ? "true" : "false");
                    }
                    else
                    {
                        item.SetAttribute("Visible", columnOfTreeView.Checked ? "true" : "false");
                        if (!_hiddenTreeNodes.Contains(columnOfTreeView))
                            visibleIndex = int.Parse(item.GetAttribute("VisibleIndex"));
                    }
                    // Unchecked columns are written with VisibleIndex 0, and the loader treats 0
                    // as hidden. So 0 doubles as the hidden marker whatever the Visible flag says.
                    item.SetAttribute("VisibleIndex", columnOfTreeView.Checked ? visibleIndex.ToString() : "0");
                    item.SetAttribute("Caption", (columnOfTreeView.Tag as TypeSaveLayoutInfo).caption);
                    // Text is written with the same value as Caption.
                    item.SetAttribute("Text", (columnOfTreeView.Tag as TypeSaveLayoutInfo).caption);
                    item.SetAttribute("Width", (columnOfTreeView.Tag as TypeSaveLayoutInfo).width.ToString());
                    item.SetAttribute("Align", (columnOfTreeView.Tag as TypeSaveLayoutInfo).align);
                    // ToLower gives "true"/"false", matching the loader, which enables editing
                    // only for the exact text "true".
                    item.SetAttribute("AllowEditing", (columnOfTreeView.Tag as TypeSaveLayoutInfo).allowEditing.ToString().ToLower());
                    item.SetAttribute("Decimals", (columnOfTreeView.Tag as TypeSaveLayoutInfo).decimals.ToString());
                    item.SetAttribute("TextAlignment", (columnOfTreeView.Tag as TypeSaveLayoutInfo).textAlignment);
                    item.SetAttribute("PrecisionName", (columnOfTreeView.Tag as TypeSaveLayoutInfo).PrecisionName == null ? "" : (columnOfTreeView.Tag as TypeSaveLayoutInfo).PrecisionName);
                    item.SetAttribute("Editor", (columnOfTreeView.Tag as TypeSaveLayoutInfo).editorType == null ? "" : (columnOfTreeView.Tag as TypeSaveLayoutInfo).editorType);
                    item.SetAttribute("InPlaceEditor", (columnOfTreeView.Tag as TypeSaveLayoutInfo).editorName == null ? "" : (columnOfTreeView.Tag as TypeSaveLayoutInfo).editorName);
                    item.SetAttribute("CustomizationCaption", (columnOfTreeView.Tag as TypeSaveLayoutInfo).customizationCaption == null ? "" : (columnOfTreeView.Tag as TypeSaveLayoutInfo).customizationCaption);
                    item.SetAttribute("AutoVisible", (columnOfTreeView.Tag as TypeSaveLayoutInfo).autoVisible);
                    item.SetAttribute("CustomVar", (columnOfTreeView.Tag as TypeSaveLayoutInfo).customVar);
                    item.SetAttribute("CustomUnit", (columnOfTreeView.Tag as TypeSaveLayoutInfo).customUnit);
                    // Uses width as FixedWidth when fixedWidth is null, as for nodes made by the
                    // add-child branch, which sets no fixedWidth.
                    item.SetAttribute("FixedWidth", (columnOfTreeView.Tag as TypeSaveLayoutInfo).fixedWidth == null ? (columnOfTreeView.Tag as TypeSaveLayoutInfo).width.ToString() : (columnOfTreeView.Tag as TypeSaveLayoutInfo).fixedWidth);
                    item.SetAttribute("SummaryType", (columnOfTreeView.Tag as TypeSaveLayoutInfo).summaryType);
                    // AppendChild on an element already under this parent moves it to the end.
                    // After the loop the XML children follow the tree's order.
                    columnsOfXml1.AppendChild(item);
                    // Recurses with the element as the new parent, so a band's columns are nested
                    // inside its Column element.
                    if (columnOfTreeView.Nodes.Count > 0)
                        appendColumns(item, columnOfTreeView.Nodes);
                }
            };
            // Starts at the root Columns element with the top-level nodes.
            appendColumns(columnsOfXml, tvColumns.Nodes);
        }

        /// <summary>
        /// Walks the XML and the tree level by level, in parallel and by position, not by field
        /// name. Counter i advances only on Column elements, so other child nodes do not shift the
        /// pairing. A "#FROZEN" element ends reading at its level.
        /// </summary>
        private void LoadLayoutFromXmlDocument()
        {
            Action<TreeNodeCollection, XmlNodeList> loadFromXml = null;
            TreeNode lastFrozenNode = null;
            loadFromXml = delegate (TreeNodeCollection tvNodes, XmlNodeList xmlNodes)
            {
                int i = 0;
                foreach (XmlNode columnatt in xmlNodes)
                {
                    if (columnatt.Name == "Column")
                    {
                        // The branch that copies attributes runs only while the tree still has a
                        // node at position i.
                        if (tvNodes.Count > i)
                        {
                            TreeNode tvNode = tvNodes[i];
                            (tvNode.Tag as TypeSaveLayoutInfo).autoVisible = ((XmlElement)columnatt).GetAttribute("AutoVisible");
                            (tvNode.Tag as TypeSaveLayoutInfo).customVar = ((XmlElement)columnatt).GetAttribute("CustomVar");
                            (tvNode.Tag as TypeSaveLayoutInfo).customUnit = ((XmlElement)columnatt).GetAttribute("CustomUnit");
                            (tvNode.Tag as TypeSaveLayoutInfo).fixedWidth = ((XmlElement)columnatt).GetAttribute("FixedWidth");
                            ((TypeSaveLayoutInfo)tvNode.Tag).caption = columnatt.SelectSingleNode("@Caption").InnerText;
                            if (((XmlElement)columnatt).HasAttribute("Width"))
                            {
                                ((TypeSaveLayoutInfo)tvNode.Tag).width = int.Parse(columnatt.SelectSingleNode("@Width").InnerText);
                                // Widths are floored at 20, the same floor the width handler uses;
                                // a stored 12 loads as 20.
                                if (((TypeSaveLayoutInfo)tvNode.Tag).width < 20)
                                    ((TypeSaveLayoutInfo)tvNode.Tag).width = 20;
                            }
                            if (((XmlElement)columnatt).HasAttribute("Align"))
                                ((TypeSaveLayoutInfo)tvNode.Tag).align = columnatt.SelectSingleNode("@Align").InnerText;
                            if (((XmlElement)columnatt).HasAttribute("AllowEditing"))
                                ((TypeSaveLayoutInfo)tvNode.Tag).allowEditing = "true" == columnatt.SelectSingleNode("@AllowEditing").InnerText;
                            if (((XmlElement)columnatt).HasAttribute("Decimals"))
                                ((TypeSaveLayoutInfo)tvNode.Tag).decimals = int.Parse(columnatt.SelectSingleNode("@Decimals").InnerText);
                            if (((XmlElement)columnatt).HasAttribute("TextAlignment"))
                                ((TypeSaveLayoutInfo)tvNode.Tag).textAlignment = columnatt.SelectSingleNode("@TextAlignment").InnerText;
                            if (((XmlElement)columnatt).HasAttribute("PrecisionName"))
                                ((TypeSaveLayoutInfo)tvNode.Tag).PrecisionName = columnatt.SelectSingleNode("@PrecisionName").InnerText;
                            if (((XmlElement)columnatt).HasAttribute("Editor"))
                                ((TypeSaveLayoutInfo)tvNode.Tag).editorType = columnatt.SelectSingleNode("@Editor").InnerText == "" ? null : columnatt.SelectSingleNode("@Editor").InnerText;
                            if (((XmlElement)columnatt).HasAttribute("InPlaceEditor"))
                                ((TypeSaveLayoutInfo)tvNode.Tag).editorName = columnatt.SelectSingleNode("@InPlaceEditor").InnerText == "" ? null : columnatt.SelectSingleNode("@InPlaceEditor").InnerText;
                            if (((XmlElement)columnatt).HasAttribute("CustomizationCaption"))
                                ((TypeSaveLayoutInfo)tvNode.Tag).customizationCaption = columnatt.Attributes["CustomizationCaption"].Value == "" ? null : columnatt.SelectSingleNode("@CustomizationCaption").InnerText;
                            if (((XmlElement)columnatt).HasAttribute("SummaryType"))
                                ((TypeSaveLayoutInfo)tvNode.Tag).summaryType = columnatt.SelectSingleNode("@SummaryType").InnerText;
                            // LockFlag is copied to the tag only when present, and is then removed
                            // from the element. The save method does not write it back, so lock
                            // state afterwards lives only in the tags and captions.
                            string lockFlag = ((XmlElement)columnatt).GetAttribute("LockFlag");
                            if (!string.IsNullOrEmpty(lockFlag))
                                ((TypeSaveLayoutInfo)tvNode.Tag).lockFlag = lockFlag;
                            ((XmlElement)columnatt).RemoveAttribute("LockFlag");
                            if (((XmlElement)columnatt).HasAttribute("VisibleIndex"))
                                tvNode.Checked = int.Parse(columnatt.SelectSingleNode("@VisibleIndex").InnerText) != 0 && columnatt.SelectSingleNode("@Visible").InnerText == "true";
                            // A node here whose field name is "#FROZEN" becomes the marker. It is
                            // greyed, gets image 15, and shares the previous sibling's Tag object.
                            // Every later sibling at this level is removed, and the break stops
                            // reading the remaining elements.
                            if (((TypeSaveLayoutInfo)tvNode.Tag).fieldName == "#FROZEN")
                            {
                                tvNode.Checked = false;
                                tvNode.ForeColor = Color.LightGray;
                                tvNode.ImageIndex = 15;
                                tvNode.Tag = tvNodes[i - 1].Tag;
                                int j = tvNodes.Count - 1;
                                while (j > i)
                                {
                                    tvNodes.RemoveAt(j);
                                    j--;
                                }
                                break;
                            }
                            // Descends only when both the node and the element have children.
                            // lastFrozenNode is cleared first, so it reflects only this child
                            // level.
                            if (tvNode.Nodes.Count > 0 && columnatt.ChildNodes.Count > 0)
                            {
                                lastFrozenNode = null;
                                loadFromXml(tvNode.Nodes, columnatt.ChildNodes);
                                // If the child level ended on a "#FROZEN" element recorded against
                                // the band's last child, the band node is removed. continue skips
                                // i++, so the next element pairs with the node that slid into this
                                // position.
                                if (lastFrozenNode == tvNode.LastNode)
                                {
                                    tvNodes.Remove(tvNode);
                                    continue;
                                }
                                // Only band nodes have their text refreshed from the loaded
                                // caption here; leaf nodes keep the text AddColumnNodes gave them.
                                tvNode.Text = ((TypeSaveLayoutInfo)tvNode.Tag).caption;
                            }
                        }
                        else if (i > 0 && columnatt.SelectSingleNode("@FieldName") != null && columnatt.SelectSingleNode("@FieldName").InnerText == "#FROZEN")
                        {
                            // Reached when the XML has more Column elements than this tree level
                            // has nodes and the extra element is "#FROZEN". The while loop below
                            // trims the level back to i nodes.
                            TreeNode node = new TreeNode("↗↖↗↖↗↖");
                            node.ForeColor = Color.LightGray;
                            node.ImageIndex = 15;
                            node.Tag = tvNodes[i - 1].Tag;
                            node.Checked = false;
                            tvNodes.Add(node);
                            while (tvNodes.Count > i)
                                tvNodes.RemoveAt(tvNodes.Count - 1);
                            break;
                        }
                        else
                        {
                            // Records the node before a "#FROZEN" element found past the end of
                            // the level. The caller compares it with its band's last child.
                            if (columnatt.SelectSingleNode("@FieldName") != null && columnatt.SelectSingleNode("@FieldName").InnerText == "#FROZEN")
                                lastFrozenNode = tvNodes[i - 1];
                            break;
                        }
                        i++;
                    }
                }
                // Removes the single node at position i when the level is longer than what was
                // read. After a break, i still points at the node whose element stopped the loop.
                if (tvNodes.Count > i)
                    tvNodes.RemoveAt(i);
            };

            // Entry point: the root Columns children against the top-level nodes.
            loadFromXml(tvColumns.Nodes, _XmlLayoutDoc.DocumentElement.SelectSingleNode("Columns").ChildNodes);
            Action<TreeNode> countChecked = null;
            // Counts checked nodes depth-first, so a checked band and each of its checked columns
            // all add one.
            countChecked = delegate (TreeNode node)
            {
                if (node.Checked)
                    MaxDisplayIndex++;
                foreach (TreeNode children in node.Nodes)
                    countChecked(children);
            };
            foreach (TreeNode node in tvColumns.Nodes)
            {
                countChecked(node);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Validate runs the Validating handler of the control losing focus, such as the
            // caption check, before the tree is read.
            Validate();
            // Hidden nodes are reattached first so the save walk writes elements for them too.
            RecoverHiddenTreeNodes();
            SaveCustomLayoutToXmlDocument();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Each hidden node is added under the parent of the node that has the same field name. If
        /// FindColumnNode finds none, or finds a top-level node, Parent is null and Add throws. The
        /// list is cleared afterwards.
        /// </summary>
        private void RecoverHiddenTreeNodes()
        {
            foreach (TreeNode hiddenNode in _hiddenTreeNodes)
            {
                TreeNode newNode = FindColumnNode(tvColumns.Nodes, ((TypeSaveLayoutInfo)hiddenNode.Tag).fieldName).Parent;
                newNode.Nodes.Add(hiddenNode);
            }
            _hiddenTreeNodes.Clear();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void LayoutSettingForm_Load(object sender, EventArgs e)
        {
            // Puts the form's bottom-right corner at the mouse pointer. The designer sets
            // StartPosition to Manual so this Location is used.
            Location = new Point(MousePosition.X - Width, MousePosition.Y - Height);
        }

        private void edtColumnCaption_Validating(object sender, CancelEventArgs e)
        {
            // Cancelling keeps focus in the caption box. An empty caption and a caption
            // ColumnCaptionExists reports each get their own error text.
            e.Cancel = edtColumnCaption.Text == "" || ColumnCaptionExists(edtColumnCaption.Text, true);
            errorProvider1.SetError(edtColumnCaption, e.Cancel ? (edtColumnCaption.Text == "" ? "This is a required field." : ("Column captions must be unique. Change the '" + edtColumnCaption.Text + "' caption.")) : "");
        }

        /// <summary>
        /// Shared by the caption box and the precision combo, as wired in the designer. Every call
        /// clears all errors. The caption box returns at once, so its text is not written to the
        /// tag here; other senders are routed by identity to one tag field.
        /// </summary>
        private void edtColumnCaption_TextChanged(object sender, EventArgs e)
        {
            errorProvider1.Clear();
            if (sender == edtColumnCaption)
            {
                return;
            }
            if (sender == edtColumnVar)
                errorProvider1.SetError(edtColumnVar, "");
            // A marker node or no selection stops the write, so the "#FROZEN" tag is never edited
            // from these controls.
            TypeSaveLayoutInfo item = tvColumns.SelectedNode == null ? null : tvColumns.SelectedNode.Tag as TypeSaveLayoutInfo;
            if (item == null || item.fieldName == "#FROZEN")
                return;
            if (sender == edtColumnWidth)
                item.width = (int)(edtColumnWidth.Value < 20 ? 20 : edtColumnWidth.Value);
            else if (sender == cboColumnAlign)
                item.align = cboColumnAlign.Text;
            else if (sender == edtColumnDecimals)
                item.decimals = (int)edtColumnDecimals.Value;
            else if (sender == chkColumnAllowEdit)
                item.allowEditing = chkColumnAllowEdit.Checked;
            else if (sender == cboPrecisionName)
                item.PrecisionName = cboPrecisionName.Text;
            else if (sender == edtCustomizationCaption)
                item.customizationCaption = edtCustomizationCaption.Text;
        }

        private void edtColumnVar_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes both width and fixedWidth, clamped to at least 20. A value of 10 stores width 20
        /// and fixedWidth "20", which the save method then writes as is.
        /// </summary>
        private void edtColumnWidth_ValueChanged(object sender, EventArgs e)
        {
            TypeSaveLayoutInfo item = tvColumns.SelectedNode == null ? null : tvColumns.SelectedNode.Tag as TypeSaveLayoutInfo;
            if (item == null || item.fieldName == "#FROZEN")
                return;
            if (sender == edtColumnWidth)
            {
                item.width = (int)(edtColumnWidth.Value < 20 ? 20 : edtColumnWidth.Value);
                item.fixedWidth = (int)(edtColumnWidth.Value < 20 ? 20 : edtColumnWidth.Value) + "";
            }
        }

        /// <summary>
        /// Unlike the width handler, this does not test for "#FROZEN", so a selected marker passes
        /// the value to whatever tag it holds.
        /// </summary>
        private void cboColumnAlign_TextChanged(object sender, EventArgs e)
        {
            TypeSaveLayoutInfo item = tvColumns.SelectedNode == null ? null : tvColumns.SelectedNode.Tag as TypeSaveLayoutInfo;
            if (item == null)
                return;
            item.align = cboColumnAlign.Text;
        }

        /// <summary>
        /// The spinner's value is truncated to int for the tag.
        /// </summary>
        private void edtColumnDecimals_ValueChanged(object sender, EventArgs e)
        {
            TypeSaveLayoutInfo item = tvColumns.SelectedNode == null ? null : tvColumns.SelectedNode.Tag as TypeSaveLayoutInfo;
            if (item == null)
                return;
            item.decimals = (int)edtColumnDecimals.Value;
        }

        /// <summary>
        /// Skips marker nodes, like the width handler.
        /// </summary>
        private void chkColumnAllowEdit_CheckedChanged(object sender, EventArgs e)
        {
            TypeSaveLayoutInfo item = tvColumns.SelectedNode == null ? null : tvColumns.SelectedNode.Tag as TypeSaveLayoutInfo;
            if (item == null || item.fieldName == "#FROZEN")
                return;
            item.allowEditing = chkColumnAllowEdit.Checked;
        }

        private void simpleButton4_Click(object sender, EventArgs e)
        {
            TypeSaveLayoutInfo item = tvColumns.SelectedNode == null ? null : tvColumns.SelectedNode.Tag as TypeSaveLayoutInfo;
            if (item == null || item.fieldName == "#FROZEN")
                return;
            item.allowEditing = true;
        }

        /// <summary>
        /// Tries Column1, Column2 and so on, returning the first that no node uses. With Column1
        /// and Column2 taken it returns Column3.
        /// </summary>
        private string GenerateColumnCaption()
        {
            int i = 1;
            bool flag = false;
            string str;
            do
            {
                str = "Column" + i;
                flag = ColumnCaptionExists(str, false);
                i++;
            }
            while (flag);
            return str;
        }
        /// <summary>
        /// Counter behind generated field names. It is shared by every call and never reset, so
        /// numbers keep rising for the life of the form.
        /// </summary>
        int lab = 0;
        /// <summary>
        /// Builds "自定义" plus the next counter value until the name is not any node's field name.
        /// When a non-blank caption is passed, the name must also not be used as a caption. With
        /// lab at 0 and "自定义1" taken, it returns "自定义2".
        /// </summary>
        private string GenerateColumnName(string caption = null)
        {
            string str;
            Func<string, TreeNodeCollection, bool> find = null;
            find = delegate (string fieldName, TreeNodeCollection nodes)
            {
                foreach (TreeNode node in nodes)
                {
                    TypeSaveLayoutInfo info = node.Tag as TypeSaveLayoutInfo;
                    if (info != null && info.fieldName == fieldName)
                        return true;
                    if (find(fieldName, node.Nodes))
                        return true;
                }
                return false;
            };

            do
            {
                str = "自定义" + ++lab;
            }
            while ((!string.IsNullOrWhiteSpace(caption) && ColumnCaptionExists(str, false)) || find(str, tvColumns.Nodes));
            return str;
        }

        /// <summary>
        /// 判断重复性，保证caption不重复  保存为字段名 唯一。避免重复导致赋值失败问题。
        /// </summary>
        /// <param name="pCaptionText"></param>
        /// <param name="pIgnoreSelectedItem"></param>
        /// <returns></returns>
        private bool ColumnCaptionExists(string pCaptionText, bool pIgnoreSelectedItem)
        {
            Func<string, TreeNodeCollection, bool> find = null;

            find = delegate (string caption, TreeNodeCollection nodes)
            {
                foreach (TreeNode node in nodes)
                {
                    // Casts the Tag directly, so a node whose Tag is not a TypeSaveLayoutInfo
                    // throws here.
                    TypeSaveLayoutInfo capt = (TypeSaveLayoutInfo)node.Tag;
                    if (capt.caption == caption || capt.caption + "(已冻结)" == caption || capt.caption + "(" + capt.lockFlag + ")" == caption)
                        return true;
                    if (find(caption, node.Nodes))
                        return true;
                }

                return false;
            };
            return find(pCaptionText, tvColumns.Nodes);
        }

        /// <summary>
        /// Shared by the add and add-child buttons and the add menu items. The child branch acts
        /// only with a node selected: it adds a checked child with a generated caption, a field
        /// name generated against that caption, width 90 and left alignment.
        /// </summary>
        private void btnAppendField_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem itemAppendChildField = miAppendField.DropDownItems["miAppendChildField"] as ToolStripMenuItem;
            if (sender == btnAddChildField || sender == itemAppendChildField)
            {
                if (tvColumns.SelectedNode == null)
                    return;
                string newCaption = null;
                // newCaption is assigned in the constructor argument, which runs before the object
                // initializer, so the Tag initializer sees it.
                tvColumns.SelectedNode.Nodes.Add(new TreeNode(newCaption = GenerateColumnCaption())
                {
                    Checked = true,
                    Tag = new TypeSaveLayoutInfo()
                    {
                        fieldName = GenerateColumnName(newCaption),
                        caption = newCaption,
                        width = 90,
                        align = "Left",
                        allowEditing = false
                    }
                });
                // Leaves an empty, non-null stack, which GetNewColumnName will not refill.
                // Duplicate checks in edtColumnVar_Leave then see only names pushed after this
                // point.
                _UsedColumnNames = new Stack<string>();
            }
        }
        /// <summary>
        /// Null means not yet built. Once built it holds the field names pushed by
        /// GetNewColumnName, which edtColumnVar_Leave checks for duplicates.
        /// </summary>
        private Stack<string> _UsedColumnNames;

        /// <summary>
        /// On first use, pushes the field names of the top-level nodes while the selection is
        /// cleared, then restores the selection. Names have the form "N{top-level count}_{stack
        /// size + 1}". With 4 top-level nodes and 4 names stacked this gives "N4_5", which is
        /// pushed before it is returned.
        /// </summary>
        private string GetNewColumnName()
        {
            string str;
            if (_UsedColumnNames == null)
            {
                _UsedColumnNames = new Stack<string>();
                TreeNode oldNode = tvColumns.SelectedNode;
                tvColumns.SelectedNode = null;
                for (int i = 0; i < tvColumns.Nodes.Count; i++)
                {
                    TypeSaveLayoutInfo tag = (TypeSaveLayoutInfo)tvColumns.Nodes[i].Tag;
                    _UsedColumnNames.Push(tag.fieldName);
                }
                tvColumns.SelectedNode = oldNode;
            }
            do
            {
                str = "N" + tvColumns.Nodes.Count + "_" + (_UsedColumnNames.Count + 1);
            }
            while (_UsedColumnNames.Contains(str));
            _UsedColumnNames.Push(str);
            return str;
        }

        private void btnInsertField_Click(object sender, EventArgs e)
        {
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the selection is the "#FROZEN" marker, disables every structural item. For any
        /// other tagged node it enables them all, overriding states set elsewhere. With nothing
        /// selected the states are left as they were.
        /// </summary>
        private void FieldsMenuStrip_Opened(object sender, EventArgs e)
        {
            TypeSaveLayoutInfo item = tvColumns.SelectedNode == null ? null : tvColumns.SelectedNode.Tag as TypeSaveLayoutInfo;
            if (item != null)
            {
                miAppendField.Enabled = item.fieldName != "#FROZEN";
                miInsertField.Enabled = item.fieldName != "#FROZEN";
                miDeleteField.Enabled = item.fieldName != "#FROZEN";
                miMoveUpField.Enabled = item.fieldName != "#FROZEN";
                miMoveDownField.Enabled = item.fieldName != "#FROZEN";
                miMoveLeftField.Enabled = item.fieldName != "#FROZEN";
                miMoveRightField.Enabled = item.fieldName != "#FROZEN";
            }
        }

        private void OnUpdate(object sender, EventArgs e)
        {
        }

        private void LayoutDesignerForm_Shown(object sender, EventArgs e)
        {
        }

        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Changes made in code report Action Unknown. Ignoring them keeps this handler's own
            // Checked assignments from re-entering it.
            if (e.Action == TreeViewAction.Unknown)
                return;
            Action<TreeNode> updateParentCheck = null;

            // Checking or unchecking a band applies the same state to all its descendants.
            if (e.Node.Nodes.Count > 0)
            {
                bool checkedValue = e.Node.Checked;
                Action<TreeNodeCollection> checkChildren = null;
                checkChildren = delegate (TreeNodeCollection nodes)
                {
                    foreach (TreeNode node in nodes)
                    {
                        node.Checked = checkedValue;
                        checkChildren(node.Nodes);
                    }
                };
                checkChildren(e.Node.Nodes);
            }
            
            // At each level up, the parent is unchecked as soon as one sibling is unchecked;
            // otherwise it takes the node's state. Checking the last unchecked child of three
            // therefore checks the parent, and the walk continues to the root.
            updateParentCheck = delegate (TreeNode node)
            {
                if (node == null)
                    return;
                bool nodeChecked = node.Checked;
                if (node.Parent != null)
                    foreach (TreeNode node2 in node.Parent.Nodes)
                    {
                        if (!node2.Checked)
                        {
                            node2.Parent.Checked = false;
                            break;
                        }
                        node2.Parent.Checked = nodeChecked;
                    }
                updateParentCheck(node.Parent);
            };
            updateParentCheck(e.Node);
            // When the checked node is a "#FROZEN" marker, captions are rewritten on the marker's
            // own descendants; the walk stops at the first child with no Tag.
            if (e.Node.Tag != null && ((TypeSaveLayoutInfo)e.Node.Tag).fieldName == "#FROZEN")
            {
                tvColumns.BeginUpdate();
                Action<TreeNode> fx = null;
                fx = delegate (TreeNode itemNode)
                {
                    foreach (TreeNode node3 in itemNode.Nodes)
                    {
                        if (node3.Tag == null)
                            break;
                        TypeSaveLayoutInfo tag = ((TypeSaveLayoutInfo)node3.Tag);
                        // oldCaption is captured only once, so freezing again does not stack
                        // suffixes: "Qty" becomes "Qty(已冻结)", never "Qty(已冻结)(已冻结)".
                        if (tag.oldCaption == null)
                            tag.oldCaption = tag.caption;
                        if (node3.Checked)
                        {
                            tag.caption = node3.Text = tag.oldCaption + "(已冻结)";
                            tag.lockFlag = "冻结";
                        }
                        else
                        {
                            tag.caption = node3.Text = tag.oldCaption;
                            tag.lockFlag = null;
                        }
                        if (node3.Nodes.Count > 0)
                        {
                            fx(node3);
                        }
                    }
                };
                fx(e.Node);
                tvColumns.EndUpdate();
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // With "only scroll without select" checked, selecting does nothing here, including
            // the editor enable update at the end.
            if (chkOnlyScrollWithoutSelect.Checked)
            {
                return;
            }
            TypeSaveLayoutInfo item = e.Node == null ? null : (TypeSaveLayoutInfo)e.Node.Tag;
            // Selecting a marker that has a parent moves that parent to the end of the top-level
            // list. It then restores captions and clears lockFlag on every top-level node from the
            // parent's old index onward, and on their descendants.
            if (item != null && item.fieldName == "#FROZEN" && e.Node.Parent != null)
            {
                TreeNode parentNode = e.Node.Parent;
                TreeView tv = parentNode.TreeView;
                tv.BeginUpdate();
                int parentIndex = parentNode.Index;
                tv.Nodes.Remove(parentNode);
                tv.Nodes.Add(parentNode);
                Action<TreeNodeCollection> action = null;
                action = delegate (TreeNodeCollection nodes)
                {
                    foreach (TreeNode subNode in nodes)
                    {
                        TypeSaveLayoutInfo tag1 = ((TypeSaveLayoutInfo)subNode.Tag);
                        tag1.caption = tag1.oldCaption;
                        subNode.Text = tag1.oldCaption;
                        tag1.oldCaption = null;
                        tag1.lockFlag = null;
                        action(subNode.Nodes);
                    }
                };
                // After the move, this range includes the moved parent, now last.
                for (int i = parentIndex; i < tvColumns.Nodes.Count; i++)
                {
                    TreeNode cuNode = tvColumns.Nodes[i];
                    TypeSaveLayoutInfo item2 = (TypeSaveLayoutInfo)cuNode.Tag;
                    item2.caption = item2.oldCaption;
                    cuNode.Text = item2.oldCaption;
                    item2.oldCaption = null;
                    item2.lockFlag = null;
                    action(cuNode.Nodes);
                }
                tv.EndUpdate();
                parentNode.Checked = parentNode.Parent.Checked;
                tvColumns.SelectedNode = parentNode;
                tvColumns.Select();
            }
            // The in-place editor box and its options button are enabled only when a node is
            // selected and its editorType is null.
            btnOptionsConfig.Enabled = edtColumnEditor.Enabled = tvColumns.SelectedNode != null && ((TypeSaveLayoutInfo)tvColumns.SelectedNode.Tag).editorType == null;
        }

        private void miAppendChildField_Click(object sender, EventArgs e)
        {
            // Forwards the menu item as sender, so btnAppendField_Click recognises it as an
            // add-child request.
            btnAppendField_Click(sender, e);
        }

        private void tvColumns_AfterExpand(object sender, TreeViewEventArgs e)
        {
        }

        private void tvColumns_AfterCollapse(object sender, TreeViewEventArgs e)
        {
        }

        private void miMoveLeftField_Click(object sender, EventArgs e)
        {
        }

        private void miMoveRightField_Click(object sender, EventArgs e)
        {
        }

        private void edtColumnEditor_Popup(object sender, EventArgs e)
        {
        }

        private void SelectedInPlaceEditor(TreeNode node)
        {
        }

        private void btnOptionsConfig_Click(object sender, EventArgs e)
        {
        }

        private void edtCustomizationCaption_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With no selection, this toggles a global freeze. If the last top-level node has image 15
        /// it is the marker: the marker is removed and every node with an oldCaption is restored.
        /// Otherwise a blank "#FROZEN" marker is appended and every node before it is frozen,
        /// children included. With a selection, only that subtree is toggled.
        /// </summary>
        private void btnFrozenField_Click(object sender, EventArgs e)
        {
            if (tvColumns.SelectedNode == null)
            {
                tvColumns.BeginUpdate();
                if (tvColumns.Nodes[tvColumns.Nodes.Count - 1].ImageIndex == 15)
                {
                    tvColumns.Nodes.RemoveAt(tvColumns.Nodes.Count - 1);
                    Action<TreeNode> unfreeze = null;
                    unfreeze = delegate (TreeNode node)
                    {
                        TypeSaveLayoutInfo info = node.Tag as TypeSaveLayoutInfo;
                        if (info.fieldName != "#FROZEN" && info.oldCaption != null)
                        {
                            node.Text = info.oldCaption;
                            info.caption = info.oldCaption;
                            info.oldCaption = null;
                            info.lockFlag = null;
                        }
                        foreach (TreeNode child in node.Nodes)
                            unfreeze(child);
                    };
                    foreach (TreeNode node in tvColumns.Nodes)
                        unfreeze(node);
                }
                else
                {
                    tvColumns.Nodes.Add(new TreeNode("                        ")
                    {
                        ForeColor = Color.LightGray,
                        ImageIndex = 15,
                        Tag = new TypeSaveLayoutInfo()
                        {
                            fieldName = "#FROZEN"
                        }
                    });
                    Action<TreeNode> freeze = null;
                    freeze = delegate (TreeNode parentNode)
                    {
                        TypeSaveLayoutInfo parentInfo = parentNode.Tag as TypeSaveLayoutInfo;
                        if (parentInfo.fieldName != "#FROZEN")
                        {
                            if (parentInfo.oldCaption == null)
                                parentInfo.oldCaption = parentInfo.caption;
                            parentInfo.caption = parentInfo.oldCaption + "(已冻结)";
                            parentInfo.lockFlag = "冻结";
                            parentNode.Text = parentInfo.caption;
                        }
                        foreach (TreeNode child in parentNode.Nodes)
                            freeze(child);
                    };
                    // Starts at Count - 2 to skip the marker just appended. "Name" becomes
                    // "Name(已冻结)", and "Name" is kept in oldCaption.
                    for (int i = tvColumns.Nodes.Count - 2; i >= 0; i--)
                    {
                        TreeNode node = tvColumns.Nodes[i];
                        freeze(node);
                    }
                }
                tvColumns.EndUpdate();
            }
            else
            {
                // The state is read once from the selected node, so its whole subtree follows it.
                // A child already frozen under an unfrozen parent is frozen again, but its
                // existing oldCaption prevents a double suffix.
                bool isFrozen = ((TypeSaveLayoutInfo)tvColumns.SelectedNode.Tag).lockFlag == "冻结";
                Action<TreeNode> toggle = null;
                toggle = delegate (TreeNode node)
                {
                    TypeSaveLayoutInfo info = node.Tag as TypeSaveLayoutInfo;
                    if (info.fieldName != "#FROZEN")
                    {
                        if (!isFrozen)
                        {
                            if (info.oldCaption == null)
                                info.oldCaption = info.caption;
                            node.Text = info.caption = info.oldCaption + "(已冻结)";
                            info.lockFlag = "冻结";
                        }
                        else
                        {
                            node.Text = info.caption = info.oldCaption;
                            info.oldCaption = null;
                            info.lockFlag = null;
                        }
                    }
                    foreach (TreeNode child in node.Nodes)
                        toggle(child);
                };
                toggle(tvColumns.SelectedNode);
            }
        }

        private void tvInPlaceEditors_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void tvInPlaceEditors_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// A blank name is replaced by a generated one, and a name in _UsedColumnNames shows an
        /// error and leaves the tag unchanged. Otherwise the name is stored. While the stack is
        /// null there is no duplicate check.
        /// </summary>
        private void edtColumnVar_Leave(object sender, EventArgs e)
        {
            if (tvColumns.SelectedNode == null || ((TypeSaveLayoutInfo)tvColumns.SelectedNode.Tag).fieldName == "#FROZEN")
                return;
            if (edtColumnVar.Text.Trim() == "")
            {
                ((TypeSaveLayoutInfo)tvColumns.SelectedNode.Tag).fieldName = GenerateColumnName(((TypeSaveLayoutInfo)tvColumns.SelectedNode.Tag).caption);
                errorProvider1.Clear();
            }
            else if (_UsedColumnNames != null && _UsedColumnNames.Contains(edtColumnVar.Text))
            {
                errorProvider1.SetError(edtColumnVar, $"已存在相同字段名：{edtColumnVar.Text}");
            }
            else
            {
                ((TypeSaveLayoutInfo)tvColumns.SelectedNode.Tag).fieldName = edtColumnVar.Text;
                errorProvider1.Clear();
            }
        }

        private void btnAutoVisible_Click(object sender, EventArgs e)
        {
            var node = tvColumns.SelectedNode;
            if (node == null)
                return;
            TypeSaveLayoutInfo item = node.Tag as TypeSaveLayoutInfo;
            if (item == null || item.fieldName == "#FROZEN")
                return;
            if (sender == btnAutoVisible)
            {
                // Stored as the string "true" and written as the AutoVisible attribute on save;
                // this handler never sets it back.
                item.autoVisible = "true";
            }
        }

        /// <summary>
        /// Used as the starting file name in the save dialog.
        /// </summary>
        public string DefaultLayoutFileName { get; set; }

        private void button1_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFile = new SaveFileDialog();
            saveFile.Filter = "布局文件(*.xml)|*.xml";
            saveFile.FileName = DefaultLayoutFileName;
            string sourceLayout;
            if (saveFile.ShowDialog() == DialogResult.OK)
            {
                // SaveLayout also writes the current controls into _XmlLayoutDoc, so the in-memory
                // document changes even if the user later cancels the form.
                if (string.IsNullOrWhiteSpace(sourceLayout = SaveLayout()))
                {
                    XtraMessageBox.Show("布局为空");
                }
                else
                {
                    // Writes the document's OuterXml text as is to the chosen path, replacing any
                    // existing file.
                    File.WriteAllText(saveFile.FileName, sourceLayout);
                }
            }
        }

        private void cbUnifiedHeight_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cbUnifiedHeight_TextChanged(object sender, EventArgs e)
        {
            // Sends the typed text to OptionsHeader and the selected item to RowHeight. Text that
            // matches no item leaves SelectedItem null, and Convert.ToInt32(null) yields 0.
            // Picking 60 sets RowHeight to 60.
            TreeList.OptionsHeader = cbUnifiedHeight.Text;
            TreeList.RowHeight = Convert.ToInt32(cbUnifiedHeight.SelectedItem);
        }

        private void cboCustomVar_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cboCustomVar_TextChanged(object sender, EventArgs e)
        {
            // Copies the sender's text into the selected node's customVar, so any text control can
            // drive it.
            if (tvColumns.SelectedNode != null && tvColumns.SelectedNode.Tag != null)
            {
                ((TypeSaveLayoutInfo)tvColumns.SelectedNode.Tag).customVar = ((Control)sender).Text;
            }
        }

        private void chkEnterMovesNextColumn_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkEnterMovesNextRow_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void miCopyField_Click(object sender, EventArgs e)
        {
            // Keeps the reference only; the copy is made in DoCopyNode at paste time.
            _CopyNode = tvColumns.SelectedNode;
        }

        private void miPasteField_Click(object sender, EventArgs e)
        {
            // Pasting is allowed only onto a node whose Tag is null, matching the enable rule in
            // OnFocusedNodeChanged.
            if (_CopyNode == null || tvColumns.SelectedNode.Tag != null)
                return;
            TreeNode copyNode = _CopyNode;
            // insertIndex is left at its default of 0, so the pasted copy becomes the target's
            // first child.
            DoCopyNode(tvColumns.SelectedNode.Nodes, copyNode, copyNode.Parent != null && copyNode.Parent.Parent != null ?
                copyNode.Parent.Parent.Nodes.IndexOf(copyNode.Parent).ToString() : null,
                tvColumns.SelectedNode.Nodes.Count.ToString());
            MaxDisplayIndex = tvColumns.Nodes.Count;
        }

        /// <summary>
        /// Makes a deep copy of the node, its tag fields and its children. Each copy gets a fresh
        /// field name from GenerateColumnName with no caption, so only field names are checked. The
        /// save method matches XML elements by FieldName, so copies never overwrite the source's
        /// element. Captions are copied unchanged and may repeat.
        /// </summary>
        private void DoCopyNode(TreeNodeCollection treeNodeCollection, TreeNode copyNode, string oldIndex = null, string newIndex = null, int insertIndex = 0)
        {
            TreeNode node = new TreeNode(copyNode.Text) { Checked = copyNode.Checked };
            TypeSaveLayoutInfo sourceTag = copyNode.Tag as TypeSaveLayoutInfo;
            TypeSaveLayoutInfo tag = new TypeSaveLayoutInfo()
            {
                fieldName = GenerateColumnName(),
                autoVisible = sourceTag.autoVisible,
                caption = sourceTag.caption,
                width = sourceTag.width,
                align = sourceTag.align,
                allowEditing = sourceTag.allowEditing,
                decimals = sourceTag.decimals,
                textAlignment = sourceTag.textAlignment,
                customizationCaption = sourceTag.customizationCaption,
                customVar = sourceTag.customVar,
                customUnit = sourceTag.customUnit,
                columnAbsIndex = sourceTag.columnAbsIndex,
                displayAbsIndex = sourceTag.displayAbsIndex,
                editorName = sourceTag.editorName,
                editorType = sourceTag.editorType,
                fixedWidth = sourceTag.fixedWidth,
                formulaTemplate = sourceTag.formulaTemplate,
                lockFlag = sourceTag.lockFlag,
                maxWidth = sourceTag.maxWidth,
                minWidth = sourceTag.minWidth,
                oldCaption = sourceTag.oldCaption,
                parentIndex = sourceTag.parentIndex,
                PrecisionName = sourceTag.PrecisionName,
                summaryType = sourceTag.summaryType
            };
            node.Tag = tag;
            if (copyNode.Nodes.Count > 0)
            {
                foreach (TreeNode childNode in copyNode.Nodes)
                {
                    // Passing the growing child count appends the copied children in their
                    // original order.
                    DoCopyNode(node.Nodes, childNode, null, null, node.Nodes.Count);
                }
            }
            node.ImageIndex = copyNode.ImageIndex;
            // The copy is expanded before it is inserted, so a pasted band shows its columns at
            // once.
            node.ExpandAll();
            treeNodeCollection.Insert(insertIndex, node);

        }

        private void miCloneField_Click(object sender, EventArgs e)
        {
            // Also sets _CopyNode, so a later paste copies the clone's source.
            TreeNode copyNode = _CopyNode = tvColumns.SelectedNode;
            if (copyNode == null || copyNode.Parent == null)
                return;
            
            // Inserts the clone just after the source under the same parent; the check above keeps
            // top-level nodes from being cloned.
            DoCopyNode(copyNode.Parent.Nodes, copyNode, copyNode.Parent.Parent != null ?
                copyNode.Parent.Parent.Nodes.IndexOf(copyNode.Parent).ToString() : null,
                copyNode.Parent.Nodes.Count.ToString(), copyNode.Parent.Nodes.IndexOf(copyNode) + 1);
            MaxDisplayIndex = tvColumns.Nodes.Count;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the error provider, context menu and
            // image list.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    
        /// <summary>
        /// One node per Column element (bands with their columns below them), each tagged with the column's field name;
        /// LoadLayoutFromXmlDocument then reads the rest of each element into its node by position.
        /// </summary>
        private static void AddColumnNodes(TreeNodeCollection nodes, XmlNodeList columns)
        {
            foreach (XmlNode column in columns)
            {
                // Skips children that are not Column elements, such as other elements or comments.
                // The loader's counter skips the same ones, so positions stay paired.
                if (column.Name != "Column")
                    continue;
                TreeNode node = new TreeNode(((XmlElement)column).GetAttribute("Caption"))
                {
                    Tag = new TypeSaveLayoutInfo { fieldName = ((XmlElement)column).GetAttribute("FieldName") }
                };
                nodes.Add(node);
                AddColumnNodes(node.Nodes, column.ChildNodes);
            }
        }

        /// <summary>
        /// The column node of the given field name, searched through all levels; null if none.
        /// </summary>
        private static TreeNode FindColumnNode(TreeNodeCollection nodes, string fieldName)
        {
            foreach (TreeNode node in nodes)
            {
                TypeSaveLayoutInfo info = node.Tag as TypeSaveLayoutInfo;
                if (info != null && info.fieldName == fieldName)
                    return node;
                // The search is depth-first and pre-order, so with duplicate field names the first
                // match found wins.
                TreeNode found = FindColumnNode(node.Nodes, fieldName);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
