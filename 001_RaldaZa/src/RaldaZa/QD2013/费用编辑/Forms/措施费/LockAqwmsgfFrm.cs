/*
 * Shows the document's catalog tree in a read-only tree list and applies safety fee locking to it
 * when the execute button is clicked. The mode string passed to the constructor drives the work:
 * the exact smart mode computes a lock amount from fee totals, any mode starting with "锁定" reuses
 * the amount already stored, and the other modes write no amount. btnExecLock_Click chooses the
 * root nodes or the focused node, ExecLock visits their catalogs, and a second pass inside
 * RefreshFYItemObserver marks the same catalogs with IsGfFee before the tree is rebound. The two
 * tool-strip toggles are loaded and saved through IntelligentAqwmsgfDB, and they also switch on
 * the material and rate adjustments.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using System.ComponentModel;
using DevExpress.XtraTreeList.Columns;
using System.Drawing;
using System.Linq;
using RaldaZa.QD2013.DataCenter;

namespace RaldaZa.QD2013.费用编辑.Forms.措施费
{
    public class LockAqwmsgfFrm : Form
    {
        private IDocumentWorkspace Workspace;
        /// <summary>
        /// Builds the controls only; Workspace stays null, so Document, FeeView and every handler
        /// that uses them need the other constructor.
        /// </summary>
        public LockAqwmsgfFrm()
        {
            InitializeComponent();
        }

        public LockAqwmsgfFrm(IDocumentWorkspace workspace,string mode)
        {
            InitializeComponent();
            Workspace = workspace;
            // InitForm runs after Workspace is set because it reads the document and the stored
            // options through it.
            InitForm(mode);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tbFuncDescription;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.Button btnUnlock;
        private System.Windows.Forms.Button btnCancel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        public cxTreeListPlus tlCatalog;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit InplaceDefaultEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit _XMMC_;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox riDW;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBoxForLB;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit CheckEditForZYXM;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBoxForDW;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riNone;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand13;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand14;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand15;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand16;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand32;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand33;
        private System.Windows.Forms.ToolStripButton tscbUseKzjFlWhenLower;
        private System.Windows.Forms.ImageList checkStateImages;
        private System.Windows.Forms.ToolStripButton tscbLockClWhenMinus;
        private System.Windows.Forms.Button btnLock;
        /// <summary>
        /// Yields null when the workspace document is not a Document.
        /// </summary>
        private Document Document
        {
            get
            {
                return (Workspace.Document as Document);
            }
        }

        public string Mode { get; set; }

        /// <summary>
        /// A new LockFeeView is built on each access, so every read reflects the workspace as it is
        /// at that moment.
        /// </summary>
        private LockFeeView FeeView
        {
            get { return new LockFeeView(Workspace); }
        }
        /// <summary>
        /// Both are set only at the end of a completed execute; until then they stay false.
        /// </summary>
        public bool UseKzjFlWhenLower { get; private set; }
        public bool LockClWhenMinus { get; private set; }

        private void InitForm(string mode)
        {
            // The toggle states are read from the stored options first, so
            // InitToolScripButtonImage below picks the matching icons.
            tscbUseKzjFlWhenLower.Checked = IntelligentAqwmsgfDB.GetUseKzjFlWhenLower(Workspace);
            tscbLockClWhenMinus.Checked = IntelligentAqwmsgfDB.GetLockClWhenMinus(Workspace);

            Mode = mode;
            // The mode string doubles as the window title.
            Text = mode;
            tlCatalog.OptionsBehavior.Editable = false;
            tlCatalog.OptionsView.ShowPreview = false;
            tlCatalog.OptionsView.ShowIndicator = false;
            tlCatalog.OptionsView.AutoWidth = true;
            // The key and parent field names let the tree list build its hierarchy from the bound
            // rows.
            tlCatalog.KeyFieldName = "ID";
            tlCatalog.ParentFieldName = "ParentID";
            tlCatalog.BeginUpdate();
            tlCatalog.DestroyFixedNodes();
            tlCatalog.DataSource = null;
            // With no projects the tree is left empty between BeginUpdate and EndUpdate.
            if (this.Document.GetProjectList().Count >= 1)
            {
                // The filter stays empty except for unit projects and other-item folders, where
                // the catalogs are limited to the unit's BH.
                string codeFilter = "";
                if (FeeView.FeeItemType == FeeItemType.单位工程
                    || FeeView.FeeItemType == FeeItemType.其他项目文件夹)
                {
                    codeFilter = FeeView.UnitOfProject.BH;
                }

                IntelligentAqwmsgfDB.BindCatalogs(tlCatalog, IntelligentAqwmsgfDB.GetCatalogRows(this.Document, codeFilter));
                tlCatalog.ExpandToLevel(0);
            }
            tlCatalog.EndUpdate();
            InitToolScripButtonImage();
            // The execute button shows in every mode; the unlock button shows only in the plain
            // lock mode.
            btnLock.Visible = true;
            btnUnlock.Visible = Mode == "锁定安全文明措施费";
        }

        private void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            object result = GetNodeValueBase((Element)e.Element, e.FieldName);
            e.Value = result;
        }

        /// <summary>
        /// Dispatches on the element type: the FyItem fields listed here are read directly,
        /// GcCatalog goes to GetNodeValueExtand, Dxgc computes TotalPrice with GetJe, and any other
        /// element yields null.
        /// </summary>
        private object GetNodeValueBase(Element element, string fieldname)
        {
            if (element is FyItem)
            {
                FyItem fy = (FyItem)element;
                if (fieldname == "TotalPrice")
                {
                    return fy.TotalPrice;
                }
                else if (fieldname == "FYJSJC")
                {
                    return fy.FYJSJC;
                }
                else if (fieldname == "SJGCLFL")
                {
                    return fy.SJGCLFL;
                }
                else if (fieldname == "SJJSZC")
                {
                    return fy.SJJSZC;
                }
                else if (fieldname == "SJAQWMJF")
                {
                    return fy.SJAQWMJF;
                }
                else if (fieldname == "SJQTGF")
                {
                    return fy.SJQTGF;
                }
                else if (fieldname == "JSJC")
                {
                    return fy.JSJC;
                }
                else if (fieldname == "GCLFL")
                {
                    return fy.GCLFL;
                }
                else if (fieldname == "JSZC")
                {
                    return fy.JSZC;
                }
                else if (fieldname == "AQWMJF")
                {
                    return fy.AQWMJF;
                }
                else if (fieldname == "QTGF")
                {
                    return fy.QTGF;
                }
                // Any other field is read by reflection; a name with no public property makes
                // GetProperty return null, and the GetValue call then throws.
                return element.GetType().GetProperty(fieldname).GetValue(element, null);
            }
            else if (element is GcCatalog)
            {
                return GetNodeValueExtand((GcCatalog)element, fieldname);
            }
            else if (element is Dxgc)
            {
                Dxgc fy = (Dxgc)element;
                if (fieldname == "TotalPrice")
                {
                    return fy.GetJe();
                }
                return element.GetType().GetProperty(fieldname).GetValue(element, null);
            }
            return null;
        }

        /// <summary>
        /// Material catalogs read as 0 for every field. Other catalogs compute GCLFL, JE, WGGCLFYHJ
        /// and AQWMJF with the current main-catalog base option and read every other field by
        /// reflection, the listed names and the default alike.
        /// </summary>
        public object GetNodeValueExtand(Element element, string fieldname)
        {
            GcCatalog catalog = (GcCatalog)element;
            Func<GcCatalog, bool> iscl = a => a.GetIsClFyItem();

            if (iscl(catalog))
            {
                if (fieldname.Contains("SJ"))
                {
                    return 0;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                switch (fieldname)
                {
                    case "GCLFL":
                        return catalog.GetGCFL(FeeView.UseJbrgBaseOnMainCatalog);
                    case "QD":
                    case "GLJ":
                    case "RGF":
                    case "CLF":
                    case "JXF":
                    case "HJ":
                    case "FXJ":
                    case "GS":
                    case "Code":
                    case "Name":
                    case "FYXMMC":
                    case "FYJSJC":
                    case "JDJSJC":
                    case "JSJC":
                    case "SJGCLFL":
                    case "SJJSZC":
                    case "SJAQWMJF":
                    case "SJQTGF":
                    case "JSZC":
                    case "QTGF":
                    case "RGFQD":
                    case "GLJQD":
                    case "JXFQD":
                    case "CLFQD":
                    case "FXJQD":
                        return element.GetType().GetProperty(fieldname).GetValue(element, null);
                    case "JE":
                        return catalog.GetJe(FeeView.UseJbrgBaseOnMainCatalog);
                    case "WGGCLFYHJ":
                        return catalog.GetWGGCLFYHJ(FeeView.UseJbrgBaseOnMainCatalog);
                    case "AQWMJF":
                        return catalog.GetAQWMJF(FeeView.UseJbrgBaseOnMainCatalog);
                    default:
                        return element.GetType().GetProperty(fieldname).GetValue(element, null);
                }
            }
        }
        #region 智能锁定按钮是否选中以及对应的图片
        /// <summary>
        /// 初始化智能锁定的那两个按钮在选中状态下显示的图片，以及未选中的时候显示的图片
        /// </summary>
        private void InitToolScripButtonImage()
        {
            // A checked toggle shows image index 3 and an unchecked one shows index 2.
            toolStrip1.ImageList = this.checkStateImages;
            tscbUseKzjFlWhenLower.ImageIndex = tscbUseKzjFlWhenLower.Checked ? 3 : 2;
            tscbLockClWhenMinus.ImageIndex = tscbLockClWhenMinus.Checked ? 3 : 2;

        }
        #endregion
        /// <summary>
        /// Rebinds the whole tree with a null code filter inside RefreshFYItemObserver; unlike
        /// InitForm, it does not limit the catalogs to the unit's BH.
        /// </summary>
        private void InitDataSource()
        {
            tlCatalog.BeginUpdate();
            tlCatalog.DestroyFixedNodes();
            tlCatalog.DataSource = null;
            Document.RefreshFYItemObserver(() =>
            {
                var catalogs = IntelligentAqwmsgfDB.GetCatalogRows(this.Document, null);
                IntelligentAqwmsgfDB.BindCatalogs(tlCatalog, catalogs);
                tlCatalog.ExpandToLevel(0);
            });
            tlCatalog.EndUpdate();

        }

        /// <summary>
        /// 获取自动调整措施费分部的分数，调增为负数，调减为正数，以方便汇总
        /// </summary>
        /// <param name="catalog"></param>
        /// <returns></returns>
        private double AutoAdjustAqwmsgfDw(GcCatalog catalog)
        {
            double sum = 0;
            var categs = ProjectCategorys.AllCategorys.Where(a => a.IsJBGC(ProjectDataSource.清单软件)).Select(a => a.Code).ToList();
            var wjgcs = catalog.FyItems.Where(a => categs.Contains(a.FYBM)).ToList();
            wjgcs.ForEach(a =>
            {
                sum += GetNewFl(a);
            });
            var zccoc = catalog.FyItems.Where(a => NetToolDB.ContainsCode(ProjectCategorys.ZcCategorys, a.FYBM)).Select(a => a.Code).ToList();
            var wjgcsQtgfs = catalog.FyItems.Where(a => zccoc.Contains(a.FYBM)).ToList();
            wjgcsQtgfs.ForEach(a =>
            {
                if (FeeView.UseJbrgBaseOnMainCatalog)
                {
                    sum += a.RGF * -1;
                }
                else
                {
                    sum += a.RGFQD * -1;
                }
            });
            return sum;
        }

        /// <summary>
        /// 获取自动调整措施费分项工程的分数，调增为负数，调减为正数，以方便汇总
        /// </summary>
        /// <param name="catalog"></param>
        /// <returns></returns>
        private double AutoAdjustAqwmsgfFx(GcCatalog catalog)
        {
            double sum = 0.0;
            // First adds GetNewFl for every cached item of every sub-item project in the catalog.
            catalog.Fxgcs.ForEach(fx =>
            {
                fx.GetCacheItems().ForEach(a =>
                {
                    sum += GetNewFl(a);
                });
            });

            //人工工程特殊情况
            double tHj = 0.0, vFl = 0.0;
            catalog.Fxgcs.ForEach(fx =>
            {
                fx.GetCacheItems().ForEach(a =>
                {
                    if (a.FYBM == TestLengthInfo.GlobalPath("lEyHlArHb"))
                    {
                        // This is assigned, not accumulated, so when several items match only the
                        // last one visited counts.
                        tHj = GetNewFl(a);
                    }
                    if (ProjectCategorys.ClCategorys.IsCl(a.FYBM) && (a.IsCacheForMaterial && RelevantDB.IsRelevantMaterial(a.FYBM)))
                    {
                        vFl += a.RGF;
                    }
                });
            });
            // Without the main-catalog base, (tHj + vFl) is taken off twice: tHj 10 and vFl 5
            // lower the sum by 30.
            if (!FeeView.UseJbrgBaseOnMainCatalog)
            {
                sum -= (tHj + vFl) * 2;
            }
            double gongCl = 0.0;
            // Only specialty codes 260801 and 260802 get the extra amount; for any other code
            // gongCl stays 0.
            if (IntelligentAqwmsgfDB.GetSpecialtyCode(Document) == "260801" || IntelligentAqwmsgfDB.GetSpecialtyCode(Document) == "260802")
            {
                double JaWjgcs = catalog.FyItems.Where(h => ProjectCategorys.JbgcCategorys.IsJBGC(h.FYBM)).Sum(a => GetNewFl(a));
                double JaWjgcsRg = catalog.FyItems.Where(h => ProjectCategorys.JbgcCategorys.IsJBGC(h.FYBM)).Sum(a => a.JE - a.RGF);
                double ZctmSum = catalog.FyItems.Where(a => ProjectCategorys.AllCategorys.IsZCTM(a.FYBM)).Sum(a => a.JE);
                double ZcObj = catalog.FyItems.Where(a => ProjectCategorys.AllCategorys.IS发承包人供应甲供材料(a.FYBM)).Sum(a => a.JE);
                double YgZcSUM = ZctmSum - ZcObj;
                // The bracket holds GetNewFl plus JE minus RGF of the basic-project items, plus
                // the JE of ZCTM items minus the JE of 发承包人供应甲供材料 items. The total is then scaled
                // by the factor from IntelligentAqwmsgfDB.ToFactor.
                gongCl = (JaWjgcs + JaWjgcsRg + YgZcSUM) * IntelligentAqwmsgfDB.ToFactor(TestLengthInfo.GlobalPath("lgIHWlblwe"));
            }
            double wjgcsQtgfSum = catalog.FyItems.Where(a => ProjectCategorys.ZcfyCategorys.IsZCFY(a.FYBM)).Sum(a =>
            {
                if (FeeView.UseJbrgBaseOnMainCatalog)
                {
                    return a.RGF;
                }
                else
                {
                    return a.RGFQD;
                }
            });
            // ZCFY items add their RGF, or their RGFQD without the main-catalog base, together
            // with gongCl.
            sum += (wjgcsQtgfSum + gongCl);

            return sum;
        }
        /// <summary>
        /// 因为取费的时候是分部分项取数，而智能锁定是一层取数，需要取数对其
        /// </summary>
        /// <param name="aqwmsgf"></param>
        /// <returns></returns>
        private double GetNewFl(FyItem aqwmsgf)
        {
            if (FeeView.UseJbrgBaseOnMainCatalog)
            {
                return aqwmsgf.GetAQWMJF(true) +
                        aqwmsgf.GetGCLFY(true) +
                         aqwmsgf.GetJSCJ(true) +
                          aqwmsgf.GetJSZC(true) +
                          aqwmsgf.GetSJAQWMJF(true) +
                          aqwmsgf.GetSJGCLFY(true) +
                          aqwmsgf.GetSJQTGF(true) +
                          aqwmsgf.GetSJJSZC(true) +
                          aqwmsgf.GetSJJSCJ(true) +
                          aqwmsgf.GetQTGF(true);
            }
            else
            {
                return aqwmsgf.AQWMJF +
                        aqwmsgf.GCLFL +
                         aqwmsgf.JSJC +
                        aqwmsgf.JSZC +
                          aqwmsgf.SJAQWMJF +
                          aqwmsgf.SJGCLFL +
                          aqwmsgf.SJQTGF +
                          aqwmsgf.SJJSZC +
                          aqwmsgf.SJJSCJ +
                          aqwmsgf.QTGF;
            }
        }

        /// <summary>
        /// CheckOnClick flips Checked before Click fires, so SaveOptions receives the new states of
        /// both toggles; the icons are refreshed only when it reports success.
        /// </summary>
        private void tscbUseKzjFlWhenLower_Click(object sender, EventArgs e)
        {
            if (IntelligentAqwmsgfDB.SaveOptions(tscbLockClWhenMinus.Checked, tscbUseKzjFlWhenLower.Checked, Workspace, Document))
            {
                InitToolScripButtonImage();
            }
        }

        private void tscbLockClWhenMinus_Click(object sender, EventArgs e)
        {
            if (IntelligentAqwmsgfDB.SaveOptions(tscbLockClWhenMinus.Checked, tscbUseKzjFlWhenLower.Checked, Workspace, Document))
            {
                InitToolScripButtonImage();
            }
        }

        private void btnExecLock_Click(object sender, EventArgs e)
        {
            // With the rate toggle on, execution stops unless the steel content has been adjusted
            // in the project.
            if (tscbUseKzjFlWhenLower.Checked)
            {
                if (!IntelligentAqwmsgfDB.HasSteelContentAdjusted(Document))
                {
                    MessageBox.Show("智能锁定未通过，因为工程没有进行钢材含量调整", "提示");
                    return;
                }
            }
            string mode = Mode;
            // Only a mode beginning with "锁定" gives true; the smart mode begins with "智能" and
            // gives false.
            bool lockOrUnlock = mode.StartsWith("锁定");
            // All root nodes are processed when no catalog is active, but for an other-item folder
            // only if it has a unit project. For a unit project they are also processed when the
            // active catalog is a Dxgc. In every other case only the focused node is processed.
            if (FeeView.FeeItemType == FeeItemType.其他项目文件夹)
            {
                if (Workspace.ActiveCatalog == null && FeeView.UnitOfProject != null)
                {
                    foreach (TreeListNode child in tlCatalog.Nodes)
                    {
                        ExecLock(child, mode, lockOrUnlock);
                    }
                }
                else
                {
                    ExecLock(tlCatalog.FocusedNode, mode, lockOrUnlock);
                }
            }
            else if (FeeView.FeeItemType == FeeItemType.单位工程)
            {
                if (Workspace.ActiveCatalog == null || Workspace.ActiveCatalog is Dxgc)
                {
                    foreach (TreeListNode child in tlCatalog.Nodes)
                    {
                        ExecLock(child, mode, lockOrUnlock);
                    }
                }
                else
                {
                    ExecLock(tlCatalog.FocusedNode, mode, lockOrUnlock);
                }
            }
            else
            {
                if (Workspace.ActiveCatalog == null)
                {
                    foreach (TreeListNode child in tlCatalog.Nodes)
                    {
                        ExecLock(child, mode, lockOrUnlock);
                    }
                }
                else
                {
                    ExecLock(tlCatalog.FocusedNode, mode, lockOrUnlock);
                }
            }
            // Repeats the same scope choice to tag each processed catalog with IsGfFee "True",
            // under a label chosen by whether the mode starts with "锁定".
            this.Document.RefreshFYItemObserver(() =>
            {
                if (FeeView.FeeItemType == FeeItemType.其他项目文件夹)
                {
                    if (Workspace.ActiveCatalog == null && FeeView.UnitOfProject != null)
                    {
                        foreach (TreeListNode child in tlCatalog.Nodes)
                        {
                            (child.Tag as GcCatalog).AddProperty<string>("IsGfFee", true.ToString());
                        }
                    }
                    else
                    {
                        (tlCatalog.FocusedNode.Tag as GcCatalog).AddProperty<string>("IsGfFee", true.ToString());
                    }
                }
                else if (FeeView.FeeItemType == FeeItemType.单位工程)
                {
                    if (Workspace.ActiveCatalog == null || Workspace.ActiveCatalog is Dxgc)
                    {
                        foreach (TreeListNode child in tlCatalog.Nodes)
                        {
                            (child.Tag as GcCatalog).AddProperty<string>("IsGfFee", true.ToString());
                        }
                    }
                    else
                    {
                        (tlCatalog.FocusedNode.Tag as GcCatalog).AddProperty<string>("IsGfFee", true.ToString());
                    }
                }
                else
                {
                    if (Workspace.ActiveCatalog == null)
                    {
                        foreach (TreeListNode child in tlCatalog.Nodes)
                        {
                            (child.Tag as GcCatalog).AddProperty<string>("IsGfFee", true.ToString());
                        }
                    }
                    else
                    {
                        (tlCatalog.FocusedNode.Tag as GcCatalog).AddProperty<string>("IsGfFee", true.ToString());
                    }
                }
            }, mode.StartsWith("锁定") ? "锁定安全文明措施费" : "解除安全文明措施费");
            // The tree is rebuilt after the changes so the cells show the new LockFl values and
            // amounts; the document is then flagged as changed.
            InitDataSource();
            Document.SetDocModify();
            UseKzjFlWhenLower = tscbUseKzjFlWhenLower.Checked;
            LockClWhenMinus = tscbLockClWhenMinus.Checked;
        }

        /// <summary>
        /// Builds the per-catalog action below and lets IntelligentAqwmsgfDB.ForEachCatalogNode run
        /// it from the start node. It then sets IsGfFee on that node through the workspace.
        /// </summary>
        private void ExecLock(TreeListNode node, string mode, bool lockOrUnlock)
        {
            System.Action<TreeListNode, GcCatalog> fun = (treeListNode, catalog) =>
            {
                #region 调整措施费锁定的部分
                double aqwmsgfTZ = 0.0;
                TreeListNode aqwmsgfNode = null;
                foreach (TreeListNode child in treeListNode.Nodes)
                {
                    // If several children are safety fee items, the last one found is kept.
                    if ((child.Tag as GcCatalog).GetIsAqwmsgfItem())
                    {
                        aqwmsgfNode = child;
                        if (mode == "智能锁定安全文明措施费")
                        {
                            // Smart mode negates the sum of the child's own adjustment and the
                            // visited catalog's sub-item adjustment: 120 and 80 give -200.
                            aqwmsgfTZ = -(AutoAdjustAqwmsgfDw(child.Tag as GcCatalog) + AutoAdjustAqwmsgfFx(catalog));
                        }
                        else if (mode.StartsWith("锁定"))
                        {
                            // Plain lock mode negates the stored LockFl. When CheckLockFl rejects
                            // the child, the node's LockFl is reset to 0, a LockFl memento of 0 is
                            // revoked on the matching cached item, and the amount becomes 0.
                            aqwmsgfTZ = -Convert.ToDouble(child.GetNodeValue("LockFl"));
                            if (!IntelligentAqwmsgfDB.CheckLockFl(child))
                            {
                                child.SetNodeValue("LockFl", 0);
                                catalog.GetCacheItems().Where(a => a.FYBM == child.GetNodeValue("FYBM").ToString()).ToList()[0]
                                        .RevokeMemento(IntelligentAqwmsgfDB.CreateFieldMemento(catalog.GetProject().BH, "LockFl", 0.ToString(), node));
                                aqwmsgfTZ = 0.0;
                            }
                        }
                    }
                }
                if (aqwmsgfNode != null)
                {
                    // Modes that are neither smart nor starting with "锁定" write no LockFl here.
                    if (mode == "智能锁定安全文明措施费" ||
                        mode.StartsWith("锁定"))
                    {
                        var vFl = aqwmsgfNode.GetNodeValue("LockFl");
                        // Only with the main-catalog base is the computed amount stored, rounded
                        // to two decimals, so -199.996 becomes -200.00. Otherwise the node's
                        // current LockFl is written back unchanged.
                        if (FeeView.UseJbrgBaseOnMainCatalog)
                        {
                            vFl = Convert.ToDecimal(aqwmsgfTZ.ToString("0.00"));
                        }
                        aqwmsgfNode.SetNodeValue("LockFl", vFl);
                        // The first cached item with the node's FYBM receives the value; the
                        // memento is taken after the assignment and accepted after the node edit
                        // ends.
                        var aqf = catalog.GetCacheItems().Where(a => a.FYBM == aqwmsgfNode.GetNodeValue("FYBM").ToString()).ToList()[0];
                        aqf.LockFl = Convert.ToDouble(vFl);
                        IMemento memento = aqf.CreateMemento();
                        aqwmsgfNode.EndEdit(true);
                        aqf.AcceptMemento(memento);
                    }
                }
                #endregion

                #region 自动根据智能锁定措施费调整材料
                // The material adjustment needs its toggle on, a mode other than smart that starts
                // with "锁定", and IsRuleClWhenMinus to hold. It reads the children of the start
                // node, not of the visited node.
                if (tscbLockClWhenMinus.Checked && mode != "智能锁定安全文明措施费")
                {
                    bool isRuleClWhenMinus = IntelligentAqwmsgfDB.IsRuleClWhenMinus(catalog);
                    var clNodes = node.Nodes.Cast<TreeListNode>().Where(a => (a.Tag as GcCatalog).GetIsClFyItem()).ToList();
                    foreach (TreeListNode item in clNodes)
                    {
                        var cl = item.Tag as GcCatalog;
                        if (mode.StartsWith("锁定"))
                        {
                            if (isRuleClWhenMinus)
                            {
                                // zcfyRG sums JE minus RGF, and zcfyJX sums CLF minus GLJ, over
                                // the child nodes whose Code equals ProjectCategorys.ZcfyCode.
                                var zcfyRG = node.Nodes.Cast<TreeListNode>().Where(a => a.GetNodeValue("Code").ToString() == ProjectCategorys.ZcfyCode)
                                   .Sum(b => (double)b.GetNodeValue("JE") - (double)b.GetNodeValue("RGF"));
                                var zcfyJX = node.Nodes.Cast<TreeListNode>().Where(a => a.GetNodeValue("Code").ToString() == ProjectCategorys.ZcfyCode)
                                   .Sum(b => (double)b.GetNodeValue("CLF") - (double)b.GetNodeValue("GLJ"));
                                // Sums ZMCFYGCL over the cached rows whose MCFYBM is "260501055"
                                // followed by the material catalog's CatalogIdent.
                                var qdsl = cl.GetJsDbCache().Where(a => a.MCFYBM == "260501055" + cl.CatalogIdent.ToString()).Sum(a => a.ZMCFYGCL);
                                // Adds the new JE to (zcfyRG + zcfyJX) times the factor times qdsl
                                // over 10000. With JE 1000, a sum of 2000, a factor of 0.5 and
                                // qdsl 10, the result is 1000 + 1 = 1001.
                                double jineBeforeZero = cl.GetNewJE(FeeView.UseJbrgBaseOnMainCatalog)
                                    + (zcfyRG + zcfyJX) * IntelligentAqwmsgfDB.ToFactor(TestLengthInfo.GlobalPath("lZpEZVYIIoL")) * qdsl / 10000;
                                // Looks under the parent catalog, or under the material catalog
                                // itself when the parent is not a GcCatalog. Exactly one match
                                // revokes a JE memento on it; otherwise the memento is added to
                                // the project and the node's JE is set directly.
                                var treeitem = (cl.GetParent() as GcCatalog ?? cl).GetFYItems().Where(a => a.Code == "260501055" + cl.CatalogIdent.ToString()).ToList();
                                if (treeitem.Count == 1)
                                {
                                    treeitem[0].RevokeMemento(IntelligentAqwmsgfDB.CreateFieldMemento(cl.GetProject().BH, "JE", jineBeforeZero.ToString(), item));
                                }
                                else
                                {
                                    cl.GetProject().AddMemento(IntelligentAqwmsgfDB.CreateFieldMemento(cl.GetProject().BH, "JE", jineBeforeZero.ToString(), item));
                                    item.SetNodeValue("JE", jineBeforeZero);
                                }
                            }
                        }
                    }
                }

                #endregion

                #region 自动定高措施费的基数
                // The rate adjustment also needs its toggle and a mode other than smart. It acts
                // on the first matching row of the visited node, while the rate is computed from
                // the start node's catalog.
                if (tscbUseKzjFlWhenLower.Checked && mode != "智能锁定安全文明措施费")
                {
                    var items = treeListNode.GetList().Where(a => a.FYBM == ("19120" + TestLengthInfo.GlobalPath("lazfFHEUqfH"))).ToList();
                    if (items.Count > 0)
                    {
                        var dw = node.Tag as GcCatalog;
                        var fl = AutoAdjustAqwmsgfDw(dw);
                        double QDFl = 0.0, GFfl = 0.0, dgGFCode = 0.0, dgQDCode = 0.0;
                        // GetDGFL is called without and then with the extra flag; the second call
                        // supplies the code and rate that are compared and applied below.
                        dgQDCode = dw.GetDGFL(fl, out QDFl);
                        dgGFCode = dw.GetDGFL(fl, out GFfl, true);
                        // The match is done on text, so a CODE of "5" equals a computed 5 but
                        // "5.0" does not.
                        if (items[0].GetNodeValue("CODE").ToString() == dgGFCode.ToString())
                        {
                            IntelligentAqwmsgfDB.SetFl(items[0], 2, GFfl);
                        }
                        else
                        {
                            // On a mismatch, ResetFl gets dgGFCode == 0 as its flag, and ClearFl
                            // then runs on the same row.
                            IntelligentAqwmsgfDB.ResetFl(items[0], dgGFCode == 0, false, 2);
                            IntelligentAqwmsgfDB.ClearFl(items[0], 2);
                        }
                    }
                }
                #endregion
            };
            IntelligentAqwmsgfDB.ForEachCatalogNode(node, (a, b) => fun(a, b));
            // This runs after the whole walk from the start node has finished.
            IntelligentAqwmsgfDB.SetNodeProperty(Workspace, node, "IsGfFee", true.ToString());
        }

        private void tlCatalog_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // Non-zero LockFl values are drawn in dark blue; null or empty values keep the default
            // color.
            if (e.Column.FieldName == "LockFl")
            {
                var lockFl = e.Node.GetValue("LockFl");
                if (lockFl != null && !lockFl.ToString().Equals(string.Empty) &&
                    Convert.ToDouble(lockFl) != 0)
                {
                    e.Appearance.ForeColor = Color.DarkBlue;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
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
        /// btnLock is wired to btnExecLock_Click, and cell values are served through
        /// DoGetNodeValue.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbFuncDescription = new System.Windows.Forms.TextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tscbUseKzjFlWhenLower = new System.Windows.Forms.ToolStripButton();
            this.tscbLockClWhenMinus = new System.Windows.Forms.ToolStripButton();
            this.checkStateImages = new System.Windows.Forms.ImageList(this.components);
            this.btnLock = new System.Windows.Forms.Button();
            this.btnUnlock = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tlCatalog = new cxTreeListPlus();
            this.treeListBand2 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand3 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand4 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand5 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand13 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand14 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand15 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand16 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand32 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand33 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.InplaceDefaultEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this._XMMC_ = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.riDW = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ComboBoxForLB = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.CheckEditForZYXM = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ComboBoxForDW = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.riNone = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tlCatalog)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbFuncDescription
            // 
            this.tbFuncDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbFuncDescription.Multiline = true;
            this.tbFuncDescription.ReadOnly = true;
            this.tbFuncDescription.Name = "tbFuncDescription";
            // 
            // btnLock
            // 
            this.btnLock.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnLock.Name = "btnLock";
            this.btnLock.Text = "锁定";
            this.btnLock.Click += new System.EventHandler(this.btnExecLock_Click);
            // 
            // btnUnlock
            // 
            this.btnUnlock.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnUnlock.Name = "btnUnlock";
            this.btnUnlock.Text = "解除";
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbFuncDescription);
            this.groupBox1.Controls.Add(this.btnLock);
            this.groupBox1.Controls.Add(this.btnUnlock);
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Height = 80;
            this.groupBox1.Name = "groupBox1";
            // 
            // checkStateImages
            // 
            this.checkStateImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            // 
            // tscbUseKzjFlWhenLower
            // 
            this.tscbUseKzjFlWhenLower.CheckOnClick = true;
            this.tscbUseKzjFlWhenLower.Name = "tscbUseKzjFlWhenLower";
            this.tscbUseKzjFlWhenLower.Click += new System.EventHandler(this.tscbUseKzjFlWhenLower_Click);
            // 
            // tscbLockClWhenMinus
            // 
            this.tscbLockClWhenMinus.CheckOnClick = true;
            this.tscbLockClWhenMinus.Name = "tscbLockClWhenMinus";
            this.tscbLockClWhenMinus.Click += new System.EventHandler(this.tscbLockClWhenMinus_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tscbUseKzjFlWhenLower,
            this.tscbLockClWhenMinus});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tlCatalog
            // 
            this.tlCatalog.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand2,
            this.treeListBand3,
            this.treeListBand4,
            this.treeListBand5,
            this.treeListBand13,
            this.treeListBand14,
            this.treeListBand15,
            this.treeListBand16,
            this.treeListBand32,
            this.treeListBand33});
            this.tlCatalog.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn6,
            this.treeListColumn7});
            this.tlCatalog.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.InplaceDefaultEditor,
            this._XMMC_,
            this.riDW,
            this.ComboBoxForLB,
            this.CheckEditForZYXM,
            this.ComboBoxForDW,
            this.riNone});
            this.tlCatalog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlCatalog.Name = "tlCatalog";
            this.tlCatalog.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.tlCatalog_NodeCellStyle);
            this.tlCatalog.GetNodeValue += this.DoGetNodeValue;
            // 
            // LockAqwmsgfFrm
            // 
            this.Controls.Add(this.tlCatalog);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.groupBox1);
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Name = "LockAqwmsgfFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.tlCatalog)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Wraps a GcCatalog with a settable LockFl and a JE computed from the document's catalogs.
    /// </summary>
    public class CatalogModel : Element
    {
        public CatalogModel(GcCatalog catalog)
        {
            this.Catalog = catalog;
        }
        public GcCatalog Catalog { get; set; }
        public double LockFl { get; set; }
        /// <summary>
        /// Recomputed on every read by summing GetJe over each catalog that Document.ForEachCatalog
        /// passes for this CatalogIdent; the local function adds to sum through the closure.
        /// </summary>
        public double JE
        {
            get
            {
                double sum = 0;
                void GetFxFy(GcCatalog fx)
                {
                    sum = sum + fx.GetJe();
                }
                Catalog.Document.ForEachCatalog(Catalog.CatalogIdent, GetFxFy);
                return sum;
            }
        }
    }
}
