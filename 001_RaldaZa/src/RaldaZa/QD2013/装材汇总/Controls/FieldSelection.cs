/*
 * Declares a Windows Forms user control that holds a group box, a flow layout panel, five buttons,
 * a text field and a string list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.装材汇总.Controls
{
    public class FieldSelection : UserControl
    {
        private string fieldText;
        private List<string> fields;
        private IContainer components;
        private GroupBox groupBox1;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private Button button5;
        /// <summary>
        /// An auto-property with its own backing store, not linked to fieldText here.
        /// </summary>
        public string FieldStr { get; set; }
    }
}
