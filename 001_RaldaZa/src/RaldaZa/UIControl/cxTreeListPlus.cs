namespace RaldaZa.UIControl
{
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Diagnostics;
	using DevExpress.Utils;
	using DevExpress.Utils.Drawing;
	using DevExpress.Utils.Menu;
	using DevExpress.Utils.Serializing;
	using DevExpress.XtraTreeList;
	using DevExpress.XtraTreeList.Columns;
	using DevExpress.XtraTreeList.Nodes;
	using System.Windows.Forms;
	using System.Runtime.CompilerServices;
	using DevExpress.XtraTreeList.Nodes;

	/// <summary>
	/// TreeList enchance control
	/// </summary>
	public class cxTreeListPlus:cxTreeList
	{
		/// <summary>
		/// 滚轮事件: raised before the tree scrolls; a handler that sets HandlerCancel stops the scroll.
		/// </summary>
		public event System.EventHandler<MouseWheelEventArgs> OnMouseWheelScroll;

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if (this.OnMouseWheelScroll != null)
			{
				MouseWheelEventArgs args = new MouseWheelEventArgs(e);
				this.OnMouseWheelScroll(this, args);
				if (args.HandlerCancel)
					return;
			}
			base.OnMouseWheel(e);
		}

		#region 选择树根结点数
        /// <summary>
        /// 选择树根结点数
        /// </summary>
        public virtual int RootNodesCount
        {
            // Counts root siblings from the focused node's root (or the first root when no node
            // is focused) back to the first one, then forward to the last one.
            get
            {
                int _root_count_ = 0;
                TreeListNode _start_ = FocusedNode != null ? FocusedNode.RootNode : Nodes.FirstNode;
                TreeListNode _node_ = _start_;
                while (_node_ != null)
                {
                    // A node counts only if it is its own root, meaning a top-level node.
                    if (_node_.RootNode == _node_)
                        ++_root_count_;
                    _node_ = _node_.PrevNode;
                }
                _node_ = _start_ != null ? _start_.NextNode : null;
                // The forward walk adds the roots after the starting root.
                if (_node_ != null)
                {
                    while (_node_ != null)
                    {
                        if (_node_.RootNode == _node_)
                            ++_root_count_;
                        _node_ = _node_.NextNode;
                    }
                }
                return _root_count_;
            }
        }

        /// <summary>
        /// 是否有树根节点
        /// </summary>
        [Browsable(false)]
        public bool HasRootNodes { get { return RootNodesCount > 0; } }
		#endregion
        /// <summary>
        /// Starts false; no member shown here reads or sets it.
        /// </summary>
        private bool plusFlag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int plusValue;
		#region 类静态实例
		/// <summary>
		/// 类的静态实例
		/// </summary>
		internal static cxTreeListPlus defaultPlusInstance;
		#endregion

        /// <summary>
        /// Raised after a cell's value is changed in its editor.
        /// </summary>
        public event System.EventHandler EditValueChanged;

        /// <summary>How many rows a page of the tree shows (0: all).</summary>
        public int PageSize { get; set; }

        /// <summary>Builds the nodes again from the data source.</summary>
        public void BuildTree()
        {
            this.RefreshDataSource();
        }

        public cxTreeListPlus()
        {
            base.CellValueChanged += (sender, e) =>
            {
                System.EventHandler handler = EditValueChanged;
                if (handler != null) handler(this, System.EventArgs.Empty);
            };
        }

        /// <summary>
        /// Puts every level's nodes back in the order they were added (by node id).
        /// </summary>
        public void ReorganizeNodePositionRecursively()
        {
            ReorganizeNodePosition(this.Nodes, true);
        }

        /// <summary>
        /// Puts the focused node's level back in the order its nodes were added.
        /// </summary>
        public void LocalReorganizeNodePositionRecursively()
        {
            if (this.FocusedNode == null) return;
            ReorganizeNodePosition(this.FocusedNode.ParentNode == null ? this.Nodes : this.FocusedNode.ParentNode.Nodes, false);
        }

        private void ReorganizeNodePosition(TreeListNodes nodes, bool recursive)
        {
            var ordered = new System.Collections.Generic.List<TreeListNode>();
            foreach (TreeListNode node in nodes) ordered.Add(node);
            ordered.Sort((a, b) => a.Id.CompareTo(b.Id));
            for (int i = 0; i < ordered.Count; i++)
            {
                if (this.GetNodeIndex(ordered[i]) != i) this.SetNodeIndex(ordered[i], i);
                if (recursive) ReorganizeNodePosition(ordered[i].Nodes, true);
            }
        }

		/// <summary>
		/// Shows or hides a row's check box: the rows whose box is hidden are kept here (the painting draws every box).
		/// </summary>
		public void SetCheckBoxVisibility(TreeListNode node, bool visible)
		{
			if (node == null) return;
			if (visible) hiddenCheckBoxes.Remove(node);
			else hiddenCheckBoxes.Add(node);
		}

		private readonly System.Collections.Generic.HashSet<TreeListNode> hiddenCheckBoxes = new System.Collections.Generic.HashSet<TreeListNode>();

		/// <summary>
		/// The checked rows, in tree order; null when the tree shows no check boxes (then no row can be picked).
		/// </summary>
		public System.Collections.Generic.List<TreeListNode> CheckNodes()
		{
			if (!OptionsView.ShowCheckBoxes) return null;
			return AllNodes().FindAll(node => node.Checked);
		}

		/// <summary>
		/// The data records of the checked rows as JSON; null when the tree shows no check boxes.
		/// </summary>
		public System.Collections.Generic.List<Newtonsoft.Json.Linq.JToken> GetCheckedNodes()
		{
			var nodes = CheckNodes();
			return nodes == null ? null : nodes.ConvertAll(node => Newtonsoft.Json.Linq.JToken.FromObject(GetDataItem(node)));
		}

		/// <summary>
		/// The data records of every row, in tree order, as JSON.
		/// </summary>
		public System.Collections.Generic.List<Newtonsoft.Json.Linq.JToken> ToJTokenList()
		{
			return AllNodes().ConvertAll(node => Newtonsoft.Json.Linq.JToken.FromObject(GetDataItem(node)));
		}

		/// <summary>
		/// The FilePath of each checked row's record (rows without one are skipped); null when the tree shows no check boxes.
		/// </summary>
		public System.Collections.Generic.List<string> GetCheckedFileNames()
		{
			var tokens = GetCheckedNodes();
			if (tokens == null) return null;
			var names = new System.Collections.Generic.List<string>();
			foreach (var token in tokens)
			{
				var path = token.Type == Newtonsoft.Json.Linq.JTokenType.Object ? token["FilePath"] : null;
				if (path != null && path.Type != Newtonsoft.Json.Linq.JTokenType.Null) names.Add(path.ToString());
			}
			return names;
		}
	}
}
