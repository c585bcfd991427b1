/*
 * Lets the user pick a brand-price material by search and shows the companies for it. The
 * constructor builds the controls, stores the helper and fills the table from the helper's first
 * info entry. Typing in the search box refills the combo box with matching entries and selects the
 * first. That selection change then reloads the table with the companies for the chosen name at
 * the low rank. Callers read the chosen entry through GetMaterialData, and the combo box draws
 * each entry's name itself.
 */
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QdViewShare.其它材料价格引用;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.品牌价窗体
{
    public partial class PpjFrm : Form
    {
        private string lastPpjName;
        private PpjHelper _helper;
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Button btnCancel;
        private Button btnOK;
        private PpjTableControl ppjTableControl1;
        private ToolStrip tlspTop;
        private ToolStripComboBox tlscbxName;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripTextBox tlstxtSearch;
        private ToolStripLabel tslSearch;

        public PpjFrm(PpjHelper helper)
        {
            // InitializeComponent must run first, because UpdateView writes to ppjTableControl1,
            // which is null until then. UpdateView also reads _helper, so the helper is stored
            // before that call.
            InitializeComponent();
            _helper = helper;
            UpdateView();
        }

        private void UpdateView()
        {
            // The table starts from the first info entry. A null or empty list gives an empty
            // table.
            if (_helper.GetAllPpjInfoList() != null && _helper.GetAllPpjInfoList().Any())
              ppjTableControl1.ppjCompanys = _helper.GetPpjCompanys(_helper.GetAllPpjInfoList().First().MC, InfoUiRankLib.LowRank);
            else
              ppjTableControl1.ppjCompanys = new List<PpjCompanys>();
            // The table is redrawn only after ppjCompanys is replaced. The selection handler
            // repeats the same two steps.
            ppjTableControl1.UpdateView(false);
        }


        public IMaterialData GetMaterialData()
        {
            // Returns null when nothing is selected or the selection is not an IMaterialData.
            return tlscbxName.SelectedItem != null ? tlscbxName.SelectedItem as IMaterialData : null;
        }

        private IEnumerable<MaterialData> GetListByComboBox()
        {
            yield break;
        }

        private void PpjFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OK and Cancel close normally. Any other result, such as closing from the title bar,
            // hides the form as it closes.
            switch (DialogResult)
            {
                case DialogResult.OK:
                    break;
                case DialogResult.Cancel:
                    break;
                default:
                    base.Hide();
                    break;
            }
        }

        private void tlscbxName_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selected = tlscbxName.SelectedItem as MaterialData;
            // A null selection, such as after Items.Clear in the search handler, returns here and
            // leaves the table showing the last companies loaded.
            if (selected == null) return;
            ppjTableControl1.ppjCompanys = _helper.GetPpjCompanys(selected.MC, InfoUiRankLib.LowRank);
            ppjTableControl1.UpdateView(false);
        }

        private void tscbOnlyDispSimilar_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on every keystroke: it rebuilds the combo box and selects the first match. That
        /// selection raises SelectedIndexChanged, which reloads the table.
        /// </summary>
        private void tlstxtSearch_TextChanged(object sender, EventArgs e)
        {
            var findtext = tlstxtSearch.Text;
            var findupper = findtext.ToUpper();
            tlscbxName.Items.Clear();
            var findListStore = _helper.GetAllPpjInfoList().Where((p) =>
            {
                // Matches the typed text or its upper-case form in the name (MC) or the pinyin
                // code (PYM), so "ab" finds PYM "AB". Empty text matches every entry, and a null
                // MC or PYM throws.
                return p.MC.Contains(findtext) || 
                p.PYM.Contains(findtext) || 
                p.MC.Contains(findupper) || 
                p.PYM.Contains(findupper); 
            }).ToList();
            findListStore.ForEach(i => tlscbxName.Items.Add(i));
            // With no match the combo box stays empty and nothing is selected, so the table keeps
            // the companies of the previous choice. Typing text that no name or code contains
            // therefore still shows the old list.
            if (findListStore.Count > 0)
                tlscbxName.SelectedItem = findListStore.ElementAt(0);

        }

        private void cbb_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when there is no item to draw, for example while the list is empty.
            if (e.Index < 0) return;
            var control = tlscbxName;
            // The highlight text brush is used only while the combo box has focus.
            var brush = control.Focused && (control.ComboBox.SelectedIndex == e.Index || control.ComboBox.SelectedIndex == e.Index)
                ? SystemBrushes.HighlightText
                : SystemBrushes.ControlText;
            MaterialData d = control.Items[e.Index] as MaterialData;
            if (d == null) return;

            // Only the name is drawn, so entries sharing the same MC look alike in the drop-down.
            e.Graphics.DrawString(d.MC, control.ComboBox.Font, brush, e.Bounds);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// The table is added before the tool strip and the bottom panel. Those docked controls
        /// take their edges first, and the table fills what is left.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.ppjTableControl1 = new PpjTableControl();
            this.tlspTop = new ToolStrip();
            this.tslSearch = new ToolStripLabel();
            this.tlstxtSearch = new ToolStripTextBox();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tlscbxName = new ToolStripComboBox();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.panel1.SuspendLayout();
            this.tlspTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(720, 40);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(540, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 26);
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(628, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 26);
            this.btnCancel.Text = "取消";
            // 
            // ppjTableControl1
            // 
            this.ppjTableControl1.Dock = DockStyle.Fill;
            this.ppjTableControl1.Name = "ppjTableControl1";
            // 
            // tlspTop
            // 
            this.tlspTop.GripStyle = ToolStripGripStyle.Hidden;
            this.tlspTop.Items.AddRange(new ToolStripItem[] { this.tslSearch, this.tlstxtSearch, this.toolStripSeparator1, this.tlscbxName, this.toolStripSeparator2 });
            this.tlspTop.Name = "tlspTop";
            // 
            // tslSearch
            // 
            this.tslSearch.Name = "tslSearch";
            this.tslSearch.Text = "查找：";
            // 
            // tlstxtSearch
            // 
            this.tlstxtSearch.Name = "tlstxtSearch";
            this.tlstxtSearch.Size = new Size(160, 25);
            this.tlstxtSearch.TextChanged += new EventHandler(this.tlstxtSearch_TextChanged);
            // 
            // tlscbxName
            // 
            this.tlscbxName.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tlscbxName.Name = "tlscbxName";
            this.tlscbxName.Size = new Size(260, 25);
            this.tlscbxName.ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.tlscbxName.ComboBox.DrawItem += new DrawItemEventHandler(this.cbb_DrawItem);
            this.tlscbxName.SelectedIndexChanged += new EventHandler(this.tlscbxName_SelectedIndexChanged);
            // 
            // PpjFrm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(720, 420);
            this.Controls.Add(this.ppjTableControl1);
            this.Controls.Add(this.tlspTop);
            this.Controls.Add(this.panel1);
            this.Name = "PpjFrm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "品牌价";
            this.FormClosing += new FormClosingEventHandler(this.PpjFrm_FormClosing);
            this.panel1.ResumeLayout(false);
            this.tlspTop.ResumeLayout(false);
            this.tlspTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
