/*
 * Holds the state and controls of a WinForms window over a ZbProjectHelper's analysis data. Around
 * a project cxTreeView, an item ListView and an info label it keeps TreeNode lookups by int level
 * and by string key. It also keeps two popup containers, sixty tree-list bands and a DevExpress
 * grid of eleven columns with combo box, popup and text editors. RowRange ties a span of rows,
 * from startRow to endRow, to one QdAnalzeItem.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using QdAnalyze;
using SJTools;
using System.Collections.Generic;
using System.Web.Security;
using System.Windows.Forms;
using CalcEngine;
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Common.Security;
using RaldaZa.Framework.Common.Threads;
using RaldaZa.Framework.UIBase;
using RaldaZa.QD2013.Common;
using RaldaZa.QD2013.Model.Analyze;
using RaldaZa.Framework.Core.Version;
using 关键数据统计;
using RaldaZa.Framework.Common.Objects;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace QdAnalyzeReport
{
    public class XmGsForm : Form
    {
        /// <summary>
        /// 当前分区的统计.
        /// </summary>
        private class RowRange
        {
            /// <summary>
            /// Row index where the span begins; with endRow and item it makes one span of rows
            /// belong to a single analysis item.
            /// </summary>
            private int startRow;

            private int endRow;

            /// <summary>
            /// The analysis item that the rows between startRow and endRow belong to.
            /// </summary>
            private QdAnalzeItem item;
        }
        /// <summary>
        /// Source of the analysis data; the same ZbProjectHelper type GsMxForm takes in
        /// ShowFxReport, where its GsDwList fills the tree list.
        /// </summary>
        private ZbProjectHelper projectHelper;
        /// <summary>
        /// A PopupContainerControl is what a RepositoryItemPopupContainerEdit drops down as its
        /// editing area when its button is pressed.
        /// </summary>
        private PopupContainerControl popupContainer1;
        private PopupContainerControl popupContainer2;
        private cxTreeView projectTreeView;
        private ListView itemListView;
        private Label infoLabel;
        private int selectedIndex;
        /// <summary>
        /// A SortedDictionary enumerates its entries in ascending key order, so walking it visits
        /// levels from the lowest up, such as 0, 1, 2; each level maps to one TreeNode, and Add
        /// throws for a level that is already there.
        /// </summary>
        private SortedDictionary<int, TreeNode> nodesByLevel;
        /// <summary>
        /// The indexer throws KeyNotFoundException for a key that isn't there, so TryGetValue or
        /// ContainsKey is the way to test a key first.
        /// </summary>
        private Dictionary<string, TreeNode> nodesByKey;
        private bool isLoading;
        private int currentLevel;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        /// <summary>
        /// Each DevExpress tree-list band groups columns under one caption, as GsMxForm's band1 to
        /// band4 do with 名称, 变量, 数量 and 金额; band01 to band60 give sixty such headers.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListBand band01;
        private DevExpress.XtraTreeList.Columns.TreeListBand band02;
        private DevExpress.XtraTreeList.Columns.TreeListBand band03;
        private DevExpress.XtraTreeList.Columns.TreeListBand band04;
        private DevExpress.XtraTreeList.Columns.TreeListBand band05;
        private DevExpress.XtraTreeList.Columns.TreeListBand band06;
        private DevExpress.XtraTreeList.Columns.TreeListBand band07;
        private DevExpress.XtraTreeList.Columns.TreeListBand band08;
        private DevExpress.XtraTreeList.Columns.TreeListBand band09;
        private DevExpress.XtraTreeList.Columns.TreeListBand band10;
        private DevExpress.XtraTreeList.Columns.TreeListBand band11;
        private DevExpress.XtraTreeList.Columns.TreeListBand band12;
        private DevExpress.XtraTreeList.Columns.TreeListBand band13;
        private DevExpress.XtraTreeList.Columns.TreeListBand band14;
        private DevExpress.XtraTreeList.Columns.TreeListBand band15;
        /// <summary>
        /// A repository item can serve as ColumnEdit of several columns at once, as GsMxForm sets
        /// textEdit1 on column1, and those columns edit their cells through it.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEditRepository;
        private DevExpress.XtraTreeList.Columns.TreeListBand band16;
        private DevExpress.XtraTreeList.Columns.TreeListBand band17;
        private DevExpress.XtraTreeList.Columns.TreeListBand band18;
        private DevExpress.XtraTreeList.Columns.TreeListBand band19;
        private DevExpress.XtraTreeList.Columns.TreeListBand band20;
        private DevExpress.XtraTreeList.Columns.TreeListBand band21;
        private DevExpress.XtraTreeList.Columns.TreeListBand band22;
        private DevExpress.XtraTreeList.Columns.TreeListBand band23;
        private DevExpress.XtraTreeList.Columns.TreeListBand band24;
        private DevExpress.XtraTreeList.Columns.TreeListBand band25;
        private DevExpress.XtraTreeList.Columns.TreeListBand band26;
        private DevExpress.XtraTreeList.Columns.TreeListBand band27;
        private DevExpress.XtraTreeList.Columns.TreeListBand band28;
        private DevExpress.XtraTreeList.Columns.TreeListBand band29;
        private DevExpress.XtraTreeList.Columns.TreeListBand band30;
        private DevExpress.XtraTreeList.Columns.TreeListBand band31;
        private DevExpress.XtraTreeList.Columns.TreeListBand band32;
        private DevExpress.XtraTreeList.Columns.TreeListBand band33;
        private DevExpress.XtraTreeList.Columns.TreeListBand band34;
        private DevExpress.XtraTreeList.Columns.TreeListBand band35;
        private DevExpress.XtraTreeList.Columns.TreeListBand band36;
        private DevExpress.XtraTreeList.Columns.TreeListBand band37;
        private DevExpress.XtraTreeList.Columns.TreeListBand band38;
        private DevExpress.XtraTreeList.Columns.TreeListBand band39;
        private DevExpress.XtraTreeList.Columns.TreeListBand band40;
        private DevExpress.XtraTreeList.Columns.TreeListBand band41;
        private DevExpress.XtraTreeList.Columns.TreeListBand band42;
        private DevExpress.XtraTreeList.Columns.TreeListBand band43;
        private DevExpress.XtraTreeList.Columns.TreeListBand band44;
        private DevExpress.XtraTreeList.Columns.TreeListBand band45;
        private DevExpress.XtraTreeList.Columns.TreeListBand band46;
        private DevExpress.XtraTreeList.Columns.TreeListBand band47;
        private DevExpress.XtraTreeList.Columns.TreeListBand band48;
        private DevExpress.XtraTreeList.Columns.TreeListBand band49;
        private DevExpress.XtraTreeList.Columns.TreeListBand band50;
        private DevExpress.XtraTreeList.Columns.TreeListBand band51;
        private DevExpress.XtraTreeList.Columns.TreeListBand band52;
        private DevExpress.XtraTreeList.Columns.TreeListBand band53;
        private DevExpress.XtraTreeList.Columns.TreeListBand band54;
        private DevExpress.XtraTreeList.Columns.TreeListBand band55;
        private DevExpress.XtraTreeList.Columns.TreeListBand band56;
        private DevExpress.XtraTreeList.Columns.TreeListBand band57;
        private DevExpress.XtraTreeList.Columns.TreeListBand band58;
        private DevExpress.XtraTreeList.Columns.TreeListBand band59;
        private DevExpress.XtraTreeList.Columns.TreeListBand band60;
        private System.Windows.Forms.ToolStrip bottomToolStrip;
        /// <summary>
        /// In DevExpress a GridControl shows its data through views such as a GridView, which owns
        /// GridColumn objects like gridColumn1 to gridColumn11.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        /// <summary>
        /// A RepositoryItemComboBox edits a cell by picking from its Items list or typing text,
        /// unless its TextEditStyle turns the text editor off.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboBoxRepository;
        /// <summary>
        /// A RepositoryItemPopupContainerEdit opens the PopupContainerControl set in its
        /// PopupControl property, and the cell's value comes from its QueryResultValue event.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit popupEditRepository1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit popupEditRepository2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
    }
}
