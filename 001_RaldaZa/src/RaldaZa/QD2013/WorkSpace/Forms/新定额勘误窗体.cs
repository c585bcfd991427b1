/*
 * A single instance of this form loads correction files through a NewDekwHelper built on the
 * workspace document and lists them in an upper tree, where each file can be ticked to apply, to
 * cancel (取消执行) or to add data (增加数据). Checking runs the helper's forward or reverse check on each
 * applied file and stores the findings as that file's items. Perform then lists those items in the
 * lower result tree, one bold row per file with its items beneath, filtered by five check boxes.
 * The Shown handler and the 重新检测 button run Checking and then Perform, advancing the progress bar
 * as they go. The 执行勘误 button runs the ticked items, pushes an undo step onto the workspace
 * history, recalculates the project and checks again. The static WorkSpace must be set before
 * Init, because Init builds the helper from WorkSpace.Document, and GetInstance keeps that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using RaldaZa.QD2013.Model;
using RaldaZa.Utility;
using RaldaZa.QD2013.WorkSpace.Units;
using RaldaZa.QD2013.WorkSpace;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.UIControl;
using System.Collections;
using RaldaZa.QD2013.Model.定额勘误.Oprs;
using CalmeVik;
using DevExpress.XtraEditors.Repository;
using System.Runtime.Remoting.Contexts;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class 新定额勘误窗体 : Form
    {
        #region 字段

        /// <summary>
        /// Row height of the file list in unscaled pixels: 22, set in the constructor, and
        /// multiplied by DpiHelper.ScaleFactor in ApplyTableRowHeight.
        /// </summary>
        readonly int _fileListDesignRowHeight;
        /// <summary>
        /// Row height of the result tree in unscaled pixels, scaled the same way as the file
        /// list's.
        /// </summary>
        readonly int _resultDesignRowHeight;
        /// <summary>
        /// Created by Init from WorkSpace.Document. Until then DekwFiles returns a new empty list
        /// on every read.
        /// </summary>
        NewDekwHelper dekwHelper;
        /// <summary>
        /// Flattened items of every file from DekwFiles.GetSubTree(), rebuilt by Init and by
        /// Checking. SupplementSequentialDependentItems sizes its progress steps from this count,
        /// so it must be current before that runs.
        /// </summary>
        public List<NewDekwItem> dekwItems = new List<NewDekwItem>();

        #region 单例化

        /// <summary>
        /// The open instance, or null. CloseInstance and the FormClosed handler both clear it, so
        /// the next GetInstance call builds a fresh form.
        /// </summary>
        public static 新定额勘误窗体 _Form;

        /// <summary>
        /// Only the first call builds the form, and later calls return it and ignore their
        /// workspace argument. WorkSpace is assigned before Init because Init reads
        /// WorkSpace.Document; the form is shown owned by the workspace window.
        /// </summary>
        public static 新定额勘误窗体 GetInstance(IDocumentWorkspace workspace)
        {
            if (_Form == null)
            {
                _Form = new 新定额勘误窗体();
                WorkSpace = workspace;
                _Form.Init();
                _Form.ApplyWindowStyle();
                _Form.Show(workspace.GetWindow());
            }
            return _Form;
        }

        /// <summary>
        /// Close raises FormClosed, which also nulls _Form. Setting it here as well leaves _Form
        /// null after the call either way.
        /// </summary>
        public static void CloseInstance()
        {
            if (_Form != null)
            {
                _Form.Close();
                _Form = null;
            }
        }

        #endregion

        #region 练习题用属性
        //保存用这个属性
        List<IMemento> _kwwjExecutionMementos = null;
        /// <summary>
        /// Starts as null, and its setter is private, so only ClearKwwjExecutionMementos gives it a
        /// value here.
        /// </summary>
        public List<IMemento> KwwjExecutionMementos
        {
            get
            {
                return _kwwjExecutionMementos;
            }
            private set
            {
                _kwwjExecutionMementos = value;
            }
        }


        Action<List<IMemento>> _doAction = null;
        public Action<List<IMemento>> DoAction
        {
            get
            {
                return _doAction;
            }
            set
            {
                _doAction = value;
            }
        }

        Action<XmItem> _toFind = null;
        public Action<XmItem> ToFind
        {
            get
            {
                return _toFind;
            }
            set
            {
                _toFind = value;
            }
        }


        /// <summary>
        /// After this call the property is an empty list rather than its initial null.
        /// </summary>
        public void ClearKwwjExecutionMementos()
        {
            KwwjExecutionMementos = new List<IMemento>();
        }

        #endregion


        /// <summary>
        /// Static backing field, so every instance of the form shares one workspace.
        /// </summary>
        static IDocumentWorkspace _workSpace;

        /// <summary>
        /// Re-entry guard for the 应用文件 cascade across FileNameList files in DoSetNodeValue1. It is
        /// set inside try and cleared in finally, so an exception cannot leave it stuck on.
        /// </summary>
        bool _fileListCascadeApplying;
        bool _cascadeApplying;
        /// <summary>
        /// True while Checking runs. CheckData returns at once in that time, so filter events
        /// cannot rebuild the results from half-checked files.
        /// </summary>
        bool _isCheckingData;
        /// <summary>
        /// Alias for tl勘误文件列表. The constructor assigns it after InitializeComponent has created
        /// that control.
        /// </summary>
        readonly cxTreeList _treeList;
        /// <summary>
        /// Result column 执行 (treeListColumn10). It is left out of the width sum in
        /// AdjustStretchColumns and cannot end the file-name span.
        /// </summary>
        TreeListColumn _colA;
        /// <summary>
        /// Result column 检查信息 (treeListColumn14): the column AdjustStretchColumns widens to fill
        /// the tree.
        /// </summary>
        TreeListColumn _colB;
        /// <summary>
        /// Guards AdjustStretchColumns against re-entry while it is resizing _colB.
        /// </summary>
        bool _adjustingStretchCols;

        #endregion

        /// <summary>
        /// Read by Init to build the helper and by button3_Click for history, dirty flag and
        /// calculation.
        /// </summary>
        public static IDocumentWorkspace WorkSpace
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

        #region 定位指示

        /// <summary>
        /// Shows the node's Id plus one in Chinese numerals, so Id 0 becomes "一".
        /// </summary>
        private string DoGetIndicatorDrawedString(TreeListNode node)
        {
            return ToChineseNumber(node.Id + 1);
        }

        /// <summary>
        /// Reads the 指示码 cell, which Perform fills with a running index on item rows only, so file
        /// rows return an empty string. For example, "11" becomes 12 and then "十二".
        /// </summary>
        private string DoGetIndicatorDrawedString2(TreeListNode node)
        {
            var s指示码 = node.GetDisplayText(tl检测结果.Columns[2]);
            if (string.IsNullOrEmpty(s指示码)) return string.Empty;
            return ToChineseNumber(s指示码.To<int>() + 1);
        }

        // 简易小写中文数字转换（-10<=x<=999）
        static string ToChineseNumber(int number)
        {
            var numberStr = number.ToString();
            var cnNumberStr = string.Empty;
            var cnNumbList = new List<string> { "〇", "一", "二", "三", "四", "五", "六", "七", "八", "九", };
            // The units line up from the right: the last digit gets "", the tens digit "十" and the
            // hundreds digit "百". The index unitList.Count - length + i goes negative for four or
            // more digits and throws.
            var unitList = new List<string> { "百", "十", "" };
            // A negative number gets a "负" prefix and its digits without the sign. Zero returns
            // early because the trailing-〇 trim below would otherwise leave an empty string.
            if (number < 0) { cnNumberStr += "负"; numberStr = numberStr.TrimStart('-'); number = -number; }
            else if (number == 0) { return "〇"; }
            for (var i = 0; i < numberStr.Length; i++)
            {
                // Subtracting '0' from the digit character gives its index in cnNumbList.
                cnNumberStr += cnNumbList[numberStr[i] - '0'] + unitList[unitList.Count - numberStr.Length + i];
            }
            // Trims trailing 〇, collapses doubled 〇, and turns a leading "一十" into "十". So 20
            // gives "二十〇", which becomes "二十"; 10 gives "一十〇", which becomes "十"; 12 gives "一十二",
            // which becomes "十二".
            cnNumberStr = cnNumberStr.TrimEnd(cnNumbList[0].ToCharArray()).Replace((cnNumbList[0] + cnNumbList[0]), cnNumbList[0]).Replace(cnNumbList[1] + unitList[1], unitList[1]);
            return cnNumberStr;
        }

        #endregion

        #region 样式（沿用工料分析检测窗体的简洁风格）

        /// <summary>
        /// Called once from GetInstance, after Init. It sets colours and padding, row heights and
        /// grid-line colours, and finally stretches the info column against the styled layout.
        /// </summary>
        void ApplyWindowStyle()
        {
            StartPosition = FormStartPosition.CenterScreen;

            #region 外观
            BackColor = Color.FromArgb(248, 248, 248);

            panel1.BackColor = Color.FromArgb(249, 249, 249);
            panel4.BackColor = Color.FromArgb(248, 248, 248);
            panel5.BackColor = Color.FromArgb(248, 248, 248);

            panel2.BackColor = Color.FromArgb(248, 248, 248);
            panel2.Padding = new Padding(8, 10, 12, 10);

            panel3.BackColor = Color.FromArgb(248, 248, 248);
            panel3.Padding = new Padding(0);

            label1.ForeColor = Color.FromArgb(90, 90, 90);
            label2.ForeColor = Color.FromArgb(90, 90, 90);

            progressBar1.Height = 10;

            ApplyTableRowHeight();

            // 复选框背景与表格一致
            cbx显示增加.BackColor = Color.White;
            cbx显示删除.BackColor = Color.White;
            cbx显示修改.BackColor = Color.White;
            cbx显示替换.BackColor = Color.White;
            cbx显示取消.BackColor = Color.White;

            // 空表背景对齐
            SetTreeEmptyBackColor(_treeList);
            SetTreeEmptyBackColor(tl检测结果);
            // Runs last so the stretch sees the final row heights and padding.
            AdjustStretchColumns();
            #endregion
        }

        void ApplyTableRowHeight()
        {
            // For example, 22 at a scale factor of 1.5 rounds to 33.
            int h = (int)Math.Round(_fileListDesignRowHeight * DpiHelper.ScaleFactor);

            // A non-positive file-list height skips both trees, including the result tree.
            if (h <= 0) return;
            ApplyDesignRowHeight(_treeList, h);
            int h2 = (int)Math.Round(_resultDesignRowHeight * DpiHelper.ScaleFactor);
            ApplyDesignRowHeight(this.tl检测结果, h2);
        }

        /// <summary>
        /// The try/finally always pairs EndUpdate with BeginUpdate, even if setting RowHeight
        /// throws. A null tree is ignored.
        /// </summary>
        static void ApplyDesignRowHeight(TreeList tree, int designHeight)
        {
            if (tree == null) return;
            tree.BeginUpdate();
            try
            {
                tree.RowHeight = designHeight;
            }
            finally
            {
                tree.EndUpdate();
            }
        }

        /// <summary>
        /// 复选框：把灰底刷成表格底
        /// </summary>
        static void SetCheckBoxBackColor(CheckBox checkBox)
        {
            if (checkBox == null) return;
            checkBox.BackColor = Color.White;
        }

        /// <summary>
        /// 空表底色与表格对齐
        /// </summary>
        static void SetTreeEmptyBackColor(TreeList tree)
        {
            if (tree == null) return;
            tree.Appearance.Empty.BackColor = Color.White;
            // The grid-line colour is the same one CoverSpanVerticalLines paints, so lines redrawn
            // over merged file rows match the rest of the grid.
            tree.Appearance.HorzLine.BackColor = Color.FromArgb(227, 229, 231);
            tree.Appearance.VertLine.BackColor = Color.FromArgb(227, 229, 231);
        }

        /// <summary>
        /// 结果区的“文件导航行”（整行合并文件名）
        /// </summary>
        static bool IsResultFileRow(TreeListNode node)
        {
            // Child rows are never navigation rows, so they return before their DekwFile cell is
            // read.
            if (node.ParentNode != null) return false;
            return node["DekwFile"] != null;                        // 导航组是唯一 DekwFile 非空的根
        }

        void tl检测结果_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // Item rows keep the tree's normal style.
            if (!IsResultFileRow(e.Node)) return;

            // Column 0 on a file row holds the file's Tz as Perform appended it. The text is dark
            // blue when the file is applied and grey when it is not.
            bool tz = e.Node.GetValue(tl检测结果.Columns[0]).To<bool>();

            e.Appearance.BackColor = Color.FromArgb(243, 239, 255);
            e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            e.Appearance.ForeColor = tz ? Color.FromArgb(50, 50, 100) : Color.DimGray;
        }

        /// <summary>
        /// 文件导航行把文件列及右侧各列横向合并成一格画，文字左对齐
        /// </summary>
        void tl检测结果_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (!IsResultFileRow(e.Node)) return;
            // Only the 定额 cell is drawn specially. On file rows that cell holds the file name,
            // which Perform placed there.
            if (e.Column != tl检测结果.Columns[3]) return;

            TreeListColumn startColumn;
            TreeListColumn endColumn;
            // The span runs from 定额 to the last visible column other than 执行. This returns false
            // only when no such column exists.
            if (!TryGetFileNameSpanColumns(out startColumn, out endColumn)) return;
            if (e.Column != startColumn) return;

            // The fill and the text both use the span rectangle, which is wider than this cell, so
            // they paint over the empty cells to its right. Grid lines are repainted in between.
            e.Cache.FillRectangle(e.Appearance.GetBackBrush(e.Cache), GetFileNameSpanTextRect(e, startColumn, endColumn));
            CoverSpanVerticalLines(e, startColumn, endColumn);

            Rectangle textRectangle = GetFileNameSpanTextRect(e, startColumn, endColumn);
            e.Appearance.DrawString(e.Cache, e.CellText, textRectangle);
            // Handled stops the tree's default drawing of this cell.
            e.Handled = true;
        }

        void CoverSpanVerticalLines(CustomDrawNodeCellEventArgs e, TreeListColumn startColumn, TreeListColumn endColumn)
        {
            // left starts at this cell's left edge and moves only over span columns, because
            // columns before 定额 are skipped before it moves.
            int left = e.Bounds.Left;
            foreach (TreeListColumn column in tl检测结果.Columns.OfType<TreeListColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                // Columns outside the start–end visible-index range are skipped.
                if (column.VisibleIndex < startColumn.VisibleIndex || column.VisibleIndex > endColumn.VisibleIndex) continue;

                Rectangle bounds = new Rectangle(left, e.Bounds.Top, column.VisibleWidth, e.Bounds.Height);
                left += column.VisibleWidth;
                Rectangle leftHalf = new Rectangle(bounds.Left, bounds.Top, bounds.Width / 2, bounds.Height);
                // Each half is Width / 2 wide, and the right half starts past Width % 2, so a
                // column of odd width keeps an unpainted middle pixel. For example, width 41 gives
                // halves of 20 at offsets 0 and 21.
                Rectangle rightHalf = new Rectangle(bounds.Left + bounds.Width / 2 + bounds.Width % 2, bounds.Top, bounds.Width / 2, bounds.Height);

                Color leftColor = Color.FromArgb(227, 229, 231);
                Color rightColor = leftColor;

                // The last span column's right half gets the empty-area colour instead of the grid
                // colour.
                if (IsRightmostVisibleSpanColumn(column, startColumn, endColumn))
                    rightColor = tl检测结果.Appearance.Empty.BackColor;

                if (leftHalf.Width > 0) e.Cache.FillRectangle(leftColor, leftHalf);
                if (rightHalf.Width > 0) e.Cache.FillRectangle(rightColor, rightHalf);
            }
        }

        bool IsRightmostVisibleSpanColumn(TreeListColumn column, TreeListColumn startColumn, TreeListColumn endColumn)
        {
            // Scans the collection from the end, taking collection order as visible order, which
            // holds for the columns InitializeComponent adds. The first visible column inside the
            // span decides the result.
            for (int i = tl检测结果.Columns.Count - 1; i >= 0; i--)
            {
                TreeListColumn other = tl检测结果.Columns[i];
                if (other.Visible == false) continue;
                if (other.VisibleIndex < startColumn.VisibleIndex || other.VisibleIndex > endColumn.VisibleIndex) continue;
                return other == column;
            }
            return false;
        }

        bool TryGetFileNameSpanColumns(out TreeListColumn startColumn, out TreeListColumn endColumn)
        {
            // The start is always 定额 (Columns[3]).
            startColumn = tl检测结果.Columns[3];
            endColumn = null;
            // Hidden columns such as DekwFile and 备注 are skipped, so with the columns
            // InitializeComponent sets up the end is 检查信息.
            for (int i = tl检测结果.Columns.Count - 1; i >= 0; i--)
            {
                TreeListColumn column = tl检测结果.Columns[i];
                if (column.Visible == false) continue;
                if (column == _colA) continue;
                endColumn = column;
                return true;
            }
            return false;
        }

        Rectangle GetFileNameSpanTextRect(CustomDrawNodeCellEventArgs e, TreeListColumn startColumn, TreeListColumn endColumn)
        {
            Rectangle textRectangle = e.Bounds;
            // Falls back to the painted column when no start is given. endColumn must not be null.
            int startIndex = (startColumn != null) ? startColumn.VisibleIndex : e.Column.VisibleIndex;
            int width = 0;
            foreach (TreeListColumn column in tl检测结果.Columns)
            {
                if (column.Visible == false) continue;
                // The width adds up the visible widths from start to end. At the design widths
                // that is 200 for 定额 plus 300 for 检查信息, or 500, before _colB is stretched.
                if (column.VisibleIndex < startIndex || column.VisibleIndex > endColumn.VisibleIndex) continue;
                width += column.VisibleWidth;
            }
            return new Rectangle(
                textRectangle.X,
                textRectangle.Y,
                width,
                textRectangle.Height);
        }

        #endregion

        #region 公共方法

        public void Init()
        {
            // WorkSpace must already be set, since the helper is built from its document and
            // DekwFiles reads through the helper.
            dekwHelper = new NewDekwHelper(WorkSpace.Document);
            DekwFiles.ForEach(f =>
            {
                // Every file starts with no cancel, no add-data and TzGz false. DoSetNodeValue1
                // acts on a 应用文件 tick only while TzGz is false.
                f.BFxBefore = "序号";
                f.Deleted = false;
                f.IsNew = false;
                f.TzGz = false;
                f.Items.ForEach(item =>
                {
                    // Each item's last value cell becomes a read-only label. Vals must not be
                    // empty, because Last() throws on an empty list.
                    item.Vals.Last().EditType = XmItemCellEditType.Label;
                    Action check = () =>
                    {
                        item.ChangeBackColorState(new Color?(Color.Blue));
                    };
                    switch (item.Type)
                    {
                        case DekwItmeEumn.XX:
                            break;
                        case DekwItmeEumn.XG:
                            // The result of the as-cast is used directly, so every XG item must
                            // carry a DekwModifyHlOpr with a non-null Hldminfo. Gf items get "工"
                            // in 屏蔽栏, Ckkh items get "材", and both turn blue.
                            switch ((item.GetDekwOpr() as DekwModifyHlOpr).Hldminfo.LogObjType)
                            {
                                case "Gf":
                                    check();
                                    item.SetValue("屏蔽栏", "工", XmItemCellEditType.ComboBox);
                                    break;
                                case "Ckkh":
                                    check();
                                    item.SetValue("屏蔽栏", "材", XmItemCellEditType.ComboBox);
                                    break;
                            }
                            break;
                        case DekwItmeEumn.TD:
                            check();
                            break;
                        case DekwItmeEumn.QX:
                            break;
                        case DekwItmeEumn.XZ:
                            break;
                        default:
                            break;
                    }
                });
            });
            // The flat item list is refreshed before the file tree is rebuilt from the same files.
            dekwItems = DekwFiles.GetSubTree();
            using (new RedrawWaitCursor(this, Cursors.WaitCursor))
            {
                // The unbound-load bracket adds all nodes in one batch instead of redrawing per
                // node.
                _treeList.BeginUnboundLoad();
                _treeList.ClearNodes();
                DekwFiles
                    .Select(f => f as NewDekwItem)
                    .BuildTreeList2(_treeList, new int[] { 0 });
                _treeList.ExpandAll();
                _treeList.EndUnboundLoad();
                // Clears the result tree of old rows; Perform fills it after the first check.
                tl检测结果.BeginUnboundLoad();
                tl检测结果.ClearNodes();
                tl检测结果.EndUnboundLoad();
            }
        }

        protected void DoGetNodeValue1(object sender, GetNodeValueEventArgs e)
        {

            // Only nodes whose Tag is a NewDekwFile are mapped, onto three file flags; any other
            // node or column keeps its stored cell value.
            NewDekwFile dekwFile = e.Node.Tag as NewDekwFile;
            if (dekwFile == null) return;
            switch (e.Column.Name)
            {
                case "T取消执行":
                    e.Value = dekwFile.Deleted;
                    break;
                case "增加数据":
                    e.Value = dekwFile.IsNew;
                    break;
                case "应用文件":
                    e.Value = dekwFile.Tz;
                    break;
                default:
                    break;
            }
        }


        protected void DoSetNodeValue1(object sender, SetNodeValueEventArgs e)
        {
            NewDekwFile dekwFile = e.Node.Tag as NewDekwFile;
            if (dekwFile == null) return;
            switch (e.Column.Name)
            {
                case "T取消执行":
                    // Deleted decides whether Checking runs the reverse check on this file. The
                    // grid only refreshes here; the file is not checked again.
                    dekwFile.Deleted = e.Value.To<bool>();
                    tl检测结果.RefreshDataSource();
                    break;
                case "增加数据":
                    // Ticking asks for confirmation first, and declining returns without storing.
                    // Unticking stores at once without a prompt.
                    var val = e.Value.To<bool>();
                    if (val)
                    {
                        // The prompt names the file as "FileMc-FileTitle" and the data kinds in
                        // Consts.ALL_DATA_KIND_KH_GF_CK_CKZS_JE.
                        if (!MsgHelper.Confirm(string.Format("是否希望在使用本次检测处理方案时按下列格式增加【{0}】及相关["
                            + Consts.ALL_DATA_KIND_KH_GF_CK_CKZS_JE
                            + "]等数据"
                            + "", dekwFile.FileMc + "-" + dekwFile.FileTitle)))
                            return;
                    }

                    dekwFile.IsNew = val;

                    // If any item matches DekwModifyGfOpr or DekwReplaceOpr, a message appears and
                    // its answer is not used. IsNew is already stored by then, but it is not
                    // pushed down to the item rows.
                    if (dekwFile.Items.Any(x => x is DekwModifyGfOpr || x is DekwReplaceOpr) == true)
                    {
                        MsgHelper.Confirm("此操作已经执行，不执行班瓦执行班瓦！");
                    }
                    else
                    {
                        foreach (var item in dekwFile.Items)
                        {
                            switch (GetOprKind(item))
                            {
                                case DekwOprKind.工:
                                    // Items without a result row are skipped. Perform sets Node
                                    // only for rows it shows.
                                    if (item.Node == null) continue;
                                    item.Node["IsNew"] = dekwFile.IsNew;
                                    item.Node["Apply"] = true;
                                    (item.Node.GetItem() as NewDekwItem).Vals.First(x => x.Name == "IsNew").Value = dekwFile.IsNew;
                                    (item.Node.GetItem() as NewDekwItem).Vals.First(x => x.Name == "Apply").Value = true;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    break;
                case "应用文件":
                    // TzGz blocks any change to Tz while it is true. Init resets it to false.
                    if (dekwFile.TzGz == false)
                    {
                        dekwFile.Tz = e.Value.To<bool>();
                        // Cascades the tick to this node's item, its component ops and its child
                        // rows.
                        ApplyCascadeCheck(e.Node, dekwFile.Tz);
                        // A tick on a FileNameList file copies Tz to every FileNameList file and
                        // to each of their items' rows. The guard stops nested SetNodeValue calls
                        // from starting the cascade again.
                        if (dekwFile is FileNameList)
                        {
                            if (_fileListCascadeApplying) return;
                            _fileListCascadeApplying = true;
                            try
                            {
                                foreach (NewDekwFile item in DekwFiles.Where(f => f is FileNameList))
                                {
                                    item.Tz = dekwFile.Tz;
                                    item.Items.ForEach(xmItem =>
                                    {
                                        // Each item's Node is dereferenced without a check, so
                                        // every item of those files needs a result row.
                                        xmItem.Node["Apply"] = dekwFile.Tz;
                                        xmItem.Node["Tz"] = dekwFile.Tz;
                                    });
                                }
                            }
                            finally
                            {
                                _fileListCascadeApplying = false;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }


        void ApplyContiguousFileTz(TreeListNode node, bool tz)
        {
            // Root nodes take their siblings from the tree's own Nodes collection.
            TreeListNodes siblings = node.ParentNode == null ? node.TreeList.Nodes : node.ParentNode.Nodes;
            int position = siblings.IndexOf(node);
            // Same forward-group test as the other lookups in this form, except that a null
            // Serialize counts as no match instead of throwing.
            Predicate<NewDekwItem> isForwardGroup = x => x != null
                && x.Type == DekwItmeEumn.XG
                && x.GetDekwOpr() is DekwModifyHlOpr modifyOpr
                && modifyOpr.Hldminfo != null
                && modifyOpr.Hldminfo.LogObjType == "Gf"
                && (modifyOpr.Hldminfo.Serialize?.Contains("起始文件序号") ?? false);

            // Sets the group's Tz and its Apply cell. IsNew stays true only if the tick is on and
            // the group was already new; then 屏蔽栏 states and Apply are recomputed from the group's
            // ops.
            Action<NewDekwItem, int> copyTz = (group, delta) =>
            {
                if (group == null) return;
                group.Tz = tz;
                group.Node["Apply"] = tz;
                group.Node["IsNew"] = tz && group.IsNew;
                SyncGroupApplyFromChildren(group);
            };

            // A forward group pulls the row just before it along, provided that row exists.
            if (isForwardGroup(node.GetItem() as NewDekwItem) && position > 0)
            {
                (siblings[position - 1].GetItem() as NewDekwItem)?.GetDekwOp()?.KhOps.ForEach(khOp =>
                   khOp.ComponentOps.ForEach(opr => opr.Tz = tz));

                copyTz(siblings[position - 1].GetItem() as NewDekwItem, -1);
            }

            // A following forward group takes the tick and ends the method. Otherwise a following
            // TD or QX replace row gets only its ops and its Apply cell.
            if (position + 1 < siblings.Count)
            {
                TreeListNode next = siblings[position + 1];
                NewDekwItem nextItem = next.GetItem() as NewDekwItem;
                if (isForwardGroup(nextItem))
                {
                    nextItem.GetDekwOp()?.KhOps.ForEach(khOp =>
                        khOp.ComponentOps.ForEach(opr => opr.Tz = tz));
                    copyTz(nextItem, +1);
                    return;
                }

                // GetItem<NewDekwItem>() is dereferenced, so the next row must have an item.
                var nextObj = next.GetItem<NewDekwItem>().GetDekwOpr() as DekwReplaceOpr;
                if (nextObj != null && (nextObj.QxTd == DekwItmeEumn.TD || nextObj.QxTd == DekwItmeEumn.QX))
                {
                    nextItem.GetDekwOp()?.KhOps.ForEach(khOp =>
                           khOp.ComponentOps.ForEach(opr => opr.Tz = tz));
                    nextItem.Node["Apply"] = tz;
                }
            }
        }

        #region 调整栏目

        void RefreshFileListAdjustColumn()
        {
            foreach (TreeListNode fileNode in _treeList.Nodes)
            {
                string description = fileNode.NodeToString(null, false, "；");
                // Keeps the text before the first "，", "。" or "；". A separator at position 0
                // leaves the whole text, so "A，B" becomes "A".
                int cut = description.IndexOfAny(new[] { '，', '。', '；' });
                if (cut > 0) description = description.Substring(0, cut);
                fileNode.SetValue("原材料", description);
                // File rows show an empty 调整栏目, and each child row shows "【详见下列搁置子目】".
                fileNode.SetValue("调整栏目", string.Empty);
                foreach (TreeListNode child in fileNode.Nodes)
                    child.SetValue("调整栏目", "【详见下列搁置子目】");
            }
        }

        #endregion

        private void ApplyCascadeCheck(TreeListNode node, bool apply)
        {
            // The node must carry a NewDekwItem, and its GetDekwOp() must not be null.
            var item = node.GetItem() as NewDekwItem;

            item.Tz = apply;
            // Every component op under every KhOp takes the same tick.
            item.GetDekwOp().KhOps.ForEach(khOp => khOp.ComponentOps.ForEach(opr => opr.Tz = apply));
            // A node with no IsNew value keeps the item's IsNew unchanged.
            if (node["IsNew"] != null)
            {
                // IsNew holds only when ticking on a 工 item, or a 材 item that has KhOps. Unticking
                // always clears it; a Ckkh item without KhOps gets false.
                item.IsNew = apply && (GetOprKind(item) == DekwOprKind.工 || (GetOprKind(item) == DekwOprKind.材 && IsKhItem(item)));
            }

            // Children get only their Apply cell; their items and ops are not touched here.
            foreach (TreeListNode child in node.Nodes)
            {
                child.SetValue("Apply", apply);
            }

            // Only XG items whose op is DekwModifyHlOpr get their 屏蔽栏 states and Apply recomputed.
            if (item.Type == DekwItmeEumn.XG && item.GetDekwOpr() != null && item.GetDekwOpr() is DekwModifyHlOpr)
            {
                SyncGroupApplyFromChildren(item);
            }
        }

        private static void SyncGroupApplyFromChildren(NewDekwItem group)
        {
            if (group == null) return;

            var ops = group.GetDekwOp().KhOps.SelectMany(x => x.ComponentOps);
            // First() throws unless some component op is named "屏蔽栏", so every group passed here
            // needs one.
            var target = ops.First(x => x.Name == "屏蔽栏");
            foreach (XmItemCellView value in group.Vals)
            {
                // A null Val counts as an empty string, which matches none of "工", "材" or "机" and
                // leaves that cell's state alone.
                if (RaldaZa.Docx.utils.TableHelper.EqualsAny<string>(value.Val != null ? value.Val.ToString() : string.Empty, "工", "材", "机"))
                    value.State = (value == target.NcXmCellView) ? XmItemCellState.ApplyAddress : XmItemCellState.ChgValPara2_5;
            }

            // Apply is true if any op is ticked and not ParaState. Ops (Tz true, ParaState true)
            // and (Tz false) give false.
            group.Apply = ops.Any(opr => opr.Tz && !opr.ParaState);
        }

        private static bool GetGroupApplyDisplay(NewDekwItem group)
        {
            // A null group or a non-Gf group always shows as applied.
            if (group == null) return true;

            var modifyOpr = group.GetDekwOpr() as DekwModifyHlOpr;
            if (modifyOpr?.Hldminfo?.LogObjType != "Gf") return true;

            // Both First() calls throw when no KhOp name matches "砖" via SmartSearch or no op is
            // named "方向".
            var qx = group.GetDekwOp().KhOps.First(a => a.KhVal.Name.SmartSearch("砖")).KhVal.WsMd;
            var fx = group.GetDekwOp().KhOps.SelectMany(x => x.ComponentOps).First(a => a.Name == "方向");

            // Shown as applied only when the two WsMd values are equal.
            return qx == fx.WsMd;
        }

        /// <summary>
        /// Shows the check's results: a row for each file that names rations of the project, under it a row for
        /// each of those rations (whether it is applied, its place, the ration, the check message).
        /// </summary>
        void Perform()
        {
            tl检测结果.BeginUnboundLoad();
            tl检测结果.ClearNodes();
            // One counter runs across all files and counts only item rows, so 指示码 reads 0, 1, 2…
            // over the whole tree.
            int index = 0;
            // Files with no items get no row.
            foreach (NewDekwFile dekwFile in DekwFiles.Where(f => f.Items.Count > 0))
            {
                // Cell order follows the result columns: 执行, 图示, 指示码, 定额, 检查信息, DekwFile. Only
                // file rows fill DekwFile, which IsResultFileRow tests.
                TreeListNode fileNode = tl检测结果.AppendNode(new object[] { dekwFile.Tz, null, null, dekwFile.FileMc, null, dekwFile }, (TreeListNode)null);
                // A file row still appears when the filter hides all of its items.
                foreach (NewDekwItem item in dekwFile.Items.Where(IsShownByFilter))
                {
                    TreeListNode node = tl检测结果.AppendNode(new object[] { item.Apply, null, (index++).ToString(), item.Debh + " " + item.Demc, item.Message, null }, fileNode);
                    node.Tag = item;
                    // The back link lets button3_Click read each tick from the grid and lets
                    // cascades write cells.
                    item.Node = node;
                }
            }
            tl检测结果.ExpandAll();
            tl检测结果.EndUnboundLoad();
            // The stretch is recomputed because the scroll-bar reserve depends on how many rows
            // are visible.
            AdjustStretchColumns();
        }

        void CheckData()
        {
            // Filter changes made while Checking runs do not rebuild the view.
            if (_isCheckingData)
            {
                return;
            }

            Perform();
            // The view is rebuilt from the current items without checking them again.
            tl检测结果.RefreshDataSource();
        }

        void BeginCheckProgress()
        {
            // BeginInvoke needs a created handle; it is called from Shown, where the handle
            // exists. The bar resets to 0 on a 0–100 continuous scale.
            progressBar1.BeginInvoke(new MethodInvoker(delegate ()
            {
                progressBar1.Visible = true;
                progressBar1.Style = ProgressBarStyle.Continuous;
                progressBar1.Minimum = 0;
                progressBar1.Maximum = 100;
                progressBar1.Value = 0;
                progressBar1.BringToFront();
                progressBar1.Update();
            }));
        }

        void EndCheckProgress()
        {
            // Without a handle, BeginInvoke would throw, so the bar is set directly instead.
            if (!IsHandleCreated)
            {
                progressBar1.Value = progressBar1.Maximum;
                progressBar1.SendToBack();
                return;
            }

            progressBar1.BeginInvoke(new MethodInvoker(delegate ()
            {
                progressBar1.Value = progressBar1.Maximum;
                progressBar1.SendToBack();
                progressBar1.Update();
            }));
        }

        void ReportCheckProgress(int value)
        {
            progressBar1.BeginInvoke(new MethodInvoker(delegate ()
            {
                // The value is clamped to the bar's range: 150 becomes 100 and -5 becomes 0.
                // Called on the UI thread, the post runs the next time the message loop handles
                // messages.
                progressBar1.Value = Math.Max(progressBar1.Minimum, Math.Min(progressBar1.Maximum, value));
                progressBar1.Update();
            }));
        }

        // 补全续接搁置项
        void SupplementSequentialDependentItems(int progressFrom, int progressTo)
        {
            // Two steps per flat item, with at least 1, so an empty list still gives a non-zero
            // total. Steps are counted only per file that matches the loops below.
            int totalSteps = Math.Max(1, dekwItems.Count * 2);
            int preparedSteps = 0;
            // File name mapped to its forward group, ignoring case. A later group for the same
            // name overwrites the earlier one.
            Dictionary<string, NewDekwItem> forwardGroupsByFileMc = new Dictionary<string, NewDekwItem>(StringComparer.OrdinalIgnoreCase);
            // Every item maps to the position of its file in DekwFiles. The groups added below
            // take the position of their file's forward group.
            Dictionary<NewDekwItem, int> fileOrderByGroup = new Dictionary<NewDekwItem, int>();
            int fileOrderIndex = 0;
            foreach (NewDekwFile dekwFile in DekwFiles)
            {
                foreach (NewDekwItem item in dekwFile.Items)
                {
                    if (item is NewDekwItem group) fileOrderByGroup[group] = fileOrderIndex;
                }
                fileOrderIndex++;
                // Unlike ApplyContiguousFileTz, this test dereferences Serialize without a null
                // check.
                NewDekwItem forwardGroup = dekwFile.Items.FirstOrDefault(
                    x => x.Type == DekwItmeEumn.XG
                        && x.GetDekwOpr() is DekwModifyHlOpr modifyOpr
                        && modifyOpr.Hldminfo != null
                        && modifyOpr.Hldminfo.LogObjType == "Gf"
                        && modifyOpr.Hldminfo.Serialize.Contains("起始文件序号"));
                // A file without a forward group adds no progress step.
                if (forwardGroup == null) continue;
                if (dekwFile.FileMc != null) forwardGroupsByFileMc[dekwFile.FileMc] = forwardGroup;
                preparedSteps++;
                StaticQueryContextUtils.ReportProgressByRatio(progressFrom, progressTo, preparedSteps, totalSteps);
            }

            // Selects files with a QX item whose QxTd is TD. Every QX item must be a
            // DekwReplaceOpr, because the cast result is used directly.
            foreach (NewDekwFile dekwFile in DekwFiles.Where(x => x.Items.Any(subItem => subItem.Type == DekwItmeEumn.QX && (subItem as DekwReplaceOpr).QxTd == DekwItmeEumn.TD)))
            {
                // Files that already hold an XG item whose UpdateChangeValue is "邻序删除" are
                // skipped. Every XG item must be a DekwModifyHlOpr here.
                if (dekwFile.Items.Any(x => x.Type == DekwItmeEumn.XG && (x as DekwModifyHlOpr).Hldminfo.UpdateChangeValue == "邻序删除")) continue;

                // The ZJ/DZ items are copied to a list first because each pass inserts into
                // dekwFile.Items, which would break a live enumeration. Each item gets a new XG
                // group placed after it, with all values set to "邻序删除" and one KhOp naming the
                // file.
                dekwFile.Items.Where(s => s.Type == DekwItmeEumn.ZJ || s.Type == DekwItmeEumn.DZ).ToHS().Select(x => x as NewDekwItem).ToList().ForEach(subItem =>
                {
                    var group = new NewDekwItem
                    {
                        FileMc = subItem.FileMc,
                        FxMc = subItem.FxMc,
                        Text = "邻序删除" + subItem.FxMc,
                        Type = DekwItmeEumn.XG,
                        Apply = true,
                        IsNew = false,
                        forWhole = subItem.forWhole,
                        isLog = subItem.isLog,
                        IsWholeInt = subItem.IsWholeInt,
                        Comlog = subItem.Comlog,
                        DekwFile = false,
                        RawSource = subItem.RawSource
                    };
                    // The source item is no longer flagged as a file item once its group exists.
                    subItem.DekwFile = false;
                    group.Vals.ForEach(item =>
                    {
                        item.EditType = XmItemCellEditType.ComboBox;
                        item.Value = "邻序删除";
                    });
                    group.GetDekwOpr().KhOps.Add(new DekwKhOp
                    {
                        KhVal = new XmItemView
                        {
                            Name = dekwFile.FileMc,
                            Val = dekwFile.FileMc
                        }
                    });

                    var mainItem = dekwFile.Items.FirstOrDefault(s => s.Type == DekwItmeEumn.XZ) as NewDekwItem;
                    // The group takes its raw source from the file's first XZ item, or else from
                    // the source item. The source item's copy is then cleared, so only one of them
                    // holds it.
                    group.RawSource = mainItem?.RawSource ?? subItem.RawSource;
                    subItem.RawSource = null;

                    // The index is looked up again each pass, because earlier inserts shift
                    // positions.
                    var idx = dekwFile.Items.FindIndex(x => x == subItem);
                    dekwFile.Items.Insert(idx + 1, group);

                    NewDekwItem forwardGroup = dekwFile.Items.FirstOrDefault(
                            x => x.Type == DekwItmeEumn.XG
                                && x.GetDekwOpr() is DekwModifyHlOpr modifyOpr
                                && modifyOpr.Hldminfo != null
                                && modifyOpr.Hldminfo.LogObjType == "Gf"
                                && modifyOpr.Hldminfo.Serialize.Contains("起始文件序号"));
                    // The group takes the forward group's recorded file position, or the
                    // dictionary's current count when no forward group is found.
                    var fileOrder = forwardGroup != null && fileOrderByGroup.TryGetValue(forwardGroup, out int orderIdx) ? orderIdx : fileOrderByGroup.Count;
                    fileOrderByGroup[group] = fileOrder;
                    if (group.FileMc != null)
                    {
                        // The new group replaces the map entry for its file name.
                        forwardGroupsByFileMc[group.FileMc] = group;
                    }
                });
                preparedSteps++;
                StaticQueryContextUtils.ReportProgressByRatio(progressFrom, progressTo, preparedSteps, totalSteps);
            }

            foreach (NewDekwFile dekwFile in DekwFiles.Where(x => x.Items.Any(subItem => subItem.Type == DekwItmeEumn.XZ)))
            {
                // Files are picked by having an XZ item, so First() finds one.
                var mainItem = dekwFile.Items.First(s => s.Type == DekwItmeEumn.XZ) as NewDekwItem;

                // First() throws if a file has an XZ item but no ZJ or DZ item.
                var topZj = dekwFile.Items.First(s => s.Type == DekwItmeEumn.ZJ || s.Type == DekwItmeEumn.DZ) as NewDekwItem;
                var zjDz = new[] { topZj, mainItem }.ToHS();

                // Every ZJ/DZ item except the first one and the XZ item gets a "搁置删除" group placed
                // after it. The list is materialised before inserting, as above.
                dekwFile.Items.Where(s => s.Type == DekwItmeEumn.ZJ || s.Type == DekwItmeEumn.DZ).Where(x => !zjDz.Contains(x)).ToHS().Select(x => x as NewDekwItem).ToList().ForEach(subItem =>
                {
                    NewDekwItem forwardGroup = dekwFile.Items.FirstOrDefault(
                        x => x.Type == DekwItmeEumn.XG
                            && x.GetDekwOpr() is DekwModifyHlOpr modifyOpr
                            && modifyOpr.Hldminfo != null
                            && modifyOpr.Hldminfo.LogObjType == "Gf"
                            && modifyOpr.Hldminfo.Serialize.Contains("起始文件序号"));

                    var group = new NewDekwItem
                    {
                        FileMc = subItem.FileMc,
                        FxMc = subItem.FxMc,
                        Text = "搁置删除" + subItem.FxMc,
                        Type = DekwItmeEumn.XG,
                        Apply = true,
                        IsNew = false,
                        forWhole = subItem.forWhole,
                        isLog = subItem.isLog,
                        IsWholeInt = subItem.IsWholeInt,
                        Comlog = subItem.Comlog,
                        DekwFile = false,
                        RawSource = subItem.RawSource
                    };
                    subItem.DekwFile = false;
                    group.Vals.ForEach(item =>
                    {
                        item.EditType = XmItemCellEditType.ComboBox;
                        item.Value = "搁置删除";
                    });
                    group.GetDekwOpr().KhOps.Add(new DekwKhOp
                    {
                        KhVal = new XmItemView
                        {
                            Name = dekwFile.FileMc,
                            Val = dekwFile.FileMc
                        }
                    });

                    // The XZ item's raw source wins over the source item's, and the source item's
                    // copy is cleared.
                    group.RawSource = mainItem?.RawSource ?? subItem.RawSource;
                    subItem.RawSource = null;

                    var idx = dekwFile.Items.FindIndex(x => x == subItem);
                    dekwFile.Items.Insert(idx + 1, group);

                    // File position is taken from the forward group found before the insert, or
                    // else the dictionary count.
                    var fileOrder = forwardGroup != null && fileOrderByGroup.TryGetValue(forwardGroup, out int orderIdx) ? orderIdx : fileOrderByGroup.Count;
                    fileOrderByGroup[group] = fileOrder;
                    if (group.FileMc != null)
                    {
                        forwardGroupsByFileMc[group.FileMc] = group;
                    }
                });
                preparedSteps++;
                StaticQueryContextUtils.ReportProgressByRatio(progressFrom, progressTo, preparedSteps, totalSteps);
            }
        }

        NewDekwItem GetOrCreateForwardGroup(NewDekwFile dekwFile)
        {
            // A null file gives no group.
            if (dekwFile == null) return null;
            var existing = dekwFile.Items.FirstOrDefault(
                x => x.Type == DekwItmeEumn.XG
                    && x.GetDekwOpr() is DekwModifyHlOpr modifyOpr
                    && modifyOpr.Hldminfo != null
                    && modifyOpr.Hldminfo.LogObjType == "Gf"
                    && modifyOpr.Hldminfo.Serialize.Contains("起始文件序号"));
            // An existing forward group is returned as it is, so calling this again adds nothing.
            if (existing != null) return existing as NewDekwItem;

            // A new group starts unapplied and not new. Only the 调整内容 value reads "修改"; the other
            // values are null.
            var group = new NewDekwItem
            {
                FileMc = dekwFile.FileMc,
                Text = "修改",
                Type = DekwItmeEumn.XG,
                Apply = false,
                IsNew = false,
                UpdateChangeValue = "修改",
                FxMc = "修改文件",
                Comlog = dekwFile.ToString(),
                IsWholeInt = false,
                ErrMsg = null,
                isLog = true,
                forWhole = false,
                DekwFile = false,
                RawSource = null,
                Annotation = null
            };
            foreach (var item in group.Vals)
            {
                item.EditType = XmItemCellEditType.ComboBox;
                item.Value = item.Name == "调整内容" ? "修改" : null;
            }
            group.HldmSetVal2("修改", new 修改文件起始记录 { }.ToSeria(Newtonsoft.Json.Formatting.None), "修改文件", dekwFile.FileMc, "Ckkh", true, false);

            // Placement: with no XG item, or the first XG at index 0, the group goes at the end.
            // Otherwise it goes before the first TD-QX item if that lies after the first XG. For
            // items of 10 with XG at 3 and TD-QX at 7, it goes at 7.
            var idx = dekwFile.Items.FindIndex(x => x is NewDekwItem && x.Type == DekwItmeEumn.XG);
            if (idx <= 0) dekwFile.Items.Add(group);
            else
            {
                int parenGroupIndex = dekwFile.Items.FindIndex(x => x is NewDekwItem && x.Type == DekwItmeEumn.XG);
                int firstTaggedTdQxIndex = dekwFile.Items.FindIndex(x => x is NewDekwItem && x.Type == DekwItmeEumn.QX && (x as DekwReplaceOpr).QxTd == DekwItmeEumn.TD);
                if (parenGroupIndex == -1) parenGroupIndex = firstTaggedTdQxIndex;

                var insertIdx =
                    firstTaggedTdQxIndex > 0 && parenGroupIndex < firstTaggedTdQxIndex ? firstTaggedTdQxIndex
                        : parenGroupIndex + 800 < dekwFile.Items.Count ? parenGroupIndex + 800
                        : -1;
                if (insertIdx != -1) dekwFile.Items.Insert(insertIdx, group);
                else
                {
                    // With no later TD-QX and fewer than 800 items past the first XG, the group
                    // goes just before that XG and copies its text into Comlog. For items of 10
                    // with XG at 3 and no TD-QX, it goes at 3.
                    group.Comlog = dekwFile.Items[idx].ToString();
                    dekwFile.Items.Insert(idx, group);
                }
            }
            return group;
        }

        void InsertGroupInFileOrder(NewDekwItem group, NewDekwFile dekwFile)
        {
            // Same placement as GetOrCreateForwardGroup, except the fallback keeps the group's own
            // Comlog. A null group is ignored; dekwFile must not be null.
            if (group == null) return;
            var idx = dekwFile.Items.FindIndex(x => x is NewDekwItem && x.Type == DekwItmeEumn.XG);
            if (idx <= 0) dekwFile.Items.Add(group);
            else
            {
                int parenGroupIndex = dekwFile.Items.FindIndex(x => x is NewDekwItem && x.Type == DekwItmeEumn.XG);
                int firstTaggedTdQxIndex = dekwFile.Items.FindIndex(x => x is NewDekwItem && x.Type == DekwItmeEumn.QX && (x as DekwReplaceOpr).QxTd == DekwItmeEumn.TD);
                if (parenGroupIndex == -1) parenGroupIndex = firstTaggedTdQxIndex;

                var insertIdx =
                    firstTaggedTdQxIndex > 0 && parenGroupIndex < firstTaggedTdQxIndex ? firstTaggedTdQxIndex
                        : parenGroupIndex + 800 < dekwFile.Items.Count ? parenGroupIndex + 800
                        : -1;
                if (insertIdx != -1) dekwFile.Items.Insert(insertIdx, group);
                else dekwFile.Items.Insert(idx, group);
            }
        }

        /// <summary>
        /// Files are scanned in list order, and the first forward group whose FileMc equals fileMc
        /// is returned, or null.
        /// </summary>
        NewDekwItem FindForwardGroup(string fileMc)
        {
            foreach (NewDekwFile dekwFile in DekwFiles)
            {
                // Here FileMc is compared with == and case matters, unlike the case-insensitive
                // map in SupplementSequentialDependentItems.
                NewDekwItem found = dekwFile.Items.FirstOrDefault(
                    x => x is NewDekwItem
                        && x.Type == DekwItmeEumn.XG
                        && ((x as NewDekwItem).FileMc == fileMc)
                        && (x as NewDekwItem).GetDekwOpr() is DekwModifyHlOpr modifyOpr
                        && modifyOpr.Hldminfo != null
                        && modifyOpr.Hldminfo.LogObjType == "Gf"
                        && modifyOpr.Hldminfo.Serialize.Contains("起始文件序号")
                ) as NewDekwItem;
                if (found != null) return found;
            }
            return null;
        }
        #endregion

        #region 选项卡控件事件

        /// <summary>
        /// Each filter box rebuilds the result view from the current items, then keeps its white
        /// background. The other four handlers do the same.
        /// </summary>
        private void cbx显示增加_CheckedChanged(object sender, EventArgs e)
        {
            CheckData();
            SetCheckBoxBackColor(cbx显示增加);
        }

        private void cbx显示删除_CheckedChanged(object sender, EventArgs e)
        {
            CheckData();
            SetCheckBoxBackColor(cbx显示删除);
        }

        private void cbx显示修改_CheckedChanged(object sender, EventArgs e)
        {
            CheckData();
            SetCheckBoxBackColor(cbx显示修改);
        }

        private void cbx显示替换_CheckedChanged(object sender, EventArgs e)
        {
            CheckData();
            SetCheckBoxBackColor(cbx显示替换);
        }

        private void cbx显示取消_CheckedChanged(object sender, EventArgs e)
        {
            CheckData();
            SetCheckBoxBackColor(cbx显示取消);
        }

        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel1;
        private CalmeVik.GradientButton button3;
        private CalmeVik.GradientButton button2;
        private CalmeVik.GradientButton button1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Lower tree: the rows Perform builds. Code refers to its columns by position, so the
        /// order set in InitializeComponent matters.
        /// </summary>
        private RaldaZa.UIControl.cxTreeList tl检测结果;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Upper tree of correction files, filled by Init and fed through DoGetNodeValue1 and
        /// DoSetNodeValue1.
        /// </summary>
        private RaldaZa.UIControl.cxTreeList tl勘误文件列表;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private System.Windows.Forms.CheckBox cbx显示修改;
        private System.Windows.Forms.CheckBox cbx显示删除;
        private System.Windows.Forms.CheckBox cbx显示增加;
        private System.Windows.Forms.CheckBox cbx显示替换;
        private System.Windows.Forms.CheckBox cbx显示取消;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn12;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn13;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn14;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn15;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn16;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand6;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand7;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Before Init this yields a new empty list on every read, so changes made to it are lost.
        /// </summary>
        public IList<NewDekwFile> DekwFiles => dekwHelper?.DekwFiles ?? new List<NewDekwFile>();

        #region 窗体事件

        /// <summary>
        /// Closing raises FormClosed, which clears the instance.
        /// </summary>
        void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Checks again with progress from 0 to 22, then rebuilds the view. Unlike Shown, it does
        /// not call BeginCheckProgress, so the bar is not reset to 0 first.
        /// </summary>
        void button2_Click(object sender, EventArgs e)
        {
            Checking(0, 22);
            Perform();
            ReportCheckProgress(100);
            EndCheckProgress();
        }

        void 新定额勘误窗体_Shown(object sender, EventArgs e)
        {
            // On first display the bar resets, moves to 2, then to 22 during the check, and to 100
            // after Perform.
            BeginCheckProgress();
            ReportCheckProgress(2);

            Checking(2, 22);
            ReportCheckProgress(22);
            Perform();
            ReportCheckProgress(100);
            EndCheckProgress();
        }

        private void repositoryItemCheckEdit1_CheckedChanged(object sender, EventArgs e)
        {
            // Closing the editor on each toggle commits the tick to the 执行 cell at once, so
            // button3_Click reads the current state.
            tl检测结果.CloseEditor();
        }

        private void repositoryItemCheckEdit2_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void tl检测结果_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Uses the cursor position at handling time rather than the event's location.
            var p = tl检测结果.PointToClient(MousePosition);
            var eHitInfo = tl检测结果.CalcHitInfo(p);
            if (eHitInfo.HitInfoType != HitInfoType.Cell) return;
            TreeListColumn hitCol = eHitInfo.Column;
            if (hitCol == null) return;

            foreach (TreeListColumn x in tl检测结果.Columns) x.AppearanceCell.BackColor = Color.White;

            // Every column turns white first, so only the clicked column stays highlighted, in the
            // group-footer colour.
            hitCol.AppearanceCell.BackColor = tl检测结果.Appearance.GroupFooter.BackColor;
        }

        /// <summary>
        /// Clears the instance after a user close, so GetInstance builds a new form next time.
        /// </summary>
        private void 新定额勘误窗体_FormClosed(object sender, FormClosedEventArgs e)
        {
            _Form = null;
        }

        private void 新定额勘误窗体_SizeChanged(object sender, EventArgs e)
        {
            // Each resize stretches 检查信息 to the new width.
            AdjustStretchColumns();
        }
        #endregion

        #region 拉伸列自适应

        private void AdjustStretchColumns()
        {
            // Returns if it is already running.
            if (_adjustingStretchCols) return;
            // Does nothing while _colB is unset or hidden.
            if (_colB == null || _colB.Visible == false) return;

            _adjustingStretchCols = true;
            try
            {
                // The usable width is the client width minus the space kept for a vertical scroll
                // bar.
                int visibleWidth = tl检测结果.ClientSize.Width - GetTreeListVertScrollBarReserveWidth();

                int totalFixed = 0;
                foreach (TreeListColumn col in tl检测结果.Columns.OfType<TreeListColumn>().ToList())
                {
                    // The sum covers every visible column except 执行, and includes _colB itself.
                    if (!col.Visible || col == _colA) continue;
                    totalFixed += col.Width;
                }

                // _colB gets whatever width the other counted columns leave. With 880 client, 17
                // reserve, and columns 24 + 40 + 200 + 300 = 564, the result is 863 − 564 + 300 =
                // 599.
                int bWidth = visibleWidth - totalFixed + _colB.Width;
                // The width never drops below _colB.MinWidth, which Column sets to 20.
                bWidth = Math.Max(bWidth, _colB.MinWidth);
                _colB.Width = bWidth;

                bool needHScroll = totalFixed > visibleWidth;
                // Horizontal grid lines show only while the counted widths exceed the usable
                // width.
                tl检测结果.OptionsView.ShowHorzLines = needHScroll;
            }
            finally
            {
                _adjustingStretchCols = false;
            }
        }

        int GetTreeListVertScrollBarReserveWidth()
        {
            int sbW = SystemUtils.DpiDetector.GetSystemScrollBarWidth();
            // An empty tree still keeps the full scroll-bar width.
            if (tl检测结果.Nodes.Count <= 0) return sbW;

            // When RowHeight is not positive, 21 pixels per row is assumed.
            int rowHeight = tl检测结果.RowHeight > 0 ? tl检测结果.RowHeight : 21;
            int clientHeight = tl检测结果.Height - SystemInformation.HorizontalScrollBarHeight;
            int visibleCount = clientHeight / rowHeight;
            int totalVisibleCount = CountVisibleTreeNodes(tl检测结果.Nodes);
            // With height 300, a 17-pixel bar and 22-pixel rows, 283 / 22 gives 12 rows; more
            // visible nodes than that keeps the full width.
            if (totalVisibleCount > visibleCount) return sbW;
            // When every row fits, only a third of the bar width is kept, so 17 becomes 5.
            return sbW / 3;
        }

        static int CountVisibleTreeNodes(TreeListNodes nodes)
        {
            int count = 0;
            foreach (TreeListNode n in nodes)
            {
                count++;
                // A collapsed node counts as one row; expanded nodes add their children
                // recursively.
                if (n.Expanded && n.Nodes.Count > 0) count += CountVisibleTreeNodes(n.Nodes);
            }
            return count;
        }

        #endregion

        #region 检查与执行

        public 新定额勘误窗体()
        {
            // Design heights are set before the controls exist, since they are read-only fields.
            _fileListDesignRowHeight = 22;
            _resultDesignRowHeight = 22;
            InitializeComponent();
            // The aliases are assigned after InitializeComponent, because that is where the tree
            // and its columns are created.
            _treeList = tl勘误文件列表;
            _colA = treeListColumn10;
            _colB = treeListColumn14;
        }

        /// <summary>
        /// Checks each file the user applies against the project: a file marked 取消执行 is checked in reverse
        /// (its corrections taken back, the files before it kept), the others forward; the results become the
        /// files' items.
        /// </summary>
        void Checking(int progressFrom, int progressTo)
        {
            // Blocks CheckData until the finally clause clears this flag.
            _isCheckingData = true;
            try
            {
                // A fixed copy of the files, so the before and after slices passed to the reverse
                // check stay stable.
                var files = DekwFiles.ToList();
                for (int i = 0; i < files.Count; i++)
                {
                    NewDekwFile dekwFile = files[i];
                    var found = new List<NewDekwItem>();
                    // A file that is not applied ends with an empty item list, which drops its
                    // earlier results.
                    if (dekwFile.Tz)
                    {
                        // A cancelled file is checked against the files before it and the files
                        // after it, split at its own position.
                        if (dekwFile.Deleted)
                            dekwHelper.CheckDocumentReverse(dekwFile, found, files.Take(i).ToList(), files.Skip(i + 1).ToList());
                        else
                            dekwHelper.CheckDocument(dekwFile, found);
                    }
                    // The items are replaced wholesale, so earlier items and their row links are
                    // gone.
                    dekwFile.Items = found;
                    StaticQueryContextUtils.ReportProgressByRatio(progressFrom, progressTo, i + 1, files.Count);
                }
                // Refreshes the flat list from the new items.
                dekwItems = DekwFiles.GetSubTree();
            }
            finally
            {
                // Clears the flag even when a check throws, so filters work again.
                _isCheckingData = false;
            }
        }

        /// <summary>
        /// Applies the checked rows: each ration gets its corrected lines, as one step of the project's history
        /// (undo puts the lines back), and the project is calculated; then the project is checked again.
        /// </summary>
        void button3_Click(object sender, EventArgs e)
        {
            // Copies each row's tick into item.Apply. Items without a row keep their current
            // Apply.
            foreach (NewDekwItem item in DekwFiles.SelectMany(f => f.Items).Where(x => x.Node != null))
                item.Apply = item.Node.GetValue(tl检测结果.Columns[0]).To<bool>();
            // Only ticked items of applied files are run.
            List<NewDekwItem> items = DekwFiles.Where(f => f.Tz).SelectMany(f => f.Items).Where(x => x.Apply).ToList();
            // With nothing to run, a message is shown and no history step is added.
            if (items.Count == 0)
            {
                MessageBox.Show(this, "没有要执行的勘误。", Text);
                return;
            }
            NewDekwFile.Execute(items);
            IDocumentWorkspace workspace = WorkSpace;
            var memento = new WorkspaceHistoryMemento(workspace, () =>
            {
                // Undo walks the items in reverse order, so later changes are undone first, then
                // recalculates.
                foreach (NewDekwItem item in Enumerable.Reverse(items))
                    foreach (DekwOpr opr in item.UndoOprs)
                        opr.Execute(item.DETail);
                workspace.Calcer.CalcProject(true);
            });
            var documentWorkspace = workspace as DocumentWorkspace;
            // An undo step is recorded only when the workspace is a DocumentWorkspace.
            if (documentWorkspace != null)
                documentWorkspace.History.PushNewMemento(memento);
            // Marks the document changed, then recalculates before checking again.
            workspace.Document.DirtyFlags.Dirty = true;
            workspace.Calcer.CalcProject(true);
            // Checks again and rebuilds the view, without the progress-bar calls used by Shown.
            Checking(0, 22);
            Perform();
        }

        /// <summary>
        /// The result row is shown when one of its steps is of a kind whose box is ticked: 增加 a line added,
        /// 删除 a line taken out, 修改 a consumption, code, unit or price changed, 替换 a line renamed, 取消 a
        /// correction taken back.
        /// </summary>
        bool IsShownByFilter(NewDekwItem item)
        {
            // An item with no ops is never shown.
            foreach (DekwOpr opr in item.Oprs)
            {
                var common = opr as DekwCommonHlOpr;
                // Cancel ops depend only on the 取消 box; when it is off, such an op is skipped
                // whatever its kind.
                if (opr.IsUnOpr && cbx显示取消.Checked) return true;
                if (opr.IsUnOpr) continue;
                if (opr is DekwSupplementHlOpr && cbx显示增加.Checked) return true;
                if (opr.Kind == DekwOprKind.Delete && cbx显示删除.Checked) return true;
                // An op may match several boxes, and any one ticked box shows the row. An op with
                // both NewMc and NewDj shows if 替换 or 修改 is on.
                if (common != null && common.NewMc != null && cbx显示替换.Checked) return true;
                if (common != null && (common.XskNewValue != null || common.NewBh != null || common.NewDw != null || common.NewDj != null) && cbx显示修改.Checked) return true;
            }
            return false;
        }

        /// <summary>
        /// 项的种类：工费修改为工，材料修改为材
        /// </summary>
        static DekwOprKind GetOprKind(NewDekwItem item)
        {
            var modifyOpr = item.GetDekwOpr() as DekwModifyHlOpr;
            // Without a modify op or its Hldminfo, the kind is None.
            if (modifyOpr == null || modifyOpr.Hldminfo == null) return DekwOprKind.None;
            if (modifyOpr.Hldminfo.LogObjType == "Gf") return DekwOprKind.工;
            if (modifyOpr.Hldminfo.LogObjType == "Ckkh") return DekwOprKind.材;
            return DekwOprKind.None;
        }

        /// <summary>
        /// 项带有替换值
        /// </summary>
        static bool IsKhItem(NewDekwItem item)
        {
            // GetDekwOp() must not be null.
            return item.GetDekwOp().KhOps.Count > 0;
        }

        /// <summary>
        /// The result tree's column order matters, because code reads Columns[0], [2] and [3]. The
        /// filter boxes start ticked and get their handlers only afterwards, so setting Checked
        /// here never calls CheckData. With WinForms docking, controls added later dock first:
        /// panel1 takes the bottom before the split container fills the rest. Inside panel1, the
        /// buttons sit right to left as 关闭, 执行勘误, 重新检测, with panel5 filling what is left.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button3 = new CalmeVik.GradientButton();
            this.button2 = new CalmeVik.GradientButton();
            this.button1 = new CalmeVik.GradientButton();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tl勘误文件列表 = new RaldaZa.UIControl.cxTreeList();
            this.tl检测结果 = new RaldaZa.UIControl.cxTreeList();
            this.cbx显示增加 = new System.Windows.Forms.CheckBox();
            this.cbx显示删除 = new System.Windows.Forms.CheckBox();
            this.cbx显示修改 = new System.Windows.Forms.CheckBox();
            this.cbx显示替换 = new System.Windows.Forms.CheckBox();
            this.cbx显示取消 = new System.Windows.Forms.CheckBox();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.treeListBand1 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand2 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand3 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand4 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand5 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand6 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand7 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            // 勘误文件列表：文件名称、应用文件、取消执行、增加数据、原材料、调整栏目，及各行的 IsNew、Apply、Tz
            this.treeListColumn1 = Column("文件名称", "勘误文件", 0, 200, true);
            this.treeListColumn2 = Column("应用文件", "应用文件", 1, 60, true);
            this.treeListColumn3 = Column("T取消执行", "取消执行", 2, 60, true);
            this.treeListColumn4 = Column("增加数据", "增加数据", 3, 60, true);
            this.treeListColumn5 = Column("原材料", "原材料", 4, 120, true);
            this.treeListColumn6 = Column("调整栏目", "调整栏目", 5, 120, true);
            this.treeListColumn7 = Column("IsNew", "IsNew", -1, 40, false);
            this.treeListColumn8 = Column("Apply", "Apply", -1, 40, false);
            this.treeListColumn9 = Column("Tz", "Tz", -1, 40, false);
            this.treeListColumn2.ColumnEdit = this.repositoryItemCheckEdit2;
            this.treeListColumn3.ColumnEdit = this.repositoryItemCheckEdit2;
            this.treeListColumn4.ColumnEdit = this.repositoryItemCheckEdit2;
            this.tl勘误文件列表.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
                this.treeListColumn1, this.treeListColumn2, this.treeListColumn3, this.treeListColumn4, this.treeListColumn5,
                this.treeListColumn6, this.treeListColumn7, this.treeListColumn8, this.treeListColumn9});
            this.tl勘误文件列表.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tl勘误文件列表.Name = "tl勘误文件列表";
            this.tl勘误文件列表.GetNodeValue += new GetNodeValueEventHandler(this.DoGetNodeValue1);
            this.tl勘误文件列表.SetNodeValue += new SetNodeValueEventHandler(this.DoSetNodeValue1);
            // 检测结果：执行、图示、指示码、定额（文件行跨列显示文件名）、检查信息、文件
            this.treeListColumn10 = Column("Apply", "执行", 0, 40, true);
            this.treeListColumn11 = Column("图示", "", 1, 24, true);
            this.treeListColumn12 = Column("指示码", "序号", 2, 40, true);
            this.treeListColumn13 = Column("定额", "定额", 3, 200, true);
            this.treeListColumn14 = Column("检查信息", "检查信息", 4, 300, true);
            this.treeListColumn15 = Column("DekwFile", "DekwFile", -1, 40, false);
            this.treeListColumn16 = Column("备注", "备注", -1, 40, false);
            this.treeListColumn10.ColumnEdit = this.repositoryItemCheckEdit1;
            this.treeListColumn11.ColumnEdit = this.repositoryItemPictureEdit1;
            this.tl检测结果.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
                this.treeListColumn10, this.treeListColumn11, this.treeListColumn12, this.treeListColumn13, this.treeListColumn14,
                this.treeListColumn15, this.treeListColumn16});
            this.tl检测结果.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tl检测结果.Name = "tl检测结果";
            this.tl检测结果.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.tl检测结果_NodeCellStyle);
            this.tl检测结果.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tl检测结果_CustomDrawNodeCell);
            this.tl检测结果.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tl检测结果_MouseDoubleClick);
            this.repositoryItemCheckEdit1.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEdit1_CheckedChanged);
            this.repositoryItemCheckEdit2.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEdit2_CheckedChanged);
            // 显示选项
            CheckBox[] boxes = { this.cbx显示增加, this.cbx显示删除, this.cbx显示修改, this.cbx显示替换, this.cbx显示取消 };
            string[] texts = { "显示增加", "显示删除", "显示修改", "显示替换", "显示取消" };
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i].Text = texts[i];
                boxes[i].Name = "cbx" + texts[i];
                boxes[i].Checked = true;
                boxes[i].AutoSize = true;
                boxes[i].Location = new System.Drawing.Point(8 + i * 90, 6);
            }
            this.cbx显示增加.CheckedChanged += new System.EventHandler(this.cbx显示增加_CheckedChanged);
            this.cbx显示删除.CheckedChanged += new System.EventHandler(this.cbx显示删除_CheckedChanged);
            this.cbx显示修改.CheckedChanged += new System.EventHandler(this.cbx显示修改_CheckedChanged);
            this.cbx显示替换.CheckedChanged += new System.EventHandler(this.cbx显示替换_CheckedChanged);
            this.cbx显示取消.CheckedChanged += new System.EventHandler(this.cbx显示取消_CheckedChanged);
            this.panel4.Controls.AddRange(boxes);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Height = 30;
            this.groupBox1.Text = "勘误文件";
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Controls.Add(this.tl勘误文件列表);
            this.groupBox2.Text = "检测结果";
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Controls.Add(this.tl检测结果);
            this.groupBox2.Controls.Add(this.panel4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Controls.Add(this.groupBox1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Controls.Add(this.groupBox2);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            this.splitContainer1.Panel2.Controls.Add(this.panel3);
            this.splitContainer1.SplitterDistance = 160;
            // 进度与按钮
            this.label1.Text = "检测进度";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label2.Text = "勘误文件按发布时间先后执行";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 36);
            this.progressBar1.Location = new System.Drawing.Point(80, 14);
            this.progressBar1.Size = new System.Drawing.Size(200, 10);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Controls.Add(this.progressBar1);
            this.panel5.Controls.Add(this.label1);
            this.panel5.Controls.Add(this.label2);
            this.button1.Text = "关闭";
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 28);
            this.button1.Dock = System.Windows.Forms.DockStyle.Right;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button3.Text = "执行勘误";
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(80, 28);
            this.button3.Dock = System.Windows.Forms.DockStyle.Right;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            this.button2.Text = "重新检测";
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(80, 28);
            this.button2.Dock = System.Windows.Forms.DockStyle.Right;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Height = 56;
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.button1);
            // 新定额勘误窗体
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Name = "新定额勘误窗体";
            this.Text = "定额勘误";
            this.Shown += new System.EventHandler(this.新定额勘误窗体_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.新定额勘误窗体_FormClosed);
            this.SizeChanged += new System.EventHandler(this.新定额勘误窗体_SizeChanged);
        }

        /// <summary>
        /// Name and FieldName share one string, so the column-name switch in DoGetNodeValue1 and
        /// the node["…"] indexers use the same key. Hidden data columns pass -1 with visible set to
        /// false. MinWidth 20 is the floor AdjustStretchColumns applies.
        /// </summary>
        static DevExpress.XtraTreeList.Columns.TreeListColumn Column(string name, string caption, int visibleIndex, int width, bool visible)
        {
            return new DevExpress.XtraTreeList.Columns.TreeListColumn
            {
                Name = name,
                FieldName = name,
                Caption = caption,
                VisibleIndex = visibleIndex,
                Width = width,
                MinWidth = 20,
                Visible = visible
            };
        }
        #endregion
    }
}
