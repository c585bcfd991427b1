/*
 * Shows one summarized material (a ClHzItem) as a tree: the root row is the material, and each
 * child row is an item that consumes it. The same rows can be written to an .xls sheet with NPOI.
 * Band reads _selectItem and the workspace catalogs to build the rows, and DoGetNodeValue turns
 * each row's XmItem into cell text. An export runs btnExportExcel_Click → ExportExcel_Click →
 * ExportExcel → SaveSearchData, which builds styles on a fresh _workbook and then writes the
 * title, the header and one row per tree item. IsExistLock guards the export. WndProc and SetSize
 * handle window dragging, the category editor and the header layout, and the static _form lets
 * GetInstance find the open window.
 */
using RaldaZa.QD2013.Interface;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.UIControl;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// Borderless window that lists the bill or norm item and sub-items behind one summarized
    /// material and exports them to an .xls file.
    /// </summary>
    public class HzclXgdeForm : Form
    {
        /// <summary>
        /// 0 before any press, 1 after WM_LBUTTONDOWN, and 2 after WM_LBUTTONUP or after the 161
        /// branch in WndProc has run. WndProc tests cells or starts a move only while it is 1.
        /// </summary>
        private int _mouseState;
        #region property
        /// <summary>
        /// Imported from user32 so WndProc can send a caption-drag message to the form's own
        /// handle. The return value is ignored.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// Called just before that message is sent, so the current mouse capture ends first.
        /// </summary>
        [DllImportAttribute("user32.dll", EntryPoint = "ReleaseCapture")]
        private static extern bool ReleaseCapture();

        //当前材料
        private ClHzItem _selectItem;

        //工作空间
        private IDocumentWorkspace _documentWorkspace;

        //当前窗口的catalog
        private GcCatalog _hzCatalog;

        /// <summary>
        /// Only one window is tracked. Each constructor call overwrites this field, and close or
        /// dispose clears it, so GetInstance returns null when no window is open.
        /// </summary>
        private static HzclXgdeForm _form;

        /// <summary>
        /// Set while an export runs, so a second click on the export button is ignored. Each return
        /// path of the export clears it.
        /// </summary>
        private bool _isExistLock;

        /// <summary>
        /// Replaced on every ExportExcel call, and SetCellStyle creates every font and style from
        /// it. Each style field below therefore belongs to the latest workbook only, and NPOI
        /// rejects a style applied to a cell of another workbook.
        /// </summary>
        private IWorkbook _workbook;
        /// <summary>
        /// These fifteen style fields stay null until GetCellStyle runs. SaveSearchData calls it at
        /// the start of every export.
        /// </summary>
        private ICellStyle CellStyle_FirstRow;
        private ICellStyle CellStyle_TableHeard;
        private ICellStyle CellStyle_fxgcXH;
        private ICellStyle CellStyle_fxgcBM;
        private ICellStyle CellStyle_fxgcMC;
        private ICellStyle CellStyle_fxgcDW;
        private ICellStyle CellStyle_fxgcSLCLYLCDJ;
        private ICellStyle CellStyle_qdXHBMMC;
        private ICellStyle CellStyle_qdDW;
        private ICellStyle CellStyle_qdSLDJHJ;
        private ICellStyle CellStyle_deXHBMMC;
        private ICellStyle CellStyle_deDW;
        private ICellStyle CellStyle_deSLDJHJ;
        private ICellStyle CellStyle_BottomHJ;
        private ICellStyle CellStyle_BottomSLDJHJ;

        /// <summary>
        /// Starts at 0, so the first SizeChanged always lays out the header panels.
        /// </summary>
        private int hzclWindowWidth
        { get; set; }
        #endregion
        public HzclXgdeForm()
        {
            InitializeComponent();
            _form = this;
        }

        /// <summary>
        /// Must be set before Band and before any export. Band builds the root row from it, and
        /// ExportExcel names the folder and file after its MC, which must not be null because
        /// ReplaceHalfAngle reads its Length.
        /// </summary>
        public ClHzItem SelectItem
        {
            get { return _selectItem; }
            set { _selectItem = value; }
        }

        /// <summary>
        /// Band reads Document from this workspace. The double-click handler uses it only when it
        /// is a DocumentWorkspace.
        /// </summary>
        public IDocumentWorkspace DocumentWorkspace
        {
            set
            {
                _documentWorkspace = value;
            }
            get
            {
                return _documentWorkspace;
            }
        }

        public GcCatalog HzCatalog
        {
            set
            {
                _hzCatalog = value;
            }
            get
            {
                return _hzCatalog;
            }
        }

        #region 自定义方法
        /// <summary>
        /// Fills the category drop-down and the tree for _selectItem. SelectItem and
        /// DocumentWorkspace must be set first. The tree gets one root for the bill or norm item,
        /// with its sub-items as children, or one built child when there are none. If no item
        /// record is found, a single empty root is added.
        /// </summary>
        public void Band()
        {
            // GetNodeValue is assigned rather than added with +=, so a second Band call still
            // leaves a single provider. ClearNodes then drops the rows from an earlier call.
            treeListHzclXgde.GetNodeValue = DoGetNodeValue;
            treeListHzclXgde.ClearNodes();
            // The categories offered are the names of the project's sub-item works (分项工程),
            // appended to cmbLB without clearing it.
            this._documentWorkspace.Document.ForEachCatalogs<Fxgc>(fx => this.cmbLB.Items.Add(fx.Name), true, false);
            // The root stands for the material, its 工程量 column showing the material's summarized
            // quantity; each item using the material is a child with the material's consumption in
            // it (line quantity × item quantity) and the sub-item work it lies in.
            XmItem xmItem = new XgdeXmItem { BH = _selectItem.BH, MC = _selectItem.MC, UNITS_ID = _selectItem.DW, SL = _selectItem.SL };
            // A null parent makes this the single root, and every row added in the loop hangs
            // directly under it.
            TreeListNode node = treeListHzclXgde.AddNode(xmItem, null);
            treeListHzclXgde.SelectNode(node);
            try
            {
                foreach (HLItem hl in _selectItem.hlItems)
                {
                    // Each HLItem is walked up to the XmItem that holds it. A line with no such
                    // ancestor adds no row, and two lines under the same owner add two rows with
                    // the same code. For example, hl.SL 0.5 under an owner with SL 20 gives CLYL
                    // 0.5 × 20 = 10.
                    XmItem owner = hl.ReversalParent<XmItem>(false);
                    if (owner == null)
                        continue;
                    // The sub-item work is looked up from the owner, not from the line. When none
                    // is found, FXGC_MC is an empty string.
                    Fxgc fxgc = owner.ReversalParent<Fxgc>(false);
                    // The row copies the owner's values into a new XgdeXmItem instead of holding
                    // the owner itself. Later edits made in this window therefore change only this
                    // copy.
                    XmItem xmchild = new XgdeXmItem
                    {
                        BH = owner.BH,
                        MC = owner.MC,
                        UNITS_ID = owner.DW,
                        SL = owner.SL,
                        CLYL = hl.SL * owner.SL,
                        FXGC_MC = fxgc == null ? string.Empty : fxgc.Name
                    };
                    treeListHzclXgde.AddNode(xmchild, node);
                }
            }
            catch (Exception ex)
            {
                // If loading the children fails, the error is reported and the root stays in
                // the tree.
                MessageBox.Show(ex.Message, "提示");
            }
            // This runs after the try block as well, so the root is focused and expanded even when
            // the loop stopped early on an exception.
            treeListHzclXgde.FocusedNode = node;
            treeListHzclXgde.FocusedNode.ExpandAll();
        }

        /// <summary>
        /// Supplies cell text for the tree. Each node stores its XmItem at column 0, and columns 1
        /// to 6 read fields from it. Zero quantities show as blank.
        /// </summary>
        protected void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            // AbsoluteIndex follows the order of the Columns.AddRange call, from colDEBH at 0 to
            // treeListColumn1 at 5. For example, colGCL at index 3 becomes case 4 and shows SL.
            int columnId = e.Column.AbsoluteIndex + 1;
            // Starting from e.Value means any column outside cases 1 to 6 keeps the value the tree
            // supplied.
            object value = e.Value;
            TreeListNode node = e.Node;
            // Nodes whose Tag is not an XmItem return before e.Value is changed.
            if (!(node.Tag is XmItem))
                return;
            switch (columnId)
            {
                case 1:
                    value = ((XmItem)node.Tag).BH;
                    break;
                case 2:
                    value = ((XmItem)node.Tag).Name;
                    break;
                case 3:
                    value = ((XmItem)node.Tag).UNITS_ID;
                    break;
                case 4:
                    value = ((XmItem)node.Tag).SL;
                    // Blanking compares printed text, so only a value whose ToString is exactly
                    // "0" is hidden.
                    if (value.ToString() == "0")
                    {
                        value = "";
                    }
                    break;
                case 5:
                    // The value is converted to text here, so this column always hands the tree a
                    // string.
                    value = ((XmItem)node.Tag).CLYL.ToString();
                    if (value.ToString() == "0")
                    {
                        value = "";
                    }
                    break;
                case 6:
                    // The category is shown only for rows with nonzero consumption, so a row that
                    // does not use this material shows no category.
                    double column6 = string.IsNullOrEmpty(((XmItem)node.Tag).CLYL.ToString()) ? 0 : Convert.ToDouble(((XmItem)node.Tag).CLYL.ToString());
                    if (column6 != 0)
                    {
                        value = ((XmItem)node.Tag).FXGC_MC;
                    }
                    else
                    {
                        value = "";
                    }
                    break;
            }
            // Writing e.Value back is what sets the text the tree draws for this cell.
            e.Value = value;
        }
        #endregion

        #region treelist事件
        private void treeListHzclXgde_DoubleClick(object sender, EventArgs e)
        {
            // The material's details are on the 材料汇总 page, which is shown with its data read again.
            var workspace = this._documentWorkspace as DocumentWorkspace;
            // For a null workspace, or an IDocumentWorkspace that is not a DocumentWorkspace, the
            // double-click does nothing.
            if (workspace != null)
            {
                workspace.ShowArea("材料汇总");
                // The ?. skips the refresh when no expansion view is active.
                workspace.ActiveExpansionView?.RefreshView();
            }
        }

        /// <summary>
        /// 窗口关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HzclXgdeForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _form = null;
        }

        /// <summary>
        /// 获取当前窗口实例
        /// </summary>
        /// <returns></returns>
        public static HzclXgdeForm GetInstance()
        {
            return _form;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Writes the value being edited in the combo box into the focused row's FXGC_MC. With
            // no active editor, EditingValue is null and Convert.ToString returns an empty string,
            // which clears the category.
            TreeListNode node = this.treeListHzclXgde.FocusedNode;
            //替换为下拉列表值
            string fxmc = Convert.ToString(this.treeListHzclXgde.EditingValue);
            if (node != null)
            {
                // The direct cast assumes the focused row's Tag is an XmItem, the same assumption
                // DoGetNodeValue makes.
                XmItem xmitem = (XmItem)node.Tag;
                // This Tag is the copy built in Band, so only this window's row changes.
                xmitem.FXGC_MC = fxmc;
                // Refreshing the node makes the tree redraw the row with the changed item.
                treeListHzclXgde.refreshNode(xmitem);
            }
        }

        /// <summary>
        /// Overrides message handling so the borderless window can be dragged by pressing inside
        /// it, and so a press over the category column opens its editor. _mouseState
        /// is 1 after a left button down and 2 after the button is released or a drag starts.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // 132 is WM_NCHITTEST. The cell test runs only while the left button is held. The
            // pointer is converted from screen coordinates because CalcHitInfo expects coordinates
            // relative to the tree.
            if (m.Msg == 132)
            {
                base.WndProc(ref m);


                // The cell test needs a press that set _mouseState to 1 and has not been released
                // yet. Hit-test messages caused by plain pointer movement skip it.
                if ((this._mouseState == 1) && (this.treeListHzclXgde != null))
                {
                    Point point = treeListHzclXgde.PointToClient(new Point(MousePosition.X, MousePosition.Y));
                    DevExpress.XtraTreeList.TreeListHitInfo cs = this.treeListHzclXgde.CalcHitInfo(point);

                    // Presses on headers, tree indents or empty space are not Cell hits, and they
                    // leave the editor as it is.
                    if (cs.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell)

                    {
                        if (cs.Column != null)
                        {
                            // treeListColumn1 is the 分项工程类别 column at absolute index 5, the one
                            // edited through cmbLB. A press on a cell in any other column hides an
                            // open editor.
                            long chint = cs.Column.AbsoluteIndex;
                            // The base handler runs before the editor is shown or hidden, so the
                            // hit-test result is already computed when the editor changes.
                            if (Convert.ToInt64(chint) == this.treeListColumn1.AbsoluteIndex)
                            {
                                // The designer leaves the tree non-editable. Editing is switched
                                // on only when the press lands in the category column, and it
                                // stays on afterwards.
                                this.treeListHzclXgde.OptionsBehavior.Editable = true;
                                this.treeListHzclXgde.ShowEditor();
                            }
                            else
                            {
                                this.treeListHzclXgde.HideEditor();
                            }
                        }
                    }
                }
            }
            else if (m.Msg == 161)//单击鼠标的窗口可移动
            {
                if ((this._mouseState == 1) && (this.treeListHzclXgde != null))
                {
                    // 161 is WM_NCLBUTTONDOWN. Releasing capture and sending it with HTCAPTION
                    // (0x02) makes Windows move the window as if its caption were dragged. The
                    // form itself has no border or caption.
                    ReleaseCapture();
                    SendMessage(this.Handle, 0xA1, 0x02, 0);
                    // Setting 2 here means further 161 messages in the same press skip this branch
                    // until the next left-button down.
                    this._mouseState = 2;
                }
            }
            else
            {

                // 0x201 and 0x202 are WM_LBUTTONDOWN and WM_LBUTTONUP. They only record the button
                // state and still reach the base handler below.
                if (0x201 == m.Msg)
                {
                    this._mouseState = 1;
                }
                if (0x202 == m.Msg)
                {

                    this._mouseState = 2;

                }


                base.WndProc(ref m);
            }
        }

        private void HzclXgdeForm_SizeChanged(object sender, EventArgs e)
        {
            this.SetSize();
        }

        private void SetSize()
        {
            // Any exception during the resize is swallowed, which leaves the old widths in place.
            try
            {

                // hzclWindowWidth remembers the width last laid out, so a change in height alone
                // skips the relayout.
                if (this.hzclWindowWidth == this.Width)
                {
                    return;
                }

                // Six panels share panel2's width equally with integer division, each 1 pixel
                // narrower. For example 1171 / 6 = 195, minus 1 gives 194, the designer size.
                this.HLpanel.Width = this.panel2.Width / 6 - 1;
                // With panel2 at 1171 pixels, the six left-docked panels take 6 × 194 = 1164
                // pixels, so 7 pixels of panel2 stay uncovered.
                this.DJpanel.Width = this.panel2.Width / 6 - 1;
                this.DWpanel.Width = this.panel2.Width / 6 - 1;
                this.GGpanel.Width = this.panel2.Width / 6 - 1;
                this.MCpanel.Width = this.panel2.Width / 6 - 1;
                this.BHpanel.Width = this.panel2.Width / 6 - 1;

                this.panelControl2.Width = this.Width;
                // The width is recorded only after every assignment succeeded. A failure therefore
                // makes the next SizeChanged try the layout again.
                this.hzclWindowWidth = this.Width;
            }
            catch (Exception)
            {
            }
        }

        private bool IsExistLock
        {
            get
            {
                return _isExistLock;
            }
            set
            {
                _isExistLock = value;
            }
        }
        #endregion
        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            if (this.IsExistLock == false)
            {
                this.IsExistLock = true;
                ExportExcel_Click();
            }
        }

        /// <summary>
        /// Rows come from the tree's nodes rather than from _selectItem.hlItems, so the sheet
        /// matches what Band put in the tree.
        /// </summary>
        private void ExportExcel_Click()
        {

            // If GetAllNodeValues does not return a List<XmItem>, the cast gives null and the user
            // is told there is no data.
            List<XmItem> datas = treeListHzclXgde.GetAllNodes().Select(n => n.Tag).OfType<XmItem>().ToList();
            // Nodes whose Tag is not an XmItem are left out. If none remain, the export stops
            // here.
            if (datas.Count == 0)
            {
                MessageBox.Show("当前工程没有数据！", "提示");
                this.IsExistLock = false;
                return;
            }

            // The template sits under 报表模版 beside the executable. The table is written into its
            // first sheet.
            string path = Path.Combine(Application.StartupPath, "报表模版", "材料编制依据表.xls");
            // A true result means ExportExcel wrote the file and already cleared the flag. On
            // false it was also cleared there, and the next line clears it again.
            if (this.ExportExcel(datas, ref path))
            {
                return;
            }
            this.IsExistLock = false;
        }

        /// <summary>
        /// Row 0 is the merged title, row 1 holds the column headers, and data starts at row 3, so
        /// row 2 of the template sheet is not written. The first item goes to row 3 with serial
        /// "1", the second to row 4 with "2". An empty list leaves only the title and the header.
        /// </summary>
        public void SaveSearchData(IWorkbook workbook, ISheet sheet, string firstRowStr, List<XmItem> xmlist)
        {
            // Styles must exist before any row is written, because the row writers read the style
            // fields. They belong to _workbook, which is new for every export, so they are rebuilt
            // each time.
            this.GetCellStyle();
            // TableHeardInfo always returns five fields, which sets both the width of the merged
            // title and the number of cells in each data row.
            List<Field> fields = this.TableHeardInfo();
            this.SetTableFirstRow(fields, firstRowStr, sheet);
            this.SetTableHeard(1, fields, sheet);
            int i = 1;
            int j = 0;
            int count = xmlist.Count;
            foreach (XmItem xm in xmlist)
            {
                // j counts from 0, so only the last item gets IsBottom true. With three items that
                // is j = 2.
                bool IsBottom = j == count - 1;
                this.SetData(sheet, fields, i + 2, i.ToString(), xm, IsBottom);
                i++;
                j++;
            }

        }

        /// <summary>
        /// Each setter calls SetCellStyle, which creates a new font and style in _workbook, so one
        /// export adds fifteen styles to the workbook.
        /// </summary>
        private void GetCellStyle()
        {
            //第一行样式
            this.set_CellStyle_FirstRow();
            //表头样式
            this.set_CellStyle_TableHeard();
            //行号样式
            this.set_CellStyle_fxgcXH();
            //编码列样式
            this.set_CellStyle_fxgcBM();
            //名称列样式
            this.set_CellStyle_fxgcMC();
            //单位列样式
            this.set_CellStyle_fxgcDW();
            //消耗量样式
            this.set_CellStyle_fxgcSLCLYLCDJ();
            //清单序号、编码、名称样式
            this.set_CellStyle_qdXHBMMC();
            //清单单位
            this.set_CellStyle_qdDW();
            //清单数量、单价、合价
            this.set_CellStyle_qdSLDJHJ();
            //定额序号、编码、名称
            this.set_CellStyle_deXHBMMC();
            //定额单位
            this.set_CellStyle_deDW();
            //定额数量、单价、合价
            this.set_CellStyle_deSLDJHJ();
            //合计
            this.set_CellStyle_BottomHJ();
            //合计上面的数量、单价、合价
            this.set_CellStyle_BottomSLDJHJ();
        }

        /// <summary>
        /// Column widths are set once per field here. The title in row 0 is merged across all field
        /// columns.
        /// </summary>
        private void SetTableFirstRow(List<Field> fields, string firstRowStr, ISheet sheet)
        {
            IRow rowHeard = sheet.CreateRow(0);
            for (int i = 0; i < fields.Count; i++)
            {
                rowHeard.HeightInPoints = 60F;
                sheet.SetColumnWidth(i, fields[i].Width);
                // Every cell of the title row gets the bordered title style, so the border is
                // drawn around the whole merged area and not only around cell 0.
                ICell cell = rowHeard.CreateCell(i);
                cell.CellStyle = this.CellStyle_FirstRow;
            }
            //合并单元格
            CellRangeAddress firstCell = new CellRangeAddress(0, 0, 0, fields.Count - 1);
            // With five fields, the merge spans columns 0 to 4 of row 0.
            sheet.AddMergedRegion(firstCell);
            // The text goes into cell 0 because a merged region displays the value of its top-left
            // cell.
            rowHeard.GetCell(0).SetCellValue(firstRowStr);

        }

        private List<Field> TableHeardInfo()
        {
            // The order of this list is the column order of the sheet, and AssignStyle picks
            // styles by this same position.
            List<Field> fields = new List<Field>();
            Field field1 = new Field();
            // Name must match a case label in SetData. A name with no matching case leaves that
            // column's data cells empty.
            field1.Name = "XH";
            field1.Caption = "序号";
            // 80 * 35 = 2800 units, about 11 characters wide.
            field1.Width = 80 * 35;
            fields.Add(field1);

            Field field2 = new Field();
            field2.Name = "FXGCBM";
            field2.Caption = "子目编码";
            // 150 × 35 = 5250 units, about 20 characters.
            field2.Width = 150 * 35;
            fields.Add(field2);

            Field field3 = new Field();
            field3.Name = "FXGCMC";
            field3.Caption = "名称";
            // 300 × 35 = 10500 units, about 41 characters, the widest column.
            field3.Width = 300 * 35;
            fields.Add(field3);

            Field field4 = new Field();
            field4.Name = "FXGCDW";
            field4.Caption = "计量单位";
            // 100 × 35 = 3500 units, about 13 characters.
            field4.Width = 100 * 35;
            fields.Add(field4);

            Field field5 = new Field();
            field5.Name = "FXGCCLYL";
            field5.Caption = "数量消耗量";
            // 120 × 35 = 4200 units, about 16 characters. This column is filled from CLYL.
            field5.Width = 120 * 35;
            fields.Add(field5);

            return fields;
        }

        //表头
        private void SetTableHeard(int rowIndex, List<Field> fields, ISheet sheet)
        {
            // Called with rowIndex 1, directly under the title. The captions come from the same
            // field list as the data rows, so headers and values line up.
            IRow rowHeard = sheet.CreateRow(rowIndex);
            for (int i = 0; i < fields.Count; i++)
            {
                rowHeard.HeightInPoints = 32F;
                ICell cell = rowHeard.CreateCell(i);
                cell.SetCellValue(fields[i].Caption);
                cell.CellStyle = this.CellStyle_TableHeard;
            }

        }
        //单元格样式
        private ICellStyle SetCellStyle(short size, NPOI.SS.UserModel.HorizontalAlignment alignment, short Color, bool isBorder)
        {
            // Every call creates its own font and style and never reuses an earlier one. The font
            // is 宋体 at the given point size.
            IFont font = this._workbook.CreateFont();
            font.FontName = "宋体";
            font.FontHeightInPoints = size;
            font.Color = Color;

            ICellStyle cellStyle = this._workbook.CreateCellStyle();
            cellStyle.SetFont(font);
            cellStyle.Alignment = alignment;
            // Vertical alignment is centred for every style, whatever horizontal alignment is
            // passed.
            cellStyle.VerticalAlignment = VerticalAlignment.Center;

            // Only the two Bottom styles pass false, so they are the only styles built without
            // borders.
            if (isBorder == true)
            {
                cellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                cellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                cellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                cellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            }
            return cellStyle;
        }

        //内容
        private void SetData(ISheet sheet, List<Field> fields, int rowIndex, string xh, XmItem xm, bool IsBottom)
        {
            IRow row = sheet.CreateRow(rowIndex);
            row.HeightInPoints = 24F;
            for (int i = 0; i < fields.Count; i++)
            {
                ICell icell = row.CreateCell(i);
                icell.CellStyle.WrapText = true;
                // AssignStyle runs before the value is written and replaces the cell style by
                // column position. Columns 0 to 4 each get their own fxgc style.
                this.AssignStyle(icell, i, xm, IsBottom);

                switch (fields[i].Name)
                {
                    case "XH":
                        icell.SetCellValue(xh);
                        break;
                    case "FXGCBM":
                        icell.SetCellValue(xm.BH);
                        break;
                    case "FXGCMC":
                        icell.SetCellValue(xm.Name);
                        break;
                    case "FXGCDW":
                        icell.SetCellValue(xm.UNITS_ID);
                        break;
                    case "FXGCCLYL":
                        icell.SetCellValue(xm.CLYL);
                        break;
                }
            }
        }

        private void AssignStyle(ICell icell, int i, XmItem xm, bool IsBottom)
        {
            // Position i, not the field name, decides the style, so reordering TableHeardInfo
            // changes which style each column gets. Position 5 or higher keeps the cell's current
            // style.
            switch (i)
            {
                case 0:
                    icell.CellStyle = this.CellStyle_fxgcXH;
                    break;
                case 1:
                    icell.CellStyle = this.CellStyle_fxgcBM;
                    break;
                case 2:
                    icell.CellStyle = this.CellStyle_fxgcMC;
                    break;
                case 3:
                    icell.CellStyle = this.CellStyle_fxgcDW;
                    break;
                case 4:
                    icell.CellStyle = this.CellStyle_fxgcSLCLYLCDJ;
                    break;
                case 5:
                    break;
            }
        }

        #region Excel
        //导出Excel
        public bool ExportExcel(List<XmItem> xmlist, ref string filePath)
        {
            // Without the template beside the program the table goes into a new workbook's sheet.
            FileInfo fileInfo = new FileInfo(filePath);
            this._workbook = fileInfo.Exists ? new HSSFWorkbook(fileInfo.OpenRead()) : new HSSFWorkbook();
            // A workbook without sheets gets one named Sheet1, so the export also works with a
            // template that has no sheets.
            ISheet sheetOAlign = _workbook.NumberOfSheets > 0 ? _workbook.GetSheetAt(0) : _workbook.CreateSheet("Sheet1");
            string firstRowStr = "工料编制依据表";
            this.SaveSearchData(_workbook, sheetOAlign, firstRowStr, xmlist);

            // The output goes to <BaseDirectory>\工料文件\<name>\材料编制依据表_<name>.xls, where <name> is
            // the full-width material name. Each material therefore gets its own folder.
            string testFileName = "材料编制依据表_" + this.ReplaceHalfAngle(_selectItem.MC) + ".xls";
            var replaceStr = this.ReplaceHalfAngle(_selectItem.MC);

            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "工料文件", replaceStr);
            string path = Path.Combine(folder, testFileName);
            // CreateDirectory also creates the 工料文件 folder itself when it is missing.
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            // An existing file is overwritten only if it can be opened exclusively. If another
            // program holds it open, for example Excel, the export stops and returns false with
            // the flag cleared.
            if (File.Exists(path))
            {
                bool result = HzclXgdeForm.IsFileInUse(path);
                if (result)
                {
                    this.IsExistLock = false;
                    MessageBox.Show("当前单据已经打开过，请关闭！", "提示");
                    // The workbook built above is dropped unsaved. The next export builds a new
                    // one from the template anyway.
                    return false;
                }
            }
            // File.Create truncates an existing file, so a successful export replaces the earlier
            // table for this material.
            using (FileStream fs = File.Create(path))
            {
                _workbook.Write(fs);   //向打开的这个xls文件中写入数据     
            }
            // The flag is cleared here as well as in the caller, so ExportExcel called directly
            // also leaves the export button usable again.
            this.IsExistLock = false;
            return true;
        }
        /// <summary>
        /// 判断一个文件是否被其他进程独占
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool IsFileInUse(string filePath)
        {
            FileStream fs = null;
            try
            {
                // Opening with FileShare.None fails with IOException while any other handle to the
                // file is open. A missing file raises FileNotFoundException, which derives from
                // IOException and also gives true, so callers check existence first. Other
                // exceptions, such as access denial, propagate.
                fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None);
                return false;
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }
        #endregion
        /// <summary>
        /// 转换半角函数
        /// </summary>
        /// <param name="str">输入的半角字符串</param>
        /// <returns></returns>
        private string ReplaceHalfAngle(string str)
        {
            // Each input character gives exactly one output character, so the result has the same
            // length as str. A null str throws here.
            var sb = new System.Text.StringBuilder(str.Length * 2);
            foreach (var c in str)
            {
                // A space becomes the ideographic space U+3000, because 0x20 + 0xFEE0 = 0xFF00 is
                // not a full-width character.
                if (0x0020 == c)
                {
                    sb.Append('　');
                }
                else if (0x007E >= c)
                {
                    // 0xFEE0 is the distance from ASCII to the full-width block: '!' 0x21 + 0xFEE0
                    // = 0xFF01 '！'.
                    sb.Append((char)(c + 0xFEE0));
                }
                else
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Clearing here also covers a window that is disposed without a FormClosed event.
                _form = null;
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HzclXgdeForm));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.treeListHzclXgde = new RaldaZa.UIControl.cxTreeList();
            this.colDEBH = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDEMC = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDEDW = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colGCL = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colCLYL = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.cmbLB = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.HLpanel = new System.Windows.Forms.Panel();
            this.edtHL = new DevExpress.XtraEditors.TextEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.DJpanel = new System.Windows.Forms.Panel();
            this.edtDJ = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.DWpanel = new System.Windows.Forms.Panel();
            this.edtCLDW = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.GGpanel = new System.Windows.Forms.Panel();
            this.edtCLGG = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.MCpanel = new System.Windows.Forms.Panel();
            this.edtCLMC = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.BHpanel = new System.Windows.Forms.Panel();
            this.edtCLBH = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.btnExportExcel = new System.Windows.Forms.Button();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListHzclXgde)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.HLpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtHL.Properties)).BeginInit();
            this.DJpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtDJ.Properties)).BeginInit();
            this.DWpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtCLDW.Properties)).BeginInit();
            this.GGpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtCLGG.Properties)).BeginInit();
            this.MCpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtCLMC.Properties)).BeginInit();
            this.BHpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtCLBH.Properties)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.treeListHzclXgde);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 42);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1255, 549);
            this.panelControl1.TabIndex = 1;
            // 
            // treeListHzclXgde
            // 
            this.treeListHzclXgde.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colDEBH,
            this.colDEMC,
            this.colDEDW,
            this.colGCL,
            this.colCLYL,
            this.treeListColumn1});
            this.treeListHzclXgde.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListHzclXgde.ExpandToLevle = 6;
            this.treeListHzclXgde.KeyFieldName = "NATURAL_XH";
            this.treeListHzclXgde.Location = new System.Drawing.Point(2, 2);
            this.treeListHzclXgde.Name = "treeListHzclXgde";
            this.treeListHzclXgde.OptionsBehavior.Editable = false;
            this.treeListHzclXgde.OptionsCustomization.AllowBandMoving = false;
            this.treeListHzclXgde.OptionsCustomization.AllowBandResizing = false;
            this.treeListHzclXgde.OptionsMenu.EnableColumnMenu = false;
            this.treeListHzclXgde.OptionsMenu.EnableFooterMenu = false;
            this.treeListHzclXgde.OptionsView.AutoWidth = false;
            this.treeListHzclXgde.ParentFieldName = "PARENT_XH";
            this.treeListHzclXgde.Size = new System.Drawing.Size(1251, 545);
            this.treeListHzclXgde.TabIndex = 0;
            this.treeListHzclXgde.TreeLevelWidth = 16;
            this.treeListHzclXgde.DoubleClick += new System.EventHandler(this.treeListHzclXgde_DoubleClick);
            // 
            // colDEBH
            // 
            this.colDEBH.AppearanceHeader.Options.UseTextOptions = true;
            this.colDEBH.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.colDEBH.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colDEBH.Caption = "清单编码";
            this.colDEBH.FieldName = "COMP_SUB";
            this.colDEBH.MinWidth = 38;
            this.colDEBH.Name = "colDEBH";
            this.colDEBH.Visible = true;
            this.colDEBH.Width = 121;
            // 
            // colDEMC
            // 
            this.colDEMC.AppearanceHeader.Options.UseTextOptions = true;
            this.colDEMC.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colDEMC.Caption = "清单名称";
            this.colDEMC.FieldName = "NAME";
            this.colDEMC.MinWidth = 38;
            this.colDEMC.Name = "colDEMC";
            this.colDEMC.OptionsColumn.AllowEdit = false;
            this.colDEMC.Visible = true;
            this.colDEMC.Width = 133;
            // 
            // colDEDW
            // 
            this.colDEDW.AppearanceHeader.Options.UseTextOptions = true;
            this.colDEDW.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colDEDW.Caption = "单位";
            this.colDEDW.FieldName = "UNITS_ID";
            this.colDEDW.MinWidth = 38;
            this.colDEDW.Name = "colDEDW";
            this.colDEDW.OptionsColumn.AllowEdit = false;
            this.colDEDW.Visible = true;
            this.colDEDW.Width = 97;
            // 
            // colGCL
            // 
            this.colGCL.AppearanceHeader.Options.UseTextOptions = true;
            this.colGCL.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colGCL.Caption = "工程量";
            this.colGCL.FieldName = "SL";
            this.colGCL.MinWidth = 38;
            this.colGCL.Name = "colGCL";
            this.colGCL.OptionsColumn.AllowEdit = false;
            this.colGCL.Visible = true;
            this.colGCL.Width = 132;
            // 
            // colCLYL
            // 
            this.colCLYL.AppearanceHeader.Options.UseTextOptions = true;
            this.colCLYL.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.colCLYL.Caption = "材料消耗量";
            this.colCLYL.FieldName = "CLYL";
            this.colCLYL.Name = "colCLYL";
            this.colCLYL.Visible = true;
            this.colCLYL.VisibleIndex = 4;
            this.colCLYL.Width = 134;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumn1.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.treeListColumn1.Caption = "分项工程类别";
            this.treeListColumn1.ColumnEdit = this.cmbLB;
            this.treeListColumn1.FieldName = "FXGC_MC";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 5;
            this.treeListColumn1.Width = 114;
            // 
            // cmbLB
            // 
            this.cmbLB.AutoHeight = false;
            this.cmbLB.Name = "cmbLB";
            this.cmbLB.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.panel2);
            this.panelControl2.Controls.Add(this.panel3);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(1255, 42);
            this.panelControl2.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.HLpanel);
            this.panel2.Controls.Add(this.DJpanel);
            this.panel2.Controls.Add(this.DWpanel);
            this.panel2.Controls.Add(this.GGpanel);
            this.panel2.Controls.Add(this.MCpanel);
            this.panel2.Controls.Add(this.BHpanel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(2, 2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1171, 38);
            this.panel2.TabIndex = 12;
            // 
            // HLpanel
            // 
            this.HLpanel.Controls.Add(this.edtHL);
            this.HLpanel.Controls.Add(this.label6);
            this.HLpanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.HLpanel.Location = new System.Drawing.Point(0, 0);
            this.HLpanel.Name = "HLpanel";
            this.HLpanel.Size = new System.Drawing.Size(194, 38);
            this.HLpanel.TabIndex = 12;
            // 
            // edtHL
            // 
            this.edtHL.EditValue = "";
            this.edtHL.Enabled = false;
            this.edtHL.Location = new System.Drawing.Point(46, 7);
            this.edtHL.Name = "edtHL";
            this.edtHL.Size = new System.Drawing.Size(145, 20);
            this.edtHL.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.label6.Location = new System.Drawing.Point(3, 7);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 24);
            this.label6.TabIndex = 13;
            this.label6.Text = "含量";
            // 
            // DJpanel
            // 
            this.DJpanel.Controls.Add(this.edtDJ);
            this.DJpanel.Controls.Add(this.label5);
            this.DJpanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.DJpanel.Location = new System.Drawing.Point(194, 0);
            this.DJpanel.Name = "DJpanel";
            this.DJpanel.Size = new System.Drawing.Size(194, 38);
            this.DJpanel.TabIndex = 11;
            // 
            // edtDJ
            // 
            this.edtDJ.EditValue = "";
            this.edtDJ.Enabled = false;
            this.edtDJ.Location = new System.Drawing.Point(46, 6);
            this.edtDJ.Name = "edtDJ";
            this.edtDJ.Size = new System.Drawing.Size(145, 20);
            this.edtDJ.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.label5.Location = new System.Drawing.Point(3, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 24);
            this.label5.TabIndex = 12;
            this.label5.Text = "价值";
            // 
            // DWpanel
            // 
            this.DWpanel.Controls.Add(this.edtCLDW);
            this.DWpanel.Controls.Add(this.label4);
            this.DWpanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.DWpanel.Location = new System.Drawing.Point(388, 0);
            this.DWpanel.Name = "DWpanel";
            this.DWpanel.Size = new System.Drawing.Size(194, 38);
            this.DWpanel.TabIndex = 10;
            // 
            // edtCLDW
            // 
            this.edtCLDW.EditValue = "";
            this.edtCLDW.Location = new System.Drawing.Point(46, 6);
            this.edtCLDW.Name = "edtCLDW";
            this.edtCLDW.Size = new System.Drawing.Size(145, 20);
            this.edtCLDW.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.label4.Location = new System.Drawing.Point(3, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 24);
            this.label4.TabIndex = 12;
            this.label4.Text = "单位";
            // 
            // GGpanel
            // 
            this.GGpanel.Controls.Add(this.edtCLGG);
            this.GGpanel.Controls.Add(this.label3);
            this.GGpanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.GGpanel.Location = new System.Drawing.Point(582, 0);
            this.GGpanel.Name = "GGpanel";
            this.GGpanel.Size = new System.Drawing.Size(194, 38);
            this.GGpanel.TabIndex = 9;
            // 
            // edtCLGG
            // 
            this.edtCLGG.EditValue = "";
            this.edtCLGG.Enabled = false;
            this.edtCLGG.Location = new System.Drawing.Point(46, 7);
            this.edtCLGG.Name = "edtCLGG";
            this.edtCLGG.Size = new System.Drawing.Size(145, 20);
            this.edtCLGG.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.label3.Location = new System.Drawing.Point(3, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 24);
            this.label3.TabIndex = 12;
            this.label3.Text = "规格";
            // 
            // MCpanel
            // 
            this.MCpanel.Controls.Add(this.edtCLMC);
            this.MCpanel.Controls.Add(this.label1);
            this.MCpanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.MCpanel.Location = new System.Drawing.Point(776, 0);
            this.MCpanel.Name = "MCpanel";
            this.MCpanel.Size = new System.Drawing.Size(194, 38);
            this.MCpanel.TabIndex = 8;
            // 
            // edtCLMC
            // 
            this.edtCLMC.EditValue = "";
            this.edtCLMC.Enabled = false;
            this.edtCLMC.Location = new System.Drawing.Point(46, 7);
            this.edtCLMC.Name = "edtCLMC";
            this.edtCLMC.Size = new System.Drawing.Size(145, 20);
            this.edtCLMC.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.label1.Location = new System.Drawing.Point(5, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 24);
            this.label1.TabIndex = 12;
            this.label1.Text = "名称";
            // 
            // BHpanel
            // 
            this.BHpanel.Controls.Add(this.edtCLBH);
            this.BHpanel.Controls.Add(this.label2);
            this.BHpanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.BHpanel.Location = new System.Drawing.Point(977, 0);
            this.BHpanel.Name = "BHpanel";
            this.BHpanel.Size = new System.Drawing.Size(194, 38);
            this.BHpanel.TabIndex = 7;
            // 
            // edtCLBH
            // 
            this.edtCLBH.EditValue = "";
            this.edtCLBH.Enabled = false;
            this.edtCLBH.Location = new System.Drawing.Point(46, 7);
            this.edtCLBH.Name = "edtCLBH";
            this.edtCLBH.Size = new System.Drawing.Size(145, 20);
            this.edtCLBH.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.label2.Location = new System.Drawing.Point(3, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 24);
            this.label2.TabIndex = 12;
            this.label2.Text = "编码";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.button1);
            this.panel3.Controls.Add(this.btnExportExcel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(1173, 2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(80, 38);
            this.panel3.TabIndex = 8;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(8, 7);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(24, 24);
            this.button1.TabIndex = 13;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.BackColor = System.Drawing.Color.Transparent;
            this.btnExportExcel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExportExcel.BackgroundImage")));
            this.btnExportExcel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnExportExcel.FlatAppearance.BorderSize = 0;
            this.btnExportExcel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExportExcel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExportExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportExcel.ForeColor = System.Drawing.Color.White;
            this.btnExportExcel.Location = new System.Drawing.Point(46, 7);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(24, 24);
            this.btnExportExcel.TabIndex = 12;
            this.btnExportExcel.Tag = "send";
            this.btnExportExcel.UseVisualStyleBackColor = false;
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumn2.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.treeListColumn2.Caption = "电压等级";
            this.treeListColumn2.ColumnEdit = this.cmbLB;
            this.treeListColumn2.FieldName = "GGLB";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 2;
            this.treeListColumn2.Width = 87;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "电压等级";
            this.treeListColumn3.ColumnEdit = this.cmbLB;
            this.treeListColumn3.FieldName = "GGLB";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 2;
            this.treeListColumn3.Width = 120;
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumn4.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.treeListColumn4.Caption = "材料消耗量";
            this.treeListColumn4.FieldName = "CLYL";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 4;
            this.treeListColumn4.Width = 110;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumn5.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.treeListColumn5.Caption = "分项工程类别";
            this.treeListColumn5.ColumnEdit = this.cmbLB;
            this.treeListColumn5.FieldName = "FXGCMC";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 5;
            this.treeListColumn5.Width = 110;
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.Caption = "分项工程项";
            this.treeListColumn6.FieldName = "FXGCXM";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 6;
            this.treeListColumn6.Width = 120;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelControl1);
            this.panel1.Controls.Add(this.panelControl2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1255, 591);
            this.panel1.TabIndex = 9;
            // 
            // HzclXgdeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1255, 591);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.Name = "HzclXgdeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "材料编制依据";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HzclXgdeForm_FormClosed);
            this.SizeChanged += new System.EventHandler(this.HzclXgdeForm_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListHzclXgde)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.HLpanel.ResumeLayout(false);
            this.HLpanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtHL.Properties)).EndInit();
            this.DJpanel.ResumeLayout(false);
            this.DJpanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtDJ.Properties)).EndInit();
            this.DWpanel.ResumeLayout(false);
            this.DWpanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtCLDW.Properties)).EndInit();
            this.GGpanel.ResumeLayout(false);
            this.GGpanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtCLGG.Properties)).EndInit();
            this.MCpanel.ResumeLayout(false);
            this.MCpanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtCLMC.Properties)).EndInit();
            this.BHpanel.ResumeLayout(false);
            this.BHpanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtCLBH.Properties)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDEBH;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDEMC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDEDW;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colGCL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCLYL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colFXMC;
        /// <summary>
        /// The drop-down editor of treeListColumn1. Band adds its items, and its text box is
        /// disabled, so a value can only be picked from the list.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbLB;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private System.Windows.Forms.Panel HLpanel;
        private DevExpress.XtraEditors.TextEdit edtHL;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel DJpanel;
        private DevExpress.XtraEditors.TextEdit edtDJ;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel DWpanel;
        private DevExpress.XtraEditors.TextEdit edtCLDW;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel GGpanel;
        private DevExpress.XtraEditors.TextEdit edtCLGG;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel MCpanel;
        private DevExpress.XtraEditors.TextEdit edtCLMC;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel BHpanel;
        private DevExpress.XtraEditors.TextEdit edtCLBH;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button button1;
        public RaldaZa.UIControl.cxTreeList treeListHzclXgde;
        /// <summary>
        /// The only column for which WndProc opens an editor when it is pressed.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnExportExcel;
        private System.Windows.Forms.Panel panel1;
        #endregion

        #region 表格样式 NPOI
        //第一行
        private void set_CellStyle_FirstRow()
        {
            this.CellStyle_FirstRow = this.SetCellStyle(16, NPOI.SS.UserModel.HorizontalAlignment.Center, HSSFColor.Black.Index, true);
        }
        //表头
        private void set_CellStyle_TableHeard()
        {
            this.CellStyle_TableHeard = this.SetCellStyle(12, NPOI.SS.UserModel.HorizontalAlignment.Center, HSSFColor.Black.Index, true);
        }
        //带纯色——序号
        private void set_CellStyle_fxgcXH()
        {
            // The five fxgc styles, 11 pt with borders, are the ones AssignStyle applies to data
            // columns 0 to 4. Of these, the name style is left-aligned and the quantity style
            // right-aligned.
            this.CellStyle_fxgcXH = this.SetCellStyle(11, NPOI.SS.UserModel.HorizontalAlignment.Center, HSSFColor.Black.Index, true);
        }
        //带纯色——编码
        private void set_CellStyle_fxgcBM()
        {
            this.CellStyle_fxgcBM = this.SetCellStyle(11, NPOI.SS.UserModel.HorizontalAlignment.Center, HSSFColor.Black.Index, true);
        }
        //带纯色——名称
        private void set_CellStyle_fxgcMC()
        {
            this.CellStyle_fxgcMC = this.SetCellStyle(11, NPOI.SS.UserModel.HorizontalAlignment.Left, HSSFColor.Black.Index, true);
        }
        //带纯色——单位
        private void set_CellStyle_fxgcDW()
        {
            this.CellStyle_fxgcDW = this.SetCellStyle(11, NPOI.SS.UserModel.HorizontalAlignment.Center, HSSFColor.Black.Index, true);
        }
        //带纯色——数量、消耗量、单价、合价
        private void set_CellStyle_fxgcSLCLYLCDJ()
        {
            this.CellStyle_fxgcSLCLYLCDJ = this.SetCellStyle(11, NPOI.SS.UserModel.HorizontalAlignment.Right, HSSFColor.Black.Index, true);
        }
        //浅蓝色——清单样式——序号编码名称
        private void set_CellStyle_qdXHBMMC()
        {
            this.CellStyle_qdXHBMMC = this.SetCellStyle(11, NPOI.SS.UserModel.HorizontalAlignment.Center, HSSFColor.Black.Index, true);
        }
        //浅蓝色——单位
        private void set_CellStyle_qdDW()
        {
            this.CellStyle_qdDW = this.SetCellStyle(11, NPOI.SS.UserModel.HorizontalAlignment.Center, HSSFColor.Black.Index, true);
        }
        //浅蓝色——数量、单价、 合价
        private void set_CellStyle_qdSLDJHJ()
        {
            this.CellStyle_qdSLDJHJ = this.SetCellStyle(11, NPOI.SS.UserModel.HorizontalAlignment.Right, HSSFColor.Black.Index, true);
        }
        //白色——定额——序号编码名称
        private void set_CellStyle_deXHBMMC()
        {
            this.CellStyle_deXHBMMC = this.SetCellStyle(11, NPOI.SS.UserModel.HorizontalAlignment.Center, HSSFColor.Black.Index, true);
        }
        //白色——单位
        private void set_CellStyle_deDW()
        {
            this.CellStyle_deDW = this.SetCellStyle(11, NPOI.SS.UserModel.HorizontalAlignment.Center, HSSFColor.Black.Index, true);
        }
        //白色——数量、单价、合价
        private void set_CellStyle_deSLDJHJ()
        {
            this.CellStyle_deSLDJHJ = this.SetCellStyle(11, NPOI.SS.UserModel.HorizontalAlignment.Right, HSSFColor.Black.Index, true);
        }
        //合计
        private void set_CellStyle_BottomHJ()
        {
            this.CellStyle_BottomHJ = this.SetCellStyle(11, NPOI.SS.UserModel.HorizontalAlignment.Center, HSSFColor.Black.Index, false);
        }
        //合计上面的数量、单价、合价
        private void set_CellStyle_BottomSLDJHJ()
        {
            this.CellStyle_BottomSLDJHJ = this.SetCellStyle(11, NPOI.SS.UserModel.HorizontalAlignment.Right, HSSFColor.Black.Index, false);
        }
        #endregion

        /// <summary>
        /// Describes one exported column. Name selects the value written in SetData, Caption is the
        /// header text, and Width goes to SetColumnWidth in units of 1/256 of a character.
        /// </summary>
        public class Field
        {
            public string Name
            {
                get;
                set;
            }
            public string Caption
            {
                get;
                set;
            }
            public int Width
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Band builds every row, root and children alike, as this type. It fills the inherited
        /// XmItem members, which are what DoGetNodeValue and the export read.
        /// </summary>
        public class XgdeXmItem : XmItem
        {
            public string FxgcName
            {
                get;
                set;
            }

            public double Clyl
            {
                get;
                set;
            }
        }
    }
}
