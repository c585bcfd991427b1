using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using BrightIdeasSoftware;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Lock;
using RaldaZa.QD2013.QdViewShare.其它材料价格引用;

#nullable disable
namespace RaldaZa.QD2013.Consumption.Forms
{

    public class MaterialSearchFrm : Form
    {
        private string _filterText;
        private MaterialNavigationManager _navigationManager;
        private OtherMatTableForm _otherMatTableForm;
        private JjLockCheckResult _lockCheckResult;
        private bool _isLoading;
        private List<MaterialClass> _materialClasses;
        private JgFileDb _jgFileDb;
        private JgFileDb _otherJgFileDb;
        private IMaterialData _currentMaterial;
        private IMaterialData _selectedMaterial;
        private List<IMaterialData> _materials;
        private string _searchText;
        private SelectXXJMaterialListHandler _selectHandler;
        private bool _isMultiSelect;
        private IList<IMaterialData> _sourceMaterials;
        public List<IMaterialData> List;
        private string _classCode;
        public static int MaterialAdd;
        private IContainer components;
        private Panel panel1;
        private Label label1;
        private Panel panel2;
        private TextBox textBox1;
        private Label label2;
        private TextBox textBox2;
        private Label label3;
        private TextBox textBox3;
        private Label label4;
        private TextBox textBox4;
        private Label label5;
        private TextBox textBox5;
        private Label label6;
        private TextBox textBox6;
        private Label label7;
        private Panel panel3;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private Panel panel4;
        private Panel panel5;
        private TextBox textBox7;
        private Label label8;
        private TextBox textBox8;
        private Label label9;
        private TextBox textBox9;
        private Label label10;
        private TextBox textBox10;
        private Label label11;
        private TextBox textBox11;
        private Label label12;
        private TextBox textBox12;
        private Label label13;
        private Label label14;
        private Panel panel6;
        private Panel panel7;
        private cxTreeList treeList1;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private Splitter splitter1;
        private Panel panel8;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TreeView treeView1;
        private TabPage tabPage2;
        private Panel panel9;
        private TextBox textBox13;
        private Panel panel10;
        private Panel panel11;
        private ObjectListView objectListView1;
        private OLVColumn olvColumn1;
        private OLVColumn olvColumn2;
        private OLVColumn olvColumn3;
        private OLVColumn olvColumn4;
        private OLVColumn olvColumn5;
        private OLVColumn olvColumn6;
        private CheckBox checkBox1;
        private System.Windows.Forms.Timer timer1;
        private Label label15;
        private Button button5;
        private TreeListColumn treeListColumn8;
        private TreeView treeView2;
        private HeaderFormatStyle headerFormatStyle1;
        private TabControl tabControl2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private Panel panel12;
        private Label label16;
        private SplitContainer splitContainer1;
        private TreeView treeView3;
        private OtherMatTableControl otherMatTableControl1;

        public string OperateMethod { get; set; }

        public IMaterialData Material { get; set; }

        public event SelectXXJMaterialListHandler SelectXXJMaterialListEvent;

        public delegate void SelectXXJMaterialListHandler();
    }

}
