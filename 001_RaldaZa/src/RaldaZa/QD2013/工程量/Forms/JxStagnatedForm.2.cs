/*
 * Declares the form's state: a static instance slot, a project selector, merged StagnatedNode
 * data, stock HLItem entries and the workspace. It also declares a public item tree with seven
 * columns and seventeen bands, plus editors and three buttons. StagnatedNode models a tree node
 * that wraps one Element, carries its own child nodes and a checked flag, so merged data can nest.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using RaldaZa.Framework.Core.Parsers;
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Extension;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.XmProperty;
using RaldaZa.QD2013.Excel.Main;

namespace RaldaZa.QD2013.工程量.Forms {
    public class JxStagnatedForm : Form {
        /// <summary>
        /// Because it is static, one slot is shared by every JxStagnatedForm in the process. A form
        /// stored here stays reachable until the slot is overwritten or cleared.
        /// </summary>
        static JxStagnatedForm instance;
        XmSelector xmsel;

        List<StagnatedNode> mergeDatas;
        /// <summary>
        /// Created along with the form, so it starts empty rather than null. By contrast,
        /// mergeDatas stays null until it is assigned.
        /// </summary>
        List<HLItem> stockItems = new List<HLItem>();
        private IDocumentWorkspace workspace;

        private System.ComponentModel.IContainer components;
        private XmSelectionControl xmSelectionControl1;
        /// <summary>
        /// Public, so code outside the form can reach the item tree directly.
        /// </summary>
        public RaldaZa.UIControl.cxTreeListPlus tlItems;
        private TreeListColumn treeListColumn1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private TreeListColumn treeListColumn7;
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private Panel panel1;
        private Button button1;
        private Button button2;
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
        private Button button3;

        /// <summary>
        /// One node of the merged data tree, holding its element, its children and whether the node
        /// is checked.
        /// </summary>
        class StagnatedNode {
            List<StagnatedNode> children;
            /// <summary>
            /// Readonly, so it is fixed once the node is built; only children and isChecked can
            /// change afterwards.
            /// </summary>
            readonly Element element;
            bool isChecked;
        }
    }
}
