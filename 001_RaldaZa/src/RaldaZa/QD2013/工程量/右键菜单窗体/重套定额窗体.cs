/*
 * Declares two Windows Forms dialogs that hold only state. One pairs a tree node collection, a
 * document and a template list with a DevExpress tree list whose cells use combo-box editors. The
 * other pairs an item selector and workspace with a list of selected items, two boolean options,
 * check boxes, a text box and OK and Cancel buttons.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RaldaZa.QD2013.BillQuantity;
using RaldaZa.QD2013.Main;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.UIControl;
using Microsoft.Win32;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{

    public class 目录属性设置窗体 : Form
    {
        private TreeNodeCollection nodes;

        public Document Document
        {
            // NoInlining keeps the JIT from inlining these accessors, so each get or set stays a
            // real method call.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// This field is separate from the Document property, which keeps its own value, so
        /// assigning one leaves the other unchanged.
        /// </summary>
        private Document document;

        private List<TemplateInfoItem> templates;

        private IContainer components;

        private Panel mainPanel;

        public cxTreeList tlCatalog;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column1;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column2;

        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboBox1;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column3;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column4;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column5;

        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboBox2;

        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboBox3;

        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboBox4;

        private Button okButton;

        /// <summary>
        /// Static, so every instance in the assembly shares this one reference.
        /// </summary>
        internal static 目录属性设置窗体 propertyFormInstance;
    }

    public class 重套定额窗体 : Form
    {
        private XmSelector xmSelector;

        private IDocumentWorkspace workspace;

        /// <summary>
        /// The SelectElements auto-property keeps its own value, so writes to this field do not
        /// show through it.
        /// </summary>
        private List<XmItem> selectElements;

        public List<XmItem> SelectElements
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        private bool firstOption;

        private bool secondOption;

        private IContainer components;

        private Label label1;

        private XmSelectionControl selectionControl;

        private GroupBox groupBox1;

        private CheckBox checkBox1;

        private Button okButton;

        private Button cancelButton;

        private TextBox textBox1;

        private CheckBox checkBox2;
    }
}
