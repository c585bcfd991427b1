/*
 * Serves as one combine step that matches project bills to configured precast components by name.
 * CombineFormInit rebuilds all working state from Workspace and PrefabConfigs. It puts the matched
 * bills in the source tree and their standard bills in the target tree, under the same category
 * nodes. DoAction then copies code and unit onto each matched bill. DoAction reads the map that
 * CombineFormInit built, so the two must run in that order.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using Newtonsoft.Json;
using RaldaZa.QD2013.QdViewShare.CombineForm;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model.工具类.预制构件;

namespace RaldaZa.QD2013.QdViewShare.Common
{
	public partial class 预制构建窗体 : Form, ICombineInterface
	{
		private string _actionName;
		private List<XmItem> _items;
		/// <summary>
		/// Keyed by the project bill; the value is the standard bill of the component whose name
		/// matched.
		/// </summary>
		private Dictionary<XmItem, XmItem> _itemMap;
		private Dictionary<string, List<XmItem>> _groupedItems;
		/// <summary>
		/// Set to -1 at init, and to 0 once at least one bill has matched.
		/// </summary>
		private int _currentIndex;
		private IContainer components;
		private GroupBox groupBoxSource;
		private GroupBox groupBoxTarget;
		private TreeView treeViewSource;
		private TreeView treeViewTarget;

		public IDocumentWorkspace Workspace
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set;
		}

		public Dictionary<string, Dictionary<string, PrecastComponent>> PrefabConfigs
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set;
		}

		public string ActionName
		{
			get { return _actionName; }
			set { _actionName = value; }
		}

		public 预制构建窗体()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Finds the project's bills named as a configured precast component, groups them by the
		/// component's category (source tree) and pairs each with its component's standard bill
		/// (target tree).
		/// </summary>
		public void CombineFormInit()
		{
			_items = new List<XmItem>();
			_itemMap = new Dictionary<XmItem, XmItem>();
			_groupedItems = new Dictionary<string, List<XmItem>>();
			// State is cleared before the null checks, so a missing workspace, document or config
			// leaves both trees and the map empty, and DoAction then changes nothing.
			_currentIndex = -1;
			treeViewSource.Nodes.Clear();
			treeViewTarget.Nodes.Clear();
			if (Workspace == null || Workspace.Document == null || PrefabConfigs == null)
				return;
			// DeItem entries are left out, so only other XmItem kinds are matched.
			foreach (XmItem item in Workspace.Document.GetXmItems(false, true).Where(p => !(p is RaldaZa.QD2013.Model.DeItem)))
			{
				foreach (KeyValuePair<string, Dictionary<string, PrecastComponent>> category in PrefabConfigs)
				{
					PrecastComponent component;
					// MC is tested for null first because Dictionary.TryGetValue throws on a null
					// key. A missing entry, or a component with no QdItem, moves on to the next
					// category.
					if (item.MC == null || !category.Value.TryGetValue(item.MC, out component) || component.QdItem == null)
						continue;
					_items.Add(item);
					_itemMap[item] = component.QdItem;
					if (!_groupedItems.ContainsKey(category.Key))
						_groupedItems[category.Key] = new List<XmItem>();
					_groupedItems[category.Key].Add(item);
					// Stops at the first matching category, so a name listed in two categories is
					// grouped under whichever one the dictionary enumerates first, and the bill is
					// added to _items once.
					break;
				}
			}
			foreach (KeyValuePair<string, List<XmItem>> group in _groupedItems)
			{
				TreeNode source = treeViewSource.Nodes.Add(group.Key);
				TreeNode target = treeViewTarget.Nodes.Add(group.Key);
				foreach (XmItem item in group.Value)
				{
					// A bill with BH 0101 and MC Beam shows as "0101 Beam", with the bill in Tag.
					// The target node at the same position carries the matched standard bill, so
					// the two trees line up row for row.
					source.Nodes.Add(item.BH + " " + item.MC).Tag = item;
					target.Nodes.Add(_itemMap[item].BH + " " + _itemMap[item].MC).Tag = _itemMap[item];
				}
			}
			if (_items.Count > 0)
				_currentIndex = 0;
		}

		/// <summary>
		/// Gives each precast bill the code and unit of its component's standard bill.
		/// </summary>
		public void DoAction()
		{
			// _itemMap stays null until CombineFormInit has run, so calling DoAction first does
			// nothing.
			if (_itemMap == null)
				return;
			foreach (KeyValuePair<XmItem, XmItem> pair in _itemMap)
			{
				// Only the code (BH) and unit (DW) are overwritten; the bill's name and other
				// fields stay as they were.
				pair.Key.BH = pair.Value.BH;
				pair.Key.DW = pair.Value.DW;
			}
		}

		/// <summary>
		/// The target group is added before the source group because WinForms docks the controls in
		/// reverse order. The 300-pixel left-docked source group claims its side first, and the
		/// fill group takes the remaining space.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.groupBoxSource = new GroupBox();
			this.groupBoxTarget = new GroupBox();
			this.treeViewSource = new TreeView();
			this.treeViewTarget = new TreeView();
			this.treeViewSource.Name = "treeViewSource";
			this.treeViewSource.Dock = DockStyle.Fill;
			this.treeViewTarget.Name = "treeViewTarget";
			this.treeViewTarget.Dock = DockStyle.Fill;
			this.groupBoxSource.Name = "groupBoxSource";
			this.groupBoxSource.Text = "工程中的预制构件";
			this.groupBoxSource.Dock = DockStyle.Left;
			this.groupBoxSource.Width = 300;
			this.groupBoxSource.Controls.Add(this.treeViewSource);
			this.groupBoxTarget.Name = "groupBoxTarget";
			this.groupBoxTarget.Text = "预制构件清单";
			this.groupBoxTarget.Dock = DockStyle.Fill;
			this.groupBoxTarget.Controls.Add(this.treeViewTarget);
			this.ClientSize = new System.Drawing.Size(600, 400);
			this.Controls.Add(this.groupBoxTarget);
			this.Controls.Add(this.groupBoxSource);
			this.Name = "预制构建窗体";
			this.Text = "预制构件";
		}
	}
}
