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
        public List<XmItem> 主要项目;
        public List<HLItem> 主要材料;
        private List<IMemento> mementoList;

        private IContainer components;
        private Panel panel1;
        private GroupBox groupBox1;
        private RadioButton rb本工程;
        private RadioButton rb单项工程;
        private RadioButton rb单位工程;
        private RadioButton rb分项工程;
        private Panel panel2;
        private Panel panel3;
        private Button button3;
        private Button button2;
        private Button button1;
        private ComboBox comboBox1;
        private Label label1;
        private CheckBox cbx主要材料;
        private CheckBox cbZyXmForFx;
        private RadioButton rb名称后面;
        private RadioButton rb名称前面;
        private Button button4;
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
                rb名称前面.Checked = temp;
                rb名称后面.Checked = !temp;
            }
            else
            {
                rb名称后面.Checked = true;
            }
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
            修改主要项目的名称();

            修改主要材料的名称();
            Close();
        }
        //删除标识
        private void button3_Click(object sender, EventArgs e)
        {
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
                        item.名称 = (rb名称前面.Checked ? "经" : "") + item.名称 + (rb名称前面.Checked ? "" : "经");
                        break;
                    case "主":
                        item.名称 = (rb名称前面.Checked ? "主" : "") + item.名称 + (rb名称前面.Checked ? "" : "主");
                        break;
                    default:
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
                    if (jntree != null)
                    {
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
                            cLTreeList.ConfirmChanges();
                            // Narrower scopes start from the focused row of the document tree.
                            // Nothing more is walked when no row has focus.
                            TreeListNode jntreenode = cLTreeList.FocusedNode;
                            if (jntreenode != null)
                            {
                                if (rb单位工程.Checked)
                                {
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
                    trvcatelog.MoveFocuseOnNode(trvcatelog.fbCatalog);
                    trvcatelog.datachangeflg = true;
                }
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
                                if (jntreenode.Tag as XmItem != null)
                                {
                                    XmItem p = cLTreeList.Model as XmItem;
                                    if (p != null)
                                    {
                                        修改主要材料的名称(cLTreeList.XmItem);
                                        cLTreeList.XmItem.修改后名称 = cLTreeList.XmItem.设置标识;

                                    }
                                }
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
                                using (ClsTreeList cLTreeList1 = new ClsTreeList(trvlhl.XHList.TreeList))
                                {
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
            string tempName;
            if (rb本工程.Checked)
            {
                //本工程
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
                    trvLab工程目录 trvcatelog = this.工作空间.BrowserPad as trvLab工程目录;
                    //关联
                    trvcatelog.datachangeflg = false;
                    trvcatelog.fbCatalog.CalCatalog.关联(trvcatelog.fbCatalog);
                    trvcatelog.datachangeflg = true;
                }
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
                            TreeListNode jntreenode = cLTreeList.FocusedNode;
                            if (jntreenode != null)
                            {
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
            string tempName;
            if (rb本工程.Checked)
            {
                //本工程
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
    }
}
