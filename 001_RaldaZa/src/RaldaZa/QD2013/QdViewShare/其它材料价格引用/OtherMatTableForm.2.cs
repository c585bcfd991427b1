/*
 * Declares the controls of the material table form as private fields. None of them is created or
 * wired here, so each one stays null until it is assigned.
 */
using System.ComponentModel;
using System.Windows.Forms;

using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.DataCenter;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QdViewShare.其它材料价格引用
{
    /// <summary>
    /// Wraps OtherMatTableControl with a category tree and two buttons.
    /// </summary>
    public partial class OtherMatTableForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeView1;
        private OtherMatTableControl otherMatTableControl1;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// The two buttons differ only by their numbered names. Nothing here says which one
        /// confirms and which one cancels.
        /// </summary>
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
    }
}
