/*
 * Base for commands on the consumption view. It exposes the view and its tree under several names
 * and resolves the focused tree node to a line and the list that owns it. It also moves focus, and
 * inserts new lines into a list while collecting one undo record per line. XhlEntry redraws the
 * view after a recalculation check, and XhlFormEntry centres dialogs on their owner.
 */
using Microsoft.VisualBasic;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon.Utils;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Data.Core.Material.Model;
using System.Windows.Forms;

namespace RaldaZa.QD2013.消耗量.Actions
{
	/// <summary>
	/// 针对消耗量界面的添加编辑删除记忆体抽象类
	/// </summary>
	public abstract class XhlViewAction : DocumentViewExpansionAction<ConsumeCompositionsFrm>
	{
		/// <summary>
		/// 操作的消耗量视图
		/// </summary>
		protected ConsumeCompositionsFrm MainForm
		{
			get { return this.View; }
		}

		/// <summary>
		/// 同 <see cref="MainForm"/>, as the workspace's expansion view
		/// </summary>
		protected IBaseExpansionView OperatingDocumentView
		{
			get { return this.View; }
		}

		/// <summary>
		/// 命令打开的对话框的定位
		/// </summary>
		protected readonly XhlFormEntry entry = new XhlFormEntry();

		/// <summary>
		/// 获取工料机界面操作树,如果无工料机界面则为空
		/// </summary>
		public cxTreeList OperatingTreeList
		{
			get
			{
				// Reads the view on each access; the grid must be a cxTreeList, or the cast
				// throws.
				return (cxTreeList)this.MainForm.gridViewEngineeringConsumption;
			}
		}

		/// <summary>
		/// 同 <see cref="OperatingTreeList"/>
		/// </summary>
		protected cxTreeList TreeList
		{
			get { return this.OperatingTreeList; }
		}
		
		public HLItem SelectItem
		{
			get
			{
				DevExpress.XtraTreeList.Nodes.TreeListNode treeListNode;
				HLList hLList;
				HLItem result;
				// Recomputed on every read from the current focus; the node and the list are
				// discarded.
				this.GetSelectObj(out treeListNode, out hLList, out result);
				return result;
			}
		}
		
		/// <summary>
		/// 获取工料机界面选择的节点,工料机条目集合,当前选择的工料机条目
		/// </summary>
		public bool GetSelectObj(out DevExpress.XtraTreeList.Nodes.TreeListNode node, out HLList list, out HLItem selectItem)
		{
			list = null;
			// Line and list start null, and every false result leaves them so.
			selectItem = null;
			// A line the page shows without group rows above it is a line of the page's list.
			if (this.OperatingTreeList.GetFocusedNode(this.OperatingTreeList.FocusedNode)?.Tag is HLItem && this.OperatingTreeList.GetFocusedNode(this.OperatingTreeList.FocusedNode).ParentNode == null)
			{
				node = this.OperatingTreeList.GetFocusedNode(this.OperatingTreeList.FocusedNode);
				selectItem = node.Tag as HLItem;
				list = this.MainForm.HLList;
				return true;
			}
			// Otherwise a node with no grandparent selects nothing.
			if (this.OperatingTreeList.GetFocusedNode(this.OperatingTreeList.FocusedNode)?.ParentNode?.ParentNode == null)
			{
				node = null;
				return false;
			}
			// A line two or more levels down belongs to the list tagged on its grandparent. When
			// that tag is no HLList and the parent is a DzzcDataList row, the parent's tag is
			// taken as the list instead.
			if (this.OperatingTreeList.GetFocusedNode(this.OperatingTreeList.FocusedNode)?.Tag is HLItem)
			{
				node = this.OperatingTreeList.GetFocusedNode(this.OperatingTreeList.FocusedNode);
				selectItem = node.Tag as HLItem;
				list = (this.OperatingTreeList.GetFocusedNode(this.OperatingTreeList.FocusedNode).ParentNode.ParentNode.Tag as HLList);
				if (list == null && this.OperatingTreeList.GetFocusedNode(this.OperatingTreeList.FocusedNode)?.ParentNode?.Tag is DzzcDataList)
				{
					list = (this.OperatingTreeList.GetFocusedNode(this.OperatingTreeList.FocusedNode).ParentNode.Tag as HLList);
				}
				return true;
			}
			// A GiGjglC row selects nothing.
			if (this.OperatingTreeList.GetFocusedNode(this.OperatingTreeList.FocusedNode)?.Tag is GiGjglC)
			{
				node = null;
				return false;
			}
			// Any other row walks up to the nearest HLList node and takes its first child. The
			// list output stays null here, and the result is true even when that child is not a
			// line.
			DevExpress.XtraTreeList.Nodes.TreeListNode treeListNode = this.OperatingTreeList.GetFocusedNode(this.OperatingTreeList.FocusedNode);
			while (treeListNode != null && !(treeListNode.Tag is HLList))
			{
				treeListNode = treeListNode.ParentNode;
			}
			if (treeListNode == null || treeListNode.Nodes.Count == 0)
			{
				node = null;
				return false;
			}
			node = treeListNode.FirstNode;
			selectItem = (node.Tag as HLItem);
			return true;
		}
		
		/// <summary>
		/// 刷新工料机界面树
		/// </summary>
		public void CheckTreeList()
		{
			var documentView = ((ConsumeCompositionsFrm)this.OperatingDocumentView);
			if (documentView != null)
			{
				documentView.CheckTreeList();
			}
		}

		/// <summary>
		/// 刷新消耗量界面dev表格
		/// </summary>
		public void RefreshTreeGrid()
		{
			ConsumeCompositionsFrm documentView = ((ConsumeCompositionsFrm)this.OperatingDocumentView);
			if (documentView != null)
			{
				documentView.gridEngineeringConsumption.RefreshDataSource();
			}
		}

		/// <summary>
		/// 焦点指向消耗量界面DEV树节点
		/// </summary>
		/// <param name="node"></param>
		public void FocuseThisNode(DevExpress.XtraTreeList.Nodes.TreeListNode node)
		{
			if (node == null)
			{
				return;
			}
			// ChangeSelectType is static on cxTreeList, so the flag is set for the class, not just
			// this tree, before focus moves.
			cxTreeList.ChangeSelectType = true;
			this.OperatingTreeList.FocusedNode = node;
		}

		/// <summary>
		/// 焦点指向消耗量界面DEV树上一条节点
		/// </summary>
		public void FocuseThisList()
		{
			if (this.OperatingTreeList.GetFocusedNode(this.OperatingTreeList.FocusedNode) == null)
			{
				return;
			}
			DevExpress.XtraTreeList.Nodes.TreeListNode treeListNode = this.OperatingTreeList.GetFocusedNode(this.OperatingTreeList.FocusedNode);
			// Walks up to the nearest node tagged IElementList and focuses it only if it has
			// children; otherwise focus is left alone.
			while (treeListNode != null && !(treeListNode.Tag is IElementList))
			{
				treeListNode = treeListNode.ParentNode;
			}
			if (treeListNode == null || treeListNode.Nodes.Count == 0)
			{
				return;
			}
			this.FocuseThisNode(treeListNode);
		}

		/// <summary>
		/// 添加主要材料HL到工作区
		/// </summary>
		/// <param name="parentNode">父界面树节点</param>
		/// <param name="hl">要添加的HL</param>
		/// <param name="vMaterialData">要添加的IMaterialData</param>
		public void AddXHLZCNode(DevExpress.XtraTreeList.Nodes.TreeListNode parentNode, HLItem hl, IMaterialData vMaterialData)
		{
			// Focus moves to the enclosing list first, so the search for an existing node covers
			// that list's subtree.
			this.FocuseThisList();
			DevExpress.XtraTreeList.Nodes.TreeListNode nodeByTag = this.GetNodeByTag(this.OperatingTreeList.GetFocusedNode(this.OperatingTreeList.FocusedNode)?.Nodes, hl);
			if (nodeByTag == null)
			{
				if (parentNode == null)
				{
					// Without a parent node, the line goes under the node that OperatingObject
					// gives for its category.
					this.MainForm.gridViewEngineeringConsumption.AppendNode(new NodeValue(hl), new NodeValue(VirtualClassCore.CreateInstance().Structure.OperatingObject[hl.LB]));
				}
				else
				{
					this.MainForm.gridViewEngineeringConsumption.AppendNode(new NodeValue(hl), parentNode);
				}
				this.MainForm.gridViewEngineeringConsumption.CheckNodes(this.MainForm.gridViewEngineeringConsumption.GetFocusedNode(this.MainForm.gridViewEngineeringConsumption.FocusedNode));
			}
			else if (hl.LB == "补")
			{
				EventAggregatorStore.AppEvent.Publish("已经存在补充材料编号相同的消耗量！");
			}
			// For a newly appended line nodeByTag is null, so focus stays on the list; an existing
			// line gets the focus.
			this.FocuseThisNode(nodeByTag);
		}
		
		public DevExpress.XtraTreeList.Nodes.TreeListNode GetNodeByTag(DevExpress.XtraTreeList.Nodes.TreeListNodes nodes, HLItem hlItem)
		{
			DevExpress.XtraTreeList.Nodes.TreeListNode result;
			if (nodes != null)
			{
				// Direct children are checked first, then each child's subtree depth-first; the
				// first hit wins.
				DevExpress.XtraTreeList.Nodes.TreeListNode nodeBytag = nodes._GetNodeBytag(hlItem);
				if (nodeBytag != null)
				{
					result = nodeBytag;
				}
				else
				{
					foreach (DevExpress.XtraTreeList.Nodes.TreeListNode treeListNode in nodes)
					{
						DevExpress.XtraTreeList.Nodes.TreeListNode nodeByTag = this.GetNodeByTag(treeListNode.Nodes, hlItem);
						if (nodeByTag != null)
						{
							result = nodeByTag;
							return result;
						}
					}
					result = nodeBytag;
				}
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// 消耗量视图所在的文档工作区
		/// </summary>
		/// <summary>
		/// 命令的入口：重算与提示
		/// </summary>
		protected XhlEntry Entry
		{
			// A new XhlEntry is built each time this is read.
			get { return new XhlEntry(this.MainForm); }
		}

		/// <summary>
		/// 命令的名称（其撤销记录的名称）
		/// </summary>
		protected string ActionTitle
		{
			get { return this.CmdName; }
		}

		/// <summary>
		/// 节点所示的消耗量；不是消耗量时为空
		/// </summary>
		protected HLItem GetHlItem(DevExpress.XtraTreeList.Nodes.TreeListNode node)
		{
			return node == null ? null : node.Tag as HLItem;
		}

		protected IDocumentWorkspace _docWorkspaceSrv
		{
			// Null when there is no view.
			get { return this.MainForm == null ? null : this.MainForm.Workspace; }
		}

		/// <summary>
		/// 把所选材料作为新的消耗量放进 hlList：node 是 selecthl 的节点时放在 selecthl 之前，否则（node 为其上级或为空）
		/// 放在 selecthl 之后；没有 selecthl 时放在最后。每条新消耗量的放入都记进 htlist（撤销时取出）。
		/// </summary>
		protected void DoAddHl(Document document, DevExpress.XtraTreeList.Nodes.TreeListNode node, HLList hlList, HLItem selecthl, System.Collections.Generic.IEnumerable<IMaterialData> materials, bool useKzj, GenAndSetMementoMonitor htlist)
		{
			if (hlList == null || materials == null)
				return;
			// Example with five lines and selecthl at index 2. The node showing selecthl inserts
			// at 2 (before it), and any other node inserts at 3 (after it). No selecthl, or one
			// not in the list, appends at 5. Successive materials take consecutive indexes, so
			// they keep their order.
			int index = selecthl == null ? hlList.Count : hlList.IndexOf(selecthl);
			if (index < 0)
				index = hlList.Count;
			else if (selecthl != null && (node == null || node.Tag != selecthl))
				index++;
			foreach (IMaterialData material in materials)
			{
				// Only BH, MC, GG, DW, LB and DJ are copied from the material.
				var hl = new HLItem { BH = material.BH, MC = material.MC, GG = material.GG, DW = material.DW, LB = material.LB, DJ = material.DJ };
				htlist.Add(InsertLine(hlList, index++, hl));
			}
		}

		/// <summary>
		/// Puts the new line into the list at index, owned by the list as one added by Add is, so that it knows its item
		/// (GList.Insert raises no OnItemAdded); returns the record whose undo takes it out again.
		/// </summary>
		protected static HLItemRemoveMemento InsertLine(HLList list, int index, HLItem hl)
		{
			list.Insert(index, hl);
			// The owner is set after Insert, and the record's index is the place just used.
			hl.SetOwner(list);
			return new HLItemRemoveMemento(list, index, hl, false);
		}
	}

	/// <summary>
	/// 消耗量命令的入口：重算费用、提示
	/// </summary>
	public class XhlEntry
	{
		private readonly ConsumeCompositionsFrm _view;

		public XhlEntry(ConsumeCompositionsFrm view)
		{
			_view = view;
		}

		/// <summary>
		/// 重算这些种类的费用：工程记下有待保存、重算的改动，消耗量界面重新显示
		/// </summary>
		public void CalculatorFeiYong(System.Collections.Generic.IEnumerable<GclType> types)
		{
			// A missing view does nothing; without a workspace, only the refresh runs.
			if (_view == null)
				return;
			if (_view.Workspace != null)
				RaldaZa.QD2013.PrjCalc.QdDeStateCalc.RaiseSelfCheck(_view.Workspace.Document);
			_view.RefreshData();
		}
	}

	/// <summary>
	/// 消耗量命令打开的对话框的定位
	/// </summary>
	public class XhlFormEntry
	{
		/// <summary>
		/// 对话框放在其所有者(主窗口)的中央
		/// </summary>
		public void LocateForm(Form form)
		{
			// Takes effect when the form is shown with an owner, as through ShowDialog.
			form.StartPosition = FormStartPosition.CenterParent;
		}
	}
}
