/*
 * Dialog that shows the document's catalog tree in a DevExpress tree list, lets the user tick
 * nodes, and turns the ticks and check boxes into a JzzjOption stored on the document. The
 * constructor first loads the saved option into the check boxes. BandTlMain then wires the tree's
 * value, color, visibility and read-only callbacks and loads one node per catalog, with a JzzjItem
 * on each node's Tag to hold its tick. The select and unselect buttons change those ticks
 * recursively. On OK the option is rebuilt from the controls and ticks, the price-deviation
 * control integrates its rates, and the first ticked unit catalog becomes the workspace's active
 * catalog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.Main;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.AppAction;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
	/// <summary>
	/// Tick state lives in the JzzjItem on each node's Tag, written by DoSetNodeValue and by the
	/// CheckNode-based buttons, and read back by GetFilters, GetXmItemDic and
	/// ReSetActiveCatalogByFirstCheckDwCatalog.
	/// </summary>
	public class JzzjTjFrm : Form
	{
		private readonly IDocumentWorkspace _workspace;

		/// <summary>
		/// True when the all-bill-items radio button is chosen; btnOk skips its band checks in that
		/// case, and GetOption copies the value to IsChooseAllQd.
		/// </summary>
		public bool IsAllQd
		{
			get { return rbtAllQd.Checked; }
		}

		/// <summary>
		/// Leaves _workspace null and neither fills the tree nor wires its events.
		/// </summary>
		public JzzjTjFrm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// InitializeComponent must run first because OptionInit, BandTlMain and the handlers below
		/// touch designer-created controls; when the document has no saved option, JzzjOption.New()
		/// supplies the starting values.
		/// </summary>
		public JzzjTjFrm(IDocumentWorkspace workspace)
		{
			_workspace = workspace;
			InitializeComponent();
			OptionInit(workspace.Document.JzzjOption ?? JzzjOption.New());
			BandTlMain();
			tlMain.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(tlMain_CustomNodeCellEdit);
			tlMain.NodeCellStyle += tlMain_NodeCellStyle;

			// Ticking the check editor initializes the price-deviation control from the workspace,
			// and unticking clears it.
			richkXz.CheckedChanged += delegate
			{
				if (richkXz.Checked)
					controlPriceDeviationRate1.Init(this._workspace);
				else
					controlPriceDeviationRate1.Clear();
			};
		}



		/// <summary>
		/// Copies a saved option into the check boxes; GetOption performs the reverse mapping when
		/// OK is pressed.
		/// </summary>
		private void OptionInit(JzzjOption option)
		{
			ckbMc.Checked = option.Mc;
			ckbDw.Checked = option.Dw;
			ckbTz.Checked = option.Tz;
			ckbBm.Checked = option.Bm;
			ckbDj.Checked = option.Dj;
			chkDwXCsBcy.Checked =option.DwgcXTzzjbcy;
			chkFilterKZJDJZero.Checked = option.LdZjDJValueIsZeroFiltItem;
			chkFilterKZJSLZero.Checked = option.LdZjSLValueIsZeroFiltItem;
		}

		private void BandTlMain()
		{
			// Only edits to the merge (Xz) or 独立费 (Zj) columns are passed on, and only while the
			// deviation-rate field is shown.
			tlMain.CellValueChanged += delegate(object sender, CellValueChangedEventArgs args)
			{
				if (controlPriceDeviationRate1.IsRateVisible() &&
					(args.Column == treeListColumn4 || args.Column == treeListColumn5))
				{
					controlPriceDeviationRate1.CheckNodeAndIntegration(args);
				}
			};


			// Both events end in DoSetNodeValue, which acts only on the Xz field.
			tlMain.SetChildNodeValue += DoSetNodeValue;
			tlMain.SetNodeValue += DoSetNodeValue;
			// Maps the catalog's type to a QdStyle background; any type not listed leaves e.Value
			// as it was.
			tlMain.GetBackgroundColor += delegate(object sender, GetNodeValueEventArgs e)
			{
				GcCatalog catalog = e.Node.Tag as GcCatalog;
				switch (xyLib.Db.GcTypes.Of(catalog))
				{
					case xyLib.Db.GcType.单位:
						e.Value = QdStyle.DeptItemCellStyle.BackColor;
						break;
					case xyLib.Db.GcType.合同项目:
						e.Value = QdStyle.DhxmItemCellStyle.BackColor;
						break;
					case xyLib.Db.GcType.子单位:
					case xyLib.Db.GcType.连接建筑物:
					case xyLib.Db.GcType.单项工程:
						e.Value = QdStyle.DxgcItemCellStyle.BackColor;
						break;
					case xyLib.Db.GcType.独立费:
					case xyLib.Db.GcType.其他费用:
					case xyLib.Db.GcType.分项工程:
						e.Value = QdStyle.FxgcItemCellStyle.BackColor;
						break;
				}
			};
			// One handler answers read-only, visibility and cell-color queries with the same
			// boolean from DoGetNodeValue.
			tlMain.GetIsReadOnly += DoGetNodeValue;
			tlMain.GetVisible += DoGetNodeValue;
			tlMain.GetCellColor += DoGetNodeValue;
			// Same type-to-color mapping as the GetBackgroundColor handler above.
			tlMain.GetCellBackColor += delegate(object sender, GetNodeValueEventArgs e)
			{
				GcCatalog catalog = e.Node.Tag as GcCatalog;
				switch (xyLib.Db.GcTypes.Of(catalog))
				{
					case xyLib.Db.GcType.单位:
						e.Value = QdStyle.DeptItemCellStyle.BackColor;
						break;
					case xyLib.Db.GcType.合同项目:
						e.Value = QdStyle.DhxmItemCellStyle.BackColor;
						break;
					case xyLib.Db.GcType.子单位:
					case xyLib.Db.GcType.单项工程:
					case xyLib.Db.GcType.连接建筑物:
						e.Value = QdStyle.DxgcItemCellStyle.BackColor;
						break;
					case xyLib.Db.GcType.独立费:
					case xyLib.Db.GcType.其他费用:
					case xyLib.Db.GcType.分项工程:
						e.Value = QdStyle.FxgcItemCellStyle.BackColor;
						break;
				}
			};

			// The project's catalogs, each node holding its (unticked) JzzjItem.
			Action<IEnumerable<GcCatalog>, TreeListNode> fill = null;
			// Recursive: appends each catalog under parent with its name in column 1 and the
			// catalog object itself in column 2, then descends into catalog.Catalogs.
			fill = delegate(IEnumerable<GcCatalog> catalogs, TreeListNode parent)
			{
				foreach (GcCatalog catalog in catalogs)
				{
					TreeListNode node = tlMain.AppendNode(new object[] { catalog.GetMC(), catalog, null, null }, parent);
					node.Tag = new JzzjItem(catalog);
					fill(catalog.Catalogs, node);
				}
			};
			// Begin/EndUnboundLoad wrap the whole recursive fill so the tree updates once, after
			// all nodes are appended.
			tlMain.BeginUnboundLoad();
			fill(_workspace.Document.Catalogs, null);
			tlMain.EndUnboundLoad();
		}

		/// <summary>
		/// Writes only the Xz field into the node's JzzjItem; other columns and nodes without an
		/// item are ignored.
		/// </summary>
		private void DoSetNodeValue(object sender, SetNodeValueEventArgs e)
		{
			var item = e.Node.Tag as JzzjItem;
			if (item == null) return;
			if (e.Column.FieldName == "Xz")
				item.Xz = Convert.ToBoolean(e.Value);
		}

		/// <summary>
		/// Yields true for contract-project nodes, and for unit nodes when the user is an
		/// administrator, is level One, has a matching department code, or the unit has no
		/// department code. Every other type, and any node without a JzzjItem, yields false.
		/// </summary>
		private void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
		{
			var item = e.Node.Tag as JzzjItem;
			if (item == null)
			{ e.Value = false; return; }
			var catalog = item.GcCatalog;
			switch (xyLib.Db.GcTypes.Of(catalog))
			{
				case xyLib.Db.GcType.单位:
					e.Value = LoginInfo.IsAdmin || LoginInfo.DbUser.Escape.UserLevel == SubordinateRelations.One || (catalog as Dwgc).DeptCode == LoginInfo.DbUser.Escape.DeptCode || (catalog != null && string.IsNullOrEmpty((catalog as Dwgc).DeptCode));
					break;
				case xyLib.Db.GcType.合同项目:
					e.Value = true;
					break;
				case xyLib.Db.GcType.子单位:
				case xyLib.Db.GcType.连接建筑物:
				case xyLib.Db.GcType.单项工程:
				case xyLib.Db.GcType.分项工程:
				case xyLib.Db.GcType.独立费:
				case xyLib.Db.GcType.其他费用:
					e.Value = false;
					break;
				default:
					e.Value = false;
					break;
			}
		}

		/// <summary>
		/// Finds the owning unit from column 2's catalog, or failing that from a GcItem in column
		/// 1. Administrators, level-One users and users of that unit's department keep the default
		/// editors; everyone else gets riNone or riNone1 on those two columns.
		/// </summary>
		private void tlMain_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
		{
			GcCatalog catalog = e.Node.GetValue(treeListColumn2) as GcCatalog;
			RaldaZa.QD2013.Model.Dwgc dw = catalog as RaldaZa.QD2013.Model.Dwgc;
			if (dw == null)
			{
				RaldaZa.QD2013.Model.GcItem item = e.Node.GetValue(treeListColumn1) as GcItem;
				dw = item == null ? null : item.GetDw();
			}
			// An empty DeptCode never counts as a department match here.
			bool b = dw != null && !string.IsNullOrEmpty(dw.DeptCode) && dw.DeptCode == LoginInfo.DbUser.Escape.DeptCode;
			if (LoginInfo.IsAdmin || b || LoginInfo.DbUser.Escape.UserLevel == SubordinateRelations.One) return;
			{
				if (e.Column == treeListColumn2)
					e.RepositoryItem = riNone;
				else if (e.Column == treeListColumn1)
					e.RepositoryItem = riNone1;
			}
		}



		/// <summary>
		/// 左树被选中的工程项目
		/// </summary>
		/// <returns></returns>
		private List<string> GetFilters()
		{
			// Scans only top-level nodes and keeps the IDs of ticked contract-project catalogs.
			// Example: roots A (ticked contract project) and B (unticked) give [A.Id], and a
			// ticked contract project nested one level down is not collected.
			List<string> list = new List<string>();
			TreeListNodes nodes = tlMain.Nodes;
			for (int i = 0; i < nodes.Count; i++)
			{
				GcCatalog catalog = nodes[i].GetValue(treeListColumn2) as GcCatalog;
				JzzjItem item = nodes[i].Tag as JzzjItem;
				if (item == null) continue;
				if (!item.Xz) continue;
				if (xyLib.Db.GcTypes.Of(catalog) == xyLib.Db.GcType.合同项目)
				{
					list.Add(catalog.Id);
				}
			}
			return list;
		}

		private Dictionary<string, List<XmItem>> GetXmItemDic(List<string> filterList, XmListType type)
		{
			// Depth-first walk from each root; an unticked node, or one without a JzzjItem, ends
			// the walk for its whole subtree. Bill, unit-price and quota nodes with an empty
			// column 1 are removed from the tree. For 独立费, items of type 其他费用 or with Tz other
			// than "1" are taken; for 直接工程费, the rest are taken, so each item fits exactly one
			// list type.
			Dictionary<string, List<XmItem>> dict = new Dictionary<string, List<XmItem>>();
			Action<TreeListNode> loopNodes = null;
			loopNodes = delegate(TreeListNode node)
			{
				GcCatalog catalog = node.GetValue(treeListColumn2) as GcCatalog;
				JzzjItem item = node.Tag as JzzjItem;
				if (item == null) return;
				if (!item.Xz) return;
				switch (xyLib.Db.GcTypes.Of(catalog))
				{
					case xyLib.Db.GcType.单位:
					case xyLib.Db.GcType.合同项目:
					case xyLib.Db.GcType.单项工程:
					case xyLib.Db.GcType.分项工程:
						break;
					case xyLib.Db.GcType.清单项:
					case xyLib.Db.GcType.单价:
					case xyLib.Db.GcType.定额项:
						var item1 = node.GetValue(treeListColumn1);
						if (item1 == null)
						{
							node.Remove();
							return;
						}
						var xm = item1 as XmItem;
						switch (type)
						{
							case XmListType.独立费:
								if (xm.XmType == XmElementType.其他费用 || xm.Tz != "1")
									GetXmItemDic(type, filterList, xm, ref dict);
								break;
							case XmListType.直接工程费:
								if (xm.XmType != XmElementType.其他费用 && xm.Tz == "1")
									GetXmItemDic(type, filterList, xm, ref dict);
								break;
						}
						break;
				}
				var nodes = node.Nodes;
				for (int i = 0; i < nodes.Count; i++)
				{
					loopNodes(nodes[i]);
				}
			};
			foreach (TreeListNode nodes in tlMain.Nodes)
			{
				loopNodes(nodes);
			}

			return dict;
		}

		/// <summary>
		/// 获取当前清单项的父分项、项目字典集
		/// </summary>
		/// <param name="type"></param>
		/// <param name="filterList"></param>
		/// <param name="xm"></param>
		/// <returns></returns>
		private void GetXmItemDic(XmListType type, List<string> filterList, XmItem xm,
			ref Dictionary<string, List<XmItem>> dict)
		{
			// Fxgc takes precedence over Dxgc, and an item with neither is dropped. Every branch
			// appends xm to the list under the chosen key and creates that list on first use, so
			// dict maps a catalog ID to its items in visit order.
			var f_or_gc = xm.Fxgc as GcCatalog ?? xm.Dxgc as GcCatalog;
			if (f_or_gc == null) return;
			// For 独立费, an Fxgc whose parent Dxgc belongs to a filtered contract project is grouped
			// under that Dxgc's ID, and otherwise under its own ID. A bare Dxgc is added only when
			// its DhxmId is empty or filtered. Example: F1 under D1 with DhxmId "H1" is keyed
			// under D1.Id when filterList is ["H1"], and under F1.Id when filterList is empty.
			if (type == XmListType.独立费)
			{
				Fxgc f = f_or_gc as Fxgc;
				if (f != null)
				{
					var catalog = f.Dxgc;
					if (catalog != null && filterList.Contains(catalog.DhxmId))
					{
						List<XmItem> xx;
						if (dict.TryGetValue(catalog.Id, out xx)) { }
						else { xx = new List<XmItem>(); dict[catalog.Id] = xx; }
						xx.Add(xm);
					}
					else
					{
						List<XmItem> xx;
						if (dict.TryGetValue(f.Id, out xx)) { }
						else { xx = new List<XmItem>(); dict[f.Id] = xx; }
						xx.Add(xm);
					}
				}
				else
				{
					Dxgc d = f_or_gc as Dxgc;
					if (d != null)
					{
						if (string.IsNullOrEmpty(d.DhxmId) || filterList.Contains(d.DhxmId))
						{
							List<XmItem> xx;
							if (dict.TryGetValue(d.Id, out xx)) { }
							else { xx = new List<XmItem>(); dict[d.Id] = xx; }
							xx.Add(xm);
						}
					}
				}
			}
			else
			{
				Fxgc fx = f_or_gc as Fxgc;
				GcCatalog catalog = fx == null ? null : fx.Dxgc as GcCatalog;
				// For 直接工程费 the key is always f_or_gc.Id. With no parent Dxgc, including when
				// f_or_gc is itself a Dxgc, catalog is null and the item is kept whatever the
				// filter holds; otherwise the parent's DhxmId must be in filterList. Example: F1
				// under D1 with DhxmId "H1" is kept only if filterList contains "H1".
				string id = catalog == null ? Guid.NewGuid().ToString() : catalog.DhxmId;
				if (catalog == null || filterList.Contains(id))
				{
					List<XmItem> xx;
					if (dict.TryGetValue(f_or_gc.Id, out xx)) { }
					else { xx = new List<XmItem>(); dict[f_or_gc.Id] = xx; }
					xx.Add(xm);
				}
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// Only the un-priced-items mode validates: if either of the first two bands has no
			// columns it shows the combined warning, sets DialogResult to None so the dialog stays
			// open, and returns without saving.
			if (!rbtAllQd.Checked)
			{
				string filterMsg = string.Empty;
				if (treeListBand1.Columns.Count < 1)
				{
					filterMsg = "当前没有勾选任何单位工程：";
				}

				if (treeListBand2.Columns.Count < 1)
				{
					if (filterMsg == string.Empty)
					{

						filterMsg = "当前没有勾选任何单项工程：";
					}
					else
					{
						filterMsg += "\n当前没有勾选任何单项工程：";
					}
				}
				if (filterMsg != string.Empty)
				{
					MsgBox.Warning(filterMsg + "\n要细化清单项，请至少勾选一个单位工程和一个单项工程。");
					DialogResult = DialogResult.None;
					return;
				}
			}


			// The option is stored before the deviation rates are integrated and before the active
			// catalog changes; IntegrationPriceDevRate runs only when the unit-price box is
			// ticked.
			_workspace.Document.JzzjOption = GetOption();
			if (ckbDj.Checked)
				controlPriceDeviationRate1.IntegrationPriceDevRate(
					this._workspace );
			ReSetActiveCatalogByFirstCheckDwCatalog();
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// 将第一个选中单位设置为当前激活单位
		/// </summary>
		private void ReSetActiveCatalogByFirstCheckDwCatalog()
		{
			// Visits nodes in tree order and does not descend into ticked nodes, so only the
			// topmost ticked node on each branch is a candidate. Example: unticked unit U1 with a
			// ticked child unit U2, followed by a ticked root unit U3, makes U2 active. If no unit
			// is ticked, ActiveCatalog is left unchanged.
			Dwgc firstCheckDwCatalog = null;
			Action<TreeListNodes> loopNodes = null;
			loopNodes = delegate(TreeListNodes treeListNodes)
			{
				foreach (TreeListNode node in treeListNodes)
				{
					JzzjItem item = node.Tag as JzzjItem;
					if (item != null && item.Xz)
					{
						GcCatalog catalog = node.GetValue(treeListColumn2) as GcCatalog;
						if (catalog is Dwgc)
						{
							if (firstCheckDwCatalog == null) firstCheckDwCatalog = catalog as Dwgc;
						}
					}
					else
					{
						loopNodes(node.Nodes);
					}
				}
			};
			loopNodes(tlMain.Nodes);
			if (firstCheckDwCatalog != null) _workspace.ActiveCatalog = firstCheckDwCatalog;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Searches downward from node. Each 分项工程 whose Value0 (or Value1 when Value0 is null)
		/// equals zy has its subtree set by CheckNode, and the search goes no deeper there. Other
		/// catalog types are searched through, and a node with no catalog in column 2 ends that
		/// branch.
		/// </summary>
		private void SetSameZygc(bool state, string zy, TreeListNode node)
		{
			if (node == null) return;
			var catalog = node.GetValue(treeListColumn2);
			var type = catalog as GcCatalog;
			if (type != null)
			{
				if (xyLib.Db.GcTypes.Of(type) == xyLib.Db.GcType.分项工程)
				{
					var tempZy = type.Value0;
					if (tempZy == null)
					{
						tempZy = type.Value1;
					}
					if (tempZy == zy)
						CheckNode(state, node);
				}
				else
					for (int i = 0; i < node.Nodes.Count; i++)
					{
						SetSameZygc(state, zy, node.Nodes[i]);
					}
			}
		}
		private void btnSelectSameZygc_Click(object sender, EventArgs e)
		{
			// Acts only when the focused node has a JzzjItem and is a 分项工程; matching then starts
			// from the first root node only.
			TreeListNode node = tlMain.FocusedNode;
			if (node == null) return;
			var item = node.Tag as JzzjItem;
			if (item == null) return;
			var catalog = node.GetValue(treeListColumn2);
			var type = catalog as GcCatalog;
			if (type != null)
			{
				if (xyLib.Db.GcTypes.Of(type) == xyLib.Db.GcType.分项工程)
				{
					var zy = type.Value0;
					if (zy == null)
					{
						zy = type.Value1;
					}
					SetSameZygc(true, zy, tlMain.Nodes[0]);
				}
			}
		}

		private void btnCancelSameZygc_Click(object sender, EventArgs e)
		{
			// Counterpart of btnSelectSameZygc_Click that unticks instead of ticking.
			TreeListNode node = tlMain.FocusedNode;
			if (node == null) return;
			var item = node.Tag as JzzjItem;
			if (item == null) return;
			var catalog = node.GetValue(treeListColumn2);
			var type = catalog as GcCatalog;
			if (type != null)
			{
				if (xyLib.Db.GcTypes.Of(type) == xyLib.Db.GcType.分项工程)
				{
					var zy = type.Value0;
					if (zy == null)
					{
						zy = type.Value1;
					}
					SetSameZygc(false, zy, tlMain.Nodes[0]);
				}
			}
		}

		/// <summary>
		/// Ticks every node under each root through CheckNode.
		/// </summary>
		private void btnSelectAll_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < tlMain.Nodes.Count; i++)
			{
				CheckNode(true, tlMain.Nodes[i]);
			}
		}

		private void btnUnselectAll_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < tlMain.Nodes.Count; i++)
			{
				CheckNode(false, tlMain.Nodes[i]);
			}
		}

		/// <summary>
		/// Sets the flag on node and then recursively on its descendants; a node without a JzzjItem
		/// stops the recursion for its subtree.
		/// </summary>
		private void CheckNode(bool state, TreeListNode node)
		{
			JzzjItem item = node.Tag as JzzjItem;
			if (item == null) return;
			item.Xz = state;
			var nodes = node.Nodes;
			for (int i = 0; i < nodes.Count; i++)
			{
				CheckNode(state, nodes[i]);
			}
		}

		/// <summary>
		/// Colors only column 1 cells, using the same type-to-QdStyle mapping as the background
		/// callbacks; nodes without a catalog in column 2 keep their appearance.
		/// </summary>
		void tlMain_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
		{
			if (e.Column != treeListColumn1) return;
			GcCatalog catalog = e.Node.GetValue(treeListColumn2) as GcCatalog;
			if (catalog == null) return;
			switch (xyLib.Db.GcTypes.Of(catalog))
			{
				case xyLib.Db.GcType.单位:
					e.Appearance.BackColor = QdStyle.DeptItemCellStyle.BackColor;
					break;
				case xyLib.Db.GcType.合同项目:
					e.Appearance.BackColor = QdStyle.DhxmItemCellStyle.BackColor;
					break;
				case xyLib.Db.GcType.子单位:
				case xyLib.Db.GcType.单项工程:
				case xyLib.Db.GcType.连接建筑物:
					e.Appearance.BackColor = QdStyle.DxgcItemCellStyle.BackColor;
					break;
				case xyLib.Db.GcType.独立费:
				case xyLib.Db.GcType.其他费用:
				case xyLib.Db.GcType.分项工程:
					e.Appearance.BackColor = QdStyle.FxgcItemCellStyle.BackColor;
					break;
				default:
					break;
			}
		}
		/// <summary>
		///     是否启用加載歷史工程
		/// </summary>
		public bool IsEnableHistory()
		{
			return this.cbEnableHistory.Checked != false;
		}

		/// <summary>
		/// Builds a fresh option from the current controls and ticks; XzCheckNodeIds comes from
		/// GetFilters, so it holds only ticked top-level contract projects.
		/// </summary>
		private JzzjOption GetOption()
		{
			JzzjOption option = JzzjOption.New();
			option.Mc = ckbMc.Checked;
			option.Dw = ckbDw.Checked;
			option.Tz = ckbTz.Checked;
			option.Bm = ckbBm.Checked;
			option.Dj = ckbDj.Checked;
			option.DwgcXTzzjbcy = chkDwXCsBcy.Checked;
			option.LdZjSLValueIsZeroFiltItem = chkFilterKZJSLZero.Checked;
			option.LdZjDJValueIsZeroFiltItem = chkFilterKZJDJZero.Checked;
			option.IsChooseAllQd = IsAllQd;
			option.XzCheckNodeIds = GetFilters();
			option.IsEnableHistory = IsEnableHistory();
			return option;
		}

		/// <summary>
		/// Exceptions from disposing the components container are caught so that base.Dispose still
		/// runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && (components != null))
				{
					components.Dispose();
				}
			}
			catch (Exception)
			{
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.tlMain = new RaldaZa.UIControl.cxTreeList();
			this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.riNone1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.richkXz = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.richkZj = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.riNone = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkDwXCsBcy = new System.Windows.Forms.CheckBox();
			this.ckbDw = new System.Windows.Forms.CheckBox();
			this.ckbDj = new System.Windows.Forms.CheckBox();
			this.ckbTz = new System.Windows.Forms.CheckBox();
			this.ckbMc = new System.Windows.Forms.CheckBox();
			this.ckbBm = new System.Windows.Forms.CheckBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.treeListBand1 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListBand2 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListBand3 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListBand4 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListBand5 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListBand6 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListBand22 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListBand12 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListBand7 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListBand17 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListBand18 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListBand19 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListBand21 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListBand23 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListBand24 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListBand25 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListBand28 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.btnCancelSameZygc = new System.Windows.Forms.Button();
			this.btnSelectSameZygc = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rbtAllQd = new System.Windows.Forms.RadioButton();
			this.rbtWzjWd = new System.Windows.Forms.RadioButton();
			this.btnSelectAll = new System.Windows.Forms.Button();
			this.btnUnselectAll = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.cbEnableHistory = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.chkFilterKZJDJZero = new System.Windows.Forms.CheckBox();
			this.chkFilterKZJSLZero = new System.Windows.Forms.CheckBox();
			this.controlPriceDeviationRate1 = new RaldaZa.QD2013.QdViewShare.ControlPriceDeviationRate();
			((System.ComponentModel.ISupportInitialize)(this.tlMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riNone1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.richkXz)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.richkZj)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.riNone)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 247);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(344, 52);
			this.label1.TabIndex = 13;
			this.label1.Text = "　１、直接工程费,如果清单项只关联独立费，则会生成多个项目这样可以\r\n　不显示直接工程费。\r\n　２、独立费是参照工程全局树目录第一次失焦点时的树节点，\r\n　空节点不获取。";
			// 
			// tlMain
			// 
			this.tlMain.Appearance.Row.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.tlMain.Appearance.Row.Options.UseForeColor = true;
			this.tlMain.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.tlMain.Appearance.SelectedRow.Options.UseBackColor = true;
			this.tlMain.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand1,
            this.treeListBand2,
            this.treeListBand5,
            this.treeListBand6,
            this.treeListBand24,
            this.treeListBand25,
            this.treeListBand28,
            this.treeListBand7});
			this.tlMain.BestFitVisibleOnly = true;
			this.tlMain.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn4,
            this.treeListColumn5});
			this.tlMain.Location = new System.Drawing.Point(9, 12);
			this.tlMain.Name = "tlMain";
			this.tlMain.OptionsBehavior.ShowToolTips = false;
			this.tlMain.OptionsClipboard.AllowCopy = DevExpress.Utils.DefaultBoolean.True;
			this.tlMain.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;
			this.tlMain.OptionsMenu.EnableColumnMenu = false;
			this.tlMain.OptionsMenu.EnableFooterMenu = false;
			this.tlMain.OptionsMenu.ShowAutoFilterRowItem = false;
			this.tlMain.OptionsMenu.ShowConditionalFormattingItem = false;
			this.tlMain.OptionsView.AnimationType = DevExpress.XtraTreeList.TreeListAnimationType.AnimateAllContent;
			this.tlMain.OptionsView.AutoWidth = false;
			this.tlMain.OptionsView.EnableAppearanceEvenRow = true;
			this.tlMain.OptionsView.EnableAppearanceOddRow = true;
			this.tlMain.OptionsView.ShowHorzLines = false;
			this.tlMain.ParentFieldName = "";
			this.tlMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riNone1,
            this.richkXz,
            this.riNone,
            this.richkZj});
			this.tlMain.RootValue = -1;
			this.tlMain.Size = new System.Drawing.Size(846, 367);
			this.tlMain.TabIndex = 14;
			// 
			// treeListColumn1
			// 
			this.treeListColumn1.Caption = "名称";
			this.treeListColumn1.ColumnEdit = this.riNone1;
			this.treeListColumn1.FieldName = "Mc";
			this.treeListColumn1.MinWidth = 300;
			this.treeListColumn1.Name = "treeListColumn1";
			this.treeListColumn1.OptionsColumn.AllowEdit = false;
			this.treeListColumn1.OptionsColumn.AllowFocus = false;
			this.treeListColumn1.Visible = true;
			this.treeListColumn1.VisibleIndex = 0;
			this.treeListColumn1.Width = 312;
			// 
			// riNone1
			// 
			this.riNone1.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.riNone1.Appearance.BackColor = System.Drawing.Color.Yellow;
			this.riNone1.Appearance.ForeColor = System.Drawing.Color.Blue;
			this.riNone1.Appearance.Options.UseBackColor = true;
			this.riNone1.Appearance.Options.UseForeColor = true;
			this.riNone1.AppearanceDisabled.BackColor = System.Drawing.Color.Yellow;
			this.riNone1.AppearanceDisabled.ForeColor = System.Drawing.Color.Blue;
			this.riNone1.AppearanceDisabled.Options.UseBackColor = true;
			this.riNone1.AppearanceDisabled.Options.UseForeColor = true;
			this.riNone1.AppearanceReadOnly.BackColor = System.Drawing.Color.Yellow;
			this.riNone1.AppearanceReadOnly.ForeColor = System.Drawing.Color.Blue;
			this.riNone1.AppearanceReadOnly.Options.UseBackColor = true;
			this.riNone1.AppearanceReadOnly.Options.UseForeColor = true;
			this.riNone1.AutoHeight = false;
			this.riNone1.AutoSelectAll = false;
			this.riNone1.Name = "riNone1";
			// 
			// richkXz
			// 
			this.richkXz.AutoHeight = false;
			this.richkXz.DisplayValueChecked = "True";
			this.richkXz.DisplayValueGrayed = "False";
			this.richkXz.DisplayValueUnchecked = "False";
			this.richkXz.Name = "richkXz";
			this.richkXz.ValueChecked = true;
			this.richkXz.ValueGrayed = false;
			this.richkXz.ValueUnchecked = false;
			// 
			// treeListColumn2
			// 
			this.treeListColumn2.ColumnEdit = this.riNone;
			this.treeListColumn2.FieldName = "GcCatalog";
			this.treeListColumn2.MinWidth = 300;
			this.treeListColumn2.Name = "treeListColumn2";
			this.treeListColumn2.OptionsColumn.AllowEdit = false;
			this.treeListColumn2.OptionsColumn.AllowFocus = false;
			// 
			// richkZj
			// 
			this.richkZj.AutoHeight = false;
			this.richkZj.DisplayValueChecked = "True";
			this.richkZj.DisplayValueGrayed = "False";
			this.richkZj.DisplayValueUnchecked = "False";
			this.richkZj.Name = "richkZj";
			this.richkZj.ValueChecked = true;
			this.richkZj.ValueGrayed = false;
			this.richkZj.ValueUnchecked = false;
			// 
			// treeListColumn4
			// 
			this.treeListColumn4.AppearanceCell.Options.UseTextOptions = true;
			this.treeListColumn4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.treeListColumn4.AppearanceHeader.Options.UseTextOptions = true;
			this.treeListColumn4.Caption = "合并项";
			this.treeListColumn4.ColumnEdit = this.richkXz;
			this.treeListColumn4.FieldName = "Xz";
			this.treeListColumn4.Name = "treeListColumn4";
			this.treeListColumn4.Visible = true;
			this.treeListColumn4.VisibleIndex = 1;
			this.treeListColumn4.Width = 48;
			// 
			// riNone
			// 
			this.riNone.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.riNone.AutoHeight = false;
			this.riNone.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.riNone.DisplayFormat.FormatString = "F2";
			this.riNone.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.riNone.EditFormat.FormatString = "F2";
			this.riNone.Name = "riNone";
			// 
			// treeListColumn5
			// 
			this.treeListColumn5.AppearanceCell.Options.UseTextOptions = true;
			this.treeListColumn5.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.treeListColumn5.AppearanceHeader.Options.UseTextOptions = true;
			this.treeListColumn5.Caption = "独立费";
			this.treeListColumn5.ColumnEdit = this.richkZj;
			this.treeListColumn5.FieldName = "Zj";
			this.treeListColumn5.Name = "treeListColumn5";
			this.treeListColumn5.Visible = true;
			this.treeListColumn5.VisibleIndex = 2;
			this.treeListColumn5.Width = 48;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkDwXCsBcy);
			this.groupBox1.Controls.Add(this.ckbDw);
			this.groupBox1.Controls.Add(this.ckbDj);
			this.groupBox1.Controls.Add(this.ckbTz);
			this.groupBox1.Controls.Add(this.ckbMc);
			this.groupBox1.Controls.Add(this.ckbBm);
			this.groupBox1.Location = new System.Drawing.Point(13, 311);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(627, 78);
			this.groupBox1.TabIndex = 27;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "选择合并清单哪些属性";
			// 
			// chkDwXCsBcy
			// 
			this.chkDwXCsBcy.AutoSize = true;
			this.chkDwXCsBcy.Location = new System.Drawing.Point(27, 52);
			this.chkDwXCsBcy.Name = "chkDwXCsBcy";
			this.chkDwXCsBcy.Size = new System.Drawing.Size(576, 16);
			this.chkDwXCsBcy.TabIndex = 19;
			this.chkDwXCsBcy.Text = "单位工程下主要材料重叠,不再提合并项,若需要强行合并请勾选中此项(扯除|钢铰线|预应力钢绞线 以及  扯除|钢绞线|预应力钢绞线 类型,需销号区分则必须使用预算表维护处的【恢复为原始材料】,实际费用是没有影响的)";
			this.chkDwXCsBcy.UseVisualStyleBackColor = true;
			// 
			// ckbDw
			// 
			this.ckbDw.AutoSize = true;
			this.ckbDw.Checked = true;
			this.ckbDw.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbDw.Enabled = false;
			this.ckbDw.Location = new System.Drawing.Point(100, 20);
			this.ckbDw.Name = "ckbDw";
			this.ckbDw.Size = new System.Drawing.Size(48, 16);
			this.ckbDw.TabIndex = 15;
			this.ckbDw.Text = "单位";
			this.ckbDw.UseVisualStyleBackColor = true;
			// 
			// ckbDj
			// 
			this.ckbDj.AutoSize = true;
			this.ckbDj.Checked = true;
			this.ckbDj.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbDj.Enabled = false;
			this.ckbDj.Location = new System.Drawing.Point(394, 20);
			this.ckbDj.Name = "ckbDj";
			this.ckbDj.Size = new System.Drawing.Size(48, 16);
			this.ckbDj.TabIndex = 18;
			this.ckbDj.Text = "单价";
			this.ckbDj.UseVisualStyleBackColor = true;
			// 
			// ckbTz
			// 
			this.ckbTz.AutoSize = true;
			this.ckbTz.Checked = true;
			this.ckbTz.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbTz.Enabled = false;
			this.ckbTz.Location = new System.Drawing.Point(296, 20);
			this.ckbTz.Name = "ckbTz";
			this.ckbTz.Size = new System.Drawing.Size(48, 16);
			this.ckbTz.TabIndex = 17;
			this.ckbTz.Text = "特征";
			this.ckbTz.UseVisualStyleBackColor = true;
			// 
			// ckbMc
			// 
			this.ckbMc.AutoSize = true;
			this.ckbMc.Checked = true;
			this.ckbMc.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbMc.Enabled = false;
			this.ckbMc.Location = new System.Drawing.Point(198, 20);
			this.ckbMc.Name = "ckbMc";
			this.ckbMc.Size = new System.Drawing.Size(48, 16);
			this.ckbMc.TabIndex = 16;
			this.ckbMc.Text = "名称";
			this.ckbMc.UseVisualStyleBackColor = true;
			// 
			// ckbBm
			// 
			this.ckbBm.AutoSize = true;
			this.ckbBm.Checked = true;
			this.ckbBm.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbBm.Enabled = false;
			this.ckbBm.Location = new System.Drawing.Point(2, 20);
			this.ckbBm.Name = "ckbBm";
			this.ckbBm.Size = new System.Drawing.Size(96, 16);
			this.ckbBm.TabIndex = 14;
			this.ckbBm.Text = "清单项编码";
			this.ckbBm.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(721, 454);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(98, 23);
			this.btnCancel.TabIndex = 28;
			this.btnCancel.Text = "关闭";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(621, 454);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(98, 23);
			this.btnOk.TabIndex = 29;
			this.btnOk.Text = "执行";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// treeListBand1
			// 
			this.treeListBand1.Caption = "清单项";
			this.treeListBand1.Columns.Add(this.treeListColumn2);
			this.treeListBand1.Columns.Add(this.treeListColumn1);
			this.treeListBand1.Name = "treeListBand1";
			this.treeListBand1.ShowHint = false;
			this.treeListBand1.Width = 628;
			// 
			// treeListBand2
			// 
			this.treeListBand2.Caption = "合并项";
			this.treeListBand2.Columns.Add(this.treeListColumn4);
			this.treeListBand2.Name = "treeListBand2";
			this.treeListBand2.VisibleIndex = 1;
			this.treeListBand2.Width = 69;
			// 
			// treeListBand3
			// 
			this.treeListBand3.Caption = "单位工程";
			this.treeListBand3.Name = "treeListBand3";
			this.treeListBand3.Width = 189;
			// 
			// treeListBand4
			// 
			this.treeListBand4.Caption = "单项工程";
			this.treeListBand4.Name = "treeListBand4";
			this.treeListBand4.Width = 189;
			// 
			// treeListBand5
			// 
			this.treeListBand5.Caption = "分项工程";
			this.treeListBand5.Name = "treeListBand5";
			this.treeListBand5.Width = 162;
			// 
			// treeListBand6
			// 
			this.treeListBand6.Caption = "清单项";
			this.treeListBand6.Name = "treeListBand6";
			this.treeListBand6.Width = 516;
			// 
			// treeListBand22
			// 
			this.treeListBand22.Caption = "合并项";
			this.treeListBand22.Name = "treeListBand22";
			this.treeListBand22.VisibleIndex = 1;
			this.treeListBand22.Width = 69;
			// 
			// treeListBand12
			// 
			this.treeListBand12.Caption = "经常费";
			this.treeListBand12.Name = "treeListBand12";
			this.treeListBand12.Width = 180;
			// 
			// treeListBand17
			// 
			this.treeListBand17.Caption = "基后费";
			this.treeListBand17.Name = "treeListBand17";
			this.treeListBand17.VisibleIndex = 1;
			this.treeListBand17.Width = 173;
			// 
			// treeListBand18
			// 
			this.treeListBand18.Caption = "税前造价";
			this.treeListBand18.Name = "treeListBand18";
			this.treeListBand18.VisibleIndex = 2;
			this.treeListBand18.Width = 175;
			// 
			// treeListBand19
			// 
			this.treeListBand19.Caption = "税金";
			this.treeListBand19.Name = "treeListBand19";
			this.treeListBand19.VisibleIndex = 3;
			this.treeListBand19.Width = 198;
			// 
			// treeListBand21
			// 
			this.treeListBand21.Caption = "工程造价";
			this.treeListBand21.Name = "treeListBand21";
			this.treeListBand21.VisibleIndex = 4;
			this.treeListBand21.Width = 232;
			// 
			// treeListBand23
			// 
			this.treeListBand23.Caption = "人工费";
			this.treeListBand23.Name = "treeListBand23";
			this.treeListBand23.VisibleIndex = 5;
			this.treeListBand23.Width = 175;
			// 
			// treeListBand24
			// 
			this.treeListBand24.Caption = "独立费";
			this.treeListBand24.Name = "treeListBand24";
			this.treeListBand24.Width = 582;
			// 
			// treeListBand25
			// 
			this.treeListBand25.Caption = "直接工程费";
			this.treeListBand25.Name = "treeListBand25";
			this.treeListBand25.Width = 582;
			// 
			// treeListBand28
			// 
			this.treeListBand28.Caption = "规费";
			this.treeListBand28.Name = "treeListBand28";
			this.treeListBand28.Width = 582;
			// 
			// btnCancelSameZygc
			// 
			this.btnCancelSameZygc.Location = new System.Drawing.Point(721, 415);
			this.btnCancelSameZygc.Name = "btnCancelSameZygc";
			this.btnCancelSameZygc.Size = new System.Drawing.Size(98, 23);
			this.btnCancelSameZygc.TabIndex = 30;
			this.btnCancelSameZygc.Text = "取消选择锁定的单位";
			this.btnCancelSameZygc.UseVisualStyleBackColor = true;
			this.btnCancelSameZygc.Click += new System.EventHandler(this.btnCancelSameZygc_Click);
			// 
			// btnSelectSameZygc
			// 
			this.btnSelectSameZygc.Location = new System.Drawing.Point(621, 415);
			this.btnSelectSameZygc.Name = "btnSelectSameZygc";
			this.btnSelectSameZygc.Size = new System.Drawing.Size(98, 23);
			this.btnSelectSameZygc.TabIndex = 31;
			this.btnSelectSameZygc.Text = "选择锁定的单位";
			this.btnSelectSameZygc.UseVisualStyleBackColor = true;
			this.btnSelectSameZygc.Click += new System.EventHandler(this.btnSelectSameZygc_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.rbtAllQd);
			this.groupBox2.Controls.Add(this.rbtWzjWd);
			this.groupBox2.Location = new System.Drawing.Point(13, 387);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(150, 100);
			this.groupBox2.TabIndex = 32;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "选择清单范围";
			// 
			// rbtAllQd
			// 
			this.rbtAllQd.AutoSize = true;
			this.rbtAllQd.Checked = true;
			this.rbtAllQd.Location = new System.Drawing.Point(28, 41);
			this.rbtAllQd.Name = "rbtAllQd";
			this.rbtAllQd.Size = new System.Drawing.Size(83, 16);
			this.rbtAllQd.TabIndex = 33;
			this.rbtAllQd.TabStop = true;
			this.rbtAllQd.Text = "全局清单项";
			this.rbtAllQd.UseVisualStyleBackColor = true;
			// 
			// rbtWzjWd
			// 
			this.rbtWzjWd.AutoSize = true;
			this.rbtWzjWd.Location = new System.Drawing.Point(28, 69);
			this.rbtWzjWd.Name = "rbtWzjWd";
			this.rbtWzjWd.Size = new System.Drawing.Size(107, 16);
			this.rbtWzjWd.TabIndex = 32;
			this.rbtWzjWd.Text = "未组价的清单项";
			this.rbtWzjWd.UseVisualStyleBackColor = true;
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Location = new System.Drawing.Point(521, 415);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(98, 23);
			this.btnSelectAll.TabIndex = 33;
			this.btnSelectAll.Text = "全选（目录树）";
			this.btnSelectAll.UseVisualStyleBackColor = true;
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// btnUnselectAll
			// 
			this.btnUnselectAll.Location = new System.Drawing.Point(521, 454);
			this.btnUnselectAll.Name = "btnUnselectAll";
			this.btnUnselectAll.Size = new System.Drawing.Size(98, 23);
			this.btnUnselectAll.TabIndex = 34;
			this.btnUnselectAll.Text = "全消（目录树）";
			this.btnUnselectAll.UseVisualStyleBackColor = true;
			this.btnUnselectAll.Click += new System.EventHandler(this.btnUnselectAll_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(522, 396);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(221, 16);
			this.label2.TabIndex = 35;
			this.label2.Text = "ps:在单价二次分析模式下生效";
			// 
			// cbEnableHistory
			// 
			this.cbEnableHistory.AutoSize = true;
			this.cbEnableHistory.Location = new System.Drawing.Point(3, 401);
			this.cbEnableHistory.Name = "cbEnableHistory";
			this.cbEnableHistory.Size = new System.Drawing.Size(204, 16);
			this.cbEnableHistory.TabIndex = 36;
			this.cbEnableHistory.Text = "勾选此选项将加载历史工程数据";
			this.cbEnableHistory.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.chkFilterKZJDJZero);
			this.panel1.Controls.Add(this.chkFilterKZJSLZero);
			this.panel1.Controls.Add(this.controlPriceDeviationRate1);
			this.panel1.Location = new System.Drawing.Point(366, 397);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(222, 89);
			this.panel1.TabIndex = 38;
			// 
			// chkFilterKZJDJZero
			// 
			this.chkFilterKZJDJZero.AutoSize = true;
			this.chkFilterKZJDJZero.Location = new System.Drawing.Point(3, 19);
			this.chkFilterKZJDJZero.Name = "chkFilterKZJDJZero";
			this.chkFilterKZJDJZero.Size = new System.Drawing.Size(144, 16);
			this.chkFilterKZJDJZero.TabIndex = 19;
			this.chkFilterKZJDJZero.Text = "过滤控制价中单价为0";
			this.chkFilterKZJDJZero.UseVisualStyleBackColor = true;
			// 
			// chkFilterKZJSLZero
			// 
			this.chkFilterKZJSLZero.AutoSize = true;
			this.chkFilterKZJSLZero.Location = new System.Drawing.Point(3, 1);
			this.chkFilterKZJSLZero.Name = "chkFilterKZJSLZero";
			this.chkFilterKZJSLZero.Size = new System.Drawing.Size(144, 16);
			this.chkFilterKZJSLZero.TabIndex = 18;
			this.chkFilterKZJSLZero.Text = "过滤控制价中数量为0";
			this.chkFilterKZJSLZero.UseVisualStyleBackColor = true;
			// 
			// controlPriceDeviationRate1
			// 
			this.controlPriceDeviationRate1.Location = new System.Drawing.Point(-2, 37);
			this.controlPriceDeviationRate1.Margin = new System.Windows.Forms.Padding(8);
			this.controlPriceDeviationRate1.Name = "controlPriceDeviationRate1";
			this.controlPriceDeviationRate1.Padding = new System.Windows.Forms.Padding(5);
			this.controlPriceDeviationRate1.Size = new System.Drawing.Size(209, 53);
			this.controlPriceDeviationRate1.TabIndex = 39;
			// 
			// JzzjTjFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(863, 491);
			this.Controls.Add(this.btnUnselectAll);
			this.Controls.Add(this.btnSelectAll);
			this.Controls.Add(this.btnSelectSameZygc);
			this.Controls.Add(this.btnCancelSameZygc);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.tlMain);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbEnableHistory);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "JzzjTjFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "计价自检";
			((System.ComponentModel.ISupportInitialize)(this.tlMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riNone1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.richkXz)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.richkZj)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riNone)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#region Fields
		private IContainer components = null;
		private Label label1;
		public cxTreeList tlMain;
		private TreeListColumn treeListColumn1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit richkXz;
		private TreeListColumn treeListColumn2;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit richkZj;
		private TreeListColumn treeListColumn4;
		private TreeListColumn treeListColumn5;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riNone;
		private GroupBox groupBox1;
		private CheckBox ckbDw;
		private CheckBox ckbDj;
		private CheckBox ckbTz;
		private CheckBox ckbMc;
		private CheckBox ckbBm;
		private Button btnCancel;
		private Button btnOk;
		private TreeListBand treeListBand1;
		private TreeListBand treeListBand2;
		private TreeListBand treeListBand3;
		private TreeListBand treeListBand4;
		private TreeListBand treeListBand5;
		private TreeListBand treeListBand6;
		private TreeListBand treeListBand22;
		private TreeListBand treeListBand12;
		private TreeListBand treeListBand17;
		private TreeListBand treeListBand18;
		private TreeListBand treeListBand19;
		private TreeListBand treeListBand21;
		private TreeListBand treeListBand23;
		private TreeListBand treeListBand24;
		private TreeListBand treeListBand25;
		private TreeListBand treeListBand28;
		private TreeListBand treeListBand7;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riNone1;
		private Button btnCancelSameZygc;
		private Button btnSelectSameZygc;
		private GroupBox groupBox2;
		private RadioButton rbtAllQd;
		private RadioButton rbtWzjWd;
		private Button btnSelectAll;
		private Button btnUnselectAll;
		private Label label2;
		private CheckBox cbEnableHistory;
		private Panel panel1;
		private CheckBox chkDwXCsBcy;
		private CheckBox chkFilterKZJDJZero;
		private CheckBox chkFilterKZJSLZero;
		private QdViewShare.ControlPriceDeviationRate controlPriceDeviationRate1;
		#endregion

	}

	/// <summary>
	/// Per-node holder that pairs a catalog with its tick flag Xz, which starts out false.
	/// </summary>
	public class JzzjItem
	{
		private bool _xz;

		public bool Xz
		{
			get
			{
				return _xz;
			}
			set { _xz = value; }
		}

		private GcCatalog _gcCatalog;

		public GcCatalog GcCatalog
		{
			get { return _gcCatalog; }
			set { _gcCatalog = value; }
		}

		public JzzjItem(GcCatalog catalog)
		{
			GcCatalog = catalog;
		}
	}
}
