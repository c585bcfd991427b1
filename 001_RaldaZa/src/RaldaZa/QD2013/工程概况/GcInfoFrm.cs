/*
 * Declares the fields of the project-information view. These are a vertical grid with three
 * category rows, a popup editor holding a tree view, a text editor, a split container with a text
 * box, a toolbar, a timer and a web browser, plus dictionaries of editor settings and values and
 * the list of editor rows built for the grid.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using Newtonsoft.Json;
using RaldaZa.UIControl;
using RaldaZa.Framework.UIBase;

namespace RaldaZa.QD2013.工程概况
{
    public class GcInfoFrm : BaseDocumentExpansionView
    {
        private GcCatalog catalog;
        /// <summary>
        /// The keys are typed as object, so a lookup matches only through the stored key's own
        /// Equals and GetHashCode.
        /// </summary>
        private System.Collections.Generic.Dictionary<object, EditorCfgItem> editorConfigs;
        private Dictionary<string, string> values;
        /// <summary>
        /// The list is readonly and created with the form, so it is never null and always the same
        /// instance; it can be cleared or refilled but not replaced.
        /// </summary>
        private readonly List<EditorRow> editorRows = new List<EditorRow>();

        private Timer timer1;
        private System.ComponentModel.IContainer components = null;

        private VGridControl vGridControl1;
        private SplitContainer splitContainer1;
        private TextBox textBox1;

        private Panel panel1;
        private Label label1;

        private CategoryRow categoryRow1;
        private CategoryRow categoryRow2;
        private CategoryRow categoryRow3;
        private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        private PopupContainerControl popupContainerControl1;
        private TreeView treeView1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private ToolStrip toolStrip1;
        private ToolStripSplitButton toolStripSplitButton1;
        private ToolStripMenuItem toolStripMenuItem1;

        private WebBrowser webBrowser1;

        /// <summary>
        /// Only Name is reachable from GcInfoFrm; the caption, code and row fields are private to
        /// this nested class.
        /// </summary>
        private class GridRowInfo
        {
            private string caption;
            private string code;
            private EditorRow row;

            internal string Name
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Value and Code are auto-properties with their own storage, so they do not read valueText
        /// and codeText.
        /// </summary>
        private class CodeValuePair
        {
            private string valueText;
            private string codeText;
            internal string Value { get; set; }
            internal string Code { get; set; }
        }
    }
}
