/*
 * User control for a coefficient (mdK, zero at start). It is built from a popup edit whose
 * drop-down holds text boxes, labels, buttons and a tab page, and it has a tooltip for hints.
 */
using RaldaZa.Framework.UIBase;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Controls
{
    public class KValueCalculator : UserControl
    {
        /// <summary>系数</summary>
        private double mdK = 0;
       

        /// <summary>
        /// Read-only field: it is set once in the constructor or an initializer and is never
        /// replaced.
        /// </summary>
        private readonly ToolTip m_toolTip;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Edit field with a drop-down; the drop-down shows a PopupContainerControl such as
        /// popupContainerControl1 once it is set as the field's popup control.
        /// </summary>
        private PopupContainerEdit popupContainerEdit1;
        private PopupContainerControl popupContainerControl1;
        private ButtonEx buttonEx1;
        private TextBox textBox1;
        private TextBox textBox2;
        private TextBoxEx textBoxEx1;
        private ButtonEx buttonEx2;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private TextBoxEx textBoxEx2;
        private TextBoxEx textBoxEx3;
        private TextBoxEx textBoxEx4;
        /// <summary>
        /// Tab control with a single tab page, tabPage1, declared here.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tabPage1;
        private Label label7;
        private Label label8;
    }
}
