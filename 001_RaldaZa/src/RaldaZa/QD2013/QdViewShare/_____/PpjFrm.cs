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
            InitializeComponent();
            _helper = helper;
            UpdateView();
        }

        private void UpdateView()
        {
            // The table starts from the first info entry. A non-null but empty list makes First
            // throw.
            if (_helper.GetAllPpjInfoList() != null)
              ppjTableControl1.ppjCompanys = _helper.GetPpjCompanys(_helper.GetAllPpjInfoList().First().InfoName, InfoUiRankLib.LowRank);
            else
              ppjTableControl1.ppjCompanys = new List<PpjCompanys>();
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
            if (selected == null) return;
            ppjTableControl1.ppjCompanys = _helper.GetPpjCompanys(selected.InfoName, InfoUiRankLib.LowRank);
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
                // Matches the typed text or its upper-case form in InfoName or Spell, so "ab"
                // finds Spell "AB". Empty text matches every entry, and a null InfoName or Spell
                // throws.
                return p.InfoName.Contains(findtext) || 
                p.Spell.Contains(findtext) || 
                p.InfoName.Contains(findupper) || 
                p.Spell.Contains(findupper); 
            }).ToList();
            findListStore.ForEach(i => tlscbxName.Items.Add(i));
            if (findListStore.Count > 0)
                tlscbxName.SelectedItem = findListStore.ElementAt(0);

        }

        private void cbb_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            var control = tlscbxName;
            // The highlight text brush is used only while the combo box has focus.
            var brush = control.Focused && (control.ComboBox.SelectedIndex == e.Index || control.ComboBox.SelectedIndex == e.Index)
                ? SystemBrushes.HighlightText
                : SystemBrushes.ControlText;
            MaterialData d = control.Items[e.Index] as MaterialData;
            if (d == null) return;

            e.Graphics.DrawString(d.InfoName, control.ComboBox.Font, brush, e.Bounds);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
