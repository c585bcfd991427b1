using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.自动调价;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// Shows adjustment problems in two grids, one on each tab.
    /// </summary>
    public partial class AdjustErrorForm : Form
    {
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private Panel panel1;
        /// <summary>
        /// First grid with gridColumn1 to gridColumn6; it sits on tabPage1.
        /// </summary>
        private GridControl gridControl1;
        private GridView gridView1;
        private Label label1;
        private Button button1;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private GridColumn gridColumn5;
        private GridColumn gridColumn6;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        /// <summary>
        /// Second grid with gridColumn7 to gridColumn12; it sits on tabPage2.
        /// </summary>
        private GridControl gridControl2;
        private GridView gridView2;
        private GridColumn gridColumn7;
        private GridColumn gridColumn8;
        private GridColumn gridColumn9;
        private GridColumn gridColumn10;
        private GridColumn gridColumn11;
        private GridColumn gridColumn12;
    }
}
