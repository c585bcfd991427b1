using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Core;
using RaldaZa.UIControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// The dialog shows catalogs in two trees, LtvCatalog on the left and RtvCatalog on the right.
    /// </summary>
    public class CatalogStructAdjuctFrm : Form
    {
        private readonly IDocumentWorkspace workspace;
        private Document _docNew;
        private Document curDocument;
        private Document oldDocument;
        /// <summary>
        /// The list holds catalog data; the TreeView LtvCatalog differs from it only by the
        /// trailing s.
        /// </summary>
        private List<GcCatalog> LtvCatalogs;
        /// <summary>
        /// Stores the reference it is given; nothing here copies the document, so edits through the
        /// dialog reach the caller's object.
        /// </summary>
        public Document CurDocument
        {
            get => curDocument;
            set => curDocument = value;
        }
        private Document oldCurDocument
        {
            get => oldDocument;
            set => oldDocument = value;
        }
        private Document Rdocument;
        private int _lockNotifySelectTreeNode;
        private IContainer components;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 导入ExcelToolStripMenuItem;
        private ToolStripMenuItem 增加单项工程ToolStripMenuItem;
        private ToolStripMenuItem 增加单位工程ToolStripMenuItem;
        private ToolStripMenuItem 增加分项工程ToolStripMenuItem;
        private ToolStripMenuItem 节点重命名ToolStripMenuItem;
        private ToolStripMenuItem 剪切ToolStripMenuItem;
        private ToolStripMenuItem 复制ToolStripMenuItem;
        private ToolStripMenuItem 粘贴ToolStripMenuItem;
        private ToolStripMenuItem 删除ToolStripMenuItem;
        private Panel panelLeft;
        private TreeView LtvCatalog;
        private Panel panelRight;
        private TreeView RtvCatalog;
        private Panel panel7;
        private cxSplitter cxSplitter1;
        private Panel panelMiddle;
        private cxSplitter cxSplitter2;
        private Panel panel1;
        private Button btnSave;
        private Button btnDown;
        private Button btnUp;
        private Button btnShowMb;
        private Panel panel2;
        private Button btnApply;
        private ContextMenuStrip operateMenu;
        private ToolStripMenuItem tsmiDel;
        private ToolStripMenuItem tsmiRename;

        private void btnLoadGcCatalog_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Whether the dialog is opened to pick catalogs (true) or to adjust the structure (false).
        /// </summary>
        public bool IsSelectMode { get; set; }
    }

}
