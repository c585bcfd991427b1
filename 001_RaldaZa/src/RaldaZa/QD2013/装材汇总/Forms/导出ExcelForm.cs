/*
 * Lets the user tick nodes in a check-box tree and writes a styled .xlsx whose rows follow the
 * checked nodes and whose column styles come from the tree list's layout config. Init calls
 * InitConfig, which parses the DefaultConfig XML into _columns, and then measures the tree to set
 * _maxLevel. On the save button, button1_Click asks for a file name and writes one header row per
 * checked top-level node, plus one extra row per non-matching checked child and column. Each new
 * cell copies the alignment of the cell directly above it. When a node's text equals a column
 * caption, SetColStyle gives that sheet column a number format taken from the tree-list column's
 * spin editor, and sets the same alignment on the live tree-list column. CurTreeList must be set
 * before Init, and the export loop reads _columns, which stays null until Init has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.Utils;

using RaldaZa.UIControl;

using NPOI.HSSF.Util;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;

using BorderStyle = NPOI.SS.UserModel.BorderStyle;
using HorizontalAlignment = NPOI.SS.UserModel.HorizontalAlignment;


namespace RaldaZa.QD2013.装材汇总.Forms
{
    /// <summary>
    /// Lets the user pick which columns to keep and writes a styled .xlsx. CurTreeList must be set
    /// before Init, since InitConfig reads its config path.
    /// </summary>
    public class 导出ExcelForm : Form
    {
        /// <summary>
        /// InitializeComponent adds no tree nodes, and _columns stays null until Init runs
        /// InitConfig.
        /// </summary>
        public 导出ExcelForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The tree list being exported. InitConfig reads its ConfigPath, and SetColStyle looks up
        /// its columns by caption and changes their on-screen alignment.
        /// </summary>
        public cxTreeList CurTreeList
        {
            get;
            set;
        }
        /// <summary>
        /// Set by Init from the tree's shape: 1 when the largest leaf count equals the largest
        /// GetNodeMaxCs result, otherwise half that result plus one.
        /// </summary>
        int _maxLevel;
        /// <summary>
        /// Full path of the DefaultConfig layout file, built by InitConfig even when no file exists
        /// there.
        /// </summary>
        string _configPath;
        /// <summary>
        /// Top-level columns from the first Band of the config, in file order. The export uses the
        /// list index as the sheet column index, so sheet column 0 is the first Column element.
        /// </summary>
        List<MyColumn> _columns;
        /// <summary>
        /// One column from the layout config. Columns holds the nested band columns.
        /// </summary>
        internal class MyColumn
        {
            public MyColumn()
            {
            }
            /// <summary>
            /// Caption text from the config. The export compares it with node text, and SetColStyle
            /// compares it with tree-list captions.
            /// </summary>
            public string Name
            {
                get;
                set;
            }
            /// <summary>
            /// "Right", "Left" or empty, derived from TextAlign in InitConfig; SetColStyle treats
            /// empty and any other value as centred.
            /// </summary>
            public string ColunmAlign
            {
                get;
                set;
            }
            /// <summary>
            /// Raw value of the last child of AppearanceCell/TextOptions, or "Near" when
            /// TextOptions is missing.
            /// </summary>
            public string TextAlign
            {
                get;
                set;
            }
            /// <summary>
            /// Never null for columns built by InitConfig, which assigns a new list to each one.
            /// </summary>
            public List<MyColumn> Columns
            {
                get;
                set;
            }
        }

        /// <summary>
        /// The config is read first, then the top-level nodes are scanned. The two maxima are taken
        /// independently, so they may come from different nodes.
        /// </summary>
        public void Init()
        {
            this.InitConfig();
            // Both counts start at 1, so an empty tree gives equal counts and _maxLevel 1.
            int nodeCount = 1;
            int nodeMaxCs = 1;

            foreach (TreeNode item in treeView1.Nodes)
            {
                //获取当前加载树的节点及子节点数
                int node_count = GetNodeCount(item);
                //获取当前加载树节点及子节点最大层级数
                int node_maxCs = GetNodeMaxCs(item);
                if (node_count > nodeCount)
                {
                    nodeCount = node_count;
                }
                if (node_maxCs > nodeMaxCs)
                {
                    nodeMaxCs = node_maxCs;
                }
            }
            // Example: one node with two children that each hold one leaf gives a leaf count of 2
            // and a GetNodeMaxCs result of 3. These differ, so _maxLevel becomes 3/2+1 = 2.
            if (nodeCount == nodeMaxCs)
            {
                _maxLevel = 1;
            }
            else
            {
                // Integer division: nodeMaxCs 5 gives 5/2+1 = 3.
                _maxLevel = nodeMaxCs /2 + 1;
            }
            // Replaces the designer's MenuText background with an opaque light gray (240, 240,
            // 240) and removes the tree's border.
            treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            treeView1.BackColor = Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0);
        }
 
        /// <summary>
        /// Counts the leaves below the node, or 1 for a leaf itself. A node with one leaf child and
        /// one child holding two leaves gives 3.
        /// </summary>
        private int GetNodeCount(TreeNode treenode)
        {
            int i;
            Action<TreeNode> action = null;
            int treenodeCount;

            if (treenode.Nodes.Count == 0)
                treenodeCount = 1;
            else
            {
                // i is captured by the delegate, so every recursive call adds to the same counter.
                i = 0;
                if (action == null)
                {
                    // The delegate calls itself through the captured variable action, which
                    // already holds the delegate by the time it first runs, so it recurses to any
                    // depth.
                    action = delegate (TreeNode node)
                    {
                        if (node.Nodes.Count == 0)
                            i++;
                        else
                            node.Nodes.Cast<TreeNode>().ToList().ForEach(action);
                    };
                }
                // Only the children are walked, so the node itself never counts; a node with one
                // leaf child gives 1.
                treenode.Nodes.Cast<TreeNode>().ToList().ForEach(action); //树节点及子节点数
                treenodeCount = i;
            }
            return treenodeCount;

        }
        /// <summary>
        /// Returns 1 plus the number of direct children that have children of their own; the value
        /// of the inner call is discarded. With children A and C that have children and a leaf B,
        /// the result is 3.
        /// </summary>
        private int GetNodeMaxCs(TreeNode treenode)
        {
            int i;
            Action<TreeNode> action = null;
            int treeMaxCsCount;
            if (treenode.Nodes.Count == 0)
                treeMaxCsCount = 1;
            else
            {
                // The count starts at 1 for the node itself.
                i = 1;
                if (action == null)
                {
                    action = delegate (TreeNode node)
                    {
                        if (node.Nodes.Count != 0)
                        {
                            GetNodeMaxCs(node);
                            i++;
                        }
                    };
                }
                treenode.Nodes.Cast<TreeNode>().ToList().ForEach(action);
                treeMaxCsCount = i;
            }
            return treeMaxCsCount;
        
        
        }
        /// <summary>
        /// Runs the whole export on the UI thread. A cancelled dialog leaves the form open and
        /// writes nothing.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // Default name offered in the dialog. No filter or default extension is set on the
            // dialog.
            saveFileDialog.FileName = "计算结果报表";

            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;
            // The three alignment styles are made once and shared by all cells. SetColStyle
            // gives each numeric column its own copy of the right or centre style, with that
            // column's format, as the column's default style.
            XSSFWorkbook book = new XSSFWorkbook();

            ICellStyle Centerstyle = getCenterCellStyle(book);
            ICellStyle Rightstyle = getRightCellStyle(book);
            ICellStyle Lefttstyle = getLeftCellStyle(book);




            var sheet = book.CreateSheet("Sheet1");
            var HeadCellStyle = getHeadCellStyle(book);
            //循环树的每个节点，生成每行树
            int rowIndex = 0;
            // One header row per checked top-level node. rowIndex is shared and only increases, so rows
            // are created at consecutive indexes.
            treeView1.Nodes.Cast<TreeNode>().ToList().ForEach(delegate (TreeNode node)
            {
                if (!node.Checked) return;
                // The header row gets HeadCellStyle as its row style and a 35 pt height. Cells
                // created in it later get their own styles.
                var rows = sheet.CreateRow(rowIndex++);
                rows.RowStyle = HeadCellStyle;
                rows.HeightInPoints =   35;

                // Each entry in _columns is tested against this node and its checked descendants
                // up to two levels down; deeper nodes are never looked at.
                for (int colIndex = 0; colIndex < _columns.Count; colIndex++)
                {
                    // A column whose caption matches the node text gets its number format and
                    // on-screen alignment from SetColStyle.
                    if (node.Text == _columns[colIndex].Name)
                    {

                        SetColStyle(sheet, colIndex, _columns[colIndex].Name, Centerstyle, Rightstyle, Lefttstyle, _columns[colIndex]);

                    }
                    else
                    {
                        // Example: node A is checked, and its checked children x and y match none
                        // of 3 columns. A takes row 0, x and y add rows 1–2 for column 0, 3–4 for
                        // column 1 and 5–6 for column 2, and the next checked top-level node
                        // starts at row 7.
                        if (node.Nodes.Count > 0)
                        {
                            // Unchecked children are skipped, so a parent whose children are all
                            // unchecked adds no cells for this column.
                            foreach (TreeNode childNode in node.Nodes)
                            {
                                if (!childNode.Checked) continue;
                                if (childNode.Text == _columns[colIndex].Name)
                                {
                                    SetColStyle(sheet, colIndex, _columns[colIndex].Name, Centerstyle, Rightstyle, Lefttstyle, _columns[colIndex]);
                                    // Grandchildren are visited only under a child whose text
                                    // matched this column.
                                    if (childNode.Nodes.Count > 0)
                                    {

                                        foreach (TreeNode childNode2 in childNode.Nodes)
                                        {
                                            if (!childNode2.Checked) continue;
                                            if (childNode2.Text == _columns[colIndex].Name)
                                            {
                                                SetColStyle(sheet, colIndex, _columns[colIndex].Name, Centerstyle, Rightstyle, Lefttstyle, _columns[colIndex]);
                                            }
                                            else
                                            {
                                                // A new cell copies the alignment of the cell
                                                // directly above it in the same column, falling back
                                                // to centre.
                                                var ss = rows.CreateCell(colIndex);
                                                // The first row has no row above it, hence the null
                                                // checks before reading it.
                                                if (sheet.GetRow(rows.RowNum - 1) != null && sheet.GetRow(rows.RowNum - 1).GetCell(colIndex) != null)
                                                {
                                                    if (sheet.GetRow(rows.RowNum - 1).GetCell(colIndex).CellStyle.Alignment == HorizontalAlignment.Right)
                                                    {
                                                        ss.CellStyle = Rightstyle;
                                                    }
                                                    else if (sheet.GetRow(rows.RowNum - 1).GetCell(colIndex).CellStyle.Alignment == HorizontalAlignment.Left)
                                                    {
                                                        ss.CellStyle = Lefttstyle;
                                                    }
                                                    else
                                                    {
                                                        ss.CellStyle = Centerstyle;
                                                    }
                                                }
                                                else
                                                {
                                                    ss.CellStyle = Centerstyle;
                                                }
                                            }
                                        }

                                    }
                                }
                                else
                                {
                                    // Each non-matching child adds a fresh row, so the sheet grows
                                    // by one row per child and column.
                                    var childRows = sheet.CreateRow(rowIndex++);
                                    // Child rows get the header row style but keep the default
                                    // height, unlike the 35 pt top-level rows. Each child row gets
                                    // a cell only at the current column.
                                    childRows.RowStyle = HeadCellStyle;
                                    var ss = childRows.CreateCell(colIndex);

                                    // Rows exist at every lower index, so the row above is
                                    // present; only its cell may be missing.
                                    if (sheet.GetRow(childRows.RowNum - 1).GetCell(colIndex) != null)
                                    {
                                        if (sheet.GetRow(childRows.RowNum - 1).GetCell(colIndex).CellStyle.Alignment == HorizontalAlignment.Right)
                                        {
                                            ss.CellStyle = Rightstyle;
                                        }
                                        else if (sheet.GetRow(childRows.RowNum - 1).GetCell(colIndex).CellStyle.Alignment == HorizontalAlignment.Left)
                                        {
                                            ss.CellStyle = Lefttstyle;
                                        }
                                        else
                                        {
                                            ss.CellStyle = Centerstyle;
                                        }
                                    }
                                    else
                                    {
                                        ss.CellStyle = Centerstyle;
                                    }
                                }
                            }

                        }
                        else
                        {
                            // A childless node that does not match this column gets a cell in its
                            // own header row.
                            var ss = rows.CreateCell(colIndex);
                            if (sheet.GetRow(rows.RowNum - 1) != null && sheet.GetRow(rows.RowNum - 1).GetCell(colIndex) != null)
                            {
                                if (sheet.GetRow(rows.RowNum - 1).GetCell(colIndex).CellStyle.Alignment == HorizontalAlignment.Right)
                                {
                                    ss.CellStyle = Rightstyle;
                                }
                                else if (sheet.GetRow(rows.RowNum - 1).GetCell(colIndex).CellStyle.Alignment == HorizontalAlignment.Left)
                                {
                                    ss.CellStyle = Lefttstyle;
                                }
                                else
                                {
                                    ss.CellStyle = Centerstyle;
                                }
                            }
                            else
                            {
                                ss.CellStyle = Centerstyle;
                            }
                        }
                    }
                }
            });
            // ".xlsx" is appended to the chosen name exactly as typed.
            FileStream UStream1 = File.Create(saveFileDialog.FileName + ".xlsx");
            // Write serializes the whole workbook into the stream, which is closed right after.
            book.Write(UStream1);
            UStream1.Close();
            // Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Header style. It has the same settings as the centre style but is a separate object, so
        /// formats set on the centre style do not reach header rows.
        /// </summary>
        private ICellStyle getHeadCellStyle(XSSFWorkbook book)
        {
            var style = book.CreateCellStyle();
            style.VerticalAlignment = VerticalAlignment.Center;
            style.Alignment = HorizontalAlignment.Center;
            style.BorderBottom = BorderStyle.Thin;
            style.BorderLeft = BorderStyle.Thin;
            style.BorderRight = BorderStyle.Thin;
            style.BorderTop = BorderStyle.Thin;


            // Each style method creates its own font, so the workbook gets four identical font
            // records.
            var font = book.CreateFont();
            font.FontName = "微软雅黑";
            font.Color = HSSFColor.Black.Index;
            // FontHeight is in twentieths of a point: 10 * 20 = 200, a 10 pt font.
            font.FontHeight = (short)(10 * 20);

            style.SetFont(font);
            return style;
        }
        /// <summary>
        /// Fallback style for cells: used when the cell above is centred or missing, and cloned by
        /// SetColStyle for centred numeric columns.
        /// </summary>
        private ICellStyle getCenterCellStyle(XSSFWorkbook book)
        {
            var style = book.CreateCellStyle();
            style.VerticalAlignment = VerticalAlignment.Center;
            style.Alignment = HorizontalAlignment.Center;
            style.BorderBottom = BorderStyle.Thin;
            style.BorderLeft = BorderStyle.Thin;
            style.BorderRight = BorderStyle.Thin;
            style.BorderTop = BorderStyle.Thin;

            var font = book.CreateFont();
            font.FontName = "微软雅黑";
            font.Color = HSSFColor.Black.Index;
            font.FontHeight = (short)(10 * 20);

            style.SetFont(font);
            return style;
        }
        /// <summary>
        /// Used for cells that sit under a right-aligned cell, and cloned by SetColStyle for
        /// Far-aligned numeric columns.
        /// </summary>
        private ICellStyle getRightCellStyle(XSSFWorkbook book)
        {
            var style = book.CreateCellStyle();
            style.VerticalAlignment = VerticalAlignment.Center;
            style.Alignment = HorizontalAlignment.Right;
            style.BorderBottom = BorderStyle.Thin;
            style.BorderLeft = BorderStyle.Thin;
            style.BorderRight = BorderStyle.Thin;
            style.BorderTop = BorderStyle.Thin;

            var font = book.CreateFont();
            font.FontName = "微软雅黑";
            font.Color = HSSFColor.Black.Index;
            font.FontHeight = (short)(10 * 20);

            style.SetFont(font);

            return style;
        }
        /// <summary>
        /// Used only when the cell above is left-aligned. SetColStyle never clones it, so
        /// left-aligned columns get no number format.
        /// </summary>
        private ICellStyle getLeftCellStyle(XSSFWorkbook book)
        {
            var style = book.CreateCellStyle();
            style.VerticalAlignment = VerticalAlignment.Center;
            style.Alignment = HorizontalAlignment.Left;
            style.BorderBottom = BorderStyle.Thin;
            style.BorderLeft = BorderStyle.Thin;
            style.BorderRight = BorderStyle.Thin;
            style.BorderTop = BorderStyle.Thin;

            var font = book.CreateFont();
            font.FontName = "微软雅黑";
            font.Color = HSSFColor.Black.Index;
            font.FontHeight = (short)(10 * 20);

            style.SetFont(font);

            return style;
        }

        /// <summary>
        /// Also changes the live tree list's alignment for this column. Every tree-list column must
        /// be a LevelColumn and one must carry ColName as its caption; otherwise the cast or the
        /// null column throws.
        /// </summary>
        private void SetColStyle(ISheet sheet, int colIndex, string ColName, ICellStyle Centerstyle, ICellStyle Rightstyle, ICellStyle Lefttstyle, MyColumn myColumn)
        {

            // The caption match is exact and case-sensitive; if two columns share a caption, the
            // first one wins.
            TreeListColumn column = CurTreeList.GetTreeList().Columns.Cast<TreeListColumn>().FirstOrDefault(x => x.Caption == ColName);

            // InitConfig derives ColunmAlign from the column's TextAlign: Far gives Right, Near
            // gives Left, anything else takes the centred branch.
            if (myColumn.ColunmAlign == "Right")
            {
                // Only spin editors with a numeric display format produce a column style. Other
                // editors leave the sheet column without a default style but still get the
                // alignment change below.
                if (column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit)
                {
                    DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit iSpinEdit = column.ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit;
                    if (iSpinEdit.DisplayFormat.FormatType == FormatType.Numeric)
                    {
                        // A display precision of 2 gives the format "####.00".
                        ICellStyle colStyle = sheet.Workbook.CreateCellStyle();
                        colStyle.CloneStyleFrom(Rightstyle);
                        colStyle.DataFormat = sheet.Workbook.CreateDataFormat().GetFormat("####." + new string('0', iSpinEdit.DisplayFormat.Precision));
                        // The default style covers the whole sheet column. Calling SetColStyle
                        // again for the same column replaces it with a fresh copy.
                        sheet.SetDefaultColumnStyle(colIndex, colStyle);
                    }
                }

                // This changes the on-screen tree list as well, and nothing here restores the
                // earlier alignment.
                column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            }
            else if (myColumn.ColunmAlign == "Left")
            {
                column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            }
            else
            {
                if (column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit)
                {
                    DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit iSpinEdit = column.ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit;
                    if (iSpinEdit.DisplayFormat.FormatType == FormatType.Numeric)
                    {
                        ICellStyle colStyle = sheet.Workbook.CreateCellStyle();
                        colStyle.CloneStyleFrom(Centerstyle);
                        colStyle.DataFormat = sheet.Workbook.CreateDataFormat().GetFormat("####." + new string('0', iSpinEdit.DisplayFormat.Precision));
                        sheet.SetDefaultColumnStyle(colIndex, colStyle);
                    }
                }
                column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            }
        }
        private void InitConfig()
        {
            // _columns is replaced on every call, so calling Init twice does not duplicate
            // columns.
            _columns = new List<MyColumn>();
            // Reads the default layout next to the calling assembly, found by turning "UserConfig"
            // into "DefaultConfig" in the tree list's path. When the file is absent, _columns
            // stays empty and the export adds no cells.
            _configPath = Path.Combine(Path.GetDirectoryName(Assembly.GetCallingAssembly().Location), CurTreeList.ConfigPath.Replace("UserConfig", "DefaultConfig"));

            if (File.Exists(_configPath))
            {
                Action<List<MyColumn>, IEnumerable<XElement>> action = null;
                // Load throws on malformed XML, and with no catch here the exception propagates
                // out of Init.
                XDocument parent = XDocument.Load(_configPath);
                //解析配置文件
                using (StringReader sr = new StringReader(parent.ToString()))
                {
                    // The loaded document is written back to text and parsed again into xDocument,
                    // which is what the column walk reads.
                    XDocument xDocument = XDocument.Load(sr);
                    if (action == null)
                    {
                        // The walk calls itself through action for nested Columns, so nesting of
                        // any depth is read.
                        action = delegate (List<MyColumn> columns, IEnumerable<XElement> elements)
                        {
                            // Only elements named Column are taken; any other children of the Band
                            // or of a Columns element are ignored.
                            IEnumerable<XElement> cols = from e in elements where e.Name == "Column" select e;
                            foreach (var col in cols)
                            {
                                // Each Column element needs Visible and Caption. ColumnEdit is
                                // read only when Visible is FALSE.
                                if (col.Element("Visible").Value.ToUpper() == "FALSE" && col.Element("ColumnEdit").Value == "RepositoryItemButtonEdit" && col.Name == "ColumnRight")
                                {
                                    continue;
                                }

                                // ColunmAlign starts empty and is filled in once TextAlign is
                                // known.
                                MyColumn myColumn = new MyColumn()
                                {
                                    Name = col.Element("Caption").Value,
                                    ColunmAlign = "",
                                    Columns = new List<MyColumn>()
                                };

                                // AppearanceCell is required. A missing TextOptions means "Near",
                                // and if it has several child options the last value wins.
                                XElement element = col.Element("AppearanceCell").Element("TextOptions");
                                if (element == null)
                                {
                                    myColumn.TextAlign = "Near";
                                }
                                else
                                {
                                    foreach (var p in element.Elements())
                                    {
                                        myColumn.TextAlign = p.Value;
                                    }
                                }

                                myColumn.ColunmAlign = myColumn.TextAlign == "Far" ? "Right" : myColumn.TextAlign == "Near" ? "Left" : "";
                                // The parent is added before its nested columns are read, so list
                                // order matches file order.
                                columns.Add(myColumn);
                                var cs = from c in col.Elements("Columns").Elements("Column") select c;
                                if (cs.Count() > 0)
                                {
                                    // Nested columns go into the parent's Columns list, not
                                    // _columns. The export loop matches only against top-level
                                    // columns.
                                    action(myColumn.Columns, cs);
                                }
                            }
                        };
                    }
                    // Expected layout: ConfigRoot/Columns/Band with Column children.
                    action(_columns, xDocument.Element("ConfigRoot").Element("Columns").Element("Band").Elements());
                }
            }
        }



        /// <summary>
        /// Releases the designer's component container when disposing, then lets the base form
        /// dispose.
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
        /// Designer layout: the tree view sits at the top of the group box with check boxes on, and
        /// their Checked states drive the export. The bottom panel holds the save button wired to
        /// button1_Click, and with StartPosition Manual the form opens at its Location.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.treeView1);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(380, 501);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "请选择保留列";
            // 
            // treeView1
            // 
            this.treeView1.BackColor = System.Drawing.SystemColors.MenuText;
            this.treeView1.CheckBoxes = true;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.treeView1.Location = new System.Drawing.Point(3, 17);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(374, 442);
            this.treeView1.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 464);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(374, 34);
            this.panel1.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("微软雅黑", 9F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic) | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button1.Location = new System.Drawing.Point(273, 5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 21);
            this.button1.TabIndex = 0;
            this.button1.Text = "保存为标准表";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // 导出ExcelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.BackColor = System.Drawing.SystemColors.HotTrack;
            this.ClientSize = new System.Drawing.Size(380, 501);
            this.Controls.Add(this.groupBox1);
            this.MinimumSize = new System.Drawing.Size(380, 500);
            this.Name = "导出ExcelForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "导出Excel";
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// The check-box tree. Its top-level nodes, their children and grandchildren are matched
        /// against column captions during export.
        /// </summary>
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button1;
    }
}
