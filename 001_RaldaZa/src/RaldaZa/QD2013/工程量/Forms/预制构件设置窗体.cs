/*
 * Manages the prefabricated-component entries under one parent XmItem. Set XmItem and Workspace
 * and call Init before use. Init lists every child item that has Fxgc entries as a root node, with
 * each Fxgc as a leaf tagged with its ModelType_Type_Child. The handlers delete a root entry, copy
 * or open a selected leaf through Palmthe.Common.GTA.Palmthe.Excute.Instanspection, or locate the
 * entry for a key and create it if it is missing. The locate paths overwrite both the xmItem field
 * behind the XmItem property and number, the ModelID that delete later uses to find an Fxgc. Each
 * change re-sorts the affected XmItems by SortCode and sends named commands through
 * Workspace.InteractionCommander.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// 预制构件窗体需要能独立工作，并且能相互传递消息
    /// </summary>
    public class 预制构件设置窗体 : Form
    {
        public 预制构件设置窗体()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Backing field of XmItem. The locate paths reassign it, so XmItem may later return a
        /// different parent than the one first set.
        /// </summary>
        XmItem xmItem;
        private void button1_Click(object sender, EventArgs e)
        {
            // Only nodes with children, which Init creates as root nodes, can be deleted, and only
            // after the user confirms.
            if (treeView1.SelectedNode!=null&&treeView1.SelectedNode.Nodes.Count>0)
            {
                if (MessageBox.Show("确定要删除此构件吗？","确认",MessageBoxButtons.OKCancel)== DialogResult.OK)
                {
                    lock (this.XmItem.XmItems)
                    {
                        // The node's position among the root nodes is used directly as the index
                        // into XmItem.XmItems.
                        int num = treeView1.SelectedNode.Index;

                        this.XmItem.XmItems.RemoveAt(num);
                        // Removes the first Fxgc whose ObjectId equals number, which is 0 unless a
                        // locate path set it. If none matches, FirstOrDefault yields null and the
                        // list is unchanged.
                        this.XmItem.Fxgcs.Remove(this.XmItem.Fxgcs.Where(x => x.ObjectId == this.number).ToList().FirstOrDefault());
                        // Close runs inside the lock, and the sort and the commands after it still
                        // execute.
                        this.Close();
                        this.XmItem.XmItems.Sort((x, y) => x.SortCode.CompareTo(y.SortCode));
                    }

                    // The four commands run in this order after the lock is released.
                    Workspace.InteractionCommander.Execute("Refresh");
                    Workspace.InteractionCommander.Execute("EngeeringChanged");
                    Workspace.InteractionCommander.Execute("用户操作日志记录");
                    Workspace.InteractionCommander.Execute("RecordHistory");
                }
            }           
        }        

        public XmItem XmItem
        {
            get
            {
                return xmItem;
            }
            set
            {
                xmItem = value;
            }
        }

        public IDocumentWorkspace Workspace
        {
            get
            {
                return workspace;
            }
            set
            {
                workspace = value;
            }
        }

        private IDocumentWorkspace workspace;

        /// <summary>
        /// ModelID of the last located entry, or 0 for an entry just created; the delete handler
        /// matches Fxgc.ObjectId against it.
        /// </summary>
        private int number;

        public void Init()
        {
            // Rebuilds the tree from scratch. Root text is Name followed by ModelNumber, so Name
            // "A" with ModelNumber "2" shows "A2". Items with no Fxgc get no node.
            treeView1.Nodes.Clear();
            TreeNode pnode = null;
            this.XmItem.XmItems.ForEach(delegate(XmItem catalog)
            {
                if (catalog.Fxgcs.Count > 0)
                {
                    pnode = new TreeNode(catalog.Name + catalog.ModelNumber);
                    treeView1.Nodes.Add(pnode);
                    catalog.Fxgcs.ForEach(delegate(Fxgc fxgc)
                    {
                        TreeNode treeNode = new TreeNode(fxgc.Name + fxgc.ModelNumber);
                        treeNode.ToolTipText = fxgc.Name;
                        treeNode.Tag = fxgc.ModelType_Type_Child;
                        pnode.Nodes.Add(treeNode);
                    });
                }
            });
        }

        private void button2_Click(object sender, EventArgs e)
        {

            // With a selection this only closes. Without one, the first root node's Tag is looked
            // up in Model.BaseInfo.World, and LocateItem runs only when some child's
            // ModelType_Type_Child equals that entry's fileName.
            if (treeView1.SelectedNode != null)
            {
                Close();
            }
            else
            {
                if (this.XmItem.XmItems.Where(x => x.ModelType_Type_Child == Model.BaseInfo.World[treeView1.Nodes[0].Tag.ToString()][0].fileName).Count() > 0)
                {
                    LocateItem();
                }
            }
        }

        private void btnGenerateACopy_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                // Takes the first child whose ModelType_Type_Child equals the selected node's Tag
                // and its first Fxgc, and passes both to Instanspection.
                XmItem xm = this.XmItem.XmItems.Where(x => x.ModelType_Type_Child== treeView1.SelectedNode.Tag.ToString()).FirstOrDefault();
                Fxgc fxgc = xm.Fxgcs.FirstOrDefault();

                {
                    {                        
                            Palmthe.Common.GTA.Palmthe.Excute.Instanspection(xm, fxgc);
                            this.Close();
                            // Keeps xm.XmItems ordered by SortCode, like the other handlers.
                            xm.XmItems.Sort((x, y) => x.SortCode.CompareTo(y.SortCode));
                            
                            Workspace.InteractionCommander.Execute("Refresh");
                            Workspace.InteractionCommander.Execute("EngeeringChanged");
                        
                    }
                }
            }
            else
            {
                MessageBox.Show("请选择需要复制的节点！", "错误提示");
                return;
            }
        }
        /// <summary>
        /// Finds the first child of XmItem whose own XmItems hold key bh. If no non-deleted item
        /// there has that key, a new entry is built from Model.BaseInfo.World[bh][0] and added
        /// under the parent returned by InitializeParentUnique. That parent then becomes the
        /// current item and number is reset to 0.
        /// </summary>
        void LocateItem()
        {
            string bh =  treeView1.Nodes[0].Tag.ToString();

            lock (this.XmItem.XmItems)
            {
                // Assigning xmItem also changes what XmItem returns. The lock stays on the list
                // object read before this assignment.
                xmItem = this.XmItem.XmItems.Where(p => p.XmItems.Any(x => x.ModelType_Type_Child == bh)).FirstOrDefault();

                if (xmItem.XmItems.Where(x => !x.Deleted && x.ModelType_Type_Child == bh).FirstOrDefault() == null)
                {
                    XmItem xm = new XmItem
                    {
                        Name = Model.BaseInfo.World[bh][0].bt,
                        ModelNumber = 0.ToString(),
                        Resource = "personality",
                        Total = 0,
                        ValueMethods = "create",
                        ModelType_Type = PalmCommon.GTA.ModelType_Type,
                        ModelType_Type_Child = bh,
                        SortCode = Convert.ToInt32(Model.BaseInfo.World[bh][0].filesort),
                    };
                    StepInitData.InitializeParentUnique(bh, this.XmItem, out XmItem xxItem);
                    xxItem.XmItems.Add(xm);
                    this.xmItem = xxItem;
                    number = 0;
                    // For example, siblings with SortCode 1 and 5 plus a new item with 3 end up
                    // ordered 1, 3, 5.
                    xxItem.XmItems.Sort((x, y) => x.SortCode.CompareTo(y.SortCode));
                    Workspace.InteractionCommander.Execute("Refresh");
                    Workspace.InteractionCommander.Execute("EngeeringChanged");
                }
                
            }
        }

        private void btnLocation_Click(object sender, EventArgs e)
        {
            #region 定位
            if (treeView1.SelectedNode != null)
            {
                // Only leaf (Fxgc) nodes are handled; a selected root node leaves xmItem and
                // number untouched.
                if (treeView1.SelectedNode.Nodes.Count <= 0)
                {
                    lock (this.XmItem.XmItems)
                    {
                        xmItem = this.XmItem.XmItems.Where(p => p.XmItems.Any(x => x.ModelType_Type_Child == treeView1.SelectedNode.Tag.ToString())).FirstOrDefault();
                        string bh = xmItem.XmItems.Where(x => x.ModelType_Type_Child == treeView1.SelectedNode.Tag.ToString()).FirstOrDefault().ModelType_Type_Child;
                        // Records the ModelID of the first non-deleted matching entry so that a
                        // later delete can find its Fxgc.
                        number = xmItem.XmItems.Where(x => !x.Deleted && x.ModelType_Type_Child == treeView1.SelectedNode.Tag.ToString()).FirstOrDefault().ModelID;
                    }
                }
            }
            else
            {
                // Without a selection this repeats LocateItem's lookup-or-create, and also sets
                // number when the entry already exists.
                string bh = Convert.ToString(treeView1.Nodes[0].Tag);
                lock (this.XmItem.XmItems)
                {
                    xmItem = this.XmItem.XmItems.Where(p => p.XmItems.Any(x => x.ModelType_Type_Child == bh)).FirstOrDefault();
                    if (xmItem.XmItems.Where(x => !x.Deleted && x.ModelType_Type_Child == bh).FirstOrDefault()==null)
                    {
                        XmItem xm = new XmItem
                        {
                            Name = Model.BaseInfo.World[bh][0].bt,
                            ModelNumber = 0.ToString(),
                            Resource = "personality",
                            Total = 0,
                            ValueMethods = "create",
                            ModelType_Type = PalmCommon.GTA.ModelType_Type,
                            ModelType_Type_Child = bh,
                            SortCode = Convert.ToInt32(Model.BaseInfo.World[bh][0].filesort),
                        };
                        StepInitData.InitializeParentUnique(bh, this.XmItem, out XmItem xxItem);
                        xxItem.XmItems.Add(xm);
                        this.xmItem = xxItem;
                        number = 0;
                        xxItem.XmItems.Sort((x, y) => x.SortCode.CompareTo(y.SortCode));
                        Workspace.InteractionCommander.Execute("Refresh");
                        Workspace.InteractionCommander.Execute("EngeeringChanged");
                    }
                    else
                    {
                        // The entry exists, so only its ModelID is recorded and nothing is added
                        // or sorted.
                        number = xmItem.XmItems.Where(x => !x.Deleted && x.ModelType_Type_Child == bh).FirstOrDefault().ModelID;
                    }
                }
                
            }
            #endregion
        }

        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (treeView1.SelectedNode != null)
                {
                    if (treeView1.SelectedNode.Nodes.Count <= 0)
                    {
                        // Uses the current xmItem, which is either the item the caller set or the
                        // parent a locate path last chose.
                        Model.XmItem pxmItem = xmItem;
                        Model.XmItem xm = pxmItem.XmItems.Where(order =>order.ModelType_Type_Child == treeView1.SelectedNode.Tag.ToString()).ToList().FirstOrDefault();
                        xm.XmItems.OrderBy(x => x.SortCode).ToList();

                        // Passes the parent and the child entry whose key matches the
                        // double-clicked leaf.
                        Palmthe.Common.GTA.Palmthe.Excute.Instanspection(pxmItem, xm);


                        Close();
                    }
                    
                }
            }
            catch
            {

            }
        }

        private System.ComponentModel.IContainer components = null;
        private TreeView treeView1;
        private Button button1;
        private Button button2;
        private Label label1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Button btnGenerateACopy;
        private Button btnLocation;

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
            this.treeView1 = new TreeView();
            this.button1 = new Button();
            this.button2 = new Button();
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.btnGenerateACopy = new Button();
            this.btnLocation = new Button();
            this.SuspendLayout();
            this.treeView1.Name = "treeView1";
            this.treeView1.DoubleClick += new EventHandler(this.treeView1_DoubleClick);
            this.button1.Name = "button1";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Name = "button2";
            this.button2.Click += new EventHandler(this.button2_Click);
            this.label1.Name = "label1";
            this.panel1.Name = "panel1";
            this.panel2.Name = "panel2";
            this.panel3.Name = "panel3";
            this.btnGenerateACopy.Name = "btnGenerateACopy";
            this.btnGenerateACopy.Click += new EventHandler(this.btnGenerateACopy_Click);
            this.btnLocation.Name = "btnLocation";
            this.btnLocation.Click += new EventHandler(this.btnLocation_Click);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.btnGenerateACopy);
            this.Controls.Add(this.btnLocation);
            this.Name = "预制构件设置窗体";
            this.ResumeLayout(false);
        }
    }
}
