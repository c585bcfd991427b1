/*
 * A Windows Forms window that stores a calculated-info object supplied from outside and declares
 * the layout controls it shows. Alongside these it holds a delegate that takes one item and a
 * sequence of items.
 */
namespace RaldaZa.QD2013
{
    using RaldaZa.QD2013.Model;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class FormCalcInfo : Form
    {
        private ICalcedInfo calcedInfo;
        private Action<IInfoItem> itemAction;
        private IEnumerable<IInfoItem> infoItems;
        /// <summary>
        /// Caption and filter text start as empty strings, not null.
        /// </summary>
        private string captionText = "";
        private string filterText = "";
        /// <summary>
        /// Container for designer-created components; it stays null until something assigns it.
        /// </summary>
        private IContainer components = null;
        private GroupBox groupBox1;
        private SplitContainer splitContainer1;
        private ListBox listBox1;
        private FlowLayoutPanel flowLayoutPanel1;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Panel panel1;
        private Label label1;
        private ToolStrip toolStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripButton toolStripButton1;

        /// <summary>
        /// Plain read and write access to the stored calculated info; the setter only stores the
        /// reference and updates no control.
        /// </summary>
        public ICalcedInfo CalcedInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.calcedInfo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.calcedInfo = value;
            }
        }
    }
}
