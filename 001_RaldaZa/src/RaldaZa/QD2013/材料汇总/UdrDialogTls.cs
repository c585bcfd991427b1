/*
 * Opens the dialogs used by the material summary commands and reads their results. InputNewCbhBh
 * shows InputNewBhDialog and copies its three trimmed fields out. ClhzReplaceDialog and its two
 * titled subclasses fill both lists from the ClHzItems cached in the current view under
 * "CurrentClhzItems". On OK they expose the chosen row and material. AutoReplace.ReplaceCLG_Impl
 * then copies a replacement material's fields onto the selected summary items and onto their
 * consumption lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 材料汇总命令打开的对话框
    /// </summary>
    public static class UdrDialogTls
    {
        /// <summary> 新建命令要打开的对话框 T（arg 为对话框的参数，可为 null） </summary>
        public static T Get<T>(IDocumentWorkspace workspace, object arg) where T : new()
        {
            // Both workspace and arg are ignored; the result is always a fresh parameterless
            // instance of T.
            return new T();
        }

        /// <summary>
        /// 用户输入原编码、新编码与新类别（InputNewBhDialog）；确定时为 true
        /// </summary>
        public static bool InputNewCbhBh(IDocumentWorkspace workspace, out string oldBh, out string newBh, out string lb)
        {
            using (var dialog = new InputNewBhDialog())
            {
                // The fields are read after the modal dialog closes but before it is disposed, so
                // the out values are assigned even on Cancel.
                bool ok = dialog.ShowDialog() == DialogResult.OK;
                oldBh = dialog.txtOldBh.Text.Trim();
                newBh = dialog.txtNewBh.Text.Trim();
                lb = dialog.txtLb.Text.Trim();
                return ok;
            }
        }
    }

    /// <summary>
    /// 批量替换编码的对话框：原编码、新编码与新类别
    /// </summary>
    public class InputNewBhDialog : Form
    {
        private Label lblOld;
        private Label lblNew;
        private Label lblLb;
        /// <summary>
        /// The text boxes are public so that InputNewCbhBh can read them after ShowDialog returns.
        /// </summary>
        public TextBox txtOldBh;
        public TextBox txtNewBh;
        public TextBox txtLb;
        private Button btnOK;
        private Button btnCancel;

        public InputNewBhDialog()
        {
            this.lblOld = new Label { Text = "原编码" };
            this.lblNew = new Label { Text = "新编码" };
            this.lblLb = new Label { Text = "类别" };
            this.txtOldBh = new TextBox { Name = "txtOldBh" };
            this.txtNewBh = new TextBox { Name = "txtNewBh" };
            this.txtLb = new TextBox { Name = "txtLb" };
            // Setting DialogResult on the buttons closes the modal dialog with that result;
            // AcceptButton and CancelButton below map Enter and Esc to them.
            this.btnOK = new Button { Name = "btnOK", Text = "确定", DialogResult = DialogResult.OK };
            this.btnCancel = new Button { Name = "btnCancel", Text = "取消", DialogResult = DialogResult.Cancel };
            this.SuspendLayout();
            this.lblOld.SetBounds(12, 15, 60, 20);
            this.txtOldBh.SetBounds(80, 12, 200, 21);
            this.lblNew.SetBounds(12, 45, 60, 20);
            this.txtNewBh.SetBounds(80, 42, 200, 21);
            this.lblLb.SetBounds(12, 75, 60, 20);
            this.txtLb.SetBounds(80, 72, 200, 21);
            this.btnOK.SetBounds(124, 106, 75, 25);
            this.btnCancel.SetBounds(205, 106, 75, 25);
            this.Controls.AddRange(new Control[] { this.lblOld, this.txtOldBh, this.lblNew, this.txtNewBh, this.lblLb, this.txtLb, this.btnOK, this.btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(294, 142);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "批量替换编码";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// 替换材料对话框中的一行：材料汇总的一项与其序号
    /// </summary>
    public class ClhzReplaceRow
    {
        public ClhzReplaceRow(string xh, ClHzItem item)
        {
            Xh = xh;
            Item = item;
        }

        /// <summary> 序号 </summary>
        public string Xh { get; private set; }

        public ClHzItem Item { get; private set; }

        public override string ToString()
        {
            // The ListBox uses this text for display, so Item must not be null.
            return Xh + "  " + Item.BH + "  " + Item.MC + "  " + Item.GG + "  " + Item.DW;
        }
    }

    /// <summary>
    /// 替换材料的对话框：左边为材料汇总的各项（要替换的一项，SelectROW），右边为可替换为的材料（SelectedClItem）；
    /// 各项取自视图缓存中的 CurrentClhzItems。确定时两者都选了才返回 true
    /// </summary>
    public class ClhzReplaceDialog : Form
    {
        private ListBox lstRows;
        private ListBox lstMaterials;
        private Label lblRows;
        private Label lblMaterials;
        private Button btnOK;
        private Button btnCancel;

        public ClhzReplaceDialog()
        {
            InitializeComponent();
            // If nothing is cached under this key, both lists stay empty.
            ClHzItems hzs = HookTool.CurrentHookTool.CurrentViewCache.Get<ClHzItems>("CurrentClhzItems");
            if (hzs != null)
            {
                List<ClHzItem> items = hzs.GetClItems();
                for (int i = 0; i < items.Count; i++)
                    lstRows.Items.Add(new ClhzReplaceRow(AutoReplace.RowXh(items, items[i]), items[i]));
                // The right-hand list comes from GetMaterials, which by default returns the same
                // items as the left.
                foreach (ClHzItem item in GetMaterials(items))
                    lstMaterials.Items.Add(new ClhzReplaceRow(AutoReplace.RowXh(items, item), item));
            }
        }

        /// <summary> 可替换为的材料 </summary>
        protected virtual IEnumerable<ClHzItem> GetMaterials(List<ClHzItem> items)
        {
            // Both subclasses below leave this unoverridden, so they offer the whole summary as
            // replacements.
            return items;
        }

        private void InitializeComponent()
        {
            this.lblRows = new Label();
            this.lstRows = new ListBox();
            this.lblMaterials = new Label();
            this.lstMaterials = new ListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblRows.Text = "要替换的材料";
            this.lblRows.SetBounds(12, 9, 300, 18);
            this.lstRows.Name = "lstRows";
            this.lstRows.SetBounds(12, 30, 300, 260);
            this.lblMaterials.Text = "替换为";
            this.lblMaterials.SetBounds(324, 9, 300, 18);
            this.lstMaterials.Name = "lstMaterials";
            this.lstMaterials.SetBounds(324, 30, 300, 260);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.SetBounds(468, 300, 75, 25);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.SetBounds(549, 300, 75, 25);
            this.ClientSize = new System.Drawing.Size(636, 336);
            this.Controls.Add(this.lblRows);
            this.Controls.Add(this.lstRows);
            this.Controls.Add(this.lblMaterials);
            this.Controls.Add(this.lstMaterials);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "替换材料";
            this.ResumeLayout(false);
        }

        /// <summary> 确定时对选定的替换材料的处理，返回最终的替换材料 </summary>
        public Func<object, object> SaveAction { get; set; }

        /// <summary> 替换为的材料 </summary>
        public ClHzItem SelectedClItem { get; private set; }

        /// <summary> 要替换的一行 </summary>
        public ClhzReplaceRow SelectROW { get; private set; }

        /// <summary> 显示对话框：确定时为 true </summary>
        public new bool? ShowDialog()
        {
            // This hides Form.ShowDialog, so a call through a Form reference still returns a
            // DialogResult. Called as this type, it yields true for OK and false otherwise, and
            // never null.
            return base.ShowDialog() == DialogResult.OK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The dialog closes with OK even when either list has no selection, so callers can get
            // true together with a null SelectROW or SelectedClItem.
            this.SelectROW = this.lstRows.SelectedItem as ClhzReplaceRow;
            var material = this.lstMaterials.SelectedItem as ClhzReplaceRow;
            // SaveAction can swap the chosen material; if it returns something that is not a
            // ClHzItem, SelectedClItem becomes null.
            object chosen = material == null ? null : material.Item;
            if (this.SaveAction != null)
                chosen = this.SaveAction(chosen);
            this.SelectedClItem = chosen as ClHzItem;
            this.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// 承包人提供的主要材料和设备清单：以清单中的材料替换材料汇总的一项
    /// </summary>
    public class ReClhz_承包人提供的主要材料和设备清单Dialog : ClhzReplaceDialog
    {
        public ReClhz_承包人提供的主要材料和设备清单Dialog()
        {
            this.Text = "承包人提供的主要材料和设备清单";
        }
    }

    /// <summary>
    /// 批量替换材料：以选定的材料替换材料汇总的一项
    /// </summary>
    public class ReplaceMaterialsDialog : ClhzReplaceDialog
    {
        public ReplaceMaterialsDialog()
        {
            this.Text = "批量替换材料";
        }
    }

    /// <summary>
    /// 替换材料：材料汇总的一项与所有消耗量改为选定的材料
    /// </summary>
    public class AutoReplace
    {
        /// <summary> 汇总项的序号：其 XH，没有时为它在汇总中的位置（从 1 起） </summary>
        public static string RowXh(List<ClHzItem> items, ClHzItem item)
        {
            // For example, the third item with an empty XH gets "3". An item that is not in the
            // list gives IndexOf -1 and so "0".
            return string.IsNullOrEmpty(item.XH) ? (items.IndexOf(item) + 1).ToString() : item.XH;
        }

        /// <summary>
        /// 以 source 中（或以其为键）的材料 replace 替换汇总中序号在 xhs 中的各项（xhs 为 null 时替换 replace 以外的全部）：
        /// 汇总项与其汇总的消耗量取 replace 的编码、名称、规格、单位与单价。返回替换的项数
        /// </summary>
        public int ReplaceCLG_Impl(ClHzItems hzs, ClHzItem replace, System.Collections.IEnumerable source, List<string> xhs)
        {
            // A null replacement or source changes nothing and reports 0.
            if (replace == null || source == null)
                return 0;
            // The source lists the materials to replace with; a map (汇总项 → 自有材料) by its keys.
            var map = source as System.Collections.IDictionary;
            // A dictionary source is checked by key, and any other source by Equals over its
            // elements. If replace is not found, nothing is modified.
            if (!(map != null ? map.Contains(replace) : source.Cast<object>().Contains(replace)))
                return 0;
            // hzs must not be null; numbering in RowXh uses this full list, so position-based
            // numbers stay the same whatever xhs filters.
            List<ClHzItem> items = hzs.GetClItems();
            int count = 0;
            foreach (ClHzItem item in items.ToList())
            {
                // The replacement material is never overwritten with itself.
                if (item == replace)
                    continue;
                // For example, with xhs = ["2", "5"], only the items whose RowXh is "2" or "5" are
                // changed.
                if (xhs != null && !xhs.Contains(RowXh(items, item)))
                    continue;
                item.BH = replace.BH;
                item.MC = replace.MC;
                item.GG = replace.GG;
                item.DW = replace.DW;
                item.DJ = replace.DJ;
                // The mark is stored as the enum's integer value written as text.
                item.XGBJ = ((int)ClHzItem.EnumXgbj.替换B).ToString();
                // Every consumption line under the item gets the same five fields, so the summary
                // and its lines keep matching after the replacement.
                foreach (HLItem line in item.hlItems)
                {
                    line.BH = replace.BH;
                    line.MC = replace.MC;
                    line.GG = replace.GG;
                    line.DW = replace.DW;
                    line.DJ = replace.DJ;
                }
                count++;
            }
            return count;
        }
    }
}
