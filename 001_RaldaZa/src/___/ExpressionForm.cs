using System;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Common;
using DevExpress.XtraEditors.Repository;
using RaldaZa.UIControl;
using 计算式.Action;
using RaldaZa.QD2013.Model.项目;
using DevExpress.XtraGrid;

namespace 计算式
{
    /// <summary>
    /// Formula panel. It shows a work item's quantity formulas in two banded tree lists, and both
    /// are bound through ExpressionBandHelper.
    /// </summary>
    public class ExpressionForm : BaseGclExpansionView
    {
        private int FontSize = 10;
        public XmItem _xmitem = null;
        public ExpHelper _exphelper;
        private ExpressionBandHelper _bandhelper;
        private IContainer components = null;
        private ToolStrip toolStrip1;
        private cxTreeList treeList1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private ToolStripSeparator toolStripSeparator1;
        private TreeListBand treeListBind1;
        private TreeListBand treeListBind2;
        private TreeListBand treeListBind3;
        private TreeListBand treeListBind4;
        private TreeListBand treeListBind5;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton5;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel rslResult;
        private ToolStripButton tsbOpenCalcLib;
        private cxTreeList cxTreeList1;
        private TreeListBand treeListBand1;
        private TreeListColumn treeListColumn6;
        private TreeListBand treeListBand2;
        private TreeListColumn treeListColumn7;
        private TreeListBand treeListBand3;
        private TreeListColumn treeListColumn8;
        private TreeListBand treeListBand4;
        private TreeListColumn treeListColumn9;
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private TreeListBand treeListBand5;
        private TreeListColumn treeListColumn10;
        private Panel panel1;
        private Panel panel2;
        private ToolStrip toolStrip2;
        private cxSplitter cxSplitter1;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem 当前项目ToolStripMenuItem;
        private ToolStripMenuItem 整个工程ToolStripMenuItem;
        private ToolStripButton toolStripButton6;
        private ToolStripSeparator toolStripSeparator3;
        private RepositoryItemMemoEdit _JSS_;
        private RepositoryItemMemoEdit _EXP_;

        public ExpressionForm()
        {
            InitializeComponent();
            // This panel has no property grid layout, and ShowGridLayoutDesigner below does
            // nothing.
            PropertyGridLayout = null;
        }

        public override void ShowGridLayoutDesigner()
        {
            return;
        }

        /// <summary>
        /// Exposes cxTreeList1, not treeList1, so callers working on the panel get the second list.
        /// </summary>
        public cxTreeList OperatingTreeList
        {
            get
            {
                return cxTreeList1;
             }
        }

        protected override void RepaintControl()
        {
            treeList1.RepaintTable();
        }

        /// <summary>
        /// Rebinds treeList1 from its top visible node, then makes sure both tree lists are bound.
        /// </summary>
        public override void RefreshData()
        {
            treeList1.RebindingData(treeList1.TopVisibleNode);

            BandActions();
        }

        /// <summary>
        /// Rebinds only treeList1 to show new results, without the binding pass of RefreshData.
        /// </summary>
        internal void RefushExpResult()
        {
            treeList1.RebindingData(treeList1.TopVisibleNode);
        }

        /// <summary>
        /// BandJss skips a list that already has a DataSource, so repeated calls attach no extra
        /// handlers.
        /// </summary>
        public override void BandActions()
        {
            _bandhelper.BandJss(cxTreeList1);
            _bandhelper.BandJss(treeList1);
            

            return;

        }

        private void treeList1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            
        }


        public void DoAfterSetValue()
        {
            
        }

        private void treeList1_ShowingEditor(object sender, CancelEventArgs e)
        {
        }

        private void treeList1_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
        }

        private void repositoryItemCheckEdit1_CheckStateChanged(object sender, EventArgs e)
        {
            
        }


        #region RichEXP
        /// <summary>
        /// Only the stored size changes; a repeated value returns early, and nothing is applied to
        /// the controls here.
        /// </summary>
        public override void SetFontSize(int size)
        {
            if (size==FontSize)
            {
                return;
            }
            FontSize = size;
        }
        /// <summary>
        /// The read-only flag is ignored, so the panel stays editable.
        /// </summary>
        public override void SetEditState(bool readOnly)
        {
            return;
        }

        private void 当前项目ToolStripMenuItem_Click(object sender, EventArgs e)
        {
             
        }

        private void 整个工程ToolStripMenuItem_Click(object sender, EventArgs e)
        {
             

          
        }

        /// <summary>
        /// Runs the workspace command ShowProjectIn.
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {

            workspace.ActionManager.AppActByCommandId((int)EnumDocumentMessageID.ShowProjectIn);

        }

        #endregion

        private void treeList1_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
             
        }
    }

    /// <summary>
    /// Expansion entry that creates a new ExpressionForm each time its control is generated.
    /// </summary>
    public class 计算式 : XmViewExpansion
    {
        public override Control GenerateControl()
        {
            return new ExpressionForm();
        }
    }
    public class 计算式Expansions : IExpansionFactory<IXmViewExpansion>
    {
        /// <summary>
        /// One shared instance, so every call to GetExpansionInstances returns the same array and
        /// the same 计算式 object.
        /// </summary>
        private static readonly IXmViewExpansion[] expansions = new IXmViewExpansion[]
        {
          new 计算式()
        };

        public IXmViewExpansion[] GetExpansionInstances()
        {
            return expansions;
        }
    }
}
