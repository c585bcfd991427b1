/*
 * A dialog built around a `TreeView`, a `cxTreeList`, check boxes and radio buttons. It exposes
 * two members: `XmCopyIntf`, a settable reference to an `IAddXmCopy` target, and `ActiveCatalog`,
 * the catalog for the focused row of `treeList1` or, failing that, its parent row's catalog.
 */
using RaldaZa.QD2013.BillQuantity;
using RaldaZa.QD2013.Lib;
using RaldaZa.QD2013.Model;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.BillQuantity
{
    public class CopyProjectDataForm : Form
    {
        private List<XmItem> _xmItems;
        /// <summary>
        /// Static, so a single value is shared across every instance of the form rather than held
        /// per window.
        /// </summary>
        private static CopyProjectDataForm _instance;
        private IAddXmCopy _xmCopyIntf;
        private Document _lastXmItem;
        private IContainer components;
        private Panel pnlMain;
        private Panel panel2;
        private cxSplitter cxSplitter1;
        private Panel panel4;
        private CheckBox checkBox4;
        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private Button button3;
        private Button Button1;
        private Button Button2;
        private GroupBox groupBox6;
        private RadioButton rbLoad;
        private RadioButton rbLoadAndInit;
        private SimpleButton GetExportInfo;
        private SimpleButton btnExport;
        private TreeView tvItemRations;
        private Button btnAll;
        private Button btnNone;
        private Panel panel1;
        private Panel panel3;
        private Panel panel5;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        private cxTreeList treeList1;
        private TreeListColumn clmItemceness;
        private TreeListColumn clmCeHaoFirst;
        private TreeListColumn clmCeHaoPrefix;
        private TreeListColumn clmRCeHao;
        private TreeListColumn RGPath;
        private TreeListColumn treeListColumn1;

        /// <summary>
        /// Plain get/set with no null check, so whatever target a caller assigns, including null,
        /// is stored as given.
        /// </summary>
        public IAddXmCopy XmCopyIntf
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _xmCopyIntf;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xmCopyIntf = value;
            }
        }

        /// <summary>
        /// Reads the focused row of `treeList1`. It returns null when there is no active row or the
        /// row has no value, so an empty tree yields null rather than an exception.
        /// </summary>
        public GcCatalog ActiveCatalog
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                TreeListNode activeNode = treeList1.ActiveNode;
                if ((activeNode == null) || !activeNode.HasValue)
                {
                    return null;
                }
                // If the focused row has no catalog of its own, the parent row's catalog is used
                // instead. For example, a child row under a catalog row yields that parent's
                // catalog. Only one level is tried, so a grandparent's catalog is never reached.
                return (activeNode.GetGcCatalog() ?? activeNode.ParentNode.GetGcCatalog());
            }
        }
    }
}
