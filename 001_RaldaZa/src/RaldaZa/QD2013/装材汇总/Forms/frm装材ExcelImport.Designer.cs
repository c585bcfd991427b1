using RaldaZa.UIControl;
using RaldaZa.QD2013.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

#nullable disable
namespace RaldaZa.QD2013.装材汇总.Forms
{
    public class frm装材ExcelImport : Form
    {
        private NPOI.SS.UserModel.IWorkbook _workbook;
        public List<ZpsClItem> ZpsClList;
        private int _sheetIndex;
        private Dictionary<int, Dictionary<string, int>> _columnMaps;
        private Dictionary<int, NPOI.SS.UserModel.IRow> _rows;
        private Dictionary<int, List<string>> _rowValues;
        private List<int> _rowIndexes;
        private Dictionary<string, frm装材ExcelImport.ColumnMatchRule> _matchRules;
        private int _startRow;
        private IContainer components;
        private GroupBox groupBox1;
        private Label label1;
        private ComboBox comboBox1;
        private Panel panel1;
        private Button button1;
        private Button button2;
        private Button button3;
        private TextBox textBox1;
        public cxTreeList treeList1;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private Label label2;

        internal class ColumnMatchRule
        {
            private string _name;
            private string _field;
            private string _pattern;
            private bool _required;

            public string Caption { get; set; }

            public string Match { get; set; }
        }
    }
}
