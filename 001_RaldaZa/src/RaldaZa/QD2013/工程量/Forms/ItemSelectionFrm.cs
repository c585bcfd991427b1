/*
 * Selection dialog that can sit in a combined window through ICombineInterface. CombineFormInit
 * resets the chosen list and caption, and DoAction closes the dialog with OK. It also keeps HLItem
 * entries, XML elements, a project XmItem, a global key string and a document workspace.
 */
namespace RaldaZa.QD2013.工程量.Forms
{
    using RaldaZa.Framework.Core.NORDAVEL;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.Model.DataCenter;
    using RaldaZa.QD2013.QdViewShare.Common;
    using RaldaZa.QD2013.QdViewShare.CombineForm;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.Nodes.Operations;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Xml.Linq;

    public class ItemSelectionFrm : Form, ICombineInterface
    {
        private List<HLItem> hlItems;
        /// <summary>
        /// Public and replaced by CombineFormInit, so a reference taken before that call still
        /// points at the old list.
        /// </summary>
        public List<FzdexzItem> FzdexzItemLst;
        private IEnumerable<XElement> coeElements;
        private string myGlobKey;
        private XmItem ProjectItem;
        private IDocumentWorkspace pws;
        private IContainer components;
        private Button btn_del;
        private Button btn_save;
        private ListComboView listComboView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private Panel panel1;
        private Panel panel2;

        public string ActionName { get; set; }
        /// <summary>
        /// Auto-property separate from the pws field; setting one does not set the other.
        /// </summary>
        public IDocumentWorkspace Workspace { get; set; }

        /// <summary>
        /// Prepares the dialog for the combined window: the chosen list starts empty and the
        /// caption is the action's name.
        /// </summary>
        public void CombineFormInit()
        {
            FzdexzItemLst = new List<FzdexzItem>();
            // The caption is copied once, so ActionName must be set before this call; later
            // changes to ActionName do not retitle the form.
            this.Text = ActionName;
        }

        /// <summary>
        /// Applies the dialog's action: it closes with OK, the chosen items left in FzdexzItemLst.
        /// </summary>
        public void DoAction()
        {
            // When the form is shown with ShowDialog, setting DialogResult closes it and
            // ShowDialog returns OK.
            this.DialogResult = DialogResult.OK;
        }
    }
}
