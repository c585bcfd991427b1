/*
 * Lets the user pick the scope of a range change: the selected quantity elements, optionally
 * narrowed to catalogs checked in a tree, and which kinds (材料, 主材, 预制构件) to include. The caller
 * sets WorkSpace and ToType, assigns SelectElements and SelectCatalogList, and then calls Init.
 * Init builds the catalog tree and checks every option box. After OK the caller reads the
 * IsInclude flags and SelectCatalogList. The tree stays disabled until 按目录选择 is ticked, and
 * checking a node cascades through AfterCheck to its descendants and ancestors.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using RaldaZa.Data;

using RaldaZa.UIControl;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
	/// <summary>
	/// PretrialControlPriceRangeForm 
	/// </summary>
	public partial class PretrialControlPriceRangeForm : System.Windows.Forms.Form
	{
		private XmSelector _selector;
		private IDocumentWorkspace _workSpace;
		private string _toType;
		private System.Windows.Forms.CheckBox chkCl;
		private System.Windows.Forms.CheckBox chkClearNotZyxm;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lbMessage;
		private System.Windows.Forms.TreeView tvCatalog;
		private System.Windows.Forms.CheckBox chkShowNode;
		private System.Windows.Forms.CheckBox chkZc;
		private System.Windows.Forms.CheckBox chkYzgj;
		/// <summary>
		/// Not created here; CreateCatalog and btnOk_Click read it, so it must be assigned before
		/// Init.
		/// </summary>
		public List<ValuationElement> SelectElements; //当前选择的工程量
		private bool _isIncludeCl;
		private bool _isIncludeZc;
		private bool _isIncludeYzgj;
		private GcCatalog _selectCatalog;
		/// <summary>
		/// Also not created here; CreateCatalog and btnOk_Click append to it without clearing it.
		/// </summary>
		private List<GcCatalog> _selectCatalogList;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private XmSelectionControl xmSelectionControlPlus1;

        public IDocumentWorkspace WorkSpace
		{
			get{ return _workSpace; }
			set{ _workSpace = value; }
		}
		public string ToType
		{
			get{  return _toType; }
			set{  _toType = value; }
		}
		
		public void Init()
		{
			CreateCatalog();

            // All four options start checked, overriding a value set earlier through ClearKzj.
            chkCl.Checked = true;
			chkYzgj.Checked = true;
            chkZc.Checked = true;
			chkClearNotZyxm.Checked = true;
		}

		public void SelectionControl_SectionChange(object sender, EventArgs e)
		{
			
			// Reports only the first element's 工程量表.
			if(this.SelectElements.Count > 0)
				this.lbMessage.Text = "当前已选择[" + SelectElements[0].工程量表 + "]";
			else
				this.lbMessage.Text = "没有选定任何项目";
		}

		public bool IsIncludeCl
		{
			get{  return _isIncludeCl; }
			set{  _isIncludeCl = value; }
		}
		
		public bool IsIncludeZc
		{
			get{ return _isIncludeZc; }
			set{ _isIncludeZc = value; }
		}
		
		public bool IsIncludeYzgj
		{
			get{ return _isIncludeYzgj; }
			set{ _isIncludeYzgj = value; }
		}
		
		public GcCatalog SelectCatalog
		{
			get{  return _selectCatalog; }
			set{  _selectCatalog = value; }
		}

		public List<GcCatalog> SelectCatalogList
		{
			get{ return _selectCatalogList; }
			set{ _selectCatalogList = value; }
		}
		
		/// <summary>
		/// Write-only preset for 预制构件; it takes effect only if set after Init, which checks the box
		/// again.
		/// </summary>
		public bool ClearKzj
		{
			set{ 
				chkYzgj.Checked = value;
			}
		}
		
		/// <summary>
		/// Read live from the box, not copied on OK like the IsInclude flags.
		/// </summary>
		public bool ClearNotZyxm
		{
			get{ return chkClearNotZyxm.Checked; }
		}
		
        /*牵制*/
		private void btnOk_Click(object sender, EventArgs e)
		{
			try
			{
				
				// With nothing selected the message is shown and the return skips Close, so the
				// window stays open.
				if(this.SelectElements.Count == 0)
				{
					Forms.FormHelper.ShowMessage("请选定工程量!");
					return;
				}
				
				this.IsIncludeCl = chkCl.Checked;
				this.IsIncludeZc = chkZc.Checked;
				this.IsIncludeYzgj = chkYzgj.Checked;
				
				// Catalogs are collected only in tree mode and only while the first top node is
				// unchecked; otherwise SelectCatalogList is left as it was.
				if(this.chkShowNode.Checked && tvCatalog.Nodes[0].Checked == false)
				{
					/*牵制(标题)*/
					Action<TreeNodeCollection> SelCatalogTo = null;
					SelCatalogTo = delegate (TreeNodeCollection treeNodes) {
						foreach(TreeNode child in treeNodes)
						{
							if(child.Checked)
							{
								SelectCatalogList.Add((child.Tag as NodeData).Catalog);
							}
							// Descends whether or not the node was checked, so checked nodes under
							// unchecked parents are collected too.
							SelCatalogTo(child.Nodes);
						}
					};
					SelCatalogTo(this.tvCatalog.Nodes);
				}
				
			}
			catch(Exception exp)
			{
				Forms.FormHelper.ShowException(exp);
			}
			// Runs after an exception too, so an error still closes the window.
			this.Close();
		}
		
        /*返回*/
		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Disposes without copying the option boxes into the IsInclude properties.
			this.Dispose();
		}

		/*创建目录*/
		private void CreateCatalog()
		{
			// Clearing first keeps repeated Init calls from stacking duplicate trees.
			tvCatalog.Nodes.Clear();
			// Top-level catalogs are those with 父级ID 0 and 序号 0, extended through AllToList for
			// XmItem and FyItem.
			List<GcCatalog> list = GcCatalog.FindAll(GcCatalog._.父级ID == 0, GcCatalog._.序号 == 0);
			GcCatalog.AllToList<XmItem>(GcCatalog._.序号 == 0, list);
			GcCatalog.AllToList<FyItem>(GcCatalog._.序号 == 0, list);
			XmListType xmListtype = XmListType.None;
			List<ValuationElement> items = new List<ValuationElement>();
			// ToType picks the title and the starting items. Any other value keeps the title,
			// leaves items empty and uses XmListType.None.
			if(this.ToType == DataChangeType.JSGCChange){
				this.Text = "表达式范围变更";
                items = new XmListCollector().GetXms(this.WorkSpace.ActiveCatalog);
            }
			else if(this.ToType == DataChangeType.RGJChange){
				this.Text = "人工费范围变更";
				xmListtype = XmListType.Rygc;
                items = new XmListCollector().GetRygcs(this.WorkSpace.ActiveCatalog);
            }
			
			Action<TreeNodeCollection> SelCatalogTo = null;
			// Adds the elements of every checked descendant catalog to items, with the list type
			// chosen above.
			SelCatalogTo = delegate (TreeNodeCollection treeNodes) {
				foreach (TreeNode child in treeNodes)
				{
					if (child.Checked)
					{
						XmListCollector.AddElements(items, (child.Tag as NodeData).Catalog, xmListtype);
					}
					SelCatalogTo(child.Nodes);
				}
			};
			Action<XmItem> addXmItem = delegate (XmItem p) {
				XmListCollector.AddElements(items, p.GcCatalog, xmListtype);
			};
			Action<FyItem> addFyItem = delegate (FyItem p) {
				XmListCollector.AddElements(items, p.GcCatalog, xmListtype);
			};
			foreach(GcCatalog row in list)
			{
				LinxTreeNode Node = new LinxTreeNode();
                NodeData treeNodeData = new NodeData();
				Node.Text = row.标题;
				Node.Id = row.序ID;
				Node.TypeIndex = 0;			//分部
				Node.ParentId = row.父级ID;
                treeNodeData.Catalog = row;
				Node.Tag = treeNodeData;
                Node.Checked = false;
				Node.ImageIndex = 0;
				this.tvCatalog.Nodes.Add(Node);

				// Builds this catalog's whole subtree before the next top-level node.
				ChildCatalogs(Node, row);
			}
			foreach(TreeNode child in tvCatalog.Nodes)
			{
				if(child.Checked)
				{
                    var catalog = (child.Tag as NodeData).Catalog;
                    SelectCatalogList.Add(catalog);
                    // A checked top catalog is recorded. It is then unchecked again when disabled
                    // (启用 == -1) or when no selected element lies in it.
                    if (catalog.启用 == -1 || !SelectElements.Exists(_ => _.GcCatalog == catalog)) child.Checked = false;
				}
				SelCatalogTo(child.Nodes);
			}

			// Needs at least one top node, or Nodes[0] throws. If any collected item lies in a
			// child catalog of the first top node, that node is checked, and through AfterCheck
			// its subtree is checked too.
			List<GcCatalog> gcCatalogs = (tvCatalog.Nodes[0].Tag as NodeData).Catalog.Children;
			if (items.Exists(_ => gcCatalogs.Contains(_.GcCatalog))) tvCatalog.Nodes[0].Checked = true;
		}
		
		/*生成目录树的重要函数*/
		private void ChildCatalogs(System.Windows.Forms.TreeNode node, GcCatalog catalog)
		{
			// One query per tree level, matching children by 父级ID equal to the parent's 序ID; the
			// recursion goes as deep as the catalog hierarchy.
			List<GcCatalog> list = GcCatalog.FindAll(GcCatalog._.父级ID == catalog.序ID, GcCatalog._.序号 == 0);
			GcCatalog.AllToList<XmItem>(GcCatalog._.序号 == 0, list);
			GcCatalog.AllToList<FyItem>(GcCatalog._.序号 == 0, list);

			foreach(GcCatalog row in list)
			{
				LinxTreeNode ChildNode = new LinxTreeNode();
                NodeData tag = new NodeData();
                ChildNode.Tag = tag;
				ChildNode.TypeIndex = 0;
				ChildNode.Text = row.标题;
				ChildNode.Id = row.序ID;   //序ID
				ChildNode.ParentId = row.父级ID; //父级ID
                tag.Catalog = row;
                ChildNode.Checked = false;
                node.Nodes.Add(ChildNode);
                ChildNode.ImageIndex = 0;
                
				ChildCatalogs(ChildNode, row);
			}
		}
		
		private void tvCatalog_AfterCheck(object sender, TreeViewEventArgs e)
		{			
			if(this.tvCatalog.Nodes.Count > 0)
			{
				if(e.Node.Checked)
				{
					// Checking cascades down to every descendant and up to every ancestor, while
					// unchecking clears only descendants, so ancestors stay checked. Each change
					// made in code raises AfterCheck again and re-enters this handler.
					CheckAllChildNodes(e.Node, true);
					CheckParentNode(e.Node);
				}
				else
				{
					CheckAllChildNodes(e.Node, false);
                }
                
			}
        }
		
		private void CheckAllChildNodes(System.Windows.Forms.TreeNode pn, bool IsChecked)
		{
			foreach(TreeNode child in pn.Nodes)
			{
				// When checking, only unchecked children are set, which limits re-entry through
				// AfterCheck; when unchecking, every child is cleared.
				if(!child.Checked && IsChecked)
				{
					child.Checked = true;
				}
				else if(!IsChecked)
				{
					child.Checked = false;
				}
				CheckAllChildNodes(child, IsChecked);
			}
		}
		
		private void CheckCatalogChildNodes(System.Windows.Forms.TreeNode pn, GcCatalog cursCatalog, bool IsChecked)
		{
			foreach(TreeNode child in pn.Nodes)
			{
				if(!child.Checked && IsChecked)
				{
					child.Checked = true;
				}
				else if(!IsChecked)
				{
					child.Checked = false;
				}
				// Same cascade as CheckAllChildNodes, but it recurses only into children that have
				// children of their own.
				if(child.Nodes.Count > 0)
					CheckCatalogChildNodes(child, cursCatalog, IsChecked);
			}
		}
		

		private void CheckParentNode(System.Windows.Forms.TreeNode curNode)
		{
			// Walks up to the root, checking each ancestor on the way.
			TreeNode pNode = curNode.Parent;
			if(pNode != null)
			{
				if(!pNode.Checked)
				{
					pNode.Checked = true;
				}
				CheckParentNode(pNode);
			}
		}
		
		private void chkShowNode_CheckedChanged(object sender, EventArgs e)
		{
			// The box both enables the tree and sets every node to its own state, so turning it
			// off clears all checks.
			bool IsChecked = tvCatalog.Enabled = chkShowNode.Checked;
			foreach(TreeNode child in tvCatalog.Nodes)
			{
				child.Checked = IsChecked;
				CheckAllChildNodes(child, IsChecked);
			}
		}

        /// <summary>
        /// Kept in each tree node's Tag so the GcCatalog behind a checked node can be read back.
        /// </summary>
        private class NodeData
        {
            public GcCatalog Catalog
            {
                get;
                set;
            }

            public bool SelectCatalog
            {
                get;
                set;
            }
        }

        public PretrialControlPriceRangeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Makes the controls the window's code uses: the scope choice, the catalog tree with its switch, the
        /// options, the message line and the OK/Cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.xmSelectionControlPlus1 = new XmSelectionControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tvCatalog = new System.Windows.Forms.TreeView();
            this.chkShowNode = new System.Windows.Forms.CheckBox();
            this.chkCl = new System.Windows.Forms.CheckBox();
            this.chkZc = new System.Windows.Forms.CheckBox();
            this.chkYzgj = new System.Windows.Forms.CheckBox();
            this.chkClearNotZyxm = new System.Windows.Forms.CheckBox();
            this.lbMessage = new System.Windows.Forms.Label();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // xmSelectionControlPlus1
            // 
            this.xmSelectionControlPlus1.Location = new System.Drawing.Point(8, 8);
            this.xmSelectionControlPlus1.Name = "xmSelectionControlPlus1";
            this.xmSelectionControlPlus1.Size = new System.Drawing.Size(360, 26);
            this.xmSelectionControlPlus1.SectionChange += new System.EventHandler(this.SelectionControl_SectionChange);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tvCatalog);
            this.groupBox1.Controls.Add(this.chkShowNode);
            this.groupBox1.Location = new System.Drawing.Point(8, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(360, 250);
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "范围";
            // 
            // chkShowNode
            // 
            this.chkShowNode.Location = new System.Drawing.Point(8, 18);
            this.chkShowNode.Name = "chkShowNode";
            this.chkShowNode.Size = new System.Drawing.Size(200, 20);
            this.chkShowNode.Text = "按目录选择";
            this.chkShowNode.CheckedChanged += new System.EventHandler(this.chkShowNode_CheckedChanged);
            // 
            // tvCatalog
            // 
            this.tvCatalog.CheckBoxes = true;
            this.tvCatalog.Enabled = false;
            this.tvCatalog.Location = new System.Drawing.Point(8, 42);
            this.tvCatalog.Name = "tvCatalog";
            this.tvCatalog.Size = new System.Drawing.Size(344, 200);
            this.tvCatalog.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvCatalog_AfterCheck);
            // 
            // chkCl
            // 
            this.chkCl.Location = new System.Drawing.Point(8, 296);
            this.chkCl.Name = "chkCl";
            this.chkCl.Size = new System.Drawing.Size(90, 20);
            this.chkCl.Text = "材料";
            // 
            // chkZc
            // 
            this.chkZc.Location = new System.Drawing.Point(100, 296);
            this.chkZc.Name = "chkZc";
            this.chkZc.Size = new System.Drawing.Size(90, 20);
            this.chkZc.Text = "主材";
            // 
            // chkYzgj
            // 
            this.chkYzgj.Location = new System.Drawing.Point(192, 296);
            this.chkYzgj.Name = "chkYzgj";
            this.chkYzgj.Size = new System.Drawing.Size(90, 20);
            this.chkYzgj.Text = "预制构件";
            // 
            // chkClearNotZyxm
            // 
            this.chkClearNotZyxm.Location = new System.Drawing.Point(8, 320);
            this.chkClearNotZyxm.Name = "chkClearNotZyxm";
            this.chkClearNotZyxm.Size = new System.Drawing.Size(200, 20);
            this.chkClearNotZyxm.Text = "清除非主要项目";
            // 
            // lbMessage
            // 
            this.lbMessage.Location = new System.Drawing.Point(8, 346);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(360, 20);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(212, 372);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(293, 372);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // PretrialControlPriceRangeForm
            // 
            this.ClientSize = new System.Drawing.Size(376, 405);
            this.Controls.Add(this.xmSelectionControlPlus1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkCl);
            this.Controls.Add(this.chkZc);
            this.Controls.Add(this.chkYzgj);
            this.Controls.Add(this.chkClearNotZyxm);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PretrialControlPriceRangeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
