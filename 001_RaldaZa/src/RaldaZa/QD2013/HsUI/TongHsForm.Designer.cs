using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QdViewShare.CombineForm;

#nullable disable
namespace RaldaZa.QD2013.HsUI
{
    public partial class TongHsForm : Form, ICombineInterface
    {
        public IDocumentWorkspace _workspace;
        private XmItem _xmItem;
        private TonHsHelper _helper;
        private List<ToolStripButton> _toolButtons;
        private List<ToolStrip> _toolStrips;
        private List<ToolStripButton> _activeButtons;
        private string _currentText;
        private XmSelector _xmSelector;
        private IEnumerable<XmItem> _xmItems;
        private string _hsType;
        private string _hsCode;
        private string _hsName;
        private string _hsUnit;
        private string _hsValue;
        private XmItem _selectedXmItem;
        private IContainer components;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Label label1;
        private Label label2;
        private Panel panel4;
        private Panel panel5;
        private Panel panel6;
        private Panel panel7;
        private Panel panel8;
        private Label label3;
        private Label label4;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private Label label5;
        private Label label6;
        private TextBox textBox1;
        private Panel panel9;
        private ToolStrip toolStrip1;
        private Panel panel10;
        private TextBox textBox2;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private RepositoryItemTextEdit repositoryItemTextEdit3;
        private RepositoryItemTextEdit repositoryItemTextEdit4;
        private RepositoryItemTextEdit repositoryItemTextEdit5;
        private RepositoryItemTextEdit repositoryItemTextEdit6;
        private RepositoryItemTextEdit repositoryItemTextEdit7;
        private RepositoryItemTextEdit repositoryItemTextEdit8;
        private RepositoryItemTextEdit repositoryItemTextEdit9;
        private TreeListBand treeListBand1;
        private TreeListBand treeListBand2;
        private TreeListBand treeListBand3;
        private TreeListBand treeListBand4;
        private RepositoryItemTextEdit repositoryItemTextEdit10;
        private RepositoryItemTextEdit repositoryItemTextEdit11;
        private RepositoryItemTextEdit repositoryItemTextEdit12;
        private RepositoryItemTextEdit repositoryItemTextEdit13;
        private RepositoryItemTextEdit repositoryItemTextEdit14;
        private RepositoryItemTextEdit repositoryItemTextEdit15;
        private RepositoryItemTextEdit repositoryItemTextEdit16;
        private RepositoryItemTextEdit repositoryItemTextEdit17;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand6;
        private TreeListBand treeListBand7;
        private TreeListBand treeListBand8;
        private RepositoryItemTextEdit repositoryItemTextEdit18;
        private RepositoryItemTextEdit repositoryItemTextEdit19;
        private RepositoryItemTextEdit repositoryItemTextEdit20;
        private RepositoryItemTextEdit repositoryItemTextEdit21;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        private Panel panel11;
        private RepositoryItemTextEdit repositoryItemTextEdit22;
        private Panel panel12;
        private CheckBox checkBox1;
        public cxTreeList tlAdjustItems;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private RepositoryItemTextEdit repositoryItemTextEdit23;
        private Panel panel13;
        private Panel panel14;
        private Panel panel15;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Panel panel16;
        private SimpleButton simpleButton3;
        private SimpleButton simpleButton4;
        private SimpleButton simpleButton5;
        private Panel panel17;
        private Label label7;
        private GroupBox groupBox1;
        private XmSelectionControl xmSelectionControl1;
        private TreeListColumn treeListColumn3;
        private TreeListBand treeListBand9;
        private TreeListBand treeListBand10;
        private TreeListBand treeListBand11;
        private TreeListBand treeListBand12;
        private CheckBox checkBox2;
        public DataGridView grdHls;
        public DataGridView grdMats;
        private SplitContainer splitContainer1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;

        public HLItem CurHlItem { get; }

        /// <summary>
        /// Name of the action the form carries out in the combined window (砼换算).
        /// </summary>
        public string ActionName { get; set; } = "砼换算";

        /// <summary>
        /// Prepares the form for the combined window: its caption is the action's name.
        /// </summary>
        public void CombineFormInit()
        {
            this.Text = ActionName;
        }

        /// <summary>
        /// Applies the form's action: the form closes with OK, for its caller to read.
        /// </summary>
        public void DoAction()
        {
            this.Convert();
            this.DialogResult = DialogResult.OK;
        }
    }
}
