/*
 * Declares the state of a WinForms dialog around an Xxj choice: a chosen identifier and name, a
 * backup identifier, file name and parent identifier, lists of favourite and recent JgwjItem
 * entries, Dwgc units, canceled and initFinished flags, and the controls it lays out.
 */
using RaldaZa.QD2013.SmartDatas;
using RaldaZa.QD2013.计价依据.类;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.计价依据
{
    public class ChangeXxjFrm : Form
    {
        private List<JgwjItem> FavorFiles;

        private List<JgwjItem> RecentFiles;

        private Model.CljgHelper cljghelper;

        /// <summary>
        /// Public read-write auto-property, paired with SelectedXxjName; the dialog's other members
        /// or any caller may set either one.
        /// </summary>
        public long SelectedXxjIdent
        {
            get;
            set;
        }

        public string SelectedXxjName
        {
            get;
            set;
        }

        /// <summary>
        /// Kept beside BackupFileName and BackupParentIdent as a separate identifier from the
        /// selected one.
        /// </summary>
        private long BackupIdent;

        private string BackupFileName;

        private long BackupParentIdent;

        private List<Model.Dwgc> dwgcs;

        private Model.XxjMatchedAtt att;

        private bool canceled;

        private bool initFinished;

        private IDocumentWorkspace workspace;

        private IContainer components;

        private GroupBox groupBox1;

        private Label label1;

        private RadioButton radioButton1;

        private RadioButton radioButton2;

        private SimpleButton simpleButton1;

        private SimpleButton simpleButton2;

        private Label label2;

        private TreeView treeView1;

        private GroupBox groupBox2;

        public ImageList imgList1;

        private TextBox textBox1;

        private CheckBox checkBox1;

        private RadioButton radioButton3;

        private RadioButton radioButton4;

        private Label label3;

        private GroupBox groupBox3;

        private QdViewShare.XxjFilesControl xxjFilesControl1;
    }
}
