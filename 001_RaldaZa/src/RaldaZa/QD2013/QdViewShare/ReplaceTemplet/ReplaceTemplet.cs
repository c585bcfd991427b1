/*
 * Declares a WinForms form that keeps four string fields and a flag, together with a GcCatalog
 * reference. Its designer controls are two group boxes, a combo box, a one-column list view, a
 * two-column cxTreeList and a repository combo-box editor, plus OK-style buttons and panels.
 */
using System.Windows.Forms;

using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model.DataCenter;


namespace RaldaZa.QD2013.QdViewShare.ReplaceTemplet
{
    public class 选择造价模板窗体 : Form
    {
        /// <summary>
        /// ModelType, UseMat, ModelName and BZDLMC all start as empty strings rather than null, so
        /// reading them before they are assigned does not give null.
        /// </summary>
        string ModelType = "";
        string UseMat = "";
        string ModelName = "";
        string BZDLMC = "";
        /// <summary>
        /// Starts false.
        /// </summary>
        bool iSel = false;
        /// <summary>
        /// Has no initializer, so it is null until it is assigned.
        /// </summary>
        private GcCatalog catalog;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private RaldaZa.UIControl.cxTreeList cxTreeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
    }
}
