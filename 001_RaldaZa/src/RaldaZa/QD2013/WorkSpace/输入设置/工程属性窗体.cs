/*
 * Edits one project's properties: boxes for the decimal places of each priced field, and three
 * trees (统一, 单位, 标) of fee-type settings taken from the workspace's Tag. A caller sets WorkSpace
 * and then calls Init, which builds the trees, routes every edited cell through
 * DoSetNodeValueEvent into the node's memento and the document, fills the boxes from the
 * document's accuracy setting and shows the 统一 tree. The add, delete and restore buttons change
 * lists of the PropertySettingsModel held in the Tag and rebind the tree concerned. 确定 writes the
 * boxes into the accuracy setting unless the project is read-only; any close calls SetProperty
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model.工程精度;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.WorkSpace;

namespace RaldaZa.QD2013.WorkSpace.输入设置
{
    public class 工程属性窗体 : Form
    {
        private IDocumentWorkspace _Workspace;
        /// <summary>
        /// Refilled by InitModelSetting whenever the selected tab changes, so it always holds the
        /// setting object the document returned last.
        /// </summary>
        AccuracySetting _OriginalAccuracySetting;
        /// <summary>
        /// Copied from the workspace in Init; button1_Click reads it to decide whether the boxes
        /// are saved.
        /// </summary>
        private bool _isReadOnly;

        #region 构造
        public 工程属性窗体()
        {
            InitializeComponent();
        }
        #endregion

        #region 属性
        /// <summary>
        /// Must be set before Init, which returns without doing anything while it is null; the
        /// handlers and trees all reach the project through it.
        /// </summary>
        public IDocumentWorkspace WorkSpace
        {
            get { return _Workspace; }
            set { _Workspace = value; }
        }

        /// <summary>
        /// 锁住设置变化
        /// </summary>
        int _lockChange = 0;

        /// <summary>
        /// 锁住 checkEvent;
        /// </summary>
        int _lockCheckEvent = 0;
        #endregion

        #region 事件委托钩子
        /// <summary>
        /// Handler hooked to every tree's SetNodeValue: the node's Tag, if it is an IMemento,
        /// receives the value under the column key. A node with no Tag or a non-memento Tag is
        /// ignored, and so is a value for which GetValue returns that same object, so then nothing
        /// is marked modified.
        /// </summary>
        void DoSetNodeValueEvent(object sender, SetNodeValueEventArgs e)
        {
            if (null == e.Node)
                return;
            IMemento m = e.Node.Tag as IMemento;
            if (null == m)
                return;

            if(m.GetValue(e.Key) == e.Value)
            {
                return;
            }

            m.SetValue(e.Key, e.Value);

            // This key also drives the tax object: the ParamType value is turned into a bool and
            // passed to OnlyUseBeforePriceCalc, but only when the workspace Tag is set.
            if (e.Key == "仅税前单价计费")
            {
                var param = e.Value as ParamType;
                if (null != param)
                {
                    var value = Convert.ToBoolean(param.Value);

                    if(null!= _Workspace.Tag)
                        ((ITax)_Workspace.Tag).OnlyUseBeforePriceCalc = value;
                }
            }

            // After a write the project is flagged changed and the document is told which memento
            // changed.
            _Workspace.Runer.IsModified = true;
            _Workspace.Document.Update(m);
        }
        #endregion

        /// <summary>
        /// Reads the value for e.Key from the node's memento into e.Value; with no node or no
        /// memento e.Value is left as the caller set it.
        /// </summary>
        void DoGetNodeValueEvent(object sender, GetNodeValueEventArgs e)
        {
            if (null == e.Node)
                return;
            IMemento m = e.Node.Tag as IMemento;
            if (null == m)
                return;
            object v = m.GetValue(e.Key);
            e.Value = v;
        }


        #region 精度设置
        /// <summary>
        /// Looks up the free tree node of the 单位 tree, takes the AccuracyRule array stored in its
        /// memento under 缺省精度信息.Key and returns its first DwAccuracyRule entry; any missing step
        /// gives null.
        /// </summary>
        private AccuracyRule CurDwAccuracyRule
        {
            get
            {
                var freeTreeNode = tlDwItems.GetFreeTreeNode();
                if (null == freeTreeNode)
                    return null;
                var memento = freeTreeNode.Tag as IMemento;
                if (null == memento)
                    return null;

                var rules = memento.GetValue(缺省精度信息.Key) as AccuracyRule[];
                if (null == rules)
                    return null;

                return rules.FirstOrDefault(x => CxEnumType.CostItemManageType.DwAccuracyRule
                    == x.CostItemManageType);
            }
        }

        /// <summary>
        /// Same lookup as CurDwAccuracyRule, but on the 标 tree and for the first BhAccuracyRule
        /// entry.
        /// </summary>
        private AccuracyRule CurBhAccuracyRule
        {
            get
            {
                var freeTreeNode = tlBhItems.GetFreeTreeNode();
                if (null == freeTreeNode)
                    return null;
                var memento = freeTreeNode.Tag as IMemento;
                if (null == memento)
                    return null;

                var rules = memento.GetValue(缺省精度信息.Key) as AccuracyRule[];
                if (null == rules)
                    return null;

                return rules.FirstOrDefault(x => CxEnumType.CostItemManageType.BhAccuracyRule
                    == x.CostItemManageType);
            }
        }


        #endregion


        #region Init 操作设置

        /// <summary>
        /// The order matters: each tree reads the settings model from the workspace Tag, and
        /// AutoSetRbtnTy, which runs last, shows this.tlUnifiedItems, so that field must already be
        /// the tree InitUnifiedSetting placed in groupBox3.
        /// </summary>
        public void Init()
        {
            if (null == _Workspace)
                return;

            // In read-only mode the whole settings panel and all seven buttons are disabled; the
            // precision boxes stay enabled, but button1_Click then skips saving them.
            this._isReadOnly = _Workspace.IsReadOnly;
            // The trees read the project's settings from the workspace's Tag.
            _Workspace.SetProperty(_Workspace.Property);

            if (this._isReadOnly)
            {
                pnlGclSetting.Enabled = false;
                btnBhHf.Enabled = false;
                btnDwHf.Enabled = false;
                btnTyHf.Enabled = false;

                btnAddBh.Enabled = false;
                btnAddDw.Enabled = false;
                btnDeleteBh.Enabled = false;
                btnDeleteDw.Enabled = false;
            }
            else
            {
                pnlGclSetting.Enabled = true;
            }

            InitUnifiedSetting();
            InitDwSetting();
            InitBhSetting();
            InitModelSetting();
            LoadAccuracyBoxes();
            AutoSetRbtnTy();
        }

        /// <summary>
        /// Binds the unified tree, then selects a row by CostItemType when the tree has a free
        /// node. The key stays 0 unless the workspace Tag is a PropertySettingsModel and the tree
        /// tag a UnifiedFeeType; it is 11 for a TyZjconfig tag with Rbtnzjconfig set and otherwise
        /// the tag's own type number. Afterwards the tree tag becomes a ProjectFxzbTemplate fee
        /// type.
        /// </summary>
        private void InitUnifiedSetting1()
        {
            tlUnifiedItems.Bind();

            var freeTreeNode = tlUnifiedItems.GetFreeTreeNode();

            if (null != freeTreeNode)
            {
                int vlCostItemType = 0;

                PropertySettingsModel settingsModel = this._Workspace.Tag as PropertySettingsModel;

                if (null != settingsModel && tlUnifiedItems.CxTreeListTag is PropertySettingsModel.UnifiedFeeType)
                {
                    PropertySettingsModel.UnifiedFeeType unifiedFeeType = (PropertySettingsModel.UnifiedFeeType)tlUnifiedItems.CxTreeListTag;
                    if (unifiedFeeType.CostItemManageType == CxEnumType.CostItemManageType.TyZjconfig
                        && settingsModel.Rbtnzjconfig)
                    {
                        vlCostItemType = 11;
                    }
                    else
                    {
                        vlCostItemType = (int)unifiedFeeType.CostItemManageType;
                    }
                }
                tlUnifiedItems.SetValueByKey(CxTreeListColumnConst.CostItemType,
                     vlCostItemType + "");

                tlUnifiedItems.CxTreeListTag =
                           new PropertySettingsModel.UnifiedFeeType(CxEnumType.CostItemManageType.ProjectFxzbTemplate);
            }
        }


        /// <summary>
        /// A new cxTreeList replaces the one from InitializeComponent: it is filled with the
        /// unified fee-item tree of the settings model, hooked to DoSetNodeValueEvent and put into
        /// groupBox3 over that box's other children.
        /// </summary>
        private void InitUnifiedSetting()
        {
            var tlUnifiedItems = new cxTreeList();
            var planTree = new ProjectPlanTreeManageHelper(tlUnifiedItems.TreeList);
            var unifiedFeeItemTree = planTree.CreateUnifiedFeeItemTree(_Workspace.Tag as PropertySettingsModel);
            tlUnifiedItems.SetTreeListTag(_Workspace.Tag);
            tlUnifiedItems.Init();
            tlUnifiedItems.SetNodeValue += DoSetNodeValueEvent;
            tlUnifiedItems.AddRootNode(unifiedFeeItemTree);

            this.tlUnifiedItems = tlUnifiedItems;
            this.tlUnifiedItems.WrapZf(this);
            this.groupBox3.Controls.Add(tlUnifiedItems);
            tlUnifiedItems.BringToFront();

        }

        /// <summary>
        /// 初始化单位
        /// </summary>
        private void InitDwSetting()
        {
            var tlDwItems = new cxTreeList();
            var planTree = new ProjectPlanTreeManageHelper(tlDwItems.TreeList);
            // Builds the unit tree the same way as the unified one, docked to fill groupBox2.
            var unifiedFeeItemTree = planTree.CreateUnitItemTree(
                _Workspace.Tag as PropertySettingsModel);
            tlDwItems.SetTreeListTag(_Workspace.Tag);
            tlDwItems.Init();
            tlDwItems.SetNodeValue += DoSetNodeValueEvent;
            tlDwItems.AddRootNode(unifiedFeeItemTree);
            this.tlDwItems = tlDwItems;
            this.tlDwItems.WrapZf(this);
            tlDwItems.Dock = DockStyle.Fill;
            this.groupBox2.Controls.Add(tlDwItems);
            tlDwItems.BringToFront();
        }



        private void InitBhSetting()
        {
            var tlBhItems = new cxTreeList();
            // The 标 tree uses its own helper class and sits in panel4, which the radio buttons
            // reveal by hiding both group boxes.
            var planTreeManageBh = new ProjectPlanTreeManageBhHelper(tlBhItems.TreeList);

            var unifiedFeeItemTree = planTreeManageBh.CreateUnitItemTree(
                    _Workspace.Tag as PropertySettingsModel);

            tlBhItems.SetTreeListTag(_Workspace.Tag);
            tlBhItems.Init();
            tlBhItems.SetNodeValue += DoSetNodeValueEvent;
            tlBhItems.AddRootNode(unifiedFeeItemTree);
            this.tlBhItems = tlBhItems;
            tlBhItems.Dock = DockStyle.Fill;
            this.panel4.Controls.Add(tlBhItems);
            tlBhItems.BringToFront();

            // Besides the disabled panel, a read-only project also gets a disabled 标 tree with no
            // tooltip controller.
            if (this._Workspace.IsReadOnly)
            {
                tlBhItems.TreeList.Enabled = false;
                tlBhItems.TreeList.DefaultToolTipController = null;
            }
               
        }

        private void tabGclJdSetting_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitModelSetting();
        }

        /// <summary>
        /// 相关模块的设置
        /// </summary>
        private void InitModelSetting()
        {
            var tc = tabGclJdSetting;
            if (null == tc.SelectedTab)
                return;

            InitModelSetting(tc.SelectedTab.Text);
        }

        /// <summary>
        /// Every tab is handled the same way: the document's current accuracy setting is fetched
        /// and kept in _OriginalAccuracySetting.
        /// </summary>
        private void InitModelSetting(string selectedTabText)
        {
            #region 精度设置
            {
                AccuracySetting accuracySetting =
                                _Workspace.Document.GetAccuracySetting();
                _OriginalAccuracySetting = accuracySetting;
            }
            #endregion
        }

        // 不含税单价构成
        private void rbtnTy_CheckedChanged(object sender, EventArgs e)
        {
            // One handler serves all three radio buttons. If a change leaves none of them checked,
            // 统一 is checked again, which re-enters this handler with rbtnTy as sender.
            if (!rbtnBh.Checked && !rbtnDw.Checked && !rbtnTy.Checked)
                rbtnTy.Checked = true;

            var rbtn = sender as RadioButton;
            // The event for the button being unchecked returns here, so only the newly checked
            // button changes the view.
            if (null != rbtn && !rbtn.Checked)
                return;

            // 统一: the unified tree and groupBox3 are shown and groupBox2 hidden; clearing the
            // other two buttons raises their unchecked events, which return at once.
            if (sender == rbtnTy)
            {
                var tlRcjItem = tlUnifiedItems;
                tlRcjItem.Show();
                tlRcjItem.Visible = true;

                this.toolStrip1.Dock = DockStyle.Bottom;
                this.toolStrip1.BackColor = Color.Red;

                rbtnDw.Checked = rbtnBh.Checked = false;
                groupBox2.Visible = false;
                groupBox3.Visible = true;
            }

            // 单位: groupBox2 with the unit tree is shown over groupBox3.
            if (sender == rbtnDw)
            {
                this.toolStrip1.Dock = DockStyle.None;

                var tlRcjItem = tlDwItems;
                tlRcjItem.Show();
                tlRcjItem.Visible = true;

                rbtnTy.Checked = rbtnBh.Checked = false;
                groupBox3.Visible = false;
                groupBox2.Visible = true;
            }

            // 标: both group boxes are hidden, which leaves panel4 with the 标 tree visible.
            if (sender == rbtnBh)
            {
                rbtnTy.Checked = rbtnDw.Checked = false;
                groupBox3.Visible = false;
                groupBox2.Visible = false;
            }
        }

        /// <summary>
        /// Checking rbtnTy raises CheckedChanged only when it was not checked yet, so the tree and
        /// group boxes are also shown here directly for the case in which no event fires.
        /// </summary>
        private void AutoSetRbtnTy()
        {
            var tlRcjItem = tlUnifiedItems;
            tlRcjItem.Dock = DockStyle.Fill;

            rbtnTy.Checked = true;

            tlRcjItem.Show();
            tlRcjItem.Visible = true;

            groupBox3.Visible = true;
            groupBox2.Visible = false;
        }

        #endregion

        #region  按钮事件

        // 单位.add
        private void btnAddDw_Click(object sender, EventArgs e)
        {
            // Uses the rows selected in the unified tree: the first ProjectFxzbTemplate row among
            // them is cloned, typed as ProjectFxzbTemplate, put at the head of UnitSetting, and
            // the unit tree is rebound to show it. A selection with no such row returns without
            // adding anything.
            List<PropertySettingsModel.UnifiedFeeType> selectedUnifiedFeeType = tlUnifiedItems.GetAllSelectedNodes<PropertySettingsModel.UnifiedFeeType>(CxTreeListColumnConst.CostItemType);

            if (selectedUnifiedFeeType.Count > 0)
            {
                PropertySettingsModel propertySettingsModel = _Workspace.Tag as PropertySettingsModel;
                var templateFeeType = selectedUnifiedFeeType.Where(x => x.CostItemManageType ==
                                                      CxEnumType.CostItemManageType.ProjectFxzbTemplate).FirstOrDefault();
                if (null == templateFeeType)
                    return;
                PropertySettingsModel.UnifiedFeeType pafdsdw = (PropertySettingsModel.UnifiedFeeType)templateFeeType.Clone();
                pafdsdw.CostItemType = (int)CxEnumType.CostItemManageType.ProjectFxzbTemplate;
                propertySettingsModel.UnitSetting.Insert(0, pafdsdw);

                tlDwItems.Bind();
            }

            XtraMessageBox.Show("已添加【方向标项目表达式】");
        }

        // 标.add
        private void btnAddBh_Click(object sender, EventArgs e)
        {
            // Same steps as the 单位 add, taking the selection from the unified tree and rebinding
            // the 标 tree afterwards.
            List<PropertySettingsModel.UnifiedFeeType> selectedUnifiedFeeType = tlUnifiedItems.GetAllSelectedNodes<PropertySettingsModel.UnifiedFeeType>(CxTreeListColumnConst.CostItemType);

            if (selectedUnifiedFeeType.Count > 0)
            {
                PropertySettingsModel propertySettingsModel = _Workspace.Tag as PropertySettingsModel;
                var templateFeeType = selectedUnifiedFeeType.Where(x => x.CostItemManageType == CxEnumType.CostItemManageType.ProjectFxzbTemplate).FirstOrDefault();
                if (null == templateFeeType)
                    return;
                PropertySettingsModel.UnifiedFeeType pafdsdw = (PropertySettingsModel.UnifiedFeeType)templateFeeType.Clone();
                pafdsdw.CostItemType = (int)CxEnumType.CostItemManageType.ProjectFxzbTemplate;
                propertySettingsModel.UnitSetting.Insert(0, pafdsdw);

                tlBhItems.Bind();
            }
        }

        // 单位.delete
        private void btnDeleteDw_Click(object sender, EventArgs e)
        {
            // Only ProjectFxzbTemplate rows can be removed, and only after OK. Any other type gets
            // a refusal message and the list is left as it is. The row is the one selected in the
            // clicked button's tree (单位 or 标).
            PropertySettingsModel propertySettingsModel = _Workspace.Tag as PropertySettingsModel;
            var tree = sender == btnDeleteBh ? tlBhItems : tlDwItems;

            PropertySettingsModel.UnifiedFeeType selectedUnifiedFeeType = tree.GetSelectedValueByKey<PropertySettingsModel.UnifiedFeeType>(CxTreeListColumnConst.CostItemType);

            if (selectedUnifiedFeeType == null)
            {
                return;
            }

            if (selectedUnifiedFeeType.CostItemManageType == CxEnumType.CostItemManageType.ProjectFxzbTemplate)
            {
                DialogResult dr = XtraMessageBox.Show("确定删除选中的标准吗？", "提示", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    PropertySettingsModel.UnifiedFeeType deleteUnifiedFeeType = selectedUnifiedFeeType;
                    // The row goes only after the user confirms with OK; the tree is then rebound
                    // so the row disappears from view.
                    propertySettingsModel.UnitSetting.Remove(deleteUnifiedFeeType);

                    tree.Bind();
                }
            }
            else
            {
                XtraMessageBox.Show("不允许删除自定义的计算基础标准", "提示");
            }
        }

        // 标.delete
        private void btnDeleteBh_Click(object sender, EventArgs e)
        {
            // Passes its own sender on, so btnDeleteDw_Click picks the 标 tree.
            btnDeleteDw_Click(sender, e);
        }

        // 不含税单价构成 com
        private void btnTyHf_Click(object sender, EventArgs e)
        {
            // The selected row only gates the prompt: on OK the whole UnifiedSetting list is
            // replaced by the ProjectJm rows of UnifiedFeeToTyITemList, Constant.ModuleSetting is
            // cleared and the unified tree rebound.
            PropertySettingsModel propertySettingsModel = _Workspace.Tag as PropertySettingsModel;
            PropertySettingsModel.UnifiedFeeType selectedUnifiedFeeType = tlUnifiedItems.GetSelectedValueByKey<PropertySettingsModel.UnifiedFeeType>(CxTreeListColumnConst.CostItemType);

            if (selectedUnifiedFeeType == null)
            {
                return;
            }

            DialogResult dr = XtraMessageBox.Show("确定恢复默认设置吗？", "提示", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.OK)
            {
                List<PropertySettingsModel.UnifiedFeeType> ll = propertySettingsModel.UnifiedFeeToTyITemList;

                List<PropertySettingsModel.UnifiedFeeType> newUnifiedFeeType = ll
                    .Where(m => m.ProjectTemplate == RaldaZa.QD2013.Model.项目管理.ProjectTemplateType.ProjectJm)
                    .ToList();

                Constant.ModuleSetting = null;

                propertySettingsModel.UnifiedSetting = newUnifiedFeeType;

                tlUnifiedItems.Bind();

                XtraMessageBox.Show("已恢复默认设置");
            }
        }

        // 单位.com 
        private void btnDwHf_Click(object sender, EventArgs e)
        {
            // A row must be selected in the clicked button's tree (单位 or 标). Otherwise the
            // restore does nothing and no prompt appears.
            PropertySettingsModel propertySettingsModel = _Workspace.Tag as PropertySettingsModel;
            var tree = sender == btnBhHf ? tlBhItems : tlDwItems;

            PropertySettingsModel.UnifiedFeeType selectedUnifiedFeeType = tree.GetSelectedValueByKey<PropertySettingsModel.UnifiedFeeType>(CxTreeListColumnConst.CostItemType);

            if (selectedUnifiedFeeType == null)
            {
                return;
            }

            DialogResult dr = XtraMessageBox.Show("确定恢复默认设置吗？", "提示", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.OK)
            {
                // On OK, UnitSetting becomes the ProjectJm rows of UnifiedFeeToUnitList; only the
                // clicked button's tree is rebound, and its DwFtsyconfig row is then selected
                // through the CostItemType column, passed as a string.
                List<PropertySettingsModel.UnifiedFeeType> newUnifiedFeeType = propertySettingsModel.UnifiedFeeToUnitList
                    .Where(m => m.ProjectTemplate == RaldaZa.QD2013.Model.项目管理.ProjectTemplateType.ProjectJm)
                    .ToList();

                propertySettingsModel.UnitSetting = newUnifiedFeeType;

                tree.Bind();

                tree.SetValueByKey(CxTreeListColumnConst.CostItemType,
                                            (int)CxEnumType.CostItemManageType.DwFtsyconfig + "");
            }
        }

        // 标.com
        private void btnBhHf_Click(object sender, EventArgs e)
        {
            // Passes its own sender on, so btnDwHf_Click works on the 标 tree.
            btnDwHf_Click(sender, e);
        }

        /// <summary>
        /// Runs on every close, whether by 确定, 取消 or the window frame, and makes the same
        /// SetProperty call as Init.
        /// </summary>
        private void 工程属性窗体_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_Workspace != null)
                _Workspace.SetProperty(_Workspace.Property);
        }
        #endregion

        #region 精度
        /// <summary>
        /// The accuracy group (AccuracyGroup.ElementType, "{part}.{field}") each precision box
        /// sets; its label shows the same words.
        /// </summary>
        private Dictionary<NumericUpDown, string> AccuracyBoxes
        {
            // A new dictionary on each read. Each key must hold exactly one dot, because
            // SaveAccuracyBoxes splits it into group name and field name: "清单.工程量" gives group 清单
            // and field 工程量.
            get
            {
                return new Dictionary<NumericUpDown, string>
                {
                    { numZj, "工程.总造价" },
                    { numXmSl, "清单.工程量" },
                    { numXmDj, "清单.综合单价" },
                    { numXmHj, "清单.综合合价" },
                    { numHlTj, "子目.含量" },
                    { numHlDj, "子目.单价" },
                    { numHlHj, "子目.合价" },
                    { numZcsl, "主材.数量" },
                    { numZcdj, "主材.单价" },
                    { numZchj, "主材.合价" },
                    { numQtxmhj, "其他项目.合价" },
                    { numJghshj, "甲供核算.合价" },
                };
            }
        }

        /// <summary>
        /// Decimal places a box shows when the project has no rule for it yet.
        /// </summary>
        private const int 缺省小数位数 = 2;

        /// <summary>
        /// Shows the decimal places of the project's accuracy setting in the boxes.
        /// </summary>
        private void LoadAccuracyBoxes()
        {
            // A box whose group has no rule list or no matching rule shows 缺省小数位数. The value is
            // clamped to the box's range, 0 to 10 as InitializeComponent sets it: a rule of 12
            // shows as 10, a missing rule as 2.
            AccuracySetting setting = _Workspace.Document.GetAccuracySetting();
            foreach (KeyValuePair<NumericUpDown, string> box in AccuracyBoxes)
            {
                AccuracyGroup group = setting.GetAccuracyGroupByKey(box.Value);
                AccuracyRule rule = group == null || group.AccuracyRules == null ? null : group.GetAccuracyRuleByKey(box.Value);
                box.Key.Value = Math.Max(box.Key.Minimum, Math.Min(box.Key.Maximum, rule == null ? 缺省小数位数 : rule.Value));
            }
        }

        /// <summary>
        /// Writes the decimal places of the enabled boxes into the project's accuracy setting (a
        /// group and rule are made for a field that has none) and marks the project changed.
        /// </summary>
        private void SaveAccuracyBoxes()
        {
            AccuracySetting setting = _Workspace.Document.GetAccuracySetting();
            // Only enabled boxes are written, so while checkBox1 is checked the 主材单价 rule keeps
            // its stored value.
            foreach (KeyValuePair<NumericUpDown, string> box in AccuracyBoxes.Where(x => x.Key.Enabled))
            {
                AccuracyGroup group = setting.GetAccuracyGroupByKey(box.Value);
                // A field with no group gets a new one named from its key; ResetAche is called
                // right after each group or rule is added.
                if (group == null)
                {
                    string[] parts = box.Value.Split('.');
                    group = new AccuracyGroup(setting) { ElementType = box.Value, GroupName = parts[0], FieldName = parts[1] };
                    setting.AccuracyGroups.Add(group);
                    setting.ResetAche();
                }
                if (group.AccuracyRules == null)
                    group.AccuracyRules = new ElementList<AccuracyRule>();
                AccuracyRule rule = group.GetAccuracyRuleByKey(box.Value);
                if (rule == null)
                {
                    rule = new AccuracyRule(group) { Key = box.Value };
                    group.AccuracyRules.Add(rule);
                    group.ResetAche();
                }
                rule.Value = (int)box.Key.Value;
            }
            // The project is flagged changed even when no box value differs from what was stored.
            _Workspace.Runer.IsModified = true;
        }

        /// <summary>
        /// 确定: the boxes go into the project and the window closes.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // A read-only project closes with OK without any save.
            if (!_isReadOnly)
                SaveAccuracyBoxes();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 取消: the window closes and the project keeps its precisions.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Nothing has been written by the boxes yet, so closing here leaves the accuracy
            // setting as it was; tree edits already made through DoSetNodeValueEvent remain.
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // A disabled box is left out by SaveAccuracyBoxes.
            numZcdj.Enabled = !checkBox1.Checked;
        }

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TabControl tabGclJdSetting;
        private System.Windows.Forms.TabPage tpQd;
        private System.Windows.Forms.Panel pnlGclSetting;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.RadioButton rbtnBh;
        private System.Windows.Forms.RadioButton rbtnDw;
        private System.Windows.Forms.RadioButton rbtnTy;
        private RaldaZa.UIControl.cxTreeList tlBhItems;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private System.Windows.Forms.ToolStrip toolStrip6;
        private System.Windows.Forms.ToolStripButton btnAddBh;
        private System.Windows.Forms.ToolStripButton btnDeleteBh;
        private System.Windows.Forms.ToolStripButton btnBhHf;
        private RaldaZa.UIControl.cxTreeList tlDwItems;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private System.Windows.Forms.ToolStrip toolStrip5;
        private System.Windows.Forms.ToolStripButton btnAddDw;
        private System.Windows.Forms.ToolStripButton btnDeleteDw;
        private System.Windows.Forms.ToolStripButton btnDwHf;
        private RaldaZa.UIControl.cxTreeList tlUnifiedItems;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnTyHf;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.NumericUpDown numZj;
        private System.Windows.Forms.NumericUpDown numHlDj;
        private System.Windows.Forms.NumericUpDown numHlHj;
        private System.Windows.Forms.NumericUpDown numHlTj;
        private System.Windows.Forms.NumericUpDown numXmHj;
        private System.Windows.Forms.NumericUpDown numXmDj;
        private System.Windows.Forms.NumericUpDown numXmSl;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.TabPage tpDe;
        private System.Windows.Forms.TabPage tpGcl;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.NumericUpDown numQtxmhj;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.NumericUpDown numZcdj;
        private System.Windows.Forms.NumericUpDown numZchj;
        private System.Windows.Forms.NumericUpDown numZcsl;
        private System.Windows.Forms.Label lblzcdj;
        private System.Windows.Forms.Label lblzchj;
        private System.Windows.Forms.Label lblzcsl;
        private System.Windows.Forms.NumericUpDown numJghshj;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

        /// <summary>
        /// Disposes the designer container's components when called from Dispose().
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The label and box pairs are placed by two loops, 30 pixels apart in
        /// the order of the text arrays: for i = 2 on the 清单 page the label sits at y 75 and the
        /// box at y 72. Every box gets a Maximum of 10. The three trees made here are replaced by
        /// the ones Init creates.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tabGclJdSetting = new System.Windows.Forms.TabControl();
            this.tpQd = new System.Windows.Forms.TabPage();
            this.pnlGclSetting = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.label1 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.rbtnBh = new System.Windows.Forms.RadioButton();
            this.rbtnDw = new System.Windows.Forms.RadioButton();
            this.rbtnTy = new System.Windows.Forms.RadioButton();
            this.tlBhItems = new RaldaZa.UIControl.cxTreeList();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.toolStrip6 = new System.Windows.Forms.ToolStrip();
            this.btnAddBh = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteBh = new System.Windows.Forms.ToolStripButton();
            this.btnBhHf = new System.Windows.Forms.ToolStripButton();
            this.tlDwItems = new RaldaZa.UIControl.cxTreeList();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.toolStrip5 = new System.Windows.Forms.ToolStrip();
            this.btnAddDw = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteDw = new System.Windows.Forms.ToolStripButton();
            this.btnDwHf = new System.Windows.Forms.ToolStripButton();
            this.tlUnifiedItems = new RaldaZa.UIControl.cxTreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnTyHf = new System.Windows.Forms.ToolStripButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.numZj = new System.Windows.Forms.NumericUpDown();
            this.numHlDj = new System.Windows.Forms.NumericUpDown();
            this.numHlHj = new System.Windows.Forms.NumericUpDown();
            this.numHlTj = new System.Windows.Forms.NumericUpDown();
            this.numXmHj = new System.Windows.Forms.NumericUpDown();
            this.numXmDj = new System.Windows.Forms.NumericUpDown();
            this.numXmSl = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.tpDe = new System.Windows.Forms.TabPage();
            this.tpGcl = new System.Windows.Forms.TabPage { Name = "tpGcl" };
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.numQtxmhj = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.numZcdj = new System.Windows.Forms.NumericUpDown();
            this.numZchj = new System.Windows.Forms.NumericUpDown();
            this.numZcsl = new System.Windows.Forms.NumericUpDown();
            this.lblzcdj = new System.Windows.Forms.Label();
            this.lblzchj = new System.Windows.Forms.Label();
            this.lblzcsl = new System.Windows.Forms.Label();
            this.numJghshj = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tabGclJdSetting.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.toolStrip5.SuspendLayout();
            this.toolStrip6.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabGclJdSetting
            // 
            this.tabGclJdSetting.Controls.Add(this.tpQd);
            this.tabGclJdSetting.Controls.Add(this.tpDe);
            this.tabGclJdSetting.Controls.Add(this.tpGcl);
            this.tabGclJdSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabGclJdSetting.Name = "tabGclJdSetting";
            this.tabGclJdSetting.SelectedIndexChanged += new System.EventHandler(this.tabGclJdSetting_SelectedIndexChanged);
            // 
            // tpQd
            // 
            this.tpQd.Name = "tpQd";
            // 
            // tpDe
            // 
            this.tpDe.Name = "tpDe";
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton3,
            this.toolStripSeparator3,
            this.toolStripButton4,
            this.toolStripSeparator4});
            this.toolStrip2.Name = "toolStrip2";
            // 
            // toolStrip6
            // 
            this.toolStrip6.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddBh,
            this.btnDeleteBh,
            this.btnBhHf});
            this.toolStrip6.Name = "toolStrip6";
            // 
            // toolStrip5
            // 
            this.toolStrip5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddDw,
            this.btnDeleteDw,
            this.btnDwHf});
            this.toolStrip5.Name = "toolStrip5";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnTyHf});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1});
            this.toolStrip3.Name = "toolStrip3";
            // 
            // rbtnTy
            // 
            this.rbtnTy.Name = "rbtnTy";
            this.rbtnTy.CheckedChanged += new System.EventHandler(this.rbtnTy_CheckedChanged);
            // 
            // rbtnDw
            // 
            this.rbtnDw.Name = "rbtnDw";
            this.rbtnDw.CheckedChanged += new System.EventHandler(this.rbtnTy_CheckedChanged);
            // 
            // rbtnBh
            // 
            this.rbtnBh.Name = "rbtnBh";
            this.rbtnBh.CheckedChanged += new System.EventHandler(this.rbtnTy_CheckedChanged);
            // 
            // btnAddBh
            // 
            this.btnAddBh.Name = "btnAddBh";
            this.btnAddBh.Click += new System.EventHandler(this.btnAddBh_Click);
            // 
            // btnDeleteBh
            // 
            this.btnDeleteBh.Name = "btnDeleteBh";
            this.btnDeleteBh.Click += new System.EventHandler(this.btnDeleteBh_Click);
            // 
            // btnBhHf
            // 
            this.btnBhHf.Name = "btnBhHf";
            this.btnBhHf.Click += new System.EventHandler(this.btnBhHf_Click);
            // 
            // btnAddDw
            // 
            this.btnAddDw.Name = "btnAddDw";
            this.btnAddDw.Click += new System.EventHandler(this.btnAddDw_Click);
            // 
            // btnDeleteDw
            // 
            this.btnDeleteDw.Name = "btnDeleteDw";
            this.btnDeleteDw.Click += new System.EventHandler(this.btnDeleteDw_Click);
            // 
            // btnDwHf
            // 
            this.btnDwHf.Name = "btnDwHf";
            this.btnDwHf.Click += new System.EventHandler(this.btnDwHf_Click);
            // 
            // btnTyHf
            // 
            this.btnTyHf.Name = "btnTyHf";
            this.btnTyHf.Click += new System.EventHandler(this.btnTyHf_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // the precision boxes: 清单 page (tpQd) and 定额 page (tpDe), a label left of each box
            // 
            this.tpQd.Text = "清单精度";
            this.tpDe.Text = "定额精度";
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Text = "小数位数";
            this.tpQd.Controls.Add(this.panel6);
            this.tpDe.Controls.Add(this.groupBox4);
            System.Windows.Forms.Label[] qdLabels = { this.label2, this.label3, this.label4, this.label5, this.label6, this.label7, this.label8 };
            System.Windows.Forms.NumericUpDown[] qdBoxes = { this.numZj, this.numXmSl, this.numXmDj, this.numXmHj, this.numHlTj, this.numHlDj, this.numHlHj };
            System.Windows.Forms.Label[] deLabels = { this.lblzcsl, this.lblzcdj, this.lblzchj, this.label9, this.label10 };
            System.Windows.Forms.NumericUpDown[] deBoxes = { this.numZcsl, this.numZcdj, this.numZchj, this.numQtxmhj, this.numJghshj };
            string[] qdTexts = { "总造价", "清单工程量", "清单综合单价", "清单综合合价", "子目含量", "子目单价", "子目合价" };
            string[] deTexts = { "主材数量", "主材单价", "主材合价", "其他项目合价", "甲供核算合价" };
            for (int i = 0; i < qdBoxes.Length; i++)
            {
                qdLabels[i].Text = qdTexts[i];
                qdLabels[i].SetBounds(12, 15 + i * 30, 100, 21);
                qdBoxes[i].SetBounds(120, 12 + i * 30, 60, 21);
                qdBoxes[i].Maximum = 10;
                this.panel6.Controls.Add(qdLabels[i]);
                this.panel6.Controls.Add(qdBoxes[i]);
            }
            for (int i = 0; i < deBoxes.Length; i++)
            {
                deLabels[i].Text = deTexts[i];
                deLabels[i].SetBounds(12, 27 + i * 30, 100, 21);
                deBoxes[i].SetBounds(120, 24 + i * 30, 60, 21);
                deBoxes[i].Maximum = 10;
                this.groupBox4.Controls.Add(deLabels[i]);
                this.groupBox4.Controls.Add(deBoxes[i]);
            }
            // 
            // the settings page (tpGcl): 统一, 单位 and 标 choose the tree shown; the unified and unit
            // trees stand in their group boxes, the bid tree behind them (Init puts the trees in)
            // 
            this.tpGcl.Text = "工程设置";
            this.pnlGclSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Height = 28;
            this.rbtnTy.Text = "统一设置";
            this.rbtnTy.SetBounds(8, 4, 80, 21);
            this.rbtnDw.Text = "单位设置";
            this.rbtnDw.SetBounds(96, 4, 80, 21);
            this.rbtnBh.Text = "标设置";
            this.rbtnBh.SetBounds(184, 4, 80, 21);
            this.panel5.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbtnTy, this.rbtnDw, this.rbtnBh });
            this.groupBox3.Text = "统一设置";
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Text = "单位设置";
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTyHf.Text = "恢复默认";
            this.btnAddDw.Text = "添加";
            this.btnDeleteDw.Text = "删除";
            this.btnDwHf.Text = "恢复默认";
            this.btnAddBh.Text = "添加";
            this.btnDeleteBh.Text = "删除";
            this.btnBhHf.Text = "恢复默认";
            this.toolStrip5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox3.Controls.Add(this.toolStrip1);
            this.groupBox2.Controls.Add(this.toolStrip5);
            this.panel4.Controls.Add(this.toolStrip6);
            this.pnlGclSetting.Controls.Add(this.groupBox3);
            this.pnlGclSetting.Controls.Add(this.groupBox2);
            this.pnlGclSetting.Controls.Add(this.panel4);
            this.pnlGclSetting.Controls.Add(this.panel5);
            this.tpGcl.Controls.Add(this.pnlGclSetting);
            this.checkBox1.Text = "主材单价不取整";
            this.checkBox1.SetBounds(190, 54, 140, 21);
            this.groupBox4.Controls.Add(this.checkBox1);
            // 
            // panel1: 确定 (button1) and 取消 (button2)
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Height = 40;
            this.button1.Text = "确定";
            this.button1.SetBounds(200, 8, 75, 25);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button2.Text = "取消";
            this.button2.SetBounds(285, 8, 75, 25);
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.button2);
            // 
            // 工程属性窗体
            // 
            this.Text = "工程属性";
            this.ClientSize = new System.Drawing.Size(380, 320);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.Controls.Add(this.tabGclJdSetting);
            this.Controls.Add(this.panel1);
            this.Name = "工程属性窗体";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.工程属性窗体_FormClosed);
            this.toolStrip6.ResumeLayout(false);
            this.toolStrip5.ResumeLayout(false);
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.tabGclJdSetting.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
