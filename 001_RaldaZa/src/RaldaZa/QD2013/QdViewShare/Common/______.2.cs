using System.Collections.Generic;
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
		/// <summary>
		/// Wizard step for prefabricated component pricing. It takes part in CombineForm through
		/// ICombineInterface.
		/// </summary>
		private string _actionName;
		private List<XmItem> _items;
		/// <summary>
		/// Maps one XmItem to another XmItem. Keys are unique, so each source item can point to
		/// only one target.
		/// </summary>
		private Dictionary<XmItem, XmItem> _itemMap;
		/// <summary>
		/// Items grouped under a string key. An empty group list can still exist for a key.
		/// </summary>
		private Dictionary<string, List<XmItem>> _groupedItems;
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

		/// <summary>
		/// Two-level lookup. The outer key selects a group and the inner key selects a
		/// PrecastComponent within it. Both levels need a key present before indexing, or the
		/// lookup throws KeyNotFoundException.
		/// </summary>
		public Dictionary<string, Dictionary<string, PrecastComponent>> PrefabConfigs
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set;
		}
	}
}
