/*
 * Modal picker for info-price materials. The constructor loads all materials once from
 * Xlib.JgXxjDbFilePath, fills the category combo with "全部" plus each distinct non-empty category,
 * and lists the materials by name. Changing the category refills the list from the loaded copy. OK
 * and Cancel close the dialog through their DialogResult, while Apply raises
 * SelectXXJMaterialListEvent and keeps the dialog open. Callers read SelectedMaterials,
 * SelectMaterial, ZGChk and UseKzj afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QDCommon.Utils;

namespace RaldaZa.QD2013.Consumption.Forms
{
    /// <summary>
    /// 选择材料: 列出信息价库(<see cref="Xlib.JgXxjDbFilePath"/>)中的材料, 可按类别(comboBoxEdit1)筛选;
    /// 确定后所选材料在 <see cref="SelectedMaterials"/> 中.
    /// </summary>
    public class SelectMaterialFrm : Form
    {
        /// <summary>
        /// 打开对话框的界面: 消耗量, 或审核结算清单
        /// </summary>
        public enum SelectMaterialFrmXhlType
        {
            XHL,
            SHJSQD
        }

        /// <summary>
        /// 类别筛选("全部"或一个类别)
        /// </summary>
        public ComboBoxEdit comboBoxEdit1;

        /// <summary>
        /// This sentinel entry turns off category filtering in FillList.
        /// </summary>
        private const string AllLb = "全部";

        private readonly ListBox listMaterials;

        private readonly Button btnOK;

        private readonly List<XXJMaterial> materials;

        public SelectMaterialFrm()
        {
            this.Text = "选择材料";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Size = new System.Drawing.Size(520, 420);
            // A null result becomes an empty list, so the combo and the list simply stay empty.
            this.materials = XxjDbHelper.GetXxj(Xlib.JgXxjDbFilePath) ?? new List<XXJMaterial>();

            this.comboBoxEdit1 = new ComboBoxEdit { Dock = DockStyle.Top };
            this.comboBoxEdit1.Properties.Items.Add(AllLb);
            // Categories appear in first-seen order; materials with an empty LB can only be
            // reached under "全部".
            foreach (string lb in this.materials.Select(p => p.LB).Where(p => !string.IsNullOrEmpty(p)).Distinct())
                this.comboBoxEdit1.Properties.Items.Add(lb);
            this.comboBoxEdit1.SelectedIndexChanged += (sender, e) => this.FillList();

            // DisplayMember shows each material's MC property as its text.
            this.listMaterials = new ListBox { Dock = DockStyle.Fill, DisplayMember = "MC" };

            this.btnOK = new Button { Text = "确定", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            // No DialogResult is set, so clicking Apply leaves the dialog open.
            var btnApply = new Button { Text = "应用", Dock = DockStyle.Right };
            btnApply.Click += (sender, e) => this.OnSelectXXJMaterialList();
            this.chkZG = new CheckBox { Text = "暂估", Dock = DockStyle.Left };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(this.btnOK);
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnApply);
            buttons.Controls.Add(this.chkZG);

            // The Fill list is added first, so docking places the top combo and the bottom panel
            // before the list fills what is left.
            this.Controls.Add(this.listMaterials);
            this.Controls.Add(this.comboBoxEdit1);
            this.Controls.Add(buttons);
            this.AcceptButton = this.btnOK;
            this.CancelButton = btnCancel;

            // Selects "全部" so that the first fill shows every material.
            this.comboBoxEdit1.SelectedIndex = 0;
            this.FillList();
        }

        /// <summary>
        /// 打开对话框的界面
        /// </summary>
        public SelectMaterialFrmXhlType SetSelectType { get; set; }

        /// <summary>
        /// 确定按钮的文字
        /// </summary>
        public string BtnOKText
        {
            get { return this.btnOK.Text; }
            set { this.btnOK.Text = value; }
        }

        /// <summary>
        /// 能否选多条材料
        /// </summary>
        public bool SelectMaterialListCanBeMultiSelect
        {
            get { return this.listMaterials.SelectionMode == SelectionMode.MultiExtended; }
            // false falls back to single selection, not None, so one item can still be chosen.
            set { this.listMaterials.SelectionMode = value ? SelectionMode.MultiExtended : SelectionMode.One; }
        }

        /// <summary>
        /// 能否选材料(不能时只供查看)
        /// </summary>
        public bool CanSelectMaterial
        {
            get { return this.listMaterials.Enabled; }
            set { this.listMaterials.Enabled = value; }
        }

        /// <summary>
        /// 选择方式由调用者设定(不按界面的默认)
        /// </summary>
        public bool xuserSet;

        /// <summary>
        /// 选中的材料
        /// </summary>
        public List<IMaterialData> SelectedMaterials
        {
            // Built fresh on each read from the list's current selection, in list order; empty
            // when nothing is selected.
            get { return this.listMaterials.SelectedItems.Cast<IMaterialData>().ToList(); }
        }

        private readonly CheckBox chkZG;

        /// <summary>
        /// 选中的(第一条)材料；没有选时为空
        /// </summary>
        public IMaterialData SelectMaterial
        {
            // Null when nothing is selected; with multi-select it is the first selected item in
            // list order.
            get { return this.SelectedMaterials.FirstOrDefault(); }
        }

        /// <summary>
        /// 能否改所选材料(数量、单价)
        /// </summary>
        public bool CanEditMaterial { get; set; }

        /// <summary>
        /// 所选材料作暂估材料
        /// </summary>
        public bool ZGChk
        {
            get { return this.chkZG.Checked; }
            set { this.chkZG.Checked = value; }
        }

        /// <summary>
        /// 能否勾选暂估
        /// </summary>
        public bool ZGChkEnabled
        {
            get { return this.chkZG.Enabled; }
            set { this.chkZG.Enabled = value; }
        }

        /// <summary>
        /// 用控制价(所选材料取控制价单价)
        /// </summary>
        public bool UseKzj { get; set; }

        /// <summary>
        /// 打开时所在清单的名称、定额、分部(查找材料的提示)
        /// </summary>
        public string HL_名称 { get; set; }
        public string HL_定额 { get; set; }
        public string HL_分部 { get; set; }

        /// <summary>
        /// 按"应用"：所选材料交给订阅者，对话框不关
        /// </summary>
        public event EventHandler<SelectXXJMaterialListEventArgs> SelectXXJMaterialListEvent;

        private void OnSelectXXJMaterialList()
        {
            var materials = this.SelectedMaterials;
            // Nothing happens when no material is selected or when nobody has subscribed.
            if (materials.Count == 0 || this.SelectXXJMaterialListEvent == null)
                return;
            // The form is passed both as the sender and inside the args, together with the current
            // UseKzj flag.
            this.SelectXXJMaterialListEvent(this, new SelectXXJMaterialListEventArgs(materials, this.UseKzj, this));
        }

        private void FillList()
        {
            // A null SelectedItem converts to "", which is treated the same as "全部".
            string lb = Convert.ToString(this.comboBoxEdit1.SelectedItem);
            // BeginUpdate and EndUpdate suppress repainting while the list is cleared and
            // refilled.
            this.listMaterials.BeginUpdate();
            // Clearing drops the current selection, so switching category loses earlier picks.
            this.listMaterials.Items.Clear();
            // Example: with lb "A", only materials whose LB is exactly "A" are added.
            foreach (XXJMaterial material in this.materials.Where(p => string.IsNullOrEmpty(lb) || lb == AllLb || p.LB == lb))
                this.listMaterials.Items.Add(material);
            this.listMaterials.EndUpdate();
        }
    }
}
