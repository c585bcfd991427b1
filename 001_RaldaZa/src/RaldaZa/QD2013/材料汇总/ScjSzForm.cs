/*
 * Shows the materials of the workspace's ClhzDataModel in a tree list so a market price can be
 * typed per row, then writes the prices back on OK. RefreshData adds one node per ClHzItem and
 * gives each item a fresh Guid. The SetNodeValue and GetNodeValue handlers use that Guid to tie
 * price cells to items. btnOk_Click reads the price and item columns, updates or extends _clhzList
 * and builds price mementos for equal ClItems. ExcelToData finds a header row in a workbook opened
 * by LoadExcelFile and records it in _tableHeardConfig and _dataDir.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.Framework.Core.Extension;

using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.XSSF.UserModel;

namespace RaldaZa.QD2013.材料汇总
{
    public class ScjSzForm : Form
    {
        /// <summary>
        /// Set by ExcelToData to the number of header columns recorded so far minus one, after each
        /// scanned row that does not complete the header.
        /// </summary>
        private int _columnCount;
        /// <summary>
        /// Keys are treated as row indexes, and each value maps a column name to a column index,
        /// where -1 means no column; DataStringToInt reads it.
        /// </summary>
        Dictionary<int, Dictionary<string, int>> dic;
        IDocumentWorkspace _work;
        /// <summary>
        /// Materials shown in the grid. RefreshData replaces the list and re-keys its Guids, and
        /// btnOk_Click may append new items to it.
        /// </summary>
        IEnumerable<ClHzItem> _clhzList;
        /// <summary>
        /// 表头配置列表
        /// </summary>
        Dictionary<int, Dictionary<string, int>> _tableHeardConfig;
        /// <summary>
        /// Opened by LoadExcelFile; ExcelToData returns at once while it is null.
        /// </summary>
        IWorkbook _workbook;
        /// <summary>
        /// Per table index, a list of names: two localized labels first. When ExcelToData finds a
        /// full header row, it appends the detail-table name as entry 2 and one header cell's text
        /// as entry 3.
        /// </summary>
        Dictionary<int, List<string>> _dataDir;

        public ScjSzForm()
        {
            InitializeComponent();
            this.treeList1.SetNodeValue += new RaldaZa.UIControl.SetNodeValueEventHandler(DoSetNodeValue);
            this.treeList1.GetNodeValue += new RaldaZa.UIControl.GetNodeValueEventHandler(DoGetNodeValue);
            this.button1.Click += new EventHandler(button1_Click);
            this.treeList1.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(treeList1_CustomDrawNodeCell);
            this.chkBh.CheckedChanged += new EventHandler(chkBh_CheckedChanged);
            this.btnOk.Click += new EventHandler(btnOk_Click);
            this.button2.Click += new EventHandler(button2_Click);
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Text = "市场价（市场安装价）设置";
            this.treeList1.DefaultFormat = "#,##0.0000";
            this.treeList1.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(treeList1_CustomNodeCellEdit);
            // The rows are loaded when the window opens, as the refresh button loads them again.
            this.Load += (sender, e) => RefreshData();
        }

        /// <summary>
        /// When a ClHzItem is put into the Sjbj column, an equal item already in _clhzList is
        /// reused: its Guid, the item itself and its Sjbj (written into the cell) replace the
        /// incoming ones, and BestValue is cleared. An item with no equal only gets a new Guid.
        /// With no list loaded, only BestValue is cleared.
        /// </summary>
        void DoSetNodeValue(object sender, RaldaZa.UIControl.SetNodeValueEventArgs e)
        {
            switch ((TreeListSetValueColumn)e.ColumnIndex)
            {
                case TreeListSetValueColumn.Sjbj:
                    ClHzItem item = e.Value as ClHzItem;
                    if (this._clhzList == null)
                    {
                        e.BestValue = false;
                        return;
                    }
                    ClHzItem matchItem=this._clhzList.FirstOrDefault(t=>t.Equals(item));
                    if (matchItem == null)
                    {
                        e.Guid = Guid.NewGuid();
                    }
                    else
                    {
                        e.BestValue = false;
                        e.Guid = matchItem.Guid;
                        e.Value = matchItem;
                        this.treeList1.SetColumnValue(e.ColumnIndex, e.RowIndex, matchItem.Sjbj);
                    }
                    break;
            }
        }

        /// <summary>
        /// Finds the price by the cell's Guid. No list gives 0, and an unknown Guid leaves e.Value
        /// as the handler received it.
        /// </summary>
        void DoGetNodeValue(object sender, RaldaZa.UIControl.GetNodeValueEventArgs e)
        {
            switch ((TreeListSetValueColumn)e.ColumnIndex)
            {
                case TreeListSetValueColumn.Sjbj:
                    if (this._clhzList == null)
                    {
                        e.Value = 0;
                        return;
                    }
                    ClHzItem item = this._clhzList.FirstOrDefault(t => t.Guid == e.Guid);
                    if(item!=null)
                        e.Value = item.Sjbj;
                    break;
            }
        }

        void button1_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Clears the list and nodes first, so a null workspace or a null result leaves an empty
        /// grid.
        /// </summary>
        void RefreshData()
        {
            this._clhzList = null;
            this.treeList1.ClearNodes();
            if (this.WorkSpace != null)
            {
                this._clhzList = (this.WorkSpace.CurrentData as ClhzDataModel).GetClhzs(true);
                if (this._clhzList != null)
                {
                    foreach (var item in this._clhzList)
                    {
                        // Fresh Guids on every load mean Guids held by the grid from an earlier
                        // load no longer match any item.
                        item.Guid = Guid.NewGuid();
                        TreeListNode node = this.treeList1.AppendNode(null);
                        node.SetValue(0, item.HaOrItemCode);
                        node.SetValue(1, item.BH);
                        node.SetValue(2, item.MC);
                        node.SetValue(3, item.DW);
                        // Column 4, the price, is left empty for the user. Column 5 holds the item
                        // so btnOk_Click can write back to it.
                        node.SetValue(5, item);
                    }
                }
            }
            // All four match conditions are switched on again after each load.
            this.chkGG.Checked = true;
            this.chkMc.Checked = true;
            this.chkDw.Checked = true;
            this.chkBh.Checked = true;
        }

        /// <summary>
        /// 类似HashTable的表头
        /// </summary>
        private Hashtable tableHeardMatch
        {
            // Builds, per table, a Hashtable of column name to column index, keyed by the last
            // entry of that table's _dataDir list. Any exception yields an empty Hashtable, for
            // example before ExcelToData has run or when two tables share a last name.
            get{
                try
                {
                    Hashtable table=new Hashtable();
                    foreach (int tableIndex in this._tableHeardConfig.Keys)
                    {
                        Hashtable t = new Hashtable();
                        foreach (KeyValuePair<string, int> c in this._tableHeardConfig[tableIndex])
                        {
                            t.Add(c.Key, c.Value);
                        }
                        table.Add(this._dataDir[tableIndex].Last(), t);
                    }
                    return table;
                }
                catch { return new Hashtable(); }
            }
        }

        /// <summary>
        /// Must be assigned before the form loads: RefreshData shows nothing while it is null, and
        /// btnOk_Click reads its CurrentData.
        /// </summary>
        public IDocumentWorkspace WorkSpace
        {
            get { return this._work; }
            set { this._work = value; }
        }

        public IEnumerable<ClHzItem> ClHzList
        {
            get { return this._clhzList; }
            set
            {
                this._clhzList = value;
            }
        }

        #region 加载并解析EXCEL到程序
        /// <summary>
        /// The extension test ignores case: .xls opens as HSSFWorkbook and any other extension as
        /// XSSFWorkbook. The workbook is built inside the using block, so the stream is still open
        /// while it is read.
        /// </summary>
        private void LoadExcelFile(string fileName)
        {
            using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                if (Path.GetExtension(fileName).ToUpper() == ".XLS")
                    this._workbook = new HSSFWorkbook(file);
                else this._workbook = new XSSFWorkbook(file);
            }
        }

        /// <summary>
        /// Resets all header state, then scans rows from last to first, testing each cell against
        /// six localized header labels. Each hit is stored in _tableHeardConfig[0] under the
        /// column's description with the cell index. Once six are held, names are appended to
        /// _dataDir[0] and the scan stops. Only table 0 is ever filled.
        /// </summary>
        public void ExcelToData(string sheetName)
        {
            if (this._workbook == null) return;
            ISheet sheet = this._workbook.GetSheet(sheetName);
            if (sheet == null){
                MessageBox.Show("工作簿中没有查找到 '" + sheetName + "'表格");
                return;
            }


            int index = 0;
            _dataDir = new Dictionary<int, List<string>>();
            _dataDir.Add(index, new List<string>(){UiLanguage.getValue("单位工程预算书", " Cost summary"),UiLanguage.getValue("材料表", " Material schedule")}); //"单位工程预算书 >> 材料表"
            _tableHeardConfig = new Dictionary<int, Dictionary<string, int>>();
            _tableHeardConfig.Add(index, new Dictionary<string, int>());
            this._columnCount = 0;

            // Hits accumulate across rows, so the six labels may come from different rows. A label
            // found a second time makes Dictionary.Add throw.
            for (int rowCount = sheet.LastRowNum; rowCount > -1; rowCount--)
            {
                IRow row = sheet.GetRow(rowCount);
                if (row == null) continue;
                for (int j = 0; j < row.Cells.Count; j++)
                {
            #region 搜索key
            // The tests run in order and continue skips the rest, so a cell containing two labels
            // is recorded only under the earlier one.
            Func<string, bool> func = delegate(string x) { return row.Cells[j].ToString().Contains(x); };
            if (func(UiLanguage.getValue("序号", "Serial No."))){
                    _tableHeardConfig[index].Add(TreeListSetValueColumn.Xh.GetDescription(), j);
                    continue;
            }
            if (func(UiLanguage.getValue("人材机", "Labor、Material、Machine")))
            {
                    _tableHeardConfig[index].Add(TreeListSetValueColumn.Bm.GetDescription(), j);
                    continue;
            }

            if (func(UiLanguage.getValue("预算编号", "Budget No.")))
            {
                _tableHeardConfig[index].Add(TreeListSetValueColumn.YsBzh.GetDescription(), j);
                continue;
            }

            if (func(UiLanguage.getValue("名称及规格", "Name and Specification")))
            {
                    _tableHeardConfig[index].Add(TreeListSetValueColumn.Mcjgg.GetDescription(), j);
                    continue;
            }
            if (func(UiLanguage.getValue("工料机数量", "QTY")))
            {
                    _tableHeardConfig[index].Add(TreeListSetValueColumn.Sl.GetDescription(), j);
                    continue;
            }
            if (func(UiLanguage.getValue("市场价（市场安装价）", "Market price")))
                    {
                _tableHeardConfig[index].Add(TreeListSetValueColumn.Sjbj.GetDescription(), j);
                        continue;
                    }
            #endregion
                }

                List<int> kList=_tableHeardConfig[index].Where(t => t.Value != -1).Select(t => t.Value).ToList();
                // With six labels recorded, entry 2 becomes the localized detail-table name and
                // entry 3 the text of this row's cell at kList[0].
                if (!kList.Contains(-1) && kList.Count() == 6){
                    _dataDir[index].Add(UiLanguage.getValue("单位工程明细表名称", "Detail1"));
                    _dataDir[index].Add(row.GetCell((short)kList[0]).ToString());
                    break;
                }
                //剩余的是列表头
                _columnCount = _tableHeardConfig[index].Count(p => p.Value != -1) - 1;
                InitRow(sheet, row);
            }
            
            // Runs whether or not a full header row was found.
            DataStringToInt(sheet);
        }

        /// <summary>
        /// 将字符转换成类型
        /// </summary>
        private void DataStringToInt(ISheet sheet)
        {
            // Keeps only entries of dic with at least one index other than -1; for example, {A:-1,
            // B:3} stays and {A:-1} is dropped.
            Dictionary<int, Dictionary<string, int>> _newList = new Dictionary<int, Dictionary<string, int>>();
            var filterList = dic.Where(t=>t.Value.Count>t.Value.Where(p=>p.Value==-1).ToList().Count);
            foreach (var item in filterList)
            {
                _newList.Add(item.Key, item.Value);

            }

            // Row indexes run from 0 through PhysicalNumberOfRows inclusive. Every mapped column
            // of a kept row has its cell switched to numeric type.
            for (int i = 0; i <= sheet.PhysicalNumberOfRows; i++)
            {
                if (!_newList.ContainsKey(i)) continue;
                IRow row=sheet.GetRow(i);
                foreach (var tailCell in _newList[i])
                {
                    if (tailCell.Value == -1) continue;
                    row.Cells.FirstOrDefault(t=>t.ColumnIndex==tailCell.Value).SetCellType(CellType.Numeric);
                }
            }
            

        }


        private void InitRow(ISheet sheet, IRow row)
        {
            if (row.Cells.Where(t => !String.IsNullOrEmpty(t.ToString())).ToList().Count == 0) return;
        }

        #endregion

        public bool OnlyCUpdateCurCatalog
        {
            get;
            set; 
        }

        /// <summary>
        /// Greys columns 1 to 3 (BH, MC, DW) when their checkbox in the 匹配条件 group is cleared.
        /// </summary>
        private void treeList1_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            if (chkBh.Checked == false && e.Column == this.treeList1.Columns[1])
            {
                e.Appearance.ForeColor = Color.Gray;
            }
            if (chkMc.Checked == false && e.Column == this.treeList1.Columns[2])
            {
                e.Appearance.ForeColor = Color.Gray;
            }
            if (chkDw.Checked == false && e.Column == this.treeList1.Columns[3])
            {
                e.Appearance.ForeColor = Color.Gray;
            }
    }

        private void chkBh_CheckedChanged(object sender, EventArgs e)
        {
            this.treeList1.Invalidate();
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void button2_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Title = "保存文件";
            sfd.Filter = "Excel文件|*.xlsx";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // Exports the tree's contents to the chosen file; the dialog filter offers only
                // .xlsx.
                this.treeList1.ExportToXlsx(sfd.FileName);
                MessageBox.Show("导出完成");
            }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Skips top-level nodes with no item in column 5 or a price that is empty or 0 in column
        /// 4. For each other row it updates the item, or adds it to _clhzList with a new Guid and
        /// empty DetailItems. It then clones every workspace ClItem equal to the item and registers
        /// one memento per clone that sets FaSjbj to the price. Finally the form closes with OK.
        /// </summary>
        void btnOk_Click(object sender, EventArgs e)
        {
            foreach (TreeListNode item in this.treeList1.Nodes)
            {
                ClHzItem hzItem = item.GetValue(5) as ClHzItem;
                // decimal.Parse uses the current culture, so cell text that is not a number
                // throws; for example, "12.5" gives 12.5.
                decimal value = item.GetValue(4)==null?0:decimal.Parse(item.GetValue(4).ToString());
                if (hzItem==null||value == 0) continue;

                // The price is stored on the item only when chkGG is ticked; the mementos below
                // use it either way.
                if (chkGG.Checked)
                {
                    hzItem.Sjbj = value;

                }

                var findItem = this._clhzList.FirstOrDefault(t => t.Equals((ClHzBaseItem)hzItem));
                if (findItem == null)
                {
                    findItem = hzItem;
                    findItem.Guid = Guid.NewGuid();
                    findItem.Update();
                    findItem.DetailItems = new List<Model.工具类.ClHz.HLRec>();
                    // Union is deferred and also drops items equal to ones already present.
                    this._clhzList = this._clhzList.Union(new ClHzItem[]{ findItem });
                }
                else
                {
                    findItem.Update();
                }

                // The predicate fills dict with clones keyed by Guid text as FilterItems tests
                // each ClItem. Two matching ClItems with the same Guid make Add throw.
                Dictionary<string, ClItem> dict = new Dictionary<string, ClItem>();
                GenAndSetMementoMonitor mementos = new GenAndSetMementoMonitor();
                IEnumerable<ClItem> items=(this.WorkSpace.CurrentData as ClhzDataModel).FilterItems(clItem =>
                    {
                        bool equal = findItem.Equals(clItem);
                        if (equal)
                        {
                            dict.Add(clItem.Guid.ToString(), clItem.Clone() as ClItem);
                            return true;
                        }
                        return false;
                    });
                IEnumerator<ClItem> dictItems = items.GetEnumerator();
                while (dictItems.MoveNext())
                {
                    var clitem = dictItems.Current;
                    ClItem clone = dict[clitem.Guid.ToString()];
                    // clone is declared inside the loop, so each delegate sets the price on its
                    // own clone and returns that clone's memento.
                    mementos.Add(clone.Guid, () =>
                    {
                        clone.FaSjbj = value;
                        return (clone as HLItem).CreateMemento();
                    });
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Joins two code parts with "-". Bq items use the Bq fields, and RgJsCl and ZcCl items use
        /// the Cl fields; for example, "01" and "003" give "01-003". Other item types, or both
        /// parts empty, give null, while one empty part still gives a code such as "01-".
        /// </summary>
        private string GetHaCode(ClItem item)
        {
            string ffdh = null, fbfxh = null;
            switch (item.ItemType)
            {
                case ClItemType.Bq:
                    ffdh = item.BqFfdh; fbfxh = item.BqFbfxh;
                    break;
                case ClItemType.RgJsCl:
                    ffdh = item.ClFfdh; fbfxh = item.ClFbfxh;
                    break;
                case ClItemType.ZcCl:
                    ffdh = item.ClFfdh; fbfxh = item.ClFbfxh;
                    break;
            }
            if (string.IsNullOrEmpty(ffdh) && string.IsNullOrEmpty(fbfxh)) return null;
            return ffdh + "-" + fbfxh;
        }

        /// <summary>
        /// Returns non-BuheBq HLItems whose GetHaCode appears among ClHzList's HaOrItemCode values.
        /// Both queries are deferred, so ClHzList is read when the result is enumerated.
        /// </summary>
        public IEnumerable<HLItem> GetHlItems()
        {
            IEnumerable<HLItem> list = (this.WorkSpace.CurrentData as ClhzDataModel).FilterBqs(item => item.BqType != BqType.BuheBq);


            IEnumerable<string> haCodeList = this.ClHzList.Select(t => t.HaOrItemCode);
            list = list.Where(t => haCodeList.Contains(this.GetHaCode(t)));

            return list;
        }

        /// <summary>
        /// 换算材料价时表达式为h1。如果调整市场价后要重新修正换算材料价。
        /// </summary>
        /// <param name="item"></param>
        public void UpdateHlValue(ClHzItem item, Func<ClItem, bool> doFunc)
        {
            // For each HLItem whose code equals item.HaOrItemCode and that has a multiplier from
            // findCx and is accepted by doFunc, an action is registered with its parent's
            // caretaker. The action sets FinalYsTimes and a fixed unit price of Sjbj × multiplier
            // ÷ the unit value of DW; for example, Sjbj 30, multiplier 2 and unit value 10 give 6.
            IEnumerable<HLItem> list = GetHlItems();
            foreach (var h in list)
            {
                string code1 = GetHaCode(h);
                if (code1 == item.HaOrItemCode)
                {
                    string YsTimes = findCx(h);
                    if (YsTimes == "")
                        continue;
                    if (doFunc == null) continue;
                    if (doFunc(h) == false) continue;
                    XmItem parent = h.GCParent;
                    string Vtype = h.BqType == BqType.CsBq ? "csbqfl" : "bqfl";
                    Guid guid = Guid.NewGuid();
                    SetMementoCaretaker.GetCaretaker(parent.ID).CreateMemento(guid, new Action(() =>
                    {
                        h.FinalYsTimes = YsTimes;
                        h.FixedUnitPrice = item.Sjbj * decimal.Parse(YsTimes) / Unit.GetUnitValue(h.DW);
                    }));

                }
            }
        }
        #region 市场价设置获取换算材料价的倍数
        /// <summary>
        /// Returns the Cxxs, as text, of the first ClSjbj whose Gclid is the parent's ID, whose
        /// Fbfxid is not, and whose Bqmxid is the item's ID. An empty string means none was found.
        /// </summary>
        private string findCx(HLItem h)
        {
            foreach (ClSjbj s in h.Clsjbj)
            {
                if (s.Gclid != h.GCParent.ID)
                {
                    continue;
                }
                else if (s.Fbfxid == h.GCParent.ID)
                {
                    continue;
                }

                if (s.Bqmxid == h.ID)
                {
                    return (s.Cxxs.ToString());
                }
            }
            return "";
        }
        #endregion
        void treeList1_CustomNodeCellEdit(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column == this.treeList1.Columns[4])
            {
                e.RepositoryItem = this.cmbFiedlName;
            }
        }

        /// <summary>
        /// When the focused row has a code in column 0, the ClHzItem picked in the combo replaces
        /// the row's item in column 5, which btnOk_Click reads.
        /// </summary>
        void cmbFiedlName_EditValueChanged(object sender, EventArgs e)
        {
            var val = this.treeList1.FocusedNode.GetValue(0);
            if (val != null && !string.IsNullOrEmpty(val.ToString()))
            {
                var item = ((DevExpress.XtraEditors.ComboBoxEdit)sender).SelectedItem as ClHzItem;
                if (item != null)
                {
                    this.treeList1.FocusedNode.SetValue(5, item);
                }
            }
        }

        /// <summary>
        /// With no entry 2 equal to the tab text, FirstOrDefault yields a default pair, so index
        /// falls back to 0. The sheet is then taken by the name in entry 1.
        /// </summary>
        private void cbbTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = this._dataDir.FirstOrDefault(t => t.Value[2] == this.cbbTabs.Text).Key;
            ISheet sheet = this._workbook.GetSheet(this._dataDir[index][1]);
            for (int i = 0; i <= sheet.LastRowNum; i++)
            {
                IRow row = sheet.GetRow(i);
                if (!row.Cells[0].StringCellValue.Contains("1")
                    || row.Cells.Where(t => !String.IsNullOrEmpty(t.ToString())).ToList().Count==0) continue;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column order fixes the indices used throughout: 0 code, 1 BH, 2 MC, 3 DW, 4 price (the
        /// only editable column) and 5 the hidden item.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraTreeList.Columns.TreeListColumn colHaCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            DevExpress.XtraTreeList.Columns.TreeListColumn colBh = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            DevExpress.XtraTreeList.Columns.TreeListColumn colMc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            DevExpress.XtraTreeList.Columns.TreeListColumn colDw = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            DevExpress.XtraTreeList.Columns.TreeListColumn colSjbj = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            DevExpress.XtraTreeList.Columns.TreeListColumn colItem = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbbTabs = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.treeList1 = new RaldaZa.UIControl.cxTreeList();
            this.cmbFiedlName = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.chkBz = new System.Windows.Forms.CheckBox();
            this.chkGyfs = new System.Windows.Forms.CheckBox();
            this.chkDw = new System.Windows.Forms.CheckBox();
            this.chkGG = new System.Windows.Forms.CheckBox();
            this.chkMc = new System.Windows.Forms.CheckBox();
            this.chkBh = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.rbtnSHDJ = new System.Windows.Forms.RadioButton();
            this.rbtnDj = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFiedlName)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbbTabs);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.txtFileName);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(784, 40);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "文件名：";
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(71, 10);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.ReadOnly = true;
            this.txtFileName.Size = new System.Drawing.Size(220, 21);
            this.txtFileName.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(297, 9);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "刷新";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(384, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "工作表：";
            // 
            // cbbTabs
            // 
            this.cbbTabs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTabs.FormattingEnabled = true;
            this.cbbTabs.Location = new System.Drawing.Point(443, 10);
            this.cbbTabs.Name = "cbbTabs";
            this.cbbTabs.Size = new System.Drawing.Size(160, 20);
            this.cbbTabs.TabIndex = 4;
            this.cbbTabs.SelectedIndexChanged += new System.EventHandler(this.cbbTabs_SelectedIndexChanged);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(615, 9);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 5;
            this.button2.Text = "导出Excel";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.treeList1);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 40);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(784, 402);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "材料";
            // 
            // colHaCode
            // 
            colHaCode.Caption = "定额/项目编码";
            colHaCode.Name = "colHaCode";
            colHaCode.Visible = true;
            colHaCode.VisibleIndex = 0;
            colHaCode.OptionsColumn.AllowEdit = false;
            // 
            // colBh
            // 
            colBh.Caption = "编号";
            colBh.Name = "colBh";
            colBh.Visible = true;
            colBh.VisibleIndex = 1;
            colBh.OptionsColumn.AllowEdit = false;
            // 
            // colMc
            // 
            colMc.Caption = "名称";
            colMc.Name = "colMc";
            colMc.Visible = true;
            colMc.VisibleIndex = 2;
            colMc.OptionsColumn.AllowEdit = false;
            // 
            // colDw
            // 
            colDw.Caption = "单位";
            colDw.Name = "colDw";
            colDw.Visible = true;
            colDw.VisibleIndex = 3;
            colDw.OptionsColumn.AllowEdit = false;
            // 
            // colSjbj
            // 
            colSjbj.Caption = "市场价（市场安装价）";
            colSjbj.Name = "colSjbj";
            colSjbj.Visible = true;
            colSjbj.VisibleIndex = 4;
            // 
            // colItem
            // 
            colItem.Caption = "材料";
            colItem.Name = "colItem";
            colItem.Visible = false;
            // 
            // cmbFiedlName
            // 
            this.cmbFiedlName.AutoHeight = false;
            this.cmbFiedlName.Name = "cmbFiedlName";
            this.cmbFiedlName.EditValueChanged += new System.EventHandler(this.cmbFiedlName_EditValueChanged);
            // 
            // treeList1
            // 
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            colHaCode,
            colBh,
            colMc,
            colDw,
            colSjbj,
            colItem});
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Location = new System.Drawing.Point(3, 17);
            this.treeList1.Name = "treeList1";
            this.treeList1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbFiedlName});
            this.treeList1.Size = new System.Drawing.Size(778, 382);
            this.treeList1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOk);
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 442);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(784, 70);
            this.panel2.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkBz);
            this.groupBox1.Controls.Add(this.chkGyfs);
            this.groupBox1.Controls.Add(this.chkDw);
            this.groupBox1.Controls.Add(this.chkGG);
            this.groupBox1.Controls.Add(this.chkMc);
            this.groupBox1.Controls.Add(this.chkBh);
            this.groupBox1.Location = new System.Drawing.Point(12, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(380, 56);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "匹配条件";
            // 
            // chkBh
            // 
            this.chkBh.AutoSize = true;
            this.chkBh.Location = new System.Drawing.Point(12, 24);
            this.chkBh.Name = "chkBh";
            this.chkBh.Size = new System.Drawing.Size(48, 16);
            this.chkBh.TabIndex = 0;
            this.chkBh.Text = "编号";
            this.chkBh.UseVisualStyleBackColor = true;
            // 
            // chkMc
            // 
            this.chkMc.AutoSize = true;
            this.chkMc.Location = new System.Drawing.Point(72, 24);
            this.chkMc.Name = "chkMc";
            this.chkMc.Size = new System.Drawing.Size(48, 16);
            this.chkMc.TabIndex = 1;
            this.chkMc.Text = "名称";
            this.chkMc.UseVisualStyleBackColor = true;
            // 
            // chkGG
            // 
            this.chkGG.AutoSize = true;
            this.chkGG.Location = new System.Drawing.Point(132, 24);
            this.chkGG.Name = "chkGG";
            this.chkGG.Size = new System.Drawing.Size(48, 16);
            this.chkGG.TabIndex = 2;
            this.chkGG.Text = "规格";
            this.chkGG.UseVisualStyleBackColor = true;
            // 
            // chkDw
            // 
            this.chkDw.AutoSize = true;
            this.chkDw.Location = new System.Drawing.Point(192, 24);
            this.chkDw.Name = "chkDw";
            this.chkDw.Size = new System.Drawing.Size(48, 16);
            this.chkDw.TabIndex = 3;
            this.chkDw.Text = "单位";
            this.chkDw.UseVisualStyleBackColor = true;
            // 
            // chkGyfs
            // 
            this.chkGyfs.AutoSize = true;
            this.chkGyfs.Location = new System.Drawing.Point(252, 24);
            this.chkGyfs.Name = "chkGyfs";
            this.chkGyfs.Size = new System.Drawing.Size(72, 16);
            this.chkGyfs.TabIndex = 4;
            this.chkGyfs.Text = "供应方式";
            this.chkGyfs.UseVisualStyleBackColor = true;
            // 
            // chkBz
            // 
            this.chkBz.AutoSize = true;
            this.chkBz.Location = new System.Drawing.Point(330, 24);
            this.chkBz.Name = "chkBz";
            this.chkBz.Size = new System.Drawing.Size(48, 16);
            this.chkBz.TabIndex = 5;
            this.chkBz.Text = "备注";
            this.chkBz.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbtnSHDJ);
            this.groupBox2.Controls.Add(this.rbtnDj);
            this.groupBox2.Location = new System.Drawing.Point(400, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 56);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "价格类型";
            // 
            // rbtnDj
            // 
            this.rbtnDj.AutoSize = true;
            this.rbtnDj.Checked = true;
            this.rbtnDj.Location = new System.Drawing.Point(12, 24);
            this.rbtnDj.Name = "rbtnDj";
            this.rbtnDj.Size = new System.Drawing.Size(47, 16);
            this.rbtnDj.TabIndex = 0;
            this.rbtnDj.TabStop = true;
            this.rbtnDj.Text = "单价";
            this.rbtnDj.UseVisualStyleBackColor = true;
            // 
            // rbtnSHDJ
            // 
            this.rbtnSHDJ.AutoSize = true;
            this.rbtnSHDJ.Location = new System.Drawing.Point(90, 24);
            this.rbtnSHDJ.Name = "rbtnSHDJ";
            this.rbtnSHDJ.Size = new System.Drawing.Size(71, 16);
            this.rbtnSHDJ.TabIndex = 1;
            this.rbtnSHDJ.Text = "税后单价";
            this.rbtnSHDJ.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(616, 26);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(697, 26);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ScjSzForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 512);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "ScjSzForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFiedlName)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        public RaldaZa.UIControl.cxTreeList treeList1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbFiedlName;
        private System.Windows.Forms.CheckBox chkBz;
        private System.Windows.Forms.CheckBox chkGyfs;
        private System.Windows.Forms.CheckBox chkDw;
        private System.Windows.Forms.CheckBox chkGG;
        private System.Windows.Forms.CheckBox chkMc;
        private System.Windows.Forms.CheckBox chkBh;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.RadioButton rbtnSHDJ;
        private System.Windows.Forms.RadioButton rbtnDj;
        private System.Windows.Forms.ComboBox cbbTabs;
    }
}
