/*
 * A dialog that lays out assembled-list items (ZpsClItem) in a tree whose columns come from a
 * workbook's header configuration, and that lets the user pick match and replace fields for a
 * database source. The caller sets WorkSpace and ZpsClList, then calls Init, which fills the table
 * choices and deletes items whose keys repeat. The load button reads the configuration through
 * LoadExcelFile, adds one column per header name, and appends one parent node per list with one
 * child row per item. On the database tab, LoadDb lists the tables, and the radio buttons read a
 * match-order XML file and pre-check the fields it names. OK runs a memento through the
 * workspace's UndoManager so the change can be undone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.装材汇总
{
    public class UpdateZcForm : Form
    {

        /// <summary>
        /// Backing field for CatalogType; its setter also copies the value into
        /// OracleHelper.sdfaXjt.
        /// </summary>
        private ElementType _catalogType;
        /// <summary>
        /// Backing field for ActiveCatalogType. DoSetNodeValue writes this field directly, so
        /// OracleHelper.sdfaXjt is left unchanged on that path.
        /// </summary>
        private ElementType _activeCatalogType;
        /// <summary>
        /// Filled by the drop-down close handlers, rb_CheckedChanged and SetYYFW, with checked item
        /// descriptions or header names.
        /// </summary>
        private List<string> _mstchFields;
        private List<string> _replaceFields;
        /// <summary>
        /// Read only in GetHaCode: above 1, every item is keyed by DdHelper.HbCode instead of its
        /// own StampCode.
        /// </summary>
        private int _columnCount;
        /// <summary>
        /// Refreshed in LoadExcelFile from the header configuration entry named "装配化文件"; the
        /// previous value is passed back in.
        /// </summary>
        private Dictionary<int, Dictionary<string, int>> dic;
        private IDocumentWorkspace _workSpace;
        private IEnumerable<ZpsClItem> _zpsClList;
        /// <summary>
        /// Keyed by table index; each inner map goes from header name to column index. Index 3
        /// holds the list headers used for columns and field choices, and SetYYFW looks names up in
        /// it directly.
        /// </summary>
        private Dictionary<int, Dictionary<string, int>> _tableHeardConfig;
        /// <summary>
        /// Opened from ZpsConfigPath in LoadExcelFile and read only by ExcelToData.
        /// </summary>
        private IWorkbook _workbook;
        /// <summary>
        /// Must hold keys 3 and 18, because ExcelToData indexes both and a Dictionary indexer
        /// throws KeyNotFoundException on a missing key.
        /// </summary>
        private Dictionary<int, List<string>> _dataDir;

        private IContainer components;
        private Panel panel1;
        private Label label2;
        private Button button1;
        private Label label1;
        private Panel panel2;
        private GroupBox groupBox1;
        public cxTreeList treeList1;
        /// <summary>
        /// Editor shared by every generated column; treeList1_CustomNodeCellEdit swaps it out on
        /// parent rows.
        /// </summary>
        private RepositoryItemComboBox cmbFiedlName;
        private Button btnCancel;
        private Button btnOk;
        private ComboBox cbbTabs;
        private TabControl tblCtrl;
        private TabPage pageByExcel;
        private TabPage pageByDb;
        private Panel panel3;
        private Label label3;
        private ListView lstViewDb;
        private FolderBrowserDialog folderBrowserDialog1;
        private RadioButton rbFx;
        private RadioButton rbDw;
        private RadioButton rbDx;
        private RadioButton rbGc;
        private Label label4;
        private RaldaZa.Framework.UIBase.CustomComboBox.CustomComboBox cbbMatchField;
        private RaldaZa.Framework.UIBase.CustomComboBox.CustomComboBox cbbReplectField;
        private RadioButton rbZFx;
        private Button button2;
        private Label ZpsDbPath;

        public UpdateZcForm()
        {
            InitializeComponent();
        }

        #region 公共属性
        /// <summary>
        /// The setter mirrors the value into OracleHelper.sdfaXjt so the two stay in step.
        /// </summary>
        private ElementType CatalogType
        {
            get
            {
                return _catalogType;
            }
            set
            {
                _catalogType = value;
                OracleHelper.sdfaXjt = value;
            }
        }

        private ElementType ActiveCatalogType
        {
            get
            {
                return _activeCatalogType;
            }
            set
            {
                _activeCatalogType = value;
                OracleHelper.sdfaXjt = value;
            }
        }
        /// <summary>
        /// Reads the active catalog's element type on every access; nothing is cached.
        /// </summary>
        private ElementType GetActiveCatalogType
        {
            get
            {
                return VersionShareVariable.ActiveCatalog.GetElementType();
            }
        }
        public List<string> MatchFields
        {
            get
            {
                return _mstchFields;
            }
            set
            {
                _mstchFields = value;
            }
        }
        public List<string> ReplaceFields
        {
            get
            {
                return _replaceFields;
            }
            set
            {
                _replaceFields = value;
            }
        }

        /// <summary>
        /// 获取装配式的清单已经修改
        /// </summary>
        public List<ZpsClItem> GetZpsClItems
        {
            // Returns a new, empty list on every read; nothing from the tree is copied into it.
            get
            {
                return new List<ZpsClItem>();
            }
        }

        #endregion 公共属性

        /// <summary>
        /// ZpsClList must already be set. Each element of it is itself a sequence of items, so the
        /// walk below runs over two levels.
        /// </summary>
        public void Init()
        {
            cbbTabs.Items.Add("增项材价表");
            cbbTabs.Items.Add("装配清单");
            IEnumerable<ZpsClItem> arrayRz = ZpsClList;
            // One dictionary spans every list. An item whose key was already seen, even under
            // another list, is deleted, and the first item with that key is kept.
            Dictionary<string, ZpsClItem> dict = new Dictionary<string, ZpsClItem>();
            bool ischanged = false;
            arrayRz.Each(items =>
            {
                items.ForEach(item =>
                {
                    string key = this.GetHaCode(item);
                    if (!dict.ContainsKey(key))
                    {
                        dict.Add(key, item);
                    }
                    else
                    {
                        item.Delete();
                        ischanged = true;
                    }
                });
            });

            // The message appears once, however many duplicates were removed.
            if (ischanged)
                MessageBox.Show("装配数据本身存在问题，已自动修正了。请继续。");
        }
        /// <summary>
        /// The monitor's factory reads the node's ZpsClItem and returns a memento that writes that
        /// item's value for the column back into the node. The method then records the active
        /// element type and closes the form.
        /// </summary>
        private void DoSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
            GenAndSetMementoMonitor mementos = new GenAndSetMementoMonitor(delegate (IDocumentWorkspace work)
            {
                ZpsClItem clitem = e.Node.Tag as ZpsClItem;
                return new SetNodeValueDataReplaceMemnto(delegate
                {
                    e.Node.SetValue(e.Column.FieldName, clitem.GetNodeValue(e.Column.FieldName));
                });
            });
            _activeCatalogType = VersionShareVariable.ActiveCatalog.GetElementType();
            this.Close();
        }
        private void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            // Only rows whose Tag is a ZpsClItem are forwarded; any other row is ignored.
            ZpsClItem clitem = e.Node.Tag as ZpsClItem;
            if (clitem != null)
            {
                DoSetNodeValue(sender, new SetNodeValueEventArgs(e.Node, e.Column));
                return;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Without the configuration file nothing is loaded, and OK and Cancel stay disabled.
            if (!System.IO.File.Exists(MainForm.Singleton.ProgramSetting.ZpsConfigPath))
            {
                MessageBox.Show("装配化数据表不存在");
                return;
            }

            // The WorkSpace property reads this same field, so LoadExcelFile and btnOk_Click
            // depend on the caller having set WorkSpace first.
            _workSpace = this.WorkSpace;
            LoadExcelFile(MainForm.Singleton.ProgramSetting.ZpsConfigPath);
            List<string> names = new List<string>();
            foreach (DataClass p in _tableHeardConfig[3].GetItem<DataClass>(_dataDir, 3))
            {
                names.AddUnique<string>(p.HeardName);
            }
            TreeListColumn treeListColumn = null;
            int index = 0;
            // Builds a field name from each header. With "编码", or with neither keyword, it is the
            // first character plus the last one; with "规格" or "材质" it is a fixed literal. The
            // running index is then appended, so "项目编码" and "项目代码" become "项码0" and "项码1" instead
            // of clashing. An empty header makes Substring(0, 1) throw.
            names.Each(n =>
            {
                string name = n.ToUpper();
                string forword = name.Substring(0, 1);
                if (name.Contains("编码"))
                {
                    char code = name.ToArray().Last();
                    forword = forword + code.ToString();
                }
                else if(name.Contains("规格") ||name.Contains("材质"))
                {
                    forword = "学校不会自己改";
                }
                else
                {
                    forword = name.ToArray().FirstOrDefault().ToString()+name.ToArray().LastOrDefault().ToString();
                }
                treeListColumn = this.treeList1.Columns.AddVisible(forword + index, null);
                treeListColumn.ColumnEdit = this.cmbFiedlName;
                // The caption shows "fieldName,HEADER", and "*HEADER" is added to the column's
                // Name, so the upper-cased header can be read back from either.
                treeListColumn.Caption = treeListColumn.FieldName + "," + name.ToUpper();
                treeListColumn.ToolTip = n;
                treeListColumn.Name += "*" + name.ToUpper();
                treeListColumn.OptionsColumn.AllowSort = false;
                treeListColumn.BestFit();
                index++;
            });

            // In wish mode the serial-number header is pre-checked in both field lists.
            if (c_Setting.tcType == c_Setting.Tctypes.wish)
                SetYYFW();

            // Columns must exist before rows are added, because MakeRowData reads the current
            // column set. Each parent row carries the list's XmName in its first cell.
            foreach (ZpsClItem clItems in ZpsClList)
            {
                TreeListNode parent1 = this.treeList1.AppendNode(new object[] { clItems.XmName, null }, null);
                parent1.Tag = clItems.DataZpsCatalog;
                foreach (ZpsClItem item in clItems)
                {
                    treeList1.AppendNode(this.MakeRowData(item), parent1).Tag = item;
                }
            }

            // Both buttons start disabled in the designer and are enabled only once a load gets
            // this far.
            btnOk.Enabled = true;
            btnCancel.Enabled = true;

        }

        private void RefreshData()
        {
            this.SetSelections(true);
        }
        /// <summary>
        /// 加载Excel工作表数据
        /// </summary>
        /// <param name="sheetName"></param>
        public void ExcelToData(string sheetName)
        {
            // NPOI returns null for a missing sheet, so the sheet must exist. Rows that GetRow
            // returns as null, such as blank rows, are skipped. Every remaining row is handed to
            // FxgcItemsReplacer with the entries for table indexes 3 and 18.
            ISheet sheet = _workbook.GetSheet(sheetName);
            for (int n = sheet.FirstRowNum; n <= sheet.LastRowNum; n++)
            {
                IRow row = sheet.GetRow(n);
                if (row == null)
                    continue;
                FxgcItemsReplacer.ReplaceFields(new Dictionary<int, List<string>>{
                    { 3, _dataDir[3] },
                    { 18, _dataDir[18] } }, row);
            }
        }
        private void InitFieldSelect()
        {
            // Entries read "index,name". Entries containing the sealing marker go into neither
            // list, and the labour-cost entry goes only into the replace list. _tableHeardConfig
            // must be loaded first.
            foreach (string field in _tableHeardConfig[3].Select(p => p.Value + "," + p.Key).Where(x => !x.Contains("SealOrBreakTight___DoNotModify")))
            {
                this.cbbReplectField.Items.Add(field);
                if (!field.Contains("工料单价_人工:费(MarketValueOrOutput_LabourCost):DoNotLike(NextLevelDirectory)"))
                    this.cbbMatchField.Items.Add(field);
            }
        }

        private Hashtable tableHeardMatch
        {
            get
            {
                // A new table is built on every read. Each key pairs a source header with its
                // table index (3 or 18), and several headers can share one target, such as
                // "工料费合计".
                Hashtable tb = new Hashtable();
                tb.Add(new DataClass { HeardName = "工料单价_人工", FromTableHeardIndex = 18 }, "工料单价_人工");
                tb.Add(new DataClass { HeardName = "工料单价_材料", FromTableHeardIndex = 18 }, "工料单价_材料");
                tb.Add(new DataClass { HeardName = "工料单价_机械", FromTableHeardIndex = 18 }, "工料单价_机械");
                tb.Add(new DataClass { HeardName = "市场价_人工:费", FromTableHeardIndex = 18 }, "市场价_人工:费");
                tb.Add(new DataClass { HeardName = "工料单价_合计", FromTableHeardIndex = 18 }, "工料单价_合计");

                tb.Add(new DataClass { HeardName = "单价分析_工料单价3+管理费+利润12*P1	", FromTableHeardIndex = 18 }, "市场价_合计");

                tb.Add(new DataClass { HeardName = "单价分析_工料单价4+管理费+利润9", FromTableHeardIndex = 18 }, "工料单价_合计");

                tb.Add(new DataClass { HeardName = "短泵名称", FromTableHeardIndex = 18 }, "短泵名称");
                tb.Add(new DataClass { HeardName = "短泵高度", FromTableHeardIndex = 18 }, "短泵高度");
                tb.Add(new DataClass { HeardName = "短泵数量", FromTableHeardIndex = 18 }, "短泵数量");
                tb.Add(new DataClass { HeardName = "短泵合计", FromTableHeardIndex = 18 }, "短泵合计");
                tb.Add(new DataClass { HeardName = "超灌按设计墙体面积/0", FromTableHeardIndex = 18 }, "超灌按设计墙体面积/0");
                tb.Add(new DataClass { HeardName = "砌高3M以内增加费按设计墙体面积/0", FromTableHeardIndex = 18 }, "砌高3M以内增加费按设计墙体面积/0");
                tb.Add(new DataClass { HeardName = "安拆费按设计墙体面积/0", FromTableHeardIndex = 18 }, "安拆费按设计墙体面积/0");
                tb.Add(new DataClass { HeardName = "BF$5ROUND(装配式【定额编号】!!!V3/(装配式【定额编号】!!!AB3*装配式【定额编号】!!!AC3),2)", FromTableHeardIndex = 18 }, "安拆费按设计墙体面积/0");
                tb.Add(new DataClass { HeardName = "计价汇总_金额/0", FromTableHeardIndex = 18 }, "工料费合计");
                tb.Add(new DataClass { HeardName = "合价/0", FromTableHeardIndex = 18 }, "工料费合计");
                tb.Add(new DataClass { HeardName = "价格合计(市场价)_总合计", FromTableHeardIndex = 18 }, "工料费合计");
                tb.Add(new DataClass { HeardName = "清单编码", FromTableHeardIndex = 3 }, "标段清单编码");
                tb.Add(new DataClass { HeardName = "清单名称", FromTableHeardIndex = 3 }, "标段清单名称");
                tb.Add(new DataClass { HeardName = "清单类型", FromTableHeardIndex = 3 }, "序号列表");
                tb.Add(new DataClass { HeardName = "清单项目类型", FromTableHeardIndex = 3 }, "项目分类列表");
                tb.Add(new DataClass { HeardName = "增减配数量", FromTableHeardIndex = 3 }, "清单工程量");
                tb.Add(new DataClass { HeardName = "序号", FromTableHeardIndex = 3 }, "标段清单前缀与工程序列号");
                tb.Add(new DataClass { HeardName = "材料规格", FromTableHeardIndex = 18 }, "材料规格");
                tb.Add(new DataClass { HeardName = "工料单价_合计&工料单价_材料&工料单价_人工*25%&工料单价_机械*25%&价格合计(市场价)_人工*25%&价格合计(市场价)_材料&价格合计(市场价)_机械*25%*P4", FromTableHeardIndex = 18 }, "工料单价_合计");
                tb.Add(new DataClass { HeardName = "价格合计(市场价)", FromTableHeardIndex = 18 }, "工料费合计");

                return tb;
            }
        }
        public IDocumentWorkspace WorkSpace
        {
            get
            {
                return _workSpace;
            }
            set
            {
                _workSpace = value;
            }
        }

        public IEnumerable<ZpsClItem> ZpsClList
        {
            get
            {
                return _zpsClList;
            }
            set
            {
                _zpsClList = value;
            }
        }
        private void LoadExcelFile(string fileName)
        {
            // Three configuration paths are built by appending fixed suffixes to fileName. The
            // order below matters: _dataDir and dic are derived from the result, and the workbook
            // must be open before ExcelToData reads it.
            _tableHeardConfig = TableExcelHelper.始化(this.WorkSpace, new List<string> {
                fileName+ "配置表\r\n",
                fileName+ "清单项目\r\n",
                fileName+"地区差异性define\r\n" });
            _dataDir = _tableHeardConfig[3].GetItem<DataClass>(_dataDir, 3);
            dic = _tableHeardConfig.GetItem<string>(dic, "装配化文件");
            // The workbook always comes from ZpsConfigPath, whatever fileName was passed.
            _workbook = TableExcelHelper.GetWorkbookByOpen(MainForm.Singleton.ProgramSetting.ZpsConfigPath);
            this.ExcelToData("定额编号");

        }

        private void treeList1_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            GenAndSetMementoMonitor mementos = new GenAndSetMementoMonitor(delegate (IDocumentWorkspace work)
            {
                // First throws InvalidOperationException when the tree has no root node, so a list
                // must have been loaded.
                TreeListNode root1 = this.treeList1.Nodes.First<TreeListNode>();
                ZpsClItem clitem = root1.Tag as ZpsClItem;

                return new SetClItemCountMemento(clitem);
            });
            // Running the monitor through the UndoManager puts the change on the undo stack.
            _workSpace.UndoManager.Execute(mementos);
            this.Close();
        }


        private string GetHaCode(ZpsClItem item)
        {
            // The key is the active catalog's text followed by the code; catalog "A" with
            // StampCode "001" gives "A001".
            string haCode = _columnCount > 1 ? DdHelper.HbCode : item.StampCode;
            return VersionShareVariable.ActiveCatalog + haCode;
        }

        private void treeList1_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            TreeListNode node = e.Node as TreeListNode;
            // Rows with children get a plain RepositoryItem, so only leaf rows show the combo
            // editor.
            if (node.HasChildren)
            {
                e.RepositoryItem = new RepositoryItem();
            }
        }

        private void cmbFiedlName_EditValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The table chosen is loaded from the workbook (its header tables and rows).
        /// </summary>
        private void cbbTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The displayed table name is used as fileName, so the configuration paths are built
            // from it.
            LoadExcelFile(cbbTabs.Text);
        }

        private void tblCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the second page (index 1, the database page) loads anything, and it reloads
            // each time that page is selected.
            if (tblCtrl.SelectedIndex == 1)
                LoadDb();
        }

        void LoadDb()
        {
            System.Data.DataSet ds = null ;

            // Only a path containing ".db" is loaded; any other path leaves ds null and the method
            // returns.
            string path = VersionShareVariable.IsWishCp ? MainForm.Singleton.ProgramSetting.SfDatabasePath : MainForm.Singleton.ProgramSetting.ZpsConfigPath;
            if (path.Contains(".db"))
            {
                ds = new System.Data.DataSet();
                ZpsDbPath.Text = path;
                OracleHelper.load_db(ref ds, path);
            }

            // The "定额编号" table must exist and hold at least one row before anything is listed.
            if (ds == null || ds.Tables.Contains("定额编号") == false || ds.Tables["定额编号"].Rows.Count < 1)
                return;
            ds.Tables.Cast<DataTable>().Select(x => x.TableName).Each(t =>
            {
                cbbSetZpsTypes.Items.Add(t);
            });

            {//列名第一行进行绑定数据
                lstViewDb.View = System.Windows.Forms.View.Details;
                lstViewDb.FullRowSelect = true;
                lstViewDb.CheckBoxes = lstViewDb.AllowColumnReorder = lstViewDb.Visible = true;
                this.lstViewDb.Columns.Clear();
                this.lstViewDb.Columns.Add("规则表");
                this.lstViewDb.Columns.Add("数值位置");

                // Column 0 becomes the item text and column 1 its sub-item; column 2 is only
                // written to the error log.
                foreach (DataRow row in ds.Tables["定额编号"].Rows)
                {
                    ErrorHelper.WriteError("xxx => " + row[0] + "," + row[1] + "," + row[2]);
                    ListViewItem newItem = new ListViewItem();
                    newItem.Text = row[0].ToString();
                    newItem.SubItems.Add(row[1].ToString());
                    this.lstViewDb.Items.Add(newItem);
                }
            }

        }

        private void cbbMatchField_DropDown(object sender, EventArgs e)
        {
            InitFieldSelect();
        }

        private void cbbMatchField_DropDownClosed(object sender, EventArgs e)
        {
            // The list is cleared and rebuilt from the checked items, so it always mirrors the
            // check state when the drop-down closes.
            if (this.MatchFields == null)
                this.MatchFields = new List<string>();
            this.MatchFields.Clear();
            foreach (var item in cbbMatchField.CheckBoxItems())
            {
                this.MatchFields.Add(item.Description);
            }
        }

        private void cbbReplectField_DropDown(object sender, EventArgs e)
        {
            InitFieldSelect();
        }

        private void cbbReplectField_DropDownClosed(object sender, EventArgs e)
        {
            if (this.ReplaceFields == null)
                this.ReplaceFields = new List<string>();
            this.ReplaceFields.Clear();
            foreach (var item in cbbReplectField.CheckBoxItems())
            {
                this.ReplaceFields.Add(item.Description);
            }
        }


        /// <summary>
        /// WinForms raises CheckedChanged for the button being cleared as well as the one being
        /// checked, so this runs twice per switch. "工程" adds no suffix, so its path is the
        /// configuration root itself.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            #region 设置匹配顺序文件的路径
            string path = MainForm.Singleton.PathHandle.SetConfigRoot;
            if (rbZFx.Checked)
                path += "\\装配化配置.xml";
            else if (rbFx.Checked)
                path += "\\装配化匹配顺序_分项.xml";
            else if (rbDx.Checked)
                path += "\\装配化匹配顺序_单项.xml";
            else if (rbDw.Checked)
                path += "\\装配化匹配顺序_单位.xml";
            #endregion

            #region 设置果然还是自定义
            // "自定义" offers a folder picker, then fills both lists from relative_desc_baojia and
            // returns before any XML is read.
            if(rbZFx.Checked)
            {
                folderBrowserDialog1.Description = "请选择装配化装配路径";
                folderBrowserDialog1.SelectedPath = MainForm.Singleton.ProgramSetting.ZpsConfigRoot;
                if(folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                    ZpsDbPath.Text = folderBrowserDialog1.SelectedPath;
            }
            #endregion

            #region 加载果然还是自定义
            if(rbZFx.Checked)
            {
                ZpsDbPath.Text = MainForm.Singleton.ProgramSetting.ZpsConfigRoot;
                cbbMatchField.Items.Clear();
                cbbReplectField.Items.Clear();

                cbbMatchField.Items.AddRange(TableExcelHelper.relative_desc_baojia.Select(n => n.Key + "," + n.Value).ToArray());
                cbbReplectField.Items.AddRange(TableExcelHelper.relative_desc_baojia.Select(n => n.Key + "," + n.Value).ToArray());
                return;
            }
            else
            {
                cbbMatchField.Items.Clear();
                cbbReplectField.Items.Clear();

                cbbMatchField.Items.AddRange(TableExcelHelper.siwei_datetime.Select(n => n.Key + "," + n.Value).ToArray());
                cbbReplectField.Items.AddRange(TableExcelHelper.siwei_datetime.Select(n => n.Key + "," + n.Value).ToArray());
            }
            #endregion

            // A missing or empty file reads as null; an empty array is then written to that path
            // and nothing is pre-checked, so the first use creates the file.
            string[] fields = XmlHelper.ReadXMLBody<string[]>(path);
            if (XmlHelper.ReadXMLBody<string[]>(path) == null)
            {
                XmlHelper.WriteXML<string[]>(new string[] { }, path);
                return;
            }
            #region 设置选中第一个复选框
            // For 分项, 单项 and 单位, fields[0] names the match field. The first item containing it is
            // checked; with fields {"清单编码","清单名称"}, the first item containing "清单编码" is checked.
            // Otherwise, for 工程, the first item containing "果然" is checked.
            if (rbFx.Checked ||rbDw.Checked || rbDx.Checked)
            {
                for (int i = 0; i < cbbMatchField.Items.Count; i++)
                {
                    if (fields.Length > 0 && cbbMatchField.Items[i].ToString().Contains(fields[0]))
                    {
                        cbbMatchField.SetItemChecked(i, true);
                        MatchFields = new List<string>();
                        foreach (var item in cbbMatchField.CheckBoxItems())
                        {
                            this.MatchFields.Add(item.Description);
                        }
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < cbbMatchField.Items.Count; i++)
                {
                    if (fields.Length > 0 && cbbMatchField.Items[i].ToString().Contains("果然"))
                    {
                        cbbMatchField.SetItemChecked(i, true);
                        MatchFields = new List<string>();
                        foreach (var item in cbbMatchField.CheckBoxItems())
                        {
                            this.MatchFields.Add(item.Description);
                        }
                        break;
                    }
                }
            }
            #endregion

            #region
            // fields[1] is applied the same way to the replace list, but only when the file holds
            // at least two entries.
            if(rbFx.Checked || rbDx.Checked || rbDw.Checked)
            {
                for (int i = 0; i < cbbReplectField.Items.Count; i++)
                {
                    if (fields.Length > 1 && cbbReplectField.Items[i].ToString().Contains(fields[1]))
                    {
                        cbbReplectField.SetItemChecked(i, true);
                        ReplaceFields = new List<string>();
                        foreach (var item in cbbReplectField.CheckBoxItems())
                        {
                            this.ReplaceFields.Add(item.Description);
                        }
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < cbbReplectField.Items.Count; i++)
                {
                    if (fields.Length > 0 && cbbReplectField.Items[i].ToString().Contains("果然"))
                    {
                        cbbReplectField.SetItemChecked(i, true);
                        ReplaceFields = new List<string>();
                        foreach (var item in cbbReplectField.CheckBoxItems())
                        {
                            this.ReplaceFields.Add(item.Description);
                        }
                        break;
                    }
                }
            }
           #endregion

        }

        private void AddShowFiedlName()
        {
            
        }

        private void button2_Click_1(object sender, EventArgs e)
        {
            // Opens Explorer with the configuration file path as its argument, and only if that
            // file exists.
            if(!System.IO.File.Exists(MainForm.Singleton.ProgramSetting.ZpsConfigPath))
            {
                MessageBox.Show("装配化还没自定义文件");
                return;
            }
            ProcessStartInfo info = new ProcessStartInfo();
            info.Arguments = MainForm.Singleton.ProgramSetting.ZpsConfigPath;
            info.FileName = "explorer.exe";
            Process.Start(info);
        }

        private void SetYYFW()
        {
            // The indexer throws if "标段清单前缀与工程序列号" is not a header in table 3. The name is then
            // found again by its index, so it is the first header mapped to that index.
            IList<int> ints = new List<int>() { _tableHeardConfig[3]["标段清单前缀与工程序列号"] };
            IList<string> strs = new List<string>() { "EZ1" };
            int index = ints.FirstOrDefault();

            // With index 5 the replace list gets "5,name", the match list gets "EZ1,name", and
            // each newly added item is checked.
            cbbReplectField.Items.Add(index + "," + _tableHeardConfig[3].FirstOrDefault(x => x.Value == index).Key);
            cbbReplectField.SetItemChecked(cbbReplectField.Items.Count - 1, true);

            cbbMatchField.Items.Add(strs.FirstOrDefault() + "," + _tableHeardConfig[3].FirstOrDefault(x => x.Value == index).Key);
            cbbMatchField.SetItemChecked(cbbMatchField.Items.Count - 1, true);

            ReplaceFields = new List<string>() { _tableHeardConfig[3].FirstOrDefault(x => x.Value == index).Key };
            MatchFields = new List<string> { _tableHeardConfig[3].FirstOrDefault(x => x.Value == index).Key };
        }

        /// <summary>
        /// The database's tables to choose from (on the database tab).
        /// </summary>
        private ComboBox cbbSetZpsTypes;

        /// <summary>
        /// A row's values, one per tree column (by the column's field name).
        /// </summary>
        private object[] MakeRowData(ZpsClItem item)
        {
            // Values follow the current column order, and AppendNode matches them to columns by
            // position.
            return this.treeList1.Columns.Cast<TreeListColumn>().Select(c => item.GetNodeValue(c.FieldName)).ToArray();
        }

        /// <summary>
        /// Selects (or clears) every row of the tree.
        /// </summary>
        private void SetSelections(bool selected)
        {
            // TreeList.Nodes holds only root nodes, so child rows keep their selection.
            foreach (TreeListNode node in this.treeList1.Nodes)
                node.Selected = selected;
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
        /// cbbSetZpsTypes is created inside the panel3 setup rather than with the other controls.
        /// btnOk starts disabled here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new Panel();
            this.label2 = new Label();
            this.button1 = new Button();
            this.label1 = new Label();
            this.cbbTabs = new ComboBox();
            this.panel2 = new Panel();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.groupBox1 = new GroupBox();
            this.treeList1 = new cxTreeList();
            this.cmbFiedlName = new RepositoryItemComboBox();
            this.tblCtrl = new TabControl();
            this.pageByExcel = new TabPage();
            this.pageByDb = new TabPage();
            this.lstViewDb = new ListView();
            this.panel3 = new Panel();
            this.label3 = new Label();
            this.ZpsDbPath = new Label();
            this.button2 = new Button();
            this.label4 = new Label();
            this.rbFx = new RadioButton();
            this.rbDx = new RadioButton();
            this.rbDw = new RadioButton();
            this.rbGc = new RadioButton();
            this.rbZFx = new RadioButton();
            this.cbbMatchField = new RaldaZa.Framework.UIBase.CustomComboBox.CustomComboBox();
            this.cbbReplectField = new RaldaZa.Framework.UIBase.CustomComboBox.CustomComboBox();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            ((ISupportInitialize)(this.treeList1)).BeginInit();
            ((ISupportInitialize)(this.cmbFiedlName)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tblCtrl.SuspendLayout();
            this.pageByExcel.SuspendLayout();
            this.pageByDb.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.cbbTabs);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(770, 40);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "数据表";
            // 
            // cbbTabs
            // 
            this.cbbTabs.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbbTabs.Location = new System.Drawing.Point(60, 9);
            this.cbbTabs.Name = "cbbTabs";
            this.cbbTabs.Size = new System.Drawing.Size(160, 20);
            this.cbbTabs.TabIndex = 1;
            this.cbbTabs.SelectedIndexChanged += new EventHandler(this.cbbTabs_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(230, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "加载";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(320, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 12);
            this.label2.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.treeList1);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 43);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(770, 444);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // treeList1
            // 
            this.treeList1.Dock = DockStyle.Fill;
            this.treeList1.Location = new System.Drawing.Point(3, 17);
            this.treeList1.Name = "treeList1";
            this.treeList1.RepositoryItems.AddRange(new RepositoryItem[] { this.cmbFiedlName });
            this.treeList1.Size = new System.Drawing.Size(764, 424);
            this.treeList1.TabIndex = 0;
            this.treeList1.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.treeList1_CustomDrawNodeCell);
            this.treeList1.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(this.treeList1_CustomNodeCellEdit);
            // 
            // cmbFiedlName
            // 
            this.cmbFiedlName.AutoHeight = false;
            this.cmbFiedlName.Name = "cmbFiedlName";
            this.cmbFiedlName.EditValueChanged += new EventHandler(this.cmbFiedlName_EditValueChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOk);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 516);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(784, 45);
            this.panel2.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(610, 11);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(695, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // tblCtrl
            // 
            this.tblCtrl.Controls.Add(this.pageByExcel);
            this.tblCtrl.Controls.Add(this.pageByDb);
            this.tblCtrl.Dock = DockStyle.Fill;
            this.tblCtrl.Location = new System.Drawing.Point(0, 0);
            this.tblCtrl.Name = "tblCtrl";
            this.tblCtrl.SelectedIndex = 0;
            this.tblCtrl.Size = new System.Drawing.Size(784, 516);
            this.tblCtrl.TabIndex = 0;
            this.tblCtrl.SelectedIndexChanged += new EventHandler(this.tblCtrl_SelectedIndexChanged);
            // 
            // pageByExcel
            // 
            this.pageByExcel.Controls.Add(this.groupBox1);
            this.pageByExcel.Controls.Add(this.panel1);
            this.pageByExcel.Location = new System.Drawing.Point(4, 22);
            this.pageByExcel.Name = "pageByExcel";
            this.pageByExcel.Padding = new Padding(3);
            this.pageByExcel.Size = new System.Drawing.Size(776, 490);
            this.pageByExcel.TabIndex = 0;
            this.pageByExcel.Text = "Excel";
            this.pageByExcel.UseVisualStyleBackColor = true;
            // 
            // pageByDb
            // 
            this.pageByDb.Controls.Add(this.lstViewDb);
            this.pageByDb.Controls.Add(this.panel3);
            this.pageByDb.Location = new System.Drawing.Point(4, 22);
            this.pageByDb.Name = "pageByDb";
            this.pageByDb.Padding = new Padding(3);
            this.pageByDb.Size = new System.Drawing.Size(776, 490);
            this.pageByDb.TabIndex = 1;
            this.pageByDb.Text = "数据库";
            this.pageByDb.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cbbReplectField);
            this.panel3.Controls.Add(this.cbbMatchField);
            this.panel3.Controls.Add(this.rbZFx);
            this.panel3.Controls.Add(this.rbGc);
            this.panel3.Controls.Add(this.rbDw);
            this.panel3.Controls.Add(this.rbDx);
            this.panel3.Controls.Add(this.rbFx);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.button2);
            this.panel3.Controls.Add(this.ZpsDbPath);
            this.cbbSetZpsTypes = new ComboBox();
            this.cbbSetZpsTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbbSetZpsTypes.Location = new System.Drawing.Point(8, 70);
            this.cbbSetZpsTypes.Name = "cbbSetZpsTypes";
            this.cbbSetZpsTypes.Size = new System.Drawing.Size(200, 20);
            this.panel3.Controls.Add(this.cbbSetZpsTypes);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(770, 100);
            this.panel3.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "路径";
            // 
            // ZpsDbPath
            // 
            this.ZpsDbPath.AutoSize = true;
            this.ZpsDbPath.Location = new System.Drawing.Point(60, 12);
            this.ZpsDbPath.Name = "ZpsDbPath";
            this.ZpsDbPath.Size = new System.Drawing.Size(0, 12);
            this.ZpsDbPath.TabIndex = 1;
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button2.Location = new System.Drawing.Point(685, 7);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "打开";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click_1);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "范围";
            // 
            // rbFx
            // 
            this.rbFx.AutoSize = true;
            this.rbFx.Location = new System.Drawing.Point(60, 40);
            this.rbFx.Name = "rbFx";
            this.rbFx.TabIndex = 4;
            this.rbFx.Text = "分项";
            this.rbFx.UseVisualStyleBackColor = true;
            this.rbFx.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            // 
            // rbDx
            // 
            this.rbDx.AutoSize = true;
            this.rbDx.Location = new System.Drawing.Point(120, 40);
            this.rbDx.Name = "rbDx";
            this.rbDx.TabIndex = 5;
            this.rbDx.Text = "单项";
            this.rbDx.UseVisualStyleBackColor = true;
            this.rbDx.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            // 
            // rbDw
            // 
            this.rbDw.AutoSize = true;
            this.rbDw.Location = new System.Drawing.Point(180, 40);
            this.rbDw.Name = "rbDw";
            this.rbDw.TabIndex = 6;
            this.rbDw.Text = "单位";
            this.rbDw.UseVisualStyleBackColor = true;
            this.rbDw.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            // 
            // rbGc
            // 
            this.rbGc.AutoSize = true;
            this.rbGc.Location = new System.Drawing.Point(240, 40);
            this.rbGc.Name = "rbGc";
            this.rbGc.TabIndex = 7;
            this.rbGc.Text = "工程";
            this.rbGc.UseVisualStyleBackColor = true;
            this.rbGc.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            // 
            // rbZFx
            // 
            this.rbZFx.AutoSize = true;
            this.rbZFx.Location = new System.Drawing.Point(300, 40);
            this.rbZFx.Name = "rbZFx";
            this.rbZFx.TabIndex = 8;
            this.rbZFx.Text = "自定义";
            this.rbZFx.UseVisualStyleBackColor = true;
            this.rbZFx.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            // 
            // cbbMatchField
            // 
            this.cbbMatchField.Location = new System.Drawing.Point(60, 70);
            this.cbbMatchField.Name = "cbbMatchField";
            this.cbbMatchField.Size = new System.Drawing.Size(240, 20);
            this.cbbMatchField.TabIndex = 9;
            this.cbbMatchField.DropDown += new EventHandler(this.cbbMatchField_DropDown);
            this.cbbMatchField.DropDownClosed += new EventHandler(this.cbbMatchField_DropDownClosed);
            // 
            // cbbReplectField
            // 
            this.cbbReplectField.Location = new System.Drawing.Point(320, 70);
            this.cbbReplectField.Name = "cbbReplectField";
            this.cbbReplectField.Size = new System.Drawing.Size(240, 20);
            this.cbbReplectField.TabIndex = 10;
            this.cbbReplectField.DropDown += new EventHandler(this.cbbReplectField_DropDown);
            this.cbbReplectField.DropDownClosed += new EventHandler(this.cbbReplectField_DropDownClosed);
            // 
            // lstViewDb
            // 
            this.lstViewDb.Dock = DockStyle.Fill;
            this.lstViewDb.Location = new System.Drawing.Point(3, 103);
            this.lstViewDb.Name = "lstViewDb";
            this.lstViewDb.Size = new System.Drawing.Size(770, 384);
            this.lstViewDb.TabIndex = 1;
            this.lstViewDb.UseCompatibleStateImageBehavior = false;
            // 
            // UpdateZcForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.tblCtrl);
            this.Controls.Add(this.panel2);
            this.Name = "UpdateZcForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "装材汇总";
            ((ISupportInitialize)(this.treeList1)).EndInit();
            ((ISupportInitialize)(this.cmbFiedlName)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tblCtrl.ResumeLayout(false);
            this.pageByExcel.ResumeLayout(false);
            this.pageByDb.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
