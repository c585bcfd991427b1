/*
 * Lets the user choose an Excel file, pick one of its worksheets, match that sheet to a configured
 * header format and map worksheet columns to field codes, then collect the sheet's rows into
 * ZpsClItem objects. When the form loads, the header formats are read from an XML resource into
 * _zcExcelHeards. Choosing a file opens it with NPOI to list its sheet names and loads it into
 * treeList1. Selecting a sheet looks up a format whose name contains the sheet name and loads that
 * format's template workbook and configuration into treeList1. The toolbar buttons then fetch
 * values, recalculate and summarize rows into ZpsClList, and the OK button saves the template and
 * closes the dialog with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using RaldaZa.QD2013.装材汇总;
using RaldaZa.UIControl;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;

using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

using DataTable = System.Data.DataTable;
using System.Xml.Linq;
using System.Configuration;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.Utils.Excel;
namespace RaldaZa.QD2013.装材汇总.Forms
{
    public class frm装材ExcelImport : Form
    {
        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Workbook opened by button1_Click; item i of cbbFileList holds the name of sheet i of
        /// this workbook, and cbbFileList_SelectedIndexChanged relies on that pairing.
        /// </summary>
        private NPOI.SS.UserModel.IWorkbook workbook = null;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbbFileList;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TextBox textBox1;
        /// <summary>
        /// The handlers read its DataSource as a DataTable in which mapping row j pairs with
        /// worksheet column j and the Name column holds the field code chosen for that column.
        /// </summary>
        public RaldaZa.UIControl.cxTreeList treeList1;
        /// <summary>
        /// Drop-down editor for the Name column; its items are the field codes added in
        /// frmExcelImport_Load, which are the cases of the switch in toolStripButton1_Click.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbFiedlName;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.Label label2;
        

        private int _columnCount;
        /// <summary>
        /// Keyed by sheet index, like _btRowDictionary; both are created empty in
        /// frmExcelImport_Load.
        /// </summary>
        private Dictionary<int, Dictionary<string, int>> _tableHeardConfig;
        /// <summary>
        /// Key=>工作表，value表头行
        /// </summary>
        private Dictionary<int, IRow> _btRowDictionary;

        /// <summary>
        /// 上传的列表
        /// </summary>
        public List<ZpsClItem> ZpsClList;

        /// <summary>
        /// 表头Excel 记录每一行数据
        /// </summary>
        private Dictionary<int, List<string>> _dataDir;
        /// <summary>
        /// 表头位置
        /// </summary>
        private List<int> _btIndex;

        /// <summary>
        /// 登记表头格式
        /// </summary>
        private Dictionary<string, ZcExcelHeard> _zcExcelHeards;

        /// <summary>
        /// Re-entrancy flag for treeList1_AfterCheckNode: it is 1 while that handler clears another
        /// row's Name and 0 the rest of the time.
        /// </summary>
        int checkLock;
        /// <summary>
        /// Only builds the controls. The header formats, ZpsClList and the two dictionaries are
        /// created later in frmExcelImport_Load, so they stay null until the form has loaded.
        /// </summary>
        public frm装材ExcelImport()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// OK button. It needs a loaded workbook and a Name on every mapping row. It then passes
        /// the selected sheet name and treeList1.Worksheets to SaveTemplete and closes the dialog.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            // An empty sheet list means no file has been chosen yet.
            if (cbbFileList.Items.Count == 0)
            {
                MessageBox.Show(@"请先选择上传文件！");
                return;
            }
            // Stops at the first mapping row that has no Name, before anything is saved.
            for (int i = 0; i < ((DataTable)treeList1.DataSource).Rows.Count; i++)
            {
                if (((DataTable)treeList1.DataSource).Rows[i]["Name"] == null)
                {
                    MessageBox.Show("请选择表头！");
                    return;
                }
            }
            treeList1.SaveTemplete(cbbFileList.Text, treeList1.Worksheets);
            // Setting DialogResult on a form shown with ShowDialog closes it and hands that result
            // to the caller.
            DialogResult = DialogResult.OK;            
        }

        public void OldFangfa()
        {
           
        }

        /// <summary>
        /// Opens the chosen workbook, lists its sheets and loads the same file into the tree for
        /// display.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            var openFileDialog1 = new OpenFileDialog();
            // The single filter entry covers both .xls and .xlsx; ExcelHelper.LoadWorkbook
            // receives whichever file the user picks.
            openFileDialog1.Filter = @"Excel(*.xls,*.xlsx)|*.xls;*.xlsx";
            openFileDialog1.RestoreDirectory = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBox1.Text = openFileDialog1.FileName;
                // Choosing another file replaces the previous workbook, and the sheet list is
                // rebuilt from scratch so names from the old file do not remain.
                workbook = ExcelHelper.LoadWorkbook(textBox1.Text);
                cbbFileList.Items.Clear();
                // Sheets are added in index order, so SelectedIndex equals the sheet index: a
                // workbook with sheets A and B gives item 0 = A and item 1 = B. Adding items
                // selects nothing, so the user still has to pick a sheet.
                for (int i = 0; i < workbook.NumberOfSheets; i++)
                    cbbFileList.Items.Add(workbook.GetSheetName(i));

                // The user's own file is shown with ExcuteSpecialCastFunc set to true; selecting a
                // sheet later loads a template and sets it back to false.
                treeList1.LoadExcel(openFileDialog1.FileName);
                treeList1.ExcuteSpecialCastFunc = true;
            }
           
        }

        private void DoSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Matches the selected sheet to a configured header format and replaces the tree contents
        /// with that format's template and configuration.
        /// </summary>
        private void cbbFileList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no sheets listed there is no workbook to query.
            if (cbbFileList.Items.Count == 0)
            {
                return;
            }
            
            //通过文件名找到匹配的excelheard
            var zcExcle = _zcExcelHeards.Where(x => x.Key.Contains(workbook.GetSheetName(cbbFileList.SelectedIndex))).ToList();

            // The match is a substring test against the format names. With formats SheetA_v2 and
            // Other, selecting sheet SheetA matches only SheetA_v2. When nothing matches, the tree
            // is emptied so that the previous sheet's mapping does not remain.
            if (zcExcle.Count == 0)
            {
                MessageBox.Show("未匹配到excel格式");
                treeList1.DataSource = null;
                treeList1.Worksheets = null;
                return;
            }

            // When several formats contain the sheet name, the first one the dictionary enumerates
            // is used.
            var zcE     =   zcExcle[0];

            if (zcE.Value == null)
                return;

            
            // These template properties are set before LoadExcel and LoadConfig run;
            // ExampleFileName and TempleteFlag both take the format's Name.
            treeList1.IsExample         =   true;
            treeList1.IsSpecialTemplate =   true;
            treeList1.ExampleFileName   =   zcE.Value.Name;
            treeList1.TempleteFlag      =   zcE.Value.Name;
            // The path is ConfigPath, a backslash, the format Name and .xls, so a format named Std
            // loads Std.xls from Config.ConfigPath. LoadConfig is called only after this load.
            treeList1.LoadExcel(Config.ConfigPath + "\\" + zcE.Value.Name + ".xls");
            treeList1.LoadConfig();
            // Set to false here, as opposed to the true that button1_Click sets after loading the
            // user's own file.
            treeList1.ExcuteSpecialCastFunc = false;

        }

        #region 内部方法
        /// <summary>
        /// 根据文件名生成表头 _btRowDictionary
        /// </summary>
        /// <param name="sheetName"></param>
        void GenTableHeard(string sheetName)
        {
            _columnCount = 0;

            var sheetIndex = workbook.GetSheetIndex(sheetName);
            var dict = new Dictionary<string, int>();
            for (var i = 0; i <= 10; i++)
            {
                var row = workbook.GetSheetAt(sheetIndex).GetRow(i);
                if (row == null)
                {
                    _tableHeardConfig[sheetIndex] = dict;
                    return;
                }
                for (var j = 0; j < row.Count(); j++)
                {
                    _btRowDictionary[sheetIndex] = row;
                    dict[row.GetCell(j).ToString()] = i;
                    _columnCount = row.Count();
                }
                _tableHeardConfig[sheetIndex] = dict;
            }
            _tableHeardConfig[sheetIndex] = dict;
        }

        /// <summary>
        /// 根据文件名生成excel DataDir  _dataDir
        /// </summary>
        /// <param name="sheetName"></param>
        void GenExcelData(string sheetName)
        {
            var nsheetIndex = workbook.GetSheetIndex(sheetName);
            var nsheet = workbook.GetSheetAt(nsheetIndex);
            _dataDir = new Dictionary<int, List<string>>();
            for (var i = 0; i <= nsheet.LastRowNum; i++)
            {
                var row = nsheet.GetRow(i);
                if (row == null) continue;
                if(row.Count() != _btRowDictionary[nsheetIndex].Count())
                    continue;
                CheckDataRow(row);
            }
        }
        /// <summary>
        /// 检查行数据是否符合中止导入全是空格 中止导入
        /// </summary>
        /// <param name="row"></param>
        void CheckDataRow(IRow row)
        {
            for (int i = 0; i < row.Cells.Count; i++)
            {
                if (!string.IsNullOrEmpty(row.GetCell(i).ToString()))
                {
                    _dataDir.Add(row.RowNum, row.Cells.Select(c => c.ToString()).ToList());
                    return;
                }
            }
        }
        /// <summary>
        /// 对应树状列表赋值
        /// </summary>
        /// <param name="sheetName"></param>
        void ExcelToData(string sheetName)
        {
            //清空数据校验表

            for (var i = 0; i < treeList1.AllNodes().Count; i++)
            {
                for (var j = 0; j < treeList1.AllNodes().First().ParentNode.ChildNodesCount; j++)
                {
                    if (!string.IsNullOrEmpty(treeList1.AllNodes().First().ParentNode.ChildNodes[j]["Match"].ToString()))
                    {
                        DataRow[] rows = ExcelConfig.Tables[5].Select(treeList1.AllNodes().First().ParentNode.ChildNodes[j]["Match"] + "='" + 1 + "'");
                        foreach (DataRow dr in rows)
                        {
                            dr.Delete();
                        }
                        ExcelConfig.Tables[5].AcceptChanges();
                    }
                }
            }

            String[] filter = treeList1.AllNodes().First().ParentNode.ChildNodes[0]["Match"].ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            //匹配到标题行,读取一遍表头数据写进校验数据
            var nsheetIndex = workbook.GetSheetIndex(sheetName);
            var nsheet = workbook.GetSheetAt(nsheetIndex);
            //新的匹配规则匹配到第一行
            bool ismatch = false;

            for (var i = 0; i <= nsheet.LastRowNum; i++)
            {
                var row = nsheet.GetRow(i);

                if (filter.Where(x => _tableHeardConfig[workbook.GetSheetIndex(sheetName)].ContainsKey(x)).ToList().Count==filter.Length)
                {
                    //匹配到表头赋值 校验列;
                    foreach (var ss in _tableHeardConfig[workbook.GetSheetIndex(sheetName)])
                    {
                        DataRow dr = ExcelConfig.Tables[5].NewRow();
                        dr["SheetName"] = sheetName;
                        dr["Name"] = ss.Key;
                        ExcelConfig.Tables[5].Rows.Add(dr);
                        ExcelConfig.Tables[5].AcceptChanges();
                    }
                    ismatch = true;
                    break;
                }
            }

            if (!ismatch)
            {
                MessageBox.Show("未匹配到excel表头！");
                return;
            }
            //取得表头是第几行
            var dataRow = 0;
            if (_btRowDictionary.ContainsKey(nsheetIndex))
            {
                dataRow = _btRowDictionary[nsheetIndex].RowNum + 1;
            }
            else
            {
                _btIndex = _dataDir.Where(x => _tableHeardConfig[workbook.GetSheetIndex(sheetName)].Keys.Count(
                        k => x.Value.Contains(k)) >= _tableHeardConfig[workbook.GetSheetIndex(sheetName)].Count)
                    .Select(x => x.Key)
                    .ToList();
                dataRow = _btIndex.Min() + 1;
            }
            

            //赋值
            for (int i = dataRow; i < _dataDir.Count; i++)
            {
                for (int j = 0; j < nsheet.GetRow(i).Count(); j++)
                {
                    var j1 = j;
                    //过滤掉不在表头indexkey里的数据
                    var index=_tableHeardConfig[workbook.GetSheetIndex(sheetName)].Where(e=>e.Value==j1).ToList();

                    if (index.Count>0)
                    {
                        for (var k = 0; k < treeList1.AllNodes().Count; k++)
                        {
                            if(treeList1.AllNodes().IndexOf(treeList1.AllNodes().First())>k)
                                continue;
                            if (treeList1.AllNodes().IndexOf(treeList1.AllNodes().First().ParentNode.LastNode) < k)
                                break;
                            if (treeList1.AllNodes()[k]["Name"].ToString() == index.FirstOrDefault().Key)
                            {
                                DataRow dr = ExcelConfig.Tables[4].NewRow();
                                dr["SheetName"] = sheetName;
                                dr["ColName"] = treeList1.AllNodes()[k]["Name"].ToString();
                                dr["ColIndex"] = j;
                                dr["RowIndex"] = i;
                                dr["ValueText"]= _dataDir.Where(x=>x.Key==i).Select(x=>x.Value)
                                    .FirstOrDefault()?[index.FirstOrDefault().Value];
                                dr["id"] = 0;
                                dr["Match"] = treeList1.AllNodes()[k]["Match"].ToString();
                                ExcelConfig.Tables[4].Rows.Add(dr);
                                ExcelConfig.Tables[4].AcceptChanges();
                            }
                        }
                    }    
                }
            }

            treeList1.DataSource = null;
            
            treeList1.DataSource = ExcelConfig.Tables[4].Select("SheetName='"+ sheetName.Replace("'", "''") + "'")
                .CopyToDataTable();
        }

        /// <summary>
        /// 根据文件名把数据赋值到worksheet里
        /// </summary>
        void RefreshData()
        {
            GenTableHeard(workbook.GetSheetAt(cbbFileList.SelectedIndex).SheetName);
            GenExcelData(workbook.GetSheetAt(cbbFileList.SelectedIndex).SheetName);
            ExcelToData(workbook.GetSheetAt(cbbFileList.SelectedIndex).SheetName);
        }
        #endregion

        private void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            //匹配规则取得
            string rsss = treeList1.CurrentTempleteRow["Match"]?.ToString();
            treeList1.CurrentTempleteRow.TreeList.OptionsBehavior.AllowRecursiveNodeChecking = true;
            treeList1.NodesIterator.DoOperation(node =>
            node.TreeList.AppearanceFocusedCell.BackColor = Color.White);
            var worksheet = treeList1.Worksheets[treeList1.ViewWorksheetIndex];
            //遍历工作表,满足条件即赋值.会遍历页眉,做特殊处理过滤     
            Regex reg = new Regex(@".{0,}\(.{0,}(（.{0,}）).{0,}");
            for (int i = treeList1._viewWorksheetRowCount; i < worksheet.NumberOfCells; i++)
            {
                //当当前单元格为空值时，直接跳过
                if (worksheet.Rows[i].Cells[e.FreshRowCellIndex].GetValue == null)
                {
                    continue;
                }
                if (rsss.Split(Convert.ToChar('_')).Contains(worksheet.Rows[i].Cells[e.FreshRowCellIndex].GetValue.ToPlainText().Trim())
                    && !reg.IsMatch(worksheet.Rows[i - 1].Cells[e.FreshRowCellIndex].GetValue.ToPlainText().Trim()))
                {
                    treeList1.CurrentTempleteRow.TreeList.AppearanceFocusedCell.BackColor = Color.Red;
                    treeList1.CurrentTempleteRow["RowIndex"] = worksheet.Rows[i].PhysicalRowIndex;
                    treeList1.CurrentTempleteRow["ValueText"] = worksheet.Rows[i].Cells[e.FreshRowCellIndex].GetValue.ToPlainText().Trim();
                    treeList1.CurrentTempleteRow["ColIndex"] = e.FreshRowCellIndex;
                }
            }
            treeList1.CurrentTempleteRow.TreeList.OptionsBehavior.AllowRecursiveNodeChecking = false;
        }


        /// <summary>
        /// Gives the Name column the cmbFiedlName drop-down so that a mapping row's field code can
        /// be chosen from the configured codes; other columns keep their default editor.
        /// </summary>
        private void treeList1_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column.FieldName == "Name")
            {
                e.RepositoryItem = cmbFiedlName;
            }
        }

        /// <summary>
        /// Runs when the form first loads, before any file can be chosen. It creates the header
        /// formats, ZpsClList and the two sheet-indexed dictionaries that later handlers use.
        /// </summary>
        private void frmExcelImport_Load(object sender, EventArgs e)
        {
            //加载读取配置文件，创建关系表
            LoadExcelConfig();
            ZpsClList = new List<ZpsClItem>();
            // These nine codes match the cases of the switch in toolStripButton1_Click; a code
            // added here without a matching case is ignored during 汇总.
            cmbFiedlName.Items.AddRange(new object[] { "clmc", "clgg", "cldw", "syl", "sl", "jsbm", "grste", "tzste", "djfl" });

            _tableHeardConfig = new Dictionary<int, Dictionary<string, int>>();
            _btRowDictionary = new Dictionary<int, IRow>();
        }

        /// <summary>
        /// 加载EXCEL表头配置文件
        /// </summary>
        private void LoadExcelConfig()
        {
            try
            {
                // The resource string is passed to XElement.Load, which treats it as a URI or file
                // path.
                XElement doc = XElement.Load(global::RaldaZa.QD2013.Properties.Resources.ExcelHeardConfig);


                // Select is lazy, so each ZcExcelHeard is built only when the foreach below
                // reaches it, and a malformed element throws there.
                var xelements = doc.Elements("ExcelHeard").Select(e => new ZcExcelHeard(e));

                if (xelements != null)
                {
                    _zcExcelHeards = new Dictionary<string, ZcExcelHeard>();
                    foreach (var item in xelements)
                    {
                        // Dictionary.Add throws ArgumentException for a repeated Name; the catch
                        // below handles only ConfigurationErrorsException, so that error leaves
                        // this method.
                        _zcExcelHeards.Add(item.Name, item);
                    }
                }

            }
            catch (System.Configuration.ConfigurationErrorsException exception)
            {
                MessageBox.Show(@"读取配置信息错误！请确认配置信息无误。");

            }


        }

        /// <summary>
        /// 把Excel表头配置好
        /// </summary>
        internal class ZcExcelHeard
        {

            /// <summary>
            /// All four child elements must be present, because Element returns null for a missing
            /// one and reading its Value then throws. IsJss goes through Convert.ToBoolean, so true
            /// or False parse, while 1 throws FormatException.
            /// </summary>
            public ZcExcelHeard(XElement e)
            {
                Name = e.Element("Name").Value;
                Caption = e.Element("Caption").Value;
                Match = e.Element("Match").Value;
                IsJss = Convert.ToBoolean(e.Element("IsJss").Value);

            }

            string _name;
            string _caption;
            string _match;
            /// <summary>
            /// Backing field of IsJss.
            /// </summary>
            bool _isSs;
            public string Name { get => _name; set => _name = value; }
            public string Caption { get => _caption; set => _caption = value; }
            public string Match { get => _match; set => _match = value; }
            public bool IsJss { get => _isSs; set => _isSs = value; }
        }

        /// <summary>
        /// PostEditor commits the chosen code into the node's Name as soon as the combo value
        /// changes, instead of when the cell loses focus, so later checks such as button3_Click see
        /// it.
        /// </summary>
        private void cmbFiedlName_EditValueChanged(object sender, EventArgs e)
        {
            treeList1.PostEditor();
        }

        /// <summary>
        /// Paints a node red when the cell it points to on the visible worksheet, found by its
        /// RowIndex and ColIndex, matches one of its Match alternatives.
        /// </summary>
        private void treeList1_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // Match lists alternatives joined by '_': Name_Title splits into Name and Title, and a
            // trimmed cell text of Title turns the node red. BackColor and BackColor2 are both set
            // so that a gradient fill is red as well.
            string[] rsss = e.Node["Match"]?.ToString().Split(Convert.ToChar('_'));
            string str =treeList1.AllWorksheets[treeList1.ViewWorksheetIndex].Rows[Convert.ToInt32(e.Node["RowIndex"])].Cells[Convert.ToInt32(e.Node["ColIndex"])].Value.ToPlainText().Trim();
            if (rsss!=null&&rsss.Contains(str))
                e.Appearance.BackColor = e.Appearance.BackColor2 = Color.Red;
        }

        /// <summary>
        /// 取数: disables the sheet list, the toolbar, and the OK and file buttons, then runs DRange,
        /// GetNumber and ShowDirtyCell in that order, and enables the controls again.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
           
            cbbFileList.Enabled = false;
            toolStripButton3.Enabled = false;
            toolStripButton2.Enabled = false;
            toolStripButton1.Enabled = false;
            button3.Enabled = false;
            button1.Enabled = false;
            treeList1.DRange();
            // textBox1 holds the path set by button1_Click; it is empty when no file has been
            // chosen.
            treeList1.GetNumber(textBox1.Text);
            treeList1.ShowDirtyCell();

            cbbFileList.Enabled = true;
            toolStripButton3.Enabled = true;
            toolStripButton2.Enabled = true;
            toolStripButton1.Enabled = true;
            button3.Enabled = true;
            button1.Enabled = true;
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            cbbFileList.Enabled = false;
            toolStripButton3.Enabled = false;
            toolStripButton2.Enabled = false;
            toolStripButton1.Enabled = false;
            button3.Enabled = false;
            button1.Enabled = false;
            OldFangfa();
            cbbFileList.Enabled = true;
            toolStripButton3.Enabled = true;
            toolStripButton2.Enabled = true;
            toolStripButton1.Enabled = true;
            button3.Enabled = true;
            button1.Enabled = true;
        }

        /// <summary>
        /// 计算: refreshes the tree, then writes values into the visible worksheet between
        /// BeginUpdate and EndUpdate, so the tree repaints once instead of after every change.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            cbbFileList.Enabled = false;
            toolStripButton3.Enabled = false;
            toolStripButton2.Enabled = false;
            toolStripButton1.Enabled = false;
            button3.Enabled = false;
            button1.Enabled = false;
            treeList1.Refresh();
            try
            {
                treeList1.BeginUpdate();
                treeList1.WriteValue(treeList1.AllWorksheets[treeList1.ViewWorksheetIndex]);
                treeList1.EndUpdate();
            }
            catch (Exception ee)
            {
                // Any exception from the write is reported with its message as a detected formula
                // loop; because the catch swallows it, the controls below are still re-enabled.
                MessageBox.Show("检测到公式环，运算暂停(" + ee.Message + ")");
            }
            cbbFileList.Enabled = true;
            toolStripButton3.Enabled = true;
            toolStripButton2.Enabled = true;
            toolStripButton1.Enabled = true;
            button3.Enabled = true;
            button1.Enabled = true;
        }

        /// <summary>
        /// 汇总: builds one ZpsClItem for each worksheet row, starting at the first mapped row. The
        /// mapping rows in the tree's DataSource decide which item field each column fills.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            var dataRow = 0;
            var currWkst = treeList1.AllWorksheets[treeList1.ViewWorksheetIndex];
            if (currWkst == null) return;
            decimal tempMoney=0;
            // The start row is the RowIndex of the first mapping row; that value must be a boxed
            // int for the cast to succeed.
            dataRow = (int)((DataTable)treeList1.DataSource).Rows[0]["RowIndex"];

            for (int i = dataRow; i < currWkst.Rows.Count; i++)
            {
                ZpsClItem item = new ZpsClItem();
                // Mapping row j pairs with worksheet column j, so the DataSource needs one mapping
                // row per column, listed in column order.
                for (int j = 0; j < ((DataTable)treeList1.DataSource).Rows.Count; j++)
                {
                    var j1 = j;
                    // Guards against reading cells of a row beyond LastRow.
                    if (currWkst.LastRow + 1 == i) { break; };
                    // Empty cells are skipped, so a field whose column is blank keeps its default
                    // value.
                    if (currWkst.Rows[i].Cells[j1].GetValue == null) continue;
                    // ext is overwritten by every non-empty cell, so it ends up as the text of the
                    // last non-empty cell in the row.
                    item.ext = currWkst.Rows[i].Cells[j1].Value.ToPlainText().Trim();
                    switch (((DataTable)treeList1.DataSource).Rows[j1]["Name"].ToString())
                    {
                        case "clmc":
                            item.CLMC = currWkst.Rows[i].Cells[j1].Value.ToPlainText().Trim();
                            item.ZcFrom = item.CLMC;
                            break;
                        case "clgg":
                            item.CLGG = currWkst.Rows[i].Cells[j1].Value.ToPlainText().Trim();
                            break;
                        case "cldw":
                            item.CLDW = currWkst.Rows[i].Cells[j1].Value.ToPlainText().Trim();
                            break;
                        case "syl":
                            // When the text is not a number, TryParse sets tempMoney to 0: 12.5
                            // gives 12.5 and n/a gives 0. The sl, grste and tzste cases work the
                            // same way.
                            decimal.TryParse(currWkst.Rows[i].Cells[j1].Value.ToPlainText().Trim(), out tempMoney);
                            item.ClSyl = tempMoney;
                            break;
                        case "sl":
                            decimal.TryParse(currWkst.Rows[i].Cells[j1].Value.ToPlainText().Trim(), out tempMoney);
                            item.ClSl = tempMoney;
                            break;
                        case "jsbm":
                            item.ClBm = currWkst.Rows[i].Cells[j1].Value.ToPlainText().Trim();
                            break;
                        case "grste":
                            decimal.TryParse(currWkst.Rows[i].Cells[j1].Value.ToPlainText().Trim(), out tempMoney);
                            item.GrSte = tempMoney;
                            break;
                        case "tzste":
                            decimal.TryParse(currWkst.Rows[i].Cells[j1].Value.ToPlainText().Trim(), out tempMoney);
                            item.StTzmoney = tempMoney;
                            break;
                        case "djfl":
                            var dj = currWkst.Rows[i].Cells[j1].Value.ToPlainText().Trim();
                            // The checks run in this order and the first hit wins, so 人工材料 gives
                            // 1. Both 设备 and 甲供 give 5, and any other text leaves Kind unchanged.
                            if (dj.Contains("人工")) { item.Kind = 1; }
                            else if (dj.Contains("材料")) { item.Kind = 2; }
                            else if (dj.Contains("机械")) { item.Kind = 3; }
                            else if (dj.Contains("设备")) { item.Kind = 5; }
                            else if (dj.Contains("甲供")) { item.Kind = 5; }
                            break;
                    }
                    // This runs whatever the mapping is: each cell whose text parses as an int
                    // overwrites Min, so Min ends as the last such cell in the row. 3 qualifies,
                    // 3.0 does not.
                    if (int.TryParse(currWkst.Rows[i].Cells[j1].Value.ToPlainText().Trim(),out _))
                    {
                        item.Min = currWkst.Rows[i].Cells[j1].Value.ToPlainText().Trim();
                    }
                }
                // An item is added for every row, even one whose cells were all empty.
                ZpsClList.Add(item);
            }

            // The count covers everything collected since the form loaded, including rows from
            // earlier clicks.
            MessageBox.Show(string.Format("汇总材料条数{0}", ZpsClList.Count));
        }

        /// <summary>
        /// When a node is checked, clears Name on every other mapping row that has the same Name,
        /// so that field code stays only on the checked row. With Names clmc, sl, clmc in rows 0 to
        /// 2, checking node 2 clears row 0. The node's Id is used as its row position in the
        /// DataTable.
        /// </summary>
        private void treeList1_AfterCheckNode(object sender, NodeEventArgs e)
        {
            if (e.Node.Checked && checkLock == 0)
            {
                for (int i = 0; i < ((DataTable)treeList1.DataSource).Rows.Count; i++)
                {
                    if (i != e.Node.Id && ((DataTable)treeList1.DataSource).Rows[i]["Name"].Equals(e.Node["Name"]))
                    {
                        // checkLock is 1 during the assignment, so a nested AfterCheckNode raised
                        // in the meantime does nothing.
                        checkLock = 1;
                        ((DataTable)treeList1.DataSource).Rows[i]["Name"] = null;
                        checkLock = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the container created in InitializeComponent, then lets the Form base class
        /// dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. treeList1 is added first and toolStrip1
        /// last; WinForms docks the last-added control first, so toolStrip1 sits at the top,
        /// groupBox1 below it, panel1 at the bottom and treeList1 fills the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbbFileList = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.treeList1 = new RaldaZa.UIControl.cxTreeList();
            this.cmbFiedlName = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFiedlName)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton4,
            this.toolStripButton3,
            this.toolStripButton2,
            this.toolStripButton1});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Text = "取数";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Text = "旧方法";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Text = "计算";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "汇总";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cbbFileList);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(800, 80);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 22);
            this.label1.Name = "label1";
            this.label1.Text = "工作表";
            // 
            // cbbFileList
            // 
            this.cbbFileList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFileList.Location = new System.Drawing.Point(90, 18);
            this.cbbFileList.Name = "cbbFileList";
            this.cbbFileList.Size = new System.Drawing.Size(300, 20);
            this.cbbFileList.SelectedIndexChanged += new System.EventHandler(this.cbbFileList_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 50);
            this.label2.Name = "label2";
            this.label2.Text = "文件";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(90, 46);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(500, 21);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(600, 44);
            this.button1.Name = "button1";
            this.button1.Text = "选择文件";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 40);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(600, 8);
            this.button2.Name = "button2";
            this.button2.Text = "取消";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(690, 8);
            this.button3.Name = "button3";
            this.button3.Text = "确定";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // treeList1
            // 
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Name = "treeList1";
            this.treeList1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbFiedlName});
            this.treeList1.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.treeList1_CustomNodeCellEdit);
            this.treeList1.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeList1_CustomDrawNodeCell);
            this.treeList1.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList1_AfterCheckNode);
            // 
            // cmbFiedlName
            // 
            this.cmbFiedlName.AutoHeight = false;
            this.cmbFiedlName.Name = "cmbFiedlName";
            this.cmbFiedlName.EditValueChanged += new System.EventHandler(this.cmbFiedlName_EditValueChanged);
            // 
            // frm装材ExcelImport
            // 
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Controls.Add(this.treeList1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frm装材ExcelImport";
            this.Text = "装材Excel导入";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmExcelImport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFiedlName)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
