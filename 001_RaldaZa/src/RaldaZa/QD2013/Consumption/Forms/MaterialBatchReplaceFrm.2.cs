/*
 * Form for batch material replacement, holding the workspace, the current HLItem and its material
 * code, a material table adapter, and the chosen replacement material and quantity. Designer
 * fields lay out seven check boxes, two radio buttons, a four-page tab control, a tool strip with
 * two buttons, four more buttons, and the cxTreeList tlMaterial with twelve columns and a
 * check-box editor.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using App.Flags;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.Consumption.Forms
{
    public class MaterialBatchReplaceFrm : Form
    {
        /// <summary>
        /// Nothing is chosen at first: currentItem and selectedMaterial start null and quantity at
        /// 0, so code reading them must allow for those values.
        /// </summary>
        private HLItem currentItem = null;
        private string materialCode;
        private IDocumentWorkspace workspace;

        /// <summary>
        /// Created together with the form, so each form has its own adapter from construction on.
        /// </summary>
        private MaterialTableAdapter materialAdapter = new MaterialTableAdapter();

        /// <summary>
        /// Public and null until assigned, so other code can hand in or read the selected tree list
        /// nodes and must check for null.
        /// </summary>
        public List<TreeListNode> selectNodes = null;

        private IMaterialData selectedMaterial = null;
        private float quantity = 0;

        private IContainer components;
        private GroupBox groupBox1;
        private Panel panel1;
        private Panel panel2;
        private Label label1;
        private Label label2;
        private Label label3;
        private Panel panel3;
        private GroupBox groupBox2;
        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private CheckBox checkBox4;
        private CheckBox checkBox5;
        private CheckBox checkBox6;
        private CheckBox checkBox7;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private RadioButton radioButton1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private Label label4;
        private Button button1;
        private RadioButton radioButton2;
        private Panel panel4;
        private Panel panel5;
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
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton2;
        private ToolStripSeparator toolStripSeparator2;
        private Panel panel6;
        private Button button2;
        private Button button3;
        private Button button4;
        private RaldaZa.UIControl.cxSplitter cxSplitter1;
        private TreeListColumn treeListColumn11;
        private TreeListColumn treeListColumn12;
        /// <summary>
        /// Unlike the other designer controls, tlMaterial is public, so callers can reach the
        /// material tree list directly.
        /// </summary>
        public RaldaZa.UIControl.cxTreeList tlMaterial;
    }
}
