/*
 * Adds or removes a text marker on the names of main items in the document tree and of "#"-coded
 * materials in the consumption pane of 工作空间, over the scope picked by radio buttons. The
 * constructor restores the last marker, position and scope from CommonUtility.LastZhushi. 添加标识
 * runs 修改主要项目的名称 and then the list-based 修改主要材料的名称, while 删除标识 runs DeleteProjectTag and then
 * DeleteMaterialTag, and each then closes the form. Whole-project scope processes every row, and
 * narrower scopes also walk from the focused row's root. After main items change, the workspace's
 * undo mementos are reverted and the catalog is relinked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.工程量.Forms
{
    public partial class 批量设置主要项目主要材料名称标识窗体 : Form
    {
        /// <summary>
        /// Caller-filled list read by 修改项目的名称 and DeleteTag. Both iterate it with foreach, so a
        /// null list throws NullReferenceException when either runs.
        /// </summary>
        public List<XmItem> 主要项目;
        /// <summary>
        /// Caller-filled materials for the parameterless 修改主要材料的名称. None of the tree-based passes
        /// read it.
        /// </summary>
        public List<HLItem> 主要材料;
        private List<IMemento> mementoList;

        private IContainer components;
        private Panel panel1;
        private GroupBox groupBox1;
        /// <summary>
        /// The four scope buttons share groupBox1, so each Checked = true in the constructor clears
        /// the other three. The last one set is the scope the methods see.
        /// </summary>
        private RadioButton rb本工程;
        private RadioButton rb单项工程;
        private RadioButton rb单位工程;
        private RadioButton rb分项工程;
        private Panel panel2;
        private Panel panel3;
        private Button button3;
        private Button button2;
        private Button button1;
        /// <summary>
        /// Its Text is the marker itself. The list offers "-XM", "经" and "主", but the item and
        /// material overloads add any typed text as is. Removal recognises only "经" and "主" and
        /// strips "xxx" for anything else.
        /// </summary>
        private ComboBox comboBox1;
        private Label label1;
        /// <summary>
        /// Gates every material branch, both when adding and when removing.
        /// </summary>
        private CheckBox cbx主要材料;
        private CheckBox cbZyXmForFx;
        /// <summary>
        /// rb名称前面 and rb名称后面 are the only radios in groupBox2. Every method tests rb名称前面 alone, so
        /// any state other than "before" counts as "after".
        /// </summary>
        private RadioButton rb名称后面;
        private RadioButton rb名称前面;
        private Button button4;
        /// <summary>
        /// Gates the main-item branches of both 修改主要项目的名称 and DeleteProjectTag, including the
        /// memento revert and catalog relink that follow them.
        /// </summary>
        private CheckBox cbZyXmForCs;
        private GroupBox groupBox2;
        private Label label3;
        private Label label2;

        /// <summary>
        /// Restores the last choices stored in CommonUtility.LastZhushi. Missing keys fall back to
        /// the defaults set below.
        /// </summary>
        public 批量设置主要项目主要材料名称标识窗体()
        {
            InitializeComponent();


            //添加记忆     
            bool isZhZyXx;
            bool isZhZyCl;
            string biaoji;
            // A missing key leaves the box at its designer default, which is unchecked.
            if (CommonUtility.LastZhushi.TryGetValue("ZHZYCL", out isZhZyCl))
            {
                this.cbx主要材料.Checked = isZhZyCl;
            }


            if (CommonUtility.LastZhushi.TryGetValue("ZHZYXX", out isZhZyXx))
            {
                this.cbZyXmForCs.Checked = isZhZyXx;
            }

            //设置是否复选单选框
            string zyXmBj;
            // The stored value is either "label,marker" or a single word. "项目主要,-XM" gives label
            // "项目主要" and marker "-XM". Without a comma the marker becomes "xxx" followed by the
            // value. Anything after a second comma is ignored.
            if (CommonUtility.LastZhushi.TryGetValue("ZYXMDW", out zyXmBj))
            {
                if (zyXmBj.Contains(","))
                {
                    String[] bjlist = zyXmBj.Split(',');
                    label1.Text = bjlist[0];
                    biaoji = bjlist[1];
                }
                else
                {
                    label1.Text = zyXmBj;
                    biaoji = "xxx" + zyXmBj;
                }
            }
            else
            {
                biaoji = "-XM";
                label1.Text = "项目主要";
            }
            // A stored "经" with no comma gives marker "xxx经". The item overloads then add "xxx经",
            // for example "梁xxx经". Removal falls to the default case and strips only "xxx", which
            // leaves "梁经".
            comboBox1.Text = biaoji;


            //主要项目分列
            bool temp;
            // True puts the marker before the name and false after it. With no stored key the
            // marker goes after the name.
            if (CommonUtility.LastZhushi.TryGetValue("ZYXMBJZTQ", out temp))
            {
                rb名称前面.Checked = temp;
                rb名称后面.Checked = !temp;
            }
            else
            {
                rb名称后面.Checked = true;
            }
            // Project keys are tried before material keys, and the first key that is present and
            // true picks the scope. If none is true, the scope is the whole project.
            if (CommonUtility.LastZhushi.TryGetValue("ZYXMDY", out temp) && temp)
            {
                rb分项工程.Checked = true;
            }
            else if (CommonUtility.LastZhushi.TryGetValue("ZYXMDE", out temp) && temp)
            {
                rb单项工程.Checked = true;
            }
            else if (CommonUtility.LastZhushi.TryGetValue("ZYXMDD", out temp) && temp)
            {
                rb单位工程.Checked = true;
            }
            else if (CommonUtility.LastZhushi.TryGetValue("ZYXMAll", out temp) && temp)
            {
                rb本工程.Checked = true;
            }
            else if (CommonUtility.LastZhushi.TryGetValue("ZYCLDY", out temp) && temp)
            {
                rb分项工程.Checked = true;
            }
            else if (CommonUtility.LastZhushi.TryGetValue("ZYCLDE", out temp) && temp)
            {
                rb单项工程.Checked = true;
            }
            else if (CommonUtility.LastZhushi.TryGetValue("ZYCLDD", out temp) && temp)
            {
                rb单位工程.Checked = true;
            }
            else if (CommonUtility.LastZhushi.TryGetValue("ZYCLAll", out temp) && temp)
            {
                rb本工程.Checked = true;
            }
            else
            {
                rb本工程.Checked = true;
            }

            //主要材料分列

            if (CommonUtility.LastZhushi.TryGetValue("ZYCLBJZTQ", out temp))
            {
                // The material keys set the same position and scope buttons and run second, so a
                // stored ZYCLBJZTQ overrides ZYXMBJZTQ. With neither key stored, the marker goes
                // after the name.
                rb名称前面.Checked = temp;
                rb名称后面.Checked = !temp;
            }
            else
            {
                rb名称后面.Checked = true;
            }
            // This second chain always ends by setting a scope, so it decides the final one. If
            // ZYXMDE is true and no material key is true, the first chain picks 单项工程 and this
            // chain then switches to 本工程.
            if (CommonUtility.LastZhushi.TryGetValue("ZYCLDY", out temp) && temp)
            {
                rb分项工程.Checked = true;
            }
            else if (CommonUtility.LastZhushi.TryGetValue("ZYCLDE", out temp) && temp)
            {
                rb单项工程.Checked = true;
            }
            else if (CommonUtility.LastZhushi.TryGetValue("ZYCLDD", out temp) && temp)
            {
                rb单位工程.Checked = true;
            }
            else if (CommonUtility.LastZhushi.TryGetValue("ZYCLAll", out temp) && temp)
            {
                rb本工程.Checked = true;
            }
            else
            {
                rb本工程.Checked = true;
            }

        }

        //添加标识
        private void button2_Click(object sender, EventArgs e)
        {
            // When cbx主要材料 is checked, 修改主要项目的名称 already marks the "#" materials of the
            // consumption pane. The next call marks only what the caller put in 主要材料.
            修改主要项目的名称();

            修改主要材料的名称();
            // Close leaves DialogResult unset, so a ShowDialog caller sees Cancel here too, as
            // with the 取消 button.
            Close();
        }
        //删除标识
        private void button3_Click(object sender, EventArgs e)
        {
            // Items are cleared before materials. DeleteProjectTag reverts mementos and relinks
            // the catalog, and DeleteMaterialTag does neither.
            DeleteProjectTag();

            DeleteMaterialTag();
            Close();
        }

        /// <summary>
        /// Puts the marker before or after each name in 主要项目. Only "经" and "主" are used as typed,
        /// and any other combo text adds "xxx". The list is set to null afterwards, so it must be
        /// assigned again before another call.
        /// </summary>
        internal void 修改项目的名称()
        {
            foreach (XmItem item in 主要项目)
            {
                switch (comboBox1.Text)
                {
                    case "经":
                        // With "经" placed before, "梁" becomes "经梁". Placed after, it becomes "梁经".
                        // The change is written to 名称 itself.
                        item.名称 = (rb名称前面.Checked ? "经" : "") + item.名称 + (rb名称前面.Checked ? "" : "经");
                        break;
                    case "主":
                        item.名称 = (rb名称前面.Checked ? "主" : "") + item.名称 + (rb名称前面.Checked ? "" : "主");
                        break;
                    default:
                        // Combo text "-XM" with the marker after turns "梁" into "梁xxx", because
                        // only the two literal cases keep the typed marker.
                        item.名称 = (rb名称前面.Checked ? "xxx" : "") + item.名称 + (rb名称前面.Checked ? "" : "xxx");
                        break;
                }
            }
            主要项目 = null;
        }

        /// <summary>
        /// Replace removes every occurrence, not only the leading or trailing one. With marker "主",
        /// "主梁主" becomes "梁". Each change is reported as "old——new".
        /// </summary>
        internal void DeleteTag()
        {
            foreach (XmItem item in 主要项目)
            {
                // Reads from 名称 and writes back to 名称 itself. DeleteProjectTag and
                // DeleteMaterialTag instead put the cleaned 名称 into the modified-name property and
                // leave 名称 unchanged.
                string tempName = item.名称;

                switch (comboBox1.Text)
                {
                    case "经":
                        tempName = tempName.Replace("经", "");
                        break;
                    case "主":
                        tempName = tempName.Replace("主", "");
                        break;

                    default:
                        tempName = tempName.Replace("xxx", "");
                        break;
                }
                工作空间.AlertMessage(item.名称 + "——" + tempName);
                item.名称 = tempName;
            }

        }


        /// <summary>
        /// Whole-project scope marks every main item in the open document tree. Other scopes mark
        /// the tree and then walk from the focused node. In both cases undo mementos are reverted
        /// and the catalog is relinked afterwards.
        /// </summary>
        internal void 修改主要项目的名称()
        {
            if (rb本工程.Checked)
            {
                //本工程
                if (cbZyXmForCs.Checked)
                {
                    //主要项目
                    trvCommon jntree = this.工作空间.DocumentForWordGraphWindows as trvCommon;
                    // If the document pane is not a trvCommon, only the tree pass is skipped. The
                    // memento revert and catalog relink below still run.
                    if (jntree != null)
                    {
                        // Each row is made current with SetNode before XmItem is read, and
                        // ConfirmChanges runs once after every row. The using block disposes the
                        // wrapper when the pass ends.
                        using (ClsTreeList cLTreeList = new ClsTreeList(jntree.CxTreeList))
                        {
                            for (int i = 0; i < cLTreeList.node.Count; i++)
                            {
                                cLTreeList.SetNode(cLTreeList.node[i]);
                                XmItem xmItem = cLTreeList.XmItem;
                                // Only rows flagged as main items get the marker. Their new name
                                // is taken from 设置标识.
                                if (xmItem.主要项目)
                                {
                                    // This whole-project pass reads neither the combo text nor the
                                    // position buttons. Each main item gets its own 设置标识 copied
                                    // whole.
                                    cLTreeList.XmItem.修改后的名称 = cLTreeList.XmItem.设置标识;
                                    cLTreeList.RefreshRow(cLTreeList.node[i]);
                                }
                            }
                            cLTreeList.ConfirmChanges();
                        }
                        // The tree changes are applied to the UI before the undo mementos are
                        // reverted below.
                        jntree.ApplyTrvDataInUi(trvDataInUi.统一调价, 模式.建筑与装饰);
                    }
                    //还原
                    this.mtlist = this.工作空间.UndoMementos;
                    // Every memento in the workspace undo list is reverted after the new names are
                    // confirmed.
                    foreach (IMemento item in mtlist)
                    {
                        item.ExcuteRevert(this.工作空间);
                    }
                    // The cast is used without a null check, so BrowserPad has to be a trvLab工程目录
                    // here. datachangeflg is false only while 关联 relinks the catalog and focus
                    // moves back onto it, and it is true again when this branch ends.
                    trvLab工程目录 trvcatelog = this.工作空间.BrowserPad as trvLab工程目录;
                    //关联
                    trvcatelog.datachangeflg = false;
                    trvcatelog.fbCatalog.CalCatalog.关联(trvcatelog.fbCatalog);
                    trvcatelog.MoveFocuseOnNode(trvcatelog.fbCatalog);
                    trvcatelog.datachangeflg = true;
                }
                // Runs on its own, whether or not the main-item branch ran. No memento revert or
                // relink follows it.
                if (cbx主要材料.Checked)
                {
                    //主要材料
                    trvLab消耗量 trvlhl = this.工作空间.RightPad as trvLab消耗量;
                    if (trvlhl != null)
                    {
                        using (ClsTreeList cLTreeList = new ClsTreeList(trvlhl.XHList.TreeList))
                        {
                            for (int i = 0; i < cLTreeList.node.Count; i++)
                            {
                                cLTreeList.SetNode(cLTreeList.node[i]);
                                HLItem hLTtem = cLTreeList.HLItem;
                                // Only materials with a non-null code containing "#" are renamed.
                                // The new name is the display name followed by 设置标识.
                                if (hLTtem.Model.Code != null)
                                {
                                    if (hLTtem.Model.Code.Contains("#"))
                                    {
                                        // Unlike the main-item branch, DisplayName is kept and
                                        // 设置标识 is appended to it. Combo text and position are
                                        // again not read.
                                        cLTreeList.HLItem.修改后名称 = hLTtem.DisplayName + hLTtem.设置标识;
                                        cLTreeList.RefreshRow(cLTreeList.node[i]);
                                    }
                                }
                            }
                            cLTreeList.ConfirmChanges();
                        }
                    }
                }
                // Runs whenever the whole-project scope is chosen, even if neither box is checked.
                this.工作空间.UpdateBlacklist();
            }
            else
            {
                //非本工程
                if (cbZyXmForCs.Checked)
                {
                    //主要项目
                    trvCommon jntree = this.工作空间.DocumentForWordGraphWindows as trvCommon;
                    if (jntree != null)
                    {
                        using (ClsTreeList cLTreeList = new ClsTreeList(jntree.CxTreeList))
                        {
                            for (int i = 0; i < cLTreeList.node.Count; i++)
                            {
                                cLTreeList.SetNode(cLTreeList.node[i]);
                                XmItem xmItem = cLTreeList.XmItem;
                                if (xmItem.主要项目)
                                {
                                    cLTreeList.XmItem.修改后的名称 = cLTreeList.XmItem.设置标识;
                                    cLTreeList.RefreshRow(cLTreeList.node[i]);
                                }
                            }
                            // The first pass over every row matches the whole-project pass. The
                            // focused-row work below only adds to it.
                            cLTreeList.ConfirmChanges();
                            // Narrower scopes start from the focused row of the document tree.
                            // Nothing more is walked when no row has focus.
                            TreeListNode jntreenode = cLTreeList.FocusedNode;
                            if (jntreenode != null)
                            {
                                cLTreeList.SetNode(jntreenode);
                                if (rb单位工程.Checked)
                                {
                                    // The Tag check guards the XmItem read. A focused row of
                                    // another kind goes straight to ConfirmChanges and the root
                                    // walk.
                                    if (jntreenode.Tag as XmItem != null)
                                    {
                                        // The assignment below replaces the name this call
                                        // computes, so for the focused row 设置标识 is what remains.
                                        修改主要项目的名称(cLTreeList.XmItem);
                                        cLTreeList.XmItem.修改后的名称 = cLTreeList.XmItem.设置标识;
                                        cLTreeList.RefreshRow(jntreenode);

                                    }
                                    cLTreeList.ConfirmChanges();
                                    // 单位工程 and 单项工程 both climb to the root and walk the catalog
                                    // pad tree. The two branches do the same steps.
                                    jntreenode = jntreenode.RootNode();
                                    // The root is set on cLTreeList, and its Model is cast to
                                    // GcCatalog for 遍历目录. That walk runs over the catalog pad
                                    // (BrowserPad) nodes, and cLTreeList1 then refreshes and
                                    // confirms every row of the document tree.
                                    using (ClsTreeList cLTreeList1 = new ClsTreeList(jntree.CxTreeList))
                                    {
                                        cLTreeList.SetNode(jntreenode);
                                        遍历目录(cLTreeList.Model as GcCatalog);
                                        cLTreeList1.RefreshAllNodes();
                                        cLTreeList1.ConfirmChanges();
                                    }


                                }
                                else if (rb单项工程.Checked)
                                {
                                    // Repeats the 单位工程 steps: 设置标识 on the focused row, then the
                                    // root and the catalog pad walk.
                                    if (jntreenode.Tag as XmItem != null)
                                    {
                                        修改主要项目的名称(cLTreeList.XmItem);
                                        cLTreeList.XmItem.修改后的名称 = cLTreeList.XmItem.设置标识;
                                        cLTreeList.RefreshRow(jntreenode);

                                    }
                                    cLTreeList.ConfirmChanges();
                                    jntreenode = jntreenode.RootNode();
                                    using (ClsTreeList cLTreeList1 = new ClsTreeList(jntree.CxTreeList))
                                    {
                                        cLTreeList.SetNode(jntreenode);
                                        遍历目录(cLTreeList.Model as GcCatalog);
                                        cLTreeList1.RefreshAllNodes();
                                        cLTreeList1.ConfirmChanges();
                                    }

                                }
                                else if (rb分项工程.Checked)
                                {
                                    if (jntreenode.Tag as XmItem != null)
                                    {
                                        修改主要项目的名称(cLTreeList.XmItem);
                                        cLTreeList.XmItem.修改后的名称 = cLTreeList.XmItem.设置标识;
                                        cLTreeList.RefreshRow(jntreenode);
                                    }
                                    // 分项工程 walks only the focused node's own Fxgc, not the root.
                                    using (ClsTreeList cLTreeList1 = new ClsTreeList(jntree.CxTreeList))
                                    {
                                        // If the focused row's model is not an Fxgc, the cast
                                        // gives null and 遍历分项工程 does nothing. Only the refresh and
                                        // confirm remain.
                                        cLTreeList1.SetNode(jntreenode);
                                        遍历分项工程(cLTreeList1.Model as Fxgc);
                                        cLTreeList1.RefreshAllNodes();
                                        cLTreeList1.ConfirmChanges();
                                    }
                                }

                            }
                        }
                        // Runs once after the wrapper is disposed, whichever scope was chosen, and
                        // before the mementos are reverted.
                        jntree.ApplyTrvDataInUi(trvDataInUi.统一调价, 模式.建筑与装饰);
                    }
                    //还原
                    this.mtlist = this.工作空间.UndoMementos;
                    foreach (IMemento item in mtlist)
                    {
                        item.ExcuteRevert(this.工作空间);
                    }
                    // Same relink and refocus as in the whole-project branch. The cast again has
                    // no null check.
                    trvLab工程目录 trvcatelog = this.工作空间.BrowserPad as trvLab工程目录;
                    //关联
                    trvcatelog.datachangeflg = false;
                    trvcatelog.fbCatalog.CalCatalog.关联(trvcatelog.fbCatalog);
                    trvcatelog.MoveFocuseOnNode(trvcatelog.fbCatalog);
                    trvcatelog.datachangeflg = true;
                }
                if (cbx主要材料.Checked)
                {
                    //主要材料
                    trvLab消耗量 trvlhl = this.工作空间.RightPad as trvLab消耗量;
                    // Material rows are first marked exactly as in the whole-project branch, with
                    // DisplayName plus 设置标识.
                    if (trvlhl != null)
                    {
                        using (ClsTreeList cLTreeList = new ClsTreeList(trvlhl.XHList.TreeList))
                        {
                            for (int i = 0; i < cLTreeList.node.Count; i++)
                            {

                                cLTreeList.SetNode(cLTreeList.node[i]);
                                HLItem hLTtem = cLTreeList.HLItem;
                                if (hLTtem.Model.Code != null)
                                {
                                    if (hLTtem.Model.Code.Contains("#"))
                                    {
                                        cLTreeList.HLItem.修改后名称 = hLTtem.DisplayName + hLTtem.设置标识;
                                        cLTreeList.RefreshRow(cLTreeList.node[i]);
                                    }
                                }

                            }
                            cLTreeList.ConfirmChanges();
                            // The focused row may hold a quota item or a material. Each kind is
                            // renamed through its own overload.
                            TreeListNode jntreenode = cLTreeList.FocusedNode;
                            if (jntreenode != null)
                            {
                                // SetNode makes the focused row current, so the XmItem, HLItem and
                                // Model properties below read that row.
                                cLTreeList.SetNode(jntreenode);
                                if (jntreenode.Tag as XmItem != null)
                                {
                                    XmItem p = cLTreeList.Model as XmItem;
                                    if (p != null)
                                    {
                                        // As with main items, the 设置标识 assignment then replaces
                                        // the name this overload just wrote.
                                        修改主要材料的名称(cLTreeList.XmItem);
                                        cLTreeList.XmItem.修改后名称 = cLTreeList.XmItem.设置标识;

                                    }
                                }
                                // The XmItem and HLItem checks are separate ifs, so each runs in
                                // turn. A row holding neither kind is only refreshed.
                                if (jntreenode.Tag as HLItem != null)
                                {
                                    HLItem newhlitem = jntreenode.Tag as HLItem;
                                    if (newhlitem != null)
                                    {
                                        修改主要材料的名称(cLTreeList.HLItem);
                                        cLTreeList.HLItem.修改后名称 = cLTreeList.HLItem.设置标识;

                                    }
                                }
                                cLTreeList.RefreshRow(jntreenode);
                                cLTreeList.ConfirmChanges();
                                // From the root the walk takes the quota-item path when the model
                                // is an XmItem, or the consumption-list path when it is an HLList.
                                // Otherwise only the tree refresh runs.
                                jntreenode = jntreenode.RootNode();
                                // The root is set on cLTreeList and decides which walk runs.
                                // cLTreeList1 only refreshes and confirms after the walk.
                                using (ClsTreeList cLTreeList1 = new ClsTreeList(trvlhl.XHList.TreeList))
                                {
                                    cLTreeList.SetNode(jntreenode);
                                    XmItem p = cLTreeList.Model as XmItem;
                                    if (p != null)
                                    {
                                        // 遍历定额项目 marks the root item and its direct children
                                        // through 修改主要项目的名称, which writes 修改后的名称, not 修改后名称.
                                        遍历定额项目(p);
                                    }
                                    else if (cLTreeList.Model as HLList != null)
                                    {
                                        遍历消耗量(cLTreeList.Model as HLList);
                                    }
                                    cLTreeList1.RefreshAllNodes();
                                    cLTreeList1.ConfirmChanges();
                                }
                            }
                        }
                    }
                }
                // Runs whether or not either box was checked.
                this.工作空间.UpdateBlacklist();
            }

        }

        /// <summary>
        /// Walks two levels of the catalog pad tree: top-level nodes and their children. Children
        /// whose Tag is not an Fxgc arrive as null and are skipped by 遍历分项工程.
        /// </summary>
        private void 遍历目录(GcCatalog 目录)
        {
            foreach (TreeListNode item in this.工作空间.BrowserPad.XBaseControl.Nodes)
            {
                foreach (TreeListNode node in item.Nodes)
                {
                    Fxgc p = node.Tag as Fxgc;
                    遍历分项工程(p);
                }
            }

        }
        /// <summary>
        /// Renames every quota sub-item of the Fxgc. A null Fxgc does nothing.
        /// </summary>
        private void 遍历分项工程(Fxgc fxgc)
        {
            if (fxgc != null)
            {
                // Each quota sub-item goes through 修改主要项目的名称, so the combo text and position
                // decide its 修改后的名称.
                foreach (var item in fxgc.定额子目)
                {
                    修改主要项目的名称(item);
                }
            }

        }
        /// <summary>
        /// Items of type 计算措施项 are left alone. Otherwise the item and its direct children are
        /// renamed, but grandchildren are not.
        /// </summary>
        private void 遍历定额项目(XmItem dexm)
        {
            if (dexm != null)
            {

                if (dexm.子目类型 != 子目类型.计算措施项)
                {
                    修改主要项目的名称(dexm);
                    if (dexm.子项目.NotEmpty())
                    {
                        foreach (var item in dexm.子项目)
                        {
                            修改主要项目的名称(item);
                        }
                    }
                    return;
                }

            }
        }
        /// <summary>
        /// Only entries with Ybhl above zero and a non-null code containing "#" are renamed.
        /// </summary>
        private void 遍历消耗量(HLList hlList)
        {
            if (hlList != null)
            {
                foreach (HLItem hlx in hlList.Hls)
                {
                    if (hlx.Model.Ybhl > 0 && hlx.Model.Code != null)
                    {
                        if (hlx.Model.Code.Contains("#"))
                        {
                            // Uses the HLItem overload, so the combo text and position decide the
                            // new 修改后名称.
                            修改主要材料的名称(hlx);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The marker is joined to 名称, not to the current modified name. Name "混凝土" with marker
        /// "-XM" placed after gives "混凝土-XM".
        /// </summary>
        private void 修改主要项目的名称(XmItem p)
        {
            // Repeated calls give the same result, because the marker is always joined to 名称.
            // Adding "-XM" twice still gives "混凝土-XM", not "混凝土-XM-XM".
            if (rb名称前面.Checked)
                p.修改后的名称 = comboBox1.Text + p.名称;
            else
                p.修改后的名称 = p.名称 + comboBox1.Text;
        }
        /// <summary>
        /// Mirrors 修改主要项目的名称 but removes the marker. Main items are found the same way, and undo
        /// reverting and relinking follow in the same order.
        /// </summary>
        internal void DeleteProjectTag()
        {
            // One scratch string serves every branch. Each use loads it from a 名称 first.
            string tempName;
            if (rb本工程.Checked)
            {
                //本工程
                if (cbZyXmForCs.Checked)
                {
                    //主要项目
                    trvCommon jntree = this.工作空间.DocumentForWordGraphWindows as trvCommon;
                    // Without a trvCommon pane only this tree pass is skipped. The revert and
                    // relink below still run.
                    if (jntree != null)
                    {
                        using (ClsTreeList cLTreeList = new ClsTreeList(jntree.CxTreeList))
                        {
                            for (int i = 0; i < cLTreeList.node.Count; i++)
                            {
                                cLTreeList.SetNode(cLTreeList.node[i]);
                                XmItem xmItem = cLTreeList.XmItem;
                                if (xmItem.主要项目)
                                {
                                    // The cleaned name starts from 名称, not from the current
                                    // 修改后的名称, and is stored in 修改后的名称. 名称 itself stays as it was.
                                    tempName = xmItem.名称;

                                    // Removal keys on the combo text: "经" and "主" are removed as
                                    // typed, and anything else removes "xxx". Every occurrence in
                                    // the name goes.
                                    switch (comboBox1.Text)
                                    {
                                        case "经":
                                            tempName = tempName.Replace("经", "");
                                            break;
                                        case "主":
                                            tempName = tempName.Replace("主", "");
                                            break;

                                        default:
                                            tempName = tempName.Replace("xxx", "");
                                            break;
                                    }
                                    // Only the new name is shown here, unlike DeleteTag, which
                                    // shows the old and new names joined.
                                    工作空间.AlertMessage(tempName);
                                    cLTreeList.XmItem.修改后的名称 = tempName;
                                    cLTreeList.RefreshRow(cLTreeList.node[i]);
                                }
                            }
                            cLTreeList.ConfirmChanges();
                        }
                        jntree.ApplyTrvDataInUi(trvDataInUi.统一调价, 模式.建筑与装饰);
                    }

                    //还原
                    this.mtlist = this.工作空间.UndoMementos;
                    foreach (IMemento item in mtlist)
                    {
                        item.ExcuteRevert(this.工作空间);
                    }
                    // The relink here is not followed by MoveFocuseOnNode as it is in the add
                    // path. datachangeflg is still false during 关联.
                    trvLab工程目录 trvcatelog = this.工作空间.BrowserPad as trvLab工程目录;
                    //关联
                    trvcatelog.datachangeflg = false;
                    trvcatelog.fbCatalog.CalCatalog.关联(trvcatelog.fbCatalog);
                    trvcatelog.datachangeflg = true;
                }
                // Runs even when cbZyXmForCs is unchecked.
                this.工作空间.UpdateBlacklist();
            }
            else
            {
                //非本工程
                if (cbZyXmForCs.Checked)
                {
                    //主要项目
                    trvCommon jntree = this.工作空间.DocumentForWordGraphWindows as trvCommon;
                    if (jntree != null)
                    {
                        using (ClsTreeList cLTreeList = new ClsTreeList(jntree.CxTreeList))
                        {
                            for (int i = 0; i < cLTreeList.node.Count; i++)
                            {
                                cLTreeList.SetNode(cLTreeList.node[i]);
                                XmItem xmItem = cLTreeList.XmItem;
                                if (xmItem.主要项目)
                                {
                                    tempName = xmItem.名称;

                                    switch (comboBox1.Text)
                                    {
                                        case "经":
                                            tempName = tempName.Replace("经", "");
                                            break;
                                        case "主":
                                            tempName = tempName.Replace("主", "");
                                            break;

                                        default:
                                            tempName = tempName.Replace("xxx", "");
                                            break;
                                    }
                                    工作空间.AlertMessage(tempName);
                                    cLTreeList.XmItem.修改后的名称 = tempName;
                                    cLTreeList.RefreshRow(cLTreeList.node[i]);
                                }
                            }
                            cLTreeList.ConfirmChanges();
                            // As in the add path, narrower scopes go on from the focused row of
                            // the document tree. Nothing more happens when no row has focus.
                            TreeListNode jntreenode = cLTreeList.FocusedNode;
                            if (jntreenode != null)
                            {
                                cLTreeList.SetNode(jntreenode);
                                if (rb单位工程.Checked)
                                {
                                    if (jntreenode.Tag as XmItem != null)
                                    {
                                        // The focused row is only cleaned when it already has a
                                        // modified name.
                                        if (cLTreeList.XmItem.修改后的名称 != null)
                                        {
                                            tempName = cLTreeList.XmItem.名称;

                                            switch (comboBox1.Text)
                                            {
                                                case "经":
                                                    tempName = tempName.Replace("经", "");
                                                    break;
                                                case "主":
                                                    tempName = tempName.Replace("主", "");
                                                    break;

                                                default:
                                                    tempName = tempName.Replace("xxx", "");
                                                    break;
                                            }
                                            工作空间.AlertMessage(tempName);
                                            cLTreeList.XmItem.修改后的名称 = tempName;
                                            cLTreeList.RefreshRow(jntreenode);
                                        }
                                    }
                                    cLTreeList.ConfirmChanges();
                                    jntreenode = jntreenode.RootNode();
                                    // After the focused row, the root is taken and the catalog pad
                                    // is walked through 遍历目录, the same walk the add path uses.
                                    using (ClsTreeList cLTreeList1 = new ClsTreeList(jntree.CxTreeList))
                                    {
                                        cLTreeList.SetNode(jntreenode);
                                        遍历目录(cLTreeList.Model as GcCatalog);
                                        cLTreeList1.RefreshAllNodes();
                                        cLTreeList1.ConfirmChanges();
                                    }
                                }
                                else if (rb单项工程.Checked)
                                {
                                    // 单项工程 repeats the 单位工程 steps exactly.
                                    if (jntreenode.Tag as XmItem != null)
                                    {
                                        if (cLTreeList.XmItem.修改后的名称 != null)
                                        {
                                            tempName = cLTreeList.XmItem.名称;

                                            switch (comboBox1.Text)
                                            {
                                                case "经":
                                                    tempName = tempName.Replace("经", "");
                                                    break;
                                                case "主":
                                                    tempName = tempName.Replace("主", "");
                                                    break;

                                                default:
                                                    tempName = tempName.Replace("xxx", "");
                                                    break;
                                            }
                                            工作空间.AlertMessage(tempName);
                                            cLTreeList.XmItem.修改后的名称 = tempName;
                                            cLTreeList.RefreshRow(jntreenode);
                                        }
                                    }
                                    cLTreeList.ConfirmChanges();
                                    jntreenode = jntreenode.RootNode();
                                    using (ClsTreeList cLTreeList1 = new ClsTreeList(jntree.CxTreeList))
                                    {
                                        cLTreeList.SetNode(jntreenode);
                                        遍历目录(cLTreeList.Model as GcCatalog);
                                        cLTreeList1.RefreshAllNodes();
                                        cLTreeList1.ConfirmChanges();
                                    }
                                }
                                else if (rb分项工程.Checked)
                                {
                                    // 分项工程 skips the root and walks only the focused row's own
                                    // Fxgc, as in the add path.
                                    if (jntreenode.Tag as XmItem != null)
                                    {
                                        if (cLTreeList.XmItem.修改后的名称 != null)
                                        {
                                            tempName = cLTreeList.XmItem.名称;

                                            switch (comboBox1.Text)
                                            {
                                                case "经":
                                                    tempName = tempName.Replace("经", "");
                                                    break;
                                                case "主":
                                                    tempName = tempName.Replace("主", "");
                                                    break;

                                                default:
                                                    tempName = tempName.Replace("xxx", "");
                                                    break;
                                            }
                                            工作空间.AlertMessage(tempName);
                                            cLTreeList.XmItem.修改后的名称 = tempName;
                                            cLTreeList.RefreshRow(jntreenode);
                                        }
                                    }
                                    using (ClsTreeList cLTreeList1 = new ClsTreeList(jntree.CxTreeList))
                                    {
                                        cLTreeList1.SetNode(jntreenode);
                                        遍历分项工程(cLTreeList1.Model as Fxgc);
                                        cLTreeList1.RefreshAllNodes();
                                        cLTreeList1.ConfirmChanges();
                                    }

                                }
                            }
                        }
                        jntree.ApplyTrvDataInUi(trvDataInUi.统一调价, 模式.建筑与装饰);
                    }

                    //还原
                    this.mtlist = this.工作空间.UndoMementos;
                    foreach (IMemento item in mtlist)
                    {
                        item.ExcuteRevert(this.工作空间);
                    }
                    trvLab工程目录 trvcatelog = this.工作空间.BrowserPad as trvLab工程目录;
                    //关联
                    trvcatelog.datachangeflg = false;
                    trvcatelog.fbCatalog.CalCatalog.关联(trvcatelog.fbCatalog);
                    trvcatelog.datachangeflg = true;
                }
                this.工作空间.UpdateBlacklist();
            }

        }
        /// <summary>
        /// Same before-or-after rule as for project names, written to 修改后名称 of a material.
        /// </summary>
        private void 修改主要材料的名称(HLItem p)
        {
            if (rb名称前面.Checked)
                p.修改后名称 = comboBox1.Text + p.名称;
            else
                p.修改后名称 = p.名称 + comboBox1.Text;
        }
        /// <summary>
        /// Overload for a quota item shown in the consumption tree. It writes 修改后名称, not 修改后的名称.
        /// </summary>
        private void 修改主要材料的名称(XmItem p)
        {
            if (rb名称前面.Checked)
                p.修改后名称 = comboBox1.Text + p.名称;
            else
                p.修改后名称 = p.名称 + comboBox1.Text;
        }
        /// <summary>
        /// Removes the marker from materials with a "#" code. With a narrower scope it then walks
        /// from the root of the focused row in the consumption tree.
        /// </summary>
        internal void DeleteMaterialTag()
        {
            // Scratch string shared by the branches. Each use loads it from an HLItem or XmItem
            // 名称.
            string tempName;
            if (rb本工程.Checked)
            {
                //本工程
                if (cbx主要材料.Checked)
                {
                    //主要材料
                    trvLab消耗量 trvlhl = this.工作空间.RightPad as trvLab消耗量;
                    // If the right pad is not a trvLab消耗量, nothing is done apart from
                    // UpdateBlacklist. No memento revert or relink follows this pass in either
                    // scope.
                    if (trvlhl != null)
                    {
                        using (ClsTreeList cLTreeList = new ClsTreeList(trvlhl.XHList.TreeList))
                        {
                            for (int i = 0; i < cLTreeList.node.Count; i++)
                            {
                                cLTreeList.SetNode(cLTreeList.node[i]);
                                HLItem hLTtem = cLTreeList.HLItem;
                                // The same null and "#" code filter as adding decides which
                                // materials are cleaned.
                                if (hLTtem.Model.Code != null)
                                {
                                    if (hLTtem.Model.Code.Contains("#"))
                                    {
                                        // The cleaned 名称 goes into 修改后名称, and 名称 is left as it
                                        // was. With marker "主", 名称 "钢筋主" gives 修改后名称 "钢筋".
                                        tempName = hLTtem.名称;

                                        switch (comboBox1.Text)
                                        {
                                            case "经":
                                                tempName = tempName.Replace("经", "");
                                                break;
                                            case "主":
                                                tempName = tempName.Replace("主", "");
                                                break;

                                            default:
                                                tempName = tempName.Replace("xxx", "");
                                                break;
                                        }
                                        工作空间.AlertMessage(tempName);
                                        cLTreeList.HLItem.修改后名称 = tempName;
                                        cLTreeList.RefreshRow(cLTreeList.node[i]);
                                    }
                                }
                            }
                            cLTreeList.ConfirmChanges();
                        }
                    }
                }
                this.工作空间.UpdateBlacklist();
            }
            else
            {
                //非本工程
                if (cbx主要材料.Checked)
                {
                    //主要材料
                    trvLab消耗量 trvlhl = this.工作空间.RightPad as trvLab消耗量;
                    if (trvlhl != null)
                    {
                        using (ClsTreeList cLTreeList = new ClsTreeList(trvlhl.XHList.TreeList))
                        {
                            for (int i = 0; i < cLTreeList.node.Count; i++)
                            {

                                cLTreeList.SetNode(cLTreeList.node[i]);
                                HLItem hLTtem = cLTreeList.HLItem;
                                if (hLTtem.Model.Code != null)
                                {

                                    if (hLTtem.Model.Code.Contains("#"))
                                    {
                                        tempName = hLTtem.名称;

                                        switch (comboBox1.Text)
                                        {
                                            case "经":
                                                tempName = tempName.Replace("经", "");
                                                break;
                                            case "主":
                                                tempName = tempName.Replace("主", "");
                                                break;

                                            default:
                                                tempName = tempName.Replace("xxx", "");
                                                break;
                                        }
                                        工作空间.AlertMessage(tempName);
                                        cLTreeList.HLItem.修改后名称 = tempName;
                                        cLTreeList.RefreshRow(cLTreeList.node[i]);
                                    }
                                }
                            }
                            cLTreeList.ConfirmChanges();
                            TreeListNode jntreenode = cLTreeList.FocusedNode;
                            if (jntreenode != null)
                            {
                                cLTreeList.SetNode(jntreenode);
                                // The XmItem and HLItem checks are separate ifs, so a focused row
                                // of either kind is handled and a row of neither kind is only
                                // refreshed.
                                if (jntreenode.Tag as XmItem != null)
                                {
                                    XmItem p = cLTreeList.Model as XmItem;
                                    if (p != null)
                                    {
                                        // The focused row is only cleaned when it already has a
                                        // modified name.
                                        if (cLTreeList.XmItem.修改后名称 != null)
                                        {
                                            tempName = cLTreeList.XmItem.名称;

                                            switch (comboBox1.Text)
                                            {
                                                case "经":
                                                    tempName = tempName.Replace("经", "");
                                                    break;
                                                case "主":
                                                    tempName = tempName.Replace("主", "");
                                                    break;

                                                default:
                                                    tempName = tempName.Replace("xxx", "");
                                                    break;
                                            }
                                            工作空间.AlertMessage(tempName);
                                            // Only the modified name is changed here. The row
                                            // refresh happens once for both kinds, after the
                                            // HLItem check.
                                            cLTreeList.XmItem.修改后名称 = tempName;
                                        }



                                    }
                                }
                                if (jntreenode.Tag as HLItem != null)
                                {
                                    HLItem newhlitem = jntreenode.Tag as HLItem;
                                    if (newhlitem != null)
                                    {
                                        if (cLTreeList.HLItem.修改后名称 != null)
                                        {
                                            tempName = cLTreeList.HLItem.名称;

                                            switch (comboBox1.Text)
                                            {
                                                case "经":
                                                    tempName = tempName.Replace("经", "");
                                                    break;
                                                case "主":
                                                    tempName = tempName.Replace("主", "");
                                                    break;

                                                default:
                                                    tempName = tempName.Replace("xxx", "");
                                                    break;
                                            }
                                            工作空间.AlertMessage(tempName);
                                            cLTreeList.HLItem.修改后名称 = tempName;
                                        }

                                    }
                                }
                                cLTreeList.RefreshRow(jntreenode);
                                cLTreeList.ConfirmChanges();
                                jntreenode = jntreenode.RootNode();
                                using (ClsTreeList cLTreeList1 = new ClsTreeList(trvlhl.XHList.TreeList))
                                {
                                    // From the root, an XmItem is walked with 遍历定额项目 and an HLList
                                    // with 遍历消耗量, the same helpers the add path uses.
                                    cLTreeList.SetNode(jntreenode);
                                    XmItem p = cLTreeList.Model as XmItem;
                                    if (p != null)
                                    {
                                        遍历定额项目(p);
                                    }
                                    else if (cLTreeList.Model as HLList != null)
                                    {
                                        遍历消耗量(cLTreeList.Model as HLList);
                                    }

                                    cLTreeList1.RefreshAllNodes();
                                    cLTreeList1.ConfirmChanges();
                                }
                            }
                        }
                    }
                }
                this.工作空间.UpdateBlacklist();
            }

        }



        /// <summary>
        /// Stays null until a caller assigns it. 获取修改的项目 clears it, so it must be assigned before
        /// that call.
        /// </summary>
        public List<IMemento> MementoList
        {
            get { return mementoList; }
            set { mementoList = value; }
        }

        /// <summary>
        /// Replaces the list contents with the single memento of the "用户标识记录" component. If that
        /// memento is not a UserTagRecord.Memento, a null entry is added.
        /// </summary>
        internal void 获取修改的项目(GcCatalog 当前的目录)
        {
            this.MementoList.Clear();

            object obj = 当前的目录.Components["用户标识记录"].Memento;
            this.MementoList.Add(obj as UserTagRecord.Memento);
        }

        /// <summary>
        /// The document workspace the window marks in (its bill, catalog and consumption panes).
        /// </summary>
        public 标识工作空间 工作空间 { get; set; }

        /// <summary>
        /// The records put back after the last marking.
        /// </summary>
        private List<IMemento> mtlist;

        /// <summary>
        /// Marks the materials handed in (主要材料) the way the chosen position and marker say; none handed in: nothing.
        /// </summary>
        internal void 修改主要材料的名称()
        {
            if (主要材料 == null)
                return;
            // Each material goes through the HLItem overload, so the combo text and position
            // decide its 修改后名称.
            foreach (HLItem item in 主要材料)
                修改主要材料的名称(item);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal. base.Dispose runs in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 范围 (本工程, 单项工程, 单位工程, 分项工程) on the left; the marker (label1 + comboBox1), its place (名称前面 /
        /// 名称后面) and what is marked (主要项目 for 分部分项 / 措施, 主要材料) on the right; 添加标识, 删除标识, 取消 below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel1 = new Panel();
            this.groupBox1 = new GroupBox();
            this.rb本工程 = new RadioButton();
            this.rb单项工程 = new RadioButton();
            this.rb单位工程 = new RadioButton();
            this.rb分项工程 = new RadioButton();
            this.panel2 = new Panel();
            this.groupBox2 = new GroupBox();
            this.label1 = new Label();
            this.comboBox1 = new ComboBox();
            this.label2 = new Label();
            this.rb名称前面 = new RadioButton();
            this.rb名称后面 = new RadioButton();
            this.label3 = new Label();
            this.cbZyXmForFx = new CheckBox();
            this.cbZyXmForCs = new CheckBox();
            this.cbx主要材料 = new CheckBox();
            this.panel3 = new Panel();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.button4 = new Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // groupBox1: 范围
            this.rb本工程.Name = "rb本工程";
            this.rb本工程.Text = "本工程";
            this.rb本工程.Location = new System.Drawing.Point(12, 22);
            this.rb单项工程.Name = "rb单项工程";
            this.rb单项工程.Text = "单项工程";
            this.rb单项工程.Location = new System.Drawing.Point(12, 50);
            this.rb单位工程.Name = "rb单位工程";
            this.rb单位工程.Text = "单位工程";
            this.rb单位工程.Location = new System.Drawing.Point(12, 78);
            this.rb分项工程.Name = "rb分项工程";
            this.rb分项工程.Text = "分项工程";
            this.rb分项工程.Location = new System.Drawing.Point(12, 106);
            this.groupBox1.Controls.AddRange(new Control[] { this.rb本工程, this.rb单项工程, this.rb单位工程, this.rb分项工程 });
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Text = "范围";
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Name = "panel1";
            this.panel1.Width = 140;
            // groupBox2: the marker, its place and what is marked
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(12, 24);
            this.label1.AutoSize = true;
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Items.AddRange(new object[] { "-XM", "经", "主" });
            this.comboBox1.Location = new System.Drawing.Point(90, 20);
            this.label2.Name = "label2";
            this.label2.Text = "标识位置";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 54);
            this.rb名称前面.Name = "rb名称前面";
            this.rb名称前面.Text = "名称前面";
            this.rb名称前面.Location = new System.Drawing.Point(90, 50);
            this.rb名称后面.Name = "rb名称后面";
            this.rb名称后面.Text = "名称后面";
            this.rb名称后面.Location = new System.Drawing.Point(190, 50);
            this.label3.Name = "label3";
            this.label3.Text = "标识内容";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 84);
            this.cbZyXmForFx.Name = "cbZyXmForFx";
            this.cbZyXmForFx.Text = "分部分项主要项目";
            this.cbZyXmForFx.AutoSize = true;
            this.cbZyXmForFx.Location = new System.Drawing.Point(90, 80);
            this.cbZyXmForCs.Name = "cbZyXmForCs";
            this.cbZyXmForCs.Text = "主要项目";
            this.cbZyXmForCs.AutoSize = true;
            this.cbZyXmForCs.Location = new System.Drawing.Point(90, 104);
            this.cbx主要材料.Name = "cbx主要材料";
            this.cbx主要材料.Text = "主要材料";
            this.cbx主要材料.AutoSize = true;
            this.cbx主要材料.Location = new System.Drawing.Point(90, 128);
            this.groupBox2.Controls.AddRange(new Control[] { this.label1, this.comboBox1, this.label2, this.rb名称前面, this.rb名称后面, this.label3, this.cbZyXmForFx, this.cbZyXmForCs, this.cbx主要材料 });
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Text = "标识";
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Name = "panel2";
            // panel3: the buttons
            this.button2.Name = "button2";
            this.button2.Text = "添加标识";
            this.button2.Location = new System.Drawing.Point(150, 8);
            this.button2.Click += new EventHandler(this.button2_Click);
            this.button3.Name = "button3";
            this.button3.Text = "删除标识";
            this.button3.Location = new System.Drawing.Point(240, 8);
            this.button3.Click += new EventHandler(this.button3_Click);
            this.button1.Name = "button1";
            this.button1.Text = "取消";
            this.button1.DialogResult = DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(330, 8);
            this.button4.Name = "button4";
            this.button4.Text = "帮助";
            this.button4.Visible = false;
            this.panel3.Controls.AddRange(new Control[] { this.button2, this.button3, this.button1, this.button4 });
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Height = 40;
            this.panel3.Name = "panel3";
            // form
            this.ClientSize = new System.Drawing.Size(480, 220);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.CancelButton = this.button1;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "批量设置主要项目主要材料名称标识窗体";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "批量设置主要项目主要材料名称标识";
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
