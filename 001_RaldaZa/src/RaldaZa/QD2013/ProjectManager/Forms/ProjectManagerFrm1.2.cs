/*
 * Declares the state and the designer-made controls of a Windows Forms window. Two static ints and
 * a static ImageList are shared by every instance of the form. Each window has its own helper set
 * once, a string-keyed table of menu items, an int-keyed table of strings, a list of int/string
 * pairs, several string and int slots, a CancellationTokenSource and a progress form. The controls
 * include three tool strips, a tree view and a list view, two context menus, open and save
 * dialogs, a status strip and a text box.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace RaldaZa.QD2013.ProjectManager.Forms
{
    public class ProjectManagerFrm1 : Form
    {
        /// <summary>
        /// These statics are shared across every instance of the form for the whole process
        /// lifetime, so a value changed by one window is seen by all the others.
        /// </summary>
        private static int _staticValue1;
        private static int _staticValue2;
        private bool _flag;
        /// <summary>
        /// Assignable only in an initializer or a constructor, so the helper reference never
        /// changes after the form is built.
        /// </summary>
        private readonly IowtVPUYVa2GVDA9rq2.dGndXXUK0bhhor903Ny _helper;
        /// <summary>
        /// A ListViewItem can be in only one ListView at a time, so an item taken from this list
        /// and already shown in a view must be removed or cloned before it is inserted again.
        /// </summary>
        private List<ListViewItem> _listViewItems;
        private string _text1;
        private string _text2;
        private string _text3;
        private string _text4;
        /// <summary>
        /// Only the reference is fixed. Keys are compared ordinally and case-sensitively, Add
        /// rejects a duplicate key with an exception, and the indexer setter replaces the existing
        /// entry.
        /// </summary>
        private readonly Dictionary<string, ToolStripMenuItem> _menuItemsByKey;
        /// <summary>
        /// Use TryGetValue when an id may be absent, because the indexer throws
        /// KeyNotFoundException for a missing key.
        /// </summary>
        private readonly Dictionary<int, string> _textById;
        /// <summary>
        /// Keeps insertion order and permits the same id more than once, which a dictionary cannot
        /// do.
        /// </summary>
        private List<KeyValuePair<int, string>> _pairs;
        private string _text5;
        /// <summary>
        /// Cancelling the source only sets IsCancellationRequested on its tokens, and work stops
        /// only where it checks the token. Once cancelled it stays cancelled, so a new run needs a
        /// new source, and the source implements IDisposable.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        private string _text6;
        private string _text7;
        /// <summary>
        /// One static ImageList serves every window of this type, so its lifetime is not tied to
        /// any one form.
        /// </summary>
        private static ImageList _sharedImageList;
        private RaldaZa.Framework.Dialog.ProgressForm _progressForm;
        private int _number1;
        private int _number2;
        private int _number3;
        /// <summary>
        /// Disposing the container disposes every component registered in it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private ToolStrip toolStrip1;
        private Panel panel2;
        private ToolStripSplitButton toolStripSplitButton1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStrip toolStrip2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripSplitButton toolStripSplitButton2;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripButton toolStripButton7;
        private ToolStripButton toolStripButton8;
        private TreeView treeView1;
        private RaldaZa.Framework.UIBase.ListViewEx listViewEx1;
        /// <summary>
        /// Shown only when assigned to a control's ContextMenuStrip property or opened explicitly
        /// with Show.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripMenuItem toolStripMenuItem12;
        /// <summary>
        /// FileName holds a usable path only after ShowDialog has returned DialogResult.OK.
        /// </summary>
        private SaveFileDialog saveFileDialog1;
        private OpenFileDialog openFileDialog1;
        private ToolStripButton toolStripButton9;
        private Panel panel3;
        private Panel panel4;
        private Button button1;
        private RaldaZa.UIControl.cxSplitter cxSplitter1;
        private ToolStripMenuItem toolStripMenuItem13;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripMenuItem toolStripMenuItem15;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButton10;
        private ToolStripMenuItem toolStripMenuItem16;
        private ToolStripMenuItem toolStripMenuItem17;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSplitButton toolStripSplitButton3;
        private ToolStripButton toolStripButton11;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton toolStripButton12;
        private ToolStripMenuItem toolStripMenuItem18;
        private ToolStripMenuItem toolStripMenuItem19;
        private ToolStripMenuItem toolStripMenuItem20;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem toolStripMenuItem21;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem toolStripMenuItem22;
        private ToolStripMenuItem toolStripMenuItem23;
        private ToolStripMenuItem toolStripMenuItem24;
        private ToolStripMenuItem toolStripMenuItem25;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem toolStripMenuItem26;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem toolStripMenuItem27;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem toolStripMenuItem28;
        private ToolStripMenuItem toolStripMenuItem29;
        private ToolStripMenuItem toolStripMenuItem30;
        private ToolStripMenuItem toolStripMenuItem31;
        private ToolStripMenuItem toolStripMenuItem32;
        private ToolStripMenuItem toolStripMenuItem33;
        private ToolStripMenuItem toolStripMenuItem34;
        private ToolStripMenuItem toolStripMenuItem35;
        private ToolStripMenuItem toolStripMenuItem36;
        private ToolStripMenuItem toolStripMenuItem37;
        private ToolStripMenuItem toolStripMenuItem38;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem toolStripMenuItem39;
        private ToolStripMenuItem toolStripMenuItem40;
        private ImageList imageList1;
        private ToolStripButton toolStripButton13;
        private ToolStrip toolStrip3;
        private ToolStripLabel toolStripLabel1;
        private ToolStripTextBox toolStripTextBox1;
        private ToolStripButton toolStripButton14;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripLabel toolStripLabel2;
        private ToolStripTextBox toolStripTextBox2;
        private ToolStripButton toolStripButton15;
        private ToolStripButton toolStripButton16;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripMenuItem toolStripMenuItem41;
        private ToolStripMenuItem toolStripMenuItem42;
        private ToolStripMenuItem toolStripMenuItem43;
        private ToolStripMenuItem toolStripMenuItem44;
        private ToolStripMenuItem toolStripMenuItem45;
        private ToolStripMenuItem toolStripMenuItem46;
        private ToolStripMenuItem toolStripMenuItem47;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem toolStripMenuItem48;
        private ToolStripMenuItem toolStripMenuItem49;
        private ToolStripMenuItem toolStripMenuItem50;
        private ToolStripMenuItem toolStripMenuItem51;
        private ToolStripMenuItem toolStripMenuItem52;
        private ToolStripMenuItem toolStripMenuItem53;
        private ToolStripButton toolStripButton17;
        private ToolStripButton toolStripButton18;
        private ToolStripMenuItem toolStripMenuItem54;
        private ToolStripMenuItem toolStripMenuItem55;
        private TextBox textBox1;
    }
}
