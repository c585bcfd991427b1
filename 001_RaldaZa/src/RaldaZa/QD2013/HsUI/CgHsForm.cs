using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013.Interface;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// 其指导思想是：先由用户选择一个工程项目，然后选择要
    /// 调整的工程项目下的调整范围(列表框)，然后选择调整方式进行
    /// 工程量的调整
    /// </summary>
    public class CgHsForm : Form
    {
        /// <summary>
        /// Maps each project item to its selected state for the adjustment.
        /// </summary>
        private Dictionary<XmItem, bool> _dic = new Dictionary<XmItem, bool>();

        private IEnumerable<XmItem> _xmItems = null;

        private XmItem _selectXmItem = null;

        private XmSelector _xmSelector = null;

        private IDocumentWorkspace _activeDoc = null;

        /// <summary>
        /// Group of adjustments applied to the chosen items.
        /// </summary>
        private CgHsGroup _cgHsGroup = null;

        private IContainer components;
        private Panel panel1;
        private Panel panel2;
        private ListBox listBox1;
        private Panel panel3;
        private ListView listView1;
        private Panel panel4;
        private Panel panel5;
        private Label label1;
        private Button button1;
        private ImageList imageList1;
        private Button button2;
        private Button button3;
        private Button button4;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Panel panel6;
        private Button button5;
        private Button button6;
        private Panel panel7;
        private Label label2;
        private Button button7;
        private Panel panel8;
        private Panel panel9;
        private TreeView treeView1;
        private Panel panel10;
        private Splitter splitter1;
        private Splitter splitter2;
        private Splitter splitter3;
        private XmSelectionControl xmSelectionControl1;
        private CheckBox checkBox1;
    }
}
