/*
 * A navigation view that pairs a class tree with a DevExpress ration list, shows detail for the
 * focused ration and passes a picked one to the host. Init clears everything, finds the project
 * matching the four current context codes and builds a RationNavigationManager from it. FillDetail
 * asks that manager for a TreeNodeData list, keeps it in treeList, and copies the first entry
 * matching the focused node's order code into dtDeTail. A double-click runs InvokeDataAction,
 * which queries the manager again and raises the base class's data handler or its next-item
 * handler. Each list node's Tag is read as a WinForms TreeNode.
 */
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Entity;
using RaldaZa.QD2013.TemplateCenter;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.BaseNavigation
{
	public partial class AdditionalRationsFrm : RaldaZa.QD2013.BaseNavigation.BaseNavigationViewFrom, ICustomRationNavigation, IBaseDataNavigation, System.IDisposable
	{
		/// <summary>
		/// One row per class node, with the node's Tag text as Code and its text as Name.
		/// </summary>
		private System.Data.DataTable dtClass;

		/// <summary>
		/// Detail rows for the focused ration; the constructor fixes its columns, and FillDetail
		/// fills only some of them, leaving the rest DBNull.
		/// </summary>
		private System.Data.DataTable dtDeTail;

		/// <summary>
		/// Lookup table for the work-content text; RefreshGZNR does nothing while it is null.
		/// </summary>
		private System.Data.DataTable dtAllData;

		/// <summary>
		/// Loaded by FillDetail and reused while it holds the requested code. UnInit resets it, so
		/// a later Init loads it again.
		/// </summary>
		private System.Collections.Generic.List<RaldaZa.QD2013.Data.Common.Utils.TreeNodeData> treeList;

		/// <summary>
		/// Null until Init finds a project that matches all four current codes. InvokeDataAction
		/// uses it without a null check.
		/// </summary>
		private RaldaZa.QD2013.DataProcess.RationNavigationManager operate;

		/// <summary>
		/// True only while the search box has focus, set by its Enter and Leave handlers, so text
		/// put into the box at other times starts no search.
		/// </summary>
		private bool _canFind;

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.TextBox txtSearch;

		private System.Windows.Forms.TreeView tvClass;

		private System.Windows.Forms.SplitContainer splitContainer1;

		private System.Windows.Forms.SplitContainer splitContainer2;

		private DevExpress.XtraTreeList.TreeList tlRation;

		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;

		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;

		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;

		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;

		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;

		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;

		private InvokeDataActionKindPanle pnlAddKind;

		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBind1;

		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBind2;

		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBind3;

		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBind6;

		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBind4;

		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBind5;

		private System.Windows.Forms.Label lbWorkContent;

		private System.Windows.Forms.TextBox tbWorkContent;

		public AdditionalRationsFrm()
		{
			// InitializeComponent must run first, since UnInit and the handlers use the controls
			// it creates; the two tables are built here once and afterwards only cleared.
			this.InitializeComponent();
			this.dtClass = new System.Data.DataTable();
			this.dtClass.Columns.Add(new System.Data.DataColumn("Code", typeof(string)));
			this.dtClass.Columns.Add(new System.Data.DataColumn("Name", typeof(string)));
			this.dtDeTail = new System.Data.DataTable();
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("FY", typeof(string)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("GCLBId", typeof(int)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("Code", typeof(string)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("Name", typeof(string)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("Unit", typeof(string)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("BasePrice", typeof(double)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("Price", typeof(double)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("IsMore", typeof(string)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("TaxRate", typeof(string)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("RefPrice", typeof(double)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("CostPrice", typeof(double)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("Source", typeof(string)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("NeedPrevFy", typeof(string)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("YearDate", typeof(string)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("AdditionXS", typeof(string)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("IsDefault", typeof(string)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("FYName", typeof(string)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("TotalReview", typeof(double)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("FileHash", typeof(string)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("FilePath", typeof(string)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("FileUnit", typeof(string)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("FileSegment", typeof(string)));
			this.dtDeTail.Columns.Add(new System.Data.DataColumn("FilePage", typeof(string)));
		}

		/// <summary>
		/// Clears the tables and both trees and drops operate and treeList.
		/// </summary>
		private void UnInit()
		{
			if (this.dtClass != null)
			{
				this.dtClass.Clear();
			}
			if (this.dtDeTail != null)
			{
				this.dtDeTail.Clear();
			}
			this.tvClass.Nodes.Clear();
			this.tlRation.Nodes.Clear();
			this.tlRation.Appearance.FixedLine.BackColor = System.Drawing.Color.Empty;
			this.tlRation.Appearance.FixedLine.BackColor = System.Drawing.Color.Empty;
			this.tlRation.Appearance.FixedLine.BackColor = System.Drawing.Color.Empty;
			this.tlRation.Appearance.SelectedRow.Options.UseBackColor = false;
			this.tlRation.Appearance.SelectedRow.Options.UseBorderColor = false;
			// Dropping both makes Init rebuild the manager and FillDetail load a fresh list; if
			// Init then finds no project, operate stays null and FillDetail leaves the detail
			// empty.
			this.operate = null;
			this.treeList = null;
		}

		public override void Init()
		{
			// Reset comes first, so nothing from the previous project survives a failed lookup
			// below.
			this.UnInit();
			this.pnlAddKind.Setting();
			// Takes the first project whose project, step, subject and total codes all equal the
			// context's; when none match, currentEntity is null.
			ProjectManagerEntity currentEntity = RaldaZa.QD2013.DataProcess.BaseDataProcesser.AllProjects.FirstOrDefault((ProjectManagerEntity f) => f.ProjectCode == ProjectDataContext.CurrentProjectCode && f.StepCode == ProjectDataContext.CurrentStepCode && f.SubjectCode == ProjectDataContext.CurrentSubjectCode && f.TotalCode == ProjectDataContext.CurrentTotalCode);
			if (currentEntity != null)
			{
				this.operate = new RaldaZa.QD2013.DataProcess.RationNavigationManager(currentEntity.ProjectMes);
			}
			this.GengergalClassData();
		}

		private void GengergalClassData()
		{
			// Adds one dtClass row per top-level node; each node's Tag must be non-null, since
			// ToString is called on it.
			foreach (object obj in this.tvClass.Nodes)
			{
				TreeNode item = (TreeNode)obj;
				this.dtClass.Rows.Add(new object[]
				{
					item.Tag.ToString(),
					item.Text
				});
			}
			this.tvClass.ExpandAll();
			if (this.tvClass.Nodes.Count > 0)
			{
				this.tvClass.SelectedNode = this.tvClass.Nodes[0];
			}
		}

		private void GengeralClass(System.Windows.Forms.TreeNodeCollection nds)
		{
			// Depth first, parent before children: for a root A with children A1 and A2, rows go
			// A, A1, A2.
			foreach (TreeNode nd in nds)
			{
				dtClass.Rows.Add(nd.Tag.ToString(), nd.Text);
				if (nd.Nodes.Count > 0)
				{
					GengeralClass(nd.Nodes);
				}
			}
		}

		public void RefreshView(bool isOnlyRepaint = false)
		{
			if (this.tlRation.FocusedNode != null && this.dtDeTail != null)
			{
				// Direct cast: the focused node's Tag must be a TreeNode, or this throws
				// InvalidCastException.
				TreeNode tag = (TreeNode)this.tlRation.FocusedNode.Tag;
				this.FillDetail(tag);
			}
		}

		public void RefreshData()
		{
			this.dtDeTail.Clear();
			if (this.tlRation.FocusedNode != null)
			{
				TreeNode tag = (TreeNode)this.tlRation.FocusedNode.Tag;
				this.FillDetail(tag);
			}
		}

		private void FillDetail(System.Windows.Forms.TreeNode tn)
		{
			// Rows are cleared before the early return below, so without a manager the detail ends
			// up empty.
			this.dtDeTail.Rows.Clear();
			// The list is reused only when it already holds an entry for this node's order code.
			// Example: after a load for code 0101, focusing 0101 again reuses it, while 0102, if
			// absent, triggers a new load that replaces the whole list.
			if (this.treeList == null || !this.treeList.Any((RaldaZa.QD2013.Data.Common.Utils.TreeNodeData f) => f.OrderCode == tn.Tag.ToString()))
			{
				if (this.operate == null)
				{
					return;
				}
				// The specialty type and the node's order code shape the load, which later calls
				// reuse while it holds their code.
				PmRationcl pmCls = taurus.plum.Reflection.EntitySingleFactory<PmRationcl>.Instance.CreateObject();
				pmCls.Specialtytype = "ABCD";
				PmRationDeatil pmrd = taurus.plum.Reflection.EntitySingleFactory<PmRationDeatil>.Instance.CreateObject();
				pmrd.OrderCode = tn.Tag.ToString();
				this.treeList = this.operate.GetPmListingInfoTree(pmCls, pmrd);
			}
			// Only the first entry with a matching order code becomes a row, because the loop
			// breaks, so the detail holds at most one row.
			using (System.Collections.Generic.List<RaldaZa.QD2013.Data.Common.Utils.TreeNodeData>.Enumerator enumerator = this.treeList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					RaldaZa.QD2013.Data.Common.Utils.TreeNodeData item = enumerator.Current;
					if (item.OrderCode == tn.Tag.ToString())
					{
						System.Data.DataRow newDr = this.dtDeTail.NewRow();
						newDr["FY"] = "增加费一";
						// The entity is read through dynamic, so Code, Name, Unit, BasePrice and
						// Price are bound at run time and a missing member throws
						// RuntimeBinderException.
						dynamic ent = item.Entity;
						newDr["Code"] = ent.Code;
						newDr["Name"] = ent.Name;
						newDr["Unit"] = ent.Unit;
						newDr["BasePrice"] = ent.BasePrice;
						newDr["Price"] = ent.Price;
						newDr["FYName"] = item.Parent.Name;
						this.dtDeTail.Rows.Add(newDr);
						break;
					}
				}
			}
		}

		private void tvClass_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
		}

		private void tvClass_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
		}

		/// <summary>
		/// Leaving the class tree reloads the detail for the ration list's focused node.
		/// </summary>
		private void tvClass_Leave(object sender, System.EventArgs e)
		{
			this.RefreshData();
		}

		private void tlRation_CustomDrawNodeIndicator(object sender, DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventArgs e)
		{
			// Only root rows get their indicator drawn in the selected state.
			if (e.Node.Level == 0)
			{
				e.ObjectArgs.State = DevExpress.Utils.Drawing.ObjectState.Selected;
			}
		}

		private void InvokeDataAction()
		{
			try
			{
				if (this.tlRation.FocusedNode != null)
				{
					if (RaldaZa.QD2013.QDCommon.InvokeDataObj.IsInvokeData)
					{
						// The order code comes from the focused node's column named by
						// StringDecoder.Decode(122530); the class argument is null, the list
						// carries one fixed id, and the Jfxs kind follows
						// ProjectDataContext.UsingJfxsId.
						System.Collections.Generic.IEnumerable<TreeNodeData> list = operate.GetPmListingList((RaldaZa.QD2013.Entity.PmRationcl)null, new RaldaZa.QD2013.Entity.PmRationDeatil
						{
							OrderCode = tlRation.FocusedNode[StringDecoder.Decode(122530)].ToString()
						}, new System.Collections.Generic.List<string>
						{
							"85DD719FDDC14720AFA8AC84746FA0D2"
						}, ProjectDataContext.UsingJfxsId ? UseJfxsKind.UseJfxs : UseJfxsKind.No);
						// BaseNavigationViewFrom.InvokeDataHandler forwards the wrapped list only
						// when OnInvokeDataHandler is set.
						base.InvokeDataHandler(this, new RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj>(new RaldaZa.QD2013.QDCommon.InvokeDataObj(list, 1)));
					}
					else
					{
						// InvokeNextQdHandler calls OnNextQdHandler, if set, with null event args.
						base.InvokeNextQdHandler(this, new System.EventArgs());
					}
				}
			}
			catch (System.Exception ex)
			{
				// Any exception from the query or the handlers ends here as an alert, so it does
				// not leave the double-click handler.
				PromptBox.Alert(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void tlRation_DoubleClick(object sender, System.EventArgs e)
		{
			this.InvokeDataAction();
		}

		private void tlRation_CustomDrawColumnHeader(object sender, DevExpress.XtraTreeList.CustomDrawColumnHeaderEventArgs e)
		{
			if (e.Caption == "市场价明细")
			{
				// The fill is one pixel wider and four taller than the header bounds and covers
				// what DrawObject just painted; Handled stops the list drawing the header again.
				System.Drawing.Rectangle v = new System.Drawing.Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width + 1, e.Bounds.Height + 4);
				e.Painter.DrawObject(e.ObjectArgs);
				e.Graphics.FillRectangle(System.Drawing.SystemBrushes.ButtonFace, v);
				e.Graphics.DrawLine(System.Drawing.SystemPens.ControlDark, v.X, v.Y, v.Right, v.Y);
				e.Graphics.DrawLine(System.Drawing.SystemPens.ControlDark, v.X, v.Y, v.Right, v.Y);
				e.Handled = true;
			}
		}

		private void AdditionalRationsFrm_Load(object sender, System.EventArgs e)
		{
		}

		private void MouseEventHandler(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		public void SetFontSize(int size)
		{
			// The painted row font supplies the family; when there is none, nothing changes.
			System.Drawing.Font fontOld = this.tlRation.ViewInfo.PaintAppearance.Row.Font;
			if (fontOld != null)
			{
				// size is taken in points in the old family; the old font's style is not carried
				// over.
				System.Drawing.Font fontNew = new System.Drawing.Font(fontOld.FontFamily.Name, size);
				this.tlRation.Appearance.Row.Font = fontNew;
				this.tlRation.PaintStyleName = "WindowsXP";
				this.tlRation.RefreshDataSource();
			}
		}

		private void txtSearch_TextChanged(object sender, System.EventArgs e)
		{
			if (this._canFind && this.tlRation.FocusedNode != null)
			{
				string strWhere = this.txtSearch.Text;
				// The as cast turns a Tag that is not a TreeNode into null, and FindWorkNode then
				// returns null.
				TreeNode parentNode = this.tlRation.FocusedNode.Tag as TreeNode;
				TreeNode v = RaldaZa.QD2013.BaseNavigation.AdditionalRationsFrm.FindWorkNode(parentNode, strWhere);
				if (v != null)
				{
					// The list node is matched by reference to the found TreeNode in its Tag;
					// focusing it raises FocusedNodeChanged, which refreshes the work content.
					TreeListNode tn = this.tlRation.FindNode((TreeListNode n) => n.Tag == v);
					this.tlRation.SelectNode(tn);
					this.tlRation.FocusedNode = tn;
				}
			}
		}

		private void txtSearch_Enter(object sender, System.EventArgs e)
		{
			this._canFind = true;
		}

		private void txtSearch_Leave(object sender, System.EventArgs e)
		{
			this._canFind = false;
		}

		private void tlRation_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
		{
			this.RefreshGZNR();
		}

		private void RefreshGZNR()
		{
			// Without a focused node or dtAllData, or when no row matches, the text is left as it
			// was.
			if (this.tlRation.FocusedNode != null && this.dtAllData != null)
			{
				string strWhere = this.tlRation.FocusedNode[StringDecoder.Decode(122530)].ToString();
				// Single quotes are doubled so the value stays one filter literal: O'Neil becomes
				// Code='O''Neil'.
				DataRow[] drarr = this.dtAllData.Select("Code='" + strWhere.Replace("'", "''") + "'");
				if (drarr.Length > 0)
				{
					DataRow dr = drarr[0];
					this.tbWorkContent.Text = dr["WorkContent"].ToString();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Puts the class tree, with the search box below it, on the left and the ration list on
		/// the right; the lower pane holding the kind panel and work content starts collapsed. The
		/// list builds its hierarchy from Code and ParentCode, each band holds one column, and the
		/// last band is fixed to the right.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.tvClass = new System.Windows.Forms.TreeView();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.tlRation = new DevExpress.XtraTreeList.TreeList();
			this.treeListBind1 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListBind2 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListBind3 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListBind6 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListBind4 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListBind5 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.pnlAddKind = new RaldaZa.QD2013.BaseNavigation.InvokeDataActionKindPanle();
			this.lbWorkContent = new System.Windows.Forms.Label();
			this.tbWorkContent = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)this.splitContainer1).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.splitContainer2).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.tlRation).BeginInit();
			base.SuspendLayout();
			this.txtSearch.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.txtSearch.Location = new System.Drawing.Point(0, 633);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(219, 21);
			this.txtSearch.TabIndex = 20;
			this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
			this.txtSearch.Enter += new System.EventHandler(this.txtSearch_Enter);
			this.txtSearch.Leave += new System.EventHandler(this.txtSearch_Leave);
			this.tvClass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tvClass.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvClass.Font = new System.Drawing.Font("宋体", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.tvClass.ImageIndex = 0;
			this.tvClass.Location = new System.Drawing.Point(0, 0);
			this.tvClass.Name = "tvClass";
			this.tvClass.SelectedImageIndex = 0;
			this.tvClass.Size = new System.Drawing.Size(219, 633);
			this.tvClass.TabIndex = 16;
			this.tvClass.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvClass_BeforeSelect);
			this.tvClass.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvClass_AfterSelect);
			this.tvClass.Leave += new System.EventHandler(this.tvClass_Leave);
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.txtSearch);
			this.splitContainer1.Panel1.Controls.Add(this.tvClass);
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			this.splitContainer1.Size = new System.Drawing.Size(852, 654);
			this.splitContainer1.SplitterDistance = 219;
			this.splitContainer1.TabIndex = 30;
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer2.Panel1.Controls.Add(this.tlRation);
			this.splitContainer2.Panel2.Controls.Add(this.pnlAddKind);
			this.splitContainer2.Panel2.Controls.Add(this.lbWorkContent);
			this.splitContainer2.Panel2.Controls.Add(this.tbWorkContent);
			this.splitContainer2.Panel2Collapsed = true;
			this.splitContainer2.Size = new System.Drawing.Size(629, 654);
			this.splitContainer2.SplitterDistance = 422;
			this.splitContainer2.TabIndex = 23;
			this.tlRation.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.tlRation.BandPanelRowHeight = 25;
			this.tlRation.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[]
			{
				this.treeListBind1,
				this.treeListBind2,
				this.treeListBind3,
				this.treeListBind6,
				this.treeListBind4,
				this.treeListBind5
			});
			this.tlRation.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[]
			{
				this.treeListColumn1,
				this.treeListColumn2,
				this.treeListColumn3,
				this.treeListColumn6,
				this.treeListColumn4,
				this.treeListColumn5
			});
			this.tlRation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlRation.Font = new System.Drawing.Font("宋体", 10.5f);
			this.tlRation.KeyFieldName = "Code";
			this.tlRation.Location = new System.Drawing.Point(0, 0);
			this.tlRation.LookAndFeel.SkinName = "Money Twins";
			this.tlRation.LookAndFeel.UseDefaultLookAndFeel = false;
			this.tlRation.Name = "tlRation";
			this.tlRation.OptionsBehavior.AllowRecursiveNodeChecking = true;
			this.tlRation.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
			this.tlRation.ParentFieldName = "ParentCode";
			this.tlRation.PaintStyleName = "Flat";
			this.tlRation.Size = new System.Drawing.Size(629, 654);
			this.tlRation.TabIndex = 22;
			this.tlRation.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler(this.tlRation_CustomDrawNodeIndicator);
			this.tlRation.DoubleClick += new System.EventHandler(this.tlRation_DoubleClick);
			this.tlRation.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tlRation_FocusedNodeChanged);
			this.tlRation.CustomDrawColumnHeader += new DevExpress.XtraTreeList.CustomDrawColumnHeaderEventHandler(this.tlRation_CustomDrawColumnHeader);
			this.treeListBind1.Caption = "添加费用类上级";
			this.treeListBind1.Columns.Add(this.treeListColumn1);
			this.treeListBind1.Name = "treeListBind1";
			this.treeListBind1.VisibleIndex = 0;
			this.treeListBind1.Width = 69;
			this.treeListColumn1.AppearanceHeader.Font = new System.Drawing.Font("宋体", 10.5f);
			this.treeListColumn1.AppearanceHeader.Options.UseFont = true;
			this.treeListColumn1.Caption = "名称";
			this.treeListColumn1.FieldName = "ParentID";
			this.treeListColumn1.Name = "treeListColumn1";
			this.treeListColumn1.OptionsColumn.ReadOnly = true;
			this.treeListColumn1.Visible = true;
			this.treeListColumn1.VisibleIndex = 0;
			this.treeListColumn1.Width = 69;
			this.treeListBind2.Caption = "北京市/2019年市场价";
			this.treeListBind2.Columns.Add(this.treeListColumn2);
			this.treeListBind2.Name = "treeListBind2";
			this.treeListBind2.VisibleIndex = 1;
			this.treeListColumn2.AppearanceHeader.Font = new System.Drawing.Font("宋体", 10.5f, System.Drawing.FontStyle.Bold);
			this.treeListColumn2.AppearanceHeader.Options.UseFont = true;
			this.treeListColumn2.AppearanceHeader.Options.UseTextOptions = true;
			this.treeListColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.treeListColumn2.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.treeListColumn2.Caption = "名称";
			this.treeListColumn2.FieldName = "Name";
			this.treeListColumn2.Name = "treeListColumn2";
			this.treeListColumn2.OptionsColumn.ReadOnly = true;
			this.treeListColumn2.Visible = true;
			this.treeListColumn2.VisibleIndex = 0;
			this.treeListColumn2.Width = 163;
			this.treeListBind3.Caption = "单位";
			this.treeListBind3.Columns.Add(this.treeListColumn3);
			this.treeListBind3.Name = "treeListBind3";
			this.treeListBind3.VisibleIndex = 2;
			this.treeListBind3.Width = 51;
			this.treeListColumn3.AppearanceHeader.Font = new System.Drawing.Font("宋体", 10.5f, System.Drawing.FontStyle.Bold);
			this.treeListColumn3.AppearanceHeader.Options.UseFont = true;
			this.treeListColumn3.AppearanceHeader.Options.UseTextOptions = true;
			this.treeListColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.treeListColumn3.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.treeListColumn3.Caption = "单位";
			this.treeListColumn3.FieldName = "Unit";
			this.treeListColumn3.Name = "treeListColumn3";
			this.treeListColumn3.OptionsColumn.ReadOnly = true;
			this.treeListColumn3.Visible = true;
			this.treeListColumn3.VisibleIndex = 0;
			this.treeListColumn3.Width = 51;
			this.treeListBind6.Caption = "预算价";
			this.treeListBind6.Columns.Add(this.treeListColumn6);
			this.treeListBind6.Name = "treeListBind6";
			this.treeListBind6.VisibleIndex = 3;
			this.treeListBind6.Width = 83;
			this.treeListColumn6.AppearanceHeader.Font = new System.Drawing.Font("宋体", 10.5f, System.Drawing.FontStyle.Bold);
			this.treeListColumn6.AppearanceHeader.Options.UseFont = true;
			this.treeListColumn6.AppearanceHeader.Options.UseTextOptions = true;
			this.treeListColumn6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.treeListColumn6.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.treeListColumn6.Caption = "预算价";
			this.treeListColumn6.FieldName = "BasePrice";
			this.treeListColumn6.Name = "treeListColumn6";
			this.treeListColumn6.OptionsColumn.ReadOnly = true;
			this.treeListColumn6.Visible = true;
			this.treeListColumn6.VisibleIndex = 0;
			this.treeListColumn6.Width = 83;
			this.treeListBind4.Caption = "市场价";
			this.treeListBind4.Columns.Add(this.treeListColumn4);
			this.treeListBind4.Name = "treeListBind4";
			this.treeListBind4.VisibleIndex = 4;
			this.treeListBind4.Width = 84;
			this.treeListColumn4.AppearanceHeader.Font = new System.Drawing.Font("宋体", 10.5f, System.Drawing.FontStyle.Bold);
			this.treeListColumn4.AppearanceHeader.Options.UseFont = true;
			this.treeListColumn4.AppearanceHeader.Options.UseTextOptions = true;
			this.treeListColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.treeListColumn4.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.treeListColumn4.Caption = "市场价";
			this.treeListColumn4.FieldName = "Price";
			this.treeListColumn4.Name = "treeListColumn4";
			this.treeListColumn4.OptionsColumn.ReadOnly = true;
			this.treeListColumn4.Visible = true;
			this.treeListColumn4.VisibleIndex = 0;
			this.treeListColumn4.Width = 92;
			this.treeListBind5.Caption = "市场价明细";
			this.treeListBind5.Columns.Add(this.treeListColumn5);
			this.treeListBind5.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Right;
			this.treeListBind5.Name = "treeListBind5";
			this.treeListBind5.VisibleIndex = 5;
			this.treeListBind5.Width = 100;
			this.treeListColumn5.AppearanceHeader.Font = new System.Drawing.Font("宋体", 10.5f, System.Drawing.FontStyle.Bold);
			this.treeListColumn5.AppearanceHeader.Options.UseFont = true;
			this.treeListColumn5.AppearanceHeader.Options.UseTextOptions = true;
			this.treeListColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.treeListColumn5.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.treeListColumn5.Caption = "明细";
			this.treeListColumn5.FieldName = "MarketPrice";
			this.treeListColumn5.Format.FormatType = DevExpress.Utils.FormatType.Custom;
			this.treeListColumn5.Name = "treeListColumn5";
			this.treeListColumn5.OptionsColumn.ReadOnly = true;
			this.treeListColumn5.Visible = true;
			this.treeListColumn5.VisibleIndex = 0;
			this.treeListColumn5.Width = 108;
			this.pnlAddKind.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.pnlAddKind.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlAddKind.Location = new System.Drawing.Point(0, 0);
			this.pnlAddKind.Name = "pnlAddKind";
			this.pnlAddKind.Size = new System.Drawing.Size(629, 25);
			this.pnlAddKind.TabIndex = 33;
			this.lbWorkContent.AutoSize = true;
			this.lbWorkContent.Font = new System.Drawing.Font("宋体", 10.5f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.lbWorkContent.Location = new System.Drawing.Point(9, 42);
			this.lbWorkContent.Name = "lbWorkContent";
			this.lbWorkContent.Size = new System.Drawing.Size(65, 14);
			this.lbWorkContent.TabIndex = 32;
			this.lbWorkContent.Text = "工作内容：";
			this.tbWorkContent.Font = new System.Drawing.Font("宋体", 10.5f);
			this.tbWorkContent.Location = new System.Drawing.Point(11, 58);
			this.tbWorkContent.Multiline = true;
			this.tbWorkContent.Name = "tbWorkContent";
			this.tbWorkContent.ReadOnly = true;
			this.tbWorkContent.Size = new System.Drawing.Size(593, 77);
			this.tbWorkContent.TabIndex = 31;
			base.Load += new System.EventHandler(this.AdditionalRationsFrm_Load);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			base.ClientSize = new System.Drawing.Size(852, 654);
			base.Controls.Add(this.splitContainer1);
			this.Font = new System.Drawing.Font("宋体", 9f);
			base.Name = "AdditionalRationsFrm";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "参考文件定额";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.splitContainer1).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.splitContainer2).EndInit();
			this.splitContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.tlRation).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// The first node below parentNode (depth first) whose text holds strWhere; null when none does
		/// or parentNode is null.
		/// </summary>
		private static TreeNode FindWorkNode(TreeNode parentNode, string strWhere)
		{
			if (parentNode == null)
			{
				return null;
			}
			foreach (TreeNode node in parentNode.Nodes)
			{
				// string.Contains is ordinal and case-sensitive, and an empty search string
				// matches, so clearing the box finds the first child.
				if (node.Text.Contains(strWhere))
				{
					return node;
				}
				TreeNode found = FindWorkNode(node, strWhere);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}
}
