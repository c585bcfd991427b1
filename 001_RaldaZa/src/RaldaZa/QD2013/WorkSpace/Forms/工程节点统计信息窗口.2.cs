/*
 * Declares a form that lays out rows in a banded cxTreeList, with 28 bands, six columns and memo,
 * check, radio-group and text in-place editors, plus a close button and a tool strip of two
 * drop-down buttons holding six menu items. Rows are modeled by the nested NodeStatistics class,
 * which extends the model's Element with a catalog reference and five integer counters. A static
 * field holds one form reference for the whole class.
 */
namespace RaldaZa.QD2013.WorkSpace.Forms
{
    using RaldaZa.Framework.Core;
    using RaldaZa.QD2013;
    using RaldaZa.QD2013.Base;
    using RaldaZa.QD2013.Configs;
    using RaldaZa.QD2013.Constant;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.Service;
    using RaldaZa.Runtime;
    using RaldaZa.UIControl;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraSpreadsheet;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class 工程节点统计信息窗口 : Form
    {
        private IDocumentWorkspace workspace;
        /// <summary>
        /// Static, so one form reference is shared across the whole class instead of being kept per
        /// window.
        /// </summary>
        private static 工程节点统计信息窗口 instance;
        private int level;
        private IContainer components;
        public ImageList imgList1;
        /// <summary>
        /// Bands group columns under shared header cells in the DevExpress banded tree list layout.
        /// </summary>
        private TreeListBand band1;
        private TreeListBand band2;
        private TreeListBand band3;
        private TreeListBand band4;
        private TreeListBand band5;
        private TreeListBand band6;
        private TreeListBand band7;
        private TreeListBand band8;
        private TreeListBand band9;
        private TreeListBand band10;
        private TreeListBand band11;
        /// <summary>
        /// Public, like imgList1, so code outside the form can reach the tree list and its nodes
        /// directly.
        /// </summary>
        public cxTreeList tlBatchConfigs;
        private TreeListColumn column1;
        /// <summary>
        /// Repository items are DevExpress in-place editors that columns reference to decide how a
        /// cell is shown and edited.
        /// </summary>
        private RepositoryItemMemoEdit memoEdit;
        private RepositoryItemCheckEdit checkEdit;
        private RepositoryItemRadioGroup radioGroup;
        private RepositoryItemTextEdit textEdit;
        private TreeListBand band12;
        private TreeListBand band13;
        private TreeListBand band14;
        private TreeListBand band15;
        private TreeListBand band16;
        private TreeListBand band17;
        private TreeListBand band18;
        private TreeListBand band19;
        private TreeListBand band20;
        private TreeListBand band21;
        private TreeListBand band22;
        private TreeListBand band23;
        private TreeListBand band24;
        private TreeListColumn column2;
        private TreeListBand band25;
        private TreeListColumn column3;
        private TreeListBand band26;
        private TreeListColumn column4;
        private TreeListBand band27;
        private TreeListColumn column5;
        private TreeListBand band28;
        private TreeListColumn column6;
        private Button btnClose;
        private ToolStrip toolStrip;
        private ToolStripDropDownButton dropDownButton1;
        private ToolStripDropDownButton dropDownButton2;
        private ToolStripMenuItem menuItem1;
        private ToolStripMenuItem menuItem2;
        private ToolStripMenuItem menuItem3;
        private ToolStripMenuItem menuItem4;
        private ToolStripMenuItem menuItem5;
        private ToolStripMenuItem menuItem6;

        /// <summary>
        /// Private nested type, so only code inside this form can use it; extending Element lets it
        /// go wherever the model expects an Element.
        /// </summary>
        private class NodeStatistics : RaldaZa.QD2013.Model.Element
        {
            private RaldaZa.QD2013.Model.GcCatalog catalog;
            private int countOfDe;
            /// <summary>
            /// subCount and totalCount have no property here, so they are reachable only from
            /// inside the class.
            /// </summary>
            private int subCount;
            private int countOfFx;
            private int countOfDx;
            private int totalCount;

            /// <summary>
            /// Each counter property is a plain pass-through with no range check, so a negative or
            /// overflowed count is stored as given.
            /// </summary>
            public int CountOfDe
            {
                get
                {
                    return this.countOfDe;
                }
                set
                {
                    this.countOfDe = value;
                }
            }

            public int CountOfFx
            {
                get
                {
                    return this.countOfFx;
                }
                set
                {
                    this.countOfFx = value;
                }
            }

            public int CountOfDx
            {
                get
                {
                    return this.countOfDx;
                }
                set
                {
                    this.countOfDx = value;
                }
            }
        }
    }
}
