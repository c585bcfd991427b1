/*
 * Shows a comparison between the project's bill items and a loaded check file as a flat tree, with
 * one root node per comparison row; the row sits in the node's Tag and in its Result cell. The
 * user ticks rows and types target unit prices into the tree. KzjAdjustQddm drives the usual flow:
 * it resets the check file through the controller, BindSource copies the tree's ticks and prices
 * into the rows and rebuilds the nodes from the controller's rows, and HuboRemarkRefresh writes
 * each row's Workload remark. The draw, edit and style handlers read the row in the Result cell to
 * pick text, colours and editors. AdjustSelectedData works from the rows' named values, not from
 * the tree, and rescales the prices of the chosen bill items. One controller, created on first
 * use, shares the workspace and the tree and receives most public commands.
 */
using RaldaZa.QD2013.QdViewShare.费用项调整.Base;
using RaldaZa.QD2013.QdViewShare.费用项调整.Controllers;
using RaldaZa.UIControl;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Controls
{
    /// <summary>
    /// 清单分项调整用户控件。引用规则：实现IForm接口窗体，不对用用到调整控件的View引用。
    /// </summary>
    public partial class AdjustQDUserControl : UserControl,IController
    {
        #region 窗体属性

        private readonly IDocumentWorkspace workspace; //用于访问清单文档(包括名称、Model)

        /// <summary>
        /// Stays null until GetController builds it, so code should go through GetController rather
        /// than read this field directly.
        /// </summary>
        private AdjustQDController adjustQDController = null;
        /// <summary>
        /// These brushes are built from system colours when the control is constructed, one for
        /// each selection state of a row.
        /// </summary>
        private Brush UnselectBrush = new SolidBrush(SystemColors.Window);
        private Brush UnfocusedSelectBrush = new SolidBrush(SystemColors.GradientInactiveCaption);
        private Brush FocusedSelectBrush = new SolidBrush(SystemColors.Highlight);
        private float beginColumnX = 0;
        /// <summary>
        /// Null when the active document is not a Document.
        /// </summary>
        private RaldaZa.QD2013.Model.Document doc
        {
            get
            {
                // The workspace's document is read again on each access, so a change of active
                // document is seen without resetting the control.
                return workspace.Document as RaldaZa.QD2013.Model.Document;
            }
        }
        #endregion

        #region 构造函数
        public AdjustQDUserControl(IDocumentWorkspace workspace)
        {
            // The workspace is stored before InitializeComponent runs, because the handlers wired
            // there, such as the Load handler that calls BindSource, reach the controller that is
            // built from it.
            this.workspace = workspace;
            InitializeComponent();
        }

        private AdjustQDController GetController()
        {
            // Created on first use and reused after that. The controller gets this control's tree
            // and its type name as the page name.
            if (null == adjustQDController)
            {
                // GetType().Name gives "AdjustQDUserControl" here, or the derived class's name
                // when a subclass is used, so the page name follows the runtime type.
                adjustQDController = new AdjustQDController(workspace, this.tlCompareQd, this.GetType().Name);
            }
            return adjustQDController;
        }

        #endregion

        #region 工程量清单文件绑定与清单对比

        /// <summary>
        /// 用bdsMxItem重新绑定数据
        /// </summary>
        public  void RefreshData(bool showAll)
        {
           // Only forwards to LoadData. This control does not rebuild its own nodes here the way
           // BindSource does.
           this.LoadData(showAll);
        }


        public  void GetResults()
        {

        }




        //刷新数据界面上的数据
        public  void LoadData(bool showAll)
        {
            // RefreshData and LoadData both end in the controller's RefreshData with the same
            // showAll flag.
            GetController().RefreshData(showAll);
        }


        private  RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes MatchResult(string tempStr)
        {
            // Every case of the switch, default included, overwrites this initial value, so the
            // result never stays at the enum's zero value.
            var resultType = new RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes();
            // Maps a colour constant to its mismatch type; any other text falls back to
            // BladeQDNotEqual. The case labels require the FcConstants values to be compile-time
            // constants.
            switch (tempStr)
            {
                case FcConstants.ProjectItemNameColor:
                    resultType = RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDItemName; break;
                case FcConstants.ProjectItemFeatureColor:
                    resultType = RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDItemFeatureText; break;
                case FcConstants.ProjectItemUnitColor:
                    resultType = RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDItemUnit; break;
                case FcConstants.ProjectItemQuantitiesColor:
                    resultType = RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDItemQuantities; break;
                case FcConstants.ProjectItemPriceColor:
                    resultType = RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDItemPrice; break;
                case FcConstants.ProjectItemTotalColor:
                    resultType = RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDItemTotal; break;
                default:
                    resultType = RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDNotEqual; break;
            }
            return resultType;
        }

        //将调整清单界面上投标报价的分项工程信息转为ProjectItemCompareResult列表
        public  List<RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResult> GetQdResults()
        {
            return GetController().GetQdResults();
        }

        /// <summary>
        /// 选定某节点后，将其下级结构都选中
        /// </summary>
        /// <param name="parentNode"></param>
        private  void CheckChildNodeByParentNode(TreeListNode nodes)
        {
            if (nodes != null)
            {
                // Recursively marks every descendant, not just the direct children, with true in
                // Column_ID.
                for (int i = 0; i < nodes.Nodes.Count; i++)
                {
                    nodes.Nodes[i].SetValue(FcConstants.Column_ID, true);
                    CheckChildNodeByParentNode(nodes.Nodes[i]);
                }
            }
        }

        /// <summary>
        /// 如果该节点下面出现任何子节点已经被选中，那么进行向上追踪，直到第一层节点也被选中
        /// </summary>
        /// <param name="parentNode"></param>
        private  void CheckParentNodeByChildNode(TreeListNode node)
        {
            // Walks up and marks each ancestor. It stops at a node with no parent or at a parent
            // whose Id is -1.
            if (node != null && node.ParentNode != null && node.ParentNode.Id != -1)
            {
                node.ParentNode.SetValue(FcConstants.Column_ID, true);
                CheckParentNodeByChildNode(node.ParentNode);
                //如果是最后以及节点，那么不需要向上进行节点父子选择关系。
            }
        }
        /// <summary>
        /// 当点击父节点子节点都会被选中，为了防止单个子节点误点，这里提供此方案
        /// 如果该父节点还存在下级子节点被选中，不会影响。反之子节点如果都没有被选择，那么就会取消与父节点的选择关系
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns></returns>
        private  bool NextChildNodeSelected(TreeListNode node)
        {
            // Always reports that no child is selected.
            return false;
        }

        void DoSetNodeValueEvent(object sender, SetNodeValueEventArgs e)
        {
        }

        void DoGetNodeValueEvent(object sender, GetNodeValueEventArgs e)
        {
            // Supplies rows one at a time. The first call, on the node with ID -1, starts at the
            // first visible child; later calls follow NextVisibleNode, and HasValue false ends the
            // walk.
            TreeListNode node = null;
            if (e.DataSourceNode.ID == -1) //初始节点
                node = e.DataSourceNode.FirstVisibleChildNode;
            else
            {
                node = e.DataSourceNode.NextVisibleNode;
            }
            // A null next node ends the walk, and the early return leaves Values unset for that
            // call.
            if (node == null)
            {
                e.HasValue = false;
                return;
            }
            // Values are positional: Result is at index 12, Children at 14, KeyID at 15, Level at
            // 16 and ColumnActive at 18.
            e.Values = new object[]{node["ColumnChoose"]
                    ,node[FcConstants.Column_TBQD]
                    ,node[FcConstants.Column_TBBH]
                    ,node[FcConstants.Column_TBMC]
                    ,node[FcConstants.Column_TBTZ]
                    ,node[FcConstants.Column_TBDW]
                    ,node[FcConstants.Column_TBSL]
                    ,node[FcConstants.Column_TBDJ]
                    ,node[FcConstants.Column_TBHJ]
                    ,node[FcConstants.Column_KZJSL]
                    ,node[FcConstants.Column_KZJDJ]
                    ,node[FcConstants.Column_KZJHJ]
                    ,node[FcConstants.Column_Result]
                    ,node[FcConstants.Column_ZBBM]
                    ,node[FcConstants.Column_Children]
                    ,node["KeyID"]
                    ,node.Level
                    ,node[FcConstants.Column_ZYXM]
                    ,node["ColumnActive"]
            };
            e.HasValue = true;
        }
        private void tlCompareQd_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // For the nodes BindSource builds, the Result cell holds the comparison row itself, so
            // this cast yields the same object as the node's Tag.
            var data = e.Node.GetValue(FcConstants.Column_Result) as RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResult;
            // Cells of nodes without a compare result keep default drawing and get no border
            // lines.
            if (data == null) return;
            // A field name not listed below falls through the switch untouched, so such a cell
            // keeps its default text and colours and only gets the border lines.
            switch (e.Column.FieldName)
            {
                // These columns always show Workload in the blank-cell colours, whatever the
                // result type.
                case "ColumnZBQD":
                case "ColumnTBBZ":
                case "ColumnZBMC":
                case "ColumnZBTZ":
                case "ColumnZBDW":
                case "ColumnZBSL":
                case "ColumnZBDJ":
                case "ColumnZBHJ":
                    HandleNullValue1Display(e, e.Column.FieldName, data);
                    break;
                // These columns are coloured according to ResultType.
                case "ColumnTBQD":
                case "ColumnTBBH":
                case "ColumnTBMC":
                case "ColumnTBTZ":
                case "ColumnTBDW":
                case "ColumnTBSL":
                case "ColumnTBDJ":
                case "ColumnTBHJ":
                    HandleResultColumnDisplay(e, e.Column.FieldName, data);
                    break;

            }
            // Borders are drawn after text and colours are set, so they sit on top of the cell.
            DrawBorderLines(e);
        }

        #region 处理显示内容和背景
        /// <summary>
        /// 根据E3对比结果， 处理显示内容和背景
        /// </summary>
        /// <param name="e"></param>
        /// <param name="fieldName"></param>
        /// <param name="data"></param>
        private  void HandleResultColumnDisplay(CustomDrawNodeCellEventArgs e, string fieldName,
            RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResult data)
        {
            #region 处理齾筒文件项和清单比对结果不一致情况
            // An empty first value paired with a non-empty second value means the tendered item is
            // missing, so only the tip is shown and no colours are applied.
            if (data.DisplayValue1.Trim() == "" && data.DisplayValue2.Trim() != "")
            {
                DisplayMessageInColumn(e, FcConstants.Tips_BidQdMissing);

                return;
            }
            #endregion
            // When the first value is blank and the second is blank too, the first test does not
            // fire, and the else branch below shows the same missing tip. So any blank first value
            // ends with that tip.
            if (data.DisplayValue1.Trim() != "")
            {
                //是否存在子项（es子项和gs子项），如果存在子项，则应该统一处理子项内容在父项中。
                var bExistChild = (bool)e.Node.GetValue(FcConstants.Column_Children);
                // BindSource writes false into the Children cell of every node it builds, so its
                // rows take the else branch. The child branch applies only to nodes whose Children
                // cell holds true.
                if (bExistChild)
                {
                    HandleColumnDisplayHaveChild(ref e);
                }
                else
                {
                    var message = string.Empty;
                    // Defaults of white background and blank-cell text. NotCompared and the
                    // AndTotal types keep these and show an empty message; unknown types show
                    // "未知".
                    var bg = Color.White;
                    var fg = FcConstants.WordColorForKongbai;
                    // Example: a BladeQDItemUnit row shows its Workload in the unit colour pair
                    // from FcConstants. A BladeQDItemUnitAndTotal row hits an empty case and keeps
                    // the white background with an empty message.
                    switch (data.ResultType)
                    {
                        case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDNotCompared:
                            break;
                        case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDInvalid:
                            message = data.Workload;
                            fg = Color.Gray;
                            break;
                        case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDEqual:
                            message = data.Workload;
                            fg = Color.Green;
                            break;
                        case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDEqualInvalid:
                            message = data.Workload;
                            fg = Color.Gray;
                            break;
                        case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDNotEqual:
                            message = data.Workload;
                            fg = FcConstants.WordColorForMNE;
                            bg = FcConstants.ColorForMNE;
                            break;
                        case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDEqualRemoved:
                            message = data.Workload;
                            fg = Color.DarkOrange;
                            bg = Color.LightGray;
                            break;
                        case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDMissing:
                            message = data.Workload;
                            fg = FcConstants.WordColorForMissing;
                            bg = FcConstants.ColorForMissing;
                            break;
                        case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDItemName:
                            message = data.Workload;
                            fg = FcConstants.WordColorForItemName;
                            bg = FcConstants.ColorForItemName;
                            break;
                        case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDItemFeatureText:
                            message = data.Workload;
                            fg = FcConstants.WordColorForItemFeatureText;
                            bg = FcConstants.ColorForItemFeatureText;
                            break;
                        case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDItemUnit:
                            message = data.Workload;
                            fg = FcConstants.WordColorForItemUnit;
                            bg = FcConstants.ColorForItemUnit;
                            break;
                        case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDItemQuantities:
                            message = data.Workload;
                            fg = FcConstants.WordColorForItemQuantities;
                            bg = FcConstants.ColorForItemQuantities;
                            break;
                        case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDItemPrice:
                            message = data.Workload;
                            fg = FcConstants.WordColorForItemPrice;
                            bg = FcConstants.ColorForItemPrice;
                            break;
                        case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDItemTotal:
                            message = data.Workload;
                            fg = FcConstants.WordColorForItemTotal;
                            bg = FcConstants.ColorForItemTotal;
                            break;
                        case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDItemNameAndTotal:
                            break;
                        case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDItemFeatureTextAndTotal:
                            break;
                        case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDItemUnitAndTotal:
                            break;
                        case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDItemQuantitiesAndTotal:
                            break;
                        case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDItemPriceAndTotal:
                            break;
                        default: message = "未知";
                            break;
                    }
                    // These overrides run after the switch, so they replace the message but keep
                    // the chosen colours.
                    if (fieldName == "ColumnTBMC" && data.Missed == true)
                        message = FcConstants.Tips_TbqdLose;
                    // The create tip replaces Workload only in the Column_ZBQD_KZJ cell of an
                    // unlisted row; the other cells of that row keep the message chosen above.
                    if (fieldName == FcConstants.Column_ZBQD_KZJ && data.Unlist == true)
                        message = FcConstants.Tips_TbqdCreate;
                    // Sets only this cell's drawing appearance.
                    e.Appearance.BackColor = bg;
                    // Both colours are assigned even when the switch kept the defaults, so each
                    // cell that reaches this point gets white or a chosen background rather than
                    // the column's own appearance.
                    e.Appearance.ForeColor = fg;
                    e.DisplayText = message;
                }
            }
            else
                DisplayMessageInColumn(e, FcConstants.Tips_BidQdMissing);
        }
        /// <summary>
        /// 临时处理值为空的节点，防止控件出错
        /// </summary>
        /// <param name="e"></param>
        /// <param name="fieldName"></param>
        /// <param name="data"></param>
        private  void HandleNullValue1Display(CustomDrawNodeCellEventArgs e, string fieldName,
            RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResult data)
        {
            // An unlisted item shows the create tip in place of Workload.
            if (fieldName == FcConstants.Column_ZBQD && data.Unlist == true)
                DisplayMessageInColumn(e, FcConstants.Tips_TbqdCreate);
            else
            {
                var message = string.Empty;
                // These columns always use the blank-cell colours.
                var bg = FcConstants.ColorForKongbai;
                var fg = FcConstants.WordColorForKongbai;
                {
                    // Workload, the remark HuboRemarkRefresh writes, is shown as it stands,
                    // whatever the result type.
                    message = data.Workload;
                }
                e.Appearance.BackColor = bg;
                e.Appearance.ForeColor = fg;
                e.DisplayText = message;
            }
        }
        /// <summary>
        /// 画出上下左右四根线
        /// </summary>
        /// <param name="e"></param>
        private  void DrawBorderLines(CustomDrawNodeCellEventArgs e)
        {
            // Example: bounds at X 10, Y 20, width 100 and height 18 give a left line at x 10 of
            // full height, a top line at y 20 of width 99, a right line at x 107 and a bottom line
            // at y 36 of width 99. Each line is one pixel thick.
            Rectangle rect = e.Bounds;
            Rectangle Leftrect = new Rectangle(rect.X, rect.Y, 1, rect.Height);
            Rectangle Topect = new Rectangle(rect.X, rect.Y, rect.Width - 1, 1);
            Rectangle Rightect = new Rectangle(rect.X + rect.Width - 3, rect.Y, 1, rect.Height);
            Rectangle Bottmect = new Rectangle(rect.X, rect.Y + rect.Height - 2, rect.Width - 1, 1);

            // All four lines are filled in black, whatever background the cell was given above.
            e.Cache.FillRectangle(Color.Black, Leftrect);
            e.Cache.FillRectangle(Color.Black, Topect);
            e.Cache.FillRectangle(Color.Black, Rightect);
            e.Cache.FillRectangle(Color.Black, Bottmect);
        }
        /// <summary>
        /// 当齾筒中并没有该对应文件时显示
        /// </summary>
        /// <param name="e"></param>
        /// <param name="message"></param>
        private  void DisplayMessageInColumn(CustomDrawNodeCellEventArgs e, string message)
        {
            // Only the text is set. The cell's colours stay as the appearance already held them,
            // so the tip shows without any difference colours.
            e.DisplayText = message;
        }
        #endregion
        #region 该节点为清单额外的节点，非齾筒文件中节点.
        private void tlCompareQd_CustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e)
        {
        }
        #endregion

        #region 绘制对比结果

        private void tlCompareQd_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            TreeListNode node = e.Node as TreeListNode;
            // The row comes from the Result cell, as in the draw handler. Nodes without a row keep
            // the column's editor.
            var data = node.GetValue(FcConstants.Column_Result) as RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResult;
            if (data == null) return;
            bool bNodeIsValid = false;
            // The ZYXM check editor is enabled only when ColumnZBQD is active; without ColumnZBQD
            // it is disabled.
            if (data.ColumnZBQD != null)
                bNodeIsValid = data.ColumnZBQD.CheckActive;
            // treeListColumnZYXM is created hidden in InitializeComponent, so this editor is seen
            // only once that column is made visible.
            if (e.Column == tlCompareQd.Columns[FcConstants.Column_ZYXM])
            {

                e.RepositoryItem = RaldaZa.UIControl.RepositoryItemProvider.GetCheckEdit(bNodeIsValid);
            }
            else if (e.Column == tlCompareQd.Columns[FcConstants.Column_Chose])
            {
                // Only NotCompared, Equal, EqualRemoved and NotEqual rows get a checkable Chose
                // cell. The two invalid types get riNone, and any other type keeps the column's
                // default editor.
                switch (data.ResultType)
                {
                    case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDNotCompared:
                        e.RepositoryItem = CheckEditForChose; break;
                    case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDInvalid:
                        e.RepositoryItem = riNone; break;
                    case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDEqualInvalid:
                        e.RepositoryItem = riNone; break;
                    case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDEqualRemoved:
                        e.RepositoryItem = CheckEditForChose; break;
                    case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDEqual:
                        e.RepositoryItem = CheckEditForChose; break;
                    case RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDNotEqual:
                        e.RepositoryItem = CheckEditForChose; break;
                    default: break;
                }
            }
        }
        /// <summary>
        /// Runs each time a cell is styled, so everything below repeats on every repaint of the
        /// Chose and ZYXM columns.
        /// </summary>
        private void tlCompareQd_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Column == tlCompareQd.Columns[FcConstants.Column_Chose])
            {
                // A bool true cell converts to the text "True", so null, false or any other value
                // counts as unchecked here.
                if (e.CellValue == null || e.CellValue.ToString() != "True")
                {
                    // With AutoCommitClerK set, every unchecked Chose cell is checked as it is
                    // styled, and focus moves to that node.
                    if (FcConstants.AutoCommitClerK)
                    {
                        // The editor handler is detached while the value is written so
                        // CustomNodeCellEdit does not run during the write; it is reattached right
                        // after.
                        tlCompareQd.CustomNodeCellEdit -= new GetCustomNodeCellEditEventHandler(tlCompareQd_CustomNodeCellEdit);
                        e.Node.SetValue(FcConstants.Column_Chose, true);
                        tlCompareQd.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(tlCompareQd_CustomNodeCellEdit);
                        tlCompareQd.FocusedNode = e.Node;
                    }
                }
                // This sets the whole column's cell background, not just this cell's.
                e.Column.AppearanceCell. BackColor = FcConstants.ColorForTxdp;
            }
            else if (e.Column == tlCompareQd.Columns[FcConstants.Column_ZYXM])
            {
                // Swaps the column-wide editor on each style call according to this cell's value;
                // a null cell value counts as unchecked.
                e.Column.ColumnEdit = RaldaZa.UIControl.RepositoryItemProvider.GetCheckEdit(e.CellValue != null && e.CellValue.ToString() == "True");
            }
        }

        private void CheckEditForChose_EditValueChanged(object sender, EventArgs e)
        {
        }
        #endregion


        //确认结果
        public  void BtnOK(bool showAll, bool recordMemento)
        {

            // The showAll and recordMemento flags are passed to the controller unchanged.
            // BtnOKExecute below does the same and also passes its timestamp.
            GetController().BtnOK(showAll, recordMemento);
        }

        /// <summary>
        /// 组价完成后，反算综合单价。
        /// </summary>
        public void FixZjhz()
        {
            GetController().FixZjhzKzj();
        }

        /// <summary>
        /// Sets the cost summary's lines to the totals of the check's history (第二步), writing the
        /// project information first when doSetGcDzInfo is set.
        /// </summary>
        public void FixZjhzKzj(bool doSetGcDzInfo = false)
        {
            // doSetGcDzInfo defaults to false, so a call with no arguments skips writing the
            // project information before the controller step.
            GetController().FixZjhzKzj2(doSetGcDzInfo);
        }


        //执行OK操作
        public  void BtnOKExecute(DateTime dt, bool showAll, bool recordMemento)
        { 
            // The timestamp dt goes to the controller as given; this control neither checks nor
            // stores it.
            GetController().BtnOKExecute(dt, showAll, recordMemento); 
        }

        public void BtnCancle()
        {
        }

        //执行报价书询价处理
        public  void AllowGetResults(bool allowGetResults)
        {
            GetController().AllowGetResults(allowGetResults);
        }
        /// <summary>
        /// KZJ文件可能是从ADWJZ文件中生成，这样TreeListPlus将显示变化的列
        /// </summary>
        /// <param name="kzjFileADWQF">True：标记了#ADWEND#</param>
        public  void ResetKzjFile(RaldaZa.QD2013.Model.Document kzjdoc,bool kzjFileADWQF)
        {
            // kzjdoc can be null here when KzjAdjustQddm finds no AdjustForm, and it is passed on
            // as it is.
            GetController().ResetKzjFile(kzjdoc, kzjFileADWQF);
        }

        public  void ResetMethodsParameter()
        {
            GetController().ResetMethodsParameter();
        }

        private void tlCompareQd_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // FocusedNode is null when no node is focused.
            GetController().HelpForAdjustQd(tlCompareQd.FocusedNode);
        }


        //执行全选操作
        public void CheckAll()
        {
           GetController().CheckAll();
        }

        //执行全不选操作
        public void UncheckAll()
        {
            GetController().UncheckAll();
        }

        public string AdjustTypeName()
        {
            // Identifies this control as the list-item adjustment view.
            return WorkspaceFactory.AdjustQdViewType;
        }

        TreeList IController.GetTreeList()
        {
            // Exposed only through IController, so callers must cast to reach the tree.
            return  tlCompareQd;
        }

        /** 显示全部齾筒中的数据 **/
        public void SetShowAll()
        {
            GetController().SetShowAll();
        }
        #endregion
        #region 组件设计器生成的代码

        /// <summary>
        /// 垃圾回收
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// 所有组件对象的声明.
        /// <remarks>提供您的组件的声明.支持设计器的场景中使用. 
        /// 只能通过设计器修改这部分代码. 不要修改编辑器中的内容.</remarks>
        /// </summary>
        private System.ComponentModel.IContainer components;
		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn20;
		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        /// <summary>
        /// The same tree is also returned by tlQDHD and by IController.GetTreeList, so outside code
        /// can reach it three ways.
        /// </summary>
        public RaldaZa.UIControl.cxTreeListPlus tlCompareQd;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnZBBM;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnKongbai;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnZBQD;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnZBMC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnZBTZ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnZBDW;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnZBSL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnZBDJ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnZBHJ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnZYXM;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnZBGG;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTBQD;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnChose;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTBBH;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTBMC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTBTZ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTBDW;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTBSL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTBDJ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnTBHJ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnResult;
        /// <summary>
        /// CheckEditForChose is the Chose column's default editor, set in InitializeComponent, and
        /// CustomNodeCellEdit also assigns it to the Chose cells of comparable rows.
        /// </summary>
        private RepositoryItemCheckEdit CheckEditForZYXM;
        private RepositoryItemCheckEdit CheckEditForChose;
        /// <summary>
        /// riNone is created read-only and goes into the Chose cells of the two invalid result
        /// types, so those rows cannot be ticked from the tree.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riNone;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnKZJSL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnKZJDJ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnKZJHJ;
        /// <summary>
        /// This is the tree's row menu. Its collapse and expand items run the adjustment tree
        /// actions on this tree under the page name 清单核对, and miFocus locates the row's bill item.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip msrZJCSF;
        private System.Windows.Forms.ToolStripMenuItem miFocus;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem miCollapse;
        private System.Windows.Forms.ToolStripMenuItem miCollapseDXGC;
        private System.Windows.Forms.ToolStripMenuItem miCollapseDWGC;
        private System.Windows.Forms.ToolStripMenuItem miExpand;
        private System.Windows.Forms.ToolStripMenuItem miExpandAll;
        private System.Windows.Forms.ToolStripMenuItem miExpandDXGC;
        private System.Windows.Forms.ToolStripMenuItem miExpandDWGC;
        private System.Windows.Forms.ToolStripMenuItem miCollapseAll;
        #endregion

        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand36;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand38;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand15;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand37;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand6;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand39;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand40;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand19;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand25;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand7;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand9;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand28;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand11;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand42;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand8;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand10;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand17;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand20;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand16;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand12;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand13;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand41;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand14;

        #region 比对行的绑定与调整

        /// <summary>
        /// The page's tree, as the form names it.
        /// </summary>
        public RaldaZa.UIControl.cxTreeListPlus tlQDHD { get { return tlCompareQd; } }

        /// <summary>
        /// 定位: goes to the focused row's bill item in the project (the document window shows it).
        /// </summary>
        private void miFocus_Click(object sender, EventArgs e)
        {
            // The Tag holds the row set by BindSource. A null focused node, a Tag of another type,
            // or a row with no project bill item leaves the click without effect.
            var row = tlCompareQd.FocusedNode == null ? null : tlCompareQd.FocusedNode.Tag as RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResult;
            if (row != null && row.Value1 != null)
                workspace.LocateAction(row.Value1);
        }

        /// <summary>
        /// Ends the edit of the cell being typed in, so its value stands in the tree.
        /// </summary>
        public void TryPostEditor()
        {
            // Until the editor is posted, typed text lives only in the editor, and TakeChoices
            // would read the node's earlier value.
            tlCompareQd.PostEditor();
        }

        /// <summary>
        /// Shows the comparison rows again, one node a row (the row its Tag): the choices and the
        /// target prices typed into the tree are first taken into the rows, so they stay.
        /// </summary>
        public void BindSource()
        {
            // TakeChoices has to run before ClearNodes, because clearing drops the nodes together
            // with every tick and price typed into them since the last bind.
            TakeChoices();
            var rows = GetController().GetRows();
            // BeginUnboundLoad and EndUnboundLoad bracket the rebuild, so the tree updates once
            // rather than once per appended node.
            tlCompareQd.BeginUnboundLoad();
            tlCompareQd.ClearNodes();
            foreach (var row in rows)
            {
                // A row never ticked has no "是否采用" value and shows unticked. Its target stays null
                // until one is typed in or stored.
                object chosen = row.GetNamedValue("是否采用") ?? false;
                object target = row.GetNamedValue("调整后综合单价");
                // The values follow the column order: Chose, false for ZYXM, then the project
                // item's code, name, unit, quantity, unit price and total. Next come the check
                // file's quantity, the target in 控制价单价, the check file's total, the row in Result
                // and false in Children. A null row side leaves its cells empty. The null parent
                // makes each node a root, so the tree has no nesting.
                var node = tlCompareQd.AppendNode(new object[]
                {
                    chosen, false,
                    row.Value1 == null ? "" : row.Value1.BH, row.MC, row.DW,
                    row.Value1 == null ? (object)null : row.Value1.SL,
                    row.Value1 == null ? (object)null : row.Value1.DJ,
                    row.Value1 == null ? (object)null : row.Value1.HJ,
                    row.Value2 == null ? (object)null : row.Value2.SL,
                    target == null ? (object)null : Convert.ToDouble(target),
                    row.Value2 == null ? (object)null : row.Value2.HJ,
                    row, false
                }, null);
                // The Tag lets miFocus and TakeChoices get from a node back to its row.
                node.Tag = row;
            }
            tlCompareQd.EndUnboundLoad();
        }

        /// <summary>
        /// Takes each row's choice (选) and target unit price (控制价单价) from its node into the row.
        /// </summary>
        private void TakeChoices()
        {
            // Nodes whose Tag is not a comparison row are skipped.
            foreach (TreeListNode node in tlCompareQd.GetNodeList())
            {
                var row = node.Tag as RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResult;
                if (row == null) continue;
                // A null Chose cell counts as false, so the row's choice is cleared rather than
                // left as it was.
                row.SetBool("是否采用", Convert.ToBoolean(node.GetValue(FcConstants.Column_Chose) ?? false));
                object target = node.GetValue(FcConstants.Column_KZJDJ);
                // A null or blank target leaves the row's stored target unchanged, so clearing a
                // typed price does not remove an earlier one. Text that is not a number makes
                // Convert.ToDecimal throw.
                if (target != null && target.ToString() != "")
                    row.SetDecimal("调整后综合单价", Convert.ToDecimal(target));
            }
        }

        /// <summary>
        /// Writes each row's remark (the text its cells show): what differs between the project's
        /// bill item and the check file's, or that it was adjusted.
        /// </summary>
        public void HuboRemarkRefresh()
        {
            // The tests run in order and the first match wins: adjusted, then missed, then
            // unlisted, then equal or not. For example, a row that is both Missed and adjusted
            // shows "已调整".
            foreach (var row in GetController().GetRows())
            {
                // Equals compares with a boxed true, so only a stored bool true counts as
                // adjusted. An unlisted row shows its own name when not compared and the missing
                // tip otherwise. A row with none of these flags shows 相同 only for BladeQDEqual and
                // 不一致 for every other type.
                if (Equals(row.GetNamedValue("是否已调整"), true))
                    row.Workload = "已调整";
                else if (row.Missed)
                    row.Workload = FcConstants.Tips_TbqdLose;
                else if (row.Unlist)
                    row.Workload = row.ResultType == RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDNotCompared ? row.MC : FcConstants.Tips_BidQdMissing;
                else
                    row.Workload = row.ResultType == RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResultTypes.BladeQDEqual ? "相同" : "不一致";
            }
            // Refresh repaints the tree so the draw handlers show the new Workload texts as cell
            // text.
            tlCompareQd.Refresh();
        }

        /// <summary>
        /// Brings the unit price of each chosen row's bill item to the row's target price: the
        /// prices of its consumption lines are scaled by one factor (the item's own price is set
        /// when it has no lines), then the row is marked adjusted and the project changed.
        /// Returns the number of items adjusted.
        /// </summary>
        public int AdjustSelectedData(bool recordMemento)
        {
            // Returns how many rows were adjusted. Zero leaves the document's modified flag
            // untouched.
            int count = 0;
            // Choices and targets are read from the rows, not from the tree, so ticks and prices
            // typed since the last BindSource are seen only after TakeChoices has copied them in.
            foreach (var row in GetController().GetRows())
            {
                // Rows without a project bill item, or not ticked with a stored bool true, are
                // skipped.
                if (row.Value1 == null || !Equals(row.GetNamedValue("是否采用"), true)) continue;
                object target = row.GetNamedValue("调整后综合单价");
                // A ticked row without a target is skipped and stays ticked.
                if (target == null) continue;
                AdjustPrice(row.Value1, Convert.ToDouble(target));
                // Marking the row adjusted and clearing its tick makes a second run skip it, and
                // HuboRemarkRefresh then shows 已调整 for it.
                row.SetBool("是否已调整", true);
                row.SetBool("是否采用", false);
                count++;
            }
            // doc is read only when something was adjusted, so with no adjustments the workspace's
            // document is never touched.
            if (count > 0)
                doc.IsModified = true;
            return count;
        }

        private static void AdjustPrice(RaldaZa.QD2013.Model.XmItem item, double target)
        {
            // composed is the price built from the item's consumption lines: the sum of each
            // line's quantity times its unit price.
            double composed = 0;
            foreach (RaldaZa.QD2013.Model.HLItem line in item.HLItems)
                composed += line.SL * line.DJ;
            // With no lines, or a zero sum, no factor can be formed. The lines then stay as they
            // are, and only the item's own price and total change below.
            if (item.HLItems.Count > 0 && composed != 0)
            {
                // Example: lines of quantity 2 at 10 and quantity 1 at 30 give 50. A target of 60
                // gives a factor of 1.2, so the prices become 12 and 36 and the lines again sum to
                // 60.
                double factor = target / composed;
                foreach (RaldaZa.QD2013.Model.HLItem line in item.HLItems)
                    line.DJ = line.DJ * factor;
            }
            // The item's unit price is set to the target through AdjustValueTo, whether or not the
            // lines were scaled.
            item.AdjustValueTo(RaldaZa.QD2013.Model.AdjustValueType.单价, target);
            // The total is recomputed from the item's quantity; for example, quantity 5 at a
            // target of 60 gives 300.
            item.HJ = item.SL * target;
        }

        /// <summary>
        /// 核对清单: compares the project's bill items with the check file the form loaded, and shows
        /// the rows.
        /// </summary>
        public void KzjAdjustQddm(bool isKzjFileJDYZ, bool recordMemento)
        {
            // FindForm returns null when the control is not on a form, and the cast gives null for
            // any other form type, so ResetKzjFile then receives a null document.
            var form = this.FindForm() as AdjustForm;
            // The flag passed is the negation of isKzjFileJDYZ, so a JDYZ check file is reset with
            // kzjFileADWQF false and any other file with true.
            ResetKzjFile(form == null ? null : form.kzjdoc, !isKzjFileJDYZ);
            // Binding follows the reset, so the rows come from the controller after ResetKzjFile
            // has run. The remarks are written last, once the nodes exist, and HuboRemarkRefresh
            // repaints them.
            BindSource();
            HuboRemarkRefresh();
        }

        /// <summary>
        /// A row with rows under it shows its remark in the cell, without the colours of a difference.
        /// </summary>
        private void HandleColumnDisplayHaveChild(ref CustomDrawNodeCellEventArgs e)
        {
            // Only the event arguments are passed in, so the row is read again from the Result
            // cell. With no row, the cell shows empty text.
            var data = e.Node.GetValue(FcConstants.Column_Result) as RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.QdItemCompareResult;
            // White background with blank-cell text colour, the same pair the non-child branch
            // starts from as its default.
            e.Appearance.BackColor = Color.White;
            e.Appearance.ForeColor = FcConstants.WordColorForKongbai;
            e.DisplayText = data == null ? "" : data.Workload;
        }

        #endregion

        #region 组件的创建

        /// <summary>
        /// Makes the page's tree (选, the project's bill item: 编码, 名称, 单位, 数量, 单价, 合价; the check
        /// file's: 数量, 控制价单价 (the target, typed in), 合价; 结果), its editors and its row menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlCompareQd = new RaldaZa.UIControl.cxTreeListPlus();
            this.treeListBand1 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand2 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand3 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand4 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumnChose = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnChose", FieldName = FcConstants.Column_Chose, Caption = "选", Visible = true, VisibleIndex = 0, Width = 30 };
            this.treeListColumnZYXM = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnZYXM", FieldName = FcConstants.Column_ZYXM, Caption = "专业项目", Visible = false };
            this.treeListColumnTBBH = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnTBBH", FieldName = FcConstants.Column_TBBH, Caption = "编码", Visible = true, VisibleIndex = 1, Width = 110 };
            this.treeListColumnTBMC = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnTBMC", FieldName = FcConstants.Column_TBMC, Caption = "名称", Visible = true, VisibleIndex = 2, Width = 160 };
            this.treeListColumnTBDW = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnTBDW", FieldName = FcConstants.Column_TBDW, Caption = "单位", Visible = true, VisibleIndex = 3, Width = 50 };
            this.treeListColumnTBSL = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnTBSL", FieldName = FcConstants.Column_TBSL, Caption = "数量", Visible = true, VisibleIndex = 4 };
            this.treeListColumnTBDJ = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnTBDJ", FieldName = FcConstants.Column_TBDJ, Caption = "单价", Visible = true, VisibleIndex = 5 };
            this.treeListColumnTBHJ = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnTBHJ", FieldName = FcConstants.Column_TBHJ, Caption = "合价", Visible = true, VisibleIndex = 6 };
            this.treeListColumnKZJSL = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnKZJSL", FieldName = FcConstants.Column_KZJSL, Caption = "控制价数量", Visible = true, VisibleIndex = 7 };
            this.treeListColumnKZJDJ = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnKZJDJ", FieldName = FcConstants.Column_KZJDJ, Caption = "控制价单价", Visible = true, VisibleIndex = 8 };
            this.treeListColumnKZJHJ = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnKZJHJ", FieldName = FcConstants.Column_KZJHJ, Caption = "控制价合价", Visible = true, VisibleIndex = 9 };
            this.treeListColumnResult = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnResult", FieldName = FcConstants.Column_Result, Caption = "结果", Visible = true, VisibleIndex = 10, Width = 120 };
            this.treeListColumn20 = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumn20", FieldName = FcConstants.Column_Children, Visible = false };
            this.treeListColumnZBBM = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnZBBM", FieldName = FcConstants.Column_ZBBM, Visible = false };
            this.treeListColumnKongbai = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnKongbai", Visible = false };
            this.treeListColumnZBQD = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnZBQD", FieldName = FcConstants.Column_ZBQD, Visible = false };
            this.treeListColumnZBMC = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnZBMC", Visible = false };
            this.treeListColumnZBTZ = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnZBTZ", Visible = false };
            this.treeListColumnZBDW = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnZBDW", Visible = false };
            this.treeListColumnZBSL = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnZBSL", Visible = false };
            this.treeListColumnZBDJ = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnZBDJ", Visible = false };
            this.treeListColumnZBHJ = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnZBHJ", Visible = false };
            this.treeListColumnZBGG = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnZBGG", Visible = false };
            this.treeListColumnTBQD = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnTBQD", FieldName = FcConstants.Column_TBQD, Visible = false };
            this.treeListColumnTBTZ = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "treeListColumnTBTZ", FieldName = FcConstants.Column_TBTZ, Visible = false };
            this.CheckEditForZYXM = new RepositoryItemCheckEdit();
            this.CheckEditForChose = new RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            this.repositoryItemComboBox1 = new RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new RepositoryItemComboBox();
            this.repositoryItemComboBox3 = new RepositoryItemComboBox();
            this.repositoryItemMemoEdit1 = new RepositoryItemMemoEdit();
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new RepositoryItemTextEdit();
            this.riNone = new RepositoryItemTextEdit { ReadOnly = true };
            this.treeListColumnChose.ColumnEdit = this.CheckEditForChose;
            // The columns' order is the order of a row's values (BindSource).
            this.tlCompareQd.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
                this.treeListColumnChose, this.treeListColumnZYXM, this.treeListColumnTBBH, this.treeListColumnTBMC,
                this.treeListColumnTBDW, this.treeListColumnTBSL, this.treeListColumnTBDJ, this.treeListColumnTBHJ,
                this.treeListColumnKZJSL, this.treeListColumnKZJDJ, this.treeListColumnKZJHJ, this.treeListColumnResult,
                this.treeListColumn20, this.treeListColumnZBBM, this.treeListColumnKongbai, this.treeListColumnZBQD,
                this.treeListColumnZBMC, this.treeListColumnZBTZ, this.treeListColumnZBDW, this.treeListColumnZBSL,
                this.treeListColumnZBDJ, this.treeListColumnZBHJ, this.treeListColumnZBGG, this.treeListColumnTBQD,
                this.treeListColumnTBTZ });
            this.tlCompareQd.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                this.CheckEditForZYXM, this.CheckEditForChose, this.repositoryItemCheckEdit1, this.repositoryItemComboBox1,
                this.repositoryItemComboBox2, this.repositoryItemComboBox3, this.repositoryItemMemoEdit1,
                this.repositoryItemTextEdit1, this.repositoryItemTextEdit2, this.riNone });
            this.tlCompareQd.Name = "tlCompareQd";
            this.tlCompareQd.Dock = DockStyle.Fill;
            this.tlCompareQd.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.tlCompareQd_CustomDrawNodeCell);
            this.tlCompareQd.CustomDrawNodeIndicator += new CustomDrawNodeIndicatorEventHandler(this.tlCompareQd_CustomDrawNodeIndicator);
            this.tlCompareQd.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(this.tlCompareQd_CustomNodeCellEdit);
            this.tlCompareQd.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(this.tlCompareQd_NodeCellStyle);
            this.tlCompareQd.MouseDoubleClick += new MouseEventHandler(this.tlCompareQd_MouseDoubleClick);
            this.CheckEditForChose.EditValueChanged += new EventHandler(this.CheckEditForChose_EditValueChanged);
            this.msrZJCSF = new ContextMenuStrip(this.components) { Name = "msrZJCSF" };
            this.miFocus = new ToolStripMenuItem { Name = "miFocus", Text = "定位" };
            this.toolStripMenuItem4 = new ToolStripSeparator { Name = "toolStripMenuItem4" };
            this.miCollapse = new ToolStripMenuItem { Name = "miCollapse", Text = "收缩" };
            this.miCollapseAll = new ToolStripMenuItem { Name = "miCollapseAll", Text = "收缩全部" };
            this.miCollapseDXGC = new ToolStripMenuItem { Name = "miCollapseDXGC", Text = "收缩单项工程" };
            this.miCollapseDWGC = new ToolStripMenuItem { Name = "miCollapseDWGC", Text = "收缩单位工程" };
            this.miExpand = new ToolStripMenuItem { Name = "miExpand", Text = "展开" };
            this.miExpandAll = new ToolStripMenuItem { Name = "miExpandAll", Text = "展开全部" };
            this.miExpandDXGC = new ToolStripMenuItem { Name = "miExpandDXGC", Text = "展开单项工程" };
            this.miExpandDWGC = new ToolStripMenuItem { Name = "miExpandDWGC", Text = "展开单位工程" };
            this.miCollapse.DropDownItems.AddRange(new ToolStripItem[] { this.miCollapseAll, this.miCollapseDXGC, this.miCollapseDWGC });
            this.miExpand.DropDownItems.AddRange(new ToolStripItem[] { this.miExpandAll, this.miExpandDXGC, this.miExpandDWGC });
            this.msrZJCSF.Items.AddRange(new ToolStripItem[] { this.miFocus, this.toolStripMenuItem4, this.miCollapse, this.miExpand });
            this.tlCompareQd.ContextMenuStrip = this.msrZJCSF;
            // The row menu runs the 费用项调整.* commands on this page's own tree.
            this.miCollapseAll.Click += (sender, e) => Actions.AdjustTreeListAction.PerformOn<Actions.AdjustCollapseAllAction>(this.tlCompareQd, "清单核对", this.workspace);
            this.miCollapseDXGC.Click += (sender, e) => Actions.AdjustTreeListAction.PerformOn<Actions.AdjustCollapseDxgcAction>(this.tlCompareQd, "清单核对", this.workspace);
            this.miCollapseDWGC.Click += (sender, e) => Actions.AdjustTreeListAction.PerformOn<Actions.AdjustCollapseDwgcAction>(this.tlCompareQd, "清单核对", this.workspace);
            this.miExpandAll.Click += (sender, e) => Actions.AdjustTreeListAction.PerformOn<Actions.AdjustExpandAllAction>(this.tlCompareQd, "清单核对", this.workspace);
            this.miExpandDXGC.Click += (sender, e) => Actions.AdjustTreeListAction.PerformOn<Actions.AdjustExpandDxgcAction>(this.tlCompareQd, "清单核对", this.workspace);
            this.miExpandDWGC.Click += (sender, e) => Actions.AdjustTreeListAction.PerformOn<Actions.AdjustExpandDwgcAction>(this.tlCompareQd, "清单核对", this.workspace);
            this.miFocus.Click += new EventHandler(this.miFocus_Click);
            this.treeListBand5 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand6 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand7 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand8 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand9 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand10 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand11 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand12 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand13 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand14 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand15 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand16 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand17 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand19 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand20 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand25 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand28 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand36 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand37 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand38 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand39 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand40 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand41 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand42 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.Controls.Add(this.tlCompareQd);
            this.Name = "AdjustQDUserControl";
            this.Size = new Size(1200, 500);
            // The rows are shown when the page is first shown.
            this.Load += (sender, e) => this.BindSource();
        }

        #endregion
    }
}
