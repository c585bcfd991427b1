/*
 * A Windows Forms form that carries a list of XmItem entries, a list of HLItem entries and a list
 * of IMemento objects for callers to set and read. The rest of the class declares its controls:
 * panels, group boxes, radio buttons, check boxes, buttons, a combo box and labels.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.Controls;
using RaldaZa.QD2013.Model;
using RaldaZa.Interact;
using RaldaZa.QD2013.结构分析.PublicTools;
using RaldaZa.QD2013.Enum;
using RaldaZa.QD2013.工程量2.Control;
using RaldaZa.QD2013.自定义组;
using Feature = RaldaZa.QD2013.Model.Feature;
using RaldaZa.UIControl;
using DevExpress.XtraBars;
using RaldaZa.QD2013.工程量.Controls;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.工程量.Forms
{
    public class 批量设置主要项目主要材料名称标识窗体 : Form
    {
        /// <summary>
        /// MementoList reads and writes _mementoes, which is declared below. The setter stores the
        /// reference the caller passes in, without copying it.
        /// </summary>
        public List<IMemento> MementoList
        {
            get { return _mementoes; }
            set { _mementoes = value; }
        }

        /// <summary>
        /// 主要项目 and 主要材料 are public fields, not properties. Any caller can replace or change them
        /// directly, with no checks.
        /// </summary>
        public List<RaldaZa.QD2013.Model.XmItem> 主要项目;
        public List<RaldaZa.QD2013.Model.HLItem> 主要材料;
        private List<RaldaZa.QD2013.Model.IMemento> _mementoes;
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private GroupBox groupBox1;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        private RadioButton radioButton4;
        private Panel panel2;
        private Panel panel3;
        private Button button1;
        private Button button2;
        private Button button3;
        private ComboBox comboBox1;
        private Label label1;
        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private RadioButton radioButton5;
        private RadioButton radioButton6;
        private Button button4;
        private CheckBox checkBox3;
        private GroupBox groupBox2;
        private Label label2;
        private Label label3;
    }
}
