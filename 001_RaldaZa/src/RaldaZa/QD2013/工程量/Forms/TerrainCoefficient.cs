/*
 * A Windows Forms form that holds the data for an edit session on XmItem lists and declares the
 * controls for its layout. The data part is a document workspace reference, two XmItem lists and a
 * list of IMemento objects, all set and read through plain properties. The only derived value,
 * DxXsList, is built fresh on every read by passing the current _xmList to
 * ControlDxXs.UpdateDxXsList. The rest of the class declares the controls: two panels, two
 * cxTreeList grids split by a cxSplitter, a toolbar, and DevExpress editors, columns and bands.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.地形系数;
using RaldaZa.UIControl;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.QD2013.工程量2.Control;

namespace RaldaZa.QD2013.工程量.Forms
{
    public class TerrainCoefficient : Form
    {
        #region 变量
        /// <summary>
        /// Workspace is a plain pass-through to this field: the setter accepts any value, null
        /// included, without checks, and the getter returns exactly what was last assigned.
        /// </summary>
        private IDocumentWorkspace _workspace;
        public IDocumentWorkspace Workspace
        {
            get { return _workspace; }
            set { _workspace = value; }
        }

        /// <summary>
        /// This is the list that DxXsList hands to ControlDxXs.UpdateDxXsList. Assigning XmList
        /// replaces the reference rather than copying the list, so later changes the caller makes
        /// to that list object are what the next DxXsList read sees.
        /// </summary>
        private List<XmItem> _xmList;
        public List<XmItem> XmList
        {
            get { return _xmList; }
            set { _xmList = value; }
        }


        /// <summary>
        /// AllXmList is kept apart from _xmList. Nothing in this class reads it or links it to
        /// XmList, so setting one does not change the other.
        /// </summary>
        private List<XmItem> _allXmList;
        public List<XmItem> AllXmList
        {
            get { return _allXmList; }
            set { _allXmList = value; }
        }
        /// <summary>
        /// The setter stores the caller's list reference as given. Adding to or removing from the
        /// list through the getter changes that same object.
        /// </summary>
        private List<IMemento> _mementoes;
        public List<IMemento> Mementoes
        {
            get { return _mementoes; }
            set { _mementoes = value; }
        }
        /// <summary>
        /// There is no cached value behind this property. Each get calls
        /// ControlDxXs.UpdateDxXsList(_xmList) again, so reading it twice makes two calls. A caller
        /// that needs one result to use repeatedly should read it once and keep it.
        /// </summary>
        public DxXsList DxXsList
        {
            get { return ControlDxXs.UpdateDxXsList(_xmList); }
        }
        #endregion
        #region UI
        /// <summary>
        /// In the Windows Forms designer pattern, this IContainer holds the form's non-control
        /// components so they can be disposed together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// panel1 and panel2 are the two layout containers declared for the form. Their docking and
        /// children are not set in this class.
        /// </summary>
        private Panel panel1;
        /// <summary>
        /// A DevExpress RepositoryItemTextEdit holds the settings for an in-place text editor that
        /// grid or tree-list columns can share. This run of declarations counts from 1 to 20, picks
        /// up again after the toolbar fields at 21 through 154, and ends with 155 through 174. The
        /// numbers only make the field names unique; no code in this class uses them to order or
        /// look up the editors.
        /// </summary>
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private RepositoryItemTextEdit repositoryItemTextEdit3;
        private RepositoryItemTextEdit repositoryItemTextEdit4;
        private RepositoryItemTextEdit repositoryItemTextEdit5;
        private RepositoryItemTextEdit repositoryItemTextEdit6;
        private RepositoryItemTextEdit repositoryItemTextEdit7;
        private RepositoryItemTextEdit repositoryItemTextEdit8;
        private RepositoryItemTextEdit repositoryItemTextEdit9;
        private RepositoryItemTextEdit repositoryItemTextEdit10;
        private RepositoryItemTextEdit repositoryItemTextEdit11;
        private RepositoryItemTextEdit repositoryItemTextEdit12;
        private RepositoryItemTextEdit repositoryItemTextEdit13;
        private RepositoryItemTextEdit repositoryItemTextEdit14;
        private RepositoryItemTextEdit repositoryItemTextEdit15;
        private RepositoryItemTextEdit repositoryItemTextEdit16;
        private RepositoryItemTextEdit repositoryItemTextEdit17;
        private RepositoryItemTextEdit repositoryItemTextEdit18;
        private RepositoryItemTextEdit repositoryItemTextEdit19;
        private RepositoryItemTextEdit repositoryItemTextEdit20;
        /// <summary>
        /// cxTreeList1 is the first of two cxTreeList instances. cxSplitter1, declared further on,
        /// is the one splitter among these fields that could sit between them.
        /// </summary>
        private cxTreeList cxTreeList1;
        private Panel panel2;
        /// <summary>
        /// toolStrip1 is the one toolbar declared. The buttons are toolStripButton1 through
        /// toolStripButton4 here and toolStripButton5 after the splitter, plus two separators
        /// declared later. No click handlers are wired to them in this class.
        /// </summary>
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        /// <summary>
        /// cxTreeList2 is the second tree list, of the same cxTreeList type as cxTreeList1.
        /// </summary>
        private cxTreeList cxTreeList2;
        /// <summary>
        /// This is the only splitter field among the declarations.
        /// </summary>
        private cxSplitter cxSplitter1;
        /// <summary>
        /// toolStripButton5 is declared apart from buttons 1 to 4, but it has the same
        /// ToolStripButton type and belongs with the same toolbar fields.
        /// </summary>
        private ToolStripButton toolStripButton5;
        /// <summary>
        /// The second run of text editors starts here and goes on to repositoryItemTextEdit154.
        /// </summary>
        private RepositoryItemTextEdit repositoryItemTextEdit21;
        private RepositoryItemTextEdit repositoryItemTextEdit22;
        private RepositoryItemTextEdit repositoryItemTextEdit23;
        private RepositoryItemTextEdit repositoryItemTextEdit24;
        private RepositoryItemTextEdit repositoryItemTextEdit25;
        private RepositoryItemTextEdit repositoryItemTextEdit26;
        private RepositoryItemTextEdit repositoryItemTextEdit27;
        private RepositoryItemTextEdit repositoryItemTextEdit28;
        private RepositoryItemTextEdit repositoryItemTextEdit29;
        private RepositoryItemTextEdit repositoryItemTextEdit30;
        private RepositoryItemTextEdit repositoryItemTextEdit31;
        private RepositoryItemTextEdit repositoryItemTextEdit32;
        private RepositoryItemTextEdit repositoryItemTextEdit33;
        private RepositoryItemTextEdit repositoryItemTextEdit34;
        private RepositoryItemTextEdit repositoryItemTextEdit35;
        private RepositoryItemTextEdit repositoryItemTextEdit36;
        private RepositoryItemTextEdit repositoryItemTextEdit37;
        private RepositoryItemTextEdit repositoryItemTextEdit38;
        private RepositoryItemTextEdit repositoryItemTextEdit39;
        private RepositoryItemTextEdit repositoryItemTextEdit40;
        private RepositoryItemTextEdit repositoryItemTextEdit41;
        private RepositoryItemTextEdit repositoryItemTextEdit42;
        private RepositoryItemTextEdit repositoryItemTextEdit43;
        private RepositoryItemTextEdit repositoryItemTextEdit44;
        private RepositoryItemTextEdit repositoryItemTextEdit45;
        private RepositoryItemTextEdit repositoryItemTextEdit46;
        private RepositoryItemTextEdit repositoryItemTextEdit47;
        private RepositoryItemTextEdit repositoryItemTextEdit48;
        private RepositoryItemTextEdit repositoryItemTextEdit49;
        private RepositoryItemTextEdit repositoryItemTextEdit50;
        private RepositoryItemTextEdit repositoryItemTextEdit51;
        private RepositoryItemTextEdit repositoryItemTextEdit52;
        private RepositoryItemTextEdit repositoryItemTextEdit53;
        private RepositoryItemTextEdit repositoryItemTextEdit54;
        private RepositoryItemTextEdit repositoryItemTextEdit55;
        private RepositoryItemTextEdit repositoryItemTextEdit56;
        private RepositoryItemTextEdit repositoryItemTextEdit57;
        private RepositoryItemTextEdit repositoryItemTextEdit58;
        private RepositoryItemTextEdit repositoryItemTextEdit59;
        private RepositoryItemTextEdit repositoryItemTextEdit60;
        private RepositoryItemTextEdit repositoryItemTextEdit61;
        private RepositoryItemTextEdit repositoryItemTextEdit62;
        private RepositoryItemTextEdit repositoryItemTextEdit63;
        private RepositoryItemTextEdit repositoryItemTextEdit64;
        private RepositoryItemTextEdit repositoryItemTextEdit65;
        private RepositoryItemTextEdit repositoryItemTextEdit66;
        private RepositoryItemTextEdit repositoryItemTextEdit67;
        private RepositoryItemTextEdit repositoryItemTextEdit68;
        private RepositoryItemTextEdit repositoryItemTextEdit69;
        private RepositoryItemTextEdit repositoryItemTextEdit70;
        private RepositoryItemTextEdit repositoryItemTextEdit71;
        private RepositoryItemTextEdit repositoryItemTextEdit72;
        private RepositoryItemTextEdit repositoryItemTextEdit73;
        private RepositoryItemTextEdit repositoryItemTextEdit74;
        private RepositoryItemTextEdit repositoryItemTextEdit75;
        private RepositoryItemTextEdit repositoryItemTextEdit76;
        private RepositoryItemTextEdit repositoryItemTextEdit77;
        private RepositoryItemTextEdit repositoryItemTextEdit78;
        private RepositoryItemTextEdit repositoryItemTextEdit79;
        private RepositoryItemTextEdit repositoryItemTextEdit80;
        private RepositoryItemTextEdit repositoryItemTextEdit81;
        private RepositoryItemTextEdit repositoryItemTextEdit82;
        private RepositoryItemTextEdit repositoryItemTextEdit83;
        private RepositoryItemTextEdit repositoryItemTextEdit84;
        private RepositoryItemTextEdit repositoryItemTextEdit85;
        private RepositoryItemTextEdit repositoryItemTextEdit86;
        private RepositoryItemTextEdit repositoryItemTextEdit87;
        private RepositoryItemTextEdit repositoryItemTextEdit88;
        private RepositoryItemTextEdit repositoryItemTextEdit89;
        private RepositoryItemTextEdit repositoryItemTextEdit90;
        private RepositoryItemTextEdit repositoryItemTextEdit91;
        private RepositoryItemTextEdit repositoryItemTextEdit92;
        private RepositoryItemTextEdit repositoryItemTextEdit93;
        private RepositoryItemTextEdit repositoryItemTextEdit94;
        private RepositoryItemTextEdit repositoryItemTextEdit95;
        private RepositoryItemTextEdit repositoryItemTextEdit96;
        private RepositoryItemTextEdit repositoryItemTextEdit97;
        private RepositoryItemTextEdit repositoryItemTextEdit98;
        private RepositoryItemTextEdit repositoryItemTextEdit99;
        private RepositoryItemTextEdit repositoryItemTextEdit100;
        private RepositoryItemTextEdit repositoryItemTextEdit101;
        private RepositoryItemTextEdit repositoryItemTextEdit102;
        private RepositoryItemTextEdit repositoryItemTextEdit103;
        private RepositoryItemTextEdit repositoryItemTextEdit104;
        private RepositoryItemTextEdit repositoryItemTextEdit105;
        private RepositoryItemTextEdit repositoryItemTextEdit106;
        private RepositoryItemTextEdit repositoryItemTextEdit107;
        private RepositoryItemTextEdit repositoryItemTextEdit108;
        private RepositoryItemTextEdit repositoryItemTextEdit109;
        private RepositoryItemTextEdit repositoryItemTextEdit110;
        private RepositoryItemTextEdit repositoryItemTextEdit111;
        private RepositoryItemTextEdit repositoryItemTextEdit112;
        private RepositoryItemTextEdit repositoryItemTextEdit113;
        private RepositoryItemTextEdit repositoryItemTextEdit114;
        private RepositoryItemTextEdit repositoryItemTextEdit115;
        private RepositoryItemTextEdit repositoryItemTextEdit116;
        private RepositoryItemTextEdit repositoryItemTextEdit117;
        private RepositoryItemTextEdit repositoryItemTextEdit118;
        private RepositoryItemTextEdit repositoryItemTextEdit119;
        private RepositoryItemTextEdit repositoryItemTextEdit120;
        private RepositoryItemTextEdit repositoryItemTextEdit121;
        private RepositoryItemTextEdit repositoryItemTextEdit122;
        private RepositoryItemTextEdit repositoryItemTextEdit123;
        private RepositoryItemTextEdit repositoryItemTextEdit124;
        private RepositoryItemTextEdit repositoryItemTextEdit125;
        private RepositoryItemTextEdit repositoryItemTextEdit126;
        private RepositoryItemTextEdit repositoryItemTextEdit127;
        private RepositoryItemTextEdit repositoryItemTextEdit128;
        private RepositoryItemTextEdit repositoryItemTextEdit129;
        private RepositoryItemTextEdit repositoryItemTextEdit130;
        private RepositoryItemTextEdit repositoryItemTextEdit131;
        private RepositoryItemTextEdit repositoryItemTextEdit132;
        private RepositoryItemTextEdit repositoryItemTextEdit133;
        private RepositoryItemTextEdit repositoryItemTextEdit134;
        private RepositoryItemTextEdit repositoryItemTextEdit135;
        private RepositoryItemTextEdit repositoryItemTextEdit136;
        private RepositoryItemTextEdit repositoryItemTextEdit137;
        private RepositoryItemTextEdit repositoryItemTextEdit138;
        private RepositoryItemTextEdit repositoryItemTextEdit139;
        private RepositoryItemTextEdit repositoryItemTextEdit140;
        private RepositoryItemTextEdit repositoryItemTextEdit141;
        private RepositoryItemTextEdit repositoryItemTextEdit142;
        private RepositoryItemTextEdit repositoryItemTextEdit143;
        private RepositoryItemTextEdit repositoryItemTextEdit144;
        private RepositoryItemTextEdit repositoryItemTextEdit145;
        private RepositoryItemTextEdit repositoryItemTextEdit146;
        private RepositoryItemTextEdit repositoryItemTextEdit147;
        private RepositoryItemTextEdit repositoryItemTextEdit148;
        private RepositoryItemTextEdit repositoryItemTextEdit149;
        private RepositoryItemTextEdit repositoryItemTextEdit150;
        private RepositoryItemTextEdit repositoryItemTextEdit151;
        private RepositoryItemTextEdit repositoryItemTextEdit152;
        private RepositoryItemTextEdit repositoryItemTextEdit153;
        private RepositoryItemTextEdit repositoryItemTextEdit154;
        /// <summary>
        /// These are the two ToolStripSeparator fields that can split the five toolbar buttons into
        /// groups.
        /// </summary>
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// TreeListColumn fields 1 to 19 are the first block of columns. Columns 20 to 26 and 27
        /// come later. No field ties a given column to cxTreeList1 or to cxTreeList2.
        /// </summary>
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn9;
        private TreeListColumn treeListColumn10;
        private TreeListColumn treeListColumn11;
        private TreeListColumn treeListColumn12;
        private TreeListColumn treeListColumn13;
        private TreeListColumn treeListColumn14;
        private TreeListColumn treeListColumn15;
        private TreeListColumn treeListColumn16;
        private TreeListColumn treeListColumn17;
        private TreeListColumn treeListColumn18;
        private TreeListColumn treeListColumn19;
        /// <summary>
        /// The last run of text editors, 155 through 174, is declared between the two blocks of
        /// columns.
        /// </summary>
        private RepositoryItemTextEdit repositoryItemTextEdit155;
        private RepositoryItemTextEdit repositoryItemTextEdit156;
        private RepositoryItemTextEdit repositoryItemTextEdit157;
        private RepositoryItemTextEdit repositoryItemTextEdit158;
        private RepositoryItemTextEdit repositoryItemTextEdit159;
        private RepositoryItemTextEdit repositoryItemTextEdit160;
        private RepositoryItemTextEdit repositoryItemTextEdit161;
        private RepositoryItemTextEdit repositoryItemTextEdit162;
        private RepositoryItemTextEdit repositoryItemTextEdit163;
        private RepositoryItemTextEdit repositoryItemTextEdit164;
        private RepositoryItemTextEdit repositoryItemTextEdit165;
        private RepositoryItemTextEdit repositoryItemTextEdit166;
        private RepositoryItemTextEdit repositoryItemTextEdit167;
        private RepositoryItemTextEdit repositoryItemTextEdit168;
        private RepositoryItemTextEdit repositoryItemTextEdit169;
        private RepositoryItemTextEdit repositoryItemTextEdit170;
        private RepositoryItemTextEdit repositoryItemTextEdit171;
        private RepositoryItemTextEdit repositoryItemTextEdit172;
        private RepositoryItemTextEdit repositoryItemTextEdit173;
        private RepositoryItemTextEdit repositoryItemTextEdit174;
        /// <summary>
        /// Columns 20 to 26 continue the numbering of treeListColumn1 to treeListColumn19.
        /// </summary>
        private TreeListColumn treeListColumn20;
        private TreeListColumn treeListColumn21;
        private TreeListColumn treeListColumn22;
        private TreeListColumn treeListColumn23;
        private TreeListColumn treeListColumn24;
        private TreeListColumn treeListColumn25;
        private TreeListColumn treeListColumn26;
        /// <summary>
        /// repositoryItemCheckEdit1 is the only check-box editor declared; every other repository
        /// item here is a text editor. It gives a column a boolean check box in place of free text.
        /// </summary>
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        /// <summary>
        /// treeListColumn27 is the last column field. It is declared right after the check editor.
        /// </summary>
        private TreeListColumn treeListColumn27;
        /// <summary>
        /// A DevExpress TreeListBand groups adjacent columns under a shared header in a banded
        /// layout. Twenty-one bands are declared, from treeListBand1 to treeListBand21. Which
        /// columns go in which band is not set in this class.
        /// </summary>
        private TreeListBand treeListBand1;
        private TreeListBand treeListBand2;
        private TreeListBand treeListBand3;
        private TreeListBand treeListBand4;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand6;
        private TreeListBand treeListBand7;
        private TreeListBand treeListBand8;
        private TreeListBand treeListBand9;
        private TreeListBand treeListBand10;
        private TreeListBand treeListBand11;
        private TreeListBand treeListBand12;
        private TreeListBand treeListBand13;
        private TreeListBand treeListBand14;
        private TreeListBand treeListBand15;
        private TreeListBand treeListBand16;
        private TreeListBand treeListBand17;
        private TreeListBand treeListBand18;
        private TreeListBand treeListBand19;
        private TreeListBand treeListBand20;
        private TreeListBand treeListBand21;
        #endregion

        #region 代码
        #endregion
    }
}
