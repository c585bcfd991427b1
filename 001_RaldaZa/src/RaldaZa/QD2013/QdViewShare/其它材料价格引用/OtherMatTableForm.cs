/*
 * Form fields: a split container, a library tree, an embedded OtherMatTableControl, a panel, and
 * OK and Cancel buttons.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.其它材料价格引用
{
    public class OtherMatTableForm : Form
    {
        private IContainer components;

        private SplitContainer splitContainer1;

        private TreeView tvLibs;

        private OtherMatTableControl otherMatTableControl1;

        private Panel panel1;

        private Button btnCancel;

        private Button btnOK;
    }
}
