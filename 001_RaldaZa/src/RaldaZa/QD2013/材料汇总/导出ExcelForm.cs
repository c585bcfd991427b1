/*
 * A dialog that exports the rows of a tree-list grid to an .xls workbook. The user picks which
 * levels of rows to include, and the column layout is saved to an XML settings file. The caller
 * sets CurTreeList and then calls Init, which builds a check-box list with one entry per row
 * level. InitConfig fills _columns, either from the settings XML or, when that has no matching
 * entry, from the grid's bands. Clicking the button collects the grid rows, keeps those whose
 * level is checked, writes the header and rows with NPOI, writes _columns back to XML and saves
 * the workbook.
 */
using RaldaZa.UIControl;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using HorizontalAlignment = NPOI.SS.UserModel.HorizontalAlignment;

namespace RaldaZa.QD2013.材料汇总
{
    public partial class 导出ExcelForm : Form
    {
        /// <summary>
        /// The grid being exported. Init, InitConfig and button1_Click all dereference it, so
        /// CurTreeList must be set before any of them runs.
        /// </summary>
        private cxTreeList curTreeList;

        /// <summary>
        /// Recomputed from the grid's nodes on each export click.
        /// </summary>
        private int _maxLevel;
        /// <summary>
        /// Set by InitConfig to the default settings XML. button1_Click compares it with the chosen
        /// file and the default path to decide where the column layout is written.
        /// </summary>
        private string _configPath;
        /// <summary>
        /// Column tree that InitConfig fills; it is passed to InitHeader and SetTab and written
        /// back after export.
        /// </summary>
        private List<MyColumn> _columns;

        private IContainer components;
        private GroupBox groupBox1;
        private Panel panel1;
        private Button button1;
        /// <summary>
        /// Holds one root, "全部记录", whose children are keyed by the level index as a string; their
        /// check boxes select the rows to export.
        /// </summary>
        private TreeView treeView1;

        public 导出ExcelForm()
        {
            this.InitializeComponent();
        }
        public cxTreeList CurTreeList
        {
            get
            {
                return this.curTreeList;
            }
            set
            {
                this.curTreeList = value;
            }
        }
        /// <summary>
        /// Rebuilds the level list from the focused node's RecordS tree. With no focused node the
        /// list stays empty.
        /// </summary>
        public void Init()
        {
            this.treeView1.Nodes.Clear();
            if (this.CurTreeList.FocusedNode != null)
            {
                TreeNode recordS = this.CurTreeList.FocusedNode.RecordS;
                // Number of levels is the deepest chain of qualifying nodes, e.g. 3 when
                // qualifying nodes nest three deep.
                int num = this.GetNodeMaxCs(recordS);
                TreeNode treeNode = new TreeNode("全部记录");
                for (int i = 0; i < num; i++)
                {
                    // In XmMode only levels 0 and 2 get an entry. Rows of other levels find no key
                    // later and follow the root's check box.
                    if (this.CurTreeList.XmMode)
                    {
                        int num2 = i;
                        if (num2 == 0)
                        {
                            // GetNodeCount counts the whole RecordS tree, so every level shows the
                            // same total.
                            treeNode.Nodes.Add(i.ToString(), "项目职级----" + this.GetNodeCount(recordS));
                            continue;
                        }
                        if (num2 == 2)
                        {
                            treeNode.Nodes.Add(i.ToString(), "职级工资----" + this.GetNodeCount(recordS));
                            continue;
                        }
                    }
                    else
                    {
                        // Captions are taken from the grid columns starting at HeadIndex. For
                        // example, HeadIndex 2 and i = 1 use column 3's caption.
                        string text = this.CurTreeList.Columns[this.CurTreeList.HeadIndex + i].Caption;
                        // Convert.ToInt32 throws if the DetailIndex attribute is not numeric.
                        if (Convert.ToInt32(this.CurTreeList.GetAttribute1(recordS, "DetailIndex")) == -2 && i == 0)
                        {
                            text = ((text == "项目名称") ? "唯一项数量" : "数量");
                        }
                        if (this.CurTreeList.FF0001.StartsWith("DL1992") && i == 3)
                        {
                            text = "综合费用";
                        }
                        // The key i.ToString() is what button1_Click looks up with each row's
                        // Level.ToString().
                        treeNode.Nodes.Add(i.ToString(), text + "----" + this.GetNodeCount(recordS));
                    }
                }
                this.treeView1.Nodes.Add(treeNode);
                this.treeView1.ExpandAll();
            }
        }
        protected void OnDrawNode(object sender, DrawTreeNodeEventArgs e)
        {

        }
        /// <summary>
        /// Counts every node below treenode, at any depth, that has an empty back colour (ToArgb
        /// 0), has no "汇总行" in its text, and has a null Tag or a Tag of 0 or 1. Recursion goes into
        /// every child, even one that does not qualify. For example, a non-qualifying parent with
        /// two qualifying children gives 2.
        /// </summary>
        private int GetNodeCount(TreeNode treenode)
        {
            int num = 0;
            foreach (TreeNode treenode2 in treenode.Nodes)
            {
                if (0 == treenode2.BackColor.ToArgb() && treenode2.Text.IndexOf("汇总行") == -1)
                {
                    if (treenode2.Tag == null)
                    {
                        num++;
                    }
                    else if (Convert.ToInt32(treenode2.Tag.ToString()) == 0 || Convert.ToInt32(treenode2.Tag.ToString()) == 1)
                    {
                        num++;
                    }
                }
                num += this.GetNodeCount(treenode2);
            }
            return num;
        }
        /// <summary>
        /// Length of the longest path of qualifying nodes, using the same test as GetNodeCount. A
        /// path A→B gives 2 when both qualify and 1 when A does not.
        /// </summary>
        private int GetNodeMaxCs(TreeNode treenode)
        {
            int num = 0;
            foreach (TreeNode treenode2 in treenode.Nodes)
            {
                int num2 = 0;
                if (0 == treenode2.BackColor.ToArgb() && treenode2.Text.IndexOf("汇总行") == -1)
                {
                    if (treenode2.Tag == null)
                    {
                        num2 = 1;
                    }
                    else if (Convert.ToInt32(treenode2.Tag.ToString()) == 0 || Convert.ToInt32(treenode2.Tag.ToString()) == 1)
                    {
                        num2 = 1;
                    }
                }
                // The result is the deepest chain of qualifying nodes; siblings do not add to it.
                num = Math.Max(num, num2 + this.GetNodeMaxCs(treenode2));
            }
            return num;
        }
        /// <summary>
        /// Asks for a target file and writes the whole export into it; nothing happens unless the
        /// save dialog returns OK.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel文件(*.xls)|*.xls";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                ISheet sheet;
                HSSFWorkbook book;
                CellUtil.createSheetAndBook("当前视图", out sheet, out book);
                // NPOI column widths are in 1/256 of a character, so column 0 becomes very narrow.
                sheet.SetColumnWidth(0, 200);
                List<ColumnInfo> list = new List<ColumnInfo>();
                List<cxTreeListNode> list2 = new List<cxTreeListNode>();
                // list and list2 are passed to RecurNode with the grid's nodes. The rows in list
                // are what the loops below filter and write.
                GetNodeValueHelper.RecurNode(list, this.CurTreeList.Nodes, list2);
                this._maxLevel = GetMaxLevel(list2);
                // Sort reorders nodes by text but keeps their keys, so the level lookup below
                // still finds them.
                this.treeView1.Sort();
                InitHeader(list, sheet, book, this._columns);
                this.treeView1.CheckBoxes = true;
                for (int i = 0; i < list.Count; i++)
                {
                    // A row is exported when its level's node in the list of levels is checked (all rows when its level has no node).
                    TreeNode levelNode = this.treeView1.Nodes.Count == 0 ? null : this.treeView1.Nodes[0].Nodes[list[i].Level.ToString()] ?? this.treeView1.Nodes[0];
                    // An empty treeView1 exports every row. A level with no key under the root
                    // uses the root's own check state.
                    list[i].IsChecked = levelNode == null || levelNode.Checked;
                }
                int depth = GetDepth(list);
                // i is the row's position in the full list, unchecked rows included.
                for (int i = 0; i < list.Count; i++)
                {
                    ColumnInfo nols = list[i];
                    if (nols.IsChecked)
                    {
                        SetTab(sheet, nols, depth + 1, i, book, this._columns);
                    }
                }
                SetColumnWidth(book);
                string a = System.IO.Path.Combine(GlobalViariable.指定汇总比例标准工程工料机名称ENT(""), "Excel导出格式设置.xml");
                // True when _configPath equals either the chosen file name or the default settings
                // path. Otherwise the layout goes beside the exported file.
                if (!(this._configPath != saveFileDialog.FileName) || !(this._configPath != a))
                {
                    CommonUility.SetExcelSheetHeadColInfo(this._configPath, this._columns);
                }
                else
                {
                    string text = CommonUility.RemoveInvalidFileNameChars(saveFileDialog.FileName);
                    // "D:\out\a.xls" gives "D:\out\Excel导出格式设置.xml". Without a backslash,
                    // LastIndexOf is -1 and the bare file name is used.
                    CommonUility.SetExcelSheetHeadColInfo(text.Substring(0, text.LastIndexOf("\\") + 1) + "Excel导出格式设置.xml", this._columns);
                }
                // The success message appears only when SaveExcelBook returns true; the form
                // closes either way.
                if (CommonUility.SaveExcelBook(book, saveFileDialog.FileName))
                {
                    MessageBox.Show("导出Excel文件成功!");
                }
                // button1 also carries DialogResult.OK, so a modally shown form closes after this
                // handler even when the save dialog is cancelled.
                base.Close();
                base.DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// Each call adds a new font and style to the workbook. The header style has a dashed
        /// bottom border, a thin left border and its own fill index.
        /// </summary>
        private ICellStyle getHeadCellStyle(HSSFWorkbook book)
        {
            IFont font = book.CreateFont();
            font.Color = HSSFColor.Black.Index;
            font.FontHeightInPoints = 10.5;
            ICellStyle cellStyle = book.CreateCellStyle();
            cellStyle.SetFont(font);
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;
            cellStyle.FillPattern = FillPattern.SolidForeground;
            cellStyle.FillForegroundColor = 1657;
            cellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.MediumDashed;
            cellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.None;
            cellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.None;
            cellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            return cellStyle;
        }
        /// <summary>
        /// The centre, right and left body styles differ only in horizontal alignment; they share
        /// one fill index and a thin left border.
        /// </summary>
        private ICellStyle getCenterCellStyle(HSSFWorkbook book)
        {
            IFont font = book.CreateFont();
            font.Color = HSSFColor.Black.Index;
            font.FontHeightInPoints = 10.5;
            ICellStyle cellStyle = book.CreateCellStyle();
            cellStyle.SetFont(font);
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;
            cellStyle.FillPattern = FillPattern.SolidForeground;
            cellStyle.FillForegroundColor = 1705;
            cellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.None;
            cellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.None;
            cellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.None;
            cellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            return cellStyle;
        }
        private ICellStyle getRightCellStyle(HSSFWorkbook book)
        {
            IFont font = book.CreateFont();
            font.Color = HSSFColor.Black.Index;
            font.FontHeightInPoints = 10.5;
            ICellStyle cellStyle = book.CreateCellStyle();
            cellStyle.SetFont(font);
            cellStyle.Alignment = HorizontalAlignment.Right;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;
            cellStyle.FillPattern = FillPattern.SolidForeground;
            cellStyle.FillForegroundColor = 1705;
            cellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.None;
            cellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.None;
            cellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.None;
            cellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            return cellStyle;
        }
        private ICellStyle getLeftCellStyle(HSSFWorkbook book)
        {
            IFont font = book.CreateFont();
            font.Color = HSSFColor.Black.Index;
            font.FontHeightInPoints = 10.5;
            ICellStyle cellStyle = book.CreateCellStyle();
            cellStyle.SetFont(font);
            cellStyle.Alignment = HorizontalAlignment.Left;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;
            cellStyle.FillPattern = FillPattern.SolidForeground;
            cellStyle.FillForegroundColor = 1705;
            cellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.None;
            cellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.None;
            cellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.None;
            cellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            return cellStyle;
        }
        /// <summary>
        /// Styles every existing cell of one column from row 2 down to LastRowNum, skipping missing
        /// rows and cells. Recognised column names are handed to SetStyle; other cells get a style
        /// chosen by the row's first cell or by the fill of cell (1,0).
        /// </summary>
        private void SetColStyle(ISheet sheet, int colIndex, string ColName, ICellStyle Centerstyle, ICellStyle Rightstyle, ICellStyle Lefttstyle, MyColumn myColumn)
        {
            // Row 1 and its cell 0 must exist, or this line throws.
            int num = sheet.GetRow(1).GetCell(0).CellStyle.FillForegroundColor;
            for (int i = 2; i <= sheet.LastRowNum; i++)
            {
                if (sheet.GetRow(i) != null)
                {
                    ICell cell = sheet.GetRow(i).GetCell(colIndex);
                    if (cell != null)
                    {
                        string value = cell.ToString() + "";
                        int num2 = 0;
                        string n = (sheet.GetRow(i).GetCell(0) == null) ? "" : sheet.GetRow(i).GetCell(0).ToString();
                        // num2 is always 0 here, so this branch is always taken.
                        if (num2 == 0)
                        {
                            // This test depends only on ColName and _columns, not on the row, so
                            // it picks the same branch for every row.
                            if (this._columns.Exists((MyColumn x) => x.TextAlign == ColName))
                            {
                                num2 = this.SetStyle(myColumn, cell, value);
                            }
                            else if (ColName == "数量" || ColName == "数量(含损耗)" || ColName == "工程量" || ColName == "定额消耗量" || ColName == "工日(定额含量)" || ColName == "招标数量" || ColName == "定额含量")
                            {
                                num2 = this.SetStyle(myColumn, cell, value);
                            }
                            else if (ColName == "市场信息价" || ColName == "市场价" || ColName == "整理前单价" || ColName == "市场单价" || ColName == "报审单价" || ColName == "工料机报价" || ColName == "整理后报价" || ColName == "定额基价" || ColName == "整理后全费单价" || ColName == "乙方费率(比武价)" || ColName == "主材预算价（除税）" || ColName == "主材预算价（含税）" || ColName == "设备预算价（除税）" || ColName == "设备预算价（含税）" || ColName == "除甲供主材预算价（含税）")
                            {
                                num2 = this.SetStyle(myColumn, cell, value);
                            }
                            else if (ColName == "市场总价" || ColName == "金额合计" || ColName == "市场合价" || ColName == "金额[市场价]" || ColName == "金额[报审单价]" || ColName == "金额[整理后报价]" || ColName == "金额[工料机预算价]" || ColName == "工日效果" || ColName == "金额[市场人工费]" || ColName == "金额[市场机械费]" || ColName == "金额[市场主材费]" || ColName == "金额[市场辅材费]" || ColName == "金额" || ColName == "汇总预算价（含税）" || ColName == "汇总预算价（除税）")
                            {
                                num2 = this.SetStyle(myColumn, cell, value);
                            }
                            else if (ColName == "工时成本" || ColName == "费率")
                            {
                                num2 = this.SetStyle(myColumn, cell, value);
                            }
                            else if (n.IndexOf("LYF") != -1)
                            {
                                cell.CellStyle = Lefttstyle;
                                sheet.GetRow(i).Height = 16;
                            }
                            else if (n == "1")
                            {
                                cell.CellStyle = Lefttstyle;
                                sheet.GetRow(i).Height = 16;
                            }
                            else if (num == 51 || num == 50)
                            {
                                cell.CellStyle = Centerstyle;
                                sheet.GetRow(i).Height = 16;
                            }
                            else
                            {
                                cell.CellStyle = Centerstyle;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fills _columns and _configPath. XDocument.Load throws if the settings file is missing or
        /// malformed.
        /// </summary>
        private void InitConfig()
        {
            this._configPath = System.IO.Path.Combine(GlobalViariable.指定汇总比例标准工程工料机名称ENT(""), "Excel导出格式设置.xml");
            XDocument xDocument = XDocument.Load(this._configPath);
            XElement currentExcelSheetHeadColInfo = CommonUility.GetCurrentExcelSheetHeadColInfo(CommonUility.WorkType12.ToString(), xDocument);
            // The delegates are declared before being assigned so their bodies can call themselves
            // recursively.
            Action<List<MyColumn>, IEnumerable<XElement>> action = null;
            Action<TreeNodeCollection, TreeListBandCollection, List<MyColumn>> action3 = null;
            this._columns = new List<MyColumn>();
            if (currentExcelSheetHeadColInfo != null)
            {
                if (action == null)
                {
                    action = delegate (List<MyColumn> columns, IEnumerable<XElement> elements)
                    {
                        foreach (XElement current in elements)
                        {
                            MyColumn myColumn = new MyColumn();
                            // Every element needs a Name attribute, or .Value throws; the other
                            // attributes are optional.
                            myColumn.Name = current.Attribute("Name").Value;
                            if (current.Attribute("ColunmAlign") != null)
                            {
                                myColumn.ColunmAlign = current.Attribute("ColunmAlign").Value;
                            }
                            if (current.Attribute("TextAlign") != null)
                            {
                                myColumn.TextAlign = current.Attribute("TextAlign").Value;
                            }
                            if (current.Attribute("CannotEdit") != null)
                            {
                                // The comparison is case-sensitive, so only "True" sets the flag.
                                myColumn.CannotEdit = (current.Attribute("CannotEdit").Value == "True");
                            }
                            columns.Add(myColumn);
                            // Child elements become nested columns, mirroring the XML nesting.
                            action(myColumn.Columns, current.Elements());
                        }
                    };
                }
                action(this._columns, currentExcelSheetHeadColInfo.Elements());
                return;
            }
            if (action3 == null)
            {
                // Bands with children become group columns and are walked recursively. A leaf band
                // is kept only if some grid column has the same caption.
                action3 = delegate (TreeNodeCollection nodes, TreeListBandCollection bands, List<MyColumn> columnConifgs)
                {
                    foreach (TreeListBand treeListBand in bands)
                    {
                        if (treeListBand.Children != null && treeListBand.Children.Count > 0)
                        {
                            MyColumn item = new MyColumn
                            {
                                Name = treeListBand.Caption
                            };
                            columnConifgs.Add(item);
                            action3(nodes, treeListBand.Children, item.Columns);
                        }
                        else if (this.curTreeList.Columns.Any((TreeListColumn x) => treeListBand.Caption == x.Caption))
                        {
                            MyColumn item2 = new MyColumn
                            {
                                Name = treeListBand.Caption,
                                TextAlign = "",
                                ColunmAlign = "居中",
                                CannotEdit = false
                            };
                            columnConifgs.Add(item2);
                        }
                    }
                };
            }
            // Walks from the first band's children, so the grid needs at least one band.
            action3(this.treeView1.Nodes, this.curTreeList.Bands[0].Children, this._columns);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out the tree of levels above a bottom panel holding the single export button.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.treeView1 = new TreeView();
            this.panel1 = new Panel();
            this.button1 = new Button();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.groupBox1.Controls.Add(this.treeView1);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(416, 630);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.treeView1.CheckBoxes = true;
            this.treeView1.Dock = DockStyle.Fill;
            this.treeView1.ForeColor = Color.Black;
            this.treeView1.Location = new Point(3, 17);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new Size(410, 568);
            this.treeView1.TabIndex = 1;
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(3, 585);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(410, 42);
            this.panel1.TabIndex = 0;
            this.button1.AutoSize = true;
            this.button1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new Point(151, 7);
            this.button1.Name = "button1";
            this.button1.Size = new Size(103, 27);
            this.button1.TabIndex = 0;
            this.button1.Text = "选择保存路径";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(416, 630);
            base.Controls.Add(this.groupBox1);
            base.MinimizeBox = false;
            base.Name = "导出ExcelForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "导出Excel";
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// One node of the export column tree. Name is the caption; Columns holds child columns for
        /// grouped headers.
        /// </summary>
        internal class MyColumn
        {
            public MyColumn()
            {
                // Starting with an empty list lets InitConfig add children without null checks.
                this.Columns = new List<MyColumn>();
            }

            public string Name { get; set; }

            public string ColunmAlign { get; set; }

            public string TextAlign { get; set; }

            public bool CannotEdit { get; set; }

            public List<MyColumn> Columns { get; set; }
        }
    }
}
