/*
 * Holds private control fields for a window derived from Form: a group box, two flow layout
 * panels, OK and Cancel buttons and a component container. The class declares no methods, so it
 * adds no behaviour beyond Form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// Guideline version choice made with six radio buttons and one checkbox.
    /// </summary>
    public class 导则版本选择窗口 : Form
    {
        private IContainer components;
        private GroupBox groupBox1;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private Button btnOk;
        private Button btnCancel;
        private RadioButton radioButton3;
        private FlowLayoutPanel flowLayoutPanel1;
        private FlowLayoutPanel flowLayoutPanel2;
        private RadioButton radioButton4;
        private CheckBox checkBox1;
        private RadioButton radioButton5;
        private RadioButton radioButton6;
    }
}
