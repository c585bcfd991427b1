/*
 * Navigation pane whose grid lists project element tables. It opens, rebinds or updates an
 * enterprise data view that matches each row's type. The static dictionary maps base node types to
 * view instances created once per process and shared by every instance of this form. Init fills
 * the grid, then enables selection handling, so row changes rebind the matching view. The button
 * shows the view for the current row. The change methods push a list code or item to the view for
 * the selected tree node, and resizing refits each root-level node's plugin UI to its node bounds.
 */
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.企业数据.Interface;
using RaldaZa.QD2013.QDCommon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    public partial class MemberNavigationFrm : BaseNavigationViewFrom, IMemberNavigation
    {
        private string _specialtyName;
        private bool _inited = false;
        public IDocumentWorkspace Workspace;
        /// <summary>
        /// Keys are base types matched with IsAssignableFrom, so a derived node type finds its
        /// view. The views are built when the class is first used.
        /// </summary>
        private static Dictionary<Type, IEnterpriseDataView> _dict =
            new Dictionary<Type, IEnterpriseDataView>()
        {
            { typeof(LaborTableNodeBase), new FrmLabourView(true) },
            { typeof(MaterialTableNodeBase), new FrmMaterialView(true) },
            { typeof(MachineTableNodeBase), new FrmMachineView(true) },
            { typeof(MatrControlNodeBase), new FrmMachinePriceTableView(true) },
        };
        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private Panel panel1;
        private Button btnLogin;
        private Panel panel2;
        private Label label1;
        private DataGridView dgvMenu;
        private DataGridViewTextBoxColumn colMenuXh;
        private DataGridViewTextBoxColumn colMenuName;

        public MemberNavigationFrm(IDocumentWorkspace documentWorkspace)
        {
            InitializeComponent();
            Workspace = documentWorkspace;
        }
        public string SpecialtyName
        {
            get
            {
                return _specialtyName;
            }
            set
            {
                _specialtyName = value;
            }
        }
        private void TreeInit()
        {
            // The grid is filled only for IsHenan6 projects, with only the element list entries
            // whose Code is "GCTZB".
            if (Workspace.XmInfo.IsHenan6)
            {
                dgvMenu.Columns[1].Width = 110;
                dgvMenu.Columns[1].HeaderText = "父分部名称";
                // Turning off AutoGenerateColumns before binding keeps only the columns defined on
                // the form.
                dgvMenu.AutoGenerateColumns = false;
                dgvMenu.DataSource = XmElementTreeProvider.GetElementList(XmElementType.EngineeringTable, true)
                    .Where(q => q.Code == "GCTZB").ToList();
            }
        }
        public override void Init()
        {
            TreeInit();
            // Set after TreeInit, so selection events raised while the grid binds are ignored.
            _inited = true;
        }
        private void tvClass_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }
        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (dgvMenu.CurrentCell != null)
            {
                var type = dgvMenu.CurrentRow.DataBoundItem.GetType();
                // The outer check accepts any key the runtime type derives from. The assignability
                // lookup below then picks the key, and SingleOrDefault throws if more than one key
                // is assignable from the type.
                if (_dict.Keys.Any(t => t.IsAssignableFrom(type)))
                {
                    Type _type = _dict.Keys.SingleOrDefault(t => t.IsAssignableFrom(type));
                    if (_type != null)
                    {
                        // The view title is the type's super-type name followed by the project's
                        // Bh and Name in angle brackets.
                        EPPointsFactory.ShowView(_dict[_type], $"{Utility.FindSuperTypeName(type)} <{Workspace.XmInfo.Bh}-{Workspace.XmInfo.Name}>", dgvMenu.CurrentRow.DataBoundItem, ShowStyle.Default);
                    }
                    else
                    {
                        EPPointsFactory.ShowView($"{Utility.FindSuperTypeName(type)} <{Workspace.XmInfo.Bh}-{Workspace.XmInfo.Name}>", dgvMenu.CurrentRow.DataBoundItem, ShowStyle.Default);
                    }
                }
                else
                {
                    EPPointsFactory.ShowView($"{Utility.FindSuperTypeName(type)} <{Workspace.XmInfo.Bh}-{Workspace.XmInfo.Name}>", dgvMenu.CurrentRow.DataBoundItem, ShowStyle.Default);
                }
            }
        }
        private void MemberNavigationFrm_Resize(object sender, EventArgs e)
        {
            // Narrower than 100 pixels, the tree is not relaid out.
            if (tvClass.Size.Width < 100)
                return;

            // For each root node, the loop walks that node and every later sibling through
            // NextNode. Each XmElementTreeNode's plugin UI is resized to its node's bounds size at
            // the origin. Child nodes are not visited.
            tvClass.Nodes.Cast<TreeNode>().ToList().ForEach(node =>
            {
                while (node != null)
                {
                    var imnode = ((IXmTree)node.Tag);
                    if (imnode != null)
                    {
                        if (imnode is XmElementTreeNode nodebase)
                        {
                            nodebase.PluginInstanceUI.LocationAndSize = new Rectangle(new Point(), node.Bounds.Size);
                        }
                    }
                    node = node.NextNode;
                }
            });
        }

        /// <summary>
        /// The next three methods push a value to the shared view for the selected tree node's
        /// type. They do nothing when no node is selected or the type derives from no key.
        /// </summary>
        public void ChangeQdYBH(string ybh)
        {
            if (tvClass.SelectedNode == null)
                return;
            var type = ((IXmTree)tvClass.SelectedNode.Tag).GetType();
            if (_dict.Keys.Any(t => t.IsAssignableFrom(type)))
            {
                Type _type = _dict.Keys.SingleOrDefault(t => t.IsAssignableFrom(type));
                if (_type != null)
                    EPPointsFactory.ChangeView(_dict[_type], ybh);
            }
        }

        public void ChangeQdx(XmItem qd)
        {
            if (tvClass.SelectedNode == null)
                return;
            // Same lookup as ChangeQdYBH, but the view receives the item instead of a code.
            var type = ((IXmTree)tvClass.SelectedNode.Tag).GetType();
            if (_dict.Keys.Any(t => t.IsAssignableFrom(type)))
            {
                Type _type = _dict.Keys.SingleOrDefault(t => t.IsAssignableFrom(type));
                if (_type != null)
                    EPPointsFactory.ChangeView(_dict[_type], qd);
            }
        }

        public void RefreshQdYBH()
        {
            if (tvClass.SelectedNode == null)
                return;
            // Pushes the project's current YBH instead of a caller-supplied value.
            var type = ((IXmTree)tvClass.SelectedNode.Tag).GetType();
            if (_dict.Keys.Any(t => t.IsAssignableFrom(type)))
            {
                Type _type = _dict.Keys.SingleOrDefault(t => t.IsAssignableFrom(type));
                if (_type != null)
                    EPPointsFactory.ChangeView(_dict[_type], Workspace.XmInfo.YBH);
            }
        }

        private void dgvMenu_SelectionChanged(object sender, EventArgs e)
        {
            // Ignored until Init has run or when no cell is current.
            if (this._inited == false || dgvMenu.CurrentCell == null)
                return;

            var type = dgvMenu.CurrentRow.DataBoundItem.GetType();
            // As in the button handler, any key the row type derives from selects the shared
            // view, which is rebound here rather than shown.
            Type _type = _dict.Keys.SingleOrDefault(t => t.IsAssignableFrom(type));
            if (_type != null)
            {
                EPPointsFactory.ReBindingView(_dict[_type], 
                    $"{Utility.FindSuperTypeName(type)} <{Workspace.XmInfo.Bh}-{Workspace.XmInfo.Name}>", 
                    dgvMenu.CurrentRow.DataBoundItem);
            }
            else
            {
                // Row types that match no key are rebound through the overload that takes no view.
                EPPointsFactory.ReBindingView(
                    $"{Utility.FindSuperTypeName(type)} <{Workspace.XmInfo.Bh}-{Workspace.XmInfo.Name}>",
                    dgvMenu.CurrentRow.DataBoundItem);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
