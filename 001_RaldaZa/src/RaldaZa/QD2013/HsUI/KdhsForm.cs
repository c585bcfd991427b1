using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.HsUI;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// 块换算窗体
    /// </summary>
    public class KdhsForm : Form
    {
        /// <summary>
        /// Items listed for block adjustment, filtered by _filterText.
        /// </summary>
        private IEnumerable<XmItem > _xmItems = null;

        private XmItem _selectXmItem = null;

        /// <summary>
        /// An empty string means no filter is applied.
        /// </summary>
        private string _filterText = "";

        /// <summary>
        /// _index and _count track a position within the current item set.
        /// </summary>
        private int _index = 0;

        private int _count = 0;

        private IContainer components;
        private ImageList imageList1;
        private SplitContainer splitContainer1;
        private Panel panel1;
        private ListBox listBox1;
        private Panel panel2;
        private CheckEdit checkEdit1;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private Panel panel3;
        private Panel panel4;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Panel panel5;
        private SimpleButton simpleButton3;
        private SimpleButton simpleButton4;
        private SimpleButton simpleButton5;
        private SimpleButton simpleButton6;
        private Panel panel6;
        private Label label1;
        private FlowLayoutPanel flowLayoutPanel1;
        private CheckEdit checkEdit2;
    }
}
