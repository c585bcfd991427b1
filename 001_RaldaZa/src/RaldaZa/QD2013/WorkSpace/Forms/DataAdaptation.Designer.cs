using System.Data;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    // The designer half of DataAdaptation: no file held it. It makes the controls the form's code
    // uses: the shared catalog tree (catalogtree), the material tree of the catalog chosen (cltree),
    // the copy button (toolStripButton1), the close button (button1) and the materials copied
    // (dsConstructUnit2.Material, shown in a grid).
    public partial class DataAdaptation
    {
        private System.ComponentModel.IContainer components = null;
        private TreeView catalogtree;
        private TreeView cltree;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private DataGridView dgvMaterial;
        private Button button1;
        private ConstructUnitData dsConstructUnit2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dsConstructUnit2 = new ConstructUnitData();
            this.catalogtree = new TreeView { Name = "catalogtree", Dock = DockStyle.Left, Width = 260, HideSelection = false };
            this.cltree = new TreeView { Name = "cltree", Dock = DockStyle.Fill, HideSelection = false };
            this.toolStripButton1 = new ToolStripButton { Name = "toolStripButton1", Text = "复制到材料表" };
            this.toolStrip1 = new ToolStrip { Name = "toolStrip1" };
            this.toolStrip1.Items.Add(this.toolStripButton1);
            this.dgvMaterial = new DataGridView { Name = "dgvMaterial", Dock = DockStyle.Bottom, Height = 180, ReadOnly = true, AllowUserToAddRows = false, DataSource = this.dsConstructUnit2.Material };
            this.button1 = new Button { Name = "button1", Text = "关闭", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            this.catalogtree.AfterSelect += new TreeViewEventHandler(this.catalogtree_AfterSelect);
            this.cltree.AfterSelect += new TreeViewEventHandler(this.cltree_AfterSelect);
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.Controls.Add(this.cltree);
            this.Controls.Add(this.catalogtree);
            this.Controls.Add(this.dgvMaterial);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.toolStrip1);
            this.AcceptButton = this.button1;
            this.Name = "DataAdaptation";
            this.Text = "数据适配";
            this.ClientSize = new System.Drawing.Size(760, 520);
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// The construction unit's data the form copies shared materials into: its material table
        /// (编号, 名称, 单位, 单价, 数量).
        /// </summary>
        private sealed class ConstructUnitData : DataSet
        {
            public readonly DataTable Material = new DataTable("Material");

            public ConstructUnitData()
            {
                foreach (string column in new[] { "编号", "名称", "单位" })
                    Material.Columns.Add(column, typeof(string));
                Material.Columns.Add("单价", typeof(double));
                Material.Columns.Add("数量", typeof(double));
                Tables.Add(Material);
            }
        }

        /// <summary>
        /// The precisions the copied materials are rounded to.
        /// </summary>
        private static class 点类
        {
            /// <summary>
            /// Decimals of a unit price.
            /// </summary>
            public const int 单价精度 = 2;
        }
    }
}
