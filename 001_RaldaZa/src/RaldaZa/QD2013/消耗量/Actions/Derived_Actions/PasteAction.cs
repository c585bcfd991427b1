using System;
using RaldaZa.QD2013;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using System.Linq;
using RaldaZa.UIControl;
using RaldaZa.QD2013.PrjCalc;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Acts only when the focused Tag is exactly a line (HLItem). A derived type returns null. A plain item's lines
    /// take the clipboard's rows as new lines before the focused one (PasteRows); an audited bill's lines take its
    /// 计算基数 (AddChildNodes).
    /// </summary>
    [Cmd("消耗量.粘贴")]
    public class PasteAction : XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (this.View == null && workspace != null)
                this.View = workspace.ActiveExpansionView as ConsumeCompositionsFrm;
            if (this.View == null || TreeList.FocusedNode == null)
                return null;
            HLList hlList = this.MainForm.HLList;

            ClipBoardForPaste cbp = new ClipBoardForPaste(_docWorkspaceSrv.Document.DocTempType, _docWorkspaceSrv.Document);

            var selectTreeNode = TreeList.FocusedNode;
            var selectItem = TreeList.FocusedNode.Tag;

            #region 工程量清单向工料机粘贴
            //如果当前的对象是工料机.并且是清单的工料机里面的

            if (selectItem.GetType() != typeof(HLItem)) return null;

            if (selectItem is HLItem)
            {
                var hl = selectItem as HLItem;
                // Rows whose list parent is both Sged and Qd always return null, whatever the
                // clipboard type.
                if (this.MainForm.HLList.ParentIsSged && this.MainForm.HLList.ParentIsQd)
                {
                    switch (cbp.Type)
                    {
                        case DocumentTreeItemType2.登录:
                            return null;

                        default:
                            return null;
                    }
                }
            }

            #endregion

            int index = 0;

            if (selectItem is HLItem)
            {
                var selectHlTemp = selectItem as HLItem;

                if (hlList.ParentIsQd && this.MainForm.HLList.ParentIsGclList == false)
                {
                    // For a 定额子目 under a Qd list, moves to the first 工料机 child and takes that
                    // child's index.
                    if (selectHlTemp.GclType == GclType.定额子目)
                    {
                        selectTreeNode = selectTreeNode.Nodes.Cast<TreeListNode>().FirstOrDefault(x => GetHlItem(x).GclType == GclType.工料机);
                        selectHlTemp = selectTreeNode.Tag as HLItem;
                        index = this.MainForm.HLList.IndexOf(selectTreeNode.Tag as HLItem);
                    }
                }
                else
                {
                    index = this.MainForm.HLList.IndexOf(selectTreeNode.Tag as HLItem);
                }
                // The lines of an item that is not an audited bill take the clipboard's rows before the focused line.
                if (!this.MainForm.HLList.ParentIsSged)
                {
                    return PasteRows(hlList, index, cbp);
                }
                //判断值集合的长度
                if (cbp.Length < this.MainForm.HLList.Count - index)
                {
                    AddChildNodes(TreeList, selectTreeNode, selectHlTemp);
                }
            }

            return null;
        }

        /// <summary>
        /// Each row of the clipboard whose first cell holds a code becomes a line of the list from index on, its cells
        /// taken as 编号, 名称, 规格, 单位, 类别, 单价 and 数量 (the row 消耗量.复制 puts there; later cells may be missing).
        /// One step; null when no row makes a line.
        /// </summary>
        private IHistoryMemento PasteRows(HLList hlList, int index, ClipBoardForPaste cbp)
        {
            var memento = new GenAndSetMementoMonitor(null, _docWorkspaceSrv.Document) { Name = "粘贴" };
            foreach (string[] cells in cbp.Rows.Where(cells => Cell(cells, 0).Length > 0))
            {
                var hl = new HLItem { BH = Cell(cells, 0), MC = Cell(cells, 1), GG = Cell(cells, 2), DW = Cell(cells, 3), LB = Cell(cells, 4), DJ = Number(Cell(cells, 5)), SL = Number(Cell(cells, 6)) };
                memento.Add(InsertLine(hlList, index++, hl));
            }
            if (memento.Count == 0)
                return null;
            this.MainForm.SetFlag();
            this.MainForm.RefreshData();
            return memento;
        }

        private static string Cell(string[] cells, int i)
        {
            return i < cells.Length ? cells[i].Trim() : "";
        }

        /// <summary>
        /// A cell's number; an empty or unreadable cell gives 0.
        /// </summary>
        private static double Number(string cell)
        {
            double value;
            return double.TryParse(cell, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// Only for Sged lists. Stores the 计算基数 value in the parent's Exps["Gcl"], then sets Gcl =
        /// ee / parent Gcl × that value. With ee 20, parent Gcl 100 and value 50, Gcl becomes 10.
        /// Parent Gcl is read after Exps["Gcl"] is written.
        /// </summary>
        private void AddChildNodes(cxTreeList tree, TreeListNode parentNode, HLItem ParentItem)
        {
            if (this.MainForm.HLList.ParentIsSged)
            {
                var fbfxgclItem = this.MainForm.HLList.FirstOrDefault(x => x.GclType == GclType.工程量清单父行);
                CalcExp exp = new CalcExp((JgExpHelper)ParentItem.GetExp("计算基数"));
                // The item's code and name are added to the expression only when a 工程量清单父行 row
                // exists.
                if (null != fbfxgclItem)
                {
                   exp.SysExpList.AddBm(fbfxgclItem.Bm);
                   exp.SysExpList.AddXm(fbfxgclItem.Name);
                }
                exp.Render(ParentItem.InnerExps, ParentItem.ItemParent);
                var qdgclsl = exp.Value;
                this.MainForm.HLList.Parent.Exps["Gcl"] = qdgclsl;
                var temp = parentNode.Tag;
                var ee = ProjectCalcHelper.GetExpXk(temp as HLItem, this.MainForm.HLList.Parent);
                var ee2 = ee / this.MainForm.HLList.Parent.Gcl;
                var gclx = ee2 * qdgclsl;
                ParentItem.GCL = gclx;


                // A fixed summary row with unit % and all amounts zero, inserted before
                // parentNode.
                var rowItem = new HlMatchItem();

                rowItem.MatBm = "030701001002";
                rowItem.MatName = "清单组价栏";
                rowItem.MatDw = "%";
                rowItem.MatDj = 0;
                rowItem.MatSl = 0;
                rowItem.MatBz = "";
                rowItem.MatZfy = 0;
                rowItem.MatZGFlag = 0;
                rowItem.MatGCM = "";
                rowItem.MatZGFlag = 0;
                rowItem.Ext = "";


                var newNode = tree.Operator.InsertBefore(tree, parentNode, rowItem);
                tree.InvalidateRow(newNode.Id);
                QdDeStateCalc.RaiseSelfCheck(_docWorkspaceSrv.Document);
            }
        }
    }
}
