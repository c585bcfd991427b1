/*
 * Applies one typed real price to a CrHsItem from a small dialog that can also be hosted through
 * ICombineInterface, where CombineFormInit leads to Init. OK and Enter in the price box both run
 * DoAction and then set DialogResult.OK; Cancel and Escape close the title bar and then the form.
 * While TreeList is set, DoAction branches on the item's ration type: Norm and Single go through
 * Dedj1, and Multi goes through Dedj2. In every case it then reports the item to the navigation
 * manager, marks the document modified and copies the item's DeHsLog into HsLog. DocumentWorkspace
 * must be set before DoAction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QdViewShare.CombineForm;

using RaldaZa.UIControl;

using RaldaZa.QD2013.DataProcess;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.HsUI
{
    public class DedjhsForm2 : BaseHsForm, ICombineInterface
    {
        private XmItem m_xm = new XmItem();
        /// <summary>
        /// The conversion item that DoAction edits. Dedj1 and Dedj2 read it through the CrHsItem
        /// property.
        /// </summary>
        private CrHsItem m_crhs = new CrHsItem();
        private IDocumentWorkspace _documentWorkspace = null;
        /// <summary>
        /// DoAction branches on the ration type only while this is set through TreeList.
        /// </summary>
        private RaldaZa.UIControl.cxTreeList _templist = null;
        private string _actionName = "定额单价换算";
        private bool _isagainDj = false;//再分析
        private RationNavigationManager _rationNavigationManager = null;
        private RationNavigationManager _CustomrationNavigationManager = null;
        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        public TextBox txtRealValue;
        private Label label1;
        private Panel panel2;
        private Panel pnlButton;
        private Panel panelDx;
        private Panel panelOnly;
        public cxTreeList tlItem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkShow;
        public DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbContent;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        private Panel ultraPanel1;
        public DedjhsForm2()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Rows whose SHOW_COLUMN is not a string parsing as a bool are skipped; a stored bool
        /// value or null makes "as string" give null. When SHOW_COLUMN is true, an edited value
        /// goes into both the cell and the row's HLItem X field. When false, the cell is reset to
        /// the stored value, so such rows cannot be edited. ID_DETAIL is always blanked, and
        /// HL_NAME and HL_UNIT always show the HLItem's values.
        /// </summary>
        private void DoSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
            HLItem hlitem = e.Node.GetValue("HLINFO") as HLItem;
            cxTreeList curTreeList = sender as cxTreeList;
            bool bshow;
            if (!bool.TryParse(e.Node.GetValue("SHOW_COLUMN") as string, out bshow))
                return;

            if (e.Column.FieldName == "ID_DETAIL")
            {
                e.SetValue("");
            }
            else if (e.Column.FieldName == "ID_ORDER")
            {
                if (bshow)
                {
                    e.SetValue(e.Value);
                    // Only this column rebinds the tree. Convert.ToString turns a null value into "".
                    hlitem.XID_ORDER = Convert.ToString(e.Value);
                    curTreeList.RebindTree_Dev(false);
                }
                else
                {
                    e.SetValue(hlitem.XID_ORDER);
                }
            }
            else if (e.Column.FieldName == "HL_NAME")
            {
                e.SetValue(hlitem.XHL_NAME);
            }
            else if (e.Column.FieldName == "HL_UNIT")
            {
                e.SetValue(hlitem.XHL_UNIT);
            }
            else if (e.Column.FieldName == "HL_MONEY")
            {
                if (bshow)
                {
                    e.SetValue(e.Value);
                    hlitem.XHL_MONEY = Convert.ToString(e.Value);
                }
                else
                {
                    e.SetValue(hlitem.XHL_MONEY);
                }
            }
            else if (e.Column.FieldName == "HL_COUNT")
            {
                if (bshow)
                {
                    e.SetValue(e.Value);
                    hlitem.XHL_COUNT = Convert.ToString(e.Value);
                }
                else
                {
                    e.SetValue(hlitem.XHL_COUNT);
                }
            }
        }
        private void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
             HLItem hlitem = e.Node.GetValue("HLINFO") as HLItem; 
             cxTreeList curTreeList = sender as cxTreeList;
             bool bshow;
             if (!bool.TryParse(e.Node.GetValue("SHOW_COLUMN") as string, out bshow))

                 return;
        }
        public XmItem CurXmItem
        {
            get { return m_xm; }
            set { m_xm = value; }
        }
        public CrHsItem CrHsItem
        {
            get { return m_crhs; }
            set { m_crhs = value; }
        }
        public IDocumentWorkspace DocumentWorkspace
        {
            get { return _documentWorkspace; }
            set { _documentWorkspace = value; }
        }
        protected override Document GetDocumentForDekw()
        {
            return _documentWorkspace.Document;
        }
        /// <summary>
        /// 当前定额树表
        /// </summary>
        public RaldaZa.UIControl.cxTreeList TreeList
        {
            get { return _templist; }
            set { _templist = value; }
        }
        public void Init()
        {
            BandData();
        }
        private void BandData()
        {

        }
        #region  事件与操作
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            // The title bar is closed before the form.
            movableGlassTitleBar1.Closing();
            this.Close();
        }
        /// <summary>
        /// DoAction runs before DialogResult is set. Setting DialogResult ends a modal ShowDialog,
        /// so there is no Close call here, unlike Cancel.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DoAction();
            this.DialogResult = DialogResult.OK;
        }

        private void DedjhsForm2_Deactivate(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Defaults to "定额单价换算". GetDeHsType passes it into the conversion log.
        /// </summary>
        public string ActionName
        {
            get { return _actionName; }
            set { _actionName = value; }
        }
        /// <summary>
        /// 再分析
        /// </summary>
        public bool IsagainDj
        {
            get { return _isagainDj; }
            set { _isagainDj = value; }
        }

        #region 动态绑定
        #endregion
        #region ICombineInterface 成员
       
        public void CombineFormInit()
        {
            Init();
        }
        /// <summary>
        /// 抽取混凝土、砂浆等材料后，统一定额人工费、材料费和机械费
        /// </summary>
        private void UpdateDeMc(double xs, RaldaZa.QD2013.QDBusiness.CrHsItem item, double userValue = -1)
        {
            Document.UpdateDeMc(CrHsItem, xs);
        }
        #endregion

        /// <summary>
        /// Tab-id suffix in GetListHlItems, giving "_@Multi".
        /// </summary>
        public string RationName
        {
            get { return "Multi"; }
        }

        public RationNavigationManager RationNavigationManager
        {
            get
            {
                if (_rationNavigationManager == null)
                {
                    _rationNavigationManager = new RationNavigationManager();
                }
                return _rationNavigationManager;
            }
        }
        public RationNavigationManager CustomRationNavigationManager
        {
            get
            {
                if (_CustomrationNavigationManager == null)
                {
                    _CustomrationNavigationManager = new RationNavigationManager();
                }
                return _CustomrationNavigationManager;
            }
        }

        /// <summary>
        /// Backed by m_dex, which starts as an empty XmItem. Dedj1 and Dedj2 write it into the
        /// conversion item unchanged.
        /// </summary>
        private XmItem Dex
        {
            get { return m_dex; }
            set { m_dex = value; }
        }

        /// <summary>
        /// Same query and tree refresh as the single dialog's list, followed by
        /// ProcessHlItemsRecursively on the result.
        /// </summary>
        private List<HLItem> GetListHlItems()
        {
            List<HLItem> hllist = RationNavigationManager.GetHlItems(CustomRationNavigationManager.RationRelationGuid, RationName);
            var page = new PageInfo { tabId = DocumentWorkspace.Document.DocumentId + "_@" + RationName, treeList = null };
            ClientApi.RefreshTreeList(hllist, page);

            ProcessHlItemsRecursively(hllist);
            return hllist;
        }

        private void ProcessHlItemsRecursively(List<HLItem> hllist)
        {
        }
        /// <summary>
        /// Resets DeHsLog to "批量换算：". When the price box is not empty, Document extends the log
        /// from the action name and the typed text, and the item's original value is adjusted with
        /// the raw text. The text is not trimmed, so a lone space counts as a price. Dex is written
        /// even when the box is empty.
        /// </summary>
        private bool Dedj1()
        {
            CrHsItem item = CrHsItem;
            item.DeHsLog = "批量换算：";
                      
            //定额换算类型
            string dedesc = this.GetDeHsType();
            
            if (txtRealValue.Text != "")
            {
                item.DeHsLog = Document.ApplyDeHslogByDeKw(item.DeHsLog, dedesc, "", txtRealValue.Text, txtRealValue.Text);
                item.AdjustOriginalValue(txtRealValue.Text);
            }
            item.PropertyMath.SetPropValue(item, item.PropertyMath.XmdexPropName, Dex);
            // Always false, so in DoAction the Norm and Single cases take their else branch and
            // use NotifyPropertyChanged's result.
            return false;
        }
        private bool Dedj2()
        {
            CrHsItem item = CrHsItem;
            item.DeHsLog = "批量换算：";
            // Dex's Deds_2 and Deds_3 are written first, then the price is handled as in Dedj1.
            item.PropertyMath.SetPropValue(item, item.PropertyMath.XmrgfPropName, Dex.Deds_2);
            item.PropertyMath.SetPropValue(item, item.PropertyMath.XmjxfPropName, Dex.Deds_3);
            item.PropertyMath.SetPropValue(item, item.PropertyMath.XmdexPropName, Dex);


            //定额换算类型
            string dedesc = this.GetDeHsType();

            if (txtRealValue.Text != "" )
            {
                item.DeHsLog = Document.ApplyDeHslogByDeKw(item.DeHsLog, dedesc, "", txtRealValue.Text, txtRealValue.Text);

                item.AdjustOriginalValue(txtRealValue.Text);
            }

            // True when either coefficient is not exactly 1.0. For example, 1.0 and 1.1 give true,
            // and DoAction then marks the item Isdanxian and appends "交叉换算".
            return (Dex.Deds_2 != 1.0 || Dex.Deds_3 != 1.0);
        }

        public void DoAction()
        {
            bool isUpdateDeRhjxFlag = false;
            CrHsItem item = CrHsItem;
            
                // Without a tree the type switch is skipped, but the notification, the modified
                // flag and HsLog still follow.
                if (_templist != null)
                {
                    switch (item.GetDeType())
                    {
                        case DeType.Norm:

                            if (Dedj1())
                            {
                                isUpdateDeRhjxFlag = true;

                                item.DeHsLog += "定额再分析";
                                // Looks the ration up in its detail form first, then plainly by
                                // guid. The found item is cloned before editing, and a second
                                // clone is kept as the before-snapshot.
                                XmItem xm = RationNavigationManager.GetXmItemByDedetailXmItem(item.RationRelationGuid, CurXmItem) as XmItem;
                                if (xm == null)
                                {
                                    xm = RationNavigationManager.GetXmItem(item.RationRelationGuid) as XmItem;
                                }
                                if (xm != null)
                                {
                                    xm = xm.Clone() as XmItem;
                                    _methodXmItemDst = XmItemLogic.Clone(xm);

                                    Document document = this.DocumentWorkspace.Document as Document;
                                    if (document != null)
                                    {
                                        // _methodXmItemDst was set just above, so GetMethodState
                                        // gives DeCustom here.
                                        document.ChangeMethodUpdate(GetMethodState(), item, MethodEnum.DeCustom, true);
                                    }
                                    string bh = document.GetSelectedDeInfo().Bh;
                                    if (!string.IsNullOrWhiteSpace(bh))
                                    {
                                        // Each CrHsItem sharing the guid and the selected code
                                        // takes CurXmItem's RationName, RationRelationGuid and
                                        // dedetKW in its Zj properties. The list is then copied
                                        // with the item's DeKws.
                                        var des = RationNavigationManager.GetCrHsItemsByUniqueDe(item.RationRelationGuid, bh, true);
                                        foreach (var de in des)
                                        {
                                            de.PropertyMath.SetPropValue(de, de.PropertyMath.XmdetailRationNameByZjPropName, CurXmItem.RationName, false);
                                            de.PropertyMath.SetPropValue(de, de.PropertyMath.XmdetailRationRelationGuidByZjPropName, CurXmItem.RationRelationGuid, false);
                                            de.PropertyMath.SetPropValue(de, de.PropertyMath.XmdetailDeKwsByZjPropName, CurXmItem.dedetKW, false);
                                        }
                                        CrHs.CopyFileDetailRationByZjPropAsync(item.RationRelationGuid, des, item.DeKws);
                                    }
                                    // The clone takes the item's 人工费 and 机械费 coefficients and its
                                    // Dex value.
                                    xm.PropertyMath.SetPropValue(xm, xm.PropertyMath.XmrgfPropName, item.PropertyMath.XmrgfPropValue);
                                    xm.PropertyMath.SetPropValue(xm, xm.PropertyMath.XmjxfPropName, item.PropertyMath.XmjxfPropValue);
                                    xm.PropertyMath.SetPropValue(xm, xm.PropertyMath.XmdexPropName, item.PropertyMath.XmdexPropValue);

                                    if (xm.RationName == "人工机械费" || xm.RationName == "建筑工程" || xm.RationName == "安装工程")
                                    {
                                        TreeListUtils.CalculateRgJxfFromRationXmItem(xm); //刷新人工机械费调整,同步回文件定额内的人工机械费调整
                                    }
                                    document.ReanalyzationPriceMachineFee(xm);//重新分析单价机械费，并同步回文件定额内的单价机械费
                                    
                                    // The after-snapshot, taken once the price and machine fee are
                                    // re-analysed.
                                    _methodXmItemEnd = XmItemLogic.Clone(xm); 
                                    break;
                                    
                                }
                            }
                            else
                            {
                                isUpdateDeRhjxFlag = item.NotifyPropertyChanged(item.RationName);
                            }
                            break;
                        case DeType.Single:
                            if (Dedj1())
                            {
                                // Reached only when Dedj1 returns true.
                                item.DeHsLog += "单独屈低";
                            }
                            else
                            {
                                isUpdateDeRhjxFlag = item.NotifyPropertyChanged(item.RationName);
                            }
                            break;
                        case DeType.Multi:
                            // The only case whose helper can return true.
                            if (Dedj2())
                            {
                                item.Isdanxian = true;
                                item.DeHsLog += "交叉换算";
                            }
                            else
                            {
                                isUpdateDeRhjxFlag = item.NotifyPropertyChanged(item.RationName);
                            }
                            break;
                    }
                    if (CurXmItem != null)//将先前XmItem还原回去
                    {
                        CurXmItem.NotifyPropertyChanged();
                    }

                }
                // The item goes to OnCurXmValueChanged as a one-element list.
                if (item.PropertyMath != null)
                {
                    List<CrHsItem> list = new List<CrHsItem>();
                    list.Add(item);
                    this.RationNavigationManager.OnCurXmValueChanged(list);
                }
                IDocument document1 = this.DocumentWorkspace.Document;
                if (document1 != null)
                {
                    document1.ApplyXmItemsModified();
                }
                // For a Multi item with Deds_3 1.1 and an empty price box, HsLog becomes
                // "批量换算：交叉换算".
                this.HsLog = item.DeHsLog;
        }

        private void DedjhsForm2_Shown(object sender, EventArgs e)
        {
            // The price box gets focus with its text selected, so typing replaces it and Enter
            // applies it.
            this.CapBar1.Activate();
            txtRealValue.Focus();
            txtRealValue.SelectAll();
        }

        private void txtRealValue_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter does what OK does and Escape does what Cancel does; the two checks are
            // independent.
            if (e.KeyCode == Keys.Enter)
            {
                DoAction();
                this.DialogResult = DialogResult.OK;
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                movableGlassTitleBar1.Closing();
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. The title-bar panel sits above pnlButton, which stacks panelOnly (price
        /// box, OK and Cancel) over panelDx (tlItem).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DedjhsForm2));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.txtRealValue = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.panelDx = new System.Windows.Forms.Panel();
            this.panelOnly = new System.Windows.Forms.Panel();
            this.ultraPanel1 = new System.Windows.Forms.Panel();
            this.movableGlassTitleBar1 = new RaldaZa.QD2013.HsUI.MovableGlassTitleBar();
            this.panel1.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.panelDx.SuspendLayout();
            this.panelOnly.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.txtRealValue);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 16);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.panel1.Size = new System.Drawing.Size(329, 71);
            this.panel1.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Appearance.FontSizeDelta = 1;
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(201, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取    消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Appearance.FontSizeDelta = 1;
            this.btnOK.Appearance.Options.UseFont = true;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(112, 35);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(63, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确    定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtRealValue
            // 
            this.txtRealValue.Location = new System.Drawing.Point(65, 8);
            this.txtRealValue.Name = "txtRealValue";
            this.txtRealValue.Size = new System.Drawing.Size(248, 21);
            this.txtRealValue.TabIndex = 0;
            this.txtRealValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRealValue_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "实际价格";
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 66);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(329, 5);
            this.panel2.TabIndex = 5;
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.panelDx);
            this.pnlButton.Controls.Add(this.panelOnly);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButton.Location = new System.Drawing.Point(0, 87);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(329, 85);
            this.pnlButton.TabIndex = 3;
            // 
            // panelDx
            // 
            this.panelDx.Controls.Add(this.tlItem);
            this.panelDx.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDx.Location = new System.Drawing.Point(0, 42);
            this.panelDx.Name = "panelDx";
            this.panelDx.Size = new System.Drawing.Size(329, 42);
            this.panelDx.TabIndex = 2;
            // 
            // panelOnly
            // 
            this.panelOnly.BackColor = System.Drawing.Color.Transparent;
            this.panelOnly.Controls.Add(this.panel1);
            this.panelOnly.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOnly.Location = new System.Drawing.Point(0, 0);
            this.panelOnly.Name = "panelOnly";
            this.panelOnly.Size = new System.Drawing.Size(329, 42);
            this.panelOnly.TabIndex = 0;
            // 
            // ultraPanel1
            // 
            this.ultraPanel1.BackColor = System.Drawing.Color.Transparent;
            this.ultraPanel1.Controls.Add(this.movableGlassTitleBar1);
            this.ultraPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraPanel1.Location = new System.Drawing.Point(0, 0);
            this.ultraPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(329, 16);
            this.ultraPanel1.TabIndex = 12;
            // 
            // DedjhsForm2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(329, 172);
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.ultraPanel1);
            this.Icon = global::RaldaZa.Properties.Resources.计价;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "DedjhsForm2";
            this.ShowInTaskbar = false;
            this.Deactivate += new System.EventHandler(this.DedjhsForm2_Deactivate);
            this.Shown += new System.EventHandler(this.DedjhsForm2_Shown);
            this.Controls.SetChildIndex(this.ultraPanel1, 0);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlButton.ResumeLayout(false);
            this.panelDx.ResumeLayout(false);
            this.panelOnly.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		private XmItem m_dex = new XmItem();

        /// <summary>
        /// The conversion's log (DoAction), the ration before and after a re-analysis, and the dialog's title bar.
        /// </summary>
        public string HsLog;
        /// <summary>
        /// _methodXmItemDst is assigned only in DoAction's re-analysis branch and is never reset in
        /// this class.
        /// </summary>
        private XmItem _methodXmItemDst;
        private XmItem _methodXmItemEnd;
        private MovableGlassTitleBar movableGlassTitleBar1;

        /// <summary>
        /// Used by the Shown handler to activate the title bar.
        /// </summary>
        private MovableGlassTitleBar CapBar1
        {
            get { return movableGlassTitleBar1; }
        }

        /// <summary>
        /// 定额换算类型: the dialog's action (定额单价换算).
        /// </summary>
        private string GetDeHsType()
        {
            return this.ActionName;
        }

        /// <summary>
        /// How the ration's price was worked out before the re-analysis: from its own analysis once one ran.
        /// </summary>
        private MethodEnum GetMethodState()
        {
            // Before the first re-analysis this gives De; after it, DeCustom for the rest of the
            // form's life.
            return _methodXmItemDst == null ? MethodEnum.De : MethodEnum.DeCustom;
        }
    }
}
