/*
 * A dialog that applies a chosen conversion group to the entries found under the selector's items.
 * Init gives the workspace and items to an XmSelector, and BandGroups draws one radio and one
 * large button per displayed group. Checking a radio runs BandHsItems, which refills lstRations
 * from _rationDict through CheckHsItems and BindRationDict. Ticking rows runs
 * BindRationCheckedState, which writes the ticks back and re-adds the first item's children to the
 * document. The 换算 button snapshots the ticked entries into _rationList and commits a copy of the
 * group to each item. The counter _lockRationlist, raised around rows changed by code, keeps those
 * changes from being written back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.Model;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RaldaZa.UIControl;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.HsUI
{
    public partial class GrHsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Maps each found entry to its ticked state. CheckHsItems fills it and
        /// BindRationCheckedState overwrites it row by row. BindRationList passes it by ref to
        /// CheckNeedOrder, which may replace it. A conversion run sets it to null, and while it is
        /// null BindRationCheckedState does nothing.
        /// </summary>
        private Dictionary<XmItem, bool> _rationDict;
        /// <summary>
        /// Snapshot of the ticked keys of _rationDict, ordered by BH and rebuilt only by
        /// BindRationList. The run loop in btnHS_Click and the mementos in BindRationCheckedState
        /// read this snapshot, not the live dictionary.
        /// </summary>
        private IEnumerable<XmItem> _rationList;

        /// <summary>
        /// Holds the selector's current item while chkIsshowAll_CheckedChanged rebuilds the groups,
        /// so it can be put back afterwards.
        /// </summary>
        XmItem _savedXmItem;

        /// <summary>
        /// Template group set only in btnHS_Click. Each run commits a copy of it per item, and
        /// btnCancelCgHs_Click commits through it directly.
        /// </summary>
        private CgHsGroup _hsGroup;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel ultraPanel1;
        private System.Windows.Forms.Panel ultraPanel2;
        private System.Windows.Forms.Panel ultraPanel6;
        private System.Windows.Forms.ListView lstRations;
        private System.Windows.Forms.Panel ultraPanel5;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SimpleButton btnReverseSelect;
        private DevExpress.XtraEditors.SimpleButton btnUnselectAll;
        private DevExpress.XtraEditors.SimpleButton btnSelectAll;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Panel ultraPanel3;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnHS;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.SimpleButton btnCancelCgHs;
        private System.Windows.Forms.GroupBox gbHsGroups;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.ListView lvHsItems;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private XmSelectionControl xmSelectionControl1;
        private System.Windows.Forms.CheckBox chkTsfTy;
        private System.Windows.Forms.CheckBox chkIsshowAll;

        /// <summary>
        /// 当前选中定额
        /// </summary>
        public XmItem XmItem
        {
            // The current item lives on the selector; this property only forwards to it.
            get { return _selector.XmItem; }
            set { _selector.XmItem = value; }
        }
        XmSelector _selector;
        public GrHsForm()
        {
            InitializeComponent();
            // The selector exists from construction but has no workspace or items until Init runs.
            _selector = new XmSelector();
        }
        IDocumentWorkspace _workspace;

        /// <summary>
        /// Init 初始化窗口
        /// </summary>
        /// <param name="workspace"></param>
        /// <param name="hsGroups">用于绑定可选的换算功能组值不能为空</param>
        /// <param name="defGroup">预选取的换算功能组,可为空表示自动选取第1个换算组</param>
        public void Init(IDocumentWorkspace workspace, IEnumerable<XmItem> xmItems, IEnumerable<CgHsGroup> hsGroups, CgHsGroup defGroup) {
            // The workspace must be stored and the selector filled before BandGroups. BandGroups
            // ends in BandHsItems, which reads _selector.FirstQdItem and _workspace.Document
            // through CheckHsItems.
            _workspace = workspace;
            _selector.Init(workspace, xmItems);
            BandGroups(hsGroups, defGroup);
        }

        /// <summary>
        /// Shared CheckedChanged handler for all group radios. It also fires for the radio being
        /// unchecked, so only the radio that became checked rebinds, using the group kept in its
        /// Tag.
        /// </summary>
        void DoGroupClick(Object sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb != null) {
                if (rb.Checked) {
                    CgHsGroup hsGroup = rb.Tag as CgHsGroup;
                    if (hsGroup!=null) {
                        BandHsItems(hsGroup);
                    }
                }
            }
        }
        /// <summary>
        /// One radio per displayed group, in display order. BandGroups unhooks and removes them
        /// before drawing new ones, and CurrentHsGroup scans them for the checked one.
        /// </summary>
        readonly List<RadioButton> _radioButtons =new  List<RadioButton>();
        /// <summary>
        /// 将换算功能组 绑定到界面
        /// </summary>
        /// <param name="hsGroups">用于绑定可选的换算功能组值不能为空</param>
        /// <param name="defGroup">预选取的换算功能组,可为空表示自动选取第1个换算组</param>
        public void BandGroups(IEnumerable<CgHsGroup> hsGroups, CgHsGroup defGroup)
        {

            // Null groups and groups flagged CNotDisplay are dropped here. A default group with
            // CNotDisplay set and a non-empty CGUID is therefore not in dict below, and it throws.
            List<CgHsGroup> lst = hsGroups.Where(p => (p != null && !p.CNotDisplay)).ToList();

            foreach (RadioButton oldrb in _radioButtons)
            {
                oldrb.CheckedChanged -= DoGroupClick;
                this.gbHsGroups.Controls.Remove(oldrb);
            }


            _radioButtons.Clear();
            Dictionary<String, CgHsGroup> dict = new Dictionary<string, CgHsGroup>();
            DevExpress.XtraEditors.SimpleButton btn = null;
            // Groups go in two columns at x 6 and 166 (CHS_WIDTH + 6). currenth grows by 60 after
            // every second group, while gbxy grows by 70 (25 + 45) for every group and later sets
            // the box height.
            int currentw = 0;
            int currenth = 0;

            int INDEX = 0;
            const int CHS_WIDTH = 160;
            const int CHS_HIGHT = 60;
            const int MAX_XYZ = 6;
            const int PY_HEIGHT = 25;
            int gbxy = 0;
            foreach (CgHsGroup hsGroup in lst)
            {
                if (hsGroup.CNotDisplay)
                {
                    continue;//表示该换算不显示
                }
                RadioButton rb = new RadioButton();

                rb.Show();
                rb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                int ypos = MAX_XYZ + currenth;
                // Example for three groups: index 0 puts its radio at (6, 9) and its button at (6,
                // 31). Index 1 uses (166, 9) and (166, 31), after which currenth becomes 60. Index
                // 2 uses (6, 69) and (6, 91).
                rb.Location = new System.Drawing.Point((INDEX % 2 == 0 ? 6 : CHS_WIDTH + 6), ypos + 3);

                gbxy += PY_HEIGHT;
                btn = new DevExpress.XtraEditors.SimpleButton();
                {
                    btn.Show();

                    btn.BackColor = System.Drawing.SystemColors.ControlLight;
                    btn.Location = new System.Drawing.Point((INDEX % 2 == 0 ? 6 : CHS_WIDTH + 6), ypos + 25);
                    btn.Size = new System.Drawing.Size(150, 40);


                    btn.TabIndex = this._radioButtons.Count;
                    gbxy += 45;
                    btn.ForeColor = System.Drawing.Color.Blue;
                    btn.Text = hsGroup.Name;
                    // The button keeps its radio in Tag. Clicking it checks that radio, which
                    // raises CheckedChanged and so DoGroupClick, and radio auto-check clears the
                    // other radios in the box.
                    btn.Tag = rb;
                    btn.Click += delegate (Object sender, EventArgs e)
                    {
                        RadioButton rb1 = ((SimpleButton)sender).Tag as RadioButton;
                        rb1.Checked = true;

                    };
                    // Once the right-hand column is filled, the next pair starts 60 pixels lower.
                    if (INDEX % 2 == 1)
                    {
                        if (INDEX >= 1)
                        {
                            currenth = currenth + 60;
                        }
                    }

                    gbHsGroups.Controls.Add(btn);
                    // SetChildIndex places the button at position 1 and the radio at position 2 of
                    // the box's child order, which sets their z-order among its children.
                    gbHsGroups.Controls.SetChildIndex(btn, 1);

                    rb.Text = hsGroup.Name;
                    rb.Tag = hsGroup;
                    rb.CheckedChanged += DoGroupClick;
                    rb.TabIndex = this._radioButtons.Count;

                    // GUIDs are stored upper-cased, so the default-group check below ignores case.
                    // A later group with the same GUID replaces the earlier entry.
                    dict[hsGroup.CGUID.ToUpper()] = hsGroup;
                    gbHsGroups.Controls.Add(rb);
                    gbHsGroups.Controls.SetChildIndex(rb, 2);
                    _radioButtons.Add(rb);
                    INDEX++;
                }
            }


            // With three groups gbxy is 210, so label2 sits at y 220 and the box is 230 high.
            label2.Location = new System.Drawing.Point(0, gbxy + 10);
            gbHsGroups.Height = gbxy + 20;
            // With no default given, the first displayed group is used. If no group is displayed
            // either, ArgumentNullException is thrown. A default whose CGUID is empty skips the
            // membership check and is bound as given.
            if (defGroup == null)
            {
                if (lst.Count > 0)
                {
                    defGroup = lst[0];
                }
            }
            if (defGroup != null)
            {
                if (defGroup.CGUID.Length > 0 && dict.ContainsKey(defGroup.CGUID.ToUpper()) == false)
                {
                    throw new InvalidCastException("不合法的换算组defGroup参数-不在hsGroups参数集合中");
                }
                // Binding the default directly does not check its radio, so CurrentHsGroup returns
                // null until the user picks a group.
                BandHsItems(defGroup);//绑定对应的换算选项功能
            }
            else
            {
                throw new ArgumentNullException("不合法的hsGroups参数-集合为空");
            }
        }
        /// <summary>
        /// Reentrancy counter: while it is above zero, BindRationCheckedState returns at once, so
        /// rows changed by code are not written back into _rationDict. Callers raise it around
        /// their own row changes and lower it afterwards.
        /// </summary>
        int _lockRationlist=0;
        /// <summary>
        /// BandHsItems 绑定制定换算组的项目
        /// </summary>
        /// <param name="hsGroup"></param>
        public void BandHsItems(CgHsGroup hsGroup) {
            // The lock is held for the whole rebind, and CheckHsItems raises it again around the
            // row refill.
            _lockRationlist++;
            this.CheckHsItems();
            if (this._selector.HasItems) {
                // Sender is captured here and written back after the prompt is set. It ends the
                // block with its starting value unless an exception skips the write-back.
                var senderItem = this._selector.Sender as XmItem;
                try {
                    // Only the first checked row is used. The loop breaks after it whether or not
                    // its Tag is an XmItem, and the prompt reports the group against that row.
                    foreach (ListViewItem item in lstRations.CheckedItems) {
                        var checkedXmItem = item.Tag as XmItem;
                        if (null != checkedXmItem) {
                            this._selector.Prompt = QDTool.ReportQdhs(hsGroup, this._selector.DataSource, checkedXmItem);
                        }
                        break;
                    }
                    this._selector.Sender = senderItem;
                } catch (Exception ex) {
                    DoAnalyse(ex);
                }
            }
            _lockRationlist--;
        }
        /// <summary>
        /// CheckHsItems 检查可用换算
        /// </summary>
        void CheckHsItems()
        {
            var qdxm = _selector.FirstQdItem;
            lvHsItems.Items.Clear();

            try {
                // If ReportRationDict throws, the error is logged and shown, and _rationDict keeps
                // its previous value (null on the first call) for the binding below.
                this._rationDict = new QDBusiness.GrQd().ReportRationDict(qdxm);
            }
            catch (Exception ex) {
                DoAnalyse(ex);
                XtraMessageBox.Show("换算功能检查失败:" + ex.Message);
            }
            // The rations found are listed, and the ticked ones kept for the run.
            _lockRationlist++;
            this.BindRationDict();
            // BindRationDict runs first so the rows reflect the dictionary, then BindRationList
            // takes the ticked snapshot. The lock makes BindRationCheckedState ignore any
            // ItemChecked raised by the refill.
            this.BindRationList();
            _lockRationlist--;

        }


        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // SelectAll holds the lock, so the per-row ItemChecked events are ignored. The single
            // BindRationCheckedState call afterwards writes all rows at once.
            this.SelectAll(this.lstRations, true);
            this.BindRationCheckedState();
        }

        private void btnUnselectAll_Click(object sender, EventArgs e)
        {
            this.SelectAll(this.lstRations, false);
            this.BindRationCheckedState();
        }

        private void btnReverseSelect_Click(object sender, EventArgs e)
        {
            this.ReverseSelect(this.lstRations);
            this.BindRationCheckedState();
        }



        private void SelectAll(ListView listView, bool b)
        {
            _lockRationlist++;

            foreach (ListViewItem item in listView.Items)
            {
                item.Checked = b;
            }

            _lockRationlist--;
        }

        private void ReverseSelect(ListView listView)
        {
            var sm =_lockRationlist;
            // Setting the counter to -1 rather than raising it lets each toggled row's ItemChecked
            // run BindRationCheckedState. The earlier value is put back after the loop.
            _lockRationlist = -1;

            foreach (ListViewItem item in listView.Items)
            {
                item.Checked = !item.Checked;
            }

            _lockRationlist = sm;
        }
        /// <summary>
        /// Tag group of the first checked radio, or null when none is checked.
        /// </summary>
        private CgHsGroup CurrentHsGroup
        {
            get
            {
                foreach (var item in _radioButtons)
                {
                    if (item.Checked)
                    {
                        return item.Tag as CgHsGroup;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Tag of the first checked row in lvHsItems, or null when no row is checked or that Tag is
        /// not a CgHsItem.
        /// </summary>
        private CgHsItem CurrentHsItem
        {
            get
            {
                foreach (ListViewItem item in lvHsItems.Items)
                {
                    if (item.Checked)
                    {
                        return item.Tag as CgHsItem;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Rebuilds lstRations from _rationDict in two passes. The first pass works from the
        /// document's HL items that have Cghs set; the second makes a row for every dictionary
        /// entry. Rows are then added in this order: first-pass non-adjustment rows, dexms,
        /// adjustment rows from both passes, then second-pass other rows.
        /// </summary>
        private void BindRationDict()
        {
            this.lstRations.Items.Clear();
            // Width -2 autosizes the column to its header text.
            this.columnHeader3.Width = -2;
            if (null != this._rationDict)
            {
                // query orders every entry by BH, and col keeps only the ticked keys in that
                // order.
                var query=from p in this._rationDict where true orderby p.Key.BH select p;
                var col = from p in query where this._rationDict[p.Key] select p.Key;

                List<ListViewItem> items = new List<ListViewItem>();
                var dexms = new List<ListViewItem>();
                var dzdxms = new List<ListViewItem>();
                var dxms = new List<ListViewItem>();
                // An HL item whose Xmdll item is missing or deleted is skipped.
                var hl = from p in this._workspace.Document.GetHlItems(true) where p.Cghs select p;
                foreach (var hlxm in hl)
                {
                    var xmDll = _workspace.Document.GetItemByBh(hlxm.Xmdll);
                    if (null == xmDll || xmDll.IsDel)
                    {
                        continue;
                    }
                    // The preferred match is a ticked entry with CQDBH equal to the item's Xmdll
                    // and Bz equal to ItemClass.HLS. Failing that, any ticked entry with that
                    // CQDBH is taken, and with no match the item gives no row.
                    Loader[] value = (from p in col where p.CQDBH == hlxm.Xmdll && p.Bz == ItemClass.HLS select p).ToArray<Loader>();
                    if (value.Length <= 0)
                    {
                        value = (from p in this._rationDict where p.Key.CQDBH == hlxm.Xmdll && p.Value select p.Key).ToArray<Loader>();
                    }
                    if (value.Length > 0)
                    {
                        // Row text is Index when it is set and positive, otherwise BH. The row
                        // name is BH upper-cased.
                        string text = (null != hlxm.Index && 0 < hlxm.Index) ? hlxm.Index.ToString() : hlxm.BH;
                        ListViewItem listViewItem = new ListViewItem(text);
                        string text2 = string.Empty;
                        StringBuilder stringBuilder = new StringBuilder();
                        listViewItem.Name = hlxm.BH.ToUpper();
                        listViewItem.ToolTipText = (hlxm.BZNr1 + hlxm.Cldj3 + hlxm.Czy1 + hlxm.Cgcj1 + hlxm.Cgdj3 + hlxm.Clyj2);
                        // Non-empty strings and positive numbers from the HL item and its Xmdll
                        // item overwrite the matching fields of the first matching entry.
                        Loader loader = value[0];
                        if (!string.IsNullOrEmpty(hlxm.Cldj3))
                        {
                            loader.CLDJ = hlxm.Cldj3;
                        }
                        if (!string.IsNullOrEmpty(hlxm.Czy1))
                        {
                            loader.CZY = hlxm.Czy1;
                        }
                        if (!string.IsNullOrEmpty(hlxm.Cgcj1))
                        {
                            loader.CGCJ = hlxm.Cgcj1;
                        }
                        if (!string.IsNullOrEmpty(hlxm.Cgdj3))
                        {
                            loader.CGDJ = hlxm.Cgdj3;
                        }
                        if (hlxm.Xsdj > 0)
                        {
                            loader.XSDJ = hlxm.Xsdj;
                        }
                        if (hlxm.Xsf > 0)
                        {
                            loader.XSF = hlxm.Xsf;
                        }
                        if (!string.IsNullOrEmpty(hlxm.Clyj2))
                        {
                            loader.CLYJ = hlxm.Clyj2;
                        }
                        if (!string.IsNullOrEmpty(hlxm.Clf3))
                        {
                            loader.CLF = hlxm.Clf3;
                        }
                        if (!string.IsNullOrEmpty(xmDll.Cdanwei))
                        {
                            loader.DW = xmDll.Cdanwei;
                        }
                        if (!string.IsNullOrEmpty(xmDll.Cremark3))
                        {
                            loader.BZ = xmDll.Cremark3;
                        }
                        // The second column shows Bz3, else the Xmdll item's Cname1, else an empty
                        // string.
                        listViewItem.SubItems.Add(string.IsNullOrEmpty(hlxm.Bz3) ? string.IsNullOrEmpty(xmDll.Cname1) ? text2 : xmDll.Cname1 : hlxm.Bz3);
                        loader.LxSysInfoObj = hlxm;
                        listViewItem.Tag = loader;

                        // Grouping rule: CXMD3 rows are added items (G2). Otherwise a Ration that
                        // is an AdjustFactor makes an adjustment row (G1), and any other row is
                        // ordinary (G0).
                        ListViewGroup lvg = null;
                        //开始 **分组**
                        if (loader.CXMD == NgzdLoader.CXMD3)
                        {
                            lvg = this.lstRations.Groups["G2"]; //如果为 增项 则统计记入 增项分组
                        }
                        else
                        {
                            var dzd = loader.Ration as AdjustFactor;
                            if (null == dzd)
                            {
                                lvg = this.lstRations.Groups["G0"];//则为普通定额 并加入 普通定额分组 中
                            }
                            else
                            {
                                lvg = this.lstRations.Groups["G1"];//则为调整系数定额 并加入 调整系数分组 中
                                // For adjustment rows, the entry's name moves to the factor's
                                // CName and the entry shows the factor's CPoint instead. The
                                // factor takes the HL item's Index (0 when null) and BH.
                                dzd.CName = loader.CNAME;
                                loader.CNAME = dzd.CPoint;
                                dzd.Index = (int?)hlxm.Index ?? 0;
                                dzd.BH = hlxm.BH;
                                dzdxms.Add(listViewItem);
                            }
                        }
                        loader.SetList(this.lstRations.Items.Count);
                        // Adjustment rows are kept in dzdxms and the rest in items, so each
                        // first-pass row lands in exactly one list.
                        if (!dzdxms.Contains(listViewItem))
                        {
                            items.Add(listViewItem);
                        }
                        //结束 **分组**
                    }
                }



                // Second pass: every entry, ticked or not, gets a row built on a ClonetToLoader
                // copy and checked as in the dictionary. An entry used by the first pass therefore
                // also gets a row here.
                foreach (KeyValuePair<XmItem, bool> dexm in this._rationDict)
                {
                    Loader dzd = dexm.Key.ClonetToLoader();
                    string text = dexm.Key.BH;

                    ListViewItem listViewItem = new ListViewItem(text);
                    listViewItem.Name = dexm.Key.BH.ToUpper();
                    listViewItem.ToolTipText = dzd.CREMARK;
                    listViewItem.Tag = dzd;
                    listViewItem.Checked = dexm.Value;
                    ListViewGroup lvg = null;
                    //开始 **分组**
                    if (dzd.CXMD == NgzdLoader.CXMD3)
                    {
                        lvg = this.lstRations.Groups["G2"];
                    }
                    else
                    {
                        AdjustFactor dzdd = dzd.Ration as AdjustFactor;

                        if (null == dzdd)
                        {
                            lvg = this.lstRations.Groups["G0"];//则为普通定额 并加入 普通定额分组 中
                        }
                        else
                        {
                            lvg = this.lstRations.Groups["G1"];//则为调整系数定额 并加入 调整系数分组 中
                            // Same renaming as the first pass, except the factor's Index is 0 and
                            // BH comes from the entry.
                            dzdd.Index = 0;
                            dzdd.BH = dexm.Key.BH;
                            dzdd.CName = dzd.CNAME;
                            //可用的调整系数
                            dzd.CNAME = dzdd.CPoint;
                            dzdxms.Add(listViewItem);

                        }
                    }
                    // Added after the renaming, so adjustment rows show CPoint in the name column.
                    listViewItem.SubItems.Add(dzd.CNAME);
                    // SetList receives the row's position within its group, counted before the row
                    // is added.
                    dzd.SetList(lvg.Items.Count);
                    lvg.Items.Add(listViewItem);
                    if (!dzdxms.Contains(listViewItem))
                    {
                        dxms.Add(listViewItem);
                    }

                   //结束 **分组**




                }
                // BeginUpdate and EndUpdate batch the redraw while all rows are added.
                this.lstRations.BeginUpdate();

                this.lstRations.Items.Clear();
                this.lstRations.Items.AddRange(items.ToArray());

                //增项
                this.lstRations.Items.AddRange(dexms.ToArray());

                //调整系数
                this.lstRations.Items.AddRange(dzdxms.ToArray());

                //普通定额
                this.lstRations.Items.AddRange(dxms.ToArray());
                this.lstRations.EndUpdate();


            }
            else
            {
                this.lstRations.Items.Clear();
            }
        }

        void BindRationList()
        {
            // CheckNeedOrder takes the dictionary by reference and may replace it before the
            // snapshot is taken.
            this._workspace.Document.CheckNeedOrder(ref this._rationDict);

            // Example: ticked entries with BH B2 and A1 give _rationList [A1, B2], and unticked
            // entries are left out.
            var query = from p in this._rationDict where p.Value orderby p.Key.BH select p.Key;

            this._rationList = query.Cast<XmItem>().ToArray();
        }
        /// <summary>
        /// Copies each row's ticked state into _rationDict, then re-adds the ticked children of the
        /// first bill item through AddSysRoot inside a performance scope. Does nothing while
        /// _lockRationlist is above zero. _rationList is bound by BindRationList when still null.
        /// </summary>
        public void BindRationCheckedState() {
            if (_lockRationlist > 0 || this._rationDict == null) {
                return;
            }
            var drows = this.lstRations.Items;
            Dictionary<string, ListViewItem> dict = new Dictionary<string, ListViewItem>();
            foreach (ListViewItem drow in drows) {
                dict[drow.Name] = drow;
                // Each row's Tag is used as the key and the row's checked state becomes its value.
                // A Tag that is not an XmItem gives a null key, which Dictionary rejects with
                // ArgumentNullException.
                this._rationDict[drow.Tag as XmItem] = drow.Checked;
            }

            // The lock is held from here, so rows ticked by the document changes below are not
            // written back again.
            _lockRationlist++;

            // Only those children of the first item that are dictionary keys, ticked or not, are
            // passed on.
            var xmItems = this._selector.FirstQdItem.Children;
            var query1 = from p in xmItems where this._rationDict.ContainsKey(p) select p;
            XmItem[] array = query1.ToArray<XmItem>();
            object[] array2 = new object[]
            {
                this._workspace.Document.Setting,
                this._workspace.Document
            };
            if (this._rationList == null) {
                this.BindRationList();
            }
            // _rationList is rebuilt here only when null, so the mementos cover the last snapshot.
            // They are created when SaveToByte enumerates the query, before AddSysRoot runs, and
            // those bytes go to RestoreMemento afterwards.
            var query2 = from p in this._rationList select this._workspace.CurrentWsMemento.Create(p) ;
            byte[] data = HistoryMemento.SaveToByte(query2);
            // AddSysRoot is also invoked by name on the document, through the SetMethodValue
            // extension, with the array and 0.
            array2[1].SetMethodValue("AddSysRoot", new object[]
            {
                array,
                0
            });
            // The settings are serialised once. The factory given to AddSysRoot parses that text
            // back through CreateFromJson.
            string text = array2[0].AsJson();
            // AddSysRoot and the memento restore run inside a new performance scope. The returned
            // rows and that scope are then recorded together as one EmptyPerformanceContext.
            using (IPerformanceService performanceService = this._workspace.PerformanceService.CreateNew(this._workspace.Document)) {
                DataRow[] features = this._workspace.Document.AddSysRoot(array, (DataSet ds) => this.CreateFromJson(text));
                this._workspace.RestoreMemento(data);
                this._workspace.PerformanceService.Add(new EmptyPerformanceContext(performanceService, features));
            }

            // The same children are selected again, and each takes Cs from the document item with
            // the same BH.
            var query3 = from p in xmItems where this._rationDict.ContainsKey(p) select p;
            foreach (var i in query3) {
                i.Cs = this._workspace.Document.GetItemByBh(i.BH).Cs;
            }
            _lockRationlist--;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnCancelCgHs_Click(object sender, EventArgs e)
        {
            // Commits null to the first item through the last run's group, then the selector
            // rechecks that item.
            this._hsGroup.CommitHsItem(this._selector.FirstQdItem, null);
            this._selector.CheckXmItem(this._selector.FirstQdItem);
        }

        private void btnHS_Click(object sender, EventArgs e)
        {
            // The list is refreshed first, so _rationDict matches the current item before the
            // snapshot is taken.
            CheckHsItems();
            // In both branches _hsGroup becomes a new group with the fixed GUID and name. In the
            // second branch the checked radio only decides whether the run may start.
            if (chkIsshowAll.Checked) {
                _hsGroup = new CgHsGroup();
                _hsGroup.CNotDisplay = false;
                _hsGroup.CGUID = "UserHLGGUID";
                _hsGroup.Name = "换算功能组";
            } else {
                var g = this.CurrentHsGroup;
                if (g == null) {
                    MessageBox.Show("请选择一项换算功能组", "请检查");
                    return;
                }
                g = new CgHsGroup();
                g.CNotDisplay = false;
                g.CGUID = "UserHLGGUID";
                g.Name = "换算功能组";
                _hsGroup = g;
            }
            foreach (var item in lvHsItems.Items) {
                if (item is ListViewItem) {
                    (item as ListViewItem).Checked = false;
                }
            }
            _selector.Prompt = "正在创建换算功能，请稍后…";
            IEnumerable<XmItem> xmItems = null;
            try
            {
                // If collecting the items fails, the run stops before anything is committed and
                // the reason goes to the prompt.
                xmItems = this._selector.GetNextQdItems();
            }
            catch (Exception ex)
            {
                DoAnalyse(ex);
                this._selector.Prompt = "创建换算工作准备失败" + ex.Message;
                return;
            }
            try {
                // The snapshot every item in the loop uses is taken once, here.
                this.BindRationList();
                // Inside the selector's wait-form scope, each item gets its own copy of _hsGroup.
                // An item that CommitCnsItem accepts with the snapshot is analysed; any other goes
                // to CommitCg0Document.
                using (this._selector.WaitForm())
                    foreach (XmItem p in xmItems) {
                        CgHsGroup cgHsGroup = new CgHsGroup();
                        cgHsGroup.Copy(this._hsGroup);
                        if (cgHsGroup.CommitCnsItem(p, _rationList)) {
                            cgHsGroup.Analysis(p);
                        } else {
                            cgHsGroup.CommitCg0Document(p);
                        }
                    }
                this._selector.Prompt = "换算工作处理完成";
                // The lower and raise around BindRationList cancel out. Afterwards _rationDict is
                // null, so BindRationCheckedState ignores the cleared rows until CheckHsItems
                // fills it again.
                _lockRationlist--;
                this.BindRationList();
                _rationDict = null;
                _lockRationlist++;
                this.lstRations.Items.Clear();
            } catch (Exception ex) {
                // An exception stops the remaining items. Nothing here undoes the items already
                // handled, and the prompt shows the error.
                DoAnalyse(ex);
                _selector.Prompt = "创建换算中断" + ex.Message;
            }
        }
        void DoAnalyse(Exception ex)
        {
            // Errors reach the log only while chkTsfTy is ticked. Otherwise they are dropped,
            // apart from any message the caller shows.
            if (this.chkTsfTy.Checked) {
                this.txtLog.AppendText("换算分析错误:" + ex.Message);
                this.txtLog.AppendText("错误:" + ex.StackTrace);
            }
        }
        private void chkIsshowAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // With a checked group, the list is refreshed and the groups are rebound from
                // every entry of CgHsGroup.dic, keeping the current group as default. The
                // selector's item is kept across the rebind, and failures such as an invalid
                // default are shown in a message box.
                CgHsGroup group = this.CurrentHsGroup;
                if (group != null)
                {
                    this._savedXmItem = this._selector.XmItem;

                    this.CheckHsItems();
                    this.BandGroups(CgHsGroup.dic.Values.ToArray().Cast<CgHsGroup>(), group);
                    this._selector.XmItem = this._savedXmItem;
                }
                else
                {
                    DoGroupClick(sender, e);
                }
            }
            catch (Exception ex)
            {
                this.DoAnalyse(ex);

                XtraMessageBox.Show("加载 " + ex.Message);
            }

        }

        void DoItemCheck(Object sender, EventArgs e)
        {
            try
            {
                // Finds the first lvHsItems row whose text begins with the sender button's text.
                // If the list is empty or has no such row, it is refreshed and searched once more.
                ListViewItem item = ((lvHsItems.Items.Count > 0) ? lvHsItems.FindItemWithText((sender as Button).Text, false, 0) : null);
                if (null == item)
                {
                    this.CheckHsItems();
                    item = lvHsItems.FindItemWithText((sender as Button).Text, false, 0);
                }
                if (null != item)
                {
                    // Without Shift held, the first selected row is deselected so the found row
                    // takes its place. With Shift held, the found row is added to the selection.
                    if (((ModifierKeys & Keys.Shift) != Keys.Shift) && this.lvHsItems.SelectedItems.Count > 0)
                    {
                        this.lvHsItems.SelectedItems[0].Selected = false;
                    }
                    item.Selected = true;
                    item.EnsureVisible();
                    // Width -1 sizes the column to its longest item.
                    this.columnHeader4.Width = -1;
                }
            }
            catch (Exception ex)
            {
                this.DoAnalyse(ex);
                XtraMessageBox.Show(ex.Message);
            }
        }

        private void GrHsForm_Shown(object sender, EventArgs e)
        {
            // Runs when the form is first displayed.
            this.xmSelectionControl1.Init();
        }

        /// <summary>
        /// The object a JSON text stands for (the document settings the dialog hands to its view's change).
        /// </summary>
        private object CreateFromJson(string json)
        {
            // Null or empty text gives null. Any other text must be valid JSON, or Parse throws.
            return string.IsNullOrEmpty(json) ? null : Newtonsoft.Json.Linq.JToken.Parse(json);
        }

        /// <summary>
        /// Lays out the dialog: the project selector on top; the conversion groups (gbHsGroups,
        /// filled by BandGroups) and options on the left; the rations found (lstRations, grouped
        /// G0 ordinary, G1 adjustment factor, G2 added) with their select buttons in the middle; the
        /// conversion items (lvHsItems) and the log on the right; 换算, 取消换算 and 关闭 at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ultraPanel1 = new System.Windows.Forms.Panel();
            this.ultraPanel2 = new System.Windows.Forms.Panel();
            this.ultraPanel3 = new System.Windows.Forms.Panel();
            this.ultraPanel5 = new System.Windows.Forms.Panel();
            this.ultraPanel6 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lstRations = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.lvHsItems = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.btnSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnUnselectAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnReverseSelect = new DevExpress.XtraEditors.SimpleButton();
            this.btnHS = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelCgHs = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbHsGroups = new System.Windows.Forms.GroupBox();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.xmSelectionControl1 = new XmSelectionControl();
            this.chkTsfTy = new System.Windows.Forms.CheckBox();
            this.chkIsshowAll = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // xmSelectionControl1
            this.xmSelectionControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.xmSelectionControl1.Height = 60;
            this.xmSelectionControl1.Name = "xmSelectionControl1";
            // ultraPanel1: left, the conversion groups and options
            this.ultraPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.ultraPanel1.Width = 340;
            this.ultraPanel1.Name = "ultraPanel1";
            this.gbHsGroups.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbHsGroups.Height = 230;
            this.gbHsGroups.Text = "换算功能组";
            this.gbHsGroups.Name = "gbHsGroups";
            this.label2.AutoSize = true;
            this.label2.Text = "选择换算功能组后，勾选要换算的定额，按“换算”执行";
            this.label2.Name = "label2";
            this.gbHsGroups.Controls.Add(this.label2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Height = 70;
            this.groupBox1.Text = "选项";
            this.groupBox1.Name = "groupBox1";
            this.chkIsshowAll.Text = "显示全部换算";
            this.chkIsshowAll.Location = new System.Drawing.Point(8, 20);
            this.chkIsshowAll.AutoSize = true;
            this.chkIsshowAll.Name = "chkIsshowAll";
            this.chkIsshowAll.CheckedChanged += new System.EventHandler(this.chkIsshowAll_CheckedChanged);
            this.chkTsfTy.Text = "记录换算分析错误";
            this.chkTsfTy.Location = new System.Drawing.Point(8, 44);
            this.chkTsfTy.AutoSize = true;
            this.chkTsfTy.Name = "chkTsfTy";
            this.groupBox1.Controls.Add(this.chkIsshowAll);
            this.groupBox1.Controls.Add(this.chkTsfTy);
            this.ultraPanel1.Controls.Add(this.groupBox1);
            this.ultraPanel1.Controls.Add(this.gbHsGroups);
            // ultraPanel2: middle, the rations found
            this.ultraPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraPanel2.Name = "ultraPanel2";
            this.columnHeader1.Text = "编号";
            this.columnHeader2.Text = "名称";
            this.columnHeader3.Text = "说明";
            this.lstRations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3 });
            this.lstRations.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
                new System.Windows.Forms.ListViewGroup("G0", "普通定额"),
                new System.Windows.Forms.ListViewGroup("G1", "调整系数"),
                new System.Windows.Forms.ListViewGroup("G2", "增项") });
            this.lstRations.CheckBoxes = true;
            this.lstRations.FullRowSelect = true;
            this.lstRations.View = System.Windows.Forms.View.Details;
            this.lstRations.SmallImageList = this.imageList1;
            this.lstRations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstRations.Name = "lstRations";
            this.lstRations.ItemChecked += (sender, e) => this.BindRationCheckedState();
            this.ultraPanel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ultraPanel5.Height = 32;
            this.ultraPanel5.Name = "ultraPanel5";
            this.btnSelectAll.Text = "全选";
            this.btnSelectAll.Location = new System.Drawing.Point(4, 4);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            this.btnUnselectAll.Text = "全不选";
            this.btnUnselectAll.Location = new System.Drawing.Point(84, 4);
            this.btnUnselectAll.Name = "btnUnselectAll";
            this.btnUnselectAll.Click += new System.EventHandler(this.btnUnselectAll_Click);
            this.btnReverseSelect.Text = "反选";
            this.btnReverseSelect.Location = new System.Drawing.Point(164, 4);
            this.btnReverseSelect.Name = "btnReverseSelect";
            this.btnReverseSelect.Click += new System.EventHandler(this.btnReverseSelect_Click);
            this.ultraPanel5.Controls.Add(this.btnSelectAll);
            this.ultraPanel5.Controls.Add(this.btnUnselectAll);
            this.ultraPanel5.Controls.Add(this.btnReverseSelect);
            this.ultraPanel2.Controls.Add(this.lstRations);
            this.ultraPanel2.Controls.Add(this.ultraPanel5);
            // ultraPanel6: right, the conversion items and the log
            this.ultraPanel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.ultraPanel6.Width = 300;
            this.ultraPanel6.Name = "ultraPanel6";
            this.columnHeader4.Text = "换算项";
            this.columnHeader5.Text = "系数";
            this.columnHeader6.Text = "说明";
            this.lvHsItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader4, this.columnHeader5, this.columnHeader6 });
            this.lvHsItems.CheckBoxes = true;
            this.lvHsItems.FullRowSelect = true;
            this.lvHsItems.View = System.Windows.Forms.View.Details;
            this.lvHsItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvHsItems.Name = "lvHsItems";
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            this.panel2.Controls.Add(this.lvHsItems);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Height = 100;
            this.panel3.Name = "panel3";
            this.txtLog.Multiline = true;
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Name = "txtLog";
            this.panel3.Controls.Add(this.txtLog);
            this.ultraPanel6.Controls.Add(this.panel2);
            this.ultraPanel6.Controls.Add(this.panel3);
            // ultraPanel3: bottom, the commands
            this.ultraPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ultraPanel3.Height = 40;
            this.ultraPanel3.Name = "ultraPanel3";
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Width = 260;
            this.panel1.Name = "panel1";
            this.btnHS.Text = "换算";
            this.btnHS.Location = new System.Drawing.Point(4, 8);
            this.btnHS.Name = "btnHS";
            this.btnHS.Click += new System.EventHandler(this.btnHS_Click);
            this.btnCancelCgHs.Text = "取消换算";
            this.btnCancelCgHs.Location = new System.Drawing.Point(88, 8);
            this.btnCancelCgHs.Name = "btnCancelCgHs";
            this.btnCancelCgHs.Click += new System.EventHandler(this.btnCancelCgHs_Click);
            this.btnClose.Text = "关闭";
            this.btnClose.Location = new System.Drawing.Point(172, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnCancel_Click);
            this.panel1.Controls.Add(this.btnHS);
            this.panel1.Controls.Add(this.btnCancelCgHs);
            this.panel1.Controls.Add(this.btnClose);
            this.ultraPanel3.Controls.Add(this.panel1);
            // GrHsForm
            this.ClientSize = new System.Drawing.Size(960, 560);
            this.Controls.Add(this.ultraPanel2);
            this.Controls.Add(this.ultraPanel6);
            this.Controls.Add(this.ultraPanel1);
            this.Controls.Add(this.ultraPanel3);
            this.Controls.Add(this.xmSelectionControl1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "GrHsForm";
            this.Text = "工日换算";
            this.Shown += new System.EventHandler(this.GrHsForm_Shown);
            this.ResumeLayout(false);
        }

    }
}
