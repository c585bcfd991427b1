/*
 * Lets the user tick, in a checkbox tree, which catalog elements under the first level-1 catalog
 * to keep, then deletes the rest from the pricing document's catalog XML. The constructor builds
 * the tree from that XML. AfterCheck spreads each tick down to the descendants and sums it up for
 * each ancestor as state 0, 1 or 2, writing or removing the element's ckstate attribute and
 * reporting the change through Invalidated. Each batch button registers an undo memento, prunes
 * the XML and the tree recursively, closes the form and saves.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using System.Xml;


namespace RaldaZa.QD2013.WorkSpace.工程目录
{
	public class BatchSetCsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TreeView tvCatalog;
		private System.Windows.Forms.Button btnSet;
		private System.Windows.Forms.Button btnCancel;
		public System.Windows.Forms.ImageList imgList1;
		private IDocumentWorkspace workspace;
		public IDocumentWorkspace documentWorkspace
		{
			get{return workspace;}
			set{workspace=value;}
		}
		private System.Windows.Forms.Button btnCheckAllEmpty;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The workspace is stored and the designer controls are created before CreateCatalog runs,
		/// because building the tree reads the workspace's catalogs and fills tvCatalog.
		/// </summary>
		public BatchSetCsForm(IDocumentWorkspace _documentWorkspace)
		{
			documentWorkspace = _documentWorkspace;
		
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			CreateCatalog();
		}

		private void CreateCatalog()
		{
			tvCatalog.Nodes.Clear();
			XmlElement root = documentWorkspace.PricingMode().Catalogs;
			// SelectSingleNode yields only the first level-1 catalog, so later ones are never
			// shown or pruned; with none, the tree stays empty and the batch buttons still save.
			XmlElement first = root.SelectSingleNode("myCatalog[@level='1']") as XmlElement;
			if (first != null)
			{
				// The root skips the ExistsContent test used for descendants, and both batch
				// handlers prune only below it, so it is never deleted.
				TreeNode firstNode = new TreeNode(first.GetAttribute("name"));
				RaldaZa.QD2013.Model.GcCatalog firstCatalog = documentWorkspace.PricingMode().CatalogOf(first);
				NodeData firstData = new NodeData();
				firstData.Catalog = firstCatalog;
				firstNode.Tag = firstData;
				firstNode.ImageIndex = 1;
				tvCatalog.Nodes.Add(firstNode);
				ChildCatalogs(firstNode, firstCatalog);

				if (tvCatalog.Nodes.Count > 0)
					tvCatalog.Nodes[0].EnsureVisible();
			}
		}

		/// <summary>
		/// Only child elements whose catalog reports content get a node and are recursed into; the
		/// others stay out of the tree, so neither batch action can delete them.
		/// </summary>
		private void ChildCatalogs(TreeNode node, RaldaZa.QD2013.Model.GcCatalog catalog)
		{
			XmlElement []clist = MyXml.GetChildElements(catalog.Element);
			if(clist != null)
			{
				RaldaZa.QD2013.Model.GcCatalog [] catalogs = new RaldaZa.QD2013.Model.GcCatalog[clist.Length];
				for(int i=0; i < clist.Length; i++)
				{
                    XmlElement xoj = clist[i];
                    catalogs[i] = documentWorkspace.PricingMode().CatalogOf(xoj);
                    if (catalogs[i].ExistsContent())
                    {
                        TreeNode childNode = new TreeNode(xoj.GetAttribute("name"));
                        NodeData childData = new NodeData();
                        childData.Catalog = catalogs[i];
                        childNode.Tag = childData;
                        childNode.ImageIndex = 1;

                        node.Nodes.Add(childNode);
                        ChildCatalogs(childNode, catalogs[i]);
                    }
				}
				node.ExpandAll();
				RefushNodeImg(node);
			}
		}


		/// <summary>
		/// Promotes a node to selected with image 1 and state 1 when any child already shows state
		/// 1 or 2, clearing ckstate only if its image was not yet 1.
		/// </summary>
		private void RefushNodeImg(TreeNode node)
		{
            NodeData nodedata = (NodeData)node.Tag;
            if (nodedata != null )
			{
				bool existsChild = false;
				foreach(TreeNode child in node.Nodes)
				{
					if (child.StateImageIndex ==1 || child.StateImageIndex==2)
					{
						existsChild = true;
						break;
					}
				}
				if (!existsChild)return;
                
                nodedata.SelectCatalog = true;
			    RaldaZa.QD2013.Model.GcCatalog catalog = nodedata.Catalog;
				if(node.ImageIndex!=1){
					node.ImageIndex=1;
					catalog.Element.RemoveAttribute("ckstate");
					documentWorkspace.Invalidated(catalog,catalog.Element,null);
				}
				node.StateImageIndex = 1;
			}
		}

		/// <summary>
		/// Tag object on every tree node; the check handlers and the pruning code cast Tag to it to
		/// reach the catalog's XML element.
		/// </summary>
		private class NodeData
		{

            private RaldaZa.QD2013.Model.GcCatalog catalog;
            public RaldaZa.QD2013.Model.GcCatalog Catalog
            {
                get { return catalog; }
                set { catalog = value; }
            }

            private bool selectCatalog;
            //用来标识，这个对象是被选择的
            //如果这个对象不被选择，那么他的所有子目录都不能插入目录
            public bool SelectCatalog
            {
                get { return selectCatalog; }
                set { selectCatalog = value; }
            }
        }

		/// <summary>
		/// A node is kept when it is flagged selected, checked, or in state 1 or 2; any other node
		/// is detached from its parent element, reported through Invalidated and removed from the
		/// tree with its subtree.
		/// </summary>
		private void RebuildCatalog(TreeNodeCollection nodes)
		{
            Action<TreeNodeCollection> DelCatalogTo = delegate(TreeNodeCollection treeNodes)
            {
                for(int i=0; i < treeNodes.Count; i++)
                {
                    if (treeNodes[i].StateImageIndex == 0)
                    {
                        XmlElement del = ((NodeData)(treeNodes[i].Tag)).Catalog.Element;
                        del.ParentNode.RemoveChild(del);
                        // Decrementing i re-reads the same index, which now holds the next
                        // sibling: with children A(0), B(0), C(1), A goes at i=0, B shifts to 0
                        // and goes, C stays.
                        treeNodes.Remove(treeNodes[i--]);
                    }
                }
            };
			// Loops over a copy because the else branch removes nodes from this collection during
			// the loop.
			foreach(TreeNode treeNode in new ArrayList(nodes))
			{

                NodeData nodedata = (NodeData)treeNode.Tag;
                if (nodedata.SelectCatalog == true || treeNode.Checked || treeNode.StateImageIndex == 1 || treeNode.StateImageIndex == 2)
                {
                    //处理管理费,利润,总价措施项目
                    if (treeNode.StateImageIndex == 2)
                    {
                        XmlElement ele = ((RaldaZa.QD2013.Model.GcCatalog)nodedata.Catalog).Element;
                        // Example: a mixed node whose element has 沿用类别="%" and no 单价 ends with
                        // 工程量="1" and no 沿用类别; any other element is left unchanged.
                        if (ele.GetAttribute("沿用类别") == "%" && string.IsNullOrEmpty(ele.GetAttribute("单价")))
                        {
                            ele.SetAttribute("工程量", "1");
                            ele.RemoveAttribute("沿用类别");
                        }
                    }
                    // Children are pruned first, then any child still in state 0 is deleted, even
                    // one the test above kept for being checked or selected.
                    RebuildCatalog(treeNode.Nodes);
                    DelCatalogTo(treeNode.Nodes);
                }
                else
                {
                    RaldaZa.QD2013.Model.GcCatalog catalog = nodedata.Catalog;
                    XmlElement cele = catalog.Element;
                    XmlElement delCatalog = (XmlElement)cele.ParentNode.RemoveChild(cele);
                    delCatalog.SetAttribute("ckstate", cele.GetAttribute("ckstate"));
                    documentWorkspace.Invalidated(catalog, delCatalog, null);
                    treeNode.Nodes.Clear();
                    tvCatalog.Nodes.Remove(treeNode);
                }
				


			}
		}
		

		private void btnSet_Click(object sender, System.EventArgs e)
		{
			if(RaldaZa.QD2013.WorkSpace.工程目录.Modal.IfConfirm("批量设置标准目录要删除所有未选中的目录，以及目录的清理项目，如果结果不满意，可以用 CTRL-Z 撤消操作。\r\n\r\n 要进行批量设置吗?", tvCatalog) != DialogResult.Yes)
				return;
			
			// The memento is created and registered with the pricing mode before anything is
			// removed; its state is read only after pruning and saving.
			IHistoryMemento target = CreateHistoryMemento(documentWorkspace);
			if (tvCatalog.Nodes.Count >0)
			{
				RebuildCatalog(tvCatalog.Nodes[0].Nodes);
			}
			this.tvCatalog.Visible = false;
			this.Close();
			documentWorkspace.SaveCatalog();
			documentWorkspace.UpdateWorkSpace(target.GetState());
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void tvCatalog_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// 更新被查核节点的所有子节点与它查核状态一致
			TreeNode curNode = e.Node;
			if(curNode.Checked == true)
			{
				// Setting Checked on descendants raises AfterCheck again for each of them, so this
				// handler and CheckParentNode also run for every changed child.
				CheckAllChildNodes(curNode, true);
				curNode.ImageIndex = 1;
			}
			else
			{
				CheckAllChildNodes(curNode, false);
				curNode.ImageIndex = 0;
				NodeData nodedata = (NodeData)curNode.Tag;
				if (nodedata != null)
					nodedata.Catalog.ExistsContent();
			}
			CheckParentNode(curNode);
		}

		private void CheckAllChildNodes(TreeNode pn, bool IsChecked)
		{
			if(pn != null)
			{
				foreach(TreeNode node in pn.Nodes)
				{
					if(node != null)
					{
						node.Checked = IsChecked;
						node.ImageIndex = (IsChecked==true)?1:0;
						if (IsChecked == false)
						{
							NodeData nodedata = (NodeData)node.Tag;
                            RaldaZa.QD2013.Model.GcCatalog catalog = nodedata.Catalog;
							catalog.ExistsContent();
						}
						CheckAllChildNodes(node, IsChecked);
					}
				}
			}
		}

		private void CheckParentNode(TreeNode curNode)
		{
			if(curNode.Parent == null)
			{
				// 已是根节点
				return;
			}
			// 检查当前节点的父节点所有子节点状态
			TreeNode pn = curNode.Parent;
			// Example: children checked, checked, and unchecked in state 0 set both flags, so the
			// parent gets state 2 and ckstate="checked"; three checked children give state 1
			// instead.
			bool hasUnckNode = false;
			bool hasckNode = false;
			foreach(TreeNode node in pn.Nodes)
			{
				// A child with StateImageIndex 2 counts as ticked even when its box is clear.
				if(node.Checked == false && node.StateImageIndex!=2)        //有一个未选中的节点
				{
					hasUnckNode = true;
				}else
					hasckNode=true;
			}
			
			// 如果当前节点的父节点所有子节点都被选中，则选中其父节点，否则父节点不被选中
			if(hasUnckNode == false)
			{
				pn.StateImageIndex = 1;
				if(pn.ImageIndex != 1){
					pn.ImageIndex = 1;
					NodeData nodedata = (NodeData)pn.Tag;
					if (nodedata != null)
					{
						nodedata.Catalog.Element.RemoveAttribute("ckstate");
						documentWorkspace.Invalidated(nodedata.Catalog,nodedata.Catalog.Element,null);
					}
				}
                
			}else
			{
				// Any unticked child resets the parent's image to 0; ckstate is rewritten on every
				// call for state 2, but removed only when the state changes to 0.
				pn.ImageIndex = 0;
				if(hasckNode == true)
				{
					pn.StateImageIndex = 2;
					NodeData nodedata = (NodeData)pn.Tag;
					if (nodedata != null)
					{
						nodedata.Catalog.Element.SetAttribute("ckstate","checked"); 
						documentWorkspace.Invalidated(nodedata.Catalog,nodedata.Catalog.Element,null);
					}
				}else if(pn.StateImageIndex !=0){
					pn.StateImageIndex = 0;
					NodeData nodedata = (NodeData)pn.Tag;
					if (nodedata != null)
					{
						nodedata.Catalog.Element.RemoveAttribute("ckstate");
						documentWorkspace.Invalidated(nodedata.Catalog,nodedata.Catalog.Element,null);
					}
				}
			}
			CheckParentNode(curNode.Parent);
		}

		private void btnCheckAllEmpty_Click(object sender, System.EventArgs e)
		{
			if(RaldaZa.QD2013.WorkSpace.工程目录.Modal.IfConfirm("批量设置清空所有的目录要删除所有目录的清理项目，如果结果不满意，可以用 CTRL-Z 撤消操作。\r\n\r\n 要进行批量设置吗?", tvCatalog) != DialogResult.Yes)
				return;
			
			IHistoryMemento target = CreateHistoryMemento(documentWorkspace);
			if (tvCatalog.Nodes.Count >0)
			{
				CheckAllEmptyCatalog(tvCatalog.Nodes[0].Nodes);
			}
			this.tvCatalog.Visible = false;
			this.Close();
			documentWorkspace.SaveCatalog();
			documentWorkspace.UpdateWorkSpace(target.GetState());
		}

		/// <summary>
		/// Works bottom-up and deletes from the XML and the tree every child in state 0 or 2,
		/// keeping the rest; the nodes passed in, the root's direct children, are never removed
		/// here.
		/// </summary>
		private void CheckAllEmptyCatalog(TreeNodeCollection nodes)
		{
            Action<TreeNodeCollection> DelCatalogTo = delegate(TreeNodeCollection treeNodes)
            {
                for (int i = 0; i < treeNodes.Count; i++)
                {
                    if (treeNodes[i].StateImageIndex == 0 || treeNodes[i].StateImageIndex == 2)
                    {
                        XmlElement del = ((NodeData)(treeNodes[i].Tag)).Catalog.Element;
                        del.ParentNode.RemoveChild(del);
                        treeNodes.Remove(treeNodes[i--]);
                    }
                }
            }; 
			foreach(TreeNode treeNode in nodes)
			{
                CheckAllEmptyCatalog(treeNode.Nodes);
                DelCatalogTo(treeNode.Nodes);
			}
		}
		
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchSetCsForm));
            this.tvCatalog = new System.Windows.Forms.TreeView();
            this.imgList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnSet = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCheckAllEmpty = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tvCatalog
            // 
            this.tvCatalog.CheckBoxes = true;
            this.tvCatalog.Dock = System.Windows.Forms.DockStyle.Top;
            this.tvCatalog.ImageIndex = 0;
            this.tvCatalog.ImageList = this.imgList1;
            this.tvCatalog.ItemHeight = 23;
            this.tvCatalog.Location = new System.Drawing.Point(0, 0);
            this.tvCatalog.Name = "tvCatalog";
            this.tvCatalog.SelectedImageIndex = 0;
            this.tvCatalog.Size = new System.Drawing.Size(299, 437);
            this.tvCatalog.TabIndex = 4;
            this.tvCatalog.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvCatalog_AfterCheck);
            // 
            // imgList1
            // 
            this.imgList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList1.ImageStream")));
            this.imgList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList1.Images.SetKeyName(0, "");
            this.imgList1.Images.SetKeyName(1, "");
            this.imgList1.Images.SetKeyName(2, "cc.ico");
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(16, 448);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(90, 24);
            this.btnSet.TabIndex = 5;
            this.btnSet.Text = "批量删除目录";
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(209, 448);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 24);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取 消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheckAllEmpty
            // 
            this.btnCheckAllEmpty.Location = new System.Drawing.Point(107, 448);
            this.btnCheckAllEmpty.Name = "btnCheckAllEmpty";
            this.btnCheckAllEmpty.Size = new System.Drawing.Size(90, 24);
            this.btnCheckAllEmpty.TabIndex = 7;
            this.btnCheckAllEmpty.Text = "批量清空目录";
            this.btnCheckAllEmpty.Click += new System.EventHandler(this.btnCheckAllEmpty_Click);
            // 
            // BatchSetCsForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(299, 484);
            this.Controls.Add(this.btnCheckAllEmpty);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.tvCatalog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchSetCsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量设置标准目录";
            this.ResumeLayout(false);

        }
		#endregion

        private IHistoryMemento CreateHistoryMemento(IDocumentWorkspace w)
        {
            // Picks myCatalog elements and 清单项目 elements whose 费用类别 is "clearitem"; the three
            // further lambdas passed to 撤销删除目录 accept every argument.
            Func<XmlElement, bool> select = delegate(XmlElement element)
            {
                return
                    element.Name == "myCatalog"
                    || (element.Name == "清单项目" && element.GetAttribute("费用类别") == "clearitem");
            };
            IHistoryMemento memento = new 撤销删除目录(w.PricingMode().Catalogs, select, 宋体 => true, 材料 => true, 机械 => true);
            w.PricingMode().AddHistoryMemento(memento);
            return memento;
        }
	}
}
